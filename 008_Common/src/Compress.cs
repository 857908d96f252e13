/*
 * Converts strings to UTF-8 bytes and back, compresses and decompresses byte arrays with Deflate
 * through Xceed QuickCompression, and turns bytes into lowercase hex text and back. The string
 * methods go through PackData and UnPackData, and each compression call sets the license key
 * before it runs. Failures are returned as null rather than thrown.
 */
using System;
using Xceed.Compression;

namespace Common
{
	/// <summary>
	/// Summary description for Compress.
	/// </summary>
	public class Compress
	{
		public Compress()
		{
		}

		public static byte[] PackString(string strInput)
		{
			try
			{
				byte[] byt_Temp = System.Text.Encoding.UTF8.GetBytes(strInput);
				return PackData(byt_Temp);
			}
			catch(Exception e)
			{
				return null;
			}
		}

		/// <summary>
		/// A null from UnPackData makes finbytes.Length throw, and the catch turns that into null.
		/// </summary>
		public static string UnPackString(byte[] bytInput)
		{
			try
			{

				byte[] finbytes = UnPackData(bytInput);
				return System.Text.Encoding.UTF8.GetString(finbytes, 0, finbytes.Length);
			}
			catch(Exception exc)
			{
				return null;
			}

		}

		public static byte[] PackData(byte[] bytData)
		{
			try
			{
                Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
                                

				return QuickCompression.Compress(bytData, CompressionMethod.Deflated, Xceed.Compression.CompressionLevel.Highest);
			}
			catch(CompressionException e)
			{
				return null;
			} 
			finally
			{
				
			}
		}
		/// <summary>
		/// Compresses only the first size bytes, from offset 0, at Normal level rather than
		/// Highest.
		/// </summary>
		public static byte[] PackDataBlock(byte[] bytData, int size)
		{
			try
			{
                Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
                
				return QuickCompression.Compress(bytData, 0, size, CompressionMethod.Deflated, Xceed.Compression.CompressionLevel.Normal);
			}
			catch(CompressionException e)
			{
				return null;
			} 
			finally
			{
				
			}
		}
		public static byte[] UnPackData(byte[] bytInput)
		{
			try
			{
                Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
                
				//UnPackage the data
				return QuickCompression.Decompress(bytInput, CompressionMethod.Deflated);
			}
			catch(CompressionException e)
			{
				return null;
			}
			finally
			{
			
			}

		}

		/// <summary>
		/// Each byte becomes two lowercase hex digits, for example 10 gives "a", which is padded to
		/// "0a".
		/// </summary>
		public static string ByteToString(byte[] bytArray)
		{
			int bytCounter;
			string hexString = "";   
			for (bytCounter=0;bytCounter<bytArray.Length;bytCounter++) 
				hexString += Convert.ToString(bytArray[bytCounter],16).PadLeft(2,'0');

			return hexString;
		}

		/// <summary>
		/// An odd trailing character is dropped, so "0a1" gives a one-byte array holding 10. Any
		/// non-hex pair makes Convert.ToByte throw.
		/// </summary>
		public static byte[] StringToByte(string strData)
		{
			int bytCounter;
            byte [] bytArray = new byte[strData.Length / 2];
			for (bytCounter=0;bytCounter<strData.Length-1;bytCounter+=2) 
				bytArray[bytCounter/2] = Convert.ToByte(strData.Substring(bytCounter,2),16);

			return bytArray;
		}
	}
}
