/*
 * These tests exercise the FileTicket status window, the activity window and the configuration
 * window by calling their handlers through the Handlers helpers Click and Field. Each test runs
 * inside a BehindLicence fixture, which supplies the connection, the tickets and the courier.
 * Message boxes raised by a handler are answered by Answer from a pool thread. Answer must
 * therefore start before the Click that raises the box, because the test thread waits inside Click
 * while the box is open. Select moves the grid's current row to a ticket, which is the row the
 * tools menu and the Cancel and Unlock handlers act on.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using FendaLix.AccessDB;
using Xunit;

using static FileCourier.Tests.Handlers;

namespace FileCourier.Tests
{
	/// <summary>
	/// FileCourier's tray windows behind the licence check, driven through their own handlers:
	/// the FileTicket status window, the activity window, the configuration window.
	/// </summary>
	public class StatusWindowTests
	{
		/// <summary>Answers each message box the window shows, in order; the result is their captions.</summary>
		internal static Task<string[]> Answer(params DialogResult[] answers)
		{
			// The polling runs on a pool thread because the test thread is held by the modal box.
			// It tries 300 rounds of 100 ms, about 30 seconds, and then returns the captions it
			// has, so a box that never opened shows up as a shorter array in the assertion instead
			// of a hang.
			return Task.Run(() =>
			{
				// The number of captions so far picks the next answer. With Answer(Yes, OK), the
				// first box gets answers[0] and the second gets answers[1].
				ArrayList captions = new ArrayList();
				// A box stays Visible in OpenForms until its close is processed, so without this
				// list the same box would be counted and answered again on the next round.
				ArrayList answered = new ArrayList();
				for (int i = 0; i < 300 && captions.Count < answers.Length; i++)
				{
					// OpenForms is copied first because forms open and close on the UI thread
					// while this loop walks the collection.
					foreach (Form box in new ArrayList(Application.OpenForms))
						if (box.GetType().Name == "MessageBoxForm" && box.Visible && !answered.Contains(box))
						{
							// The answer is read into a local before the delegate captures it, so
							// the delegate keeps this box's answer even after captions grows.
							DialogResult answer = answers[captions.Count];
							answered.Add(box);
							captions.Add(box.Text);
							// Setting DialogResult on a modal form closes it, and it is done on
							// the box's own thread. BeginInvoke does not wait, so polling for the
							// next box goes on.
							box.BeginInvoke(new MethodInvoker(delegate { box.DialogResult = answer; }));
						}
					Thread.Sleep(100);
				}
				return (string[])captions.ToArray(typeof(string));
			});
		}

		/// <summary>
		/// Application.DoEvents lets the window's load work run, so the grid is already bound when
		/// a test reads it.
		/// </summary>
		private static FrmFTStatus OpenStatus()
		{
			FrmFTStatus status = new FrmFTStatus();
			status.Show();
			Application.DoEvents();
			return status;
		}

		private static DataTable Grid(FrmFTStatus status)
		{
			// The cast assumes the grid is bound straight to a DataTable.
			return (DataTable)Field<DataGrid>(status, "dgFTStatus").DataSource;
		}

		/// <summary>Makes the ticket's row the grid's current row, as a click on it would.</summary>
		private static DataRow Select(FrmFTStatus status, tblFileTicket ticket)
		{
			DataGrid grid = Field<DataGrid>(status, "dgFTStatus");
			// This is the binding manager for the same DataSource and DataMember pair the grid
			// uses, so setting Position moves the grid's own current row.
			BindingManagerBase rows = status.BindingContext[grid.DataSource, grid.DataMember];
			// The loop steps through the positions from 0 and compares IDs as strings, so the
			// column's type need not match FileTicket_ID. It stops on the first match and leaves
			// Position there.
			for (int i = 0; i < rows.Count; i++)
			{
				rows.Position = i;
				if (((DataRowView)rows.Current).Row["ID"].ToString() == ticket.FileTicket_ID.ToString())
					return ((DataRowView)rows.Current).Row;
			}
			// When no row matches, Position is left on the last row.
			return null;
		}

		[Fact]
		public void StatusWindowShowsEveryTicketWithItsStateAndOffersTheToolsThatFitTheCurrentOne()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				// Opened on no tickets, the window takes the focus; Refresh then brings in the new ones.
				FrmFTStatus status = OpenStatus();
				Assert.Equal(0, Grid(status).Rows.Count);
				// With no ticket, View has no file to open and does nothing.
				Click(status, "mnuFTStatus_View_Click");
				// All four tickets are made after the window opened. The masked ticket's
				// PasswordMask makes the grid show asterisks in place of its password.
				tblFileTicket masked = fc.NewTicket(new byte[10], "secret", 3, DateTime.Now.AddDays(1));
				masked.PasswordMask = true;
				tblFileTicket plain = fc.NewTicket(new byte[10], "open", 3, DateTime.Now.AddDays(1));
				// The expiry is a day in the past, and the grid shows this ticket as EXPIRED
				// although its state was never set.
				tblFileTicket expired = fc.NewTicket(new byte[10], "", 3, DateTime.Now.AddDays(-1));
				tblFileTicket locked = fc.NewTicket(new byte[10], "", 3, DateTime.Now.AddDays(1));
				locked.FileTicketState_ID = "PWLOCKED";
				try
				{
					Click(status, "mnuFTStatus_Refresh_Click");
					Assert.Equal(4, Grid(status).Rows.Count);
					// Select is called once for each field. Each call returns the position to the
					// masked row, so both values come from the same row.
					Assert.Equal(new object[] {"******", "READY"}, new object[] {Select(status, masked)["Password"], Select(status, masked)["StateID"]});
					Assert.Equal("open", Select(status, plain)["Password"]);
					Assert.Equal("EXPIRED", Select(status, expired)["StateID"]);

					// The Tools popup handler reads the current row. For a PWLOCKED ticket, Cancel
					// and Send are off and Unlock and Archive are on; for a READY ticket, the
					// reverse holds for the first three.
					Select(status, locked);
					Click(status, "mnuFTStatus_Tools_Popup");
					Assert.Equal(new bool[] {false, false, true, true}, new bool[] {Field<MenuItem>(status, "mnuFTStatus_Cancel").Enabled, Field<MenuItem>(status, "mnuFTStatus_Send").Enabled,
						Field<MenuItem>(status, "mnuFTStatus_Unlock").Enabled, Field<MenuItem>(status, "mnuFTStatus_Archive").Enabled});
					Select(status, plain);
					Click(status, "mnuFTStatus_Tools_Popup");
					Assert.Equal(new bool[] {true, true, false}, new bool[] {Field<MenuItem>(status, "mnuFTStatus_Cancel").Enabled, Field<MenuItem>(status, "mnuFTStatus_Send").Enabled,
						Field<MenuItem>(status, "mnuFTStatus_Unlock").Enabled});
				}
				finally
				{
					// The window is disposed in a finally, so a failed assertion does not leave a
					// form open for the next test.
					status.Dispose();
				}
			}
		}

		[Fact]
		public void AfterAReloadTheEditBoxShowsTheIdOfTheRowItIsOn()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				// Both tickets exist before the window opens, so the grid holds two rows on its
				// first load.
				tblFileTicket one = fc.NewTicket(new byte[10], "", 3, DateTime.Now.AddDays(1));
				tblFileTicket two = fc.NewTicket(new byte[10], "", 3, DateTime.Now.AddDays(1));
				FrmFTStatus status = OpenStatus();
				try
				{
					// The ticket on the first row, where the grid's edit box opens, goes away.
					tblFileTicket gone = Grid(status).Rows[0]["ID"].ToString() == one.FileTicket_ID.ToString() ? one : two;
					// The ticket is removed from the database behind the window's back, so only
					// Refresh can bring the change in.
					tblFileTicket.DeleteFileTicket(fc.Conn, fc.Inst, gone.DownloadLink);
					Click(status, "mnuFTStatus_Refresh_Click");
					Application.DoEvents();

					// The visible TextBoxes among the grid's child controls are its edit box.
					// Exactly one must be visible, and it must show the remaining ticket's ID, not
					// the ID of the deleted one.
					ArrayList shown = new ArrayList();
					foreach (Control box in Field<DataGrid>(status, "dgFTStatus").Controls)
						if (box is TextBox && box.Visible)
							shown.Add(box.Text);
					Assert.Equal(new object[] {(gone == one ? two : one).FileTicket_ID.ToString()}, shown.ToArray());
				}
				finally
				{
					status.Dispose();
				}
			}
		}

		[Fact]
		public void CancelDropsTheCouriersCopyAndUnlockReadiesALockedTicket()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				// The ready ticket gets a queued cache request on a paid account, and serving is
				// started. The wait then lasts until the courier holds its copy, so Cancel has a
				// cached copy to drop.
				tblFileTicket ready = fc.NewTicket(new byte[5000], "", 3, DateTime.Now.AddDays(1));
				tblFileTicket locked = fc.NewTicket(new byte[10], "pw", 3, DateTime.Now.AddDays(1));
				locked.FileTicketState_ID = "PWLOCKED";
				// The count is six so that Unlock is seen resetting it to 0.
				locked.InvalidPwdCount = 6;
				tblFileTicket expired = fc.NewTicket(new byte[10], "", 3, DateTime.Now.AddDays(-1));
				fc.Courier.MarkPaid(0);
				fc.Courier.QueueCacheRequest(0, ready.FileTicket_ID);
				fc.Listen();
				Assert.True(BehindLicence.WaitFor(() => fc.Courier.CachedFile(0, ready.FileTicket_ID) != null, 20));
				FrmFTStatus status = OpenStatus();
				try
				{
					Select(status, ready);
					// The answering task starts first, because Click does not return until the
					// confirmation box is closed.
					Task<string[]> asked = Answer(DialogResult.Yes);
					Click(status, "mnuFTStatus_Cancel_Click");
					Assert.Equal(new string[] {"FileCourier - Cancel FileTicket"}, asked.Result);
					// Reload reads the ticket back from the database, so this checks the stored
					// state and not the grid.
					Assert.Equal("CANCELED", fc.Reload(ready).FileTicketState_ID);
					Assert.Null(fc.Courier.CachedFile(0, ready.FileTicket_ID));

					Select(status, locked);
					asked = Answer(DialogResult.Yes);
					Click(status, "mnuFTStatus_Unlock_Click");
					Assert.Equal(new string[] {"FileCourier - Unlock FileTicket"}, asked.Result);
					Assert.Equal(new object[] {"READY", 0}, new object[] {fc.Reload(locked).FileTicketState_ID, fc.Reload(locked).InvalidPwdCount});
					// The grid's own row shows READY after Unlock, without a Refresh.
					Assert.Equal("READY", Select(status, locked)["StateID"]);

					// A selection in which no ticket is READY cancels none.
					Select(status, expired);
					DataGrid grid = Field<DataGrid>(status, "dgFTStatus");
					// Cancel works over the grid's selected rows, so the expired row is marked as
					// selected. The box is still shown and answered, yet the ticket keeps EXPIRED.
					grid.Select(status.BindingContext[grid.DataSource, grid.DataMember].Position);
					asked = Answer(DialogResult.Yes);
					Click(status, "mnuFTStatus_Cancel_Click");
					Assert.Equal(new string[] {"FileCourier - Cancel FileTicket"}, asked.Result);
					Assert.Equal("EXPIRED", fc.Reload(expired).FileTicketState_ID);
				}
				finally
				{
					status.Dispose();
				}
			}
		}

		[Fact]
		public void CleanupWritesTheReportAndRemovesTheInactiveTicketsAndTheirFiles()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				tblFileTicket ready = fc.NewTicket(new byte[10], "", 3, DateTime.Now.AddDays(1));
				tblFileTicket canceled = fc.NewTicket(new byte[10], "", 3, DateTime.Now.AddDays(1));
				canceled.FileTicketState_ID = "CANCELED";
				// The stored file's name is read before Cleanup removes the record.
				string stored = new tblFile(fc.Conn, fc.Inst, canceled.File_ID).SavedName;
				string report = Path.Combine(Path.GetTempPath(), "fc-report-" + Guid.NewGuid().ToString("N") + ".csv");
				FrmFTStatus status = OpenStatus();
				try
				{
					// The report's name goes into the save dialog as a user types it, then Save.
					Task<string[]> asked = Answer(DialogResult.Yes);
					// The task polls for a visible form that is neither the status window nor a
					// message box, which is the save dialog. It fills the dialog through Invoke on
					// the dialog's own thread.
					Task saved = Task.Run(() =>
					{
						for (int i = 0; i < 300; i++)
						{
							foreach (Form dialog in new ArrayList(Application.OpenForms))
								if (dialog is FrmFTStatus == false && dialog.GetType().Name != "MessageBoxForm" && dialog.Visible)
								{
									dialog.Invoke(new MethodInvoker(delegate { SaveAs(dialog, report); }));
									return;
								}
							Thread.Sleep(100);
						}
					});
					// The closing box is answered only after the dialog is done. The order the
					// handler shows them in is: confirmation, save dialog, completion notice.
					Task<string[]> done = Task.Run(() => { saved.Wait(); return Answer(DialogResult.OK).Result; });
					Click(status, "mnuFTStatus_Archive_Click");

					Assert.Equal(new string[] {"FileCourier - Cleanup expired FileTickets"}, asked.Result);
					Assert.Equal(new string[] {"FileCourier FileTicket Cleanup"}, done.Result);
					// The report holds a single line, for the canceled ticket only.
					Assert.StartsWith(canceled.FileTicket_ID + ",Quarterly report,", Assert.Single(File.ReadAllLines(report)));
					// Only the ready ticket is left in the grid.
					Assert.Equal(ready.FileTicket_ID.ToString(), Assert.Single(Grid(status).Select()).ItemArray[0].ToString());
					// The saved name uses backslashes, which are turned into '/' before checking
					// that the file is gone.
					Assert.False(File.Exists(stored.Replace('\\', '/')));
				}
				finally
				{
					status.Dispose();
					// The report file is deleted in the finally, so no file is left in the temp
					// folder.
					File.Delete(report);
				}
			}
		}

		/// <summary>Types the path into the save dialog's file name box and clicks Save.</summary>
		private static void SaveAs(Control dialog, string path)
		{
			// The list grows while it is walked: each visited control's children are appended and
			// visited in turn. This reaches every nested control breadth first.
			ArrayList controls = new ArrayList(dialog.Controls);
			for (int i = 0; i < controls.Count; i++)
				controls.AddRange(((Control)controls[i]).Controls);
			// The file-name box is found as the ComboBox still holding the default name.
			foreach (Control control in controls)
				if (control is ComboBox && control.Text == "FileTicketArchive.csv")
					control.Text = path;
			// The '&' is stripped because a mnemonic marker may sit in the button's text.
			foreach (Control control in controls)
				if (control is Button && control.Text.Replace("&", "") == "Save")
					((Button)control).PerformClick();
		}

		[Fact]
		public void ActivityWindowFollowsTheTransfersOfTheActivitySet()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				// The window reads the activity set through its caller, the tray form, which stays unbuilt here.
				FrmFCActivity tray = (FrmFCActivity)FormatterServices.GetUninitializedObject(typeof(FrmFCActivity));
				// The finalizer is suppressed because the object was never constructed, and a
				// finalizer run on it could act on fields that were never set.
				GC.SuppressFinalize(tray);
				FrmActivity window = new FrmActivity(tray);
				window.Show();
				try
				{
					// This joins each row's Description and Status with '|', so the whole grid can
					// be compared as one string.
					Func<string> shown = () => String.Join("|", Array.ConvertAll(((DataTable)Field<DataGrid>(window, "dgActivity").DataSource).Select(), row => row["Description"] + " " + row["Status"]));
					// An empty activity set shows a single "<idle> -" row.
					Assert.Equal("<idle> -", shown());

					// The transfer threads change the set; the window follows each change.
					Thread transfer = new Thread(() =>
					{
						FrmFCActivity.ActivityAdd(null, "g1", "11", "a.bin", "First", "ann@example.com");
						FrmFCActivity.ActivityAdd(null, "g2", "12", "b.bin", "Second", "bob@example.com");
						FrmFCActivity.ActivityAdd(null, "g3", "11", "a.bin", "First", "cy@example.com");
					});
					transfer.Start();
					transfer.Join();
					Assert.True(BehindLicence.WaitFor(() => shown() == "First 1%|Second 1%|First 1%", 10), shown());
					// A progress of 42.4 is shown as "42%".
					transfer = new Thread(() => FrmFCActivity.ActivityUpdate("g2", 42.4m));
					transfer.Start();
					transfer.Join();
					Assert.True(BehindLicence.WaitFor(() => shown() == "First 1%|Second 42%|First 1%", 10), shown());
					// Only the rows added with "11" as their second argument, g1 and g3, are
					// returned.
					Assert.Equal(new object[] {"g1", "g3"}, Array.ConvertAll(FrmFCActivity.GetActiveDownloads("11").Tables["Activity"].Select(), row => row["GUID"]));

					transfer = new Thread(() => { FrmFCActivity.ActivityRemove("g1", false); FrmFCActivity.ActivityRemove("g2", false); FrmFCActivity.ActivityRemove("g3", false); });
					transfer.Start();
					transfer.Join();
					Assert.True(BehindLicence.WaitFor(() => shown() == "<idle> -", 10), shown());
					Assert.Equal(0, FrmFCActivity.GetCountActiveDownloads());
				}
				finally
				{
					window.Dispose();
				}
			}
		}

		[Fact]
		public void ConfigurationSavesANewMaximumAndRefusesAMissingFolder()
		{
			using (BehindLicence fc = new BehindLicence())
			{
				// The folder exists and is stored before the window opens, so the window loads it
				// into txtStorageDir.
				string folder = Path.Combine(Path.GetTempPath(), "fc-att-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(folder);
				new tblUserPref(fc.Conn, fc.Inst).FileStorageDir = folder;
				FrmConfig config = new FrmConfig(null);
				config.Show();
				try
				{
					Assert.Equal(folder, Field<TextBox>(config, "txtStorageDir").Text);
					Field<NumericUpDown>(config, "nudMaxSim").Value = 3;
					Field<TextBox>(config, "txtStorageDir").Text = folder + "-missing";
					Task<string[]> asked = Answer(DialogResult.OK);
					Click(config, "cmdOK_Click");
					// A missing folder raises an error box, and the window stays open. Neither the
					// folder nor the maximum is saved, so the stored maximum is still 8.
					Assert.Equal(new string[] {"FileCourier - Configuration Error"}, asked.Result);
					Assert.True(config.Visible);
					Assert.Equal(new object[] {folder, 8}, new object[] {new tblUserPref(fc.Conn, fc.Inst).FileStorageDir, new tblUserPref(fc.Conn, fc.Inst).MaxSimDownloads});

					Field<TextBox>(config, "txtStorageDir").Text = folder;
					Field<TextBox>(config, "txtFirstName").Text = "Ann";
					// With a folder that exists, OK hides the window. It saves the maximum of 3
					// and writes the first name to both FirstName and W_FirstName.
					Click(config, "cmdOK_Click");
					Assert.False(config.Visible);
					tblUserPref saved = new tblUserPref(fc.Conn, fc.Inst);
					Assert.Equal(new object[] {3, "Ann", "Ann"}, new object[] {saved.MaxSimDownloads, saved.FirstName, saved.W_FirstName});
				}
				finally
				{
					config.Dispose();
				}
			}
		}

		[Fact]
		public void UpdateConfigChangesOneSettingAndKeepsTheOthers()
		{
			// UpdateConfig rewrites the configuration file, so its text is saved here and written
			// back in the finally for the later tests.
			string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			string before = File.ReadAllText(file);
			try
			{
				FrmConfig.UpdateConfig("Lanvitra.LicenseService", "http://localhost:18091/licence");
				XmlDocument doc = new XmlDocument();
				doc.Load(file);
				// Only LicenseService takes the new value, and CourierService keeps its own.
				Assert.Equal(new string[] {"http://localhost:18090/FC/D/CourierService.asmx", "http://localhost:18091/licence"},
					new string[] {doc.SelectSingleNode("//add[@key='Lanvitra.CourierService']/@value").Value, doc.SelectSingleNode("//add[@key='Lanvitra.LicenseService']/@value").Value});
			}
			finally
			{
				File.WriteAllText(file, before);
			}
		}
	}
}
