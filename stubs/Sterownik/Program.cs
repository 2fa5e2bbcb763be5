// Stand-in for the controller (a device that is not here). It answers Brivalin's program download
// and controller search over Modbus TCP on 127.0.0.1 and over Modbus RTU on a serial device
// (one end of a socat pseudo-terminal pair), and writes the program image it received to a file.
//
//   mono Sterownik.exe -w WERSJA -o PLIK [-n WĘZEŁ] [-p PORT_TCP] [-s URZĄDZENIE]
//
// Defaults: node 1, TCP port 502, no serial device.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SterownikModbus
{
	/// <summary>
	/// Reads the command line and runs the stand-in until the process is killed.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string wersja = "";
			string plik = "";
			string urzadzenie = null;
			int wezel = 1;
			int port = 502;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "-w": wersja = args[i + 1]; break;
					case "-o": plik = args[i + 1]; break;
					case "-n": wezel = Convert.ToInt32(args[i + 1]); break;
					case "-p": port = Convert.ToInt32(args[i + 1]); break;
					case "-s": urzadzenie = args[i + 1]; break;
				}
			}
			if (plik == "")
			{
				Console.WriteLine("Użycie: Sterownik.exe -w WERSJA -o PLIK [-n WĘZEŁ] [-p PORT_TCP] [-s URZĄDZENIE]");
				return 1;
			}
			Sterownik s = new Sterownik(wezel, wersja, plik);
			s.Start(port);
			if (urzadzenie != null)
			{
				s.StartRtu(urzadzenie);
			}
			Console.WriteLine("Sterownik " + wezel + ", wersja \"" + wersja + "\": Modbus TCP 127.0.0.1:" + port
				+ (urzadzenie != null ? ", Modbus RTU " + urzadzenie : "") + ", obraz do " + plik);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}

	/// <summary>
	/// The controller: function 9 program blocks stored at their offset, the restart frame
	/// [node, 9, 0xFF, 0, 0x55, 0xAA] writing the image to the file, and function 3 register reads
	/// (registers 6045-6052 hold the version text, two characters a register, low byte first;
	/// every other register reads 0). Frames for another node get no reply.
	/// </summary>
	public class Sterownik
	{
		private int wezel;
		private byte[] rejestryWersji = new byte[16];
		private string plik;
		private byte[] pamiec = new byte[65536 + 256];
		private int dlugosc;

		private TcpListener serwer;
		private ArrayList klienci = new ArrayList();
		private FileStream rtu;

		/// <summary>The last image written to the file, without its two checksum bytes.</summary>
		public byte[] Obraz;
		/// <summary>Whether the image's first two bytes gave its length.</summary>
		public bool DlugoscZgodna;
		/// <summary>Whether the last two bytes received matched the 16-bit sum of the image.</summary>
		public bool SumaZgodna;
		/// <summary>How many restart frames came.</summary>
		public int Restarty;

		public Sterownik(int wezel, string wersja, string plik)
		{
			this.wezel = wezel;
			this.plik = plik;
			string t = (wersja + new string(' ', 16)).Substring(0, 16);
			for (int i = 0; i < 16; i += 2)
			{
				rejestryWersji[i] = (byte)t[i + 1];
				rejestryWersji[i + 1] = (byte)t[i];
			}
		}

		/// <summary>
		/// Serves Modbus TCP on 127.0.0.1:port (502 is what Brivalin uses).
		/// </summary>
		public void Start(int port)
		{
			serwer = new TcpListener(IPAddress.Loopback, port);
			serwer.Start();
			Thread t = new Thread(Akceptuj);
			t.IsBackground = true;
			t.Start();
		}

		/// <summary>
		/// Serves Modbus RTU on a serial device, e.g. /tmp/ttyB of a socat pair.
		/// </summary>
		public void StartRtu(string urzadzenie)
		{
			rtu = new FileStream(urzadzenie, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
			Thread t = new Thread(CzytajRtu);
			t.IsBackground = true;
			t.Start();
		}

		/// <summary>
		/// Stops listening and drops every connection.
		/// </summary>
		public void Stop()
		{
			if (serwer != null)
			{
				serwer.Stop();
			}
			lock (klienci)
			{
				foreach (TcpClient k in klienci)
				{
					k.Close();
				}
				klienci.Clear();
			}
			if (rtu != null)
			{
				rtu.Close();
			}
		}

		private void Akceptuj()
		{
			try
			{
				while (true)
				{
					TcpClient k = serwer.AcceptTcpClient();
					lock (klienci)
					{
						klienci.Add(k);
					}
					Thread t = new Thread(Obsluz);
					t.IsBackground = true;
					t.Start(k);
				}
			}
			catch
			{
			}
		}

		private void Obsluz(object o)
		{
			TcpClient k = (TcpClient)o;
			try
			{
				NetworkStream s = k.GetStream();
				byte[] mbap = new byte[6];
				while (MdbTcpip.ModbusTcpip.CzytajWszystko(s, mbap, 6))
				{
					int dl = mbap[4] * 256 + mbap[5];
					byte[] ramka = new byte[dl];
					if (!MdbTcpip.ModbusTcpip.CzytajWszystko(s, ramka, dl))
					{
						break;
					}
					byte[] odp = Odpowiedz(ramka, dl);
					if (odp == null)
					{
						continue;
					}
					byte[] b = new byte[6 + odp.Length];
					b[0] = mbap[0];
					b[1] = mbap[1];
					b[4] = (byte)(odp.Length >> 8);
					b[5] = (byte)odp.Length;
					Array.Copy(odp, 0, b, 6, odp.Length);
					s.Write(b, 0, b.Length);
				}
			}
			catch
			{
			}
			k.Close();
			lock (klienci)
			{
				klienci.Remove(k);
			}
		}

		/// <summary>
		/// RTU frames are cut by their own layout: function 9 is 6 + n bytes, function 3 is 6,
		/// each followed by the CRC. A byte that starts no valid frame is dropped.
		/// </summary>
		private void CzytajRtu()
		{
			byte[] buf = new byte[1024];
			int n = 0;
			try
			{
				while (true)
				{
					int k = rtu.Read(buf, n, buf.Length - n);
					if (k <= 0)
					{
						break;
					}
					n += k;
					while (n >= 4)
					{
						int dl = 0;
						if (buf[1] == 9)
						{
							dl = 6 + buf[3];
						}
						if (buf[1] == 3)
						{
							dl = 6;
						}
						if (dl > 0 && n < dl + 2)
						{
							break;
						}
						int zuzyte = 1;
						if (dl > 0 && Brivalin.ModbusClass.Crc16(buf, dl) == buf[dl] + buf[dl + 1] * 256)
						{
							zuzyte = dl + 2;
							byte[] odp = Odpowiedz(buf, dl);
							if (odp != null)
							{
								byte[] b = new byte[odp.Length + 2];
								Array.Copy(odp, b, odp.Length);
								ushort crc = Brivalin.ModbusClass.Crc16(odp, odp.Length);
								b[odp.Length] = (byte)crc;
								b[odp.Length + 1] = (byte)(crc >> 8);
								rtu.Write(b, 0, b.Length);
								rtu.Flush();
							}
						}
						Array.Copy(buf, zuzyte, buf, 0, n - zuzyte);
						n -= zuzyte;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Answers one request (node, function, data; no CRC). Returns null for another node.
		/// </summary>
		private byte[] Odpowiedz(byte[] r, int dl)
		{
			if (dl < 2 || r[0] != wezel)
			{
				return null;
			}
			lock (this)
			{
				if (r[1] == 9 && dl >= 6)
				{
					byte[] odp = new byte[6];
					Array.Copy(r, odp, 6);
					if (r[2] == 0xFF && r[4] == 0x55 && r[5] == 0xAA)
					{
						Restart();
						return odp;
					}
					int ile = r[3];
					int adres = r[4] * 256 + r[5];
					// A new download starts at offset 0.
					if (adres == 0)
					{
						dlugosc = 0;
					}
					Array.Copy(r, 6, pamiec, adres, Math.Min(ile, dl - 6));
					dlugosc = Math.Max(dlugosc, adres + ile);
					return odp;
				}
				if (r[1] == 3 && dl >= 6)
				{
					int adres = r[2] * 256 + r[3];
					int ile = r[4] * 256 + r[5];
					byte[] odp = new byte[3 + 2 * ile];
					odp[0] = r[0];
					odp[1] = 3;
					odp[2] = (byte)(2 * ile);
					for (int i = 0; i < ile; i++)
					{
						int j = adres + i - 6045;
						if (j >= 0 && j < 8)
						{
							odp[3 + 2 * i] = rejestryWersji[2 * j];
							odp[4 + 2 * i] = rejestryWersji[2 * j + 1];
						}
					}
					return odp;
				}
				return new byte[] { r[0], (byte)(r[1] | 0x80), 1 };
			}
		}

		/// <summary>
		/// Writes what came before the two checksum bytes to the file and checks it.
		/// </summary>
		private void Restart()
		{
			Restarty++;
			int dl = Math.Max(0, dlugosc - 2);
			byte[] obraz = new byte[dl];
			Array.Copy(pamiec, obraz, dl);
			ushort suma = 0;
			foreach (byte b in obraz)
			{
				suma += b;
			}
			DlugoscZgodna = dl >= 2 && obraz[0] + obraz[1] * 256 == dl;
			SumaZgodna = dlugosc >= 2 && suma == pamiec[dl] + pamiec[dl + 1] * 256;
			File.WriteAllBytes(plik, obraz);
			Obraz = obraz;
			Console.WriteLine("Restart: zapisano " + dl + " bajtów do " + plik
				+ ", długość " + (DlugoscZgodna ? "zgodna" : "NIEZGODNA")
				+ ", suma kontrolna " + (SumaZgodna ? "zgodna" : "NIEZGODNA"));
		}
	}
}
