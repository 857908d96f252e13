/*
 * Runs the licence web service client against a local CourierServer and against a listener that
 * never answers. The first test starts a server on a free loopback port and checks that
 * registration is refused and that a ref request comes back unchanged. The second invokes the tray
 * form's private ChangeClient poll on a form built without its constructor. It checks that this
 * thread keeps answering window messages while the call waits, and that the poll timer is left on
 * with a long interval.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MilaZo;
using Services;
using Xunit;

using static FileCourier.Tests.Handlers;

namespace FileCourier.Tests
{
	public class LicenceServiceTests
	{
		[Fact]
		public void LicenceServiceRefusesRegistrationAndClientChange()
		{
			// Port 0 lets the system pick a free port, which is read and then released so
			// CourierServer can listen on it.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			CourierServer server = new CourierServer(port);
			server.Start();
			try
			{
				LicenseWebService service = new LicenseWebService();
				service.Url = server.LicenceUrl;

				AffiliatedRegisterRequest register = new AffiliatedRegisterRequest();
				register.Email = "issuer@example.com";
				register.Password = "secret";
				register.ClientVersion = "1.0";
				Assert.Equal(IssuerRequestStatus.GENERAL_ERROR, service.FirstTimeRegister(register));

				// The request comes back as it went: the refusing service offers no change.
				ChangeClientRequest change = new ChangeClientRequest();
				change.ActionMessage = "unchanged";
				change.NextCallInSeconds = 300;
				Assert.False(service.ChangeClient(ref change));
				Assert.Equal("unchanged", change.ActionMessage);
				Assert.Equal(300, change.NextCallInSeconds);
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void ClientChangePollKeepsTheTrayAnsweringAndWaitsAMinuteAfterAFailure()
		{
			// Called for its side effects: a fresh database beside the executable, and
			// TestDatabase's static constructor restoring the configuration that the proxy reads.
			TestDatabase.BesideExecutable();
			// A licence service that takes the call and never answers, on the port tests/App.config names.
			TcpListener silent = new TcpListener(IPAddress.Loopback, 18090);
			silent.Start();
			// FrmFCActivity's poll, with the members it uses, on this thread as on the tray's.
			FrmFCActivity tray = (FrmFCActivity)FormatterServices.GetUninitializedObject(typeof(FrmFCActivity));
			GC.SuppressFinalize(tray);
			Action<string, object> set = (name, value) => typeof(FrmFCActivity).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tray, value);
			set("ftDBase", new FTDataBase());
			set("timerChangeC", new System.Windows.Forms.Timer());
			set("cmnuActivity_Messages", new MenuItem());
			Form window = new Form();
			// Reading Handle creates the window on this thread, so the task's BeginInvoke runs
			// only while this thread pumps messages.
			IntPtr handle = window.Handle;
			try
			{
				// While the call waits, the tray's thread still answers the windows; then the service hangs up.
				Task<bool> answered = Task.Run(() =>
				{
					using (TcpClient caller = silent.AcceptTcpClient())
					{
						bool done = false;
						window.BeginInvoke(new MethodInvoker(delegate { done = true; }));
						// Waits up to 100 × 100 ms = 10 s for the posted delegate; leaving the
						// using block closes the connection and ends the call.
						for (int i = 0; i < 100 && !done; i++)
							Thread.Sleep(100);
						return done;
					}
				});
				typeof(FrmFCActivity).GetMethod("ChangeClient", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tray, null);

				Assert.True(answered.Result);
				System.Windows.Forms.Timer timer = Field<System.Windows.Forms.Timer>(tray, "timerChangeC");
				// An interval above 50000 ms fits the one-minute wait after a failure that the
				// test name describes.
				Assert.True(timer.Enabled && timer.Interval > 50000, "next poll in " + timer.Interval + " ms");
				timer.Dispose();
			}
			finally
			{
				silent.Stop();
				window.Dispose();
			}
		}
	}
}
