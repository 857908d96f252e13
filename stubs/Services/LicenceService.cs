// Stands in for the licence web service (the server behind MilaZo.LicenseWebService). It is a licence
// server that always refuses: no registration succeeds, no client change is offered and no download is
// ever confirmed for billing. Only the methods FileCourier calls.
using System;
using MilaZo;

namespace Services
{
	public class LicenceService
	{
		public IssuerRequestStatus FirstTimeRegister(RegisterRequest request_)
		{
			CourierServer.Log("FirstTimeRegister " + request_.Email + ": refused");
			return IssuerRequestStatus.GENERAL_ERROR;
		}

		// The request goes back unchanged: there is no change for the client to make.
		public bool ChangeClient(ref ChangeClientRequest request_)
		{
			CourierServer.Log("ChangeClient: refused");
			return false;
		}

		public DownloadStatus GetSessionDownloadStatus(Guid sessionID_)
		{
			CourierServer.Log("GetSessionDownloadStatus " + sessionID_ + ": INVALID");
			return DownloadStatus.INVALID;
		}

		public DownloadStatus GetSessionDownloadStatusWait(Guid sessionID_)
		{
			CourierServer.Log("GetSessionDownloadStatusWait " + sessionID_ + ": INVALID");
			return DownloadStatus.INVALID;
		}
	}
}
