// Stands in for the courier relay server: the web service behind ZalsaTra.CourierService, which
// relays a transfer from the issuer's FileCourier to a recipient, plus the recipient's side,
// GET /FC/TicketHolder.aspx?FT=<DownloadArg>[&PW=<password>]. For a recipient's fetch the relay queues
// requests for the issuer, who picks each up (IsRequested, GetRequest): first an information request,
// whose FileHeader tells the ticket's state, then, when that header has no error, the download, answered
// with a FileHeader and compressed blocks. The recipient gets the file rebuilt from the blocks or the
// header's error message.
// Billing: SendFileHeader's CustomerProfile answers unpaid unless a test's own call to MarkPaid marked
// that issuer paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Common;
using ZalsaTra;
using ErrorCodes = ZalsaTra.ErrorCodes;

namespace Services
{
	public class CourierRelay
	{
		private class Transfer
		{
			public FileTicketIdentity Request;
			public FileHeader Header;
			public CustomerProfile Profile;
			public SortedList<long, BlockHeader> Blocks = new SortedList<long, BlockHeader>();	// arrived, not yet handed on
			public bool Ended;
		}

		private class CachedTicket
		{
			public FileHeader Header;
			public SortedList<long, BlockHeader> Blocks = new SortedList<long, BlockHeader>();
			public bool Complete;
		}

		// How long a recipient waits for the issuer's header, and then for each next block.
		private static readonly TimeSpan WaitTime = TimeSpan.FromSeconds(60);

		private readonly object m_lock = new object();
		private readonly string m_courierUrl;
		private HashSet<long> m_connected = new HashSet<long>();
		private HashSet<long> m_paid = new HashSet<long>();
		private List<Transfer> m_waiting = new List<Transfer>();	// requests not yet handed to their issuer
		private Dictionary<Guid, Transfer> m_transfers = new Dictionary<Guid, Transfer>();
		private Dictionary<string, CachedTicket> m_cache = new Dictionary<string, CachedTicket>();
		private List<FileHeader> m_headers = new List<FileHeader>();
		private List<Guid> m_stopped = new List<Guid>();

		public CourierRelay(string courierUrl)
		{
			m_courierUrl = courierUrl;
		}

		#region The courier web service (what the issuer's FileCourier calls)

		public CourierStatus SearchForServer(long issuerID_)
		{
			CourierStatus status = new CourierStatus();
			status.IsIssuerFound = true;
			status.NextCourier = m_courierUrl;
			status.IsCourierFull = false;
			return status;
		}

		public string Connect(long issuerID_)
		{
			lock (m_lock)
				m_connected.Add(issuerID_);
			CourierServer.Log("Connect issuer " + issuerID_);
			return "Issuer " + issuerID_ + " connected to " + m_courierUrl;
		}

		public void Disconnect(FileTicketIdentity fileTicketID_)
		{
			lock (m_lock)
				m_connected.Remove(fileTicketID_.IssuerID);
			CourierServer.Log("Disconnect issuer " + fileTicketID_.IssuerID);
		}

		public short IsRequested(long issuerID_)
		{
			lock (m_lock)
			{
				if (!m_connected.Contains(issuerID_))
					return RequestWaitingStatus.NOT_CONNECTED;
				return NextRequest(issuerID_) != null ? RequestWaitingStatus.REQUESTED : RequestWaitingStatus.HEATBEAT_SUCCESSFUL;
			}
		}

		// The issuer names itself with fileTicketID_.IssuerID and gets the next request queued for it.
		public GetRequestStatus GetRequest(ref FileTicketIdentity fileTicketID_, string version_, ref string message_)
		{
			lock (m_lock)
			{
				if (!m_connected.Contains(fileTicketID_.IssuerID))
				{
					message_ = "Issuer " + fileTicketID_.IssuerID + " is not connected.";
					return GetRequestStatus.ISSUER_NOT_CONNECTED;
				}
				Transfer transfer = NextRequest(fileTicketID_.IssuerID);
				if (transfer == null)
				{
					message_ = "No request is waiting.";
					return GetRequestStatus.NO_REQUEST;
				}
				m_waiting.Remove(transfer);
				fileTicketID_ = transfer.Request;
				message_ = "FileTicket " + transfer.Request.FileID + " requested.";
			}
			CourierServer.Log("GetRequest: issuer " + fileTicketID_.IssuerID + ", ticket " + fileTicketID_.FileID + ", " + fileTicketID_.UniqueID);
			return GetRequestStatus.REQUEST;
		}

		// The account check: unpaid unless a test marked the issuer paid.
		public CustomerProfile SendFileHeader(FileHeader fileHeader_)
		{
			FileTicketIdentity id = fileHeader_.FileTicketID;
			CustomerProfile profile = new CustomerProfile();
			lock (m_lock)
			{
				m_headers.Add(fileHeader_);
				if (m_paid.Contains(id.IssuerID))
				{
					profile.IsGoodState = true;
					profile.ErrorCode = ErrorCodes.NO_ERROR;
					profile.Message = "The account is in good standing.";
				}
				else
				{
					profile.IsGoodState = false;
					profile.ErrorCode = ErrorCodes.NOT_ENOUGH_FUND;
					profile.Message = "The issuer's account balance is too low to deliver this file.";
				}

				Transfer transfer;
				if (m_transfers.TryGetValue(id.UniqueID, out transfer) && !transfer.Ended)
				{
					transfer.Header = fileHeader_;
					transfer.Profile = profile;
					if (transfer.Request.IsDormantIssuer)
					{
						CachedTicket cached = new CachedTicket();
						cached.Header = fileHeader_;
						m_cache[CacheKey(id.IssuerID, id.FileID)] = cached;
					}
					Monitor.PulseAll(m_lock);
				}
			}
			CourierServer.Log("SendFileHeader " + fileHeader_.GetType().Name + ": ticket " + id.FileID + ", " + fileHeader_.Name + ", error " + fileHeader_.ErrorCode + " " + fileHeader_.ErrorMessage + "; account " + profile.ErrorCode);
			return profile;
		}

		// False tells the issuer to stop: the transfer is unknown, over, or its account check failed.
		public bool SendDataBlock(BlockHeader blockHeader_, out int blockCount_)
		{
			lock (m_lock)
			{
				Transfer transfer;
				m_transfers.TryGetValue(blockHeader_.FileTicketID.UniqueID, out transfer);
				if (blockHeader_.Size == MisConstants.CLIENT_STOP_TRANSFER)
				{
					Stop(blockHeader_.FileTicketID.UniqueID, transfer);
					blockCount_ = 0;
					return false;
				}
				if (transfer == null || transfer.Ended || transfer.Profile == null || !transfer.Profile.IsGoodState)
				{
					blockCount_ = 0;
					return false;
				}
				transfer.Blocks[blockHeader_.BlockNumber] = blockHeader_;
				blockCount_ = transfer.Blocks.Count;
				Monitor.PulseAll(m_lock);
				return true;
			}
		}

		public void SendDataBlock(BlockHeader blockHeader_)
		{
			int blockCount;
			SendDataBlock(blockHeader_, out blockCount);
		}

		// Blocks of a dormant issuer's cached upload: kept as the courier's copy of that ticket.
		public void SendDataBlockCache(BlockHeader blockHeader_)
		{
			FileTicketIdentity id = blockHeader_.FileTicketID;
			lock (m_lock)
			{
				if (blockHeader_.Size == MisConstants.CLIENT_STOP_TRANSFER)
				{
					Transfer transfer;
					m_transfers.TryGetValue(id.UniqueID, out transfer);
					Stop(id.UniqueID, transfer);
					return;
				}
				// Only an upload the courier asked for (its header made the entry) and not cancelled since.
				CachedTicket cached;
				if (!m_cache.TryGetValue(CacheKey(id.IssuerID, id.FileID), out cached))
					return;
				cached.Blocks[blockHeader_.BlockNumber] = blockHeader_;
				if (blockHeader_.IsFileEnd)
					cached.Complete = true;
			}
		}

		public void CancelCache(FileTicketIdentity fileTicketID_)
		{
			lock (m_lock)
				m_cache.Remove(CacheKey(fileTicketID_.IssuerID, fileTicketID_.FileID));
			CourierServer.Log("CancelCache: issuer " + fileTicketID_.IssuerID + ", ticket " + fileTicketID_.FileID);
		}

		#endregion

		#region What the hosting test may do and read

		public void MarkPaid(long issuerId)
		{
			lock (m_lock)
				m_paid.Add(issuerId);
		}

		// Asks the issuer for a cached upload of a ticket from its first block.
		public FileTicketIdentity QueueCacheRequest(long issuerId, long fileTicketId)
		{
			FileTicketIdentity request = NewRequest(issuerId, fileTicketId, "", "", false);
			request.IsDormantIssuer = true;
			lock (m_lock)
				Queue(new Transfer(), request);
			return request;
		}

		public FileHeader[] Headers()
		{
			lock (m_lock)
				return m_headers.ToArray();
		}

		public Guid[] StoppedTransfers()
		{
			lock (m_lock)
				return m_stopped.ToArray();
		}

		// The cached blocks of a ticket in block order, as they arrived (DataSent still packed).
		public BlockHeader[] CachedBlocks(long issuerId, long fileTicketId)
		{
			lock (m_lock)
			{
				CachedTicket cached;
				if (!m_cache.TryGetValue(CacheKey(issuerId, fileTicketId), out cached))
					return new BlockHeader[0];
				BlockHeader[] blocks = new BlockHeader[cached.Blocks.Count];
				cached.Blocks.Values.CopyTo(blocks, 0);
				return blocks;
			}
		}

		// The file rebuilt from a complete cached copy; null while there is none.
		public byte[] CachedFile(long issuerId, long fileTicketId)
		{
			lock (m_lock)
			{
				CachedTicket cached;
				if (!m_cache.TryGetValue(CacheKey(issuerId, fileTicketId), out cached) || !cached.Complete)
					return null;
			}
			return Rebuild(CachedBlocks(issuerId, fileTicketId));
		}

		// Wakes every waiting recipient so it answers now (the server is stopping).
		public void EndAll()
		{
			lock (m_lock)
			{
				foreach (Transfer transfer in m_transfers.Values)
					transfer.Ended = true;
				Monitor.PulseAll(m_lock);
			}
		}

		#endregion

		#region The recipient's side

		public void ServeTicket(HttpListenerContext context)
		{
			string downloadArg = context.Request.QueryString["FT"];
			string password = context.Request.QueryString["PW"] ?? "";
			FileTicketKey key = new FileTicketKey(downloadArg);
			if (!key.valid)
			{
				Answer(context, 400, "This FileTicket link is not valid.");
				return;
			}
			long issuer = (long)key.fcid;
			long ticket = (long)key.ftid;

			FileHeader cachedHeader = null;
			BlockHeader[] cachedBlocks = null;
			lock (m_lock)
			{
				CachedTicket cached;
				if (!m_connected.Contains(issuer) && m_cache.TryGetValue(CacheKey(issuer, ticket), out cached) && cached.Complete)
				{
					cachedHeader = cached.Header;
					cachedBlocks = new BlockHeader[cached.Blocks.Count];
					cached.Blocks.Values.CopyTo(cachedBlocks, 0);
				}
			}

			if (cachedHeader != null)
			{
				CourierServer.Log("Ticket " + ticket + " of issuer " + issuer + " answered from the cache");
				byte[] file = Rebuild(cachedBlocks);
				context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + cachedHeader.Name + "\"");
				context.Response.ContentType = "application/octet-stream";
				context.Response.ContentLength64 = file.Length;
				context.Response.OutputStream.Write(file, 0, file.Length);
				context.Response.Close();
				return;
			}
			// As a ticket holder page does, the ticket's details come first: the issuer answers an
			// information request with the ticket's state, and only a ticket without an error is fetched.
			string receiver = context.Request.RemoteEndPoint.Address.ToString();
			Transfer details = Request(NewRequest(issuer, ticket, password, receiver, true));
			if (AnsweredWithError(context, details))
				return;
			End(details);
			Transfer transfer = Request(NewRequest(issuer, ticket, password, receiver, false));
			if (AnsweredWithError(context, transfer))
				return;
			if (!transfer.Profile.IsGoodState)
			{
				End(transfer);
				Answer(context, 402, transfer.Profile.Message);
				return;
			}
			Relay(context, transfer);
		}

		// Hands the blocks on in block order as they arrive, until the block that ends the file.
		private void Relay(HttpListenerContext context, Transfer transfer)
		{
			HttpListenerResponse response = context.Response;
			response.AddHeader("Content-Disposition", "attachment; filename=\"" + transfer.Header.Name + "\"");
			response.ContentType = "application/octet-stream";
			// The header's Size as the length, so a recipient whose transfer ends early sees it short.
			response.ContentLength64 = transfer.Header.Size;
			long next = transfer.Request.StartBlockNumber;
			try
			{
				while (true)
				{
					BlockHeader block;
					lock (m_lock)
					{
						DateTime deadline = DateTime.Now + WaitTime;
						while (!transfer.Ended && !transfer.Blocks.ContainsKey(next))
							if (!WaitUntil(deadline))
								break;
						if (transfer.Blocks.TryGetValue(next, out block))
							transfer.Blocks.Remove(next);
					}
					if (block == null)
						throw new IOException("The transfer was stopped or the issuer stopped sending.");
					if (block.DataSent != null)
					{
						byte[] data = Compress.UnPackData(block.DataSent);
						response.OutputStream.Write(data, 0, data.Length);
					}
					if (block.IsFileEnd)
						break;
					next++;
				}
				End(transfer);
				response.Close();
				CourierServer.Log("Transfer " + transfer.Request.UniqueID + " delivered");
			}
			catch (Exception ex)
			{
				End(transfer);
				CourierServer.Log("Transfer " + transfer.Request.UniqueID + " ended: " + ex.Message);
				response.Abort();
			}
		}

		// Queues a request for the issuer and waits for the header it answers with (none after WaitTime).
		private Transfer Request(FileTicketIdentity request)
		{
			Transfer transfer = new Transfer();
			lock (m_lock)
			{
				Queue(transfer, request);
				DateTime deadline = DateTime.Now + WaitTime;
				while (transfer.Header == null && !transfer.Ended)
					if (!WaitUntil(deadline))
						break;
				if (transfer.Header == null)
				{
					transfer.Ended = true;
					m_waiting.Remove(transfer);
				}
			}
			return transfer;
		}

		// Answers the recipient when the issuer sent no header or a header with an error.
		private bool AnsweredWithError(HttpListenerContext context, Transfer transfer)
		{
			FileHeader header = transfer.Header;
			if (header == null)
			{
				Answer(context, 504, "The issuer's FileCourier did not answer within " + WaitTime.TotalSeconds + " seconds; it may not be running.");
				return true;
			}
			// The header's ErrorCode holds a Common.ErrorCodes value; NO_ERROR and FT_READY mean the file follows.
			if (header.ErrorCode != (int)Common.ErrorCodes.NO_ERROR && header.ErrorCode != (int)Common.ErrorCodes.FT_READY)
			{
				End(transfer);
				Answer(context, 403, header.ErrorMessage);
				return true;
			}
			return false;
		}

		#endregion

		private static FileTicketIdentity NewRequest(long issuerId, long fileTicketId, string password, string receiverAddress, bool infoOnly)
		{
			FileTicketIdentity request = new FileTicketIdentity();
			request.IssuerID = issuerId;
			request.FileID = fileTicketId;
			request.UniqueID = Guid.NewGuid();
			request.TicketPassword = password;
			request.StartBlockNumber = 1;
			request.ReceiverIPAddress = receiverAddress;
			request.IsInfoOnly = infoOnly;
			return request;
		}

		// Callers hold m_lock.
		private void Queue(Transfer transfer, FileTicketIdentity request)
		{
			transfer.Request = request;
			m_transfers[request.UniqueID] = transfer;
			m_waiting.Add(transfer);
			Monitor.PulseAll(m_lock);
			CourierServer.Log("Request queued: issuer " + request.IssuerID + ", ticket " + request.FileID + ", " + request.UniqueID + (request.IsDormantIssuer ? " (cached upload)" : ""));
		}

		// Callers hold m_lock. False once the deadline has passed.
		private bool WaitUntil(DateTime deadline)
		{
			TimeSpan left = deadline - DateTime.Now;
			return left > TimeSpan.Zero && Monitor.Wait(m_lock, left);
		}

		private Transfer NextRequest(long issuerId)
		{
			foreach (Transfer transfer in m_waiting)
				if (transfer.Request.IssuerID == issuerId)
					return transfer;
			return null;
		}

		private void Stop(Guid uniqueId, Transfer transfer)
		{
			m_stopped.Add(uniqueId);
			if (transfer != null)
				transfer.Ended = true;
			Monitor.PulseAll(m_lock);
			CourierServer.Log("Transfer " + uniqueId + " stopped by the issuer");
		}

		private void End(Transfer transfer)
		{
			lock (m_lock)
				transfer.Ended = true;
		}

		private static byte[] Rebuild(BlockHeader[] blocks)
		{
			MemoryStream file = new MemoryStream();
			foreach (BlockHeader block in blocks)
				if (block.DataSent != null)
				{
					byte[] data = Compress.UnPackData(block.DataSent);
					file.Write(data, 0, data.Length);
				}
			return file.ToArray();
		}

		private static string CacheKey(long issuerId, long fileTicketId)
		{
			return issuerId + "/" + fileTicketId;
		}

		private static void Answer(HttpListenerContext context, int status, string message)
		{
			byte[] body = Encoding.UTF8.GetBytes(message + "\n");
			context.Response.StatusCode = status;
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
