using System.Net;
using System.Net.Sockets;
using MilaZo;
using Services;
using Xunit;

namespace FileCourier.Tests
{
	public class LicenceServiceTests
	{
		[Fact]
		public void LicenceServiceRefusesRegistrationAndClientChange()
		{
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
	}
}
