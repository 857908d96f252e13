/*
 * Tests the tbl* classes, each test on its own fresh copy of the database and its own temporary
 * folder. The Ticket helper writes a small source file, registers it with tblFile and wraps it in
 * a tblFileTicket. Each test then reads rows back through fresh objects or static calls, so the
 * assertions check what reached the database rather than what a live object holds. Deletion is
 * detected by a read that throws ApplicationException.
 */
using System;
using System.Data;
using System.IO;
using Common;
using FendaLix.AccessDB;
using Xunit;

namespace FileCourier.Tests
{
	/// <summary>The tbl* classes over a fresh copy of CFC.mdb each (the OleDb stand-in over SQLite).</summary>
	public class AccessDBTests
	{
		/// <summary>
		/// Application instance ID passed to every call.
		/// </summary>
		private const int Inst = 1;
		/// <summary>
		/// xUnit builds a new instance of this class for each test, so no test sees another test's
		/// tickets.
		/// </summary>
		private readonly string conn = TestDatabase.FreshCopy();
		/// <summary>
		/// A unique folder per test, so source files and stored copies of parallel or repeated runs
		/// never clash.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "fc-files-" + Guid.NewGuid().ToString("N"));

		public AccessDBTests()
		{
			// tblFile copies "File" type sources into this store folder.
			Directory.CreateDirectory(Path.Combine(folder, "store"));
		}

		/// <summary>A ticket on a new file of its own name (names differ by extension, as stored names
		/// are made from the clock and the extension).</summary>
		private tblFileTicket Ticket(string name, string type = "File", bool mask = false, int max = 3, int expiryDays = 1)
		{
			// The source sits in the test folder, outside the store, so a stored copy can be told
			// apart from its source.
			string source = Path.Combine(folder, name);
			File.WriteAllText(source, "content of " + name);
			tblFile file = new tblFile(conn, Inst, Path.Combine(folder, "store"), source, type);
			// The password "secret" and the names "Ann" and "Lee" are what later assertions
			// expect. A negative expiryDays makes a ticket that has already expired.
			return new tblFileTicket(conn, Inst, file, "About " + name, max, DateTime.Now.AddDays(expiryDays), "secret", mask, "Ann", "Lee");
		}

		/// <summary>
		/// Reading a row that is gone throws ApplicationException, so the read is turned into a yes
		/// or no.
		/// </summary>
		private static bool Exists(Action read)
		{
			try { read(); return true; }
			catch (ApplicationException) { return false; }
		}

		[Fact]
		public void TicketOnARealFileIsStoredLinkedAndReadBackById()
		{
			tblFileTicket made = Ticket("report.txt");
			tblFileTicket read = new tblFileTicket(conn, Inst, made.FileTicket_ID);
			tblFile file = new tblFile(conn, Inst, read.File_ID);
			tblFileCourier courier = new tblFileCourier(conn, Inst);

			Assert.Equal("content of report.txt", File.ReadAllText(file.SavedName));
			Assert.StartsWith(Path.Combine(folder, "store"), file.SavedName);
			Assert.Equal("report.txt", file.NameExt);
			// The link is the courier server, then the ticket script, then the ticket's own
			// argument. The next line pins the values the database copy holds.
			Assert.Equal(courier.CourierServer + courier.TicketHolderScript + read.DownloadArg, read.DownloadLink);
			Assert.Equal("http://localhost:8088/FC/TicketHolder.aspx?FT=" + made.DownloadArg, read.DownloadLink);
			FileTicketKey key = new FileTicketKey(read.DownloadArg);
			// The courier part of the key is 0, as this database has no registered FileCourier ID.
			Assert.Equal(0UL, key.fcid);
			Assert.Equal((ulong)made.FileTicket_ID, key.ftid);
			// A new ticket starts READY, with no downloads started and both holder flags false.
			Assert.Equal(new object[] { "About report.txt", 3, "secret", "READY", 0, false, false },
				new object[] { read.Description, read.MaxDownloads, read.DownloadPassword, read.FileTicketState_ID, read.DownloadsStarted, read.FTHolderSign, read.FTHolderPay });
			// Compared at whole seconds through the "s" format, so any sub-second part is ignored.
			Assert.Equal(made.ExpiryDateTime.ToString("s"), read.ExpiryDateTime.ToString("s"));
		}

		[Fact]
		public void StateUpdateExpiresAndMaxesReadyTicketsAndCountsThem()
		{
			// The first call's count is the baseline, so that whatever the copied database already
			// holds is not part of the three expected.
			int before = tblFileTicket.UpdateFileTicketState(conn, Inst);
			tblFileTicket expired = Ticket("old.txt", expiryDays: -1);
			tblFileTicket maxed = Ticket("maxed.dat", max: 1, expiryDays: -1);
			tblFileTicket ready = Ticket("ready.bin");
			// One completed download brings the maxed ticket to its maximum of 1.
			tblFileTicket.IncrementDownloadsCompleted(conn, Inst, maxed.FileTicket_ID);

			// Tickets past their expiry and at their maximum end as MAXSENT: that update runs first.
			Assert.Equal(before + 3, tblFileTicket.UpdateFileTicketState(conn, Inst));
			Assert.Equal("EXPIRED", new tblFileTicket(conn, Inst, expired.FileTicket_ID).FileTicketState_ID);
			Assert.Equal("MAXSENT", new tblFileTicket(conn, Inst, maxed.FileTicket_ID).FileTicketState_ID);
			Assert.Equal("READY", new tblFileTicket(conn, Inst, ready.FileTicket_ID).FileTicketState_ID);
		}

		[Fact]
		public void StatusShowsFileNameByTypeAndMasksPasswords()
		{
			tblFileTicket copied = Ticket("masked.txt", mask: true);
			tblFileTicket live = Ticket("live.dat", type: "Live");

			// Each row of the Status table is found by its ticket ID.
			DataTable status = tblFileTicket.GetAllStatus(conn).Tables["Status"];
			DataRow copiedRow = status.Select("ID = " + copied.FileTicket_ID)[0];
			DataRow liveRow = status.Select("ID = " + live.FileTicket_ID)[0];

			// A masked ticket shows only its file name and asterisks for its password. StateID
			// holds the code and Status the display text.
			Assert.Equal(new object[] { "masked.txt", "******", "READY", "Ready" },
				new[] { copiedRow["File Name"], copiedRow["Password"], copiedRow["StateID"], copiedRow["Status"] });
			// A "Live" file shows its full source path, and an unmasked password shows as typed.
			Assert.Equal(new object[] { Path.Combine(folder, "live.dat"), "secret" }, new[] { liveRow["File Name"], liveRow["Password"] });
		}

		[Fact]
		public void ArchiveWritesInactiveTicketsThenDeletesThemAndTheirFiles()
		{
			tblFileTicket canceled = Ticket("gone.txt");
			tblFileTicket ready = Ticket("kept.dat");
			// The setter writes the new state through to the database, which is what the archive
			// reads.
			canceled.FileTicketState_ID = "CANCELED";
			// The stored path is taken now because the archive deletes the row that holds it.
			string stored = new tblFile(conn, Inst, canceled.File_ID).SavedName;
			string archive = Path.Combine(folder, "archive.csv");

			tblFileTicket.ArchiveInactiveFileTickets(conn, Inst, archive);

			string[] lines = File.ReadAllLines(archive);
			// Only the canceled ticket is inactive; the READY one is neither archived nor deleted.
			Assert.Single(lines);
			Assert.StartsWith(canceled.FileTicket_ID + ",About gone.txt,gone.txt,", lines[0]);
			// Max downloads 3, then two zero counters, the names, the link and the state's display
			// text.
			Assert.EndsWith(",3,0,0,Ann,Lee," + canceled.DownloadLink + ",Canceled", lines[0]);
			Assert.False(Exists(() => new tblFileTicket(conn, Inst, canceled.FileTicket_ID)));
			Assert.False(Exists(() => new tblFile(conn, Inst, canceled.File_ID)));
			Assert.False(File.Exists(stored));
			// The kept ticket's stored copy is still on disk.
			Assert.True(File.Exists(new tblFile(conn, Inst, new tblFileTicket(conn, Inst, ready.FileTicket_ID).File_ID).SavedName));
		}

		[Fact]
		public void DeleteByIdWaitsForDownloadsAndDeleteByLinkRemovesTicketAndFile()
		{
			tblFileTicket ticket = Ticket("sent.txt");
			string stored = new tblFile(conn, Inst, ticket.File_ID).SavedName;
			// A download row on the ticket. By ID, deletion is then refused; by link, it still
			// goes ahead.
			new tblDownload(conn, Inst, ticket.FileTicket_ID, 7);

			Assert.Throws<ApplicationException>(() => tblFileTicket.DeleteFileTicket(conn, Inst, ticket.FileTicket_ID));
			tblFileTicket.DeleteFileTicket(conn, Inst, ticket.DownloadLink);

			Assert.False(Exists(() => new tblFileTicket(conn, Inst, ticket.FileTicket_ID)));
			Assert.False(File.Exists(stored));
		}

		[Fact]
		public void DeleteFileRemovesTheStoredCopyButNeverTheSourceOfALiveFile()
		{
			// Both files come from tickets, but only "copied" has a stored copy in the store
			// folder.
			tblFile copied = new tblFile(conn, Inst, Ticket("copied.txt").File_ID);
			tblFile live = new tblFile(conn, Inst, Ticket("live.txt", type: "Live").File_ID);

			tblFile.DeleteFile(conn, Inst, copied.File_ID);
			tblFile.DeleteFile(conn, Inst, live.File_ID);

			Assert.False(File.Exists(copied.SavedName));
			// For a "Live" file the source is the only copy and stays, though its row is deleted.
			Assert.True(File.Exists(Path.Combine(folder, "live.txt")));
			Assert.False(Exists(() => new tblFile(conn, Inst, live.File_ID)));
		}

		[Fact]
		public void DownloadsMadeInTheSameSecondEachGetTheirOwnRow()
		{
			// Made back to back, within the same second, yet each gets its own ID.
			tblDownload first = new tblDownload(conn, Inst, 11, 7);
			tblDownload second = new tblDownload(conn, Inst, 12, 7);

			Assert.NotEqual(first.Download_ID, second.Download_ID);
			Assert.Equal(new[] {11, 12}, new[] {new tblDownload(conn, Inst, first.Download_ID).FileTicket_ID, new tblDownload(conn, Inst, second.Download_ID).FileTicket_ID});
		}

		[Fact]
		public void CountersIncrementInTheDatabase()
		{
			tblFileTicket ticket = Ticket("count.txt");
			// The instance and static forms both count, so DownloadsStarted ends at 2.
			ticket.IncrementDownloadsStarted(conn, Inst);
			tblFileTicket.IncrementDownloadsStarted(conn, Inst, ticket.FileTicket_ID);
			ticket.IncrementDownloadsCompleted(conn, Inst);
			ticket.IncrementInvalidPwdCount(conn, Inst);

			tblFileTicket read = new tblFileTicket(conn, Inst, ticket.FileTicket_ID);
			Assert.Equal(new[] { 2, 1, 1 }, new[] { read.DownloadsStarted, read.DownloadsCompleted, read.InvalidPwdCount });
		}

		[Fact]
		public void SettingsWriteThroughAndTooLongFirstNameIsRefused()
		{
			// Each setter writes at once; a new tblUserPref reads the values back.
			tblUserPref pref = new tblUserPref(conn, Inst);
			pref.FileStorageDir = folder;
			pref.FirstName = "Ann";
			pref.MaxSimDownloads = 3;
			pref.W_MaskPassword = true;
			pref.MenuText = "News";
			pref.MenuURL = "http://localhost:8088/news?id=!FILECOURIER_ID!";
			DateTime next = new DateTime(2031, 5, 6, 7, 8, 9);
			// The client change time lives on tblFileCourier, not on the user preferences.
			new tblFileCourier(conn, Inst).ChangeClientDateTime = next;

			// 33 characters are refused with ApplicationException, and "Ann" stays stored.
			Assert.Throws<ApplicationException>(() => pref.FirstName = new string('x', 33));
			tblUserPref read = new tblUserPref(conn, Inst);
			Assert.Equal(new object[] { folder, "Ann", 3, true, "News", "http://localhost:8088/news?id=!FILECOURIER_ID!" },
				new object[] { read.FileStorageDir, read.FirstName, read.MaxSimDownloads, read.W_MaskPassword, read.MenuText, read.MenuURL });
			// The static reader returns the same value as the property.
			Assert.Equal(3, tblUserPref.GetMaxSimDownloads(conn, Inst));
			Assert.Equal(next, new tblFileCourier(conn, Inst).ChangeClientDateTime);
		}

		[Fact]
		public void ApplicationInstanceRowIsReusedUntilDisposeRemovesIt()
		{
			// A second object for the same application name gets the same row until Dispose
			// deletes it.
			tblApplInstance first = new tblApplInstance(conn, "FCAdmin");
			Assert.Equal(first.ApplicationInstanceID, new tblApplInstance(conn, "FCAdmin").ApplicationInstanceID);
			first.Dispose();
			Assert.NotEqual(first.ApplicationInstanceID, new tblApplInstance(conn, "FCAdmin").ApplicationInstanceID);
		}

		[Fact]
		public void MissingDatabaseFileIsReportedAsFileNotFound()
		{
			// Same connection string with a database file name that does not exist.
			string missing = conn.Replace("CFC.mdb", "none.mdb");
			// Each class reports a missing file as FileNotFoundException rather than a database
			// error.
			Assert.Throws<FileNotFoundException>(() => new tblApplInstance(missing, "FCAdmin"));
			Assert.Throws<FileNotFoundException>(() => new tblUserPref(missing, Inst));
			Assert.Throws<FileNotFoundException>(() => new tblFileCourier(missing, Inst));
		}
	}
}
