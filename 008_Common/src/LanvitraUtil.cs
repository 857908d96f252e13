/*
 * Builds the path of the private MSMQ mail queue from configuration, formats amounts as currency
 * in the current culture, and prices files by half-megabyte units.
 */
using System;
using System.Configuration;
using System.Net;

//FileCourier Common Component
namespace Common
{
	//This is used for general purpose utility functions
	public class LanvitraUtil
	{
		//Returns the MSMQ queue path for the courier MSMQ
		public static string QueuePath()
		{
            return BuildQueue("QueueLabel", "LanvitraMail");
		}
        private static string BuildQueue(string label_, string defaultQueueName_)
        {
            string queueMachine = ConfigurationSettings.AppSettings["QueueMachine"];
            if (queueMachine == null)
            {
                queueMachine = Dns.GetHostName();
            }

            string queueLabel = ConfigurationSettings.AppSettings[label_];
            if (queueLabel == null)
            {
                queueLabel = defaultQueueName_;
            }

            // If QueueMachine and QueueLabel are both unset on host SRV1, the result is
            // SRV1\private$\LanvitraMail.
            return queueMachine + "\\private$\\" + queueLabel;
        }
        #region Currency Format

        public static string ToCurrency(decimal amount_)
        {
            return ToCurrency((double)amount_);
        }

        public static string ToCurrency(double amount_)
        {
            return amount_.ToString("C", System.Globalization.NumberFormatInfo.CurrentInfo);
        }

        #endregion

        #region Price 
        public static decimal GetPrice(decimal halfMegPrice_, long fileSize_)
        {
            // Integer division rounds down, so 1,500,000 bytes / 524,288 gives 2 units. Files
            // under half a megabyte, including empty ones, are charged one unit.
            return halfMegPrice_ * Math.Max(1, (fileSize_ / MisConstants.HALF_MEG));
        }
        #endregion

    }
    
}
