// Stand-in for the commercial Xceed compression library, which is not served by any registry.
// Only the members Common.Compress calls; Deflated data is compressed for real with DeflateStream.
using System;
using System.IO;
using System.IO.Compression;

namespace Xceed.Compression
{
	public enum CompressionMethod { Deflated }

	public enum CompressionLevel { Normal, Highest }

	public class CompressionException : Exception
	{
		public CompressionException(string message, Exception inner) : base(message, inner) { }
	}

	public class Licenser
	{
		public static string LicenseKey { get; set; }
	}

	public class QuickCompression
	{
		public static byte[] Compress(byte[] buffer, CompressionMethod method, CompressionLevel level)
		{
			return Compress(buffer, 0, buffer.Length, method, level);
		}

		public static byte[] Compress(byte[] buffer, int offset, int count, CompressionMethod method, CompressionLevel level)
		{
			MemoryStream output = new MemoryStream();
			using (DeflateStream deflate = new DeflateStream(output, level == CompressionLevel.Highest
				? System.IO.Compression.CompressionLevel.Optimal : System.IO.Compression.CompressionLevel.Fastest))
				deflate.Write(buffer, offset, count);
			return output.ToArray();
		}

		public static byte[] Decompress(byte[] buffer, CompressionMethod method)
		{
			try
			{
				MemoryStream output = new MemoryStream();
				using (DeflateStream inflate = new DeflateStream(new MemoryStream(buffer), CompressionMode.Decompress))
					inflate.CopyTo(output);
				return output.ToArray();
			}
			catch (Exception e)
			{
				throw new CompressionException("The compressed data is not valid.", e);
			}
		}
	}
}
