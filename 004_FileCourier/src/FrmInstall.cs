using System ;
using System.ComponentModel ;
using System.Windows.Forms ;
using System.Web;
using System.Threading;
using System.Configuration;



namespace FileCourier {
	public partial class FrmInstall : System.Windows.Forms.Form {
		private const string ATTACHDIR = "FileTicketAttachments\\";
		private System.Windows.Forms.Button cmdPrev;
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.Button cmdEnter;
		private System.Windows.Forms.PictureBox pboxPanel;
		/// <summary>
		/// Six panels, matching panel0 through panel5.
		/// </summary>
		private const int TOTALPANELS = 6;
		private WizardPanel[] panels;
		private int   curpanel;
		private int   lastpanel;
		private System.Windows.Forms.Panel panel0;
		private System.Windows.Forms.Label lbl0b;
		private System.Windows.Forms.Label lbl0c;
		private System.Windows.Forms.Label lbl0d;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbl0Title;
		private System.Windows.Forms.Label lbl1b;
		private System.Windows.Forms.Label lbl1a;
		private System.Windows.Forms.Label lbl1Title;
		private System.Windows.Forms.Label lbl1d;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lbl1c;
		private System.Windows.Forms.Label lbl1e;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lbl2b;
		private System.Windows.Forms.Label lbl2a;
		private System.Windows.Forms.Label lbl2Title;
		private System.Windows.Forms.Label lbl2d;
		private System.Windows.Forms.Label lbl2c;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label lbl2e;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lbl3e;
		private System.Windows.Forms.Label lbl3b;
		private System.Windows.Forms.Label lbl3a;
		private System.Windows.Forms.Label lbl3Title;
		private System.Windows.Forms.Label lbl3d;
		private System.Windows.Forms.Label lbl3c;
		private System.Windows.Forms.TextBox txtDLastName;
		private System.Windows.Forms.TextBox txtDFirstName;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lbl4a;
		private System.Windows.Forms.Label lbl4Title;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label lbl5d;
		private System.Windows.Forms.Label lbl5c;
		private System.Windows.Forms.Label lbl5b;
		private System.Windows.Forms.Label lbl5a;
		private System.Windows.Forms.Label lbl5Title;
		private System.Windows.Forms.ProgressBar pbarWait;
		private System.Windows.Forms.TextBox txtReminder;
		private System.Windows.Forms.PictureBox picTrayIcon;
		private System.Windows.Forms.Label lbl3f;

		/// <summary>
		/// The ref only gives access to the caller's variable during this call. m_ftDataBase keeps
		/// the object passed in, and reassigning the caller's variable later does not change it.
		/// </summary>
		public FrmInstall(ref FTDataBase orgDBObject) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Mono closes a modal form as soon as a button hands it a result, before the click
			// handler can keep it open, so Cancel leaves the result to cmdEnter_Click.
			cmdEnter.DialogResult = DialogResult.None;
			
			m_ftDataBase = orgDBObject;
			
			m_DelegateUpdateProgress = new DelegateUpdateProgress(UpdateProgress);
			m_DelegateThreadFinished = new DelegateThreadFinished(ThreadFinished);
			// Both events start unsignaled, so when the form is built no stop has been requested
			// and no stop has been reported.
			m_EventStopThread = new ManualResetEvent(false);
			m_EventThreadStopped = new ManualResetEvent(false);
			
			string temp = ConfigurationSettings.AppSettings["FILECOURIER_AFFILIATION_LABEL"];
			// The else binds to the inner if, so the log line is written only when the key exists
			// but is blank; a missing key keeps the default below without any log entry.
			if (temp != null)
			if (temp.Trim().Length > 0)
				FILECOURIER_AFFILIATION_LABEL = temp;
			else
				FrmFCActivity.LogLine("Failed to set FILECOURIER_AFFLILIATION_LABEL.  Check .config. A value of " + FILECOURIER_AFFILIATION_LABEL + " will be be used");

			temp = ConfigurationSettings.AppSettings["FILECOURIER_PREREG"];
			if (temp != null) {
				try {
					// Convert.ToBoolean accepts only "True" or "False", ignoring case and
					// surrounding whitespace. Any other text throws, the catch logs it, and both
					// the flag and the checkbox keep their defaults.
					bool bConvert = Convert.ToBoolean(temp);
					FILECOURIER_PREREG = bConvert;
					// This needs InitializeComponent to have run first, because the checkbox does
					// not exist before it.
					IamAlreadyregistered.Checked = FILECOURIER_PREREG;
				} catch {
					FrmFCActivity.LogLine("Failed to set FILECOURIER_PREREG.  Check .config.  FILECOURIER_PREREG = false will be used");
				}
			}				
		}
		#region private string contactmessage 
		/// <summary>
		/// Field initializers run before the constructor body, so these strings take the language
		/// active when the form is created. Changing the language later does not update them.
		/// </summary>
		private string LICENSECONNECTFAIL = MultiLang.LocalizedStrings.ml_string(204, "Sorry, we can't connect to our server.  Please make sure the computer is connected to the internet and not restricted by popup-ad blocking software.");
		private string strFailureMessage = string.Empty;
		private string statusmessage = string.Empty;
		private string contactmessage = string.Empty;
		private string regmessage = string.Empty;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtConfirmPassword;
		private System.Windows.Forms.Label lblCorpURL;
		private System.Windows.Forms.TextBox txtCorpURL;
		private System.Windows.Forms.Label lblCorpdescription;
		private System.Windows.Forms.CheckBox IamAlreadyregistered;

		// keep looping until we connect to our server.
		bool bRetry = false;

		//last chance lifeline.
		bool bNoLSReturn = false;
		
		/// <summary>
		/// Why?
		/// Isolated various text strings into cosntants.
		/// This is to assist in the translation steps.  Once
		/// this program enters translation cycle, the strings
		/// will begin to take on larger space than the Windows forms designer
		/// would allow you adjust the space.
		/// </summary>
		private string LBL_WELCOME1 = MultiLang.LocalizedStrings.ml_string(205, "Welcome to FileCourier Setup.");
		private string LBL_WELCOME2 = MultiLang.LocalizedStrings.ml_string(67, "For FileCourier to work, you need to register an account with LanviTra Networks Corporation.");
		private string LBL_WELCOME3 = MultiLang.LocalizedStrings.ml_string(66, "LanviTra Networks keeps personal information in the strictest confidence.");

		private string LBL_CREATE1 = MultiLang.LocalizedStrings.ml_string(206, "Please enter your email address.");
		private string LBL_CREATE2 = MultiLang.LocalizedStrings.ml_string(207, "We will send a confirmation email to this address to activate your account.");
		private string LBL_CREATE3 = MultiLang.LocalizedStrings.ml_string(208, "You might also receive bonus coupons from time to time - like our Free Trial coupon.");
		private string LBL_CREATENOTE = MultiLang.LocalizedStrings.ml_string(74, "Note:  If you already have an account with LanviTra Networks, please enter your existing email address and password.");
		#endregion private string contactmessage 

		#region code behind
		/// <summary>
		/// Default affiliate label, kept when FILECOURIER_AFFILIATION_LABEL is missing or blank in
		/// the config.
		/// </summary>
		private string FILECOURIER_AFFILIATION_LABEL = "1000";
		private bool FILECOURIER_PREREG = false;	
		#endregion code behind

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components stays null unless the designer adds components that need disposing, so it
			// is checked before Dispose. base.Dispose must still run in every case.
			if( disposing )
				if (components != null)
					components.Dispose();
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;
		#endregion

		private FTDataBase m_ftDataBase;		
		#region Thread Code
		private Thread m_WorkerThread;
		private ManualResetEvent m_EventStopThread;
		/// <summary>
		/// when the thread needs to stop if the main thread will handle
		/// being able to continue.  If you expect to not stop often, you
		/// will want to clear this flag whenever it gets set and restart
		/// processing.  
		/// </summary>
		private ManualResetEvent m_EventThreadStopped;
		public DelegateUpdateProgress m_DelegateUpdateProgress;
		public DelegateThreadFinished m_DelegateThreadFinished;
		#endregion Thread Code
	}
}
