using System;
using System.Messaging;
using System.Diagnostics;
using Common;

namespace Common
{

	/// <summary>
	/// Process-wide single client that posts EmailSubstance messages to the private queue named by
	/// LanvitraUtil.QueuePath.
	/// </summary>
	public class EmailClient: IDisposable
	{
        private static EmailClient m_instance;
        private static object m_lock = new object();
        private MessageQueue m_messageQueue = null;

		/// <summary>
		/// If opening the queue fails, the error goes to the event log and m_messageQueue stays
		/// null. GetInstance then tries again on its next call.
		/// </summary>
		private EmailClient()
		{
			try 
			{
				m_messageQueue = new MessageQueue(LanvitraUtil.QueuePath());
			}
			catch (Exception e)
			{
                // Log to for service to ensure email is sent out.
				EventLog.WriteEntry(MisConstants.EVENT_LOG_SOURCE, e.ToString(), EventLogEntryType.Error);
			}
		}

		public static EmailClient GetInstance()
		{
			lock(m_lock)
			{
				// A client whose queue could not be opened is made again.
				if (m_instance == null || m_instance.m_messageQueue == null)
					m_instance = new EmailClient();
			}
			// The result may still hold a null queue if the retry failed. SendMail then catches
			// the NullReferenceException and logs it.
			return m_instance;
		}

		/// <summary>
		/// Sends email to  the address.
		/// </summary>
		/// <param name="customerID_">Customer Identifier</param>
		/// <param name="emailAddress_">Email address</param>
		/// <param name="label_">Email content's label, which will be used to find the temple</param>
        public void SendMail(long customerID_, string emailAddress_, string label_)
        {
            // The default parameter is a boxed int 0, not null.
            SendMail(customerID_, emailAddress_, label_, 0);
        }
        public void SendMail(long customerID_, string emailAddress_, string label_, object parameter_)
        {
            EmailSubstance email = new EmailSubstance();

            // Only a customer ID of 0 and null strings are rejected. Empty strings pass.
            if (customerID_ == 0)
                throw new ArgumentException("Customer id is not set for email.");
            if (emailAddress_ == null)
                throw new ArgumentNullException("emailAddress_", "Email address cannot be null.");
            if (label_ == null)
                throw new ArgumentNullException("label_", "Email label cannot be null.");

            email.CustomerID = customerID_;
            email.EmailAddress = emailAddress_;
            email.Label = label_;
            email.EmailParameter = parameter_;

            try
            {
                // Send failures are logged as warnings and never thrown, so the caller cannot tell
                // whether the mail was queued.
                m_messageQueue.Send(email);
            }
            catch (Exception e)
            {
                // Log to for service to ensure email is sent out.
                EventLog.WriteEntry(MisConstants.EVENT_LOG_SOURCE, e.ToString(), EventLogEntryType.Warning);
            }
        }

		public void Dispose()
		{
			if (m_messageQueue != null)
			{
				// Clearing the field makes the next GetInstance build a new client.
				m_messageQueue.Close();
				m_messageQueue = null;
			}
		}
}
}
