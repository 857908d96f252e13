/*
 * Runs a step-by-step wizard form in which the user picks a file, gives a description, a download
 * limit, a password and an expiry, and then gets a FileTicket record whose download link can be
 * emailed or dragged out. The panels array pairs each page's Panel with a URL that ShowPanel loads
 * into the browser panel on a background thread, and cmdNext_Click and cmdPrev_Click move curpanel
 * between the pages, skipping the advanced pages when default options are chosen. Reaching panel 9
 * starts WorkerThreadFunction, which runs MakeFileTicket on a further thread and, through Invoke,
 * advances the progress bar and finally calls ThreadFinished to step on to the result or error
 * page. The objects loaded in FrmFileTicket_Load hold the preferences, message templates and
 * instance ID that the other methods read and write. cmdEnter's Tag ("Cancel", "Close" or
 * "Finish") and the emailclientlaunched and IsExitConfirmed flags decide whether closing asks the
 * user first.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Threading;
using FendaLix.AccessDB;
using FendaLix.HTML;
using FendaLix.MAPI;
using FileCourier;

namespace FileTicket_Wizard
{
	/// <summary>
	/// Wizard form that creates a FileTicket for a chosen file.
	/// </summary>
	public partial class FrmFileTicket : System.Windows.Forms.Form
	{
		//start browserPanel

		private const int TOTALPANELS = 12;

		/// <summary>
		/// One wizard page: its Panel, the URL shown in the browser panel beside it, and a validity
		/// flag that decides whether Next is enabled when the user arrives on the page.
		/// </summary>
		public class WizardPanel
		{
			public Panel pnl;
			private bool isValid;
			private string panelurl;

			public bool IsValid
			{
				get { return isValid; }
				set { isValid = value; }
			}
			public string URL
			{
				get { return panelurl; }
				set { panelurl = value; }
			}

			public WizardPanel(Panel inputpanel)
			{
				this.pnl = inputpanel;
				this.isValid = false;
				this.panelurl = "";
			}
			/// <summary>
			/// FrmFileTicket_Load uses this constructor for every page, giving each one its own
			/// "panel=" query value appended to the root script URL.
			/// </summary>
			public WizardPanel(Panel inputpanel, string inputurl, bool inputpanelvalid)
			{
				this.pnl = inputpanel;
				this.isValid = inputpanelvalid;
				this.panelurl = inputurl;

			}		

		}
		/// <summary>
		/// Indexed by page number: 0 to 10 are the normal pages and 11 is the error page, so the
		/// array length must stay TOTALPANELS.
		/// </summary>
		private WizardPanel[] panels;
		private int curpanel;
		/// <summary>
		/// Set to 10 in FrmFileTicket_Load; lastpanel - 1 is the wait page that starts ticket
		/// creation, and lastpanel is the result page.
		/// </summary>
		private int lastpanel;
		private int errorpanel = 11;
		/// <summary>
		/// The expiry that is passed to the new ticket; the two date-time pickers each edit one
		/// half of it (date or time of day) and the handlers keep it at least one hour ahead of
		/// now.
		/// </summary>
		private DateTime expirydatetime;
		private bool firsttime;
		private string strDBFullPath;
		private string strconn;
		private tblApplInstance myinst;
		private tblUserPref mypref;
		private tblFileCourier myFC;
		private tblFile myattachment;
		private tblFileTicket myFileTicket;
		private string[] inputargs;
		/// <summary>
		/// Set on each pass through the wait page; FrmFileTicket_Closing signals it and waits for
		/// it before the form goes.
		/// </summary>
		private Thread m_WorkerThread;
		/// <summary>
		/// Signalled by FrmFileTicket_Closing to ask WorkerThreadFunction to stop; reset each time
		/// ticket creation starts.
		/// </summary>
		private ManualResetEvent m_EventStopThread;
		private ManualResetEvent m_EventThreadStopped;
		public DelegateUpdateProgress m_DelegateUpdateProgress;
		public DelegateThreadFinished m_DelegateThreadFinished;
		/// <summary>
		/// Single-character code that cmdNext_Click puts in place of the last character of the
		/// error page URL, so codes must stay one digit long.
		/// </summary>
		private string errornumber = "0";
		private string errormessage = "Success";
		/// <summary>
		/// Set once the mail call succeeds or a drag of the ticket is accepted as a copy; while
		/// false, closing asks whether to quit without sending.
		/// </summary>
		private bool emailclientlaunched = false;
		/// <summary>
		/// Written by MakeFileTicket on its task thread and read by cmdNext_Click on the result
		/// page to choose between the success and failure text.
		/// </summary>
		private bool ticketcreated = false;
		private bool IsExitConfirmed = false;
		/// <summary>
		/// Static so the static ShowPanel and Main can reach the newest browser-loading thread and
		/// abort it before starting another or on exit.
		/// </summary>
		private static Thread prevBPanelThread = null;
		private const string THISAPP = "FTWiz";
		private const string FCDBNAME = "CFC.mdb";
		private const string FCHELPNAME = "FileCourier.chm";
		private const string FTWIZERROR = "1";
		private const string OUTOFSPACEERROR = "3";
		private const string ATTACHDIRNOTSET = "4";

		//end browserPanel

		//begin class members

		private const decimal MINDOWNLOADS = 1;
		/// <summary>
		/// MINDOWNLOADS and MAXDOWNLOADS bound the download count that nudMaxDownloads_ValueChanged
		/// enforces.
		/// </summary>
		private const decimal MAXDOWNLOADS = 9999;

		//end class members

		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panButtons;
		private System.Windows.Forms.Button cmdEnter;
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.Button cmdPrev;
		private System.Windows.Forms.Button cmdHelp;
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel0;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Button cmdFile;
		private System.Windows.Forms.Label lbl1a;
		private System.Windows.Forms.Label lbl2c;
		private System.Windows.Forms.Label lbl2a;
		private System.Windows.Forms.Label lbl0b;
		private System.Windows.Forms.Label lbl1b;
		private System.Windows.Forms.Label lbl2b;
		private System.Windows.Forms.Label lbl1c;
		private System.Windows.Forms.Label lbl1Title;
		private System.Windows.Forms.Label lbl0Title;
		private System.Windows.Forms.Label lbl4Title;
		private System.Windows.Forms.Label lbl2Title;
		private System.Windows.Forms.Label lbl5c;
		private System.Windows.Forms.Label lbl5Title;
		private System.Windows.Forms.Label lbl5b;
		private System.Windows.Forms.Label lbl5a;
		private System.Windows.Forms.Label lblFileSize;
		private System.Windows.Forms.NumericUpDown nudMaxDownloads;
		private System.Windows.Forms.CheckBox chkPasswordMask;
		private FendaLix.HTML.BrowserPanel browserPanel1;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.Label lbl0a;
		private System.Windows.Forms.Label lbl0c;
		private System.Windows.Forms.Label lbl4b;
		private System.Windows.Forms.Label lbl4c;
		private System.Windows.Forms.Label lbl4a;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lbl3b;
		private System.Windows.Forms.Label lbl3a;
		private System.Windows.Forms.RadioButton rbAdvanced;
		private System.Windows.Forms.RadioButton rbDefault;
		private System.Windows.Forms.Label lbl3Title;
		private System.Windows.Forms.PictureBox pbFCIcon;
		private System.Windows.Forms.Label lblHotmailWarning;
		private System.Windows.Forms.PictureBox pbDnDTicket;
		private System.Windows.Forms.ProgressBar pbarWait;
		private System.Windows.Forms.DateTimePicker dtpExpDate;
		private System.Windows.Forms.DateTimePicker dtpExpTime;
		private System.Windows.Forms.Button cmdSend;
		private System.Windows.Forms.Panel panel100;
		private System.Windows.Forms.Label lblErrorText;
		private System.Windows.Forms.Label lbl100a;
		private System.Windows.Forms.Label lbl100Title;
		private System.Windows.Forms.Label lbl100b;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label lbl8d;
		private System.Windows.Forms.Label lbl8c;
		private System.Windows.Forms.Label lbl8b;
		private System.Windows.Forms.Label lbl8a;
		private System.Windows.Forms.Label lbl8Title;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Label lbl10f;
		private System.Windows.Forms.Label lbl10e;
		private System.Windows.Forms.Label lbl10b;
		private System.Windows.Forms.Label lbl10a;
		private System.Windows.Forms.Label lbl10Title;
		private System.Windows.Forms.Label lbl10c;
		private System.Windows.Forms.Label lbl10d;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label lbl9a;
		private System.Windows.Forms.Label lbl9Title;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Label lbl7c;
		private System.Windows.Forms.Label lbl7b;
		private System.Windows.Forms.Label lbl7a;
		private System.Windows.Forms.Label lbl7e;
		private System.Windows.Forms.Label lbl7d;
		private System.Windows.Forms.Label lbl7Title;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label lbl6a;
		private System.Windows.Forms.Label lbl6Title;
		private System.Windows.Forms.RadioButton rbRegAttachment;
		private System.Windows.Forms.RadioButton rbLiveAttachment;
		private System.Windows.Forms.Label lbl6c;
		private System.Windows.Forms.Label lbl6b;

		/// <summary>
		/// Shows the chosen file on the file page and marks the page valid; an empty file must be
		/// confirmed, and declining reopens the file dialog.
		/// </summary>
		private void updateFileName(
			string inputfilename)
		{
			FileInfo fi = new FileInfo(inputfilename);
			// The file's folder is stored so cmdFile_Click can open there next time.
			mypref.W_LastPath = fi.DirectoryName;

			if (fi.Length == 0) // Check for zero length file
			{
				string msg = "You have selected a zero-length file.\n\nAre you sure you want to choose this empty file?";
				string title = "FileTicket Wizard - Empty File";
				MessageBoxButtons buttons = MessageBoxButtons.YesNo;

				DialogResult result = MessageBox.Show(this,
					msg, title, buttons,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
				if (result == DialogResult.No)
				{
					// the user doesn't want to send this
					txtFileName.Tag = "";
					txtFileName.Text = "";
					lbl1c.Visible = false;
					lblFileSize.Visible = false;
					// The file page has no file until the dialog below gives one.
					panels[1].IsValid = false;
					cmdNext.Enabled = false;
					// The dialog's own OK path calls back into this method, so a new choice goes
					// through the same checks.
					cmdFile_Click(null, EventArgs.Empty);

				}
				else
				{
					// the user wants to send this file
					lblFileSize.Text = "0 bytes (Empty file)";
					txtFileName.Tag = fi.DirectoryName;
					txtFileName.Text = fi.Name;			
					lbl1c.Visible = true;
					lblFileSize.Visible = true;
					// Uses curpanel, which is the file page when this runs from the dialog or a
					// drop.
					panels[curpanel].IsValid = true;
					cmdNext.Enabled = true;
				}
			}
			else
			{
				// fi.Length is a long, so this first division drops the remainder before the value
				// becomes decimal; for 1,572,864 bytes it gives 1536, then 1.5 after the next
				// line, shown as "1.50 MB".
				decimal fileMB = fi.Length / 1024;
				fileMB = fileMB / 1024;
				// A 5,000-byte file gives 4 and then about 0.0039, which is shown as "< 0.01 MB"
				// rather than "0.00 MB".
				if (fileMB < 0.01M)
					lblFileSize.Text = "< 0.01 MB";
				else
					lblFileSize.Text = fileMB.ToString("###,###,###,##0.00' MB'");
				txtFileName.Tag = fi.DirectoryName;
				txtFileName.Text = fi.Name;			
				lbl1c.Visible = true;
				lblFileSize.Visible = true;
				panels[curpanel].IsValid = true;
				cmdNext.Enabled = true;
			}
		}

		/// <summary>
		/// Fills the subject, body and attachment templates from the FileCourier record by
		/// replacing each !TOKEN! with the sender's name, the ticket's fields and the file name,
		/// then hands them to EasyMAPI with the form's window handle.
		/// </summary>
		private void LaunchEmail()
		{
			string strSubject = myFC.EmailSubject.Replace("!FIRSTNAME!", mypref.W_FirstName);
			strSubject = strSubject.Replace("!LASTNAME!", mypref.W_LastName);
			strSubject = strSubject.Replace("!DESCRIPTION!", myFileTicket.Description);
			strSubject = strSubject.Replace("!FILETICKET_ID!", myFileTicket.FileTicket_ID.ToString());
			strSubject = strSubject.Replace("!FILETICKET!", myFileTicket.DownloadLink);
			strSubject = strSubject.Replace("!CREATEDATETIME!", myFileTicket.CreateDateTime.ToString());
			strSubject = strSubject.Replace("!EXPIRYDATETIME!", myFileTicket.ExpiryDateTime.ToString());
			strSubject = strSubject.Replace("!FILENAME!", myattachment.NameExt);

			string strBody = myFC.EmailBody.Replace("!FIRSTNAME!", mypref.W_FirstName);
			strBody = strBody.Replace("!LASTNAME!", mypref.W_LastName);
			strBody = strBody.Replace("!DESCRIPTION!", myFileTicket.Description);
			strBody = strBody.Replace("!FILETICKET_ID!", myFileTicket.FileTicket_ID.ToString());
			strBody = strBody.Replace("!FILETICKET!", myFileTicket.DownloadLink);
			strBody = strBody.Replace("!CREATEDATETIME!", myFileTicket.CreateDateTime.ToString());
			strBody = strBody.Replace("!EXPIRYDATETIME!", myFileTicket.ExpiryDateTime.ToString());
			strBody = strBody.Replace("!FILENAME!", myattachment.NameExt);

			// The attachment text gets the same tokens and is given to the mail call under the
			// name FileTicket.htm.
			string strAttachment = myFC.EmailAttachment.Replace("!FIRSTNAME!", mypref.W_FirstName);
			strAttachment = strAttachment.Replace("!LASTNAME!", mypref.W_LastName);
			strAttachment = strAttachment.Replace("!DESCRIPTION!", myFileTicket.Description);
			strAttachment = strAttachment.Replace("!FILETICKET_ID!", myFileTicket.FileTicket_ID.ToString());
			strAttachment = strAttachment.Replace("!FILETICKET!", myFileTicket.DownloadLink);
			strAttachment = strAttachment.Replace("!CREATEDATETIME!", myFileTicket.CreateDateTime.ToString());
			strAttachment = strAttachment.Replace("!EXPIRYDATETIME!", myFileTicket.ExpiryDateTime.ToString());
			strAttachment = strAttachment.Replace("!FILENAME!", myattachment.NameExt);

			string attachmentfilename = @"FileTicket.htm";
			try
			{
				new EasyMAPI(
					this.Handle,
					strSubject,
					strBody,
					strAttachment,
					attachmentfilename,
					true);
				// Reached only if the EasyMAPI constructor does not throw; a failure shows its
				// message and leaves the ticket marked as not sent.
				emailclientlaunched = true;
			}
			catch (System.Exception excep) 
			{
				Console.WriteLine("{0}", excep.Message);
				MessageBox.Show(this, excep.Message, "FileTicket Wizard - Send error.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				emailclientlaunched = false;
			}

		}

		/// <summary>
		/// Reads the unnamed default value of HKLM\SOFTWARE\Clients\Mail and returns true when it
		/// is "Hotmail"; any exception, such as a missing key giving a null, also returns true.
		/// </summary>
		private bool HotMailDefault()
		{
			bool bReturn = true;
			try
			{
				Microsoft.Win32.RegistryKey LocalMachine_Registry = Microsoft.Win32.Registry.LocalMachine;
				Microsoft.Win32.RegistryKey Reg_Software = LocalMachine_Registry.OpenSubKey("SOFTWARE");
				Microsoft.Win32.RegistryKey Reg_Clients = Reg_Software.OpenSubKey("Clients");
				Microsoft.Win32.RegistryKey Reg_Mail = Reg_Clients.OpenSubKey("Mail");
				object defaultclient = Reg_Mail.GetValue("");
				Reg_Mail.Close();
				Reg_Clients.Close();
				Reg_Software.Close();
				if (defaultclient.ToString() == "Hotmail")
					bReturn = true;
				else
					bReturn = false;
			}
			catch
			{
				bReturn = true;
			}
			return bReturn;
		}

		/// <summary>
		/// Loads one URL into the browser panel on its own thread; the constructor records that
		/// thread in prevBPanelThread so the next page change can abort it.
		/// </summary>
		public class ShowBPanel
		{
			public Thread m_thread;
			private string m_URL;
			private BrowserPanel m_HTMLPanel;

			public ShowBPanel(string url, BrowserPanel htmlPanel)
			{
				m_URL = url;
				m_HTMLPanel = htmlPanel;
				// Create the thread object that loads the URL.
				// This does not start the thread.
				m_thread = new Thread(new ThreadStart(this.Worker));
				// Stored before Start is called, so ShowPanel sees the new thread as the current
				// one straight away.
				prevBPanelThread = this.m_thread;
			}

			// This is the entry point for the new thread
			void Worker()
			{
				m_HTMLPanel.LoadURL(m_URL);
			}

		}

		/// <summary>
		/// Makes page i the only visible panel and starts loading its URL into the browser panel;
		/// an unfinished load from the previous page is aborted first so only one load runs.
		/// </summary>
		private static void ShowPanel(
			int i,
			WizardPanel[] panels,
			BrowserPanel thehtmlpanel)
		{
			for (int j = 0; j<panels.Length;j++)
			{
				if (j == i)
				{
					panels[j].pnl.Visible = true;
					if (prevBPanelThread != null && prevBPanelThread.IsAlive == true)
						prevBPanelThread.Abort();
					ShowBPanel showpanel = new ShowBPanel(
						panels[j].URL,
						thehtmlpanel);
					showpanel.m_thread.Start();
				}
				else
				{
					panels[j].pnl.Visible = false;
				}
			}
		}

		/// <summary>
		/// Runs on the task thread started by WorkerThreadFunction: copies the chosen file into the
		/// storage folder as a tblFile record, then creates the ticket record from the wizard's
		/// fields. On any failure it sets errormessage, errornumber and curpanel to the error page,
		/// so the following cmdNext_Click stays on that page instead of moving on.
		/// </summary>
		private void MakeFileTicket()
		{
			DateTime curTime = System.DateTime.Now;
			// "NOTSET" means the storage folder was never chosen in FileCourier, so no file can be
			// stored.
			if (mypref.FileStorageDir == "NOTSET")
			{
				MessageBox.Show("Please start FileCourier before running FileTicket wizard for the first time.","FileTicket Wizard - Attachment dir not set.");
				errormessage = "Did not complete FileCourier Setup before running FileTicket Wizard";
				errornumber = ATTACHDIRNOTSET;
				curpanel = errorpanel;
			}
			else
			{
				try
				{
					string strFileName ="";
					// Tag holds the folder and Text the file name; "C:\" + "a.txt" joins directly
					// to "C:\a.txt", while "C:\Docs" gets a backslash inserted to give
					// "C:\Docs\a.txt".
					if ((txtFileName.Tag.ToString().EndsWith("\\")) || (txtFileName.Text.StartsWith("/")))
						strFileName = txtFileName.Tag.ToString() + txtFileName.Text;
					else
						strFileName = txtFileName.Tag.ToString() + "\\" + txtFileName.Text;
					string strFileType = "File";
					// The Live option stores the file with type "Live" instead of "File".
					if (rbLiveAttachment.Checked == true)
						strFileType = "Live";
					myattachment = new tblFile(strconn,
						myinst.ApplicationInstanceID,
						mypref.FileStorageDir,
						strFileName,
						strFileType);
				}
				catch (System.IO.IOException excep) 
				{
					MessageBox.Show("There is not enough disk space to create a FileTicket for this File.","FileTicket Wizard - Disk IO error.",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					Console.WriteLine("{0}", excep.Message);
					errormessage = excep.Message;
					errornumber = OUTOFSPACEERROR;
					curpanel = errorpanel;
					return;
				}
				catch (System.Exception excep) 
				{
					MessageBox.Show("The was a problem trying to create this FileTicket.  Please make sure there is enough disk space available.","FileTicket Wizard - Other error.",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					Console.WriteLine("{0}", excep.Message);
					errormessage = excep.Message;
					errornumber = FTWIZERROR;
					curpanel = errorpanel;
					return;
				}

				try
				{
					myFileTicket = new tblFileTicket (
						strconn,
						myinst.ApplicationInstanceID,
						myattachment,
						this.txtDescription.Text,
						Convert.ToInt32(this.nudMaxDownloads.Value),
						this.expirydatetime,
						this.txtPassword.Text,
						this.chkPasswordMask.Checked,
						this.txtFirstName.Text,
						this.txtLastName.Text);
					// The download link is kept on the ticket image so pbDnDTicket_MouseDown can
					// drag it out as text.
					pbDnDTicket.Tag = myFileTicket.DownloadLink;
				}
				catch (System.Exception excep) 
				{
					MessageBox.Show("The was a problem trying to create this FileTicket.  Please make sure the operating system is working correctly.","FileTicket Wizard - Other error.",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					Console.WriteLine("{0}", excep.Message);
					errormessage = excep.Message;
					errornumber = FTWIZERROR;
					curpanel = errorpanel;
					return;
				}

				TimeSpan diffTime = new TimeSpan(0,0,1);
				
				// When the ticket was made in under one second, a further 1.5-second pause follows
				// before ticketcreated is set, so the wait page stays up at least that long.
				if (((curTime.Add(diffTime)) > DateTime.Now))
					Thread.Sleep(1500);

				ticketcreated = true;

			}			
		}
		
		/// <summary>
		/// Runs on m_WorkerThread: starts MakeFileTicket on a task thread and polls it every 500
		/// ms, stepping the progress bar on the form's thread each time. 7200 polls of 500 ms allow
		/// about one hour before the task is aborted; a stop request from FrmFileTicket_Closing
		/// ends the loop at once without calling ThreadFinished.
		/// </summary>
		private void WorkerThreadFunction()
		{
			// Create a thread object to perform the time consuming task
			Thread TaskThread = new Thread(new ThreadStart(MakeFileTicket));
			TaskThread.Name = "CreateFileTicket - MakeFileTicket";
			// Start the actual work going
			TaskThread.Start();

			// Loop while the worker thread exists and does not receive stop message
			bool done = false;
			int loops = 0;
			while (!done && loops < 7200) 
			{
				done = TaskThread.Join(500);
				Application.DoEvents();
				// advance the progress bar on the form's thread
				this.Invoke(m_DelegateUpdateProgress, null);
				// If user cancels, then display message and break out of loop
				if (m_EventStopThread.WaitOne(0,true))
				{
					// we set thread stopped event to let parent thread know 
					// that it is closed now.
					m_EventThreadStopped.Set();
					// It is a better pracitce to kill the thread :>
					if (!done) TaskThread.Abort();
					// otherwise simply return.
					return;
				}
				loops++;
			}
			// if iteration finished without the thread ending,
			// then kill the TaskThread anyway.
			if (!done) TaskThread.Abort();

			// Notify parent thread, the calculation thread has finished
			this.Invoke(m_DelegateThreadFinished);

		}

		/// <summary>
		/// Steps the wait bar and wraps it back to the minimum on reaching the maximum, so it keeps
		/// cycling for as long as the task runs.
		/// </summary>
		private void UpdateProgress()
		{
			pbarWait.PerformStep();
			if (pbarWait.Value >= pbarWait.Maximum)
				pbarWait.Value = pbarWait.Minimum;
		}

		/// <summary>
		/// Moves from the wait page to the result page, or stays on the error page if
		/// MakeFileTicket switched curpanel to it, and turns the Enter button back on, which
		/// cmdNext_Click turned off when the work began.
		/// </summary>
		private void ThreadFinished()
		{
			cmdNext_Click(this, new EventArgs());
			this.cmdEnter.Enabled = true;
		}
		//end webbrowser
		
		//start filecourier
	
		
		
		public FrmFileTicket(
			string[] _inputargs)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The delegates and events must exist before any page change can start
			// WorkerThreadFunction, which uses all four.
			m_DelegateUpdateProgress = new DelegateUpdateProgress(UpdateProgress);
			m_DelegateThreadFinished = new DelegateThreadFinished(ThreadFinished);
			m_EventStopThread = new ManualResetEvent(false);
			m_EventThreadStopped = new ManualResetEvent(false);

			// The command-line arguments are kept for FrmFileTicket_Load, which preloads the first
			// one as the file to send if it exists.
			inputargs = _inputargs;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// myinst is disposed whether or not disposing is true.
			if(myinst != null)
				myinst.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(
			string[] mainargs)
		{
			// AppInstance checks for another process with this process's name; only when none is
			// found does the wizard open.
			Process thisProcess = Process.GetCurrentProcess();
			AppInstance ai = new AppInstance(thisProcess.ProcessName);
			Process prevProcess = ai.InstanceExist();
			if (prevProcess == null)
			{
				Application.Run(new FrmFileTicket(mainargs));	
			}
			else  
			{
				MessageBox.Show("There is already a FileTicket Wizard running.", "FileTicket Wizard - Multiple Instance Warning");
			}
			// Once the form's message loop ends, a browser-loading thread still running is
			// aborted.
			if (prevBPanelThread != null && prevBPanelThread.IsAlive == true)
				prevBPanelThread.Abort();
		}
		
		//end webbrowser 

		//start filecourier
		


		private void FrmFileTicket_Load(object sender, System.EventArgs e)
		{

			FileInfo execfi = new FileInfo(Application.ExecutablePath);
			// The Jet database file is expected next to the executable and is opened with shared
			// access.
			this.strDBFullPath = execfi.DirectoryName + @"\" + FCDBNAME;
			this.strconn = "Provider=Microsoft.Jet.OLEDB.4.0;" + 
				                       "Data Source=" + strDBFullPath + ";" +
				                       "Mode=Share Deny None;" +
				                       "Jet OLEDB:Database Locking Mode=1;";
			// These three records must be loaded in this order, as the preferences and FileCourier
			// settings are looked up by the instance ID created first.
			this.myinst = new tblApplInstance(this.strconn, THISAPP);
			this.mypref = new tblUserPref(this.strconn, this.myinst.ApplicationInstanceID);
			this.myFC = new tblFileCourier(this.strconn,
				this.myinst.ApplicationInstanceID);

			//start webbrowser
			string strRootURL = myFC.BrowserPanelScript;
			
			firsttime = true;
			emailclientlaunched = false;
			this.panels = new WizardPanel[TOTALPANELS];

			// Each page's URL is the root script URL from the database plus a page number; page 6
			// uses "panel=20" and the error page ends in "errorcode=0", whose last digit
			// cmdNext_Click later replaces.
			panels[0] = new WizardPanel(panel0, strRootURL + @"panel=1&user=1", true);
			panels[0].IsValid = true;
			panels[1] = new WizardPanel(panel1, strRootURL + @"panel=2&user=1", false);
			panels[2] = new WizardPanel(panel2, strRootURL + @"panel=3&user=1", false);
			panels[3] = new WizardPanel(panel3, strRootURL + @"panel=4&user=1", true);
			panels[4] = new WizardPanel(panel4, strRootURL + @"panel=5&user=1", true);
			panels[5] = new WizardPanel(panel5, strRootURL + @"panel=6&user=1", true);
			panels[6] = new WizardPanel(panel6, strRootURL + @"panel=20&user=1", true);
			panels[7] = new WizardPanel(panel7, strRootURL + @"panel=7&user=1", true);
			panels[8] = new WizardPanel(panel8, strRootURL + @"panel=8&user=1", true);
			panels[9] = new WizardPanel(panel9, strRootURL + @"panel=9&user=1", false);
			panels[10] = new WizardPanel(panel10, strRootURL + @"panel=10&user=1", false);
			panels[11] = new WizardPanel(panel100, strRootURL + @"panel=100&user=1&errorcode=0", false);

			curpanel = 0;
			// With lastpanel at 10, page 9 is the wait page and page 11, outside the normal range,
			// is the error page.
			lastpanel = 10;

			
			string strBackup = "<html>" +
				"<head>" +
				"<meta http-equiv=\"Content-Type\" content=\"text/html; charset=windows-1252\">" +
				"<title>LanviTra Networks FileTicket</title>" +
				"</head>" +
				"<body oncontextmenu = \"return false\" scroll=\"no\" style=\"border-style:none; background-style:buttonface\"><p align=\"center\"><font size=\"6\">LanviTra</font><font size=\"6\"> Networks</font></p>" +
				"<p align=\"center\">&nbsp;</p>" +
				"<p align=\"center\"><font size=\"5\">FileCourier</font></p>" +
				"<p align=\"center\"><font size=\"5\">FileTicket</font></p>" +
				"<p align=\"center\">&nbsp;</p>" +
				"<p align=\"center\"><a href=\"www.vendor.example\">LanviTra Networks Corporation - FileCourier</a></p> ";   

			// HTML that the browser panel is given as ErrorHTML.
			browserPanel1.ErrorHTML = strBackup;
			
			TimeSpan lastsecond = new TimeSpan (23,59,59);
			// The default expiry is the last second of the day fourteen days ahead; from any time
			// on the 1st, it becomes 23:59:59 on the 15th.
			expirydatetime = DateTime.Today.AddDays(14) + lastsecond;
			dtpExpTime.Value = expirydatetime;
			dtpExpDate.Value = expirydatetime;
			// Stops the date picker from offering past dates.
			this.dtpExpDate.MinDate = DateTime.Now;	

			//endwebbrowser
			//start filecourier
			
			this.rbDefault.Checked = mypref.W_DefaultOptions;
			this.rbAdvanced.Checked = !this.rbDefault.Checked;
			this.chkPasswordMask.Checked = mypref.W_MaskPassword;

			this.txtFirstName.Text = mypref.W_FirstName;
			this.txtLastName.Text = mypref.W_LastName;

			// A file path given on the command line skips the welcome page and opens the wizard on
			// the file page.
			if (inputargs.Length > 0)
			{
				FileInfo fi = new FileInfo(inputargs[0]);
				if (fi.Exists)
				{
					updateFileName(inputargs[0]);
					curpanel = 1;
					cmdPrev.Enabled = true;
					// updateFileName ran while curpanel was still 0, so it marked page 0 valid;
					// page 1 is marked valid here explicitly.
					panels[1].IsValid = true;
				}
			}

			ShowPanel(curpanel, panels, browserPanel1);
		}
		
		/// <summary>
		/// The button's Tag sets its role: "Cancel" asks before quitting, "Close" (error page)
		/// quits at once, and "Finish" asks only if the ticket was not yet sent. IsExitConfirmed is
		/// set before Close so FrmFileTicket_Closing does not ask a second time.
		/// </summary>
		private void cmdEnter_Click(object sender, System.EventArgs e)
		{
			if (cmdEnter.Tag.ToString() == "Cancel")
			{
				string msg = "Your FileTicket is incomplete.\n\nTo Quit without creating a FileTicket, press OK.";
				string title = "FileTicket Wizard - Cancel";
				MessageBoxButtons buttons = MessageBoxButtons.OKCancel;

				DialogResult result = MessageBox.Show(this,
					msg, title, buttons,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
				if (result == DialogResult.OK)
				{
					// the user doesn't want to send this
					IsExitConfirmed = true;
					this.Close();
				}
			}
			else if (cmdEnter.Tag.ToString() == "Close")
			{
				// the user doesn't want to send this
				IsExitConfirmed = true;
				this.Close();
			}
			else if (!emailclientlaunched)
			{
				string msg = "You have not sent this FileTicket.\nPress Send to email it now or drag the FileTicket off the ticket image into your application.\n\nTo Quit without sending a FileTicket, press OK.";
				string title = "FileTicket Wizard - FileTicket not sent";
				MessageBoxButtons buttons = MessageBoxButtons.OKCancel;

				DialogResult result = MessageBox.Show(this,
					msg, title, buttons,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
				if (result == DialogResult.OK)
				{
					// the user doesn't want to send this
					this.IsExitConfirmed = true;
					this.Close();
				}
			}
			else
			{
				IsExitConfirmed = true;
				this.Close();
			}
		}

		/// <summary>
		/// Moves forward one page and then applies the page-specific steps: skipping the advanced
		/// pages, confirming the password, starting ticket creation on page 9, filling the result
		/// page on page 10 and the error page on page 11. It is also called by ThreadFinished and
		/// by the Enter key handlers.
		/// </summary>
		private void cmdNext_Click(object sender, System.EventArgs e)
		{
			// Neither the result page nor the error page moves further, so ThreadFinished calling
			// this after a failure leaves curpanel on the error page.
			if (curpanel != errorpanel && curpanel != lastpanel)
				curpanel++;

			if (curpanel == 1)
				cmdPrev.Enabled = true;

			// Before moving on, see if this page is valid
			if (panels[curpanel].IsValid)
				cmdNext.Enabled = true;
			else
				cmdNext.Enabled = false;
			
			// With default options the advanced pages are skipped: going from page 3 to page 4
			// jumps to page 9, the wait page, which starts ticket creation below.
			if (curpanel == 4 && this.rbDefault.Checked == true)
				curpanel = lastpanel - 1;
			
			// Leaving the password page with masking on and a password entered asks for it again;
			// a mismatch or a cancelled dialog clears the field and returns to page 4.
			if (curpanel == 5 && this.chkPasswordMask.Checked == true && this.txtPassword.Text.Length > 0)
			{
				//If they've typed a password
				FrmPasswordConfirm fc = new FrmPasswordConfirm();
				DialogResult result = fc.ShowDialog();

				if (result == DialogResult.OK)
				{
					if (fc.ConfirmPassword == this.txtPassword.Text)
						MessageBox.Show("Password confirmed!","Password Confirmation");
					else
					{
						MessageBox.Show("The passwords don\'t match.  Please try again.","Password Confirmation");
						this.txtPassword.Text = "";
						this.txtPassword.Focus();
						curpanel = 4;
					}
				}
				else
				{
					curpanel = 4;
				}
				this.Invalidate();
			}

			// Entering the wait page turns off all three buttons and starts m_WorkerThread; the
			// stop events are reset first so a stop signalled on an earlier pass does not end this
			// one at once.
			if (curpanel == lastpanel - 1)
			{
				this.cmdNext.Enabled = false;
				this.cmdPrev.Enabled = false;
				this.cmdEnter.Enabled = false;
				//reset stop thread event
				m_EventStopThread.Reset();
				m_EventThreadStopped.Reset();
				
				// Start the worker thread doing our time consuming task
				m_WorkerThread = new Thread(new ThreadStart(this.WorkerThreadFunction));
				m_WorkerThread.Name = "CreateFileTicket";
				m_WorkerThread.Start();
			}
			if (curpanel == lastpanel )
			{
				// On success the Enter button becomes Finish and both navigation buttons are
				// turned off, so the user cannot go back over a ticket that already exists.
				if (ticketcreated == true)
				{

					if (HotMailDefault() == true)
					{
						lblHotmailWarning.Visible = false;
						lblHotmailWarning.Text = "Warning!  Hotmail users may want to drag 'n drop the FileTicket directly onto your email before clicking the Finish button.";
					}
					else
					{
						lblHotmailWarning.Visible = false;
						lblHotmailWarning.Text = "";
						string toolTipString = "You can drag ‘n drop this FileTicket into many\ndifferent applications, not just email programs.\nFor example, you can drag 'n drop this FileTicket \ninto a Microsoft Word document.";
						// The tooltip on the ticket image is only set when the default mail client
						// is not the one HotMailDefault checks for.
						this.toolTip1.SetToolTip(this.pbDnDTicket,toolTipString);
					}
					cmdEnter.Text = "Finish";
					cmdEnter.Tag = "Finish";
					cmdNext.Enabled = false;
					cmdPrev.Enabled = false;
				}
				else
				{
					this.lblHotmailWarning.Visible = false;
					lbl10Title.Text = "FileTicket Creation Failed";
					lbl10a.Text = "Sorry, the wizard cannot create your FileTicket at this time.  Please try again later.";
					lbl10b.Visible = false;
					lbl10c.Visible = false;
					lbl10d.Visible = false;
					pbFCIcon.Visible = false;
					pbDnDTicket.Visible = false;
					cmdNext.Enabled = false;
					cmdPrev.Enabled = false;
					cmdEnter.Text = "Finish";
					cmdEnter.Tag = "Finish";
				}
			}
			if (curpanel == errorpanel)
			{
				lblErrorText.Text = errormessage;
				cmdEnter.Text = "Close";
				cmdEnter.Tag = "Close";
				// Replaces the last character of the error page URL with errornumber, so
				// "errorcode=0" becomes, for example, "errorcode=3" after a disk-space failure.
				panels[errorpanel].URL = panels[errorpanel].URL.Remove(panels[errorpanel].URL.Length - 1,1) + errornumber;
			}
			ShowPanel(curpanel, panels, browserPanel1);

		}

		/// <summary>
		/// Steps back one page; leaving the result page turns the Enter button back into Cancel,
		/// and with default options sets curpanel to 4 so the decrement lands on page 3, skipping
		/// the advanced pages.
		/// </summary>
		private void cmdPrev_Click(object sender, System.EventArgs e)
		{
			if (curpanel == lastpanel)
			{
				cmdEnter.Text = "Cancel";
				cmdEnter.Tag = "Cancel";
				firsttime = true;
				if(this.rbDefault.Checked == true)
					curpanel = 4;
			}

			curpanel--;
			// Before moving on, see if this page is valid
			if (panels[curpanel].IsValid)
				cmdNext.Enabled = true;
			else
				cmdNext.Enabled = false;
				
			// The first page has no previous page, so Back is turned off there.
			if (curpanel == 0)
				cmdPrev.Enabled = false;
			
			ShowPanel(curpanel, panels, browserPanel1);
		}

		/// <summary>
		/// Opens a single-file dialog in the folder of the current file if one was chosen, else in
		/// the last folder used, else in the user's Personal folder; a file picked with OK goes
		/// through updateFileName.
		/// </summary>
		private void cmdFile_Click(object sender, System.EventArgs e)
		{
			//to open the dialog to choose a file
			OpenFileDialog fileDialog = new OpenFileDialog();
			
			if (txtFileName.Tag == null)
				if (mypref.W_LastPath == null)
					fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				else if (mypref.W_LastPath.Length == 0)
					fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				else
					fileDialog.InitialDirectory = mypref.W_LastPath;
			else 
				fileDialog.InitialDirectory = txtFileName.Tag.ToString();

			fileDialog.Filter = 
				"All Files(*.*)|*.*|" +
				"Audio file (*.wav;*.snd;*.avi;*.aif;*.aifc;*.wma;*.mp3)|*.wav;*.snd;*.avi;*.aif;*.aifc;*.wma;*.mp3|" +
				"Movie file (*.mpeg;*.mpg;*m1v;*.mp2;*.mpa;*.mpe)|*.mpeg;*.mpg;*m1v;*.mp2;*.mpa;*.mpe|" +
				"Video file (*.avi;*.wmv)|*.avi;*.wmv|" +
				"Image file (*.alb;*.art;*.bmp;*.cdr;*.cdt*;*.cdx;*.cil;*.cmp;*.cmv;*.cmx;*.cpr;*.cpt;*.cpx;*.cut;*.dbx;*.dib;*.fpx;*.gal;*.icb;*.ima;*.img;*.jff;*.jif;*.jpeg;*.jpg;*.jtt;*.kdc;*.lbm;*.m3d;*.mac;*.pbm;*.pcd;*.pcl;*.pct;*.pcx;*.pgl;*.pgm;*.pic;*.png;*.put;*.qad;*.raw;*.shb;*.shw;*.tga;*.tif;*.tiff;*.vsd;*.wil)|*.alb;*.art;*.bmp;*.cdr;*.cdt*;*.cdx;*.cil;*.cmp;*.cmv;*.cmx;*.cpr;*.cpt;*.cpx;*.cut;*.dbx;*.dib;*.fpx;*.gal;*.icb;*.ima;*.img;*.jff;*.jif;*.jpeg;*.jpg;*.jtt;*.kdc;*.lbm;*.m3d;*.mac;*.pbm;*.pcd;*.pcl;*.pct;*.pcx;*.pgl;*.pgm;*.pic;*.png;*.put;*.qad;*.raw;*.shb;*.shw;*.tga;*.tif;*.tiff;*.vsd;*.wil|" +
				"Word file (*.doc)|*.doc|" +
				"Excel file (*.xl*;*.xls;*.xla;*.xlt;*.xlm;*.xlc;*.xlw)|*.xls;*.xla;*.xlt;*.xlm;*.xlc;*.xlw|" +
				"Text file (*.txt;*.prn;*.csv)|*.txt;*.prn;*.csv|" +
				"PowerPoint file (*.ppt;*.pps;*.pot;*.ppa)|*.ppt;*.pps;*.pot;*.ppa|" +
				"Adobe file (*.pdf;*.api;*.psd)|*.pdf;*.api;*.psd|" +
				"Executable file (*.exe)|*.exe";
			
			fileDialog.Multiselect = false;
			fileDialog.Title = "Please choose a file to send";
			fileDialog.ShowReadOnly = false;

			if (fileDialog.ShowDialog()== DialogResult.OK)
            {
                updateFileName(fileDialog.FileName);
            }
		}

		/// <summary>
		/// The description page is valid only when the text has a non-blank character; spaces alone
		/// keep Next turned off.
		/// </summary>
		private void txtDescription_TextChanged(object sender, System.EventArgs e)
		{
			if (txtDescription.Text.Trim().Length > 0)
			{
				cmdNext.Enabled = true;
				panels[curpanel].IsValid = true;
			}
			else
			{
				cmdNext.Enabled = false;
				panels[curpanel].IsValid = false;
			}
		}

		/// <summary>
		/// Enter (character 13) acts like clicking Next when Next is enabled, and is marked handled
		/// so the text box does not also take the key; the other KeyPress handlers below do the
		/// same.
		/// </summary>
		private void txtDescription_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
				if (cmdNext.Enabled == true)
				{
					e.Handled = true;
					cmdNext_Click(sender, e);
				}
		}
		private void txtPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
				if (cmdNext.Enabled == true)
				{
					e.Handled = true;
					cmdNext_Click(sender, e);
				}
		}

		private void dtpExpTime_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
				if (cmdNext.Enabled == true)
				{
					e.Handled = true;
					cmdNext_Click(sender, e);
				}
		}

		private void dtpExpDate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
				if (cmdNext.Enabled == true)
				{
					e.Handled = true;
					cmdNext_Click(sender, e);
				}
		}

		private void rbDefault_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
				if (cmdNext.Enabled == true)
				{
					e.Handled = true;
					cmdNext_Click(sender, e);
				}
		}

		private void rbAdvanced_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
				if (cmdNext.Enabled == true)
				{
					e.Handled = true;
					cmdNext_Click(sender, e);
				}		
		}

		/// <summary>
		/// Combines the date part of expirydatetime with the time picked here. An expiry less than
		/// one hour away is replaced by now plus one hour and five seconds, and both pickers and
		/// the date minimum are moved to match; otherwise only the date picker is updated, which
		/// can change when the time picked is close to midnight.
		/// </summary>
		private void dtpExpTime_ValueChanged(object sender, System.EventArgs e)
		{
			// Mono raises this inside the spinner's mouse-down and its repeat timer; a message box
			// then takes the mouse-up the spinner waits for, and it keeps stepping. dtpExpTime_MouseUp
			// checks once the button is up.
			if (Control.MouseButtons != MouseButtons.None)
				return;
			//set these event handlers to empty-so we don't get into a infinite loop!
			dtpExpTime.ValueChanged -= new System.EventHandler(this.dtpExpTime_ValueChanged);
			dtpExpDate.ValueChanged -= new System.EventHandler(this.dtpExpDate_ValueChanged);
			DateTime curTime = System.DateTime.Now;
			
			this.expirydatetime = expirydatetime.Date + dtpExpTime.Value.TimeOfDay;
			
			TimeSpan onehour = new TimeSpan(1,0,0);
			// At 14:00, a picked time of 14:30 today gives 30 minutes, so the expiry becomes
			// 15:00:05 today.
			if (expirydatetime.Subtract(curTime) < onehour)
			{
				MessageBox.Show("Sorry, the expiry time must be at least one hour from now.","FileTicket Wizard - Invalid Expiry Time");
				expirydatetime = curTime.AddHours(1).AddSeconds(5);
				dtpExpTime.Value = expirydatetime;
				dtpExpDate.Value = expirydatetime;
				this.dtpExpDate.MinDate = expirydatetime.Date;	
			}
			else
			{
				dtpExpDate.Value = expirydatetime;
			}

			dtpExpDate.ValueChanged += new System.EventHandler(this.dtpExpDate_ValueChanged);
			dtpExpTime.ValueChanged += new System.EventHandler(this.dtpExpTime_ValueChanged);

		}

		/// <summary>
		/// Runs the time check after the mouse button is released, which covers values changed
		/// while ValueChanged returned early during the spinner's mouse-down.
		/// </summary>
		private void dtpExpTime_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dtpExpTime_ValueChanged(sender, e);
		}

		/// <summary>
		/// Combines the date picked here with the time of day of expirydatetime and applies the
		/// same rule of at least one hour ahead, with handlers detached while the pickers are set.
		/// </summary>
		private void dtpExpDate_ValueChanged(object sender, System.EventArgs e)
		{
			//set these event handlers to empty-so we don't get into a infinite loop!
			dtpExpTime.ValueChanged -= new System.EventHandler(this.dtpExpTime_ValueChanged);
			dtpExpDate.ValueChanged -= new System.EventHandler(this.dtpExpDate_ValueChanged);
			
			DateTime curTime = System.DateTime.Now;
			
			this.expirydatetime = dtpExpDate.Value.Date + expirydatetime.TimeOfDay;
			
			TimeSpan onehour = new TimeSpan(1,0,0);
			if (expirydatetime - curTime < onehour)
			{
				MessageBox.Show("I'm sorry, you must set an expiry time greater than one hour","FileTicket Wizard - Invalid Expiry Time");
				expirydatetime = curTime.AddHours(1).AddSeconds(5);
				dtpExpDate.Value = expirydatetime;
				this.dtpExpDate.MinDate = expirydatetime.Date;	
			}
				// The time picker is set on both paths so it always shows the combined expiry.
				dtpExpTime.Value = expirydatetime;

			dtpExpTime.ValueChanged += new System.EventHandler(this.dtpExpTime_ValueChanged);
			dtpExpDate.ValueChanged += new System.EventHandler(this.dtpExpDate_ValueChanged);
		}

		/// <summary>
		/// A click in the file name box opens the file dialog.
		/// </summary>
		private void txtFileName_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			cmdFile_Click(sender, e);
		}

		/// <summary>
		/// Starts a drag of the download link as plain text; a drop that the target takes as a copy
		/// counts as sending the ticket.
		/// </summary>
		private void pbDnDTicket_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DataObject dataObj = new DataObject(DataFormats.StringFormat, pbDnDTicket.Tag.ToString());
			if (DragDropEffects.Copy == DoDragDrop(dataObj,DragDropEffects.Copy))
				emailclientlaunched = true;
		}

		/// <summary>
		/// Only the first dropped item is used, and only if it is an existing file; a folder or a
		/// missing path is ignored.
		/// </summary>
		private void txtFileName_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				Array files = (Array)e.Data.GetData(DataFormats.FileDrop);

				if (File.Exists(files.GetValue(0).ToString()))
					updateFileName(files.GetValue(0).ToString());
				
			}
		}

		/// <summary>
		/// Offers a copy effect only for dropped files, so other data shows the no-drop cursor.
		/// </summary>
		private void txtFileName_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
		}

		private void rbDefault_CheckedChanged(object sender, System.EventArgs e)
		{
			// The choice between default and advanced options is saved to the preferences record
			// as it changes.
			mypref.W_DefaultOptions = rbDefault.Checked;
		}

		private void nudMaxDownloads_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
				if (cmdNext.Enabled == true)
				{
					e.Handled = true;
					cmdNext_Click(sender, e);
				}
		}

		/// <summary>
		/// The masking choice is saved to the preferences; turning masking off also clears the
		/// password, so a typed password is never shown in plain text.
		/// </summary>
		private void chkPasswordMask_CheckedChanged(object sender, System.EventArgs e)
		{
			mypref.W_MaskPassword = chkPasswordMask.Checked;

			if (chkPasswordMask.Checked)
				this.txtPassword.PasswordChar = '*';
			else
			{
				this.txtPassword.Text = "";
				// A PasswordChar of '\0' shows the text as typed.
				this.txtPassword.PasswordChar = '\x0000';
			}
		}

		private void rbAdvanced_CheckedChanged(object sender, System.EventArgs e)
		{
			//nothing to do...
		}

		/// <summary>
		/// The sender's first and last names are saved to the preferences when each box is
		/// validated, and LaunchEmail reads them from there for the !FIRSTNAME! and !LASTNAME!
		/// tokens.
		/// </summary>
		private void tbFirstName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			mypref.W_FirstName = this.txtFirstName.Text;
		}

		private void tbLastName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			mypref.W_LastName = this.txtLastName.Text;
		}

		/// <summary>
		/// Opens the help file kept next to the executable at the topic for creating a FileTicket.
		/// </summary>
		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			FileInfo execfi = new FileInfo(Application.ExecutablePath);
			string Helppath = execfi.DirectoryName + @"\" + FCHELPNAME;
			Help.ShowHelp(this, Helppath, @"creatingafileticket.htm");
		}


		private void cmdSend_Click(object sender, System.EventArgs e)
		{
			LaunchEmail();
		}

		/// <summary>
		/// Clamps the download count to the range 1 to 9999 with a message; setting Value here
		/// raises this handler again, but the value is then within range so no second message is
		/// shown.
		/// </summary>
		private void nudMaxDownloads_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.nudMaxDownloads.Value > MAXDOWNLOADS)
			{
				MessageBox.Show("Please select a value between " + MINDOWNLOADS.ToString() + " and " + MAXDOWNLOADS.ToString() + ".","FileTicket Wizard - Maximum Transfers Error");
				this.nudMaxDownloads.Value = MAXDOWNLOADS;
			}
			if (this.nudMaxDownloads.Value < MINDOWNLOADS)
			{
				MessageBox.Show("Please select a value between " + MINDOWNLOADS.ToString() + " and " + MAXDOWNLOADS.ToString() + ".","FileTicket Wizard - Maximum Transfers Error");
				this.nudMaxDownloads.Value = MINDOWNLOADS;
			}
		}

		/// <summary>
		/// Runs the range check again when the control loses focus.
		/// </summary>
		private void nudMaxDownloads_Leave(object sender, System.EventArgs e)
		{
			nudMaxDownloads_ValueChanged(null, new EventArgs());
		}

		/// <summary>
		/// Asks before closing while the wizard is unfinished or the ticket is unsent, unless the
		/// Enter button already confirmed the exit; the error page's Close never asks. If the close
		/// goes ahead, a running ticket worker is told to stop first.
		/// </summary>
		private void FrmFileTicket_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(cmdEnter.Tag.ToString() == "Cancel"  & IsExitConfirmed == false)
			{
				string msg = "Your FileTicket has not been created yet.\n\nTo Quit without creating a FileTicket, press OK.";
				string title = "FileTicket Wizard - Cancel";
				MessageBoxButtons buttons = MessageBoxButtons.OKCancel;

				DialogResult result = MessageBox.Show(this,
					msg, title, buttons,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
				if (result != DialogResult.OK)
				{
					// the user doesn't want to quit yet
					e.Cancel = true;
				}
			}
			else if (cmdEnter.Tag.ToString() == "Close")
			{
				// close without asking
			}
			else if (!emailclientlaunched & IsExitConfirmed == false)
			{
				string msg = "You have not sent this FileTicket.\nPress Send to email it now or drag the FileTicket off the ticket image into your application.\n\nTo Quit without sending a FileTicket, press OK.";
				string title = "FileTicket Wizard - FileTicket not sent";
				MessageBoxButtons buttons = MessageBoxButtons.OKCancel;

				DialogResult result = MessageBox.Show(this,
					msg, title, buttons,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
				if (result != DialogResult.OK)
				{
					// the user doesn't want to quit yet
					e.Cancel = true;
				}
			}
			// A FileTicket still being made is stopped before the form goes, so the worker
			// no longer calls into it.
			if (!e.Cancel && m_WorkerThread != null)
			{
				m_EventStopThread.Set();
				// Messages are pumped while waiting because the worker thread calls Invoke on this
				// form, which would never return if the form's thread were blocked in Join.
				while (!m_WorkerThread.Join(100))
					Application.DoEvents();
			}
		}

		//end class members
	}
}
