namespace Common
{
	/// <summary>
	/// Summary description for MisConstants.
	/// </summary>
	public class MisConstants
	{
        /// <summary>
        /// EmailClient and LogUtil both log under this event source name.
        /// </summary>
        public static readonly string EVENT_LOG_SOURCE = "LanviTra Networks FileCourier";
		public static readonly int ISSUER_SIZE_IN_BYTES = 8;
		public static readonly long ONE_MEG = 1024 * 1024;
		/// <summary>
		/// HALF_MEG is 524,288 bytes, the pricing unit in GetPrice.
		/// </summary>
		public static readonly long HALF_MEG = ONE_MEG / 2;
		// Block size that tells the courier the issuer stopped the transfer.
		public static readonly int CLIENT_STOP_TRANSFER = -1;
		public MisConstants()
		{
		}
	}
}
