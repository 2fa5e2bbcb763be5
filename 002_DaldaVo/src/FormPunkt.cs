/*
 * Builds a data-point dialog with no logic of its own. InitializeComponent lays out labelled
 * fields in one column, and AcceptButton and CancelButton tie Enter and Esc to OK and Anuluj. The
 * caller must fill both drop-down lists after construction and before ShowDialog, because they
 * start empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Dialog for a data point: name, description, address, type, cycle and controller. The
	/// caller fills comboBoxTyp from Tpunkt.formaty and comboBoxSter with TsterClass items, and
	/// reads the controls back after OK.
	/// </summary>
	public class FormPunkt : System.Windows.Forms.Form
	{
		/// <summary>
		/// Text boxes are neither checked nor converted here, so the caller must parse the address
		/// and cycle text and decide what to do with bad input.
		/// </summary>
		public System.Windows.Forms.TextBox textBoxNazwa;
		public System.Windows.Forms.TextBox textBoxOpis;
		public System.Windows.Forms.TextBox textBoxAdres;
		public System.Windows.Forms.TextBox textBoxCykl;
		/// <summary>
		/// The item index becomes Tpunkt.typ, so the list allows only its own items.
		/// </summary>
		public System.Windows.Forms.ComboBox comboBoxTyp;
		/// <summary>
		/// With DropDownList style, SelectedItem stays null until the user picks an item, and it
		/// also stays null if the list was left empty.
		/// </summary>
		public System.Windows.Forms.ComboBox comboBoxSter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The controls exist only after InitializeComponent, so callers fill and set them after
		/// construction.
		/// </summary>
		public FormPunkt()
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
			// The components container is never assigned in InitializeComponent, so it stays null
			// and the check skips it.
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
			this.textBoxNazwa = new System.Windows.Forms.TextBox();
			this.textBoxOpis = new System.Windows.Forms.TextBox();
			this.textBoxAdres = new System.Windows.Forms.TextBox();
			this.textBoxCykl = new System.Windows.Forms.TextBox();
			this.comboBoxTyp = new System.Windows.Forms.ComboBox();
			this.comboBoxSter = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "nazwa:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxNazwa
			// 
			this.textBoxNazwa.Location = new System.Drawing.Point(88, 16);
			this.textBoxNazwa.Name = "textBoxNazwa";
			this.textBoxNazwa.Size = new System.Drawing.Size(184, 20);
			this.textBoxNazwa.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 21);
			this.label2.TabIndex = 2;
			this.label2.Text = "opis:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxOpis
			// 
			this.textBoxOpis.Location = new System.Drawing.Point(88, 48);
			this.textBoxOpis.Name = "textBoxOpis";
			this.textBoxOpis.Size = new System.Drawing.Size(184, 20);
			this.textBoxOpis.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 21);
			this.label3.TabIndex = 4;
			this.label3.Text = "typ:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxTyp
			// 
			this.comboBoxTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTyp.Location = new System.Drawing.Point(88, 80);
			this.comboBoxTyp.Name = "comboBoxTyp";
			this.comboBoxTyp.Size = new System.Drawing.Size(184, 21);
			this.comboBoxTyp.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 21);
			this.label4.TabIndex = 6;
			this.label4.Text = "adres:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxAdres
			// 
			this.textBoxAdres.Location = new System.Drawing.Point(88, 112);
			this.textBoxAdres.Name = "textBoxAdres";
			this.textBoxAdres.Size = new System.Drawing.Size(96, 20);
			this.textBoxAdres.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 21);
			this.label5.TabIndex = 8;
			this.label5.Text = "cykl:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxCykl
			// 
			this.textBoxCykl.Location = new System.Drawing.Point(88, 144);
			this.textBoxCykl.Name = "textBoxCykl";
			this.textBoxCykl.Size = new System.Drawing.Size(96, 20);
			this.textBoxCykl.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 176);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 21);
			this.label6.TabIndex = 10;
			this.label6.Text = "sterownik:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxSter
			// 
			this.comboBoxSter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSter.Location = new System.Drawing.Point(88, 176);
			this.comboBoxSter.Name = "comboBoxSter";
			this.comboBoxSter.Size = new System.Drawing.Size(184, 21);
			this.comboBoxSter.TabIndex = 11;
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(8, 216);
			this.button2.Name = "button2";
			this.button2.TabIndex = 13;
			this.button2.Text = "Anuluj";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(197, 216);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 12;
			this.buttonOK.Text = "OK";
			// 
			// FormPunkt
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(288, 254);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxSter);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBoxCykl);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBoxAdres);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboBoxTyp);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxOpis);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxNazwa);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPunkt";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Punkt";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
