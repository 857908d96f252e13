// Stand-in for AxSHDocVw.AxWebBrowser, the Windows Forms wrapper of the Internet Explorer control:
// only the members BrowserPanel uses. A plain renderer: Navigate loads about:blank, file: and
// http(s): addresses (http with a timeout) and shows the page's text, tags stripped, with its links
// (the control's Text is the text shown). NavigateError is raised before DocumentComplete when a
// load fails, and DocumentComplete after each load. Once the control has a window, the page loads
// on a thread of its own and the events are raised on the window's thread, so a caller on any
// thread that waits for DocumentComplete is released; before that, the page loads at once on the
// calling thread.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using mshtml;

namespace AxSHDocVw
{
	public delegate void DWebBrowserEvents2_StatusTextChangeEventHandler(object sender, DWebBrowserEvents2_StatusTextChangeEvent e);
	public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);
	public delegate void DWebBrowserEvents2_NavigateErrorEventHandler(object sender, DWebBrowserEvents2_NavigateErrorEvent e);

	public class DWebBrowserEvents2_StatusTextChangeEvent
	{
		public string text;

		public DWebBrowserEvents2_StatusTextChangeEvent(string text)
		{
			this.text = text;
		}
	}

	public class DWebBrowserEvents2_DocumentCompleteEvent
	{
		public object uRL;

		public DWebBrowserEvents2_DocumentCompleteEvent(object uRL)
		{
			this.uRL = uRL;
		}
	}

	public class DWebBrowserEvents2_NavigateErrorEvent
	{
		public object uRL;

		public DWebBrowserEvents2_NavigateErrorEvent(object uRL)
		{
			this.uRL = uRL;
		}
	}

	public class AxWebBrowser : Control, ISupportInitialize
	{
		// milliseconds an http(s) page may take to load
		private const int TIMEOUT = 15000;

		private LinkLabel view = new LinkLabel();
		private HTMLDocument document;
		private string location = "about:blank";
		// the number of the latest navigation; a load whose number is no longer the latest was
		// stopped or replaced, and is dropped
		private int navigation = 0;
		private AxHost.State ocxstate;
		private bool menubar;

		public event DWebBrowserEvents2_StatusTextChangeEventHandler StatusTextChange;
		public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
		public event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;

		public AxWebBrowser()
		{
			BackColor = Color.White;
			view.Dock = DockStyle.Fill;
			// an & in the page is text, not a shortcut key
			view.UseMnemonic = false;
			view.LinkClicked += new LinkLabelLinkClickedEventHandler(view_LinkClicked);
			Controls.Add(view);
		}

		public AxHost.State OcxState
		{
			get
			{
				return ocxstate;
			}
			set
			{
				ocxstate = value;
			}
		}

		public bool MenuBar
		{
			get
			{
				return menubar;
			}
			set
			{
				menubar = value;
			}
		}

		// AxHost gives RightToLeft as a flag
		public new bool RightToLeft
		{
			get
			{
				return base.RightToLeft == System.Windows.Forms.RightToLeft.Yes;
			}
			set
			{
				base.RightToLeft = value ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
			}
		}

		public object Document
		{
			get
			{
				return document;
			}
		}

		public void BeginInit()
		{
			SuspendLayout();
		}

		public void EndInit()
		{
			ResumeLayout();
		}

		// Stops the load in progress: its page is not shown and raises no events.
		public void Stop()
		{
			Interlocked.Increment(ref navigation);
		}

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			int number = Interlocked.Increment(ref navigation);
			DWebBrowserEvents2_StatusTextChangeEventHandler statushandlers = StatusTextChange;
			if (statushandlers != null)
				statushandlers(this, new DWebBrowserEvents2_StatusTextChangeEvent("Opening page " + URL + "..."));
			// a StatusTextChange handler may have stopped it
			if (number != navigation)
				return;
			if (!IsHandleCreated)
			{
				Load(number, URL, false);
				return;
			}
			Thread loader = new Thread(delegate() { Load(number, URL, true); });
			loader.IsBackground = true;
			loader.Start();
		}

		private void Load(int number, string url, bool onownthread)
		{
			string html;
			bool failed = false;
			try
			{
				html = Fetch(url);
			}
			catch (Exception e)
			{
				failed = true;
				html = "<p>This page can't be displayed.</p><p>" + WebUtility.HtmlEncode(url) + "</p><p>"
					+ WebUtility.HtmlEncode(e.Message) + "</p>";
			}
			if (!onownthread)
				Complete(number, url, html, failed);
			// a window closed meanwhile has nobody waiting for its page
			else if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(delegate() { Complete(number, url, html, failed); }));
		}

		private static string Fetch(string url)
		{
			if (url == "about:blank")
				return "";
			// file:///tmp/a.htm, and file:////tmp/a.htm as "file:///" + a full path gives
			if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
				return File.ReadAllText("/" + Uri.UnescapeDataString(url.Substring(5)).TrimStart('/'));
			Uri address = new Uri(url);
			if (address.Scheme != Uri.UriSchemeHttp && address.Scheme != Uri.UriSchemeHttps)
				throw new NotSupportedException("Addresses of the kind " + address.Scheme + ": are not loaded.");
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
			request.Timeout = TIMEOUT;
			request.ReadWriteTimeout = TIMEOUT;
			using (WebResponse response = request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				return reader.ReadToEnd();
		}

		// Shows the loaded page, then raises the events, unless the load was stopped or replaced.
		private void Complete(int number, string url, string html, bool failed)
		{
			if (number != navigation)
				return;
			location = url;
			document = new HTMLDocument(html);
			Text = document.text;
			// Mono's LinkLabel fails on mouse moves while its text is empty, so a blank page shows a space
			view.Text = document.text.Length == 0 ? " " : document.text;
			view.Links.Clear();
			foreach (HTMLAnchorElement link in document.links)
				view.Links.Add(link.start, link.length, link);
			DWebBrowserEvents2_NavigateErrorEventHandler errorhandlers = NavigateError;
			if (failed && errorhandlers != null)
				errorhandlers(this, new DWebBrowserEvents2_NavigateErrorEvent(url));
			DWebBrowserEvents2_DocumentCompleteEventHandler completehandlers = DocumentComplete;
			if (completehandlers != null)
				completehandlers(this, new DWebBrowserEvents2_DocumentCompleteEvent(url));
		}

		// A click on a link runs the document's click handler, then the browser follows the link
		// (relative addresses from the page's own address).
		private void view_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			HTMLAnchorElement link = (HTMLAnchorElement)e.Link.LinkData;
			document.Click(link);
			string url = link.toString();
			Uri page, target;
			if (Uri.TryCreate(location, UriKind.Absolute, out page) && Uri.TryCreate(page, url, out target))
				url = target.AbsoluteUri;
			object empty = System.Reflection.Missing.Value;
			Navigate(url, ref empty, ref empty, ref empty, ref empty);
		}
	}
}
