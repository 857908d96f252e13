using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Net;
using System.Configuration;
using System.Threading;
using System.Web.Mail;
using Common;

namespace Common
{
	/// <summary>
	/// Summary description for LogUtil.
	/// </summary>
	public class LogUtil: IDisposable
	{
		/// <summary>
		/// Single logger per process. It writes one trace file per start and emails SystemAdmin for
		/// ERROR lines.
		/// </summary>
		private static LogUtil m_instance;
        private static readonly object m_lock = new object();

		//these are used to level the debug output for logging :)
        public static readonly int INFORMATION = 1;
        /// <summary>
        /// A line is written when its level is at or above InformationLevel. With 3, PRODUCTION,
        /// ERROR and LOG are kept, and INFORMATION and WARNING are dropped.
        /// </summary>
        public static readonly int WARNING = 2;
        public static readonly int PRODUCTION = 3;
        public static readonly int ERROR = 4;
        public static readonly int LOG = 5;

		private int m_debugLevel;
        private string m_emailSender = "support@filecourier.example"; // Emil from
 
        // Email
        private string m_admin;
        private string SMTP_SERVER = "localhost";

		//file.writer() class for the trace log
		private TextWriter m_writer;
        private string DEFAULT_LOG_DIR = "c:\\LanvitraLogs";

        #region Initialize / Finalize / Dispose
        private LogUtil()
		{
			AppSettingsReader appSettingsReader = new AppSettingsReader();

			try 
			{
				// If the setting is missing or not an int, level 1 is used, so every level is
				// written.
				m_debugLevel = (int)appSettingsReader.GetValue("InformationLevel", typeof(int));
			} 
			catch 
			{
				m_debugLevel = LogUtil.INFORMATION; //set the default debug level incase the configuration file has not been setup properly
			}


			// Email alert if something goes wrong.
			m_admin = ConfigurationSettings.AppSettings["SystemAdmin"];

			// Logging
            string loggingRoot = ConfigurationSettings.AppSettings["LogDir"];
            string smtpServer = ConfigurationSettings.AppSettings["SMTPServer"];

            // SmtpMail.SmtpServer is static, so this setting applies to every SmtpMail send in the
            // process.
            if (smtpServer == null)
              SmtpMail.SmtpServer = SMTP_SERVER;
            else
              SmtpMail.SmtpServer  = smtpServer;

			if (loggingRoot == null)
				loggingRoot = DEFAULT_LOG_DIR;

			// This runs outside the try. A failure here throws out of GetInstance, m_instance
			// stays null, and the next call tries again.
			if (!Directory.Exists(loggingRoot))
				Directory.CreateDirectory(loggingRoot);

			// Ticks keep each start's file name unique, because CreateNew throws if the file
			// already exists.
			string filename = MyProcessName() + DateTime.Now.Ticks + ".log";
			string loggingFile = loggingRoot + "\\" + filename;

			Assembly trace;
			try
			{
				// Synchronized serializes WriteLine and Flush calls from different threads.
				m_writer = TextWriter.Synchronized(
                    new StreamWriter(new FileStream(loggingFile, FileMode.CreateNew, FileAccess.Write, FileShare.Read)));
				//the synchronized for each thread calls the test writer - makes it thread safe
				m_writer.WriteLine("*******************************************************************");
				m_writer.WriteLine("*");
				m_writer.WriteLine("*  Begin Trace for " + MyProcessName() + " PID " + MyProcessID() + " at " + DateTime.Now.ToString());
				m_writer.WriteLine("*  Running in: " + Environment.CurrentDirectory.ToString());
				m_writer.WriteLine("*");
				trace = Assembly.GetExecutingAssembly();
				m_writer.WriteLine("*  The executing assembly is " + trace.FullName + " in " + trace.CodeBase + " loaded as " + trace.Location);
				// get the calling assembly - could be null - during static initialization
				trace = Assembly.GetCallingAssembly();
				if (trace != null)
					m_writer.WriteLine("*  The calling assembly is " + trace.FullName + " in " + trace.CodeBase + " loaded as " + trace.Location);
				// get the entry assembly
				// If we are calling from  an unmanaged process (VC++, VB) 
				// this could be null - not sure about this check
				trace = Assembly.GetEntryAssembly();
				if (trace != null)
					m_writer.WriteLine("*  The entry assembly is " + trace.FullName + " in " + trace.CodeBase + " loaded as " + trace.Location);
				m_writer.WriteLine("*");
				m_writer.WriteLine("*******************************************************************");
				// flush this right away so we can read the header
				m_writer.Flush();
			}
			catch (Exception e)
			{
				// If this fails, m_writer stays null. Every later written line then throws, and
				// HandleError reports it.
				HandleError(e);
			}
		}

		public void Dispose()
		{
			if (m_writer != null)
			{
				try
				{		
					// Close objects
					m_writer.Close();
					// m_instance still points here after Dispose, so later LogLine calls reach a
					// null writer and go to HandleError.
					m_writer = null;
				}

				catch (Exception e)
				{
					HandleError(e);
				}
			}
		}
        #endregion

        private static LogUtil GetInstance()
		{
            lock(m_lock)
			{
				// Settings are read only once, here, so configuration changes take effect only
				// after the process restarts.
				if (m_instance == null)
					m_instance = new LogUtil();
			}

			return m_instance;
		}

		private static string MyProcessName()
		{
			string myp = "FC";
			//special - bypass exceptions since this does not matter
			//and will stop the thread
			try 
			{
				myp = Process.GetCurrentProcess().ProcessName;
			} 
			catch 
			{
				myp = "FCS";// special - default on errors
			}
			return myp;
		}
		private long MyProcessID()
		{
			// Stays 0 if the process lookup throws.
			long mypid = 0;
			//special - bypass exceptions since this does not matter
			//and will stop the thread
			try 
			{
				mypid = Process.GetCurrentProcess().Id;
			}
			catch
			{
			}
			return mypid;
		}
		private void WriteLine(string msg_, int level_)
		{

            // Higher numbers pass a stricter filter. ERROR mail below is sent whatever the
            // configured level.
            if (level_ >= m_debugLevel)
			{
				try
				{
					// thread safe because of synchronization
					m_writer.WriteLine(DateTime.Now + " Thread " +
                        Thread.CurrentThread.GetHashCode() + " Trace at " + level_  + ": " + msg_);
					// filter the data written to the log by using the appropriate level for your line
					m_writer.Flush();
					// flush each line of the file. this is not necessary but if your program craps out
					// you probably will loose data as part of the buffered stream if not flushed.
				}
				catch (Exception exc)
				{
					// catch all exceptions and write the log to the event log!
					// I hope this will never happen
					HandleError(exc);
				}
			}

			//Error logging is intercepted here to send out email.
			if (level_ == LogUtil.ERROR)
			{
				// Sent synchronously on the caller's thread for every ERROR line. A missing
				// SystemAdmin makes Send throw, and HandleError handles it.
				try
				{
					SmtpMail.Send(m_emailSender, m_admin,
						MyProcessName() + " on " + Dns.GetHostName() + " Error", msg_);
				}
				catch (Exception exc)
				{
					HandleError(exc);
				}
			}
		}

		public static void LogLine(string msg_, int level_)
		{
			LogUtil.GetInstance().WriteLine(msg_, level_);
		}
		public static void LogLineIf(bool flag_, string msg_, int level_)
		{
			// Callers still build msg_ before this check, even when flag_ is false.
			if (flag_)
				LogLine(msg_, level_);
		}
		private void HandleError(Exception e_)
		{
			// If anything wrong, send email to admin and write into event log.
			try
			{
                // The event log entry comes first, so a mail failure cannot lose it. If WriteEntry
                // throws, no mail is sent. All errors are swallowed so logging never throws to
                // callers.
                EventLog.WriteEntry(MisConstants.EVENT_LOG_SOURCE, e_.ToString(), EventLogEntryType.Error);
                SmtpMail.Send(m_emailSender, m_admin, MyProcessName() + " on " + Dns.GetHostName() + " Error",
                    e_.ToString());
			}
			catch 
			{
			}
		}
	}
}
