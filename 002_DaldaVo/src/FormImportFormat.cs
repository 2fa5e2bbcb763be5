/*
 * Edits import settings by copying them between an ImportPropClass and the dialog's controls: inic
 * fills the controls, GetData builds a fresh object from them, and formatyAdresu maps the combo
 * box index to a numeric base in both directions. The form does no checking of its own; OK and
 * Anuluj close it through DialogResult alone. Calling inic before showing the dialog gives the
 * combo box a selection; without it GetData leaves adrFormat as a new ImportPropClass sets it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Dialog for the settings of importing points from a text file: separators, the address
	/// range of each point type, the columns of name, address and description, and the base of
	/// the address. inic shows the settings, GetData returns them as edited.
	/// </summary>
	public class FormImportFormat : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxSeparatory;
		private System.Windows.Forms.TextBox textBoxZakresWeb;
		private System.Windows.Forms.TextBox textBoxZakresWea;
		private System.Windows.Forms.TextBox textBoxZakresFlagi;
		private System.Windows.Forms.TextBox textBoxZakresRej;
		private System.Windows.Forms.NumericUpDown numericUpDownNazwa;
		private System.Windows.Forms.NumericUpDown numericUpDownAdres;
		private System.Windows.Forms.ComboBox comboBoxFormat;
		private System.Windows.Forms.NumericUpDown numericUpDownOpis;
		private System.Windows.Forms.CheckBox checkBoxOpis;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Bases of the address, in the order of comboBoxFormat's items.
		/// </summary>
		private int[] formatyAdresu = new int[] { 2, 8, 10, 16 };
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormImportFormat()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxSeparatory = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxZakresWeb = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxZakresWea = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxZakresFlagi = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxZakresRej = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.numericUpDownNazwa = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.numericUpDownAdres = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxFormat = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.numericUpDownOpis = new System.Windows.Forms.NumericUpDown();
			this.checkBoxOpis = new System.Windows.Forms.CheckBox();
			this.button2 = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNazwa)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAdres)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpis)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "separatory:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxSeparatory
			// 
			this.textBoxSeparatory.Location = new System.Drawing.Point(168, 16);
			this.textBoxSeparatory.Name = "textBoxSeparatory";
			this.textBoxSeparatory.Size = new System.Drawing.Size(64, 20);
			this.textBoxSeparatory.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(152, 21);
			this.label2.TabIndex = 2;
			this.label2.Text = "zakres wejść bitowych:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxZakresWeb
			// 
			this.textBoxZakresWeb.Location = new System.Drawing.Point(168, 48);
			this.textBoxZakresWeb.Name = "textBoxZakresWeb";
			this.textBoxZakresWeb.Size = new System.Drawing.Size(160, 20);
			this.textBoxZakresWeb.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(152, 21);
			this.label3.TabIndex = 4;
			this.label3.Text = "zakres wejść analogowych:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxZakresWea
			// 
			this.textBoxZakresWea.Location = new System.Drawing.Point(168, 80);
			this.textBoxZakresWea.Name = "textBoxZakresWea";
			this.textBoxZakresWea.Size = new System.Drawing.Size(160, 20);
			this.textBoxZakresWea.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(152, 21);
			this.label4.TabIndex = 6;
			this.label4.Text = "zakres flag:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxZakresFlagi
			// 
			this.textBoxZakresFlagi.Location = new System.Drawing.Point(168, 112);
			this.textBoxZakresFlagi.Name = "textBoxZakresFlagi";
			this.textBoxZakresFlagi.Size = new System.Drawing.Size(160, 20);
			this.textBoxZakresFlagi.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(152, 21);
			this.label5.TabIndex = 8;
			this.label5.Text = "zakres rejestrów:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxZakresRej
			// 
			this.textBoxZakresRej.Location = new System.Drawing.Point(168, 144);
			this.textBoxZakresRej.Name = "textBoxZakresRej";
			this.textBoxZakresRej.Size = new System.Drawing.Size(160, 20);
			this.textBoxZakresRej.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 176);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(152, 21);
			this.label6.TabIndex = 10;
			this.label6.Text = "kolumna nazwy:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDownNazwa
			// 
			this.numericUpDownNazwa.Location = new System.Drawing.Point(168, 176);
			this.numericUpDownNazwa.Maximum = new decimal(99);
			this.numericUpDownNazwa.Minimum = new decimal(1);
			this.numericUpDownNazwa.Name = "numericUpDownNazwa";
			this.numericUpDownNazwa.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownNazwa.TabIndex = 11;
			this.numericUpDownNazwa.Value = new decimal(1);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 208);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(152, 21);
			this.label7.TabIndex = 12;
			this.label7.Text = "kolumna adresu:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDownAdres
			// 
			this.numericUpDownAdres.Location = new System.Drawing.Point(168, 208);
			this.numericUpDownAdres.Maximum = new decimal(99);
			this.numericUpDownAdres.Minimum = new decimal(1);
			this.numericUpDownAdres.Name = "numericUpDownAdres";
			this.numericUpDownAdres.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownAdres.TabIndex = 13;
			this.numericUpDownAdres.Value = new decimal(1);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 240);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(152, 21);
			this.label8.TabIndex = 14;
			this.label8.Text = "format adresu:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxFormat
			// 
			this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFormat.Items.AddRange(new object[] {
														 "dwójkowy (2)",
														 "ósemkowy (8)",
														 "dziesiętny (10)",
														 "szesnastkowy (16)"});
			this.comboBoxFormat.Location = new System.Drawing.Point(168, 240);
			this.comboBoxFormat.Name = "comboBoxFormat";
			this.comboBoxFormat.Size = new System.Drawing.Size(160, 21);
			this.comboBoxFormat.TabIndex = 15;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 272);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(152, 21);
			this.label9.TabIndex = 16;
			this.label9.Text = "kolumna opisu:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDownOpis
			// 
			this.numericUpDownOpis.Location = new System.Drawing.Point(168, 272);
			this.numericUpDownOpis.Maximum = new decimal(99);
			this.numericUpDownOpis.Minimum = new decimal(1);
			this.numericUpDownOpis.Name = "numericUpDownOpis";
			this.numericUpDownOpis.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownOpis.TabIndex = 17;
			this.numericUpDownOpis.Value = new decimal(1);
			// 
			// checkBoxOpis
			// 
			this.checkBoxOpis.Location = new System.Drawing.Point(232, 272);
			this.checkBoxOpis.Name = "checkBoxOpis";
			this.checkBoxOpis.Size = new System.Drawing.Size(96, 21);
			this.checkBoxOpis.TabIndex = 18;
			this.checkBoxOpis.Text = "import opisu";
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(8, 312);
			this.button2.Name = "button2";
			this.button2.TabIndex = 20;
			this.button2.Text = "Anuluj";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(253, 312);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 19;
			this.buttonOK.Text = "OK";
			// 
			// FormImportFormat
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(344, 350);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkBoxOpis);
			this.Controls.Add(this.textBoxSeparatory);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxZakresWeb);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxZakresWea);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxZakresFlagi);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBoxZakresRej);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.numericUpDownNazwa);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.numericUpDownAdres);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.comboBoxFormat);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.numericUpDownOpis);
			this.Controls.Add(this.label9);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormImportFormat";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Parametry importu";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNazwa)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAdres)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpis)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the settings of ip. An address base other than 2, 8, 10 or 16 shows as 10.
		/// </summary>
		public void inic(ImportPropClass ip)
		{
			textBoxSeparatory.Text = ip.strSepatatory;
			textBoxZakresWeb.Text = ip.strZakresAdrWeb;
			textBoxZakresWea.Text = ip.strZakresAdrWea;
			textBoxZakresFlagi.Text = ip.strZakresAdrFlagi;
			textBoxZakresRej.Text = ip.strZakresAdrRej;
			// NumericUpDown.Value throws ArgumentOutOfRangeException for values outside the
			// control's 1 to 99 range, so column numbers stored in ip must lie in it.
			numericUpDownNazwa.Value = ip.nazwaKolumna;
			numericUpDownAdres.Value = ip.adrKolumna;
			numericUpDownOpis.Value = ip.opisKolumna;
			checkBoxOpis.Checked = ip.onOpis;
			// The position of the base in formatyAdresu is also the combo box index; for example
			// 16 gives index 3, the hexadecimal item, while a base of 5 gives -1.
			int i = Array.IndexOf(formatyAdresu, ip.adrFormat);
			if (i < 0)
			{
				// Index 2 is the decimal item, so an unknown base shows as 10 and, once GetData
				// runs, comes back as 10 in the result too.
				i = 2;
			}
			comboBoxFormat.SelectedIndex = i;
		}

		/// <summary>
		/// Returns a new ImportPropClass holding the settings as shown in the dialog.
		/// </summary>
		public ImportPropClass GetData()
		{
			ImportPropClass ip = new ImportPropClass();
			ip.strSepatatory = textBoxSeparatory.Text;
			ip.strZakresAdrWeb = textBoxZakresWeb.Text;
			ip.strZakresAdrWea = textBoxZakresWea.Text;
			ip.strZakresAdrFlagi = textBoxZakresFlagi.Text;
			ip.strZakresAdrRej = textBoxZakresRej.Text;
			// These casts cannot overflow, because the controls cap their values at 99.
			ip.nazwaKolumna = (int)numericUpDownNazwa.Value;
			ip.adrKolumna = (int)numericUpDownAdres.Value;
			ip.opisKolumna = (int)numericUpDownOpis.Value;
			ip.onOpis = checkBoxOpis.Checked;
			// SelectedIndex stays -1 if inic was not called first; then the lookup is skipped and
			// adrFormat keeps the value a new ImportPropClass starts with.
			if (comboBoxFormat.SelectedIndex >= 0)
			{
				ip.adrFormat = formatyAdresu[comboBoxFormat.SelectedIndex];
			}
			return ip;
		}
	}
}
