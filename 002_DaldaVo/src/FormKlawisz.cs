using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Dialog for the ordered functions run by a key (Tklawisz). Functions are added and changed
	/// through FormFunkcja; the caller copies the Tfunkcja items of listBoxLista back into the key
	/// after OK.
	/// </summary>
	public class FormKlawisz : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListBox listBoxLista;
		private System.Windows.Forms.Label label1;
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

		public FormKlawisz()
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
			this.listBoxLista = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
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
			this.label1.Text = "funkcje:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// listBoxLista
			// 
			this.listBoxLista.Location = new System.Drawing.Point(72, 16);
			this.listBoxLista.Name = "listBoxLista";
			this.listBoxLista.Size = new System.Drawing.Size(176, 134);
			this.listBoxLista.TabIndex = 1;
			this.listBoxLista.DoubleClick += new System.EventHandler(this.listBoxLista_DoubleClick);
			// 
			// buttonDodaj
			// 
			this.buttonDodaj.Location = new System.Drawing.Point(256, 16);
			this.buttonDodaj.Name = "buttonDodaj";
			this.buttonDodaj.TabIndex = 2;
			this.buttonDodaj.Text = "Dodaj";
			this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
			// 
			// buttonZmien
			// 
			this.buttonZmien.Location = new System.Drawing.Point(256, 48);
			this.buttonZmien.Name = "buttonZmien";
			this.buttonZmien.TabIndex = 3;
			this.buttonZmien.Text = "Zmień";
			this.buttonZmien.Click += new System.EventHandler(this.buttonZmien_Click);
			// 
			// buttonUsun
			// 
			this.buttonUsun.Location = new System.Drawing.Point(256, 80);
			this.buttonUsun.Name = "buttonUsun";
			this.buttonUsun.TabIndex = 4;
			this.buttonUsun.Text = "Usuń";
			this.buttonUsun.Click += new System.EventHandler(this.buttonUsun_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(8, 168);
			this.button2.Name = "button2";
			this.button2.TabIndex = 6;
			this.button2.Text = "Anuluj";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(256, 168);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			// 
			// FormKlawisz
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(344, 206);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonUsun);
			this.Controls.Add(this.buttonZmien);
			this.Controls.Add(this.buttonDodaj);
			this.Controls.Add(this.listBoxLista);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormKlawisz";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Klawisz";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the key's functions, each given the project so that their names can be shown.
		/// </summary>
		public void setKlawisz(Tklawisz klawisz, Tprojekt proj)
		{
			projekt = proj;
			this.Text = "Klawisz " + klawisz.ToString();
			foreach (Tfunkcja f in klawisz.funkcje)
			{
				f.SetProjekt(proj);
				listBoxLista.Items.Add(f);
			}
		}

		private void buttonDodaj_Click(object sender, System.EventArgs e)
		{
			dodajFunkcje(listBoxLista, projekt);
		}

		private void buttonZmien_Click(object sender, System.EventArgs e)
		{
			zmienFunkcje(listBoxLista, projekt);
		}

		private void buttonUsun_Click(object sender, System.EventArgs e)
		{
			usunFunkcje(listBoxLista);
		}

		/// <summary>
		/// Opens FormFunkcja on the function fun and returns a new function built from the
		/// choice, or null when cancelled or when the chosen function lacks its argument.
		/// </summary>
		private static Tfunkcja edytujFunkcje(Tfunkcja fun, Tprojekt projekt)
		{
			FormFunkcja form = new FormFunkcja();

			foreach (TobrazPage o in projekt.obrazy)
			{
				form.comboBoxObr.Items.Add(o);
			}
			foreach (TsterownikPage st in projekt.sterowniki)
			{
				foreach (Tpunkt p in st.punkty)
				{
					form.comboBoxPkt.Items.Add(p);
				}
			}
			form.comboBoxFun.SelectedIndex = fun.funkcja;
			form.updateFunkcja();
			form.selectArgument(fun.argument);
			if (form.ShowDialog() != DialogResult.OK)
			{
				return null;
			}

			Tfunkcja f = new Tfunkcja();
			f.SetProjekt(projekt);
			f.funkcja = form.comboBoxFun.SelectedIndex;
			if (f.funkcja < 0)
			{
				MessageBox.Show("Nie wybrano rodzaju funkcji", "Nie można dodać funkcji");
				return null;
			}
			// Code 1 takes a screen number, codes from 2 on a point ID, code 0 no argument.
			if (f.funkcja == (int)Tprojekt.TYP_FUN.FUN_OBR)
			{
				TobrazPage o = (TobrazPage)form.comboBoxObr.SelectedItem;
				if (o == null)
				{
					MessageBox.Show("Nie wybrano argumentu funkcji", "Nie można dodać funkcji");
					return null;
				}
				f.argument = o.DajNrObrazu();
			}
			else if (f.funkcja > (int)Tprojekt.TYP_FUN.FUN_OBR)
			{
				Tpunkt p = (Tpunkt)form.comboBoxPkt.SelectedItem;
				if (p == null)
				{
					MessageBox.Show("Nie wybrano argumentu funkcji", "Nie można dodać funkcji");
					return null;
				}
				f.argument = p.ID;
			}
			return f;
		}

		/// <summary>
		/// Dodaj, Zmień and Usuń of a list of functions, shared with FormDrzwi2.
		/// </summary>
		internal static void dodajFunkcje(ListBox listBoxLista, Tprojekt projekt)
		{
			Tfunkcja f = edytujFunkcje(new Tfunkcja(), projekt);
			if (f != null)
			{
				listBoxLista.Items.Add(f);
			}
		}

		internal static void zmienFunkcje(ListBox listBoxLista, Tprojekt projekt)
		{
			int index = listBoxLista.SelectedIndex;
			if (index < 0)
			{
				return;
			}

			// The edited function replaces the old one, so a cancelled dialog leaves the old one
			// untouched.
			Tfunkcja f = edytujFunkcje((Tfunkcja)listBoxLista.Items[index], projekt);
			if (f != null)
			{
				listBoxLista.Items.RemoveAt(index);
				listBoxLista.Items.Insert(index, f);
				listBoxLista.SelectedIndex = index;
			}
		}

		internal static void usunFunkcje(ListBox listBoxLista)
		{
			int index = listBoxLista.SelectedIndex;
			if (index < 0)
			{
				return;
			}

			DialogResult res = MessageBox.Show("Usunąć zaznaczoną funkcję", "Usuwanie funkcji", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (res == DialogResult.Yes)
			{
				listBoxLista.Items.RemoveAt(index);
				if (listBoxLista.Items.Count <= index)
				{
					index--;
				}
				if (index >= 0)
				{
					listBoxLista.SelectedIndex = index;
				}
			}
		}

		private void listBoxLista_DoubleClick(object sender, System.EventArgs e)
		{
			buttonZmien_Click(sender, e);
		}
	}
}
