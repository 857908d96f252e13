/*
 * Tests the shared helpers. Ticket keys round-trip both IDs, and the ciphers and packing give back
 * what they were given. Log lines are read from the files in TestLogs, and error lines are also
 * mailed. Emails are found on the message queue by their unique address, and the price rule is
 * checked with worked sizes.
 */
using System;
using System.IO;
using System.Linq;
using System.Messaging;
using Common;
using Xunit;

namespace FileCourier.Tests
{
	public class CommonTests
	{
		[Fact]
		public void FileTicketKeyGivesBothIdsBack()
		{
			// Courier ID and ticket ID go in; KeyString carries both back out.
			FileTicketKey made = new FileTicketKey(0x0ABC001122334455UL, 1234567UL);
			Assert.True(made.valid);

			FileTicketKey read = new FileTicketKey(made.KeyString);
			Assert.True(read.valid);
			Assert.Equal(0x0ABC001122334455UL, read.fcid);
			Assert.Equal(1234567UL, read.ftid);
		}

		[Fact]
		public void TextThatIsNoKeyIsNotValid()
		{
			Assert.False(new FileTicketKey("not a key").valid);
			// Text that is not a key, and a hex string of the wrong form, are both refused.
			Assert.False(new FileTicketKey("00ff00ff").valid);
		}

		[Fact]
		public void CryptoDecryptsWhatItEncryptedWithTheCourierKeyText()
		{
			// tblFileCourier keys FileCourier_ID with the string type's namespace, "System".
			string key = string.Empty.GetType().ToString().Split('.')[0];
			Crypto crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
			string stored = crypto.Encrypting("3091204736188929", key);

			// The stored form differs from the plain text.
			Assert.NotEqual("3091204736188929", stored);
			// A new Crypto instance decrypts it, so nothing needed for decryption is kept in the
			// first instance.
			Assert.Equal("3091204736188929", new Crypto(Crypto.SymmProvEnum.Rijndael).Decrypting(stored, key));
		}

		[Fact]
		public void EveryCipherAndThePackedFormsGiveBackTextBeyondAsciiAndLargeBlocks()
		{
			// Each of the three ciphers round-trips text with a non-ASCII letter.
			foreach (Crypto.SymmProvEnum cipher in new[] {Crypto.SymmProvEnum.DES, Crypto.SymmProvEnum.RC2, Crypto.SymmProvEnum.Rijndael})
				Assert.Equal("Zoë Lee", new Crypto(cipher).Decrypting(new Crypto(cipher).Encrypting("Zoë Lee", "System"), "System"));

			byte[] block = new byte[200000];
			// Seed 1 gives the same 200000 bytes on each run.
			new Random(1).NextBytes(block);
			Crypto crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
			Assert.Equal(block, crypto.DecryptBlock(crypto.EncryptBlock(block, "System"), "System"));
			Assert.Equal("Zoë Lee", Compress.UnPackString(Compress.PackString("Zoë Lee")));
		}

		// The tests' settings: InformationLevel 2, LogDir TestLogs, SystemAdmin admin@localhost.
		static string LogText()
		{
			// FileShare.ReadWrite lets the files be read while the logger may still hold them open
			// for writing.
			return string.Join("\n", Directory.GetFiles("TestLogs", "*.log").Select(path =>
			{
				using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
					return reader.ReadToEnd();
			}));
		}

		[Fact]
		public void LogLineWritesOnlyAtOrAboveTheInformationLevel()
		{
			string below = "below the level " + Guid.NewGuid();
			string at = "at the level " + Guid.NewGuid();
			// INFORMATION is below the set level and must not be written; WARNING must be.
			LogUtil.LogLine(below, LogUtil.INFORMATION);
			LogUtil.LogLine(at, LogUtil.WARNING);

			string log = LogText();
			Assert.DoesNotContain(below, log);
			Assert.Contains(at, log);
		}

		[Fact]
		public void ErrorLineIsMailedToTheSystemAdministrator()
		{
			string error = "an error " + Guid.NewGuid();
			LogUtil.LogLine(error, LogUtil.ERROR);

			// The README's SMTP server keeps what it receives in ~/smtp-mail.
			string inbox = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "smtp-mail", "new");
			// The unique text in the error picks out exactly one mail; Single fails on none or on
			// more than one.
			string mail = Directory.GetFiles(inbox).Select(File.ReadAllText).Single(text => text.Contains(error));
			Assert.Contains("To: <admin@localhost>", mail);
			Assert.Contains(error, LogText());

			// A mail server that cannot be reached does not stop the line being logged.
			string unmailed = "an unmailed error " + Guid.NewGuid();
			// The .invalid top-level domain is reserved and never resolves. The finally block
			// restores localhost for later tests.
			System.Web.Mail.SmtpMail.SmtpServer = "nowhere.invalid";
			try
			{
				LogUtil.LogLine(unmailed, LogUtil.ERROR);
			}
			finally
			{
				System.Web.Mail.SmtpMail.SmtpServer = "localhost";
			}
			Assert.Contains(unmailed, LogText());
		}

		[Fact]
		public void SendMailQueuesTheEmailForACustomer()
		{
			EmailClient client = EmailClient.GetInstance();
			// Customer ID 0 is refused with ArgumentException before anything is queued.
			Assert.Throws<ArgumentException>(() => client.SendMail(0, "ann@localhost", CustomerEmailLabels.REGISTRATION_LABEL));

			MessageQueue queue = new MessageQueue(LanvitraUtil.QueuePath());
			// Lets Body deserialize as EmailSubstance.
			queue.Formatter = new XmlMessageFormatter(new Type[] { typeof(EmailSubstance) });
			string address = Guid.NewGuid() + "@localhost";
			client.SendMail(42, address, CustomerEmailLabels.RESET_PASSWORD_LABEL, "Ann");

			// Emails left on the queue by earlier runs are read past.
			EmailSubstance email;
			// Receive throws once 10 seconds pass with no message, so a missing email fails the
			// test instead of looping.
			do
				email = (EmailSubstance)queue.Receive(TimeSpan.FromSeconds(10)).Body;
			while (email.EmailAddress != address);
			Assert.Equal(42, email.CustomerID);
			Assert.Equal(CustomerEmailLabels.RESET_PASSWORD_LABEL, email.Label);
			Assert.Equal("Ann", email.EmailParameter);
		}

		[Fact]
		public void PriceIsChargedForEachWholeHalfMegabyteAndAtLeastOnce()
		{
			// 4 × HALF_MEG − 1 bytes hold 3 whole half megabytes, so 3 × 2 = 6. 100 bytes hold
			// none, yet are charged once: 2.
			Assert.Equal(6m, LanvitraUtil.GetPrice(2m, 4 * MisConstants.HALF_MEG - 1));
			Assert.Equal(2m, LanvitraUtil.GetPrice(2m, 100));
		}
	}
}
