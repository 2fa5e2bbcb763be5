/*
 * Collects the connection and load settings before a program image is sent to one or more
 * controllers. The constructor fills the fields from the project. Both the search and the load
 * first write the connection back into the shared project through zapiszPolaczenie, then open
 * their own dialog. The image buffer and its size are handed on unchanged to the load dialog, and
 * a successful load closes this dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Resources;

namespace Brivalin
{
	/// <summary>
	/// Settings for loading a compiled program into the controller: TCP/IP with the module's
	/// address or the serial port with its reply time, the controller number range and the serial
	/// speed and format. The connection is stored in the project when the search or the load
	/// starts. The search reads the program version through FormFindTcpip, and the load runs
	/// FormDwlnProgress.
	/// </summary>
	public class FormDownloadConfig : System.Windows.Forms.Form
	{
		private Tav_projekt projekt;
		/// <summary>
		/// The compiled image and its byte count, kept only to pass on to FormDwlnProgress.
		/// </summary>
		private byte[] bufor1;
		private int rozmiar1;

		private System.Windows.Forms.RadioButton radioButtonTcpip;
		private System.Windows.Forms.Label labelIP;
		private System.Windows.Forms.TextBox textBoxIP;
		private System.Windows.Forms.RadioButton radioButtonCom;
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.ComboBox comboBoxPort;
		private System.Windows.Forms.Label labelTimeOut;
		private System.Windows.Forms.NumericUpDown numericUpDownTimeOut;
		private System.Windows.Forms.Label labelPredkosc;
		private System.Windows.Forms.ComboBox comboBoxPredkosc;
		private System.Windows.Forms.Label labelFormat;
		private System.Windows.Forms.ComboBox comboBoxFormat;
		private System.Windows.Forms.Label labelNrSter;
		private System.Windows.Forms.NumericUpDown numericUpDownNrSter;
		private System.Windows.Forms.Label labelNrSterEnd;
		private System.Windows.Forms.NumericUpDown numericUpDownNrSterEnd;
		private System.Windows.Forms.Button buttonSzukaj;
		private System.Windows.Forms.Label labelWersja;
		private System.Windows.Forms.Button buttonLaduj;
		private System.Windows.Forms.Button buttonZamknij;
		private System.ComponentModel.IContainer components = null;

		public FormDownloadConfig(ref Tav_projekt proj, ref byte[] bufor, int rozmiar)
		{
			InitializeComponent();

			projekt = proj;
			bufor1 = bufor;
			rozmiar1 = rozmiar;

			// The port list comes from the port names present on this machine; the box stays
			// editable, so a stored name that is missing from the list still shows.
			comboBoxPort.Items.AddRange(SerialPort.GetPortNames());
			textBoxIP.Text = projekt.ip_serwera;
			comboBoxPort.Text = projekt.portCOMname;
			// NumericUpDown throws if a stored value lies outside its range: 0 to 10000 for the
			// reply time, 0 to 255 for the controller number.
			numericUpDownTimeOut.Value = projekt.timeOut;
			numericUpDownNrSter.Value = projekt.SterNr;
			// The range starts as a single controller: from and to are both SterNr.
			numericUpDownNrSterEnd.Value = projekt.SterNr;
			// Speed and format are not kept in the project, so they start at 9600 and 8n1 each
			// time.
			comboBoxPredkosc.SelectedItem = "9600";
			comboBoxFormat.SelectedItem = "8n1";
			radioButtonTcpip.Checked = projekt.Tcpip_on;
			radioButtonCom.Checked = !projekt.Tcpip_on;
			// Set directly because CheckedChanged fires only on a change; with TCP/IP off the
			// radio stays unchecked and its handler never runs.
			buttonSzukaj.Enabled = projekt.Tcpip_on;
		}

		/// <summary>
		/// The search talks TCP/IP only, so it is offered only with TCP/IP chosen.
		/// </summary>
		private void radioButtonTcpip_CheckedChanged(object sender, System.EventArgs e)
		{
			buttonSzukaj.Enabled = radioButtonTcpip.Checked;
		}

		/// <summary>
		/// Stores the connection in the project, where FormFindTcpip and FormDwlnProgress read it.
		/// </summary>
		private void zapiszPolaczenie()
		{
			projekt.Tcpip_on = radioButtonTcpip.Checked;
			projekt.ip_serwera = textBoxIP.Text;
			projekt.portCOMname = comboBoxPort.Text;
			projekt.timeOut = (int)numericUpDownTimeOut.Value;
		}

		private void buttonSzukaj_Click(object sender, System.EventArgs e)
		{
			zapiszPolaczenie();
			// Cleared first so that a failed or cancelled search leaves no old version shown.
			labelWersja.Text = "Wersja programu:";
			FormFindTcpip f = new FormFindTcpip(projekt, (int)numericUpDownNrSter.Value);
			if (f.ShowDialog() == DialogResult.OK)
			{
				labelWersja.Text = "Wersja programu: " + f.WersjaProgramu;
			}
		}

		/// <summary>
		/// FormDwlnProgress opens the serial port in its constructor. It shows its own message and
		/// sets Cancel when the port cannot be opened or the image header is wrong.
		/// </summary>
		private void buttonLaduj_Click(object sender, System.EventArgs e)
		{
			ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

			zapiszPolaczenie();
			FormDwlnProgress f;
			try
			{
				f = new FormDwlnProgress(projekt, (int)numericUpDownNrSter.Value, (int)numericUpDownNrSterEnd.Value,
					comboBoxPredkosc.Text, comboBoxFormat.Text, ref bufor1, rozmiar1);
			}
			catch
			{
				MessageBox.Show(rm.GetString("StringInicjowaniePortu") + " " + projekt.portCOMname, rm.GetString("StringLadowanie"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The progress dialog is then not shown, and this dialog stays open.
			if (f.DialogResult == DialogResult.Cancel)
			{
				return;
			}
			if (f.ShowDialog() == DialogResult.OK)
			{
				// Otherwise this dialog stays open so the load can be tried again.
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.radioButtonTcpip = new System.Windows.Forms.RadioButton();
			this.labelIP = new System.Windows.Forms.Label();
			this.textBoxIP = new System.Windows.Forms.TextBox();
			this.radioButtonCom = new System.Windows.Forms.RadioButton();
			this.labelPort = new System.Windows.Forms.Label();
			this.comboBoxPort = new System.Windows.Forms.ComboBox();
			this.labelTimeOut = new System.Windows.Forms.Label();
			this.numericUpDownTimeOut = new System.Windows.Forms.NumericUpDown();
			this.labelPredkosc = new System.Windows.Forms.Label();
			this.comboBoxPredkosc = new System.Windows.Forms.ComboBox();
			this.labelFormat = new System.Windows.Forms.Label();
			this.comboBoxFormat = new System.Windows.Forms.ComboBox();
			this.labelNrSter = new System.Windows.Forms.Label();
			this.numericUpDownNrSter = new System.Windows.Forms.NumericUpDown();
			this.labelNrSterEnd = new System.Windows.Forms.Label();
			this.numericUpDownNrSterEnd = new System.Windows.Forms.NumericUpDown();
			this.buttonSzukaj = new System.Windows.Forms.Button();
			this.labelWersja = new System.Windows.Forms.Label();
			this.buttonLaduj = new System.Windows.Forms.Button();
			this.buttonZamknij = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNrSter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNrSterEnd)).BeginInit();
			this.SuspendLayout();
			// 
			// radioButtonTcpip
			// 
			this.radioButtonTcpip.Location = new System.Drawing.Point(12, 12);
			this.radioButtonTcpip.Name = "radioButtonTcpip";
			this.radioButtonTcpip.Size = new System.Drawing.Size(120, 20);
			this.radioButtonTcpip.TabIndex = 0;
			this.radioButtonTcpip.Text = "TCP/IP";
			this.radioButtonTcpip.CheckedChanged += new System.EventHandler(this.radioButtonTcpip_CheckedChanged);
			// 
			// labelIP
			// 
			this.labelIP.Location = new System.Drawing.Point(140, 14);
			this.labelIP.Name = "labelIP";
			this.labelIP.Size = new System.Drawing.Size(90, 20);
			this.labelIP.TabIndex = 1;
			this.labelIP.Text = "Adres IP";
			// 
			// textBoxIP
			// 
			this.textBoxIP.Location = new System.Drawing.Point(235, 12);
			this.textBoxIP.Name = "textBoxIP";
			this.textBoxIP.Size = new System.Drawing.Size(130, 20);
			this.textBoxIP.TabIndex = 2;
			// 
			// radioButtonCom
			// 
			this.radioButtonCom.Location = new System.Drawing.Point(12, 42);
			this.radioButtonCom.Name = "radioButtonCom";
			this.radioButtonCom.Size = new System.Drawing.Size(120, 20);
			this.radioButtonCom.TabIndex = 3;
			this.radioButtonCom.Text = "Port szeregowy";
			// 
			// labelPort
			// 
			this.labelPort.Location = new System.Drawing.Point(140, 44);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(90, 20);
			this.labelPort.TabIndex = 4;
			this.labelPort.Text = "Port";
			// 
			// comboBoxPort
			// 
			this.comboBoxPort.Location = new System.Drawing.Point(235, 41);
			this.comboBoxPort.Name = "comboBoxPort";
			this.comboBoxPort.Size = new System.Drawing.Size(130, 21);
			this.comboBoxPort.TabIndex = 5;
			// 
			// labelTimeOut
			// 
			this.labelTimeOut.Location = new System.Drawing.Point(140, 72);
			this.labelTimeOut.Name = "labelTimeOut";
			this.labelTimeOut.Size = new System.Drawing.Size(90, 20);
			this.labelTimeOut.TabIndex = 6;
			this.labelTimeOut.Text = "Czas odp. [ms]";
			// 
			// numericUpDownTimeOut
			// 
			this.numericUpDownTimeOut.Increment = new decimal(10);
			this.numericUpDownTimeOut.Location = new System.Drawing.Point(235, 70);
			this.numericUpDownTimeOut.Maximum = new decimal(10000);
			this.numericUpDownTimeOut.Name = "numericUpDownTimeOut";
			this.numericUpDownTimeOut.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownTimeOut.TabIndex = 7;
			// 
			// labelPredkosc
			// 
			this.labelPredkosc.Location = new System.Drawing.Point(140, 100);
			this.labelPredkosc.Name = "labelPredkosc";
			this.labelPredkosc.Size = new System.Drawing.Size(90, 20);
			this.labelPredkosc.TabIndex = 8;
			this.labelPredkosc.Text = "Prędkość";
			// 
			// comboBoxPredkosc
			// 
			this.comboBoxPredkosc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPredkosc.Items.AddRange(new object[] {"1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200"});
			this.comboBoxPredkosc.Location = new System.Drawing.Point(235, 97);
			this.comboBoxPredkosc.Name = "comboBoxPredkosc";
			this.comboBoxPredkosc.Size = new System.Drawing.Size(90, 21);
			this.comboBoxPredkosc.TabIndex = 9;
			// 
			// labelFormat
			// 
			this.labelFormat.Location = new System.Drawing.Point(140, 128);
			this.labelFormat.Name = "labelFormat";
			this.labelFormat.Size = new System.Drawing.Size(90, 20);
			this.labelFormat.TabIndex = 10;
			this.labelFormat.Text = "Format";
			// 
			// comboBoxFormat
			// 
			this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFormat.Items.AddRange(new object[] {"8n1", "8n2", "8e1", "8o1"});
			this.comboBoxFormat.Location = new System.Drawing.Point(235, 125);
			this.comboBoxFormat.Name = "comboBoxFormat";
			this.comboBoxFormat.Size = new System.Drawing.Size(90, 21);
			this.comboBoxFormat.TabIndex = 11;
			// 
			// labelNrSter
			// 
			this.labelNrSter.Location = new System.Drawing.Point(12, 162);
			this.labelNrSter.Name = "labelNrSter";
			this.labelNrSter.Size = new System.Drawing.Size(120, 20);
			this.labelNrSter.TabIndex = 12;
			this.labelNrSter.Text = "Sterowniki od nr";
			// 
			// numericUpDownNrSter
			// 
			this.numericUpDownNrSter.Location = new System.Drawing.Point(140, 160);
			this.numericUpDownNrSter.Maximum = new decimal(255);
			this.numericUpDownNrSter.Name = "numericUpDownNrSter";
			this.numericUpDownNrSter.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownNrSter.TabIndex = 13;
			// 
			// labelNrSterEnd
			// 
			this.labelNrSterEnd.Location = new System.Drawing.Point(210, 162);
			this.labelNrSterEnd.Name = "labelNrSterEnd";
			this.labelNrSterEnd.Size = new System.Drawing.Size(25, 20);
			this.labelNrSterEnd.TabIndex = 14;
			this.labelNrSterEnd.Text = "do";
			// 
			// numericUpDownNrSterEnd
			// 
			this.numericUpDownNrSterEnd.Location = new System.Drawing.Point(235, 160);
			this.numericUpDownNrSterEnd.Maximum = new decimal(255);
			this.numericUpDownNrSterEnd.Name = "numericUpDownNrSterEnd";
			this.numericUpDownNrSterEnd.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownNrSterEnd.TabIndex = 15;
			// 
			// buttonSzukaj
			// 
			this.buttonSzukaj.Location = new System.Drawing.Point(12, 196);
			this.buttonSzukaj.Name = "buttonSzukaj";
			this.buttonSzukaj.Size = new System.Drawing.Size(120, 23);
			this.buttonSzukaj.TabIndex = 16;
			this.buttonSzukaj.Text = "Szukaj sterownika";
			this.buttonSzukaj.UseVisualStyleBackColor = true;
			this.buttonSzukaj.Click += new System.EventHandler(this.buttonSzukaj_Click);
			// 
			// labelWersja
			// 
			this.labelWersja.Location = new System.Drawing.Point(140, 201);
			this.labelWersja.Name = "labelWersja";
			this.labelWersja.Size = new System.Drawing.Size(225, 20);
			this.labelWersja.TabIndex = 17;
			this.labelWersja.Text = "Wersja programu:";
			// 
			// buttonLaduj
			// 
			this.buttonLaduj.Location = new System.Drawing.Point(209, 236);
			this.buttonLaduj.Name = "buttonLaduj";
			this.buttonLaduj.Size = new System.Drawing.Size(75, 23);
			this.buttonLaduj.TabIndex = 18;
			this.buttonLaduj.Text = "Ładuj";
			this.buttonLaduj.UseVisualStyleBackColor = true;
			this.buttonLaduj.Click += new System.EventHandler(this.buttonLaduj_Click);
			// 
			// buttonZamknij
			// 
			this.buttonZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonZamknij.Location = new System.Drawing.Point(290, 236);
			this.buttonZamknij.Name = "buttonZamknij";
			this.buttonZamknij.Size = new System.Drawing.Size(75, 23);
			this.buttonZamknij.TabIndex = 19;
			this.buttonZamknij.Text = "Zamknij";
			this.buttonZamknij.UseVisualStyleBackColor = true;
			// 
			// FormDownloadConfig
			// 
			this.AcceptButton = this.buttonLaduj;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonZamknij;
			this.ClientSize = new System.Drawing.Size(377, 271);
			this.Controls.Add(this.radioButtonTcpip);
			this.Controls.Add(this.labelIP);
			this.Controls.Add(this.textBoxIP);
			this.Controls.Add(this.radioButtonCom);
			this.Controls.Add(this.labelPort);
			this.Controls.Add(this.comboBoxPort);
			this.Controls.Add(this.labelTimeOut);
			this.Controls.Add(this.numericUpDownTimeOut);
			this.Controls.Add(this.labelPredkosc);
			this.Controls.Add(this.comboBoxPredkosc);
			this.Controls.Add(this.labelFormat);
			this.Controls.Add(this.comboBoxFormat);
			this.Controls.Add(this.labelNrSter);
			this.Controls.Add(this.numericUpDownNrSter);
			this.Controls.Add(this.labelNrSterEnd);
			this.Controls.Add(this.numericUpDownNrSterEnd);
			this.Controls.Add(this.buttonSzukaj);
			this.Controls.Add(this.labelWersja);
			this.Controls.Add(this.buttonLaduj);
			this.Controls.Add(this.buttonZamknij);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDownloadConfig";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Ładowanie programu do sterownika";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNrSter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNrSterEnd)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
