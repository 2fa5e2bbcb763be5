using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Dialog for an action (Tmenu): its text on the screen and the ordered functions it runs.
	/// Functions are added and changed through FormFunkcja; the caller reads textBox and the
	/// Tfunkcja items of listBoxLista after OK.
	/// </summary>
	public class FormDrzwi2 : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TextBox textBox;
		public System.Windows.Forms.ListBox listBoxLista;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonDodaj;
		private System.Windows.Forms.Button buttonZmien;
		private System.Windows.Forms.Button buttonUsun;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonOK;
		private Tprojekt projekt;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormDrzwi2()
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
			this.textBox = new System.Windows.Forms.TextBox();
			this.listBoxLista = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonDodaj = new System.Windows.Forms.Button();
			this.buttonZmien = new System.Windows.Forms.Button();
			this.buttonUsun = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "tekst:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox
			// 
			this.textBox.Location = new System.Drawing.Point(72, 16);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(176, 20);
			this.textBox.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 21);
			this.label2.TabIndex = 2;
			this.label2.Text = "funkcje:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// listBoxLista
			// 
			this.listBoxLista.Location = new System.Drawing.Point(72, 48);
			this.listBoxLista.Name = "listBoxLista";
			this.listBoxLista.Size = new System.Drawing.Size(176, 134);
			this.listBoxLista.TabIndex = 3;
			this.listBoxLista.DoubleClick += new System.EventHandler(this.listBoxLista_DoubleClick);
			// 
			// buttonDodaj
			// 
			this.buttonDodaj.Location = new System.Drawing.Point(256, 48);
			this.buttonDodaj.Name = "buttonDodaj";
			this.buttonDodaj.TabIndex = 4;
			this.buttonDodaj.Text = "Dodaj";
			this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
			// 
			// buttonZmien
			// 
			this.buttonZmien.Location = new System.Drawing.Point(256, 80);
			this.buttonZmien.Name = "buttonZmien";
			this.buttonZmien.TabIndex = 5;
			this.buttonZmien.Text = "Zmień";
			this.buttonZmien.Click += new System.EventHandler(this.buttonZmien_Click);
			// 
			// buttonUsun
			// 
			this.buttonUsun.Location = new System.Drawing.Point(256, 112);
			this.buttonUsun.Name = "buttonUsun";
			this.buttonUsun.TabIndex = 6;
			this.buttonUsun.Text = "Usuń";
			this.buttonUsun.Click += new System.EventHandler(this.buttonUsun_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(8, 200);
			this.button2.Name = "button2";
			this.button2.TabIndex = 8;
			this.button2.Text = "Anuluj";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(256, 200);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// FormDrzwi2
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(344, 238);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonUsun);
			this.Controls.Add(this.buttonZmien);
			this.Controls.Add(this.buttonDodaj);
			this.Controls.Add(this.listBoxLista);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDrzwi2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Akcja";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the action's text and functions. The functions get the project here, because
		/// Tmenu.czytaj leaves it unset and their names need it.
		/// </summary>
		public void setMenu(Tmenu menu, Tprojekt proj)
		{
			projekt = proj;
			textBox.Text = menu.tekst;
			foreach (Tfunkcja f in menu.funkcje)
			{
				f.SetProjekt(proj);
				listBoxLista.Items.Add(f);
			}
		}

		private void buttonDodaj_Click(object sender, System.EventArgs e)
		{
			FormKlawisz.dodajFunkcje(listBoxLista, projekt);
		}

		private void buttonZmien_Click(object sender, System.EventArgs e)
		{
			FormKlawisz.zmienFunkcje(listBoxLista, projekt);
		}

		private void buttonUsun_Click(object sender, System.EventArgs e)
		{
			FormKlawisz.usunFunkcje(listBoxLista);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The text is what the action shows on the screen, so an empty one cannot be placed.
			if (textBox.Text.Length == 0)
			{
				MessageBox.Show("Nie wpisano tekstu akcji", "Nie można dodać akcji");
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void listBoxLista_DoubleClick(object sender, System.EventArgs e)
		{
			buttonZmien_Click(sender, e);
		}
	}
}
