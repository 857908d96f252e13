using Common;

namespace Common
{
	/// <summary>
	/// Contains Email information to send email for the customer.
	/// </summary>
	public class EmailSubstance
	{
		/// <summary>
		/// Data carrier sent through MessageQueue. Its default XML formatter needs public
		/// read/write properties and a public parameterless constructor.
		/// </summary>
		private long m_customerID = 0;

		private string m_emailAddress = null;

		private string m_label = null; //label for the email content's temple

        //optional parameter for the template
        private object m_parameter;

		public long CustomerID
		{
			get
			{
				return m_customerID;
			}
			set
			{
				m_customerID = value;
			}
		}
		public string EmailAddress
		{
			get
			{
				return m_emailAddress;
			}
			set
			{
				m_emailAddress = value;
			}
		}
		public string Label
		{
			get
			{
				return m_label;
			}
			set
			{
				m_label = value;
			}
		}
        /// <summary>
        /// Null by default. The three-argument SendMail sets it to a boxed 0.
        /// </summary>
        public object EmailParameter
        {
            get
            {
                return m_parameter;
            }
            set
            {
                m_parameter = value;
            }
        }
	}
}
