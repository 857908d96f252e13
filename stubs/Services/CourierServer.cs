// Stands in for the courier relay server and the licence web service on one HttpListener:
//   /FC/D/CourierService.asmx              the courier web service (CourierRelay)
//   /FC/TicketHolder.aspx?FT=...[&PW=...]  a recipient fetching a FileTicket (CourierRelay)
//   /Build/MilaZo/LicenseWebService.asmx   the licence web service, which always refuses (LicenceService)
//   /FC/MilaZo/LicenseWebService.asmx      the same, where an enterprise setup with the address
//                                          http://<host>/FC points it
// Services.exe runs one; a test may host one in-process and use the methods below.
using System;
using System.Net;
using System.Threading;
using ZalsaTra;

namespace Services
{
	public class CourierServer
	{
		public const string CourierPath = "/FC/D/CourierService.asmx";
		public const string LicencePath = "/Build/MilaZo/LicenseWebService.asmx";
		public const string EnterpriseLicencePath = "/FC/MilaZo/LicenseWebService.asmx";
		public const string TicketHolderPath = "/FC/TicketHolder.aspx";

		private int m_port;
		private HttpListener m_listener;
		private CourierRelay m_relay;
		private SoapEndpoint m_courier;
		private SoapEndpoint m_licence;

		public CourierServer(int port)
		{
			m_port = port;
			m_relay = new CourierRelay(CourierUrl);
			m_courier = new SoapEndpoint(typeof(ZalsaTra.CourierService), m_relay);
			m_licence = new SoapEndpoint(typeof(MilaZo.LicenseWebService), new LicenceService());
		}

		public int Port
		{
			get { return m_port; }
		}

		public string CourierUrl
		{
			get { return "http://localhost:" + m_port + CourierPath; }
		}

		public string LicenceUrl
		{
			get { return "http://localhost:" + m_port + LicencePath; }
		}

		public string TicketHolderUrl
		{
			get { return "http://localhost:" + m_port + TicketHolderPath + "?FT="; }
		}

		public void Start()
		{
			m_listener = new HttpListener();
			m_listener.Prefixes.Add("http://localhost:" + m_port + "/");
			m_listener.Start();
			Thread thread = new Thread(Listen);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			m_listener.Close();
			m_relay.EndAll();
		}

		public void MarkPaid(long issuerId)
		{
			m_relay.MarkPaid(issuerId);
		}

		public FileTicketIdentity QueueCacheRequest(long issuerId, long fileTicketId)
		{
			return m_relay.QueueCacheRequest(issuerId, fileTicketId);
		}

		public FileHeader[] Headers()
		{
			return m_relay.Headers();
		}

		public Guid[] StoppedTransfers()
		{
			return m_relay.StoppedTransfers();
		}

		public BlockHeader[] CachedBlocks(long issuerId, long fileTicketId)
		{
			return m_relay.CachedBlocks(issuerId, fileTicketId);
		}

		public byte[] CachedFile(long issuerId, long fileTicketId)
		{
			return m_relay.CachedFile(issuerId, fileTicketId);
		}

		public static void Log(string line)
		{
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + line);
		}

		private void Listen()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = m_listener.GetContext();
				}
				catch (Exception)
				{
					return;	// Stop() closed the listener
				}
				// A recipient waits for its transfer, so every request gets its own thread.
				Thread worker = new Thread(Serve);
				worker.IsBackground = true;
				worker.Start(context);
			}
		}

		private void Serve(object state)
		{
			HttpListenerContext context = (HttpListenerContext)state;
			string path = context.Request.Url.AbsolutePath;
			try
			{
				if (path.Equals(CourierPath, StringComparison.OrdinalIgnoreCase))
					m_courier.Handle(context);
				else if (path.Equals(LicencePath, StringComparison.OrdinalIgnoreCase) || path.Equals(EnterpriseLicencePath, StringComparison.OrdinalIgnoreCase))
					m_licence.Handle(context);
				else if (path.Equals(TicketHolderPath, StringComparison.OrdinalIgnoreCase))
					m_relay.ServeTicket(context);
				else
				{
					context.Response.StatusCode = 404;
					context.Response.Close();
				}
			}
			catch (Exception ex)
			{
				Log(path + ": " + ex.Message);
				context.Response.Abort();
			}
		}
	}
}
