/*
 * Connects to a controller through a Modbus TCP module, reads a short text string from its
 * registers and counts down the remaining time. A one-second timer drives a state machine held in
 * mode. Mode 0 waits for the TCP connection. Mode 1 reads registers from 4064 and treats any reply
 * as the controller answering. Mode 2 reads 8 registers from 6045 and turns them into
 * WersjaProgramu. On each tick it either sends one request or polls for its reply, and closing the
 * form closes the connection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace Brivalin
{
	public class FormFindTcpip : System.Windows.Forms.Form
	{
		private  MdbTcpip.ModbusTcpip m_mdbtcpip; 
		private  Tav_projekt projekt1;
		private  ModbusClass  modbus;
		private  int postep;
		private  int tcp_conn_timeout;
		/// <summary>
		/// 0: waiting for the module, 1: waiting for the controller, 2: reading the string.
		/// </summary>
		private  int mode;
		private  bool tcpip_read;
		private  int SterNode;
		private  int tcp_read_timeout;
		private  int tcp_read_errors;
		/// <summary>
		/// Stays empty unless the mode 2 reply yields printable characters; callers read it through
		/// WersjaProgramu after the dialog closes.
		/// </summary>
		private  string strWersjaProgramu;

		
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label2;

		public string WersjaProgramu 
		  {
			get 
			{ 
				  return strWersjaProgramu; 
			} 
		  }/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormFindTcpip(Tav_projekt projekt , int nrSter)
		{
			//
			// Required for Windows Form Designer support
			//
			ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof( Form1 ).Assembly );

			InitializeComponent();
			this.FormClosing += new FormClosingEventHandler(this.FormFindTcpip_FormClosing);

			projekt1 = projekt;
			SterNode = nrSter;
			strWersjaProgramu = "";
			modbus = new ModbusClass();
			m_mdbtcpip = new MdbTcpip.ModbusTcpip();
			if (projekt.Tcpip_on)
			{
				int res = m_mdbtcpip.open(projekt1.ip_serwera, 502);
			}
			postep = 1;
			progressBar1.Value = postep;
			progressBar1.Maximum = 31;
			progressBar1.Minimum =  1;
			tcpip_read = false;
			tcp_conn_timeout = 0;
			tcp_read_timeout = 0;
			tcp_read_errors  = 0;
			mode = 0;
			label1.Text = "Pozostało 30 sek.";
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			timer1.Interval = 1000;
			timer1.Start();
		}
		/// <summary>
		/// Runs however the dialog closes, including the Cancel button, so the connection is closed
		/// and ticks stop with it.
		/// </summary>
		private void FormFindTcpip_FormClosing(object sender, FormClosingEventArgs e)
		  {
			if (m_mdbtcpip != null)
			  {
				   m_mdbtcpip.close();
			  }
			  timer1.Stop();
		  }
		  private void timer1_Tick(object sender, System.EventArgs e)
		  {
			ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

			// Stopped for the step and restarted at the end; paths that set DialogResult return
			// first and leave it stopped.
			timer1.Stop();
			try
			{
				postep++;
				if ((postep <= progressBar1.Maximum) && (postep >= progressBar1.Minimum))
					progressBar1.Value = postep;
				if (mode == 0)
				{
					// At one tick per second, postep 11 in mode 0 shows 31 - 11 = 20 seconds left;
					// the shown value stops at 1.
					int k = 31 - postep;
					if (k < 1) k = 1;
					label1.Text = "Pozostało " + k.ToString() + " sek.";
				}
				else
				{
					int k = 31 + 30 - postep;
					if (k < 1) k = 1;
					label1.Text = "Pozostało " + k.ToString() + " sek.";
				}
				///
				/// operacje komunikacyjne tcp - etap nawiązywania połączenia
				/// 

				if (m_mdbtcpip.connected() == false)
				{
					label2.Text = "Łączenie z modułem ....";
					tcp_conn_timeout++;
					// 30 ticks, about 30 seconds, without a module connection cancel the dialog.
					if (tcp_conn_timeout >= 30)
					{
						m_mdbtcpip.close();
						MessageBox.Show("Brak połączenia z: " + projekt1.ip_serwera, "Błąd połączenia", MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.DialogResult = DialogResult.Cancel;
						return;
					}
				}
				else
				{
					/// tu w zależności od trybu robimy operacje protokołu
					if (mode == 0)
					{
						// On connection the countdown restarts at 60 seconds, and with tcpip_read
						// false the mode 1 request is sent on this same tick.
						postep = 1;
						progressBar1.Value = postep;
						progressBar1.Maximum = 61;
						label2.Text = "Połączono z modułem. Łączenie ze sterownikiem ....";
						int k=61 - postep;
						if (k < 1) k = 1;
						label1.Text = "Pozostało " + k.ToString() + " sek.";
						mode = 1;
						tcpip_read = false;
					}
					if (tcpip_read == true)
					{
						//
						//  odczyty
						//
						byte[] bb=new byte[256];
						short sesja = 0;
						int n = m_mdbtcpip.receive(ref bb, ref sesja) ;
						// Any non-negative result counts as a reply.
						if (n >= 0)
						{
							if (mode == 1)
							{
								postep = 1;
								progressBar1.Value = postep;
								progressBar1.Maximum = 61;
								label2.Text = "Połączono ze sterownikiem.  Sprawdzanie konfiguracji ....";
								mode = 2;
								tcp_read_timeout = 0;
								tcp_read_errors = 0;
							}
							else
							{
								// Swaps the two bytes of each of the first 8 words, so bytes
								// 'B','A' become 'A','B'.
								for (int i = 0; i < 8; i++) /// znamy rozkaz i liczbe bajtów do zamiany
								{

									byte d = bb[2 * i];
									bb[2 * i] = bb[1 + 2 * i];
									bb[1 + 2 * i] = d;
								}
								strWersjaProgramu = "";
								for (int i = 0; i < 16; i++) /// wycinamy do pierwszej spacji
								{
									// The string ends at the first space; a control character
									// before it discards the whole string.
									if (bb[i] < 32) { strWersjaProgramu = ""; break; }
									char c = (char)bb[i];
									if (c == ' ') { break; };
									strWersjaProgramu += c;
								}
								DialogResult = DialogResult.OK;
								return;
							}
							tcpip_read = false;
						}
						else
						{
							
							tcp_read_timeout++;
							// Six empty polls make one timeout, after which the request is resent.
							// The ninth timeout ends the dialog, with Cancel in mode 1 but OK in
							// mode 2, where WersjaProgramu stays empty.
							if (tcp_read_timeout >= 6)
							{
								tcp_read_timeout = 0;
								tcp_read_errors++;
								if (tcp_read_errors >= 9)
								{
									if (mode == 1)
									{
										MessageBox.Show("Brak połączenia ze sterownikiem. Sprawdź adres sterownika lub kabel łączący sterownik z modułem.", "Błąd połączenia", MessageBoxButtons.OK, MessageBoxIcon.Error);
										this.DialogResult = DialogResult.Cancel;
										return;
									}
									else if (mode == 2) 
									{
										this.DialogResult = DialogResult.OK;
										return;
									}
								}
								tcpip_read = false;
							}
						}
					}
					else
					{
						/// Tu zalezy od etapu w jakim jesteśmy
						if (mode == 1)
						{
							byte[] bb = new byte[6];
							// Modbus function 3 reads holding registers; this asks for 6 registers
							// from 4064, with the mode number as the transaction number.
							int rejestr = 4064;
							bb[0] = (byte)SterNode;
							bb[1] = 3;
							bb[2] = (byte)(rejestr / 256);
							bb[3] = (byte)(rejestr % 256);
							bb[4] = 00;
							bb[5] = 6;
							m_mdbtcpip.send(bb, (short)mode);
							tcpip_read = true;
						}
						else
						{
							byte[] bb = new byte[6];
							int rejestr = 6045;
							bb[0] = (byte)SterNode;
							bb[1] = 3;
							bb[2] = (byte)(rejestr / 256);
							bb[3] = (byte)(rejestr % 256);
							bb[4] = 0;
							bb[5] = 8;
							m_mdbtcpip.send(bb, (short)mode);
							tcpip_read = true;
						}
					}
				}
			}
			catch
			{
				// Any exception is swallowed, the read timeout count is cleared and polling
				// continues.
				tcp_read_timeout = 0;
			}
			///		czekaj dalej ...
			timer1.Start();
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
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.timer1 = new System.Windows.Forms.Timer( this.components );
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point( 129, 99 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size( 75, 23 );
			this.buttonCancel.TabIndex = 0;
			this.buttonCancel.Text = "Anuluj";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 13, 54 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 96, 13 );
			this.label1.TabIndex = 1;
			this.label1.Text = "Pozostało: 30 sek.";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point( 16, 70 );
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size( 311, 23 );
			this.progressBar1.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 16, 24 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 149, 13 );
			this.label2.TabIndex = 3;
			this.label2.Text = "Stan: Łączenie z modułem ....";
			// 
			// FormFindTcpip
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 339, 134 );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.progressBar1 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.buttonCancel );
			this.Name = "FormFindTcpip";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Łączenie ze sterownikiem ... ";
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion
	}
}
