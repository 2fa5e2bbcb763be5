/*
 * Downloads a byte buffer to a controller in chunks, over a serial port through ModbusClass.Load
 * or over Modbus TCP through MdbTcpip.ModbusTcpip, and shows progress in a modal dialog. The
 * constructor checks the length stored in the buffer's first two bytes, copies the data, appends a
 * two-byte sum, opens the link and starts timer1. Each timer1_Tick refreshes the bar and label,
 * then performs one transfer step. After the last chunk a fixed closing frame is sent, and setting
 * DialogResult to OK or Cancel closes the dialog.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.ComponentModel;

namespace Brivalin
{
	public class FormDwlnProgress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label1;
		private System.IO.Ports.SerialPort serialPort1;
			
		/// <summary>
		/// Bytes of dane already acknowledged by the controller; it is also the offset written into
		/// each chunk header and the progress bar value.
		/// </summary>
		private int loaded;
		/// <summary>
		/// errors counts failures after the first success and is shown in the label; com_errors
		/// counts consecutive failures and every success clears it.
		/// </summary>
		private int errors;
		private int com_errors;
		private int ile2load;
		private byte[] dane;

		private Tav_projekt projekt1;
		private ModbusClass modbus;
		private string strAdd;

		private System.Windows.Forms.Timer timer1;
		private int SterNode,SterNodeEnd;
		private bool connected;
		private int baudrate;

		/// <summary>
		/// Transaction number sent with each TCP frame; a reply with any other number makes
		/// Load2tcp restart the download from offset zero.
		/// </summary>
		private int  sesja;
			
		private int  tcp_ip_timeout;
		private int  tcp_conn_timeout;
		/// <summary>
		/// Size of the TCP chunk awaiting a reply, added to loaded only when that reply arrives.
		/// </summary>
		private int  last_2load;
		private bool tcpip_read;
		private  int restart_timeout;
		private  int restart_retry;
		private MdbTcpip.ModbusTcpip m_mdbtcpip;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormDwlnProgress(Tav_projekt projekt, int nrSter, int nrSterEnd, string br, string parity, ref byte[] bufor, int rozmiar)
		{
			//
			// Required for Windows Form Designer support
			//

			ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

			InitializeComponent();
			modbus = new ModbusClass();
			m_mdbtcpip = new MdbTcpip.ModbusTcpip();
			if (projekt.Tcpip_on)
			{
				int res;
				res = m_mdbtcpip.open(projekt.ip_serwera, 502);
			}
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

			strAdd = "";
			SterNode = nrSter;
			SterNodeEnd = nrSterEnd;
			projekt1 = projekt;
			int n;
			// The first two bytes of bufor hold the data length, low byte first; 0x2C, 0x01 gives
			// 44 + 256 = 300.
			n = 0; n += bufor[0]; n += bufor[1] * 256;

			// A stored length larger than rozmiar cancels the dialog before any serial port is
			// opened.
			if(n > rozmiar) 
			{
				MessageBox.Show(rm.GetString("StringZlaStruktura"));
				this.DialogResult =	DialogResult.Cancel;
				return;
			}

			if(n == rozmiar)
				ile2load = rozmiar;
			else
				ile2load = n;

			dane = new byte[ile2load+2];

			ushort crc = 0;
			// crc is a ushort, so the sum wraps at 65536; it is stored low byte first after the
			// data, so a sum of 0x1234 is written as 0x34, 0x12.
			for(int i = 0; i < ile2load; i++){dane[i] = bufor[i]; crc += bufor[i];}

			dane[ile2load  ] = (byte)(crc % 256);
			dane[ile2load+1] = (byte)(crc / 256);
			ile2load += 2;
			if (!projekt1.Tcpip_on)
			{
				baudrate = Convert.ToInt32(br);
				serialPort1.BaudRate = baudrate;
				serialPort1.StopBits = StopBits.One;
				if(parity == "8n1") serialPort1.Parity = Parity.None;
				if(parity == "8n2") {serialPort1.Parity = Parity.None; serialPort1.StopBits = StopBits.Two;}
				if(parity == "8e1") serialPort1.Parity = Parity.Even;
				if(parity == "8o1") serialPort1.Parity = Parity.Odd;
				serialPort1.DataBits = 8;

				// Integer division makes the baud term zero at 9600 baud and above; at 2400 baud
				// it adds 100*2 = 200, giving 700 ms plus the project timeout.
				serialPort1.ReadTimeout = 500 + projekt1.timeOut + 100*(4800/baudrate);


				serialPort1.PortName = projekt1.portCOMname;
				// A missing or busy port throws; it is left closed and reported below.
				try { serialPort1.Open(); } catch {}
				if(!serialPort1.IsOpen)
				{
					MessageBox.Show(rm.GetString("StringInicjowaniePortu")+projekt1.portCOMname, rm.GetString("StringLadowanie"),MessageBoxButtons.OK,MessageBoxIcon.Error);
					this.DialogResult =	DialogResult.Cancel;
					return;
				}
			}
			progressBar1.Value = 0;
			progressBar1.Maximum = ile2load;
			progressBar1.Minimum = 1;
			label1.Text = rm.GetString("StringLaczenie");
			loaded = 0;
			errors = 0;
			com_errors = 0;
			sesja = 1;
			tcp_ip_timeout = 0;
			tcp_conn_timeout = 0;
			last_2load = 0;
			tcpip_read = false;
			connected = false;
			restart_timeout = 0;
			restart_retry = 0;
			// The TCP path keeps this 100 ms period, so the tick limits in Load2tcp are tenths of
			// a second.
			timer1.Interval = 100;
			timer1.Start();
		}

		/// <summary>
		/// Performs one TCP step per tick and returns -1 on failure, 0 to keep ticking, 1 when the
		/// closing frame was answered and 10 when it went unanswered twice. It alternates between
		/// sending a frame (tcpip_read false) and polling for its reply (tcpip_read true), so at
		/// most one frame is outstanding.
		/// </summary>
		private int Load2tcp()
		{
			ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

			if (m_mdbtcpip.connected() == false)
			{
				tcp_conn_timeout++;
				// 300 ticks, about 30 s, without a connection end the download.
				if (tcp_conn_timeout > 300)
				{
					m_mdbtcpip.close();
					return -1;
				}
				return 0;
			}
			else
			{
				if (loaded < ile2load)
				{
					if (tcpip_read)
					{
						byte[] data = new byte[256];
						short x = 0;
						int n = m_mdbtcpip.receive(ref data, ref x);
						if (n == 0)
						{
							connected = true;
							// A reply for another transaction discards all queued replies and
							// sends the whole image again from offset zero.
							if (x != sesja)
							{
								while (m_mdbtcpip.IleOdebranych > 0)
								{
									n = m_mdbtcpip.receive(ref data, ref x);
								}
								sesja = 0;
								loaded = 0;
								tcpip_read = false;
								tcp_ip_timeout = 0;
								com_errors = 0;
								return 0;
							}

							// Only a matching reply advances loaded, so a chunk that times out is
							// resent at the same offset.
							sesja++;
							loaded += last_2load;
							tcp_ip_timeout = 0;
							com_errors = 0;
							tcpip_read = false;
						}
						else
						{
							tcp_ip_timeout++;
							// 60 empty polls (about 6 s) count as one failure and resend the
							// chunk; failures before the first reply are not added to errors, and
							// more than 10 in a row return -1.
							if (tcp_ip_timeout > 60)
							{
								tcp_ip_timeout = 0;
								com_errors++;
								if (connected)
								{
									errors++;
								}
								if (com_errors > 10)
								{
									m_mdbtcpip.close();
									return -1;
								}
								tcpip_read = false;
							}
							if (n == -1)
							{
								strAdd = "no Data " + tcp_ip_timeout;
							}
							else
							{
								strAdd = "Rcv Error  " + tcp_ip_timeout;
							}
						}

						return 0;
					}

					// Chunks are at most 100 bytes; for ile2load 252 they go out as 100, 100 and
					// 52 bytes at offsets 0, 100 and 200.
					if ((ile2load - loaded) >= 100)
					{
						last_2load = 100;
					}
					else
					{
						last_2load = (ile2load - loaded);
					}
					byte[] bb = new byte[last_2load + 6];
					// Header: node, function 9, zero, chunk length, then the offset high byte
					// first; offset 200 gives 0, 200. The serial path builds the same header.
					bb[0] = (byte) SterNode;
					bb[1] = 9;
					bb[2] = 0;
					bb[3] = (byte) last_2load;
					bb[4] = (byte) (loaded / 256);
					bb[5] = (byte) (loaded % 256);
					for (int k = 0; k < last_2load; k++)
					{
						bb[6 + k] = dane[k + loaded];
					}
					m_mdbtcpip.send(bb, (short)sesja);

					tcpip_read = true;
					strAdd = "Write ";
				}
				else
				{
					if (tcpip_read == false)
					{
						byte[] cc = new byte[6];
						cc[0] = (byte) SterNode;
						cc[1] = 9;
						cc[2] = 0xff;
						cc[3] = 0x00;
						cc[4] = 0x55;
						cc[5] = 0xaa;
						m_mdbtcpip.send(cc, (short)sesja);
						tcpip_read = true;
					}
					else
					{
						byte[] data = new byte[256];
						short x = 0;
						int n = m_mdbtcpip.receive(ref data, ref x);
						if (n == 0)
						{
							m_mdbtcpip.close();
							return 1;
						}

						restart_timeout++;
						// Each unanswered 60-tick wait resends the closing frame; the second such
						// timeout returns 10.
						if (restart_timeout > 60)
						{
							restart_timeout = 0;
							restart_retry++;
							tcpip_read = false;
							if (restart_retry >= 2)
							{
								m_mdbtcpip.close();
								return 10;
							}
						}
					}
				}
			}

			return 0;
		}

		/// <summary>
		/// The timer is stopped first, so a slow blocking serial exchange cannot overlap the next
		/// tick. Only paths that continue restart it, and every path that sets DialogResult leaves
		/// it stopped.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

			timer1.Stop();
			// A failure while updating the bar or label is ignored so the transfer step below
			// still runs.
			try
			{
				if (loaded > 0)
					progressBar1.Value = loaded;
				else
					progressBar1.Value = 1;
				if (connected)
				{
					label1.Text = rm.GetString("StringZaladowano")
						+ Convert.ToString(loaded) 
						+ rm.GetString("StringZ")
						+ Convert.ToString(ile2load) + rm.GetString("StringBajtow")
						+ " ( " + rm.GetString("StringIloscBlendow") + " = " + errors + ")";
				}
				else
				{
					if (!projekt1.Tcpip_on)
					{
						label1.Text = rm.GetString("StringLaczenie");
					}
					else
					{
						if (m_mdbtcpip.connected())
						{
							label1.Text = rm.GetString("StringPolaczonoTCPIP") + projekt1.ip_serwera;
						}
						else
						{
							label1.Text = rm.GetString("StringLaczenie");
						}
					}
				}
			}
			catch {}
			if (projekt1.Tcpip_on)
			{
				int res = Load2tcp();
				if (res < 0)
				{
					MessageBox.Show(rm.GetString("StringBladTransmisji"), rm.GetString("StringLadowanie"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.DialogResult = DialogResult.Cancel;
					return;
				}
				// Code 0 continues; codes 1 and 10 both close with OK, and 10 adds a warning that
				// the controller did not answer after the closing frame.
				if (res == 0)
				{
					timer1.Start();
					return;
				}
				if (res > 0)
				{
					timer1.Stop();
					if (res < 10)
					{
						MessageBox.Show(rm.GetString("StringLadowanieOK"), "Ładowanie zakończone", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						this.DialogResult = DialogResult.OK;
					}
					else
					{
						MessageBox.Show("UWAGA! Ładowanie programu zakończone poprawnie lecz nie udało się połączyć ze sterownikiem po restrarcie." +
							"\nMoże to być spowodowane programową zmianą adresu steroiwnika",
							"Ładowanie zakończone", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						this.DialogResult = DialogResult.OK;
					}
					return;
				}
			}
			else
			{
				byte[] bb = new byte[256];
				bb[0] = (byte)SterNode;
				bb[1] = 9;
				bb[2] = 0;

				if (loaded < ile2load)
				{
					bb[4] = (byte)(loaded / 256);
					bb[5] = (byte)(loaded % 256);
					if ((ile2load - loaded) >= 100)
						bb[3] = 100;
					else
						bb[3] = (byte)(ile2load - loaded);
					for (int i = 0; i < bb[3]; i++)
						bb[6 + i] = dane[i + loaded];
					// Load sends the six header bytes plus the chunk and reports success; loaded
					// advances only on success, so a failed chunk is resent at the same offset.
					bool result = modbus.Load(ref serialPort1, (6 + bb[3]), bb);
					if (result)
					{
						com_errors = 0;
						loaded += bb[3];
						if (!connected)
							serialPort1.ReadTimeout = 100 + projekt1.timeOut + 100 * (4800 / baudrate);
						connected = true;
					}
					else
					{
						com_errors++;
						if (connected)
						{
							errors++;
							serialPort1.ReadTimeout += 50;
						}
						// Up to 30 consecutive failures are tolerated before the first success,
						// and up to 10 afterwards.
						if ((com_errors > 10 && connected) || (com_errors > 30 && !connected))
						{
							int rdv = serialPort1.BytesToRead;
							timer1.Stop();
							MessageBox.Show(rm.GetString("StringBladTransmisji"), rm.GetString("StringLadowanie"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							serialPort1.Close();
							this.DialogResult = DialogResult.Cancel;
							return;
						}
					}
					///
					/// set timer
					///
					timer1.Interval = 50;
					timer1.Start();
				}
				else
				{
					// The closing frame uses the first six bytes of bn; a failed send is retried
					// every second, and more than 10 failures cancel.
					byte[] bn = new byte[10];
					bn[0] = (byte)SterNode;
					bn[1] = 9;
					bn[2] = 0xff;
					bn[3] = 0x0;
					bn[4] = 0x55;
					bn[5] = 0xaa;
					if (modbus.Load(ref serialPort1, (6), bn))
					{
						timer1.Stop();
						MessageBox.Show(rm.GetString("StringLadowanieOK"));
						serialPort1.Close();
						this.DialogResult = DialogResult.OK;
					}
					else
					{
						/// error in send [restart] message
						timer1.Interval = 1000;
						timer1.Start();
						com_errors++;
						if (com_errors > 10)
						{
							timer1.Stop();
							MessageBox.Show(rm.GetString("StringBladRestartu"), rm.GetString("StringLadowanie"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							serialPort1.Close();
							this.DialogResult = DialogResult.Cancel;
						}
					}
				}
			}
		}

		/// <summary>
		/// The timer is stopped before the link is closed, so no later tick uses a closed port or
		/// connection.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			timer1.Stop();
			if (!projekt1.Tcpip_on)
			{
				serialPort1.Close();
			}
			else
			{
				m_mdbtcpip.close();
			}
			this.DialogResult = DialogResult.Cancel;;			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDwlnProgress));
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);

			this.SuspendLayout();

			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;

			this.buttonCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.progressBar1);
			this.Name = "FormDwlnProgress";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
