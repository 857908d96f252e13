using System;

//FileCourier Common Component
namespace Common
{
	/// <summary>
	/// This class packages a file courier ID and a file ticket ID
	/// into a 16-byte string and let's you retrieve the file ticket
	/// and file courier IDs from that string
	/// 
	/// </summary>
	public class FileTicketKey
	{
		private ulong m_fcid;
		private ulong m_ftid;
		/// <summary>
		/// KeyString is the hex text of the deflated buffer, not the 16 raw bytes.
		/// </summary>
		private string m_strftkey;
		/// <summary>
		/// False if packing or unpacking threw. The IDs may then be partly filled.
		/// </summary>
		public bool valid;
		
		public FileTicketKey(ulong fcid_, ulong ftid_)
		{
			m_fcid = fcid_;
			m_ftid = ftid_;

			packft();
		}
		public FileTicketKey(string strdata_)
		{
			m_strftkey = strdata_;
			unpackft();
		}
		private void packft()
		{
			try
			{
				byte[]	buf = new byte[16];
				int		len;
				ulong	bitmapfcid,bitmapftid;

				bitmapfcid = m_fcid;
				bitmapftid = m_ftid;

				//mask the fcid in
				for (len=0;len<16;len+=2)
				{
					// Interleaves the IDs least-significant byte first: fcid on even indexes, ftid
					// on odd ones. With fcid = 0x0102 and ftid = 0x03, buf starts 02 03 01 00.
					buf[len] = Convert.ToByte(bitmapfcid & 0xFF);
					buf[len+1] = Convert.ToByte(bitmapftid & 0xFF);
					bitmapfcid >>= 8;
					bitmapftid >>= 8;
				}

				// If PackData returns null, ByteToString throws, and the catch below sets valid to
				// false.
				byte[] tmpbuf = Common.Compress.PackData(buf);
				m_strftkey = Common.Compress.ByteToString(tmpbuf);
				valid = true;
			}
			catch
			{
				//some unexpected error happened.
				valid = false;
			}
		}

		private void unpackft()
		{
			int     cnt;
			ulong	bitmapfcid,bitmapftid;

			cnt = 0;
			bitmapfcid = 0;
			bitmapftid = 0;

			try
			{
				// Hex to bytes, then inflate, then de-interleave. Bad hex, a failed inflate, or
				// fewer than 16 bytes all end up in the catch.
				byte[] tmpbuf = Common.Compress.StringToByte(m_strftkey);
				byte[] buf = Common.Compress.UnPackData(tmpbuf);

				//unmask the key into the fcid and ftid
				for(cnt=0;cnt<16;cnt+=2)
				{	
					bitmapfcid = buf[cnt];
					bitmapftid = buf[cnt+1];
					// Adding works like OR here, because both fields start at 0 and each byte
					// lands in its own 8-bit slot.
					m_fcid += (bitmapfcid << (8 * (cnt / 2)));
					m_ftid += (bitmapftid << (8 * (cnt / 2)));
				}
				valid = true;
			}
			//some unexpected error happened
			catch
			{
				valid = false;
			}
		}

		// Generate the 16-bit one's complement sum of the buffer.
		//
		// In: buffer - Array of 16-bit values to summ.
		//
		// size - Size of the buffer (must be non-zero).

		// Returns: 16-bit csum of buffer.
		static ushort checksum(ushort[] buffer, int size)
		{
			int sum = 0;
			int index = 0;

			while (size > 0)
			{
				ushort value = buffer[index];
				sum += Convert.ToInt32(buffer[index]);
				index++;
				--size;
			}

			// Folds carries back into 16 bits. For 0x0001 + 0xFFFF = 0x10000, the fold gives 1 and
			// the result is ~1, which is 0xFFFE.
			sum = (sum >> 16) + (sum & 0xFFFF);
			sum += (sum >> 16);

			return (ushort)(~sum);
		}

		public ulong fcid
		{
			get
			{
				return m_fcid;
			}
			set
			{
				// The ID and key setters all throw, so the IDs and KeyString can only come from
				// one constructor and stay consistent.
				throw new System.ArgumentException("Can only set the FileCourier ID via the object constructor");
			}
		}
		public ulong ftid
		{
			get
			{
				return m_ftid;
			}
			set
			{
				throw new System.ArgumentException("Can only set the fileticket ID via the object constructor.");
			}
		}
		public string  KeyString
		{
			get
			{	
				return m_strftkey;
			}
			set
			{
				throw new System.ArgumentException("Can only set the Key String via the object constructor with a valid fcid and ftid.");
			}

		}
	}

}
