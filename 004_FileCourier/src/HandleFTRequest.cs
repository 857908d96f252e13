/*
 * Serves one download request for a file ticket on its own thread: HandleRequest checks capacity,
 * ticket state and password, then XmitFile streams the saved file to the courier server in
 * numbered, compressed blocks. For a normal transfer, HandleRequest then polls a license web
 * service before raising the completed count. Rejections go through ProcessFailedRequest, which
 * sends the requester a file header carrying only an error code and message. Every block passes
 * through SendBlock, which retries once and throttles on the server's queue length, kept in
 * iBlocksInCourierServer between sends. A cache instance (isCache) uses a separate send call and
 * skips the license check and the started and completed counts of a successful transfer.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ZalsaTra;
using MilaZo;
using Common;
using ErrorCodes = Common.ErrorCodes;

namespace FileCourier
{
	internal class HandleFTRequest
	{
		/// <summary>
		/// Shared by every handler thread, so it is raised with Interlocked.Increment; it counts
		/// resend requests that took over from an earlier transfer.
		/// </summary>
		public static int resendcount = 0;
		private CourierService m_myCS;
		private FileTicketIdentity m_ftRequest;
		private FCRequest m_ftData;
		private FTDataBase m_ftDBase;


		/// <summary>
		/// Backlog threshold in bytes, 2048 * 1000 = 2,048,000. Queued data above it slows the
		/// sender, and above three times it (6,144,000) the sender sleeps whole minutes.
		/// </summary>
		private long m_myMaxServerData = 2048 * 1000;
		/// <summary>
		/// Backlogged sends in a row. The moderate backlog pause is this count times two seconds,
		/// and a send whose queue is under the threshold resets it to zero.
		/// </summary>
		private long m_myNumberTimesBacklogged = 0;
		/// <summary>
		/// Default only: both constructors replace it with FrmFCActivity.FILECOURIER_BLOCK_SIZE. It
		/// sets the read buffer size, the file offset of a resumed transfer and the queued-byte
		/// estimate.
		/// </summary>
		internal int BLOCK_SIZE = 32768;

		/// <summary>
		/// Queue length last reported by the server. It is refreshed only on sampled sends in
		/// SendBlockCompressed and reused between them. After the transfer it also chooses the
		/// pause before the first status poll.
		/// </summary>
		private int iBlocksInCourierServer = 0;
		internal int NextCacheBlock = 1;

		/// <summary>
		/// Selects the cache send call in SendBlock, and in HandleRequest skips the started and
		/// completed counters and the license check.
		/// </summary>
		public bool isCache = false;


		/// <summary>
		/// Normal download handler. The request identity passes through FCRequest.ftidFactory,
		/// while FCRequest builds the ticket data and header from the identity as received.
		/// </summary>
		public HandleFTRequest(FileTicketIdentity ftRequest_)
		{
			m_ftRequest = FCRequest.ftidFactory(ftRequest_);

			FrmFCActivity.LogLine("HandleFTRequest() Constructor - Creating HandleRequest thread ZalsaTra object.");
			m_myCS = new CourierService();
			m_myCS.Url = FrmFCActivity.COURIER_URL;
			m_myCS.Timeout = 720000;
			m_ftData = new FCRequest(ftRequest_);
			m_ftData.m_fHeader.FileHeaderVersion = (int)FileHeaderVersion.ORIGINAL_FILE_HEADER;

			FrmFCActivity.LogLine("get guid:" + ftRequest_.UniqueID);

			m_ftDBase = new FTDataBase();
			BLOCK_SIZE = FrmFCActivity.FILECOURIER_BLOCK_SIZE;

			isCache = false;

		}
		/// <summary>
		/// Cache variant: FCRequest gets the extra true argument, isCache comes from the caller and
		/// NextCacheBlock starts at the request's first block.
		/// </summary>
		public HandleFTRequest(FileTicketIdentity ftRequest_, bool isCache_)
		{
			m_ftRequest = FCRequest.ftidFactory(ftRequest_);
			FrmFCActivity.LogLine("HandleFTRequest() Constructor - Creating HandleRequest thread ZalsaTra object.");
			m_myCS = new CourierService();
			m_myCS.Url = FrmFCActivity.COURIER_URL;
			m_myCS.Timeout = 720000;
			
			m_ftData = new FCRequest(ftRequest_,true);
			m_ftData.m_fHeader.FileHeaderVersion = (int)FileHeaderVersion.ORIGINAL_FILE_HEADER;
			FrmFCActivity.LogLine("get guid:" + ftRequest_.UniqueID);

			m_ftDBase = new FTDataBase();
			BLOCK_SIZE = FrmFCActivity.FILECOURIER_BLOCK_SIZE;		
			isCache = isCache_;
			NextCacheBlock = ftRequest_.StartBlockNumber;
		}

		/// <summary>
		/// Compresses the block in place and sends it, then pauses the thread when the server's
		/// queue grows too long.
		/// </summary>
		private bool SendBlockCompressed(BlockHeader ftBlock_)
		{
			bool bRet = true;
			int iQueuedBlocks = -1;

			FrmFCActivity.flashy.makeFlash();

			if (ftBlock_.DataSent != null)
			{
				// Size is replaced with the packed length. A block carrying no data keeps the Size
				// its caller set, such as the end marker's 0 or a stop code.
				ftBlock_.DataSent = Compress.PackData(ftBlock_.DataSent);
				ftBlock_.Size = ftBlock_.DataSent.Length;
			}



			// The server's queue length is asked for on blocks 1, 6, 11 and every fifth block
			// after, and on every block while the last count is above 15. Other blocks are sent
			// without the count and reuse the stored one; their send result is not read, so bRet
			// stays true.
			if ((ftBlock_.BlockNumber - 1) % 5 == 0 || iBlocksInCourierServer > 15)
			{
				bRet = m_myCS.SendDataBlock(ftBlock_, out iQueuedBlocks);
				FrmFCActivity.LogLine("Blocks in queue = " + Convert.ToString(iQueuedBlocks));
				iBlocksInCourierServer = iQueuedBlocks;
			}
			else
			{
				m_myCS.SendDataBlock(ftBlock_);
				iQueuedBlocks = iBlocksInCourierServer;
			}

			// Example with 32768-byte blocks: 70 queued blocks give 2,293,760 bytes, above
			// 2,048,000 but under three times it, so the third backlogged send in a row sleeps 3 *
			// 2000 ms. With 200 queued blocks the total is 6,553,600; 6,553,600 / 2,048,000 = 3 in
			// integer division, so the sleep is 180,000 ms.
			long queuedBytes = iQueuedBlocks * BLOCK_SIZE;
			if (queuedBytes > m_myMaxServerData)
			{
				if (queuedBytes > m_myMaxServerData * 3)
				{
					m_myNumberTimesBacklogged++;
					Thread.Sleep(Convert.ToInt32(queuedBytes / m_myMaxServerData) * 60000);

				}

				else
				{
					m_myNumberTimesBacklogged++;
					Thread.Sleep(Convert.ToInt32(m_myNumberTimesBacklogged) * 2000);
				}
			}
			else
				m_myNumberTimesBacklogged = 0;


			return bRet;
		}
		/// <summary>
		/// Same packing and throttling as SendBlockCompressed, but through SendDataBlockCache. It
		/// never asks for the queue length, so the throttle works on the iBlocksInCourierServer
		/// value last stored. It returns true unless an exception escapes.
		/// </summary>
		private bool SendCacheBlockCompressed(BlockHeader ftBlock_)
		{
			bool bRet = true;
			int iQueuedBlocks = -1;

			FrmFCActivity.flashy.makeFlash();

			if (ftBlock_.DataSent != null)
			{
				ftBlock_.DataSent = Compress.PackData(ftBlock_.DataSent);
				ftBlock_.Size = ftBlock_.DataSent.Length;
			}

			m_myCS.SendDataBlockCache(ftBlock_);

			iQueuedBlocks = iBlocksInCourierServer;

			long queuedBytes = iQueuedBlocks * BLOCK_SIZE;
			if (queuedBytes > m_myMaxServerData)
			{
				if (queuedBytes > m_myMaxServerData * 3)
				{
					m_myNumberTimesBacklogged++;
					Thread.Sleep(Convert.ToInt32(queuedBytes / m_myMaxServerData) * 60000);

				}

				else
				{
					m_myNumberTimesBacklogged++;
					Thread.Sleep(Convert.ToInt32(m_myNumberTimesBacklogged) * 2000);
				}
			}
			else
				m_myNumberTimesBacklogged = 0;

			return bRet;
		}
		/// <summary>
		/// Returns false only when both the first send and the single retry throw, or when a
		/// sampled send itself reports failure. Exceptions are logged, not rethrown.
		/// </summary>
		private bool SendBlock(BlockHeader ftBlock_)
		{
			bool bRet = false;
			// The block as read: sending packs DataSent in place, and a resend packs it again.
			byte[] dataSent = ftBlock_.DataSent;
			try
			{
				
				if(isCache)
					bRet = SendCacheBlockCompressed(ftBlock_);
				else
					bRet = SendBlockCompressed(ftBlock_);

			}
			catch (Exception ex)
			{
				FrmFCActivity.LogLine("SendBlock exception sending: " + ftBlock_.FileTicketID.UniqueID + ", block :" + ftBlock_.BlockNumber);
				FrmFCActivity.LogLine("SendBlock exception.  Message: " + ex.Message);
				try
				{
					FrmFCActivity.LogLine("One Resend attempt and then abort if error.");
					ftBlock_.DataSent = dataSent;
					if(isCache)
						bRet = SendCacheBlockCompressed(ftBlock_);
					else
						bRet = SendBlockCompressed(ftBlock_);
				}
				catch (Exception ex2)
				{
					FrmFCActivity.LogLine("Resend SendBlock exception sending :" + ftBlock_.FileTicketID.UniqueID + ", block :" + ftBlock_.BlockNumber);
					FrmFCActivity.LogLine("Resend SendBlock exception.   Message: " + ex2.Message);
				}
			}
			// The 1 ms sleep gives up the rest of the time slice between blocks.
			Thread.Sleep(1);
			return bRet;
		}
		/// <summary>
		/// Thread entry for one request. Each rejection returns early after telling the requester.
		/// A ThreadAbortException sends a stop block to the server, and any other exception removes
		/// the request from the activity list.
		/// </summary>
		public void HandleRequest()
		{
			try
			{
				// Counts transfers across the whole application against the user's limit from the
				// database. For example, 3 active with a limit of 3 rejects the request before the
				// ticket is validated.
				int iActivityTransferCnt = FrmFCActivity.GetCountActiveDownloads();
				int iActivityTransferMax = m_ftDBase.ThisUserPref.GetDBMaxSimDownloads(FTDataBase.GetStrConn(), m_ftDBase.ThisAppInstance.ApplicationInstanceID);

				if (iActivityTransferCnt >= iActivityTransferMax) 
				{
					ProcessFailedRequest(MultiLang.LocalizedStrings.ml_string(98, "FileCourier is too busy.  Maximum simultaneous transfers have been reached."),(int) ErrorCodes.FT_FCTOOBUSY, MultiLang.LocalizedStrings.ml_string(98, "FileCourier is too busy.  Maximum simultaneous transfers have been reached.") );
					return;
				}

				// Each state named in the switch ends the request with a reply. Only FT_READY
				// continues past the check below; any other state passes both and the method ends
				// without sending anything.
				ErrorCodes ftState = m_ftDBase.FTValidate(m_ftData, BLOCK_SIZE);

				switch (ftState)
				{
					case ErrorCodes.FT_NOTFOUND:
						ProcessFailedRequest(MultiLang.LocalizedStrings.ml_string(99, "FileTicket was not found.  It may have been canceled and then archived."), (int)ftState, MultiLang.LocalizedStrings.ml_string(99, "FileTicket was not found.  It may have been canceled and then archived."));
						return;
					case ErrorCodes.FT_CANCELED:
						ProcessFailedRequest(MultiLang.LocalizedStrings.ml_string(100, "FileTicket was canceled at ") + m_ftData.m_tblFileTicket.UpdateDateTime, (int)ftState, MultiLang.LocalizedStrings.ml_string(101, "FileTicket has been canceled"));
						return;
					case ErrorCodes.FT_EXPIRED:
						ProcessFailedRequest(MultiLang.LocalizedStrings.ml_string(236, "FileTicket expired on: ") + m_ftData.m_tblFileTicket.ExpiryDateTime.ToString(), (int)ftState, m_ftData.m_tblFileTicket.ExpiryDateTime.ToString());
						return;
					case ErrorCodes.FT_MAXED:
						ProcessFailedRequest(MultiLang.LocalizedStrings.ml_string(102, "Maximum transfers have been reached: ") +  m_ftData.m_tblFileTicket.MaxDownloads.ToString() + m_ftData.m_tblFileTicket.DownloadsCompleted.ToString(), (int)ftState, m_ftData.m_tblFileTicket.MaxDownloads.ToString());
						return;
					case ErrorCodes.FT_PWLOCKED:
					{
						// A locked ticket answers every request with its lock, a download with the
						// right password too, until the lock runs out or the issuer unlocks it.
						TimeSpan timeDiffTime = System.DateTime.Now.Subtract(m_ftData.m_tblFileTicket.InvalidPwdDateTime);
						// Minutes left on the lock, rounded to the nearest whole number by
						// Convert.ToInt32. With a 15-minute lock and 13.6 minutes elapsed, 1.4
						// gives 1, which picks the singular message below.
						int lockoutTime = Convert.ToInt32(FTDataBase.PWLOCKOUTTIME.TotalMinutes - timeDiffTime.TotalMinutes);
						String lockoutTimeStr = lockoutTime.ToString();
						String invalidPwdErrorMessage;
						if (lockoutTimeStr.Equals("1"))
							invalidPwdErrorMessage = MultiLang.LocalizedStrings.ml_string(103, "Password is locked for another minute.");
						else
							invalidPwdErrorMessage = MultiLang.LocalizedStrings.ml_string(104, "Password is locked for another ") + lockoutTimeStr + MultiLang.LocalizedStrings.ml_string(105, "minutes.");

						ProcessFailedRequest(invalidPwdErrorMessage, (int) ftState, lockoutTimeStr);
						return;
					}
				} // switch

				if (ErrorCodes.FT_READY == ftState)
				{
					// Active transfers of this ticket. The current request is not yet in that
					// list, since XmitFile adds it later.
					DataSet dtActiveDownLoads = FrmFCActivity.GetActiveDownloads(m_ftData.m_tblFileTicket.FileTicket_ID.ToString());
					int iActiveDownLoads = dtActiveDownLoads.Tables["Activity"].Rows.Count;
					m_ftData.m_fHeader.MaxDownloadCount = m_ftData.m_tblFileTicket.MaxDownloads;


					// Only a fresh request is capped; a resend continues a transfer already
					// counted. Example: MaxDownloads 3 with 1 active and 2 completed gives 3 >= 3,
					// so the header goes back with FT_MAXED.
					if (m_ftRequest.PreviousUniqueID.Equals(System.Guid.Empty) && iActiveDownLoads + m_ftData.m_tblFileTicket.DownloadsCompleted >= m_ftData.m_tblFileTicket.MaxDownloads)
					{
						FrmFCActivity.LogLine("Maximum transfers have been reached: " + m_ftData.m_tblFileTicket.MaxDownloads + " Counter= " + m_ftData.m_tblFileTicket.DownloadsCompleted);
						m_ftData.m_fHeader.ErrorCode = (int)ErrorCodes.FT_MAXED;
						m_ftData.m_fHeader.ErrorMessage = MultiLang.LocalizedStrings.ml_string(106, "Maximum transfers have been reached.  Please contact the issuer for a new FileTicket.");
						m_myCS.SendFileHeader(m_ftData.m_fHeader);
						m_ftDBase.FTLogUnSuccessfulDownload(m_ftData);
						return;
					}

					// An info request gets the ready header and changes no counter or password
					// state.
					if (m_ftRequest.IsInfoOnly)
					{
						FrmFCActivity.LogLine("FileTicket Info request.");
						m_ftData.m_fHeader.ErrorCode = (int)ftState;
						m_ftData.m_fHeader.ErrorMessage = MultiLang.LocalizedStrings.ml_string(107, "FileTicket is ready for download.");
						m_myCS.SendFileHeader(m_ftData.m_fHeader);
						return;
					}
						
					// When the ticket has no password, the request's password is cleared so the
					// comparison below matches whatever was typed.
					if(m_ftData.m_tblFileTicket.DownloadPassword.Length == 0) 
						m_ftRequest.TicketPassword = "";
					// A resend carries a PreviousUniqueID and skips the password check entirely.
					if (m_ftRequest.PreviousUniqueID.Equals(System.Guid.Empty) && !m_ftData.m_tblFileTicket.DownloadPassword.Equals(m_ftRequest.TicketPassword))
					{
						FrmFCActivity.LogLine(m_ftRequest.PreviousUniqueID.Equals(System.Guid.Empty).ToString() + m_ftData.m_tblFileTicket.DownloadPassword.Equals(m_ftRequest.TicketPassword).ToString());
					
						DateTime currentTimeAndDate = System.DateTime.Now;

						// A failure counts toward the lock only within PWLOCKWINDOW of the last
						// recorded one. A later failure, or the first since a reset, restarts the
						// count at 1 and stamps the time.
						if (m_ftData.m_tblFileTicket.InvalidPwdCount != 0)
						{
							TimeSpan timeDiffTime = currentTimeAndDate.Subtract(m_ftData.m_tblFileTicket.InvalidPwdDateTime);
						
							// Start new time slice as first incorrect password since reset.
							if (timeDiffTime.TotalMinutes > FTDataBase.PWLOCKWINDOW.TotalMinutes)
							{
								m_ftData.m_tblFileTicket.InvalidPwdCount = 1;
								m_ftData.m_tblFileTicket.InvalidPwdDateTime = currentTimeAndDate;
							}
							else
								m_ftData.m_tblFileTicket.IncrementInvalidPwdCount(FTDataBase.GetStrConn(), m_ftDBase.ThisAppInstance.ApplicationInstanceID);
						}
						else
						{
							m_ftData.m_tblFileTicket.InvalidPwdCount = 1;
							m_ftData.m_tblFileTicket.InvalidPwdDateTime = currentTimeAndDate; 
						}

						// Once the count reaches PWLOCKOUTCOUNT, the ticket is marked PWLOCKED
						// from this moment, the requester is told, and the issuer gets a popup
						// pointing to the unlock help page.
						if (m_ftData.m_tblFileTicket.InvalidPwdCount >= FTDataBase.PWLOCKOUTCOUNT)
						{
							m_ftData.m_tblFileTicket.FileTicketState_ID = "PWLOCKED";
							m_ftData.m_tblFileTicket.InvalidPwdDateTime = currentTimeAndDate;

							ProcessFailedRequest(MultiLang.LocalizedStrings.ml_string(108, "Too many invalid password attempts.  Locking FileTicket for ") + FTDataBase.PWLOCKOUTTIME.Minutes + MultiLang.LocalizedStrings.ml_string(109, " minutes."), (int)ErrorCodes.FT_PWLOCKED, FTDataBase.PWLOCKOUTTIME.Minutes.ToString() );
							string lockoutMessage;
							// Singular or plural wording, chosen from the whole-minute length of
							// the lock.
							if ((int)FTDataBase.PWLOCKOUTTIME.TotalMinutes == 1)
							{
								lockoutMessage = MultiLang.LocalizedStrings.ml_string(110, "Too many invalid passwords against FileTicket ") + m_ftData.m_tblFileTicket.FileTicket_ID + MultiLang.LocalizedStrings.ml_string(111, " have caused it to be locked for ") + FTDataBase.PWLOCKOUTTIME.TotalMinutes + MultiLang.LocalizedStrings.ml_string(112, " minute.") + MultiLang.LocalizedStrings.ml_string(113, "To unlock this FileTicket, please go to the FileTicket Status window, select this FileTicket, and choose Unlock from the Tools menu.");
							}
							else
							{
								lockoutMessage = MultiLang.LocalizedStrings.ml_string(110, "Too many invalid passwords against FileTicket ") + m_ftData.m_tblFileTicket.FileTicket_ID + MultiLang.LocalizedStrings.ml_string(111, " have caused it to be locked for ") + FTDataBase.PWLOCKOUTTIME.TotalMinutes + MultiLang.LocalizedStrings.ml_string(109, " minutes.") + MultiLang.LocalizedStrings.ml_string(113, "To unlock this FileTicket, please go to the FileTicket Status window, select this FileTicket, and choose Unlock from the Tools menu.");
							}
							String titleBarMessage = MultiLang.LocalizedStrings.ml_string(114, "FileCourier - A FileTicket has been locked.");
							String navText = MultiLang.LocalizedStrings.ml_string(28, "Help");
							String cancelButtonText = MultiLang.LocalizedStrings.ml_string(3, "Close");
							String strUrl = "unlockingalockedfileticket.htm";

							ShowPopUp(strUrl, navText, cancelButtonText, lockoutMessage, titleBarMessage);
							return;

						}
						else
						{
							ProcessFailedRequest(MultiLang.LocalizedStrings.ml_string(115, "Invalid password: "), (int)ErrorCodes.FT_INVALIDPWD, MultiLang.LocalizedStrings.ml_string(116, "Invalid password.") );
							return;
						}

					} // Password not provided or not accepted;

					// If no previous transfers, this is a fresh transfer
					if (!m_ftRequest.PreviousUniqueID.Equals(System.Guid.Empty)) 
					{
						// A resend replaces the earlier transfer's activity entry. A failed
						// removal is ignored so the resend still goes ahead, and DownloadsStarted
						// is not raised again for it.
						FrmFCActivity.LogLine(" Have received a resend request, New GUID: " + m_ftRequest.UniqueID + " Previous GUID: " + m_ftRequest.PreviousUniqueID);
						try
						{
							FrmFCActivity.ActivityRemove(m_ftRequest.PreviousUniqueID.ToString(),true);
							// Shares the try block with the removal, so resendcount rises only
							// when the removal succeeds.
							Interlocked.Increment(ref HandleFTRequest.resendcount);
						}
						catch
						{
						}
					
						
					}

					else
					{
					// Password was either accepted or not required
						m_ftData.m_tblFileTicket.InvalidPwdCount = 0;
						// Cache copies do not count as downloads started.
						if(!isCache)
							m_ftData.m_tblFileTicket.IncrementDownloadsStarted(FTDataBase.GetStrConn(), m_ftDBase.ThisAppInstance.ApplicationInstanceID);
					}
					// XmitFile returns false after handling its own failures, so only a finished
					// transfer reaches the code below.
					if (XmitFile())
					{
						if(isCache)
							FrmFCActivity.LogLine("File (FileID:"+m_ftRequest.FileID+") cached completed. ");
						else
						{
							MilaZo.LicenseWebService licWebSvc = new MilaZo.LicenseWebService();
							MilaZo.DownloadStatus downloadStatus = new MilaZo.DownloadStatus();

							try
							{
								FrmFCActivity.LogLine("START GetSessionDownloadStatusWait()");	
								// FILECOURIER_LS_WAIT is in seconds and is turned into the
								// milliseconds Timeout takes.
								licWebSvc.Timeout = FrmFCActivity.FILECOURIER_LS_WAIT * 1000;
								TimeSpan maxWaitForDownloadCompleteResult = new TimeSpan(0, 30, 0);
								int maxInnerCalls = 20;
								DateTime startTimeForDownloadCompleteResult = System.DateTime.Now;

								// Pauses before the first poll, longer when the server still
								// reported queued blocks: 0 gives 1 s, above 1 gives 3 s, and
								// exactly 1 gives none.
								if (iBlocksInCourierServer == 0)
									Thread.Sleep(1000);
								else if (iBlocksInCourierServer > 1)
									Thread.Sleep(3000);
								else if (iBlocksInCourierServer > 10)
									Thread.Sleep(20000);

								// At most 19 polls, with ii running from 1 to 19. While the answer
								// is INCOMPLETE, the waits are 10 s for polls 1 to 5, 45 s for 6
								// to 10, 100 s for 11 to 15 and 180 s for 16 to 19, 1,495 s in
								// all. The 30-minute limit, checked before each wait, ends the
								// loop sooner if the calls themselves are slow, and any other
								// status ends it at once.
								for (int ii = 1; ii < maxInnerCalls; ii++)
								{
									downloadStatus = licWebSvc.GetSessionDownloadStatus(m_ftRequest.UniqueID);

									if (DownloadStatus.INCOMPLETE == downloadStatus)
									{
										FrmFCActivity.LogLine("DownloadStatus returned is INCOMPLETE.") ;
										System.DateTime currentTime = System.DateTime.Now;
										System.TimeSpan diff = currentTime.Subtract(startTimeForDownloadCompleteResult);
				
										if (diff >= maxWaitForDownloadCompleteResult)
										{
											FrmFCActivity.LogLine(maxWaitForDownloadCompleteResult.Minutes + " minutes have been spent trying to get download status from LS.  Consider download incomplete.");
											break;
										}

										int waitInSecsBeforeNextAttempt = 8;
										if (ii < 6)
											waitInSecsBeforeNextAttempt = 10;
										else if (ii < 11)
											waitInSecsBeforeNextAttempt = 45;
										else if (ii < 16)
											waitInSecsBeforeNextAttempt = 100;
										else
											waitInSecsBeforeNextAttempt = 180;

										Thread.Sleep(waitInSecsBeforeNextAttempt * 1000);
									}
									else
									{
										FrmFCActivity.LogLine("Download ended with status: " + downloadStatus);
										break;
									}
								}
							}
							catch (Exception ex)
							{
								FrmFCActivity.LogLine("END GetSessionDownloadStatusWait().  Exception: " + ex.Message);
							}
							// Only a COMPLETED answer raises DownloadsCompleted and logs a
							// successful download. INCOMPLETE after the loop, or a status left
							// over from before an exception, only writes a log line.
							if (DownloadStatus.COMPLETED == downloadStatus)
							{
								 try
								 {
									m_ftData.m_tblFileTicket.IncrementDownloadsCompleted(FTDataBase.GetStrConn(), m_ftDBase.ThisAppInstance.ApplicationInstanceID);
									m_ftDBase.FTLogSuccessfulDownload(m_ftData);
								}
								catch (Exception ex)
								{
									FrmFCActivity.LogLine("Incrementing DownloadsComplete threw the following exception: " + ex.Message);
								}
							}
							else
							{
								FrmFCActivity.LogLine("FileTicket: " + m_ftData.m_tblFileTicket.FileTicket_ID + " was successfully downloaded but 3 minutes passed without receiving billing confirmation.\n DownloadStatus=" + downloadStatus);

							}
							licWebSvc.Dispose();

						}
						// Reached for every cache or normal transfer that XmitFile finished,
						// whatever the billing answer.
						FrmFCActivity.ActivityRemove(m_ftRequest.UniqueID.ToString(),false);
					}
				}

			}
			catch (System.Threading.ThreadAbortException abortEx)
			{
				// Send stop transfer to server
				FrmFCActivity.LogLine("ThreadAbortException.  User cancelling FileTicket and stopping this transfer: " + abortEx.ToString());
				// The stop block carries CLIENT_STOP_TRANSFER in Size and no data, so SendBlock
				// skips compression and Size reaches the server unchanged. The runtime raises the
				// abort again when this catch ends.
				try
				{
					ZalsaTra.BlockHeader block = new ZalsaTra.BlockHeader();
					block.FileTicketID = m_ftRequest;
					block.Size = MisConstants.CLIENT_STOP_TRANSFER;
					block.IsFileEnd = false;
					block.DataSent = null;


					this.SendBlock(block);
				}
				catch (Exception ex2)
				{
					FrmFCActivity.LogLine("Failed to send user-terminated-transfer to server:" + ex2.ToString());

				}

			}
			catch (Exception ex)
			{
				FrmFCActivity.LogLine("Fileticket Handler Exception in <public void HandleRequest()>.  Message: " + ex.Message);
				try
				{
					// Clears this request's activity entry so the list does not keep a transfer
					// whose thread has stopped.
					FrmFCActivity.ActivityRemove(m_ftRequest.UniqueID.ToString(),false);
					FrmFCActivity.LogLine(" Aborted FileTicket removed from activity list ");
				}

				catch
				{
					FrmFCActivity.LogLine(" Aborted FileTicket throws when attempted to be removed from activity list. ");
				}
			}
		}

		/// <summary>
		/// Records a rejected attempt: logs a begun download and raises DownloadsStarted when the
		/// ticket row was loaded. It writes strLogErrorMsg to the local log and sends strErrorMsg
		/// with iErrorCode to the requester in the file header. Finally it logs the download as
		/// unsuccessful.
		/// </summary>
		private void ProcessFailedRequest(string strLogErrorMsg, int iErrorCode, string strErrorMsg)
		{
			m_ftDBase.FTLogBeginDownload(m_ftData);
			if (m_ftData.m_tblFileTicket != null)
				m_ftData.m_tblFileTicket.IncrementDownloadsStarted(FTDataBase.GetStrConn(), m_ftDBase.ThisAppInstance.ApplicationInstanceID);
			FrmFCActivity.LogLine(strLogErrorMsg);
			m_ftData.m_fHeader.ErrorCode = iErrorCode;
			m_ftData.m_fHeader.ErrorMessage = strErrorMsg;
			m_myCS.SendFileHeader(m_ftData.m_fHeader);
			m_ftDBase.FTLogUnSuccessfulDownload(m_ftData);
		}
		/// <summary>
		/// Opens the saved file and sends the file header. If the account is in good state, it
		/// streams the file from the requested start block. Returns true only when the block loop
		/// ends without a failed send; the result of the trailing end-marker send is ignored.
		/// </summary>
		private bool XmitFile()
		{

			System.IO.FileStream inFile;
			byte[] byteBuffer = new byte[BLOCK_SIZE];
			
			try
			{
				// FileShare.ReadWrite lets the file be opened while another program still has it
				// open for writing.
				inFile = File.Open(m_ftData.m_tblFile.SavedName, System.IO.FileMode.Open,System.IO.FileAccess.Read ,System.IO.FileShare.ReadWrite);
			}
			catch (System.IO.FileNotFoundException iofe)
			{
				// This catch must stay before the IOException one, since FileNotFoundException
				// derives from IOException. A Live file gets FT_FILEMISSING, whose message asks
				// the requester to try later; any other type gets FT_FILEERROR, asking for a
				// reissued ticket.
				if (m_ftData.m_tblFile.FileType.Equals("Live"))
				{
					FrmFCActivity.LogLine("XmitFile() IO exception.  Can't find attachment file for Live! attachment.  Message: " + iofe.Message);
					m_ftData.m_fHeader.ErrorCode = (int) ErrorCodes.FT_FILEMISSING;
					m_ftData.m_fHeader.ErrorMessage = MultiLang.LocalizedStrings.ml_string(117, "Sorry, this file is currently missing.  Please try again later or get the issuer to make the file available or reissue a FileTicket.");
				}
				else
				{
					FrmFCActivity.LogLine("XmitFile() IO exception.  Can't find attachment file.  Message: " + iofe.Message);
					m_ftData.m_fHeader.ErrorCode = (int)ErrorCodes.FT_FILEERROR;
					m_ftData.m_fHeader.ErrorMessage = MultiLang.LocalizedStrings.ml_string(118, "Sorry, this file is currently missing.  Please get the issuer to reissue this FileTicket.");
				}
				m_myCS.SendFileHeader(m_ftData.m_fHeader);
				m_ftDBase.FTLogUnSuccessfulDownload(m_ftData);
				return false;
				
			}
			catch (System.IO.IOException iofe)
			{
				// Any other I/O failure on open is reported as a lock. Live files get
				// FT_FILELOCKED; others get the same FT_FILEERROR as a missing file.
				if (m_ftData.m_tblFile.FileType.Equals("Live"))
				{
					FrmFCActivity.LogLine("XmitFile() IO exception.  The attachment file is being exclusively locked by another program.  Message: " + iofe.Message);
					m_ftData.m_fHeader.ErrorCode = (int) ErrorCodes.FT_FILELOCKED;
					m_ftData.m_fHeader.ErrorMessage = MultiLang.LocalizedStrings.ml_string(119, "Sorry, this file is currently locked by another program.  Please try again later or get the issuer to make the file available or reissue a FileTicket.");
				}
				else
				{
					FrmFCActivity.LogLine("XmitFile() IO exception.  The attachment file is being exclusively locked by another program.  Message: " + iofe.Message);
					m_ftData.m_fHeader.ErrorCode = (int)ErrorCodes.FT_FILEERROR;
					m_ftData.m_fHeader.ErrorMessage = MultiLang.LocalizedStrings.ml_string(118, "Sorry, this file is currently missing.  Please get the issuer to reissue this FileTicket.");
				}
				m_myCS.SendFileHeader(m_ftData.m_fHeader);
				m_ftDBase.FTLogUnSuccessfulDownload(m_ftData);
				return false;
			}

			// The server answers the header with a customer profile, whose IsGoodState decides
			// whether any block is sent.
			ZalsaTra.CustomerProfile cp = SendFileHeadeToServer(m_ftData.m_fHeader);
			// The header could not be sent: there is no account answer to act on.
			if (cp == null)
			{
				inFile.Close();
				return false;
			}
		
			if (cp.IsGoodState)
			{

				int bytesRead = 0;

				FrmFCActivity.LogLine("Start block of the file:" + m_ftRequest.StartBlockNumber) ;
				// Block numbers are 1-based. StartBlockNumber 4 with 32768-byte blocks seeks to 3
				// * 32768 = 98,304, and the first block sent is numbered 4.
				m_ftData.m_sendingBlockNumber = m_ftRequest.StartBlockNumber - 1;
				long blockStartPos = (long)m_ftData.m_sendingBlockNumber * BLOCK_SIZE;

				inFile.Seek(blockStartPos,SeekOrigin.Begin);

				decimal activityPercent = new decimal(1);		
				// Integer division, kept at least 1 so the percentage never divides by zero. A
				// 70,000-byte file with 32768-byte blocks counts as 2 blocks.
				long totalBlocksToSend = m_ftData.m_fHeader.Size / BLOCK_SIZE;
				if (totalBlocksToSend == 0)
					totalBlocksToSend = 1;

				// The activity entry holds the current thread under the request's UniqueID, which
				// the later ActivityRemove calls use. Cache entries show the localized Cache label
				// where others show the receiver's address.
				if(isCache)
					FrmFCActivity.ActivityAdd(Thread.CurrentThread, m_ftRequest.UniqueID.ToString(), m_ftRequest.FileID.ToString(), m_ftData.m_fHeader.Name, m_ftData.m_tblFileTicket.Description, MultiLang.LocalizedStrings.ml_string(237, "Cache"));
				else
					FrmFCActivity.ActivityAdd(Thread.CurrentThread, m_ftRequest.UniqueID.ToString(), m_ftRequest.FileID.ToString(), m_ftData.m_fHeader.Name, m_ftData.m_tblFileTicket.Description, m_ftData.m_fHeader.FileTicketID.ReceiverEmailAddress);
				FrmFCActivity.ActivityUpdate(m_ftRequest.UniqueID.ToString(), activityPercent);

				// Reads and sends one block per pass until a read comes back short. With
				// 32768-byte blocks, 70,000 bytes go out as full blocks 1 and 2 and block 3 with
				// 4,464 bytes, and the code after the loop adds block 4 with Size 0 and IsFileEnd.
				// A 65,536-byte file instead ends with block 3 read empty, which is sent inside
				// the loop as the end marker.
				do
				{
					ZalsaTra.BlockHeader block = new ZalsaTra.BlockHeader();
					block.FileTicketID = m_ftRequest;

					bytesRead = inFile.Read(byteBuffer,0,BLOCK_SIZE);

					m_ftData.m_sendingBlockNumber++;

					// A full read sends the shared buffer itself. A short read gets an array of
					// exactly bytesRead bytes, so the last block carries no leftover bytes from
					// the block before it.
					if (bytesRead == BLOCK_SIZE)
						block.DataSent = byteBuffer;
					else if (bytesRead > 0)
					{
						byte[] smallQuantity = new byte[bytesRead]  ;
						Array.Copy(byteBuffer,0,smallQuantity,0,bytesRead);
						block.DataSent = smallQuantity;
					}
					else
					{
						block.DataSent = null;
						block.IsFileEnd = true;
					}
					block.BlockNumber = m_ftData.m_sendingBlockNumber;
					block.Size = bytesRead;

					if (bytesRead >= 0)
					{
						FrmFCActivity.LogLine("send guid:" + block.FileTicketID.UniqueID + ", block " + block.BlockNumber);
	
	
						bool bRet = SendBlock(block);
						// A failed send ends the transfer here with the file closed and the
						// activity entry removed, and HandleRequest then skips the billing check.
						if (bRet == false)
						{
							FrmFCActivity.LogLine("SendBlock() failed.  This thread is ending.  Starting cleanup...");
							inFile.Close();	
							FrmFCActivity.ActivityRemove(m_ftRequest.UniqueID.ToString(),false);
							return false;
						}
					}


					// Computed on whole numbers before becoming a decimal, then held between 1 and
					// 99. Example: with 50 blocks in total, block 3 gives 6, which is at least 1 +
					// 2, so the display moves to 6; block 4 gives 8 and moves it again. Smaller
					// rises are not shown.
					decimal percentComplete = m_ftData.m_sendingBlockNumber * 100  / totalBlocksToSend;

					if (percentComplete < new decimal(1))
						percentComplete = new decimal(1);
					if (percentComplete > new decimal(99))
						percentComplete = new decimal(99);
					decimal updateThreshold = new decimal(2);
					
					if (percentComplete >= (activityPercent + updateThreshold))
					{
						activityPercent = percentComplete;
						FrmFCActivity.ActivityUpdate(m_ftRequest.UniqueID.ToString(), activityPercent);
					}

					FrmFCActivity.LogLine("return send guid:" + block.FileTicketID.UniqueID);

				} while (bytesRead == BLOCK_SIZE);

				// After a short final read, the loop sent the data but no end marker. One empty
				// IsFileEnd block follows with the next number, and its send result is not
				// checked.
				if (bytesRead > 0)
				{
					ZalsaTra.BlockHeader block = new ZalsaTra.BlockHeader();
					block.FileTicketID = m_ftRequest;
					m_ftData.m_sendingBlockNumber ++;
					block.BlockNumber = m_ftData.m_sendingBlockNumber;
					block.Size = 0;
					block.IsFileEnd = true;
					block.DataSent = null;

					
					SendBlock(block);

				}

			} 
			else 
			{
				// Account not in good state: no block is sent. The issuer sees a popup chosen by
				// cp.ErrorCode, with its own help page, and supported stays true only for the five
				// codes handled below.
				bool supported = true;

				// The FILECOURIER_SUPPORT app setting, when present, replaces the shared support
				// text for this and later messages.
				string InProperties = ConfigurationSettings.AppSettings["FILECOURIER_SUPPORT"];
				if (InProperties != null)
					FrmFCActivity.FILECOURIER_SUPPORT = InProperties;
				String titleBarMessage = MultiLang.LocalizedStrings.ml_string(48, "FileCourier - Unable to send requested file.");
				String displayFrontMessage = MultiLang.LocalizedStrings.ml_string(120, "Someone is requesting a file from your FileCourier that we cannot deliver.  There is a problem with your account.\nPlease go to ") + FrmFCActivity.FILECOURIER_SUPPORT + MultiLang.LocalizedStrings.ml_string(121, " to fix the problem.");

				String navText = MultiLang.LocalizedStrings.ml_string(28, "Help");
				String cancelButtonText = MultiLang.LocalizedStrings.ml_string(27, "Cancel");

				String strUrl = "troubleshooting.htm";

				
				switch (cp.ErrorCode)
				{
					case ZalsaTra.ErrorCodes.INVALID_CUSTOMER_STATUS:
						{
							FrmFCActivity.LogLine("Received ZalsaTra.ErrorCodes.INVALID_CUSTOMER_STATUS");
							displayFrontMessage = MultiLang.LocalizedStrings.ml_string(122, "Someone is requesting a file from your FileCourier that cannot be delivered.  There is a problem with your account.\nPlease go to ") + FrmFCActivity.FILECOURIER_SUPPORT + MultiLang.LocalizedStrings.ml_string(121, " to fix the problem.");
							navText = MultiLang.LocalizedStrings.ml_string(28, "Help");
							strUrl = "contactusforsupport.htm";
						}
						break;
					case ZalsaTra.ErrorCodes.NOT_REGISTERED:
						{
							FrmFCActivity.LogLine("Received ZalsaTra.ErrorCodes.NOT_REGISTERED");
							displayFrontMessage = MultiLang.LocalizedStrings.ml_string(123, "Someone is requesting a file from your FileCourier that cannot be delivered.  Your FileCourier is not properly registered.\nPlease go to ") + FrmFCActivity.FILECOURIER_SUPPORT + MultiLang.LocalizedStrings.ml_string(121, " to fix the problem.");
							navText = MultiLang.LocalizedStrings.ml_string(28, "Help");
							strUrl = "gettinghelpforfilecourier1.htm";
						}
						break;
					case ZalsaTra.ErrorCodes.NOT_ENOUGH_FUND:
						{
							FrmFCActivity.LogLine("Received ZalsaTra.ErrorCodes.NOT_ENOUGH_FUND");
							displayFrontMessage = MultiLang.LocalizedStrings.ml_string(124, "Someone is requesting a file from your FileCourier that cannot be delivered.  The account balance is too low to deliver this file.  \nPlease go to ") + FrmFCActivity.FILECOURIER_SUPPORT + MultiLang.LocalizedStrings.ml_string(125, " to recharge your account.");
							navText = MultiLang.LocalizedStrings.ml_string(28, "Help");
							strUrl = "gettingmorefilecourierpostage.htm";
						}
						break;
					case ZalsaTra.ErrorCodes.CUSTOMER_SUSPENDED:
						{
							FrmFCActivity.LogLine("Received ZalsaTra.ErrorCodes.CUSTOMER_SUSPENDED");
							displayFrontMessage = MultiLang.LocalizedStrings.ml_string(126, "Someone is requesting a file from your FileCourier that cannot be delivered.  Your account has been suspended.\nPlease go to ") + FrmFCActivity.FILECOURIER_SUPPORT + MultiLang.LocalizedStrings.ml_string(121, " to fix the problem.");
							navText = MultiLang.LocalizedStrings.ml_string(28, "Help");
							strUrl = "contactusforsupport.htm";
						}
						break;
					case ZalsaTra.ErrorCodes.CUSTOMER_DELETED:
						{
							FrmFCActivity.LogLine("Received ZalsaTra.ErrorCodes.CUSTOMER_DELETED");
							displayFrontMessage = MultiLang.LocalizedStrings.ml_string(127, "Someone is requesting a file from your FileCourier that cannot be delivered.  Your account is not longer active.\nPlease go to ") + FrmFCActivity.FILECOURIER_SUPPORT + MultiLang.LocalizedStrings.ml_string(121, " to fix the problem.");
							navText = MultiLang.LocalizedStrings.ml_string(28, "Help");
							strUrl = "gettinghelpforfilecourier1.htm";
						}
						break;
					default:
						 // An unknown code is only logged, and no popup is shown.
						 supported = false;
						FrmFCActivity.LogLine("Received unknown error: "+cp.ErrorCode);
						break;
				}

				

				if (supported)
					ShowPopUp(strUrl, navText, cancelButtonText, displayFrontMessage, titleBarMessage);
				return false;

			}

			inFile.Close();	

			return true;


		}


		/// <summary>
		/// Sends the header through the SendFileHeader overload matching its runtime type, found by
		/// comparing ToString() with full type names; object.ToString returns the full type name
		/// when a type does not override it. The cast is needed because overloads are chosen at
		/// compile time. Any exception is logged and gives null, which XmitFile treats as failure.
		/// </summary>
		private ZalsaTra.CustomerProfile SendFileHeadeToServer(FileHeader fileHeader_)
		{
			ZalsaTra.CustomerProfile retHeader = null;
			try
			{
				if (fileHeader_.ToString().Equals("ZalsaTra.CachedFileHeader"))
				{
					retHeader = m_myCS.SendFileHeader((CachedFileHeader)fileHeader_);
				}
				else if (fileHeader_.ToString().Equals("ZalsaTra.CachedCertifiedFileHeader"))
				{
					retHeader = m_myCS.SendFileHeader((CachedCertifiedFileHeader)fileHeader_);
				}
				else if (fileHeader_.ToString().Equals("ZalsaTra.CachedCollectFileHeader"))
				{
					retHeader = m_myCS.SendFileHeader((CachedCollectFileHeader)fileHeader_);
				}
				else if (fileHeader_.ToString().Equals("ZalsaTra.CertifiedFileHeader"))
				{
					retHeader = m_myCS.SendFileHeader((CertifiedFileHeader)fileHeader_);
				}
				else if (fileHeader_.ToString().Equals("ZalsaTra.CollectFileHeader"))
				{
					retHeader = m_myCS.SendFileHeader((CollectFileHeader)fileHeader_);
				}
				else
				{
					retHeader = m_myCS.SendFileHeader(fileHeader_);
				}
			}
			catch (Exception ex)
			{
				FrmFCActivity.LogLine("Send FileHeader Error: " + ex.ToString());

			}
	
			return retHeader;
		}

		private void ShowPopUp(string strURL, string strNavigateButtonText, string strCloseButtonText, string strMessageForIssuer, string strTitleBarMessage)
		{
			// Shown on the tray form's thread, which runs every other window; this thread waits until it closes.
			if (FrmFCActivity.staticfcActivity.InvokeRequired)
			{
				FrmFCActivity.staticfcActivity.Invoke(new MethodInvoker(delegate { ShowPopUp(strURL, strNavigateButtonText, strCloseButtonText, strMessageForIssuer, strTitleBarMessage); }));
				return;
			}
			
			// A popup already on screen is reused and its text replaced. A new modal one is
			// created when none exists or the last one is no longer created.
			if (FrmErrorPopup.thewindowref == null) 
			{

				// create the window, show the window
				System.Windows.Forms.Form f1 = new FrmErrorPopup(strURL, strNavigateButtonText, strCloseButtonText, strMessageForIssuer, strTitleBarMessage);
				f1.ShowDialog();
				f1.Focus();
			}
			else
			{
				if (FrmErrorPopup.thewindowref.Created == false)
				{
					// create the window, show the window
					System.Windows.Forms.Form f1 = new FrmErrorPopup(strURL, strNavigateButtonText, strCloseButtonText, strMessageForIssuer, strTitleBarMessage);
					f1.ShowDialog();
					f1.Focus();
				}
				else
				{
					FrmErrorPopup tmpObj = (FrmErrorPopup)FrmErrorPopup.thewindowref;
					tmpObj.LoadText(strURL, strMessageForIssuer, strNavigateButtonText, strCloseButtonText, strTitleBarMessage);

					// Restored from minimized so the new text can be seen.
					if (FrmErrorPopup.thewindowref.WindowState == FormWindowState.Minimized)
						FrmErrorPopup.thewindowref.WindowState = FormWindowState.Normal;
					
					FrmErrorPopup.thewindowref.Visible = true;
					FrmErrorPopup.thewindowref.Focus();
				}
			}

		}
	}
}
