using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FendaLix.AccessDB;
using Services;
using ZalsaTra;

namespace FileCourier.Tests
{
	/// <summary>
	/// What FrmFCActivity sets up once past its registration check (the activity set and the tray
	/// icon the flasher draws on), on a fresh database beside the test host, with the courier
	/// stand-in on the port tests/App.config names. The FileCourier ID stays the unregistered 0.
	/// </summary>
	public class BehindLicence : IDisposable
	{
		public readonly CourierServer Courier = new CourierServer(18090);
		public readonly string Conn;
		public readonly int Inst;
		public readonly LockedDataSet Activity = new LockedDataSet("FCActivity");
		/// <summary>The tray form, on the thread that makes this object (the test's), as FrmFCActivity is on the program's.</summary>
		public readonly Form Tray = new Form();
		public readonly NotifyIcon Icon = new NotifyIcon();
		private readonly string folder = Path.Combine(Path.GetTempPath(), "fc-files-" + Guid.NewGuid().ToString("N"));

		public BehindLicence()
		{
			Conn = TestDatabase.BesideExecutable();
			Inst = new tblApplInstance(Conn, FTDataBase.THISAPP).ApplicationInstanceID;
			new tblFileCourier(Conn, Inst).CourierServer = "http://localhost:18090/";
			typeof(FrmFCActivity).GetField("ldsFCActivity", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activity);
			typeof(FrmFCActivity).GetField("staticniActivity", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Icon);
			// Other threads hand work to the tray form only once it has a window handle, as Application.Run gives it.
			IntPtr handle = Tray.Handle;
			typeof(FrmFCActivity).GetField("staticfcActivity", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Tray);
			ListenForFTRequest.m_keeplistening = true;
			FrmFCActivity.COURIER_URL = Courier.CourierUrl;
			Courier.Start();
			Directory.CreateDirectory(folder);
			// A recipient is another machine; here it shares this process's connections to the courier.
			System.Net.ServicePointManager.FindServicePoint(new Uri(Courier.CourierUrl)).ConnectionLimit = 20;
		}

		public tblFileTicket NewTicket(byte[] content, string password, int maxDownloads, DateTime expiry)
		{
			// tblFile names its copy after the current second, so each ticket gets its own folder.
			string storage = Path.Combine(folder, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(storage);
			string file = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".bin");
			File.WriteAllBytes(file, content);
			tblFile attachment = new tblFile(Conn, Inst, storage, file, "File");
			return new tblFileTicket(Conn, Inst, attachment, "Quarterly report", maxDownloads, expiry, password, false, "Ann", "Lee");
		}

		public tblFileTicket Reload(tblFileTicket ticket)
		{
			return new tblFileTicket(Conn, Inst, ticket.FileTicket_ID);
		}

		/// <summary>Starts the listener as FrmFCActivity does, on its own thread.</summary>
		public void Listen()
		{
			new Thread(new ThreadStart(new ListenForFTRequest("0").Listening)).Start();
		}

		/// <summary>Runs one request through HandleFTRequest on this thread; returns the header the courier got.</summary>
		public FileHeader Handle(tblFileTicket ticket, string password, bool infoOnly)
		{
			FileTicketIdentity ftid = new FileTicketIdentity();
			ftid.FileID = ticket.FileTicket_ID;
			ftid.UniqueID = Guid.NewGuid();
			ftid.TicketPassword = password;
			ftid.IsInfoOnly = infoOnly;
			ftid.StartBlockNumber = 1;
			Type handler = typeof(FrmFCActivity).Assembly.GetType("FileCourier.HandleFTRequest");
			handler.GetMethod("HandleRequest").Invoke(Activator.CreateInstance(handler, ftid), null);
			FileHeader[] headers = Courier.Headers();
			return headers[headers.Length - 1];
		}

		/// <summary>Closes the error popup once HandleFTRequest shows it; the thread's result is its title, its message and the ID of the thread it ran on.</summary>
		public static string[] ClosePopupWhenShown(int seconds)
		{
			for (int i = 0; i < seconds * 10; i++)
			{
				Form popup = FrmErrorPopup.thewindowref;
				if (popup != null && popup.Created && popup.Visible)
				{
					string[] texts = null;
					popup.Invoke(new MethodInvoker(delegate
					{
						texts = new string[] {popup.Text, popup.Controls[0].Text, Thread.CurrentThread.ManagedThreadId.ToString()};
						popup.Close();
					}));
					return texts;
				}
				Thread.Sleep(100);
			}
			return null;
		}

		public static bool WaitFor(Func<bool> condition, int seconds)
		{
			for (int i = 0; i < seconds * 10 && !condition(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(100);
			}
			return condition();
		}

		public void Dispose()
		{
			ListenForFTRequest.m_keeplistening = false;
			Thread.Sleep(1500);
			Courier.Stop();
			Icon.Dispose();
			Tray.Dispose();
		}
	}
}
