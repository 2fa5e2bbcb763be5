/*
 * Edits the compile-time settings of a project in a modal dialog. The caller runs setProjekt
 * before showing it; the controls are filled from the project and the module list is copied into
 * moduly. Nothing touches the project until buttonOK_Click writes every field back and hands over
 * the working list. The module editor gets yet another copy, so a cancelled edit there leaves the
 * working list as it was, and Cancel here leaves the project unchanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Brivalin
{
	/// <summary>
	/// Edits the project settings that the compiler writes into the program image: the two
	/// program cycles, the controller number, the RS speed and format codes, the five texts, the
	/// compiler notes, the terminal images file and the S20 module list. The project changes only
	/// on OK.
	/// </summary>
	public class FormOpcje : System.Windows.Forms.Form
	{
		private Tav_projekt projekt;
		/// <summary>
		/// The working module list; it replaces the project's list only on OK.
		/// </summary>
		private ArrayList moduly;

		private System.Windows.Forms.Label labelCykl1;
		private System.Windows.Forms.NumericUpDown numericUpDownCykl1;
		private System.Windows.Forms.Label labelCykl2;
		private System.Windows.Forms.NumericUpDown numericUpDownCykl2;
		private System.Windows.Forms.Label labelSterNr;
		private System.Windows.Forms.NumericUpDown numericUpDownSterNr;
		private System.Windows.Forms.Label labelRsBaud;
		private System.Windows.Forms.ComboBox comboBoxRsBaud;
		private System.Windows.Forms.Label labelRsParity;
		private System.Windows.Forms.ComboBox comboBoxRsParity;
		private System.Windows.Forms.CheckBox checkBoxCompInfo;
		private System.Windows.Forms.Label labelStr1;
		private System.Windows.Forms.TextBox textBoxStr1;
		private System.Windows.Forms.Label labelStr2;
		private System.Windows.Forms.TextBox textBoxStr2;
		private System.Windows.Forms.Label labelStr3;
		private System.Windows.Forms.TextBox textBoxStr3;
		private System.Windows.Forms.Label labelStr4;
		private System.Windows.Forms.TextBox textBoxStr4;
		private System.Windows.Forms.Label labelStr5;
		private System.Windows.Forms.TextBox textBoxStr5;
		private System.Windows.Forms.CheckBox checkBoxDodajObrazy;
		private System.Windows.Forms.TextBox textBoxObrazy;
		private System.Windows.Forms.Button buttonObrazy;
		private System.Windows.Forms.CheckBox checkBoxS20;
		private System.Windows.Forms.Button buttonModuly;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnuluj;
		private System.Windows.Forms.OpenFileDialog openFileDialogObrazy;
		private System.ComponentModel.IContainer components = null;

		public FormOpcje()
		{
			InitializeComponent();

			// Both cycle labels take their texts from the Brivalin.Teksty resources; the designer
			// leaves them empty.
			ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);
			labelCykl1.Text = rm.GetString("StringCyklSterowanie");
			labelCykl2.Text = rm.GetString("StringCyklRegulacje");
		}

		/// <summary>
		/// Fills the dialog from the project. The flag is kept as the caller passes it; the dialog
		/// makes no use of it.
		/// </summary>
		public void setProjekt(ref Tav_projekt proj, bool flaga)
		{
			// The project is written only in buttonOK_Click.
			projekt = proj;
			// NumericUpDown throws if a stored cycle or controller number lies outside 0 to 255.
			numericUpDownCykl1.Value = projekt.CyklProg1;
			numericUpDownCykl2.Value = projekt.CyklProg2;
			numericUpDownSterNr.Value = projekt.SterNr;
			// The RS speed and format are stored in the image as one byte each: the position in
			// the list. A code outside the list leaves nothing selected and is kept on OK.
			if (projekt.RsBaud < comboBoxRsBaud.Items.Count)
				comboBoxRsBaud.SelectedIndex = projekt.RsBaud;
			// For example RsBaud 3 selects "9600", RsParity 2 selects "8e1", and a parity code of
			// 4 or more selects nothing.
			if (projekt.RsParity < comboBoxRsParity.Items.Count)
				comboBoxRsParity.SelectedIndex = projekt.RsParity;
			textBoxStr1.Text = projekt.str1;
			textBoxStr2.Text = projekt.str2;
			textBoxStr3.Text = projekt.str3;
			textBoxStr4.Text = projekt.str4;
			textBoxStr5.Text = projekt.str5;
			checkBoxCompInfo.Checked = projekt.bCompInfoOn;
			checkBoxDodajObrazy.Checked = projekt.bDodajObrazy;
			textBoxObrazy.Text = projekt.nazwaPlikuObrazow;
			checkBoxS20.Checked = projekt.bS20;
			// Set directly because CheckedChanged fires only when the value changes, so an
			// unchanged false would leave the button as the designer made it.
			buttonModuly.Enabled = projekt.bS20;
			moduly = Kopia(projekt.GetModuly());
		}

		/// <summary>
		/// FormModuly edits the list it is given in place, so it gets a copy, and the copy is kept
		/// only when that dialog ends with OK.
		/// </summary>
		private static ArrayList Kopia(ArrayList lista)
		{
			// Only oznaczenie, id and pozycja are carried into each new ModulClass. An empty list
			// gives an empty copy, and an item of another type stops the loop with a cast
			// exception.
			ArrayList kopia = new ArrayList();
			foreach (ModulClass m in lista)
			{
				ModulClass k = new ModulClass();
				k.oznaczenie = m.oznaczenie;
				k.id = m.id;
				k.pozycja = m.pozycja;
				kopia.Add(k);
			}
			return kopia;
		}

		private void buttonModuly_Click(object sender, System.EventArgs e)
		{
			// A fresh copy each time, so a cancelled FormModuly leaves moduly as it was.
			FormModuly f = new FormModuly(Kopia(moduly));
			if (f.ShowDialog() == DialogResult.OK)
			{
				moduly = f.GetModuly();
			}
		}

		private void checkBoxS20_CheckedChanged(object sender, System.EventArgs e)
		{
			buttonModuly.Enabled = checkBoxS20.Checked;
		}

		private void buttonObrazy_Click(object sender, System.EventArgs e)
		{
			// Starts the file dialog at the current path.
			openFileDialogObrazy.FileName = textBoxObrazy.Text;
			if (openFileDialogObrazy.ShowDialog() == DialogResult.OK)
			{
				textBoxObrazy.Text = openFileDialogObrazy.FileName;
				// Picking a file also ticks the box that adds the images.
				checkBoxDodajObrazy.Checked = true;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			projekt.CyklProg1 = (int)numericUpDownCykl1.Value;
			projekt.CyklProg2 = (int)numericUpDownCykl2.Value;
			projekt.SterNr = (int)numericUpDownSterNr.Value;
			// With nothing selected, the index is -1 and the project keeps its old code.
			if (comboBoxRsBaud.SelectedIndex >= 0)
				projekt.RsBaud = comboBoxRsBaud.SelectedIndex;
			if (comboBoxRsParity.SelectedIndex >= 0)
				projekt.RsParity = comboBoxRsParity.SelectedIndex;
			projekt.str1 = textBoxStr1.Text;
			projekt.str2 = textBoxStr2.Text;
			projekt.str3 = textBoxStr3.Text;
			projekt.str4 = textBoxStr4.Text;
			projekt.str5 = textBoxStr5.Text;
			projekt.bCompInfoOn = checkBoxCompInfo.Checked;
			projekt.bDodajObrazy = checkBoxDodajObrazy.Checked;
			projekt.nazwaPlikuObrazow = textBoxObrazy.Text;
			projekt.bS20 = checkBoxS20.Checked;
			// The list is stored even when S20 is unchecked.
			projekt.SetModuly(moduly);
			// The OK button has no DialogResult of its own; this assignment closes the dialog.
			DialogResult = DialogResult.OK;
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
			this.labelCykl1 = new System.Windows.Forms.Label();
			this.numericUpDownCykl1 = new System.Windows.Forms.NumericUpDown();
			this.labelCykl2 = new System.Windows.Forms.Label();
			this.numericUpDownCykl2 = new System.Windows.Forms.NumericUpDown();
			this.labelSterNr = new System.Windows.Forms.Label();
			this.numericUpDownSterNr = new System.Windows.Forms.NumericUpDown();
			this.labelRsBaud = new System.Windows.Forms.Label();
			this.comboBoxRsBaud = new System.Windows.Forms.ComboBox();
			this.labelRsParity = new System.Windows.Forms.Label();
			this.comboBoxRsParity = new System.Windows.Forms.ComboBox();
			this.checkBoxCompInfo = new System.Windows.Forms.CheckBox();
			this.labelStr1 = new System.Windows.Forms.Label();
			this.textBoxStr1 = new System.Windows.Forms.TextBox();
			this.labelStr2 = new System.Windows.Forms.Label();
			this.textBoxStr2 = new System.Windows.Forms.TextBox();
			this.labelStr3 = new System.Windows.Forms.Label();
			this.textBoxStr3 = new System.Windows.Forms.TextBox();
			this.labelStr4 = new System.Windows.Forms.Label();
			this.textBoxStr4 = new System.Windows.Forms.TextBox();
			this.labelStr5 = new System.Windows.Forms.Label();
			this.textBoxStr5 = new System.Windows.Forms.TextBox();
			this.checkBoxDodajObrazy = new System.Windows.Forms.CheckBox();
			this.textBoxObrazy = new System.Windows.Forms.TextBox();
			this.buttonObrazy = new System.Windows.Forms.Button();
			this.checkBoxS20 = new System.Windows.Forms.CheckBox();
			this.buttonModuly = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.openFileDialogObrazy = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCykl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCykl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSterNr)).BeginInit();
			this.SuspendLayout();
			// 
			// labelCykl1
			// 
			this.labelCykl1.Location = new System.Drawing.Point(12, 14);
			this.labelCykl1.Name = "labelCykl1";
			this.labelCykl1.Size = new System.Drawing.Size(130, 20);
			this.labelCykl1.TabIndex = 0;
			// 
			// numericUpDownCykl1
			// 
			this.numericUpDownCykl1.Location = new System.Drawing.Point(145, 12);
			this.numericUpDownCykl1.Maximum = new decimal(255);
			this.numericUpDownCykl1.Name = "numericUpDownCykl1";
			this.numericUpDownCykl1.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownCykl1.TabIndex = 1;
			// 
			// labelCykl2
			// 
			this.labelCykl2.Location = new System.Drawing.Point(12, 40);
			this.labelCykl2.Name = "labelCykl2";
			this.labelCykl2.Size = new System.Drawing.Size(130, 20);
			this.labelCykl2.TabIndex = 2;
			// 
			// numericUpDownCykl2
			// 
			this.numericUpDownCykl2.Location = new System.Drawing.Point(145, 38);
			this.numericUpDownCykl2.Maximum = new decimal(255);
			this.numericUpDownCykl2.Name = "numericUpDownCykl2";
			this.numericUpDownCykl2.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownCykl2.TabIndex = 3;
			// 
			// labelSterNr
			// 
			this.labelSterNr.Location = new System.Drawing.Point(12, 66);
			this.labelSterNr.Name = "labelSterNr";
			this.labelSterNr.Size = new System.Drawing.Size(130, 20);
			this.labelSterNr.TabIndex = 4;
			this.labelSterNr.Text = "Numer sterownika";
			// 
			// numericUpDownSterNr
			// 
			this.numericUpDownSterNr.Location = new System.Drawing.Point(145, 64);
			this.numericUpDownSterNr.Maximum = new decimal(255);
			this.numericUpDownSterNr.Name = "numericUpDownSterNr";
			this.numericUpDownSterNr.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownSterNr.TabIndex = 5;
			// 
			// labelRsBaud
			// 
			this.labelRsBaud.Location = new System.Drawing.Point(12, 92);
			this.labelRsBaud.Name = "labelRsBaud";
			this.labelRsBaud.Size = new System.Drawing.Size(130, 20);
			this.labelRsBaud.TabIndex = 6;
			this.labelRsBaud.Text = "Prędkość RS";
			// 
			// comboBoxRsBaud
			// 
			this.comboBoxRsBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRsBaud.Items.AddRange(new object[] {"1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200"});
			this.comboBoxRsBaud.Location = new System.Drawing.Point(145, 89);
			this.comboBoxRsBaud.Name = "comboBoxRsBaud";
			this.comboBoxRsBaud.Size = new System.Drawing.Size(90, 21);
			this.comboBoxRsBaud.TabIndex = 7;
			// 
			// labelRsParity
			// 
			this.labelRsParity.Location = new System.Drawing.Point(12, 118);
			this.labelRsParity.Name = "labelRsParity";
			this.labelRsParity.Size = new System.Drawing.Size(130, 20);
			this.labelRsParity.TabIndex = 8;
			this.labelRsParity.Text = "Format RS";
			// 
			// comboBoxRsParity
			// 
			this.comboBoxRsParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRsParity.Items.AddRange(new object[] {"8n1", "8n2", "8e1", "8o1"});
			this.comboBoxRsParity.Location = new System.Drawing.Point(145, 115);
			this.comboBoxRsParity.Name = "comboBoxRsParity";
			this.comboBoxRsParity.Size = new System.Drawing.Size(90, 21);
			this.comboBoxRsParity.TabIndex = 9;
			// 
			// checkBoxCompInfo
			// 
			this.checkBoxCompInfo.Location = new System.Drawing.Point(12, 144);
			this.checkBoxCompInfo.Name = "checkBoxCompInfo";
			this.checkBoxCompInfo.Size = new System.Drawing.Size(223, 20);
			this.checkBoxCompInfo.TabIndex = 10;
			this.checkBoxCompInfo.Text = "Uwagi kompilatora w raporcie";
			// 
			// labelStr1
			// 
			this.labelStr1.Location = new System.Drawing.Point(250, 14);
			this.labelStr1.Name = "labelStr1";
			this.labelStr1.Size = new System.Drawing.Size(55, 20);
			this.labelStr1.TabIndex = 11;
			this.labelStr1.Text = "Tekst 1";
			// 
			// textBoxStr1
			// 
			this.textBoxStr1.Location = new System.Drawing.Point(310, 12);
			this.textBoxStr1.Name = "textBoxStr1";
			this.textBoxStr1.Size = new System.Drawing.Size(160, 20);
			this.textBoxStr1.TabIndex = 12;
			// 
			// labelStr2
			// 
			this.labelStr2.Location = new System.Drawing.Point(250, 40);
			this.labelStr2.Name = "labelStr2";
			this.labelStr2.Size = new System.Drawing.Size(55, 20);
			this.labelStr2.TabIndex = 13;
			this.labelStr2.Text = "Tekst 2";
			// 
			// textBoxStr2
			// 
			this.textBoxStr2.Location = new System.Drawing.Point(310, 38);
			this.textBoxStr2.Name = "textBoxStr2";
			this.textBoxStr2.Size = new System.Drawing.Size(160, 20);
			this.textBoxStr2.TabIndex = 14;
			// 
			// labelStr3
			// 
			this.labelStr3.Location = new System.Drawing.Point(250, 66);
			this.labelStr3.Name = "labelStr3";
			this.labelStr3.Size = new System.Drawing.Size(55, 20);
			this.labelStr3.TabIndex = 15;
			this.labelStr3.Text = "Tekst 3";
			// 
			// textBoxStr3
			// 
			this.textBoxStr3.Location = new System.Drawing.Point(310, 64);
			this.textBoxStr3.Name = "textBoxStr3";
			this.textBoxStr3.Size = new System.Drawing.Size(160, 20);
			this.textBoxStr3.TabIndex = 16;
			// 
			// labelStr4
			// 
			this.labelStr4.Location = new System.Drawing.Point(250, 92);
			this.labelStr4.Name = "labelStr4";
			this.labelStr4.Size = new System.Drawing.Size(55, 20);
			this.labelStr4.TabIndex = 17;
			this.labelStr4.Text = "Tekst 4";
			// 
			// textBoxStr4
			// 
			this.textBoxStr4.Location = new System.Drawing.Point(310, 90);
			this.textBoxStr4.Name = "textBoxStr4";
			this.textBoxStr4.Size = new System.Drawing.Size(160, 20);
			this.textBoxStr4.TabIndex = 18;
			// 
			// labelStr5
			// 
			this.labelStr5.Location = new System.Drawing.Point(250, 118);
			this.labelStr5.Name = "labelStr5";
			this.labelStr5.Size = new System.Drawing.Size(55, 20);
			this.labelStr5.TabIndex = 19;
			this.labelStr5.Text = "Tekst 5";
			// 
			// textBoxStr5
			// 
			this.textBoxStr5.Location = new System.Drawing.Point(310, 116);
			this.textBoxStr5.Name = "textBoxStr5";
			this.textBoxStr5.Size = new System.Drawing.Size(160, 20);
			this.textBoxStr5.TabIndex = 20;
			// 
			// checkBoxDodajObrazy
			// 
			this.checkBoxDodajObrazy.Location = new System.Drawing.Point(12, 176);
			this.checkBoxDodajObrazy.Name = "checkBoxDodajObrazy";
			this.checkBoxDodajObrazy.Size = new System.Drawing.Size(110, 20);
			this.checkBoxDodajObrazy.TabIndex = 21;
			this.checkBoxDodajObrazy.Text = "Dodaj obrazy";
			// 
			// textBoxObrazy
			// 
			this.textBoxObrazy.Location = new System.Drawing.Point(125, 175);
			this.textBoxObrazy.Name = "textBoxObrazy";
			this.textBoxObrazy.Size = new System.Drawing.Size(310, 20);
			this.textBoxObrazy.TabIndex = 22;
			// 
			// buttonObrazy
			// 
			this.buttonObrazy.Location = new System.Drawing.Point(440, 174);
			this.buttonObrazy.Name = "buttonObrazy";
			this.buttonObrazy.Size = new System.Drawing.Size(30, 22);
			this.buttonObrazy.TabIndex = 23;
			this.buttonObrazy.Text = "...";
			this.buttonObrazy.UseVisualStyleBackColor = true;
			this.buttonObrazy.Click += new System.EventHandler(this.buttonObrazy_Click);
			// 
			// checkBoxS20
			// 
			this.checkBoxS20.Location = new System.Drawing.Point(12, 206);
			this.checkBoxS20.Name = "checkBoxS20";
			this.checkBoxS20.Size = new System.Drawing.Size(110, 20);
			this.checkBoxS20.TabIndex = 24;
			this.checkBoxS20.Text = "S20";
			this.checkBoxS20.CheckedChanged += new System.EventHandler(this.checkBoxS20_CheckedChanged);
			// 
			// buttonModuly
			// 
			this.buttonModuly.Location = new System.Drawing.Point(125, 204);
			this.buttonModuly.Name = "buttonModuly";
			this.buttonModuly.Size = new System.Drawing.Size(90, 23);
			this.buttonModuly.TabIndex = 25;
			this.buttonModuly.Text = "Moduły...";
			this.buttonModuly.UseVisualStyleBackColor = true;
			this.buttonModuly.Click += new System.EventHandler(this.buttonModuly_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(314, 245);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 26;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnuluj.Location = new System.Drawing.Point(395, 245);
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.Size = new System.Drawing.Size(75, 23);
			this.buttonAnuluj.TabIndex = 27;
			this.buttonAnuluj.Text = "Anuluj";
			this.buttonAnuluj.UseVisualStyleBackColor = true;
			// 
			// openFileDialogObrazy
			// 
			this.openFileDialogObrazy.Filter = "Pliki obrazów (*.obr)|*.obr|Wszystkie pliki (*.*)|*.*";
			// 
			// FormOpcje
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAnuluj;
			this.ClientSize = new System.Drawing.Size(482, 280);
			this.Controls.Add(this.labelCykl1);
			this.Controls.Add(this.numericUpDownCykl1);
			this.Controls.Add(this.labelCykl2);
			this.Controls.Add(this.numericUpDownCykl2);
			this.Controls.Add(this.labelSterNr);
			this.Controls.Add(this.numericUpDownSterNr);
			this.Controls.Add(this.labelRsBaud);
			this.Controls.Add(this.comboBoxRsBaud);
			this.Controls.Add(this.labelRsParity);
			this.Controls.Add(this.comboBoxRsParity);
			this.Controls.Add(this.checkBoxCompInfo);
			this.Controls.Add(this.labelStr1);
			this.Controls.Add(this.textBoxStr1);
			this.Controls.Add(this.labelStr2);
			this.Controls.Add(this.textBoxStr2);
			this.Controls.Add(this.labelStr3);
			this.Controls.Add(this.textBoxStr3);
			this.Controls.Add(this.labelStr4);
			this.Controls.Add(this.textBoxStr4);
			this.Controls.Add(this.labelStr5);
			this.Controls.Add(this.textBoxStr5);
			this.Controls.Add(this.checkBoxDodajObrazy);
			this.Controls.Add(this.textBoxObrazy);
			this.Controls.Add(this.buttonObrazy);
			this.Controls.Add(this.checkBoxS20);
			this.Controls.Add(this.buttonModuly);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonAnuluj);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOpcje";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Opcje";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCykl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCykl2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSterNr)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
