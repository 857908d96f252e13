/*
 * A topmost dialog whose message, button captions and title all come from the caller. The navigate
 * button opens the help file next to the executable at the topic passed as the URL, and the close
 * button closes the dialog. A static field tracks the open instance, and a second construction
 * restores the first window from minimised if it still exists.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FileCourier
{
	/// <summary>
	/// Tells the issuer why a requested file could not be delivered. The navigate button opens
	/// the help topic named by the URL in FileCourier.chm.
	/// </summary>
	public class FrmErrorPopup : System.Windows.Forms.Form
	{
		private const string FCHELPNAME = "FileCourier.chm";
		public static Form thewindowref;
		private string helptopic;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button cmdNavigate;
		private System.Windows.Forms.Button cmdClose;
		private System.ComponentModel.Container components = null;

		public FrmErrorPopup(string strURL, string strNavigateButtonText, string strCloseButtonText, string strMessageForIssuer, string strTitleBarMessage)
		{
			InitializeComponent();
			if (null == thewindowref)
				thewindowref = this;
			else if (thewindowref.Created)
				thewindowref.WindowState = FormWindowState.Normal;
			else
				thewindowref = this;
			// This must follow InitializeComponent, which creates the controls that LoadText
			// writes to.
			LoadText(strURL, strMessageForIssuer, strNavigateButtonText, strCloseButtonText, strTitleBarMessage);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.cmdNavigate = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(376, 112);
			this.lblMessage.TabIndex = 0;
			// 
			// cmdNavigate
			// 
			this.cmdNavigate.Location = new System.Drawing.Point(216, 136);
			this.cmdNavigate.Name = "cmdNavigate";
			this.cmdNavigate.Size = new System.Drawing.Size(80, 23);
			this.cmdNavigate.TabIndex = 1;
			this.cmdNavigate.Click += new System.EventHandler(this.cmdNavigate_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(308, 136);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(80, 23);
			this.cmdClose.TabIndex = 2;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// FrmErrorPopup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(400, 172);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.cmdNavigate);
			this.Controls.Add(this.cmdClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmErrorPopup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Note the argument order differs from the constructor's: the message comes second.
		/// </summary>
		public void LoadText(string strURL, string strMessageForIssuer, string strNavigateButtonText, string strCloseButtonText, string strTitleBarMessage)
		{
			helptopic = strURL;
			lblMessage.Text = strMessageForIssuer;
			cmdNavigate.Text = strNavigateButtonText;
			cmdClose.Text = strCloseButtonText;
			this.Text = strTitleBarMessage;
		}

		private void cmdNavigate_Click(object sender, System.EventArgs e)
		{
			FileInfo fi = new FileInfo(Application.ExecutablePath);
			// The help path is built from the executable's folder rather than the working
			// directory, so the file is found wherever the program was started from.
			Help.ShowHelp(this, fi.DirectoryName + "\\" + FCHELPNAME, helptopic);
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
