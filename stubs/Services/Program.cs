// Services.exe: stands in for the courier relay server and the licence web service (see CourierServer).
// Usage: mono Services.exe [--port N]   (port 8088 by default)
using System;
using System.Threading;

namespace Services
{
	public class Program
	{
		public static void Main(string[] args)
		{
			int port = 8088;
			for (int i = 0; i + 1 < args.Length; i++)
				if (args[i] == "--port")
					port = Convert.ToInt32(args[i + 1]);

			CourierServer server = new CourierServer(port);
			server.Start();
			CourierServer.Log("Courier web service at " + server.CourierUrl);
			CourierServer.Log("Licence web service at " + server.LicenceUrl);
			CourierServer.Log("Recipients fetch FileTickets at " + server.TicketHolderUrl + "<DownloadArg>[&PW=<password>]");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
