/*
 * Shows a message page in a small tool window anchored to the bottom-right of the primary screen's
 * working area. A static reference tracks one window: a new form registers itself unless the
 * registered one is still created, in which case that one is restored to normal size instead. The
 * constructor's URL is loaded when the form loads, ShowURL loads another into the same browser
 * panel, and a fixed no-messages page is set as the panel's error HTML.
 */
using System;
using System.Windows.Forms ;
using System.Drawing ;
using System.Data ;
using FendaLix.HTML;
using System.Xml.Serialization ;
using MultiLang; 

namespace FileCourier
{
	/// <summary>
	/// Summary description for FrmMessage.
	/// </summary>
	public class FrmMessage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form frmCallingFormRef ;
		private string theurl = string.Empty ;
		/// <summary>
		/// Shared by all instances and reassigned only in the constructor.
		/// </summary>
		public static Form thewindowref ;

		private FendaLix.HTML.BrowserPanel browserPanel1;

		private string errorpage ;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmMessage(Form frmCallingForm , string displayurl )
		{
			InitializeComponent();

			
			frmCallingFormRef =  frmCallingForm  ;
			if ( thewindowref == null ) 
			{
				thewindowref = this ;
			}
			else 
			{
				if ( thewindowref.Created ) 
					thewindowref.WindowState = System.Windows.Forms.FormWindowState.Normal  ;
				else
					thewindowref = this ;
			}
			theurl = displayurl ;
			
			errorpage =
				"<html><head>" +
				
				"<meta http-equiv=\"Content-Type\" content=\"text/html; charset=windows-1252\">" +
				"<title>FileCourier Messages</title></head>" +
				
				"<body oncontextmenu = \"return false\" scroll=\"no\" style=\"border-style:none; background-style:buttonface\">" +
				
				"<p align=\"center\"><font size=\"5\">FileCourier</font><font size=\"5\"> Messages</font></p>" +
				
				"<p align=\"center\">(No messages)</p>" +
				"<p align=\"center\"><a href=\"www.product-site.example\">www.product-site.example</a></p> " ;
			
			// Replaces the placeholder "Error" text set in InitializeComponent.
			browserPanel1.ErrorHTML =errorpage ;  
		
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
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmMessage));
			this.browserPanel1 = new FendaLix.HTML.BrowserPanel();
			this.SuspendLayout();
			// 
			// browserPanel1
			// 
			this.browserPanel1.AccessibleDescription = ((string)(resources.GetObject("browserPanel1.AccessibleDescription")));
			this.browserPanel1.AccessibleName = ((string)(resources.GetObject("browserPanel1.AccessibleName")));
			this.browserPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("browserPanel1.Anchor")));
			this.browserPanel1.AutoScroll = ((bool)(resources.GetObject("browserPanel1.AutoScroll")));
			this.browserPanel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("browserPanel1.AutoScrollMargin")));
			this.browserPanel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("browserPanel1.AutoScrollMinSize")));
			this.browserPanel1.BackColor = System.Drawing.Color.IndianRed;
			this.browserPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("browserPanel1.BackgroundImage")));
			this.browserPanel1.Browsable = false;
			this.browserPanel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("browserPanel1.Dock")));
			this.browserPanel1.Enabled = ((bool)(resources.GetObject("browserPanel1.Enabled")));
			this.browserPanel1.ErrorHTML = "Error";
			this.browserPanel1.Font = ((System.Drawing.Font)(resources.GetObject("browserPanel1.Font")));
			this.browserPanel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("browserPanel1.ImeMode")));
			this.browserPanel1.Location = ((System.Drawing.Point)(resources.GetObject("browserPanel1.Location")));
			this.browserPanel1.Name = "browserPanel1";
			this.browserPanel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("browserPanel1.RightToLeft")));
			this.browserPanel1.Size = ((System.Drawing.Size)(resources.GetObject("browserPanel1.Size")));
			this.browserPanel1.TabIndex = ((int)(resources.GetObject("browserPanel1.TabIndex")));
			this.browserPanel1.Visible = ((bool)(resources.GetObject("browserPanel1.Visible")));
			// 
			// FrmMessage
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.browserPanel1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FrmMessage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.FrmMessage_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void FrmMessage_Load(object sender, System.EventArgs e)
		{
			// Manual placement makes the assigned Location take effect; the form's lower-right
			// corner meets the working area's lower-right corner, which keeps it clear of the
			// taskbar.
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual ;
			System.Drawing.Point p = new System.Drawing.Point ( System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right - this.Width ,
				System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom - this.Height )  ;
			
			
			this.Location = p ; 
			this.browserPanel1.LoadURL ( theurl )  ;
		}
		
		public void ShowURL( string MessageURL )
		{
			this.browserPanel1.LoadURL ( MessageURL ) ;
		}
	}
}
