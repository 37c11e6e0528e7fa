// Stand-in (stubs/): Modbus RTU framing shared by the stand-ins for the Modbus libraries that the
// programs name and by the KL controller stand-in: the CRC-16 that ends every frame, and reading
// a frame off the serial port.
using System.IO.Ports;

namespace Modbus
{
	public static class Rtu
	{
		/// <summary>CRC-16 (polynomial 0xA001, start 0xFFFF) of the first length bytes.</summary>
		public static ushort Crc(byte[] data, int length)
		{
			ushort crc = 0xFFFF;
			for (int i = 0; i < length; i++)
			{
				crc ^= data[i];
				for (int bit = 0; bit < 8; bit++)
					crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
			}
			return crc;
		}

		/// <summary>The frame with its CRC appended, low byte first.</summary>
		public static byte[] Frame(params byte[] message)
		{
			byte[] frame = new byte[message.Length + 2];
			message.CopyTo(frame, 0);
			ushort crc = Crc(message, message.Length);
			frame[message.Length] = (byte)crc;
			frame[message.Length + 1] = (byte)(crc >> 8);
			return frame;
		}

		/// <summary>True when the last two bytes are the CRC of the others.</summary>
		public static bool Check(byte[] frame)
		{
			ushort crc = Crc(frame, frame.Length - 2);
			return frame[frame.Length - 2] == (byte)crc && frame[frame.Length - 1] == (byte)(crc >> 8);
		}

		/// <summary>Head followed by count more bytes read from the port; a silent line ends in the
		/// port's TimeoutException.</summary>
		public static byte[] Read(SerialPort port, byte[] head, int count)
		{
			byte[] frame = new byte[head.Length + count];
			head.CopyTo(frame, 0);
			for (int done = head.Length; done < frame.Length; )
				done += port.Read(frame, done, frame.Length - done);
			return frame;
		}
	}
}
