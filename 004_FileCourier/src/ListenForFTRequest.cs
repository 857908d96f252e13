using System;
using System.Threading;
using ZalsaTra;
using Common;

namespace FileCourier
{
	/// <summary>
	/// Keeps this FileCourier connected to its courier server and starts one HandleFTRequest
	/// thread for each FileTicket request the server passes on.
	/// </summary>
	public class ListenForFTRequest
	{
		/// <summary>
		/// Cleared at shutdown; the listener and the tray flasher stop when it is false.
		/// </summary>
		public static bool m_keeplistening = true;
		private const int POLL_WAIT = 1000;
		private CourierService m_myCS;
		private long m_issuerID;
		private string m_version;

		/// <summary>
		/// Finds the courier server for this issuer. Throws CourierFullException when the server
		/// has no room and ServerConnectionException when it cannot be reached.
		/// </summary>
		public ListenForFTRequest(string version_)
		{
			m_version = version_;
			m_issuerID = new FTDataBase().GetFileCourierID();
			m_myCS = new CourierService();
			CourierStatus status;
			try
			{
				status = m_myCS.SearchForServer(m_issuerID);
			}
			catch (Exception ex)
			{
				FrmFCActivity.LogLine("SearchForServer failed: " + ex.Message);
				throw new ServerConnectionException(ex);
			}
			if (status.IsCourierFull)
				throw new CourierFullException();
			FrmFCActivity.COURIER_URL = status.NextCourier;
			m_myCS.Url = status.NextCourier;
		}

		public void Listening()
		{
			bool connected = false;
			while (m_keeplistening)
			{
				try
				{
					if (!connected)
					{
						m_myCS.Connect(m_issuerID);
						connected = true;
						FrmFCActivity.flashy.enabled = true;
					}
					short waiting = m_myCS.IsRequested(m_issuerID);
					if (waiting == RequestWaitingStatus.REQUESTED)
					{
						FileTicketIdentity ftid = new FileTicketIdentity();
						ftid.IssuerID = m_issuerID;
						string message = "";
						GetRequestStatus reqStatus = m_myCS.GetRequest(ref ftid, m_version, ref message);
						if (reqStatus == GetRequestStatus.REQUEST)
						{
							HandleFTRequest handler;
							if (ftid.IsDormantIssuer)
								handler = new HandleFTRequest(ftid, true);
							else
								handler = new HandleFTRequest(ftid);
							new Thread(new ThreadStart(handler.HandleRequest)).Start();
							continue;
						}
						if (reqStatus == GetRequestStatus.ISSUER_NOT_CONNECTED)
							connected = false;
						else if (reqStatus == GetRequestStatus.CLIENT_TOO_OLD)
							FrmFCActivity.LogLine("Courier server refused this FileCourier version: " + message);
					}
					else if (waiting == RequestWaitingStatus.NOT_CONNECTED)
						connected = false;
				}
				catch (Exception ex)
				{
					FrmFCActivity.LogLine("Listening for FileTicket requests failed: " + ex.Message);
					connected = false;
					FrmFCActivity.flashy.enabled = false;
				}
				Thread.Sleep(POLL_WAIT);
			}
			try
			{
				FileTicketIdentity ftid = new FileTicketIdentity();
				ftid.IssuerID = m_issuerID;
				m_myCS.Disconnect(ftid);
			}
			catch (Exception ex)
			{
				FrmFCActivity.LogLine("Disconnect failed: " + ex.Message);
			}
			FrmFCActivity.flashy.enabled = false;
		}
	}
}
