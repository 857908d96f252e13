/*
 * Runs the tray-resident main form of the courier. Main reads app settings, makes sure only one
 * instance runs and starts the form. The constructor builds the tray menu, then InitializePFS
 * loads the tray icons, checks registration and the network, can poll a service for menu changes
 * and starts a listener thread. Static Blink methods let any thread change the tray icon by
 * handing the change to this form's thread, and static Activity methods let transfer threads add,
 * update and remove rows in a shared LockedDataSet that the Exit command checks. ChangeClient and
 * timerChangeC form a loop: each call stops the timer, calls the service on a worker thread while
 * pumping messages, and then re-arms the timer from the next-call time it stores.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Configuration;
using FileTicket_Wizard;

namespace FileCourier
{
	/// <summary>
	/// Hidden form with no control box or taskbar entry that starts minimized; the user works
	/// through the tray icon niActivity and its context menu. Static members let worker threads and
	/// other windows change the tray and the activity table without holding the instance.
	/// </summary>
	public class FrmFCActivity : System.Windows.Forms.Form
	{
		/// <summary>
		/// Help file opened by cmnuActivity_Help_Click from the executable's folder.
		/// </summary>
		private const string FCHELPNAME = "FileCourier.chm";
		/// <summary>
		/// Launched by cmnuActivity_NewFT_Click from the executable's folder.
		/// </summary>
		private const string FTWIZARD_APP = "FTWizard.exe";
		/// <summary>
		/// Launched by menuItem4_Click from the executable's folder.
		/// </summary>
		private const string FTZIPWIZARD_APP = "FTZIPWizard.exe";
		/// <summary>
		/// Main calls KillHandleFlash on this after the message loop ends, however the run
		/// finished.
		/// </summary>
		public static FlashTray flashy = new FlashTray(); // our flashing tray icon
		/// <summary>
		/// Transfer block size in bytes. FrmFCActivity_Load can replace it from the
		/// FILECOURIER_BLOCK_SIZE setting, which is given in KB and clamped to the range 1 KB to 1
		/// MB.
		/// </summary>
		internal static int FILECOURIER_BLOCK_SIZE = 16384;
		internal static int FILECOURIER_CACHE_BLOCK_SIZE = 131072;
		internal static int FILECOURIER_LS_WAIT = 200;
		/// <summary>
		/// Set by Main from the FILECOURIER_MULT_INSTANCE setting; when true, Main starts a new
		/// form even if InstanceExist finds another process.
		/// </summary>
		internal static bool FILECOURIER_MULT_INSTANCE = false;
		/// <summary>
		/// Set by Main from FILECOURIER_DEBUG before the form is built, so InitializePFS already
		/// knows whether to open a trace file; while false, LogLine writes nothing.
		/// </summary>
		private static bool LOGIT = false;
		internal static string FILECOURIER_SUPPORT = MultiLang.LocalizedStrings.ml_string(130,"support.example");
		/// <summary>
		/// Static copy of niActivity, set at the start of InitializePFS. The Blink methods reach
		/// the tray only through it and staticfcActivity, so they need InitializePFS to have run.
		/// </summary>
		private static System.Windows.Forms.NotifyIcon staticniActivity;
		// The form that owns niActivity: tray changes and popups from other threads run on its thread.
		internal static System.Windows.Forms.Form staticfcActivity;
		private System.Threading.Thread m_globalListenForFTRequest;
		private ListenForFTRequest m_ftlisten;
		public TextWriterTraceListener myTraceListener;
		private Stream myFile;
		private static Icon IconCBlink;
		private static Icon IconFBlink;
		private static Icon IconOffLine;
		private static Icon IconIdle;
		private System.Windows.Forms.Timer timerChangeC;
		/// <summary>
		/// Read from the ServiceIsInstalled setting in InitializePFS; when true, no listener thread
		/// is started there and Exit skips its confirmation prompt.
		/// </summary>
		private static bool ServiceIsInstalled = false;
		/// <summary>
		/// Read from the HAVEREGISTERED setting. A missing value converts to false and an
		/// unparsable one leaves it false; either way InitializePFS then shows the install dialog.
		/// </summary>
		private static bool haveregistered = false;
		public static string COURIER_URL = null;  
		public static macInfo m_Info;  // Info regarding the local machines MAC and IP
		/// <summary>
		/// Registration outcome texts: each outcome has a message, a _C follow-up line and, for
		/// failures, a _RETRY flag held as the string "false". All failure messages use the same
		/// localized entry.
		/// </summary>
		internal static string LSMSG_SUCCESS = MultiLang.LocalizedStrings.ml_string(133,"* Registration completed successfully!");
		internal static string LSMSG_SUCCESS_C = MultiLang.LocalizedStrings.ml_string(132,"* FileCourier will appear as a tray icon, just right-click it to access its features:");
		internal static string LSMSG_SUCCESS_REG =  " ";
		internal static string LSMSG_DEFAULT = MultiLang.LocalizedStrings.ml_string(134,"* Account registration failed.  Please try again later");
		internal static string LSMSG_DEFAULT_C =" ";
		internal static string LSMSG_GENERAL_ERROR = MultiLang.LocalizedStrings.ml_string(134,"* Account registration failed.  Please try again later");
		internal static string LSMSG_GENERAL_ERROR_C =" ";
		internal static string LSMSG_GENERAL_ERROR_RETRY = "false";
		internal static string LSMSG_ISSUER_NOT_FOUND = MultiLang.LocalizedStrings.ml_string(134,"* Account registration failed.  Please try again later");
		internal static string LSMSG_ISSUER_NOT_FOUND_C =" ";
		internal static string LSMSG_ISSUER_NOT_FOUND_RETRY = "false";
		internal static string LSMSG_MAX_REGISTERED = MultiLang.LocalizedStrings.ml_string(134,"* Account registration failed.  Please try again later");
		internal static string LSMSG_MAX_REGISTERED_C =" ";
		internal static string LSMSG_MAX_REGISTERED_RETRY = "false";
		internal static string LSMSG_PASSWORD_NOT_MATCH = MultiLang.LocalizedStrings.ml_string(134,"* Account registration failed.  Please try again later");
		internal static string LSMSG_PASSWORD_NOT_MATCH_C =" ";
		internal static string LSMSG_PASSWORD_NOT_MATCH_RETRY = "false";
		internal static string LSMSG_USER_ACCOUNT_LOCKED = MultiLang.LocalizedStrings.ml_string(134,"* Account registration failed.  Please try again later");
		internal static string LSMSG_USER_ACCOUNT_LOCKED_C =" ";
		internal static string LSMSG_USER_ACCOUNT_LOCKED_RETRY = "false";
		internal static string LSMSG_EMAIL_NOT_FOUND = MultiLang.LocalizedStrings.ml_string(134,"* Account registration failed.  Please try again later");
		internal static string LSMSG_EMAIL_NOT_FOUND_C =" ";
		internal static string LSMSG_EMAIL_NOT_FOUND_RETRY = "false";

		// Object containing database related stuff
		private static LockedDataSet ldsFCActivity;
		/// <summary>
		/// Created in InitializePFS and passed by ref to FrmInstall. Its ThisFileCourier holds the
		/// courier ID and the next poll time, and its ThisUserPref holds the server-set menu text
		/// and URL.
		/// </summary>
		private FTDataBase ftDBase;
		private System.Windows.Forms.NotifyIcon niActivity;
		private System.Windows.Forms.ContextMenu cmnuActivity;
		private System.Windows.Forms.MenuItem cmnuActivity_Exit;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem cmnuActivity_About;
		private System.Windows.Forms.MenuItem cmnuActivity_NewFT;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem cmnuActivity_FCActivity;
		private System.Windows.Forms.MenuItem cmnuActivity_FTStatus;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem cmnuActivity_Config;
		private System.Windows.Forms.MenuItem cmnuActivity_Help;
		private System.Windows.Forms.MenuItem cmnuActivity_Messages;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Writes a trace line prefixed with the current time and the calling thread's hash code,
		/// but only when LOGIT is set. A failed write is swallowed so that logging never stops the
		/// caller.
		/// </summary>
		public static void LogLine(string msg)
		{
			if (FrmFCActivity.LOGIT)
			{
				try
				{
					System.Diagnostics.Trace.WriteLine(System.DateTime.Now + " Thread " + System.Threading.Thread.CurrentThread.GetHashCode() + ": " + msg);
				}
				catch (Exception)
				{
				}
			}
		}
		
		// Animates the icon in the notify area.
		public static void BlinkFOn()
		{
			// When called off the tray form's thread, OnTrayThread queues this same method to that
			// thread and returns true, so this call ends. The queued call then sees that no invoke
			// is needed and sets the icon.
			if (OnTrayThread(new MethodInvoker(BlinkFOn))) return;
			FrmFCActivity.staticniActivity.Icon = IconFBlink;
			FrmFCActivity.staticniActivity.Text = MultiLang.LocalizedStrings.ml_string(136,"FileCourier: <Sending> - (right-click for menu)");
			FrmFCActivity.staticniActivity.Visible = true;
		}
		// Animates the icon in the notify area.
		public static void BlinkCOn()
		{
			// Same hand-off as BlinkFOn; only the icon differs, and the tooltip text is the same.
			if (OnTrayThread(new MethodInvoker(BlinkCOn))) return;
			FrmFCActivity.staticniActivity.Icon = IconCBlink;
			FrmFCActivity.staticniActivity.Text = MultiLang.LocalizedStrings.ml_string(136,"FileCourier: <Sending> - (right-click for menu)");
			FrmFCActivity.staticniActivity.Visible = true;
		}
		// Animates the icon in the notify area.
		public static void BlinkIdle()
		{
			// Same hand-off as BlinkFOn; restores the idle icon and tooltip.
			if (OnTrayThread(new MethodInvoker(BlinkIdle))) return;
			FrmFCActivity.staticniActivity.Icon = IconIdle;
			FrmFCActivity.staticniActivity.Text = MultiLang.LocalizedStrings.ml_string(10,"FileCourier: <Idle> - (right-click for menu)");
			FrmFCActivity.staticniActivity.Visible = true;
		}
		// Animates the icon in the notify area.
		public static void BlinkOffLine()
		{
			// Same hand-off as BlinkFOn; shows the offline icon and tooltip.
			if (OnTrayThread(new MethodInvoker(BlinkOffLine))) return;
			FrmFCActivity.staticniActivity.Icon = IconOffLine;
			FrmFCActivity.staticniActivity.Text = MultiLang.LocalizedStrings.ml_string(137,"FileCourier: <OffLine> - (right-click for menu)");
			FrmFCActivity.staticniActivity.Visible = true;
		}
		// Mono's NotifyIcon replaces its bitmap on the calling thread while the tray form's thread
		// paints it, so a change asked for on another thread is handed to the tray form's thread.
		private static bool OnTrayThread(MethodInvoker blink)
		{
			// Returns false on the tray form's own thread so the caller goes on. Otherwise it
			// queues the call with BeginInvoke, which does not wait, so a worker thread is not
			// held up by the UI thread.
			if (!FrmFCActivity.staticfcActivity.InvokeRequired)
				return false;
			FrmFCActivity.staticfcActivity.BeginInvoke(blink);
			return true;
		}
		/// <summary>
		/// Unlike the other Blink methods, this sets the icon directly on the calling thread and
		/// hides the tray icon instead of showing it.
		/// </summary>
		public static void BlinkOffLineExit()
		{
			FrmFCActivity.staticniActivity.Icon = IconOffLine;
			FrmFCActivity.staticniActivity.Text = MultiLang.LocalizedStrings.ml_string(138,"FileCourier - Shutting down...");
			FrmFCActivity.staticniActivity.Visible = false;
		}

		/// <summary>
		/// Keeps at most one message window through the static FrmMessage.thewindowref. A new
		/// window takes the URL in its constructor, while a live one is restored, shown, focused
		/// and given the new URL through ShowURL.
		/// </summary>
		private void ShowMessage(string MessageURL)
		{
			// Check our window and see what state its in.
			if (FrmMessage.thewindowref == null)
			{
				// Window has not been loaded yet...load it.
				Form MessageForm = new FrmMessage(this,MessageURL);
				MessageForm.Show();
			}
			else
			{
				// Form already created...check for disposal and create if needed
				if (!FrmMessage.thewindowref.Created)
				{
					// Form was created, but window is disposed.
					Form MessageForm = new FrmMessage(this,MessageURL);
					MessageForm.Show();
				}
				else
				{
					// Form was created, and created flag is true, so:
					//		It is hidden or maximized, or active and in focus.
					// update window to reflect reality of code condition
					// if it is minimized...restore to normal or maxed..
					if (FrmMessage.thewindowref.WindowState == FormWindowState.Minimized) FrmMessage.thewindowref.WindowState = FormWindowState.Normal;
					// make sure its visible
					FrmMessage.thewindowref.Visible = true;
					// focus the view
					FrmMessage.thewindowref.Focus();
					((FrmMessage)FrmMessage.thewindowref).ShowURL(MessageURL);
				}
			}

		}

		/// <summary>
		/// Polls the licensing service for a menu, URL or message change, then reschedules
		/// timerChangeC from the time the server asks for. The call runs on a thread of its own
		/// while this one, the UI thread, keeps answering; a failed call is made again
		/// NextCallInSeconds later.
		/// </summary>
		private void ChangeClient() 
		{
			MilaZo.ChangeClientRequest chgreq = null;
			// A new service proxy is made for each call. The request is passed by ref, and the
			// server's answer comes back in its ChangeCode, ActionMessage and NextCallInSeconds.
			MilaZo.LicenseWebService lws = new MilaZo.LicenseWebService();
			lws.Timeout = 215000;	// 3 1/2 minutes;

			chgreq = new MilaZo.ChangeClientRequest();
			chgreq.ActionMessage = "";
			chgreq.ChangeCode = MilaZo.ChangeClientCode.ccDoNothing;
			// The courier ID string is sent in the MacAddress field as a 64-bit number, so it must
			// be numeric for the request to be built.
			chgreq.IssuerIPAddress = macInfo.m_IP;
			// Defaults to 60 s. This value sets the retry time before the call, and the server can
			// overwrite it in the reply.
			chgreq.NextCallInSeconds = 60;
			chgreq.MacAddress = Convert.ToInt64(this.ftDBase.ThisFileCourier.FileCourier_ID);
			// No tick starts a second call while this one runs; the end of this method sets the
			// timer again.
			this.timerChangeC.Enabled = false;

			try
			{
				// Kept when the call fails, so a server that is down is not asked again every second.
				ftDBase.ThisFileCourier.ChangeClientDateTime = System.DateTime.Now.AddSeconds(chgreq.NextCallInSeconds);
				bool changed = false;
				Exception failed = null;
				// The worker stores its result or its exception in captured locals. Rethrowing
				// here on the UI thread lets the catches below treat it like a direct call.
				Thread call = new Thread(new ThreadStart(delegate { try { changed = lws.ChangeClient(ref chgreq); } catch (Exception ex) { failed = ex; } }));
				call.Start();
				// Join(100) returns false while the worker runs, and each time DoEvents handles
				// pending messages, so the tray and menus keep answering for up to the 215 s
				// timeout.
				while (!call.Join(100))
					Application.DoEvents();
				if (failed != null)
					throw failed;
				// A false return only logs a message and leaves the next call at the time set
				// before the call.
				if (changed) 
				{
					// Success, apparently!!
					switch (chgreq.ChangeCode)
					{
						// Stores the text in ThisUserPref so InitializePFS can restore it on the
						// next start. Blank or whitespace-only text hides the menu item.
						case MilaZo.ChangeClientCode.ccChangeMenu:
							FrmFCActivity.LogLine("Request to change menu text to: " + chgreq.ActionMessage);
							ftDBase.ThisUserPref.MenuText = chgreq.ActionMessage.Trim();
							if (chgreq.ActionMessage.Trim().Length==0)
								this.cmnuActivity_Messages.Visible = false;
							else
							{
								this.cmnuActivity_Messages.Text = chgreq.ActionMessage.Trim();
								this.cmnuActivity_Messages.Visible = true;
							}
							break;
						// Only the stored URL changes; cmnuActivity_Messages_Click reads it when
						// the item is clicked.
						case MilaZo.ChangeClientCode.ccChangeURL:
							FrmFCActivity.LogLine("Request to change menu URL to: " + chgreq.ActionMessage);
							ftDBase.ThisUserPref.MenuURL = chgreq.ActionMessage.Trim();
							break;
						case MilaZo.ChangeClientCode.ccDisplayMessage:
							FrmFCActivity.LogLine("Request to immediately display message window with URL: " + chgreq.ActionMessage);
							string msgurl = chgreq.ActionMessage;
							// The literal !FILECOURIER_ID! is replaced by this courier's ID, the
							// same way cmnuActivity_Messages_Click does it.
							msgurl = msgurl.Replace("!FILECOURIER_ID!",ftDBase.ThisFileCourier.FileCourier_ID);
							ShowMessage(msgurl);
							break;
						case MilaZo.ChangeClientCode.ccDoNothing:
							FrmFCActivity.LogLine("Request to do nothing.  Just update timestamp.");
							break;
						default:
							FrmFCActivity.LogLine("Received unknown ChangeClientCode status: " + chgreq.ChangeCode.ToString());
							break;
					}
					// update next call time
					ftDBase.ThisFileCourier.ChangeClientDateTime = System.DateTime.Now.AddSeconds(chgreq.NextCallInSeconds);
				}
				else 
				{
					string errmsg = MultiLang.LocalizedStrings.ml_string(139,"LSChangeReq.ChangeClient() failed for reasons unknown.  I guess you're supposed to go look at the LS log...");
					FrmFCActivity.LogLine(errmsg);
				}
			}
			catch (System.Net.WebException wexb)
			{
				string wexs = "";
				// A connect failure logs the full exception text, while other web errors log only
				// the message. Both leave the next-call time set before the call.
				if (wexb.Status == System.Net.WebExceptionStatus.ConnectFailure) 
				{
					wexs = MultiLang.LocalizedStrings.ml_string(140,"LSChangeReq failed to connect to server.  Probably popup blocker problem.  Exception:") + wexb.ToString();
				}
				else 
				{
					wexs = MultiLang.LocalizedStrings.ml_string(141,"LSChangeReq failed to connect to server.  Exception: ") + wexb.Message;
				}
				FrmFCActivity.LogLine(wexs);
			}
			catch (Exception exl)
			{
				string extext = MultiLang.LocalizedStrings.ml_string(142,"LSChangeReq failed with exception: ") + exl.ToString();
				FrmFCActivity.LogLine(extext);
			}
			try
			{
				// Example: with a NextCallInSeconds of 300, the stored time is about 300 s ahead
				// and nextchange is about 300000 ms. The timer gets that interval, so its next
				// tick calls this method again.
				TimeSpan nextchange = this.ftDBase.ThisFileCourier.ChangeClientDateTime.Subtract(DateTime.Now);
				// Int32.MaxValue ms is about 24.8 days, the most a Timer interval can hold. A
				// later time leaves polling stopped for this run.
				if (nextchange.TotalMilliseconds>Int32.MaxValue) 
				{
					// disable timer
					this.timerChangeC.Enabled=false;
				}
				else if (nextchange.TotalMilliseconds<0)
				{
					// past due, so make it the next second
					this.ftDBase.ThisFileCourier.ChangeClientDateTime = DateTime.Now.AddSeconds(1);
					// A time already past, for example 5 s ago, becomes one second from now.
					this.timerChangeC.Interval = 1000;
					this.timerChangeC.Enabled=true;
				}
				else 
				{
					// The interval is rounded to whole milliseconds.
					this.timerChangeC.Interval = System.Convert.ToInt32(nextchange.TotalMilliseconds);
					this.timerChangeC.Enabled=true;
				}
			}
			catch 
			{
				// Any exception in the scheduling above, such as one from converting or setting
				// the interval, falls back to a call one hour ahead.
				FrmFCActivity.LogLine("Failed to obtain timestamp for next call.  Make Call in an hour");
				this.ftDBase.ThisFileCourier.ChangeClientDateTime = DateTime.Now.AddHours(1);
				this.timerChangeC.Interval = 3600000;
				this.timerChangeC.Enabled = true;
			}
		}
		/// <summary>
		/// Startup work done after InitializeComponent, where order matters. The static tray
		/// references come first so Blink calls work. The database and registration check come
		/// before ChangeClient, which needs the courier ID. The menu item from stored text is set
		/// after ChangeClient may have changed it. A cancelled setup or a server problem leaves
		/// through an exception that Main handles without an error box.
		/// </summary>
		private void InitializePFS()
		{ 
			
			FrmFCActivity.staticniActivity = this.niActivity;
			FrmFCActivity.staticfcActivity = this;
			// Each icon is read from a resource embedded in this type's assembly, looked up by the
			// type's namespace and the given file name.
			IconCBlink = new Icon(GetType(), "TrayCBlink.ico");
			IconFBlink = new Icon(GetType(), "TrayFBlink.ico");
			IconOffLine = new Icon(GetType(), "TrayOffLine.ico");
			IconIdle = new Icon(GetType(), "TrayIdle.ico");

			// Start the trace file if debugging is turned on
			if (FrmFCActivity.LOGIT) 
			{
				// The name carries DateTime.Now.Ticks so each run writes a new file. The stream
				// allows others to read it while open and is closed in CleanupPFS.
				string fn = "\\FCTrace" + System.DateTime.Now.Ticks + ".txt";
				myFile = new FileStream(fn, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
				myTraceListener = new System.Diagnostics.TextWriterTraceListener(myFile);
				System.Diagnostics.Trace.Listeners.Add(myTraceListener);
				// AutoFlush writes each line at once, so the file stays current if the process
				// ends abruptly.
				System.Diagnostics.Trace.AutoFlush = true;
				System.Diagnostics.Trace.Indent();
				FrmFCActivity.LogLine("*******************************************************************");
				FrmFCActivity.LogLine("*  Beginning Trace of LanviTra Networks FileCourier.                 *");
				FrmFCActivity.LogLine("*******************************************************************");
				FrmFCActivity.LogLine("Running in: " + Environment.CurrentDirectory.ToString());
				FrmFCActivity.LogLine("Assembly located in: " + System.Reflection.Assembly.GetExecutingAssembly().Location);
			}	
			FrmFCActivity.m_Info = new macInfo();	// Get IP and Date

			ftDBase=new FTDataBase();	// This one writes to the database.

			// The value -1 stays if GetFileCourierID throws, and is then passed to
			// ValidateIssuerID like any ID that was read.
			long iID = -1;
			string hr;
			// attempt to read HAVEREGISTERED
			try	// conversion may fail in some cases...so catch
			{
				hr = System.Configuration.ConfigurationSettings.AppSettings["HAVEREGISTERED"];
				FrmFCActivity.haveregistered = Convert.ToBoolean(hr);
			}
			catch (System.Exception) 
			{
				// Nothing...if it fails, it just moves on...
			}

			try // conversion may fail in some cases...so catch
			{
				iID = ftDBase.GetFileCourierID();
			}
			catch(System.Exception)
			{
			}

			// A zero result stops startup. The ApplicationException reaches Main's general catch,
			// which shows its message.
			long thisone = macInfo.GetMACAddress();

			if (thisone==0) 
			{
				System.ApplicationException atoe = new ApplicationException(MultiLang.LocalizedStrings.ml_string(143,"No valid network connection available, can not start FileCourier."));
				throw atoe;
			}
			// The install dialog runs when the stored ID fails validation or the HAVEREGISTERED
			// setting is not true. Any result but OK throws SetupCanceledException, which Main
			// catches without a message.
			if (!FrmFCActivity.m_Info.ValidateIssuerID(iID) || !FrmFCActivity.haveregistered)
            {
				FrmInstall fFrmInstall=null;
				{
					fFrmInstall=new FrmInstall(ref ftDBase);
					System.Windows.Forms.DialogResult dlgr;
					dlgr=fFrmInstall.ShowDialog();
					if(dlgr!=System.Windows.Forms.DialogResult.OK)
					{
						SetupCanceledException ex = new SetupCanceledException();
						throw ex;
					}
				}
			}
			// When ChangeClientEnabled is false, timerChangeC is never started, because only
			// ChangeClient enables it.
			if(this.ftDBase.ThisFileCourier.ChangeClientEnabled) ChangeClient();
			// Hides the item that ChangeClient may have shown, then shows it again from the stored
			// MenuText. menuItem5 starts disabled and nothing here enables it.
			this.cmnuActivity_Messages.Visible = false;
			this.menuItem5.Enabled = false;
			if (ftDBase.ThisUserPref.MenuText.Trim().Length>0)
            {
				try 
				{
					this.cmnuActivity_Messages.Text = ftDBase.ThisUserPref.MenuText;
					this.cmnuActivity_Messages.Visible = true;
				}
				catch (Exception mntx) 
				{
					FrmFCActivity.LogLine("Setting dynamic menu failed with exception:"+mntx.ToString());
					this.cmnuActivity_Messages.Visible = false;
				}

			}
			try 
			{
				// A missing setting converts to false, so the listener thread is started unless
				// the setting says true.
				string si = System.Configuration.ConfigurationSettings.AppSettings["ServiceIsInstalled"];
				ServiceIsInstalled = Convert.ToBoolean(si);
			}
			catch 
			{
			}
			if (!ServiceIsInstalled) 
			{
				try 
				{
					// Only exceptions thrown while building the listener or starting its thread
					// are caught here. Listening runs on the new thread, so its own failures do
					// not reach this try.
					m_ftlisten = new ListenForFTRequest("0");
					m_globalListenForFTRequest = new System.Threading.Thread(new ThreadStart(m_ftlisten.Listening));
					m_globalListenForFTRequest.Start();
				} 
				catch (CourierFullException)
				{
					// Each case shows a message, then throws SilentExitException so that Main
					// exits without a second message box.
					MessageBox.Show(MultiLang.LocalizedStrings.ml_string(144,"We're sorry, all of our servers are full.  Please try restarting your FileCourier later."),MultiLang.LocalizedStrings.ml_string(145,"FileCourier - server unavailable"));
					FrmFCActivity.LogLine(MultiLang.LocalizedStrings.ml_string(146,"No CourierServers available;  Shutting Down"));
					throw new SilentExitException();
				}
				catch (ServerConnectionException)
				{
					MessageBox.Show(MultiLang.LocalizedStrings.ml_string(147,"We're sorry, we are having trouble finding our servers.  Please check your connection and restart FileCourier."),MultiLang.LocalizedStrings.ml_string(148,"FileCourier - server availability"));
					FrmFCActivity.LogLine("Courier server connection problem.  Shutting Down");
					throw new SilentExitException();
				}
			}
		}
		/// <summary>
		/// Clears ListenForFTRequest.m_keeplistening before closing the trace stream. When tracing
		/// is off, myFile is null and the catch swallows that, so the flag is still cleared first.
		/// Exit calls this, and Dispose calls it again.
		/// </summary>
		private void CleanupPFS()
		{
			try 
			{
				ListenForFTRequest.m_keeplistening = false;
				m_ftlisten = null;
				myFile.Close();
			}
			catch 
			{
			}
		}
		/// <summary>
		/// Re-enables every item that DisableMenu turned off; menuItem5 stays disabled.
		/// </summary>
		private void EnableMenu()
		{
			cmnuActivity_About.Enabled = true;
			cmnuActivity_Help.Enabled = true;
			cmnuActivity_NewFT.Enabled = true;
			cmnuActivity_FCActivity.Enabled = true;
			cmnuActivity_FTStatus.Enabled = true;
			cmnuActivity_Config.Enabled = true;
			cmnuActivity_Exit.Enabled = true;
			menuItem5.Enabled = false;
		}
		/// <summary>
		/// Blocks the menu while an Exit prompt is open so that no second action starts.
		/// </summary>
		private void DisableMenu()
		{
			cmnuActivity_About.Enabled = false;
			cmnuActivity_Help.Enabled = false;
			cmnuActivity_NewFT.Enabled = false;
			cmnuActivity_FCActivity.Enabled = false;
			cmnuActivity_FTStatus.Enabled = false;
			cmnuActivity_Config.Enabled = false;
			cmnuActivity_Exit.Enabled = false;
		}

		public FrmFCActivity()
		{

			// InitializeComponent must run first, because InitializePFS uses niActivity, the menu
			// items and timerChangeC. Exceptions from InitializePFS leave the constructor and
			// reach Main before Application.Run.
			InitializeComponent();
			InitializePFS();
			this.niActivity.Visible=true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Hidden first so the tray icon does not stay drawn; any failure is ignored so
				// cleanup goes on.
				this.niActivity.Visible = false;
			}
			catch
			{
			}
			CleanupPFS();
			if( disposing )
			{
				// staticniActivity refers to niActivity, which was also added to components.
				staticniActivity.Dispose();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmFCActivity));
			this.niActivity = new System.Windows.Forms.NotifyIcon(this.components);
			this.cmnuActivity = new System.Windows.Forms.ContextMenu();
			this.cmnuActivity_About = new System.Windows.Forms.MenuItem();
			this.cmnuActivity_Help = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.cmnuActivity_NewFT = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.cmnuActivity_FCActivity = new System.Windows.Forms.MenuItem();
			this.cmnuActivity_FTStatus = new System.Windows.Forms.MenuItem();
			this.cmnuActivity_Messages = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.cmnuActivity_Config = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.cmnuActivity_Exit = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.timerChangeC = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			//
			// niActivity
			//
			this.niActivity.ContextMenu = this.cmnuActivity;
			this.niActivity.Icon = ((System.Drawing.Icon)(resources.GetObject("niActivity.Icon")));
			this.niActivity.Text = resources.GetString("niActivity.Text");
			this.niActivity.Visible = ((bool)(resources.GetObject("niActivity.Visible")));
			this.niActivity.MouseDown += new System.Windows.Forms.MouseEventHandler(this.niActivity_MouseDown);
			this.niActivity.DoubleClick += new System.EventHandler(this.cmnuActivity_Status_Click);
			//
			// cmnuActivity
			//
			this.cmnuActivity.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.cmnuActivity_About,
																						 this.cmnuActivity_Help,
																						 this.menuItem2,
																						 this.cmnuActivity_NewFT,
																						 this.menuItem4,
																						 this.cmnuActivity_FCActivity,
																						 this.cmnuActivity_FTStatus,
																						 this.cmnuActivity_Messages,
																						 this.menuItem1,
																						 this.cmnuActivity_Config,
																						 this.menuItem5,
																						 this.menuItem3,
																						 this.cmnuActivity_Exit});
			this.cmnuActivity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmnuActivity.RightToLeft")));
			//
			// cmnuActivity_About
			//
			this.cmnuActivity_About.Enabled = ((bool)(resources.GetObject("cmnuActivity_About.Enabled")));
			this.cmnuActivity_About.Index = 0;
			this.cmnuActivity_About.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cmnuActivity_About.Shortcut")));
			this.cmnuActivity_About.ShowShortcut = ((bool)(resources.GetObject("cmnuActivity_About.ShowShortcut")));
			this.cmnuActivity_About.Text = resources.GetString("cmnuActivity_About.Text");
			this.cmnuActivity_About.Visible = ((bool)(resources.GetObject("cmnuActivity_About.Visible")));
			this.cmnuActivity_About.Click += new System.EventHandler(this.cmnuActivity_About_Click);
			//
			// cmnuActivity_Help
			//
			this.cmnuActivity_Help.Enabled = ((bool)(resources.GetObject("cmnuActivity_Help.Enabled")));
			this.cmnuActivity_Help.Index = 1;
			this.cmnuActivity_Help.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cmnuActivity_Help.Shortcut")));
			this.cmnuActivity_Help.ShowShortcut = ((bool)(resources.GetObject("cmnuActivity_Help.ShowShortcut")));
			this.cmnuActivity_Help.Text = resources.GetString("cmnuActivity_Help.Text");
			this.cmnuActivity_Help.Visible = ((bool)(resources.GetObject("cmnuActivity_Help.Visible")));
			this.cmnuActivity_Help.Click += new System.EventHandler(this.cmnuActivity_Help_Click);
			//
			// menuItem2
			//
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 2;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			//
			// cmnuActivity_NewFT
			//
			this.cmnuActivity_NewFT.Enabled = ((bool)(resources.GetObject("cmnuActivity_NewFT.Enabled")));
			this.cmnuActivity_NewFT.Index = 3;
			this.cmnuActivity_NewFT.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cmnuActivity_NewFT.Shortcut")));
			this.cmnuActivity_NewFT.ShowShortcut = ((bool)(resources.GetObject("cmnuActivity_NewFT.ShowShortcut")));
			this.cmnuActivity_NewFT.Text = resources.GetString("cmnuActivity_NewFT.Text");
			this.cmnuActivity_NewFT.Visible = ((bool)(resources.GetObject("cmnuActivity_NewFT.Visible")));
			this.cmnuActivity_NewFT.Click += new System.EventHandler(this.cmnuActivity_NewFT_Click);
			//
			// menuItem4
			//
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.menuItem4.Index = 4;
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			//
			// cmnuActivity_FCActivity
			//
			this.cmnuActivity_FCActivity.Enabled = ((bool)(resources.GetObject("cmnuActivity_FCActivity.Enabled")));
			this.cmnuActivity_FCActivity.Index = 5;
			this.cmnuActivity_FCActivity.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cmnuActivity_FCActivity.Shortcut")));
			this.cmnuActivity_FCActivity.ShowShortcut = ((bool)(resources.GetObject("cmnuActivity_FCActivity.ShowShortcut")));
			this.cmnuActivity_FCActivity.Text = resources.GetString("cmnuActivity_FCActivity.Text");
			this.cmnuActivity_FCActivity.Visible = ((bool)(resources.GetObject("cmnuActivity_FCActivity.Visible")));
			this.cmnuActivity_FCActivity.Click += new System.EventHandler(this.cmnuActivity_Status_Click);
			//
			// cmnuActivity_FTStatus
			//
			this.cmnuActivity_FTStatus.Enabled = ((bool)(resources.GetObject("cmnuActivity_FTStatus.Enabled")));
			this.cmnuActivity_FTStatus.Index = 6;
			this.cmnuActivity_FTStatus.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cmnuActivity_FTStatus.Shortcut")));
			this.cmnuActivity_FTStatus.ShowShortcut = ((bool)(resources.GetObject("cmnuActivity_FTStatus.ShowShortcut")));
			this.cmnuActivity_FTStatus.Text = resources.GetString("cmnuActivity_FTStatus.Text");
			this.cmnuActivity_FTStatus.Visible = ((bool)(resources.GetObject("cmnuActivity_FTStatus.Visible")));
			this.cmnuActivity_FTStatus.Click += new System.EventHandler(this.cmnuActivity_FTStatus_Click);
			//
			// cmnuActivity_Messages
			//
			this.cmnuActivity_Messages.Enabled = ((bool)(resources.GetObject("cmnuActivity_Messages.Enabled")));
			this.cmnuActivity_Messages.Index = 7;
			this.cmnuActivity_Messages.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cmnuActivity_Messages.Shortcut")));
			this.cmnuActivity_Messages.ShowShortcut = ((bool)(resources.GetObject("cmnuActivity_Messages.ShowShortcut")));
			this.cmnuActivity_Messages.Text = resources.GetString("cmnuActivity_Messages.Text");
			this.cmnuActivity_Messages.Visible = ((bool)(resources.GetObject("cmnuActivity_Messages.Visible")));
			this.cmnuActivity_Messages.Click += new System.EventHandler(this.cmnuActivity_Messages_Click);
			//
			// menuItem1
			//
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 8;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			//
			// cmnuActivity_Config
			//
			this.cmnuActivity_Config.Enabled = ((bool)(resources.GetObject("cmnuActivity_Config.Enabled")));
			this.cmnuActivity_Config.Index = 9;
			this.cmnuActivity_Config.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cmnuActivity_Config.Shortcut")));
			this.cmnuActivity_Config.ShowShortcut = ((bool)(resources.GetObject("cmnuActivity_Config.ShowShortcut")));
			this.cmnuActivity_Config.Text = resources.GetString("cmnuActivity_Config.Text");
			this.cmnuActivity_Config.Visible = ((bool)(resources.GetObject("cmnuActivity_Config.Visible")));
			this.cmnuActivity_Config.Click += new System.EventHandler(this.cmnuActivity_Config_Click);
			//
			// menuItem5
			//
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 10;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			//
			// menuItem3
			//
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.menuItem3.Index = 11;
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			//
			// cmnuActivity_Exit
			//
			this.cmnuActivity_Exit.Enabled = ((bool)(resources.GetObject("cmnuActivity_Exit.Enabled")));
			this.cmnuActivity_Exit.Index = 12;
			this.cmnuActivity_Exit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cmnuActivity_Exit.Shortcut")));
			this.cmnuActivity_Exit.ShowShortcut = ((bool)(resources.GetObject("cmnuActivity_Exit.ShowShortcut")));
			this.cmnuActivity_Exit.Text = resources.GetString("cmnuActivity_Exit.Text");
			this.cmnuActivity_Exit.Visible = ((bool)(resources.GetObject("cmnuActivity_Exit.Visible")));
			this.cmnuActivity_Exit.Click += new System.EventHandler(this.cmnuActivity_Exit_Click);
			//
			// label1
			//
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			//
			// timerChangeC
			//
			this.timerChangeC.Interval = 60000;
			this.timerChangeC.Tick += new System.EventHandler(this.timerChangeC_Tick);
			//
			// FrmFCActivity
			//
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FrmFCActivity";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Click += new System.EventHandler(this.FrmFCActivity_Click);
			this.Load += new System.EventHandler(this.FrmFCActivity_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Settings are read before the form is built so that LOGIT and
			// FILECOURIER_MULT_INSTANCE apply from the first step. Values that do not parse keep
			// the defaults.
			string multconfig = System.Configuration.ConfigurationSettings.AppSettings["FILECOURIER_MULT_INSTANCE"];
			if (multconfig!=null)
			{
				try 
				{
					FrmFCActivity.FILECOURIER_MULT_INSTANCE = Convert.ToBoolean(multconfig);
				}
				catch 
				{
				}
			}
			string dbgconfig = System.Configuration.ConfigurationSettings.AppSettings["FILECOURIER_DEBUG"];
			if (dbgconfig!=null)
			{
				try 
				{
					FrmFCActivity.LOGIT = Convert.ToBoolean(dbgconfig);
				}
				catch 
				{
				}
			}
			FrmFCActivity fcact=null;
			try
			{
				System.Diagnostics.Process curProc = System.Diagnostics.Process.GetCurrentProcess();
				AppInstance instancer = new AppInstance(curProc.ProcessName);
				System.Diagnostics.Process retProc = instancer.InstanceExist();
				// A null result from InstanceExist, or the multi-instance setting, lets this run
				// start the form; otherwise the user is told another instance is running.
				if (retProc==null||FILECOURIER_MULT_INSTANCE==true)
				{
					fcact = new FrmFCActivity();
					Application.Run(fcact);  // Keep in memory and under Windows control
				}
				else 
				{
					MessageBox.Show(MultiLang.LocalizedStrings.ml_string(149,"There is already a FileCourier running."),MultiLang.LocalizedStrings.ml_string(155,"FileCourier - Multiple FileCourier Warning"));
				}
			}
			catch (SetupCanceledException) 
			{
				// Since the setup is canceled...no reason to display an error.
				// Simply do not restart.  nothing else needs to happen...
			}
			catch (SilentExitException) 
			{
				// Setup is done...user canceled
				// This prevents restart....
			}
			catch (System.Exception ex) 
			{
				MessageBox.Show(MultiLang.LocalizedStrings.ml_string(154,"FileCourier ended unexpectedly with the following error:\n") + ex.Message,MultiLang.LocalizedStrings.ml_string(153,"FileCourier Error.  Shutting Down..."));
			}
			try 
			{
				// Runs after Application.Run returns or after any handled startup failure.
				flashy.KillHandleFlash();
			}
			catch 
			{
			}
			if (FrmFCActivity.LOGIT) 
			{
				try 
				{
					// fcact is still null when the form constructor threw; the catch swallows that
					// case.
					fcact.myTraceListener.Close();
					fcact.myTraceListener.Dispose();
				}
				catch 
				{
				}
			}
		}

		private void cmnuActivity_Exit_Click(object sender, System.EventArgs e)
		{
			// The menu stays disabled until the user cancels or declines; the exit paths do not
			// turn it back on.
			DisableMenu();
			string warnstring = MultiLang.LocalizedStrings.ml_string(152,"Stopping the FileCourier will prevent your recipients from accessing your FileTickets.") + MultiLang.LocalizedStrings.ml_string(151,"Do you want to stop FileCourier?");
			string titlestring = MultiLang.LocalizedStrings.ml_string(150,"FileCourier - Exit");
			MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
			DialogResult result;
			// With the service installed, the confirmation is skipped and the answer is taken as
			// Yes.
			if (FrmFCActivity.ServiceIsInstalled==false) 
			{
				result = MessageBox.Show(this,warnstring,titlestring, buttons,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
			}
			else 
			{
				result = DialogResult.Yes;
			}
			if(result == DialogResult.Yes)
			{
				//
				// Check to see if there are any file transer threads active.
				// If there are active file transfers, warn the operator then 
				// shutdown the threads, then exit....
				//

				System.Data.DataSet dsact = ldsFCActivity.GetCopy();
				// The nested if and the two elses below pair as written. An empty Activity table
				// takes the last branch, and a first row whose first column is "0" takes the
				// middle one. Anything else asks again before stopping transfers.
				if (dsact.Tables["Activity"].Rows.Count>0)
					if (dsact.Tables["Activity"].Rows[0].ItemArray.GetValue(0).ToString()!="0")
					{
						// There are active downloads and theis is the shutdown command, so
						// warn of the danger and confirm....
						warnstring = MultiLang.LocalizedStrings.ml_string(156,"There are file transfers in progress. Do you want to stop all current transfers and stop FileCourier?");
						MessageBoxButtons buttons2 = MessageBoxButtons.YesNo;
						result = MessageBox.Show(this,warnstring,titlestring, buttons2,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
						// Yes removes every listed transfer with killthread true, cleans up and
						// exits. No only re-enables the menu and keeps running.
						if(result == DialogResult.Yes)
						{
							this.niActivity.Visible=false;
							if (FrmActivity.thewindowref != null)
								FrmActivity.thewindowref.Hide();
							if (FrmFTStatus.thewindowref != null)
								FrmFTStatus.thewindowref.Hide();
							FrmFCActivity.LogLine("Received shut down request from user.");
							// Stops every transfer, as asked: each aborted thread tells the courier and ends.
							foreach (System.Data.DataRow drTransfer in dsact.Tables["Activity"].Rows)
								FrmFCActivity.ActivityRemove(drTransfer["GUID"].ToString(), true);
							// CleanupPFS runs before Application.Exit, and Dispose calls it again
							// later.
							CleanupPFS();
							System.Windows.Forms.Application.Exit();
						}
						else
						{
							EnableMenu();
						}
					}
					else
					{
						// No active threads...cleanly shutdown
						this.niActivity.Visible=false;
						// Same shutdown as above but without removing transfers: hide the tray
						// icon and the open windows, log, clean up and exit.
						if (FrmActivity.thewindowref != null)
							FrmActivity.thewindowref.Hide();
						if (FrmFTStatus.thewindowref != null)
							FrmFTStatus.thewindowref.Hide();
						FrmFCActivity.LogLine("Received shut down request from user.");
						CleanupPFS();
						System.Windows.Forms.Application.Exit();
					}
				else
					{
						// No active threads...cleanly shutdown
						this.niActivity.Visible=false;
						// Reached when the Activity table has no rows; the shutdown steps are the
						// same as in the branch above.
						if (FrmActivity.thewindowref != null)
							FrmActivity.thewindowref.Hide();
						if (FrmFTStatus.thewindowref != null)
							FrmFTStatus.thewindowref.Hide();
						FrmFCActivity.LogLine("Received shut down request from user.");
						CleanupPFS();
						System.Windows.Forms.Application.Exit();
					}
			}
			else
			{
				// No or Cancel at the first prompt keeps the courier running.
				EnableMenu();
			}
		}

		private void cmnuActivity_About_Click(object sender, System.EventArgs e)
		{
			// Shown modally with this form as owner, so this handler waits until the dialog
			// closes.
			About fdlg = new About();
            fdlg.ShowDialog(this);
		}

		private void cmnuActivity_NewFT_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath);
				// Paths are built from the executable's folder, so the current directory does not
				// matter.
				// Mono takes the wizard's own folder from the last '/' of this path: join with the platform's separator.
				string fullpath = System.IO.Path.Combine(fi.DirectoryName, FTWIZARD_APP);
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
				psi.FileName=fullpath;
				// With UseShellExecute, the shell starts the program. The new process runs on its
				// own and is not waited for.
				psi.UseShellExecute=true;
				System.Diagnostics.Process.Start(psi);
			}
			catch (System.Exception ex) 
			{
				System.Windows.Forms.MessageBox.Show("Sorry, the FileTicket wizard failed to start.  Please contact FileCourier support.","FileCourier - FileTicket Wizard Error");
				FrmFCActivity.LogLine("Failed to launch FileTicket wizard.  Exception:"+ex.ToString());
			}
		}

		/// <summary>
		/// Opens the single activity window or brings it forward; it is also wired to
		/// double-clicking the tray icon. Uses the same thewindowref pattern as ShowMessage,
		/// without a URL.
		/// </summary>
		private void cmnuActivity_Status_Click(object sender, System.EventArgs e)
		{
			// Check our window and see what state its in.
			if (FrmActivity.thewindowref == null)
			{
				// Window has not been loaded yet...load it.
				Form ActivityForm = new FrmActivity(this);
				ActivityForm.Show();
			}
			else
			{
				// Form already created...check for disposal and create if needed
				if (!FrmActivity.thewindowref.Created)
				{
					// Form was created, but window is disposed.
					Form ActivityForm = new FrmActivity(this);
					ActivityForm.Show();
				}
				else
				{
					// Form was created, and created flag is true, so:
					//		It is hidden or maximized, or active and in focus.
					// update window to reflect reality of code condition
					// if it is minimized...restore to normal or maxed..
					if (FrmActivity.thewindowref.WindowState == FormWindowState.Minimized) FrmActivity.thewindowref.WindowState = FormWindowState.Normal;
					// make sure its visible
					FrmActivity.thewindowref.Visible = true;
					// focus the view
					FrmActivity.thewindowref.Focus();
				}
			}
			
		}

		private void cmnuActivity_FTStatus_Click(object sender, System.EventArgs e)
		{
			// Same single-window pattern, but any failure, including one in the FrmFTStatus
			// constructor, is shown to the user and logged.
			try 
			{
				// Check our window and see what state its in.
				if (FrmFTStatus.thewindowref == null)
				{
					// Window has not been loaded yet...load it.
					Form StatusForm = new FrmFTStatus();
					StatusForm.Show();
				}
				else
				{
					// Form already created...check for disposal and create if needed
					if (!FrmFTStatus.thewindowref.Created)
					{
						// Form was created, but window is disposed.
						Form StatusForm = new FrmFTStatus();
						StatusForm.Show();
					}
					else
					{
						// Form was created, and created flag is true, so:
						//		It is hidden or maximized, or active and in focus.
						// update window to reflect reality of code condition
						// if it is minimized...restore to normal or maxed..
						if (FrmFTStatus.thewindowref.WindowState == FormWindowState.Minimized) FrmFTStatus.thewindowref.WindowState = FormWindowState.Normal;
						// make sure its visible
						FrmFTStatus.thewindowref.Visible = true;
						// focus the view
						FrmFTStatus.thewindowref.Focus();
					}
				}
			}
			catch (System.Exception ex) 
			{
				System.Windows.Forms.MessageBox.Show(MultiLang.LocalizedStrings.ml_string(157,"Sorry, the FileTicket Status screen failed to load.  Please contact FileCourier support."),MultiLang.LocalizedStrings.ml_string(158,"FileCourier - FileTicket FTStatus Error"));
				FrmFCActivity.LogLine("Failed to load FTStatus.  Exception:"+ex.ToString());
			}
		}

		private void FrmFCActivity_Load(object sender, System.EventArgs e)
		{
			// Keeps the form itself hidden so that only the tray icon shows.
			this.Visible=false;
			string blocksizeconfig = System.Configuration.ConfigurationSettings.AppSettings["FILECOURIER_BLOCK_SIZE"];
			if (blocksizeconfig!=null)
			{
				try 
				{
					int blocksize = Convert.ToInt32(blocksizeconfig);
					int kb = 1024;
					// Example: a setting of "64" gives 65536 bytes. "2048" gives 2097152, which is
					// above 1 MB, so 1048576 is used. "0" or a negative value is below 1 KB and
					// leaves the default of 16384. Text that does not parse is ignored.
					blocksize *= kb;
					if (blocksize>=kb) 
					{
						if (blocksize>(1024*kb)) 
						{
							FrmFCActivity.FILECOURIER_BLOCK_SIZE = 1024*kb;
						}
						else 
						{
							FrmFCActivity.FILECOURIER_BLOCK_SIZE = blocksize;
						}
					}
				}
				catch 
				{
				}
			}
			// The shared activity table exists only after Load; the static Activity methods and
			// the Exit handler use it.
			ldsFCActivity =new LockedDataSet("FCActivity");
		}
		/// <summary>
		/// Instance access to the same static table.
		/// </summary>
		public LockedDataSet LDSActivity
		{
			get {return ldsFCActivity;}
		}
		public static void ActivityAdd(System.Threading.Thread thrDownload, string strGUID, string strID, string strFile, string strDescription, string strReceiverEmail)
		{
			// The values are positional: the GUID first, which ActivityRemove and ActivityUpdate
			// key on, a starting progress of "1%", and the download thread object itself.
			object [] rowValues = 
				{
					strGUID,
					strID,
					strFile,
					strDescription,
					"1%",
					thrDownload,
					strReceiverEmail
				};
			ldsFCActivity.AddRow(rowValues);
		}
		public static void ActivityRemove(string strGUID, bool killthread)
		{
			// killthread is passed through unchanged; the Exit handler passes true for every row.
			ldsFCActivity.RemoveRow(strGUID, killthread);
		}
		public static void ActivityUpdate(string strGUID, decimal dPercentSent)
		{
			ldsFCActivity.UpdateRow(strGUID,dPercentSent);
		}
		public static System.Data.DataSet GetActiveDownloads(string strFileTicket_ID)
		{
			return ldsFCActivity.GetActiveDownloads(strFileTicket_ID);
		}
		public static int GetCountActiveDownloads()
		{
			return ldsFCActivity.Count();
		}

		private void cmnuActivity_Help_Click(object sender, System.EventArgs e)
		{
			// ShowHelp opens the help file from the executable's folder with this form as parent.
			System.IO.FileInfo fi = new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath);
			string fullpath = fi.DirectoryName + "\\" + FCHELPNAME;
			System.Windows.Forms.Help.ShowHelp(this,fullpath);
		}

		private void cmnuActivity_Config_Click(object sender, System.EventArgs e)
		{
			// Check our window and see what state its in.
			if (FrmConfig.thewindowref == null)
			{
				// Window has not been loaded yet...load it.
				Form ConfigForm = new FrmConfig(this);
				ConfigForm.Show();
			}
			else
			{
				// Form already created...check for disposal and create if needed
				if (!FrmConfig.thewindowref.Created)
				{
					// Form was created, but window is disposed.
					Form ConfigForm = new FrmConfig(this);
					ConfigForm.Show();
				}
				else
				{
					// Form was created, and created flag is true, so:
					//		It is hidden or maximized, or active and in focus.
					// update window to reflect reality of code condition
					// if it is minimized...restore to normal or maxed..
					if (FrmConfig.thewindowref.WindowState == FormWindowState.Minimized) FrmConfig.thewindowref.WindowState = FormWindowState.Normal;
					// make sure its visible
					FrmConfig.thewindowref.Visible = true;
					// focus the view
					FrmConfig.thewindowref.Focus();
				}
			}
		}

		private void FrmFCActivity_Click(object sender, System.EventArgs e)
		{
			// Clicking the form hides it again, as Load does.
			if (this!=null) this.Visible=false;
		}

		private void cmnuActivity_Messages_Click(object sender, System.EventArgs e)
		{
			// The stored URL is trimmed, and the literal !FILECOURIER_ID! is replaced by this
			// courier's ID before the message window opens it.
			string urlstring = ftDBase.ThisUserPref.MenuURL.Trim().Replace("!FILECOURIER_ID!",ftDBase.ThisFileCourier.FileCourier_ID);
			ShowMessage(urlstring);
		}

		private void timerChangeC_Tick(object sender, System.EventArgs e)
		{
			// ChangeClient stops the timer during the call and sets its next interval at the end,
			// so ticks do not overlap.
			ChangeClient();
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath);
				// Launches the multi-file zip wizard from the executable's folder; failures are
				// shown and logged.
				string fullpath = fi.DirectoryName + "\\" + FTZIPWIZARD_APP;
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
				psi.FileName=fullpath;
				psi.UseShellExecute=true;
				System.Diagnostics.Process.Start(psi);
			}
			catch (System.Exception ex) 
			{
				System.Windows.Forms.MessageBox.Show(MultiLang.LocalizedStrings.ml_string(159,"Sorry, the FileTicket wizard failed to start.  Please contact FileCourier support."),MultiLang.LocalizedStrings.ml_string(160,"FileCourier - MultiFile Zip Ticket Wizard Error"));
				FrmFCActivity.LogLine("Failed to launch MultiFile Zip Ticket wizard.  Exception:"+ex.ToString());
			}
		}

		private void niActivity_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			// Shows the language selector without waiting; InitializePFS and EnableMenu both leave
			// this item disabled.
			MultiLang.SelectLanguage fswitcher = new MultiLang.SelectLanguage();
			fswitcher.Show();
		}
	}
}
