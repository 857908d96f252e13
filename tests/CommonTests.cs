using Common;
using Xunit;

namespace FileCourier.Tests
{
	public class CommonTests
	{
		[Fact]
		public void FileTicketKeyGivesBothIdsBack()
		{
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
			Assert.False(new FileTicketKey("00ff00ff").valid);
		}

		[Fact]
		public void CryptoDecryptsWhatItEncryptedWithTheCourierKeyText()
		{
			// tblFileCourier keys FileCourier_ID with the string type's namespace, "System".
			string key = string.Empty.GetType().ToString().Split('.')[0];
			Crypto crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
			string stored = crypto.Encrypting("3091204736188929", key);

			Assert.NotEqual("3091204736188929", stored);
			Assert.Equal("3091204736188929", new Crypto(Crypto.SymmProvEnum.Rijndael).Decrypting(stored, key));
		}
	}
}
