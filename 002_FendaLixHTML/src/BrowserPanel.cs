/*
 * Hosts the Internet Explorer WebBrowser ActiveX control inside a user control and loads pages
 * synchronously. Navigate records the target, detaches the status-text handler, starts the load
 * and pumps messages until DocumentComplete clears the navigating flag. If NavigateError fired
 * first, DocumentComplete writes the error HTML to a temp file and navigates to it instead. On
 * success it reattaches the status handler, deletes any temp file and registers this object as the
 * document's click handler, so clicks reach DefaultMethod.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using mshtml;

namespace FendaLix.HTML
{
	/// <summary>
	/// A wrapper for the IE WebBrowser control.
	/// </summary>
	public class BrowserPanel : System.Windows.Forms.UserControl
	{

		// error detection
		private string previousurl = null;
		private bool naverror = false;
		private FileInfo tempurl = null;

		// block the browser's status bar updates
		private bool navigating = false;
		private string desturl;
		private AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEventHandler browserblockhandler;


		private AxSHDocVw.AxWebBrowser oIEBrowser;
		private System.ComponentModel.Container components = null;

		private string errorhtmltext = "Error";
		private bool browsable = false;

		public BrowserPanel()
		{
			InitializeComponent();
			naverror = false;
			errorhtmltext = "Error";
			// The delegate is kept in a field so the same instance can be removed in Navigate and
			// added back in DocumentComplete.
			browserblockhandler = new AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEventHandler(oIEBrowser_StatusTextChange);
			this.oIEBrowser.DocumentComplete+=new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.oIEBrowser_DocumentComplete);
			this.oIEBrowser.NavigateError+=new AxSHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(this.oIEBrowser_NavigateError);
			// Navigate blocks until the blank page completes, so a document exists before the
			// constructor returns.
			Navigate("about:blank");
			oIEBrowser.MenuBar=false;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				if( components != null )
					components.Dispose();
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BrowserPanel));
			this.oIEBrowser = new AxSHDocVw.AxWebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.oIEBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// oIEBrowser
			// 
			this.oIEBrowser.AccessibleDescription = ((string)(resources.GetObject("oIEBrowser.AccessibleDescription")));
			this.oIEBrowser.AccessibleName = ((string)(resources.GetObject("oIEBrowser.AccessibleName")));
			this.oIEBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("oIEBrowser.Anchor")));
			this.oIEBrowser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("oIEBrowser.BackgroundImage")));
			this.oIEBrowser.CausesValidation = false;
			this.oIEBrowser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("oIEBrowser.Dock")));
			this.oIEBrowser.Enabled = ((bool)(resources.GetObject("oIEBrowser.Enabled")));
			this.oIEBrowser.Font = ((System.Drawing.Font)(resources.GetObject("oIEBrowser.Font")));
			this.oIEBrowser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("oIEBrowser.ImeMode")));
			this.oIEBrowser.Location = ((System.Drawing.Point)(resources.GetObject("oIEBrowser.Location")));
			this.oIEBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("oIEBrowser.OcxState")));
			this.oIEBrowser.RightToLeft = ((bool)(resources.GetObject("oIEBrowser.RightToLeft")));
			this.oIEBrowser.Size = ((System.Drawing.Size)(resources.GetObject("oIEBrowser.Size")));
			this.oIEBrowser.TabIndex = ((int)(resources.GetObject("oIEBrowser.TabIndex")));
			this.oIEBrowser.Text = resources.GetString("oIEBrowser.Text");
			this.oIEBrowser.Visible = ((bool)(resources.GetObject("oIEBrowser.Visible")));
			// 
			// BrowserPanel
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.IndianRed;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.oIEBrowser});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "BrowserPanel";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Resize += new System.EventHandler(this.BrowserPanel_Resize);
			((System.ComponentModel.ISupportInitialize)(this.oIEBrowser)).EndInit();
			this.ResumeLayout(false);

		}

		private HTMLDocument itsdocument {
			get {
				return (HTMLDocument)this.oIEBrowser.Document;
			}
		}

		private HTMLBody itsbody {
			get {
				return (HTMLBody)((DispHTMLDocument)itsdocument).body;
			}
		}

		// status text changed after loading, stop the browser
		private void oIEBrowser_StatusTextChange(object sender, AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEvent e)
		{
			// This handler is only attached between a finished load and the next Navigate, so any
			// status change after loading halts the browser.
			oIEBrowser.Stop();
		}

		// navigation error detected
		private void oIEBrowser_NavigateError(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateErrorEvent e)
		{
			// The flag is read and reset by DocumentComplete, which still fires for a failed load.
			naverror = true;
		}

		// document loaded
		private void oIEBrowser_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
		{
			if (naverror) 
			{
				// detected an error, load the error html into the
				// browser control
				string tempfile = Path.GetTempPath() + @"BrowserPanel.htm";
				// Kept in a field so a later successful completion can delete the file.
				tempurl = new FileInfo(tempfile);
				StreamWriter s = tempurl.CreateText();
				s.Write(errorhtmltext);
				s.Close();
				// Cleared before the nested Navigate so the error page's own completion takes the
				// success branch instead of writing and loading the file again.
				naverror = false;
				// don't want to use recursive navigation, so set the
				// error flag false prior to load
				Navigate("file:///" + tempfile);
			} 
			else 
			{
				// enable reentrant status bar events
				this.oIEBrowser.StatusTextChange += browserblockhandler;
				// Releases the DoEvents loop in Navigate.
				navigating = false;
				// delete the temporary html file created for error handling
				// if it exists and this isn't the first pass
				if (tempurl != null && tempurl.Exists) 	tempurl.Delete();
				((DispHTMLDocument)itsdocument).onclick = this;
				previousurl = desturl;
			}
		}


		// Default method, called when the document is clicked.
		// This handler is used to handle events for the
		// element. If the element returns variant, add a return 
		// type of object.
		[DispId(0)]
		public void DefaultMethod()
		{	
			// retrieve the active element
			IHTMLElement element = ((DispHTMLDocument)itsdocument).activeElement;
			string url = element.toString();
			// Strings starting with "[object]" are treated as non-links and ignored.
			if(!browsable && !url.StartsWith("[object]")) {
				Uri link;
				if (!IsExternalLink(url, out link))
					return;
				ProcessStartInfo psi = new ProcessStartInfo();
				psi.FileName = link.AbsoluteUri;			
				psi.UseShellExecute = true;
				Process pr = Process.Start(psi);
				// Process.Start can return null when no new process is started, so only a returned
				// handle is disposed.
				if (pr != null)
					pr.Dispose();
			}
		}

		// only absolute web and mail links are handed to the shell
		private static bool IsExternalLink(string url, out Uri link)
		{
			if (!Uri.TryCreate(url, UriKind.Absolute, out link))
				return false;
			return link.Scheme == Uri.UriSchemeHttp
				|| link.Scheme == Uri.UriSchemeHttps
				|| link.Scheme == Uri.UriSchemeMailto;
		}

		private void Navigate(string url)
		{
			// Missing.Value fills the optional COM arguments of Navigate.
			object Empty = System.Reflection.Missing.Value;

			desturl = url;
			navigating = true;
			// disable the status bar events during navigation
			this.oIEBrowser.StatusTextChange -= browserblockhandler;
			this.oIEBrowser.Navigate(url,ref Empty,ref Empty,ref Empty,ref Empty);
			// block everything until navigation completes
			while(navigating)
			{
				// Pumping messages lets the control raise DocumentComplete, which ends this loop;
				// the loop does not time out.
				System.Windows.Forms.Application.DoEvents();
			}
			((DispHTMLDocument)itsdocument).onclick = this;
		}

		public string ErrorHTML {
			get {
				return errorhtmltext;
			}
			set {
				errorhtmltext = value;
			}
		}

		public bool Browsable {
			get {
				return browsable;
			}
			set {
				this.browsable = value;
			}
		}

		/// <summary>
		/// Set the html text used when an invalid url is encountered.
		/// </summary>
		public void LoadURL(string url, string errorhtml)
		{
			// Stored before navigating so a failure of this load shows the given HTML; it also
			// stays in place for later loads.
			errorhtmltext = errorhtml;
			Navigate(url);
		}

		/// <summary>
		/// Navigate to the specified address.
		/// </summary>	
		public void LoadURL(string url) 
		{
			Navigate(url)	;
		}

		private void BrowserPanel_Resize(object sender, System.EventArgs e)
		{
			// Keeps the browser control the same size as the panel.
			this.oIEBrowser.Size = this.Size;
		}

	}
	
}
