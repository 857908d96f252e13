using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FendaLix.AccessDB;
using FileTicket_Wizard;
using Xunit;

using static FileCourier.Tests.Handlers;

namespace FileCourier.Tests
{
	/// <summary>
	/// The FileTicket Wizard driven through FrmFileTicket itself: loaded with a file argument,
	/// fields filled, stepped with its own Next handler, its worker thread waited for.
	/// </summary>
	public class FileTicketWizardTests
	{
		private static string NewFile(string text)
		{
			string folder = Path.Combine(Path.GetTempPath(), "ftw-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "plan.txt"), text);
			return Path.Combine(folder, "plan.txt");
		}

		/// <summary>
		/// Clicks Next until the wait page starts the worker, then pumps messages until the worker
		/// has moved the wizard on. A message box the wizard shows meanwhile is closed as its OK
		/// would; the caption of the last one is returned (null when none was shown).
		/// </summary>
		private static string NextToTheEnd(FrmFileTicket wizard)
		{
			for (int i = 0; i < 12 && Field<Thread>(wizard, "m_WorkerThread") == null; i++)
				Click(wizard, "cmdNext_Click");

			string caption = null;
			ArrayList closed = new ArrayList();
			DateTime end = DateTime.Now.AddSeconds(60);
			Thread loader;
			while ((Field<Thread>(wizard, "m_WorkerThread").IsAlive || ((loader = Field<Thread>(wizard, "prevBPanelThread")) != null && loader.IsAlive)) && DateTime.Now < end)
			{
				Application.DoEvents();
				foreach (Form box in new ArrayList(Application.OpenForms))
					if (box != wizard && !closed.Contains(box))
					{
						closed.Add(box);
						caption = box.Text;
						box.BeginInvoke(new MethodInvoker(box.Close));
					}
				Thread.Sleep(20);
			}
			Application.DoEvents();
			return caption;
		}

		[Fact]
		public void WizardMakesTheTicketWithTheGivenOptionsAndSendsItsLink()
		{
			string conn = TestDatabase.BesideExecutable();
			string file = NewFile("the plan");
			// FileCourier's setup stores the attachment folder; here it is the file's own folder.
			using (tblApplInstance courier = new tblApplInstance(conn, "FCAdmin"))
				new tblUserPref(conn, courier.ApplicationInstanceID).FileStorageDir = Path.GetDirectoryName(file);
			string outbox = Path.Combine(Path.GetDirectoryName(file), "outbox");
			Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
			DateTime expiry = DateTime.Today.AddDays(30).AddHours(18);

			FrmFileTicket wizard = new FrmFileTicket(new string[] { file });
			try
			{
				wizard.Show();
				Field<TextBox>(wizard, "txtDescription").Text = "Plan for May";
				Field<RadioButton>(wizard, "rbAdvanced").Checked = true;
				Field<NumericUpDown>(wizard, "nudMaxDownloads").Value = 7;
				Field<DateTimePicker>(wizard, "dtpExpDate").Value = expiry;
				Field<DateTimePicker>(wizard, "dtpExpTime").Value = expiry;

				Assert.Null(NextToTheEnd(wizard));
				Assert.True(Field<Panel>(wizard, "panel10").Visible);
				tblFileTicket row = new tblFileTicket(conn, 1, Field<tblFileTicket>(wizard, "myFileTicket").FileTicket_ID);
				Assert.Equal(new object[] { "Plan for May", 7, expiry }, new object[] { row.Description, row.MaxDownloads, row.ExpiryDateTime });

				Click(wizard, "cmdSend_Click");
				Assert.Contains(row.DownloadLink, File.ReadAllText(Assert.Single(Directory.GetFiles(outbox))));
			}
			finally
			{
				wizard.Dispose();
				Environment.SetEnvironmentVariable("MAPI_OUTBOX", null);
				// EasyMAPI writes the attachment under its file name in the working folder.
				File.Delete("FileTicket.htm");
			}
		}

		[Fact]
		public void WithoutTheAttachmentFolderTheWizardEndsOnItsErrorPageAndMakesNoTicket()
		{
			string conn = TestDatabase.BesideExecutable();
			FrmFileTicket wizard = new FrmFileTicket(new string[] { NewFile("the plan") });
			try
			{
				wizard.Show();
				Field<TextBox>(wizard, "txtDescription").Text = "Plan for May";
				Field<RadioButton>(wizard, "rbDefault").Checked = true;

				Assert.Equal("FileTicket Wizard - Attachment dir not set.", NextToTheEnd(wizard));
				Assert.True(Field<Panel>(wizard, "panel100").Visible);
				Assert.Equal("Did not complete FileCourier Setup before running FileTicket Wizard", Field<Label>(wizard, "lblErrorText").Text);
				Assert.Equal(0, tblFileTicket.GetAllStatus(conn).Tables[0].Rows.Count);
			}
			finally
			{
				wizard.Dispose();
			}
		}
	}
}
