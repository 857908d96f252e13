/*
 * These tests serve FileTickets through a BehindLicence fixture. In it, NewTicket stores content,
 * Listen starts answering download links, Handle sends one request directly, and Courier records
 * headers, cached files and stopped transfers. Outcomes are read from reloaded ticket rows, from
 * the error code and message of the returned FileHeader, from popup captions, and from the
 * activity rows that AddedRows records. Serving runs on other threads, so results are polled with
 * BehindLicence.WaitFor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using FendaLix.AccessDB;
using Xunit;

namespace FileCourier.Tests
{
	/// <summary>Serving FileTickets behind the licence check: ListenForFTRequest and HandleFTRequest against the courier stand-in.</summary>
	public class TransferTests
	{
		private static byte[] Content(int size)
		{
			byte[] content = new byte[size];
			// Seeding with the size gives the same bytes for a given size on every run.
			new Random(size).NextBytes(content);
			return content;
		}

		private static List<string> AddedRows(BehindLicence fc)
		{
			List<string> added = new List<string>();
			// The handler is attached before Listen or Handle, so the first row is seen. Only Add
			// actions are counted, so progress updates to a row do not add entries. The lock is
			// needed because rows are added on transfer threads while the test thread reads the
			// list.
			fc.Activity.DsFCActivity.Tables["Activity"].RowChanged += delegate(object sender, DataRowChangeEventArgs e)
			{
				if (e.Action == DataRowAction.Add)
					lock (added) added.Add((string)e.Row["GUID"]);
			};
			return added;
		}

		[Fact]
		public void PaidTicketIsDeliveredToTheRecipient()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				byte[] content = Content(100000);
				tblFileTicket ticket = fc.NewTicket(content, "", 3, DateTime.Now.AddDays(1));
				fc.Courier.MarkPaid(0);
				List<string> added = AddedRows(fc);
				fc.Listen();

				Assert.Equal(content, new WebClient().DownloadData(ticket.DownloadLink));
				// Exactly one row must be added, and the set must be empty again once the transfer
				// ends.
				Assert.True(BehindLicence.WaitFor(() => added.Count == 1 && fc.Activity.Count() == 0, 20));
				// The licence stand-in refuses the billing confirmation, so the transfer is started but not completed.
				Assert.Equal(1, fc.Reload(ticket).DownloadsStarted);
				Assert.Equal(0, fc.Reload(ticket).DownloadsCompleted);
			}
		}

		[Fact]
		public void UnpaidAccountSendsNoBlockAndTellsTheIssuer()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				// No MarkPaid is called here, so the account stays unpaid.
				tblFileTicket ticket = fc.NewTicket(Content(5000), "", 3, DateTime.Now.AddDays(1));
				List<string> added = AddedRows(fc);
				// The popup watcher starts before the request that raises the popup.
				Task<string[]> popup = Task.Run(() => BehindLicence.ClosePopupWhenShown(30));

				fc.Handle(ticket, "", false);

				Assert.Equal("FileCourier - Unable to send requested file.", popup.Result[0]);
				Assert.Contains("account balance is too low", popup.Result[1]);
				// No row was added, so no transfer was started.
				Assert.Empty(added);
			}
		}

		[Fact]
		public void SixthWrongPasswordLocksTheTicket()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				tblFileTicket ticket = fc.NewTicket(Content(5000), "secret", 3, DateTime.Now.AddDays(1));
				// Each of the first five wrong passwords is refused, and the stored count goes up
				// by one each time, from 1 to 5.
				for (int i = 1; i <= 5; i++)
				{
					Assert.Equal("Invalid password.", fc.Handle(ticket, "wrong", false).ErrorMessage);
					Assert.Equal(i, fc.Reload(ticket).InvalidPwdCount);
				}
				Task<string[]> popup = Task.Run(() => BehindLicence.ClosePopupWhenShown(30));
				// The sixth request comes on a transfer thread, while this thread runs the tray form.
				Task<ZalsaTra.FileHeader> sixth = Task.Run(() => fc.Handle(ticket, "wrong", false));
				// This thread waits in WaitFor instead of on sixth.Result, because the popup has
				// to run on this thread.
				Assert.True(BehindLicence.WaitFor(() => sixth.IsCompleted, 40));

				Assert.Equal((int)Common.ErrorCodes.FT_PWLOCKED, sixth.Result.ErrorCode);
				Assert.Equal("FileCourier - A FileTicket has been locked.", popup.Result[0]);
				Assert.Contains("have caused it to be locked for 30 minutes.", popup.Result[1]);
				// The popup ran on the tray form's thread, not on the transfer's.
				Assert.Equal(Thread.CurrentThread.ManagedThreadId.ToString(), popup.Result[2]);
				Assert.Equal("PWLOCKED", fc.Reload(ticket).FileTicketState_ID);
				// An information request on the locked ticket tells how long the lock lasts.
				Assert.Equal("30", fc.Handle(ticket, "", true).ErrorMessage);
				// So does a download, with a wrong password and with the right one: the lock holds.
				int headers = fc.Courier.Headers().Length;
				Answers(fc.Handle(ticket, "wrong", false), Common.ErrorCodes.FT_PWLOCKED, "30");
				Assert.Equal(headers + 1, fc.Courier.Headers().Length);
				Answers(fc.Handle(ticket, "secret", false), Common.ErrorCodes.FT_PWLOCKED, "30");
				Assert.Equal("PWLOCKED", fc.Reload(ticket).FileTicketState_ID);
			}
		}

		[Fact]
		public void LockedTicketsLinkAnswersWithTheLockAtOnce()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				tblFileTicket ticket = fc.NewTicket(Content(5000), "secret", 3, DateTime.Now.AddDays(1));
				ticket.FileTicketState_ID = "PWLOCKED";
				fc.Listen();

				// The courier asks for the ticket's details first, the only request a locked ticket answers.
				WebException refused = Assert.Throws<WebException>(() => new WebClient().DownloadData(ticket.DownloadLink));
				Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)refused.Response).StatusCode);
				Assert.Equal("30", new System.IO.StreamReader(refused.Response.GetResponseStream()).ReadToEnd().Trim());
			}
		}

		[Fact]
		public void TrayIconChangesAskedForOnAnotherThreadHappenOnTheTrayFormsThread()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				// The flasher asks for the sending icon from its own thread; Mono's NotifyIcon must change where it is painted.
				string sending = "FileCourier: <Sending> - (right-click for menu)";
				// The call returns before the icon text changes, and the text is then seen to
				// change. This shows the change is posted to the tray form's thread.
				Task.Run(() => FrmFCActivity.BlinkFOn()).Wait();
				Assert.NotEqual(sending, fc.Icon.Text);
				Assert.True(BehindLicence.WaitFor(() => fc.Icon.Text == sending, 10));
			}
		}

		private static void Answers(ZalsaTra.FileHeader header, Common.ErrorCodes code, string message)
		{
			Assert.Equal((int)code, header.ErrorCode);
			Assert.Equal(message, header.ErrorMessage);
		}

		[Fact]
		public void TicketsThatCannotBeSentAnswerWithTheirCode()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				tblFileTicket expired = fc.NewTicket(Content(10), "", 3, DateTime.Now.AddDays(-1));
				tblFileTicket canceled = fc.NewTicket(Content(20), "", 3, DateTime.Now.AddDays(1));
				canceled.FileTicketState_ID = "CANCELED";
				// A limit of 1 with one download already completed leaves the ticket maxed out.
				tblFileTicket maxed = fc.NewTicket(Content(30), "", 1, DateTime.Now.AddDays(1));
				maxed.IncrementDownloadsCompleted(fc.Conn, fc.Inst);
				tblFileTicket busy = fc.NewTicket(Content(40), "", 3, DateTime.Now.AddDays(1));

				// For an expired ticket, the message is the expiry date's text, and the stored
				// state becomes EXPIRED.
				Answers(fc.Handle(expired, "", false), Common.ErrorCodes.FT_EXPIRED, fc.Reload(expired).ExpiryDateTime.ToString());
				Assert.Equal("EXPIRED", fc.Reload(expired).FileTicketState_ID);
				Answers(fc.Handle(canceled, "", false), Common.ErrorCodes.FT_CANCELED, "FileTicket has been canceled");
				Answers(fc.Handle(maxed, "", false), Common.ErrorCodes.FT_MAXED, "1");
				Assert.Equal("MAXSENT", fc.Reload(maxed).FileTicketState_ID);
				tblFileTicket.DeleteFileTicket(fc.Conn, fc.Inst, busy.DownloadLink);
				Answers(fc.Handle(busy, "", false), Common.ErrorCodes.FT_NOTFOUND, "FileTicket was not found.  It may have been canceled and then archived.");

				tblFileTicket ready = fc.NewTicket(Content(50), "", 3, DateTime.Now.AddDays(1));
				// One transfer slot is allowed and one row already fills it, so the ready ticket
				// is refused as too busy.
				new tblUserPref(fc.Conn, fc.Inst).MaxSimDownloads = 1;
				FrmFCActivity.ActivityAdd(null, Guid.NewGuid().ToString(), "1", "other.bin", "other", "someone@example.com");
				Answers(fc.Handle(ready, "", false), Common.ErrorCodes.FT_FCTOOBUSY, "FileCourier is too busy.  Maximum simultaneous transfers have been reached.");
			}
		}

		[Fact]
		public void DormantIssuerRequestUploadsTheCachedCopy()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				byte[] content = Content(70000);
				tblFileTicket ticket = fc.NewTicket(content, "", 3, DateTime.Now.AddDays(1));
				fc.Courier.MarkPaid(0);
				// The cache request is queued before serving starts, so it is taken on the first
				// round.
				fc.Courier.QueueCacheRequest(0, ticket.FileTicket_ID);
				fc.Listen();

				Assert.True(BehindLicence.WaitFor(() => fc.Courier.CachedFile(0, ticket.FileTicket_ID) != null, 20));
				Assert.Equal(content, fc.Courier.CachedFile(0, ticket.FileTicket_ID));
			}
		}

		/// <summary>A recipient's fetch of a 4 MB paid ticket, once its transfer is in the activity set.</summary>
		private static Task LargeTransferUnderWay(BehindLicence fc, List<string> added)
		{
			// The 4 MB size keeps the transfer running while the test acts. The recipient swallows
			// WebException because the transfer is meant to be cut off.
			tblFileTicket ticket = fc.NewTicket(Content(4000000), "", 3, DateTime.Now.AddDays(1));
			fc.Courier.MarkPaid(0);
			fc.Listen();
			Task recipient = Task.Run(() => { try { new WebClient().DownloadData(ticket.DownloadLink); } catch (WebException) { } });
			Assert.True(BehindLicence.WaitFor(() => added.Count == 1, 20));
			return recipient;
		}

		[Fact]
		public void ATransferWhoseBlocksCannotBeSentLeavesTheActivityList()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				List<string> added = AddedRows(fc);
				Task recipient = LargeTransferUnderWay(fc, added);
				// The courier goes away in the middle of the transfer.
				fc.Courier.Stop();

				// The activity set must empty once the blocks cannot be sent.
				Assert.True(BehindLicence.WaitFor(() => fc.Activity.Count() == 0, 30));
				recipient.Wait(20000);
			}
		}

		[Fact]
		public void StoppingATransferTellsTheCourier()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				List<string> added = AddedRows(fc);
				Task recipient = LargeTransferUnderWay(fc, added);
				// Passing true stops the transfer, and the courier must then list that row's GUID
				// among its stopped transfers.
				FrmFCActivity.ActivityRemove(added[0], true);

				Assert.True(BehindLicence.WaitFor(() => Array.IndexOf(fc.Courier.StoppedTransfers(), new Guid(added[0])) >= 0, 20));
				recipient.Wait(20000);
			}
		}
	}
}
