using System;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FendaLix.AccessDB;
using Services;
using Xunit;

using static FileCourier.Tests.Handlers;

namespace FileCourier.Tests
{
	/// <summary>FileCourier's start: the machine ID and the setup wizard against the refusing licence stand-in.</summary>
	public class SetupTests
	{
		[Fact]
		public void RegistrationIsRefusedAndTheWizardSaysSo()
		{
			string conn = TestDatabase.BesideExecutable();
			CourierServer services = new CourierServer(18090);
			services.Start();
			try
			{
				FTDataBase db = new FTDataBase();
				FrmInstall form = new FrmInstall(ref db);
				form.Show();
				// Showing the wizard already stores a default attachment folder.
				Assert.EndsWith("FileTicketAttachments\\", new tblUserPref(conn, db.ThisAppInstance.ApplicationInstanceID).FileStorageDir);

				Click(form, "cmdNext_Click");
				Field<TextBox>(form, "txtFirstName").Text = "Ann";
				Field<TextBox>(form, "txtLastName").Text = "Lee";
				Click(form, "cmdNext_Click");
				Field<TextBox>(form, "txtEmail").Text = "ann@example.com";
				Field<TextBox>(form, "txtPassword").Text = "secret";
				// Differs from the password on purpose.
				Field<TextBox>(form, "txtConfirmPassword").Text = "secret!";
				Field<TextBox>(form, "txtReminder").Text = "pet";
				// Passwords that differ are cleared, and Next waits for them again.
				Task<string[]> asked = StatusWindowTests.Answer(DialogResult.OK);
				Click(form, "cmdNext_Click");
				Assert.Equal(new string[] {"Password Confirmation"}, asked.Result);
				// Next stays disabled until both password boxes are filled again.
				Assert.False(Field<Button>(form, "cmdNext").Enabled);
				Field<TextBox>(form, "txtConfirmPassword").Text = "secret";
				Field<TextBox>(form, "txtPassword").Text = "secret";
				Click(form, "cmdNext_Click");
				// The summary page repeats the details entered.
				Assert.Equal("Ann", Field<TextBox>(form, "txtDFirstName").Text);
				Click(form, "cmdNext_Click");

				Label title = Field<Label>(form, "lbl5Title");
				// Registration runs on a worker thread; WaitFor pumps messages for up to 60
				// seconds until the failure title shows.
				Assert.True(BehindLicence.WaitFor(() => title.Text == "Setup Failed!", 60));
				Assert.Equal("* Account registration failed.  Please try again later", Field<Label>(form, "lbl5a").Text);
				Assert.Equal("Close", Field<Button>(form, "cmdEnter").Tag);
				// Nothing is written to the config when registration fails.
				Assert.Null(ConfigurationSettings.AppSettings["HAVEREGISTERED"]);
				// The FileCourier ID stays the unregistered 0.
				Assert.Equal(0, db.GetFileCourierID());
				form.Close();
			}
			finally
			{
				services.Stop();
			}
		}

		[Fact]
		public void EnterpriseSetupWithAServerAddressThatIsNoAddressSaysSoAndRegistersNothing()
		{
			TestDatabase.BesideExecutable();
			string config = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			// Saved so the finally block can restore the config exactly.
			string before = File.ReadAllText(config);
			FrmConfig.UpdateConfig("Lanvitra.EnterpriseInstall", "true");
			// Reloaded so AppSettings sees the new value.
			TestDatabase.ReloadSettings();
			try
			{
				FTDataBase db = new FTDataBase();
				FrmInstall form = new FrmInstall(ref db);
				form.Show();
				Click(form, "cmdNext_Click");
				Field<TextBox>(form, "txtFirstName").Text = "Ann";
				Field<TextBox>(form, "txtLastName").Text = "Lee";
				// Not a well-formed URI.
				Field<TextBox>(form, "txtCorpURL").Text = "our server";
				Click(form, "cmdNext_Click");
				Field<TextBox>(form, "txtEmail").Text = "ann@example.com";
				Field<TextBox>(form, "txtConfirmPassword").Text = "secret";
				Field<TextBox>(form, "txtPassword").Text = "secret";
				Field<TextBox>(form, "txtReminder").Text = "pet";
				Click(form, "cmdNext_Click");
				Click(form, "cmdNext_Click");

				// The failure shows at once, with no wait.
				Assert.Equal("Setup Failed!", Field<Label>(form, "lbl5Title").Text);
				Assert.Equal("License Server URI is not formatted correctly.  Please reinstall FileCourier.", Field<Label>(form, "lbl5c").Text);
				// No worker thread was started, so nothing was sent for registration.
				Assert.Null(Field<Thread>(form, "m_WorkerThread"));
				form.Close();
			}
			finally
			{
				File.WriteAllText(config, before);
				TestDatabase.ReloadSettings();
			}
		}

		[Fact]
		public void EmailAddressesAreCheckedForTheirForm()
		{
			// When the second argument is true, a single-label domain such as localhost is
			// refused; when it is false, it is allowed.
			Assert.True(EmailSyntaxValidator.Valid("ann.lee@mail.example.com", true));
			Assert.False(EmailSyntaxValidator.Valid("ann.lee", true));
			Assert.False(EmailSyntaxValidator.Valid("ann@localhost", true));
			Assert.True(EmailSyntaxValidator.Valid("ann@localhost", false));
			// Spaces and angle brackets in the local part are refused.
			Assert.False(EmailSyntaxValidator.Valid("ann lee@example.com", true));
			Assert.False(EmailSyntaxValidator.Valid("<ann>@example.com", true));
		}

		[Fact]
		public void IssuerIdIsValidOnlyForThisMachine()
		{
			macInfo info = new macInfo();
			// Six lowercase hex pairs joined by colons.
			Assert.Matches(new Regex("^([0-9a-f]{2}:){5}[0-9a-f]{2}$"), macInfo.m_Mac);
			Assert.True(macInfo.GetMACAddress() > 0);
			Assert.True(info.ValidateIssuerID(info.GenerateNewIssuerID()));
			// 0 is never a valid issuer ID here.
			Assert.False(info.ValidateIssuerID(0));
		}
	}
}
