/*
 * Holds the fixed label strings that EmailClient.SendMail accepts to choose which customer email
 * to send.
 */
namespace Common
{
    /// <summary>
    /// Email labels for customer.  Labels are used to look up the email
    /// resource in the resource bundle.
    /// </summary>
	public class CustomerEmailLabels
	{
        /// <summary>
        /// These are static readonly rather than const, so callers read the values from this
        /// assembly at run time and do not copy them in at build time.
        /// </summary>
        public static readonly string NO_FUND_LEFT_LABEL = "NO POSTAGE";
        public static readonly string FUND_BELOW_THRESHOUD_LABEL = "LOW POSTAGE";
        public static readonly string REMIND_PASSWORD_LABEL = "PWD REMINDER";
        public static readonly string ADD_FUND_LABEL = "ADD FUND";
        public static readonly string REGISTRATION_LABEL = "REG CONFIRM";
        public static readonly string RESET_PASSWORD_LABEL = "RESET PWD";
        public static readonly string RECHARGE_LABEL = "RECHARGE";
        public static readonly string REGISTRATION_EXISTING_CUSTOMER_LABEL = "REG EXISTING";
        public static readonly string EMAIL_UPDATE_NEW_ADDRESS_LABEL = "EMAIL UPDATE NEW ADDRESS";
        public static readonly string EMAIL_UPDATE_OLD_ADDRESS_LABEL = "EMAIL UPDATE OLD ADDRESS";
		/// <summary>
		/// Every member is static, so no instance is needed.
		/// </summary>
		public CustomerEmailLabels()
		{
		}
	}
}
