// Stand-in for the Modbus RTU helper that FormDwlnProgress uses to send program blocks over the
// serial port. The helper is not here; this one frames requests with the Modbus CRC16 and waits
// for the controller's reply.
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace Brivalin
{
	/// <summary>
	/// Modbus RTU request and reply on an open serial port.
	/// </summary>
	public class ModbusClass
	{
		/// <summary>
		/// Sends frame[0..len-1] with its CRC16 and returns true only when a reply with a good CRC
		/// from the same node and function (not an exception reply) comes within port.ReadTimeout
		/// milliseconds. Bytes waiting before the send are dropped.
		/// </summary>
		public bool Load(ref SerialPort port, int len, byte[] frame)
		{
			byte[] tx = new byte[len + 2];
			Array.Copy(frame, tx, len);
			ushort crc = Crc16(tx, len);
			tx[len] = (byte)crc;
			tx[len + 1] = (byte)(crc >> 8);

			port.DiscardInBuffer();
			port.Write(tx, 0, tx.Length);

			byte[] rx = new byte[256];
			int n = 0;
			Stopwatch czas = Stopwatch.StartNew();
			while (czas.ElapsedMilliseconds < port.ReadTimeout)
			{
				if (port.BytesToRead == 0)
				{
					Thread.Sleep(2);
					continue;
				}
				int b = port.ReadByte();
				// A reply starts with the node number; anything before it is skipped.
				if (n == 0 && b != frame[0])
				{
					continue;
				}
				rx[n++] = (byte)b;
				if (n >= 4 && Crc16(rx, n - 2) == rx[n - 2] + rx[n - 1] * 256)
				{
					return rx[1] == frame[1];
				}
				if (n == rx.Length)
				{
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Modbus RTU CRC16 of b[0..ile-1]; the stand-in controller uses it too.
		/// </summary>
		internal static ushort Crc16(byte[] b, int ile)
		{
			ushort crc = 0xFFFF;
			for (int i = 0; i < ile; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++)
				{
					if ((crc & 1) != 0)
					{
						crc = (ushort)((crc >> 1) ^ 0xA001);
					}
					else
					{
						crc = (ushort)(crc >> 1);
					}
				}
			}
			return crc;
		}
	}
}
