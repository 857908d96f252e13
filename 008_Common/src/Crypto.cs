using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using Common;

namespace Common
{
	/// <summary>
	/// Wraps one symmetric provider. Every call derives the key and IV from the passphrase again
	/// and overwrites the provider's Key and IV before it creates a transform.
	/// </summary>
	public class Crypto
	{
		#region Attribute

		private byte[] _Key;
		private byte[] _IV;

		private SymmetricAlgorithm mobjCryptoService;

		#endregion Attribute

	    public enum SymmProvEnum { DES, RC2, Rijndael };

		//Constructor. Determining entrance and establishing cryptograph provider.
		public Crypto(SymmProvEnum NetSelected)
		{
			//Create a new instance of a cryptoprovider.				
			switch (NetSelected)
			{
				case SymmProvEnum.DES:
					mobjCryptoService = new DESCryptoServiceProvider();
					break;
				case SymmProvEnum.RC2:
					mobjCryptoService = new RC2CryptoServiceProvider();
					break;
				case SymmProvEnum.Rijndael:
					mobjCryptoService = new RijndaelManaged();
					break;
			}

		}

		//Constructor. Entering providers of service and CoreEntrance
		public Crypto(SymmetricAlgorithm ServiceProvider)
		{
			// The given instance is used as it is, and its Key and IV are overwritten by each
			// encrypt or decrypt call.
			mobjCryptoService = ServiceProvider;
		}

		//Generate _key by giving phrase and SymmetricAlgorithm
		private byte[] GetLegalKey(string Phrase)
		{
			// Pads the phrase to a legal key length, hashes it with SHA-384, and fills _Key and
			// _IV from the hash. The callers read those fields.
			string LegalKey;

			string sTemp = Phrase;

			// sTemp padded to required length by a buffer that repeats sequential blanks.
			// The Key length needs to be within a Length constraint given by the 
			// provided Crypto algorithm, here RC2. So we need to steer the buffer in
			// accordance with the LegalKeySize from RC2 algorithm.
			// The LegalKeySize is expressed in bits, e.g. 40 to 128.
			// Therefore MinLength is mobjCryptoService.LegalKeySizes[0].MinSize / 8.

			if(mobjCryptoService.LegalKeySizes.Length > 0) 
			{
				int _MaxLength = 0;

				// necessary, because there's more than one allowed key length
				// therefore work a few steps
				int MinLength = mobjCryptoService.LegalKeySizes[0].MinSize;
				// Steps up from MinSize by SkipSize until the step reaches the phrase's bit count.
				// With RC2 (min 40, skip 8), a 3-char phrase (24 bits) stays at 40 and an 11-char
				// phrase (88 bits) reaches 88.
				while ((sTemp.Length * 8) > MinLength)
				{
					_MaxLength = MinLength;
					MinLength = MinLength + mobjCryptoService.LegalKeySizes[0].SkipSize;
					// this is the needed length
				}
				// The padded text is only hash input, so its length changes the key without
				// limiting it. "abc" with RC2 becomes "abc  " (5 chars).
				LegalKey = sTemp.PadRight((MinLength / 8), ' ');
			}
			else 
			{
				LegalKey = sTemp;
			}

			// _Key keeps the LegalKey for the CryptoProvider
			Phrase = LegalKey;


			// Rijndael takes a 24-byte key and a 16-byte IV; DES and RC2 take the key size they
			// allow and an IV of their 8-byte block.
			_Key = new byte[Math.Min(24, mobjCryptoService.LegalKeySizes[0].MaxSize / 8)];
			// The IV is one block long: 8 bytes for DES and RC2, and 16 for RijndaelManaged's
			// default 128-bit block.
			_IV = new byte[mobjCryptoService.BlockSize / 8];

			// ASCII turns every non-ASCII character into '?', so phrases that differ only in such
			// characters produce the same key.
			byte[] PhraseAsByte = System.Text.Encoding.ASCII.GetBytes(Phrase);

			// SHA-384 gives 48 bytes, which covers the highest index used: the IV ends at byte 24
			// + 16 = 40.
			SHA384Managed objHash = new SHA384Managed();
			objHash.ComputeHash(PhraseAsByte);
			byte[] EncryptionKey = objHash.Hash;

			// The key length is 8 bytes for DES (max 64 bits), 16 for RC2 (max 128), and 24 for
			// Rijndael.
			for (int i = 0; i < _Key.Length; i++)
			{
				_Key[i] = EncryptionKey[i];
			}

			// The IV always starts at hash byte 24, even for shorter keys. For DES, hash bytes 8
			// to 23 go unused.
			for (int i = 24; i < 24 + _IV.Length; i++)
			{
				_IV[i - 24] = EncryptionKey[i];
			}

			//Return session key

			return _Key;
		}

		//Encrypt string by giving Source and Key
		public string Encrypting(string Source, string Key)
		{
			// creates a buffer for the source which should encrypted; Decrypting reads it back as
			// UTF-8, which is the same bytes as ASCII for ASCII text.
			byte[] _Buffer = Encoding.UTF8.GetBytes(Source);
			MemoryStream objMemoryStream = new MemoryStream();

			// generates _Key and _IV
			byte[] _LegalKey = GetLegalKey(Key);
			// GetLegalKey must run first: it fills _Key and _IV, and its return value is the same
			// _Key array.
			mobjCryptoService.Key = _Key;
			mobjCryptoService.IV = _IV;

			ICryptoTransform objCryptoTransform = mobjCryptoService.CreateEncryptor();
			CryptoStream objCryptoStream = new CryptoStream(objMemoryStream, objCryptoTransform, CryptoStreamMode.Write);

			//Writes cryptographic data to the MemoryStream
			objCryptoStream.Write(_Buffer, 0, _Buffer.Length);
			// Writes the final padded block. Without this step the last partial block is missing
			// from the stream.
			objCryptoStream.FlushFinalBlock();
            
			//Encoding emerged C# Bytes to A2 codes
			byte[] bCipher = objMemoryStream.ToArray();

			//Releases all resources except the MemoryStream which may still be in use.
			return Compress.ByteToString(bCipher);
		}
		/// <summary>
		/// Same steps as Encrypting, but raw bytes go in and raw ciphertext comes out, with no hex
		/// encoding.
		/// </summary>
		public byte[] EncryptBlock(byte[] bytIn, string Key)
		{
            MemoryStream objMemoryStream = new MemoryStream();

			// generates _Key and _IV
			byte[] _LegalKey = GetLegalKey(Key);
			mobjCryptoService.Key = _Key;
			mobjCryptoService.IV = _IV;

			ICryptoTransform objCryptoTransform = mobjCryptoService.CreateEncryptor();
            CryptoStream objCryptoStream = new CryptoStream(objMemoryStream, objCryptoTransform, CryptoStreamMode.Write);

			//Writes cryptographic data to the MemoryStream
			objCryptoStream.Write(bytIn, 0, bytIn.Length);
			objCryptoStream.FlushFinalBlock();
            
			//Encoding emerged C# Bytes to A2 codes
			byte[] bCipher = objMemoryStream.ToArray();
			
			//Releases all resources except the MemoryStream which may still be in use.
			return bCipher;
		}

		//Decrypt string by giving Source and Key
		public string Decrypting(string Source, string Key)
		{		
			// Source must be Encrypting's hex output, made with the same Key string and the same
			// algorithm.
			byte[] bSource = new byte[Source.Length / 2]; 

			//Decoding every two A2 into C# Bytes 
            bSource = Compress.StringToByte(Source);
			MemoryStream objMemoryStream = new MemoryStream( bSource, 0, bSource.Length );

			// generates _Key and _IV
			byte[] _LegalKey = GetLegalKey(Key);
			mobjCryptoService.Key = _Key;
			mobjCryptoService.IV = _IV;

			ICryptoTransform objCryptoTransform = mobjCryptoService.CreateDecryptor();
			CryptoStream objCryptoStream = new CryptoStream(objMemoryStream, objCryptoTransform, CryptoStreamMode.Read);

			// StreamReader defaults to UTF-8, which matches the encoding Encrypting used.
			StreamReader objStreamReader = new StreamReader(objCryptoStream);
			return objStreamReader.ReadToEnd();
		}

		public byte[] DecryptBlock(byte[] bytIn, string Key)
		{		
			// 131072 bytes is 128 × 1024. It is only the read chunk, and the loop below collects
			// output of any length.
			byte[] bSource = new byte[131072]; 

			MemoryStream objMemoryStream = new MemoryStream( bytIn, 0, bytIn.Length );

			// generates _Key and _IV
			byte[] _LegalKey = GetLegalKey(Key);
			mobjCryptoService.Key = _Key;
			mobjCryptoService.IV = _IV;

			ICryptoTransform objCryptoTransform = mobjCryptoService.CreateDecryptor();
			CryptoStream objCryptoStream = new CryptoStream(objMemoryStream, objCryptoTransform, CryptoStreamMode.Read);

			//Reads all the decrypted data, a buffer at a time
			MemoryStream objOutStream = new MemoryStream();
			int iRead;
			while ((iRead = objCryptoStream.Read(bSource, 0, bSource.Length)) > 0)
				objOutStream.Write(bSource, 0, iRead);
			return objOutStream.ToArray();
		}

	}
}
