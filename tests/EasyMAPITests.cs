/*
 * Sends one message through EasyMAPI with MAPI_OUTBOX pointing at a fresh temporary folder. It
 * checks that exactly one message lands there holding the subject, the note, the attachment name
 * and its page text. It then clears the variable, the folder and the attachment file.
 */
using System;
using System.IO;
using FendaLix.MAPI;
using Xunit;

namespace FileCourier.Tests
{
	public class EasyMAPITests
	{
		[Fact]
		public void EasyMAPILeavesOneMessageHoldingSubjectTextAndAttachmentInTheOutbox()
		{
			string outbox = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			// EasyMAPI leaves its message in the folder this variable names.
			Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
			try
			{
				// No parent window handle.
				new EasyMAPI(IntPtr.Zero, "Ticket subject", "Note text", "<html>Ticket page</html>", "EasyMAPITests.htm", true);

				string[] messages = Directory.GetFiles(outbox);
				Assert.Single(messages);
				string message = File.ReadAllText(messages[0]);
				Assert.Contains("Ticket subject", message);
				Assert.Contains("Note text", message);
				Assert.Contains("EasyMAPITests.htm", message);
				Assert.Contains("<html>Ticket page</html>", message);
			}
			finally
			{
				// Cleared first, so later tests do not write into the deleted folder.
				Environment.SetEnvironmentVariable("MAPI_OUTBOX", null);
				Directory.Delete(outbox, true);
				// EasyMAPI writes the attachment under the caller's file name in the working folder.
				File.Delete("EasyMAPITests.htm");
			}
		}
	}
}
