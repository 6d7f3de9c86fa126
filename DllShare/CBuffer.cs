/*
 * Wraps a byte array with helpers that write 16- and 32-bit values at an offset and read text or
 * hex back out. The parameterless constructor leaves Buffer null until a caller assigns it.
 */
using System;
using System.Text;

namespace DllShare
{
	public class CBuffer
	{
		public byte[] Buffer;

		public CBuffer()
		{ }

		public CBuffer(int Size)
		{
			Buffer = new byte[Size];
		}

		public byte[] GetBuf()
		{
			return Buffer;
		}

		public void SetDataAt(int pointer, short data)
		{
			// BitConverter follows the machine's byte order, so on little-endian hardware the low
			// byte lands at pointer, unlike the big-endian helpers in CFunction.
			byte[] LoBytes = BitConverter.GetBytes(data);
			Array.Copy(LoBytes, 0, Buffer, pointer, 2);
		}

		public void SetDataAt(int pointer, int data)
		{
			byte[] LoBytes = BitConverter.GetBytes(data);
			Array.Copy(LoBytes, 0, Buffer, pointer, 4);
		}

		public string GetString(int StartPoint, int Count)
		{
			return Encoding.Default.GetString(Buffer, StartPoint, Count);
		}

		public string GetHexString(int StartPoint, int Count)
		{
			string st = "";
			for (int i = StartPoint; i < StartPoint + Count; i++)
			{
				// Each byte becomes two upper-case hex digits and a space, e.g. 0x0A gives "0A ".
				st = st + Convert.ToString(Buffer[i], 16).ToUpper().PadLeft(2, '0') + " ";
			}
			return st;

		}
	}
}
