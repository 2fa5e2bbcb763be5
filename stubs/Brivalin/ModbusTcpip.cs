// Stand-in for the Modbus TCP client library (namespace MdbTcpip) that FormDwlnProgress and
// FormFindTcpip use to talk to the controller's TCP/IP module. The library is not here; this
// one speaks Modbus TCP over a plain socket.
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MdbTcpip
{
	/// <summary>
	/// Modbus TCP client. Frames go out wrapped in an MBAP header; a background reader queues
	/// every whole reply frame (unit id first, then the PDU) with its transaction number.
	/// </summary>
	public class ModbusTcpip
	{
		private TcpClient klient;
		private NetworkStream strumien;
		private Thread czytnik;
		private Queue odebrane = new Queue();
		private bool polaczony;
		private bool blad;

		private class Ramka
		{
			public short tid;
			public byte[] dane;
		}

		/// <summary>
		/// Starts connecting to ip:port and returns at once. Returns 0 when the attempt started and
		/// -1 when ip is not an IP address; it never throws. No name lookup is made.
		/// </summary>
		public int open(string ip, int port)
		{
			close();
			IPAddress adres;
			if (ip == null || !IPAddress.TryParse(ip.Trim(), out adres))
			{
				return -1;
			}
			try
			{
				klient = new TcpClient(adres.AddressFamily);
				klient.BeginConnect(adres, port, new AsyncCallback(Polaczono), klient);
			}
			catch
			{
				blad = true;
				return -1;
			}
			return 0;
		}

		private void Polaczono(IAsyncResult ar)
		{
			TcpClient k = (TcpClient)ar.AsyncState;
			try
			{
				k.EndConnect(ar);
				lock (this)
				{
					if (k != klient)
					{
						k.Close();
						return;
					}
					strumien = k.GetStream();
					polaczony = true;
				}
				czytnik = new Thread(new ThreadStart(Czytaj));
				czytnik.IsBackground = true;
				czytnik.Start();
			}
			catch
			{
				blad = true;
			}
		}

		/// <summary>
		/// True while the connection is up.
		/// </summary>
		public bool connected()
		{
			return polaczony;
		}

		/// <summary>
		/// Drops the connection and any queued replies.
		/// </summary>
		public void close()
		{
			lock (this)
			{
				polaczony = false;
				blad = false;
				if (klient != null)
				{
					klient.Close();
				}
				klient = null;
				strumien = null;
			}
			lock (odebrane)
			{
				odebrane.Clear();
			}
		}

		/// <summary>
		/// Sends frame (unit id, then the PDU) with transaction number tid. A failed send marks the
		/// connection as broken.
		/// </summary>
		public void send(byte[] frame, short tid)
		{
			byte[] b = new byte[6 + frame.Length];
			b[0] = (byte)(tid >> 8);
			b[1] = (byte)tid;
			b[2] = 0;
			b[3] = 0;
			b[4] = (byte)(frame.Length >> 8);
			b[5] = (byte)frame.Length;
			Array.Copy(frame, 0, b, 6, frame.Length);
			try
			{
				strumien.Write(b, 0, b.Length);
			}
			catch
			{
				polaczony = false;
				blad = true;
			}
		}

		/// <summary>
		/// The number of reply frames waiting in the queue.
		/// </summary>
		public int IleOdebranych
		{
			get
			{
				lock (odebrane)
				{
					return odebrane.Count;
				}
			}
		}

		/// <summary>
		/// Takes the oldest reply. Returns 0 and sets tid when one came: data then holds the PDU
		/// after the function code, and for functions 3 and 4 the register bytes after the byte
		/// count. Returns -1 when none is waiting, -2 for a Modbus exception reply and -3 when none
		/// is waiting and the connection has failed.
		/// </summary>
		public int receive(ref byte[] data, ref short tid)
		{
			Ramka r;
			lock (odebrane)
			{
				if (odebrane.Count == 0)
				{
					return blad ? -3 : -1;
				}
				r = (Ramka)odebrane.Dequeue();
			}
			tid = r.tid;
			if (r.dane.Length < 2 || (r.dane[1] & 0x80) != 0)
			{
				return -2;
			}
			int start = 2;
			if (r.dane[1] == 3 || r.dane[1] == 4)
			{
				start = 3;
			}
			int ile = Math.Max(0, r.dane.Length - start);
			if (data == null || data.Length < ile)
			{
				data = new byte[ile];
			}
			Array.Copy(r.dane, start, data, 0, ile);
			return 0;
		}

		private void Czytaj()
		{
			NetworkStream s = strumien;
			byte[] naglowek = new byte[6];
			try
			{
				while (true)
				{
					if (!CzytajWszystko(s, naglowek, 6))
					{
						break;
					}
					int dl = naglowek[4] * 256 + naglowek[5];
					byte[] dane = new byte[dl];
					if (!CzytajWszystko(s, dane, dl))
					{
						break;
					}
					Ramka r = new Ramka();
					r.tid = (short)(naglowek[0] * 256 + naglowek[1]);
					r.dane = dane;
					lock (odebrane)
					{
						odebrane.Enqueue(r);
					}
				}
			}
			catch
			{
			}
			lock (this)
			{
				if (s == strumien)
				{
					polaczony = false;
					blad = true;
				}
			}
		}

		/// <summary>
		/// Reads exactly ile bytes; false when the stream ends first. The stand-in controller uses it too.
		/// </summary>
		internal static bool CzytajWszystko(NetworkStream s, byte[] b, int ile)
		{
			int n = 0;
			while (n < ile)
			{
				int k = s.Read(b, n, ile - n);
				if (k <= 0)
				{
					return false;
				}
				n += k;
			}
			return true;
		}
	}
}
