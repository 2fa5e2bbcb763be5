/*
 * Lets the user edit a single address in a modal dialog. The caller passes the address to
 * setAdres, shows the form, and reads the result with getAdres. Ports show their index shifted by
 * one, so przesuniecie is applied both when the spin box is filled and when it is read back on OK.
 * The automatic box locks the index field in setAdres and in its own change handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Brivalin
{
	/// <summary>
	/// Edits one address: its name, index, automatic flag and description. It works on a copy of
	/// the address given to setAdres, so the caller's object stays as it was until the caller takes
	/// the copy back with getAdres.
	/// </summary>
	public class Form1punkt : System.Windows.Forms.Form
	{
		private Tav_projekt projekt;
		/// <summary>
		/// The working copy; getAdres returns this object, which holds the edits only if OK was
		/// pressed.
		/// </summary>
		private Tav_AdresClass adres;

		private System.Windows.Forms.Label labelAdres;
		private System.Windows.Forms.Label labelTyp;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxNazwa;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownIndeks;
		private System.Windows.Forms.CheckBox checkBoxAutomatyczny;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxOpis;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnuluj;
		private System.ComponentModel.IContainer components = null;

		public Form1punkt(Tav_projekt proj)
		{
			projekt = proj;

			InitializeComponent();

			labelAdres.Text = Teksty.StringAdres;
		}

		/// <summary>
		/// Ports (types 0, 1, 3 and 4) show the index plus one, as the address list does.
		/// </summary>
		private int przesuniecie()
		{
			if(adres.typ_adr == 0 || adres.typ_adr == 1 || adres.typ_adr == 3 || adres.typ_adr == 4)
				return 1;
			return 0;
		}

		public void setAdres(Tav_AdresClass adr)
		{
			adres = new Tav_AdresClass(adr);

			// Types other than 0, 1, 3, 4, 7 and 8 leave the type label empty.
			switch(adres.typ_adr)
			{
				case 0: labelTyp.Text = Teksty.StringWEB; break;
				case 1: labelTyp.Text = Teksty.StringWYB; break;
				case 3: labelTyp.Text = Teksty.StringWEA; break;
				case 4: labelTyp.Text = Teksty.StringWYA; break;
				case 7: labelTyp.Text = Teksty.StringFLAG; break;
				case 8: labelTyp.Text = Teksty.StringREG; break;
				default: labelTyp.Text = ""; break;
			}
			textBoxNazwa.Text = adres.nazwa;
			// An index not yet given (-1) is shown as the lowest value.
			numericUpDownIndeks.Minimum = przesuniecie();
			// Minimum is set first. For example a port with indeks 4 shows 5, and a flag with
			// indeks -1 shows 0; a shown value above the 65535 maximum throws.
			numericUpDownIndeks.Value = Math.Max(numericUpDownIndeks.Minimum, adres.indeks + przesuniecie());
			checkBoxAutomatyczny.Checked = adres.automatyczny;
			// With enb_auto false the box still shows the stored flag but cannot be changed.
			checkBoxAutomatyczny.Enabled = adres.enb_auto;
			numericUpDownIndeks.Enabled = !adres.automatyczny;
			textBoxOpis.Text = adres.opis;
		}

		public Tav_AdresClass getAdres()
		{
			return adres;
		}

		private void checkBoxAutomatyczny_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the index field locked while automatic, matching setAdres.
			numericUpDownIndeks.Enabled = !checkBoxAutomatyczny.Checked;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// An automatic address keeps its old index; the compiler gives it one.
			adres.nazwa = textBoxNazwa.Text;
			adres.automatyczny = checkBoxAutomatyczny.Checked;
			// For example a port with 5 in the box stores indeks 4.
			if(!adres.automatyczny)
				adres.indeks = (int)numericUpDownIndeks.Value - przesuniecie();
			adres.opis = textBoxOpis.Text;
			// The OK button has no DialogResult of its own, so this assignment is what closes the
			// modal dialog.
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
			this.labelAdres = new System.Windows.Forms.Label();
			this.labelTyp = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxNazwa = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownIndeks = new System.Windows.Forms.NumericUpDown();
			this.checkBoxAutomatyczny = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxOpis = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIndeks)).BeginInit();
			this.SuspendLayout();
			// 
			// labelAdres
			// 
			this.labelAdres.AutoSize = true;
			this.labelAdres.Location = new System.Drawing.Point(12, 15);
			this.labelAdres.Name = "labelAdres";
			this.labelAdres.TabIndex = 0;
			this.labelAdres.Text = "Adres:";
			// 
			// labelTyp
			// 
			this.labelTyp.AutoSize = true;
			this.labelTyp.Location = new System.Drawing.Point(80, 15);
			this.labelTyp.Name = "labelTyp";
			this.labelTyp.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 44);
			this.label1.Name = "label1";
			this.label1.TabIndex = 2;
			this.label1.Text = "Nazwa:";
			// 
			// textBoxNazwa
			// 
			this.textBoxNazwa.Location = new System.Drawing.Point(80, 41);
			this.textBoxNazwa.Name = "textBoxNazwa";
			this.textBoxNazwa.Size = new System.Drawing.Size(260, 20);
			this.textBoxNazwa.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 72);
			this.label2.Name = "label2";
			this.label2.TabIndex = 4;
			this.label2.Text = "Indeks:";
			// 
			// numericUpDownIndeks
			// 
			this.numericUpDownIndeks.Location = new System.Drawing.Point(80, 69);
			this.numericUpDownIndeks.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.numericUpDownIndeks.Name = "numericUpDownIndeks";
			this.numericUpDownIndeks.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownIndeks.TabIndex = 5;
			// 
			// checkBoxAutomatyczny
			// 
			this.checkBoxAutomatyczny.AutoSize = true;
			this.checkBoxAutomatyczny.Location = new System.Drawing.Point(180, 70);
			this.checkBoxAutomatyczny.Name = "checkBoxAutomatyczny";
			this.checkBoxAutomatyczny.TabIndex = 6;
			this.checkBoxAutomatyczny.Text = "Automatyczny";
			this.checkBoxAutomatyczny.UseVisualStyleBackColor = true;
			this.checkBoxAutomatyczny.CheckedChanged += new System.EventHandler(this.checkBoxAutomatyczny_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 100);
			this.label3.Name = "label3";
			this.label3.TabIndex = 7;
			this.label3.Text = "Opis:";
			// 
			// textBoxOpis
			// 
			this.textBoxOpis.Location = new System.Drawing.Point(80, 97);
			this.textBoxOpis.Name = "textBoxOpis";
			this.textBoxOpis.Size = new System.Drawing.Size(260, 20);
			this.textBoxOpis.TabIndex = 8;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(184, 130);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnuluj.Location = new System.Drawing.Point(265, 130);
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.Size = new System.Drawing.Size(75, 23);
			this.buttonAnuluj.TabIndex = 10;
			this.buttonAnuluj.Text = "Anuluj";
			this.buttonAnuluj.UseVisualStyleBackColor = true;
			// 
			// Form1punkt
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAnuluj;
			this.ClientSize = new System.Drawing.Size(352, 165);
			this.Controls.Add(this.buttonAnuluj);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxOpis);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.checkBoxAutomatyczny);
			this.Controls.Add(this.numericUpDownIndeks);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxNazwa);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelTyp);
			this.Controls.Add(this.labelAdres);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1punkt";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Punkt";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIndeks)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
