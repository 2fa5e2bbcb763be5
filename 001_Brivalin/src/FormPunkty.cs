/*
 * Lets the user pick a point from the project's addresses or type an integer constant, and can
 * add, edit or delete project addresses along the way. Callers pass in the project with SetProjekt
 * and the current point with SetPunkt, then call aktualizacja, which checks the radio button
 * matching the point's type and fills and preselects the list. Each radio button maps to an
 * address type code, and fillPunkty shows the addresses with that code. On OK a new Tav_Punkt is
 * built from the selection or the typed value, and the caller reads it with getPunkt.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;

namespace Brivalin
{
	public class FormPunkty : System.Windows.Forms.Form
	{
		private Tav_projekt projekt1;
		private Tav_Punkt punkt1;
		/// <summary>
		/// Address code currently listed, so radio pairs sharing code 7 or 8 can skip refilling. A
		/// value of -1 means nothing is listed, and aktualizacja stores 13 for a constant.
		/// </summary>
		private int lastTyp;
		/// <summary>
		/// Default name offered for a new address, taken from the project's last chosen point and
		/// then from the last added address.
		/// </summary>
		private string lastName;
		private int lastNameIdx;

		private System.Windows.Forms.RadioButton rbWeBin;
		private System.Windows.Forms.RadioButton rbWeAnl;
		private System.Windows.Forms.RadioButton rbWyBin;
		private System.Windows.Forms.RadioButton rbWyAnl;
		private System.Windows.Forms.RadioButton rbWeFlagi;
		private System.Windows.Forms.RadioButton rbWyFlagi;
		private System.Windows.Forms.RadioButton rbWyRejestry;
		private System.Windows.Forms.RadioButton rbWeRejestry;
		private System.Windows.Forms.RadioButton rbStała;
		private System.Windows.Forms.Button buttonAnuluj;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ListBox listBoxPunkty;
		private System.Windows.Forms.TextBox textBoxNazwa;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonDodaj;
		private System.Windows.Forms.Button buttonZmień;
		private System.Windows.Forms.Button buttonUsuń;
		private System.ComponentModel.IContainer components = null;

		public FormPunkty()
		{
			InitializeComponent();
			// Empty objects keep these fields usable until SetProjekt and SetPunkt replace them.
			projekt1 = new Tav_projekt();
			punkt1 = new Tav_Punkt();

			// =============== zdarzenia ========================

			this.rbWeBin.CheckedChanged += new System.EventHandler(this.rbWeBin_CheckedChanged);
			this.rbWyBin.CheckedChanged += new System.EventHandler(this.rbWyBin_CheckedChanged);
			this.rbWeAnl.CheckedChanged += new System.EventHandler(this.rbWeAnl_CheckedChanged);
			this.rbWyAnl.CheckedChanged += new System.EventHandler(this.rbWyAnl_CheckedChanged);
			this.rbStała.CheckedChanged += new System.EventHandler(this.rbStała_CheckedChanged);
			this.rbWeFlagi.CheckedChanged += new System.EventHandler(this.rbWeFlagi_CheckedChanged);
			this.rbWyFlagi.CheckedChanged += new System.EventHandler(this.rbWyFlagi_CheckedChanged);
			this.rbWeRejestry.CheckedChanged += new System.EventHandler(this.rbWeRejestry_CheckedChanged);
			this.rbWyRejestry.CheckedChanged += new System.EventHandler(this.rbWyRejestry_CheckedChanged);
			this.listBoxPunkty.SelectedIndexChanged += new System.EventHandler(this.listBoxPunkty_SelectedIndexChanged);

			// -1 makes the first flag or register selection fill the list.
			lastTyp = -1;
			lastNameIdx = 1;

		}

		/// <summary>
		/// When the form is activated with the constant option checked, the value box gets focus
		/// and lastTyp is reset, so a later flag or register choice refills the list.
		/// </summary>
		private void FormPunkty_Activated(object sender, System.EventArgs e)
		{
			if(rbStała.Checked)
			{
				textBoxNazwa.Focus();
				lastTyp = -1;
			}
		}

		/// <summary>
		/// Copies the selected address name into the text box; clearing the selection (index -1)
		/// empties the box.
		/// </summary>
		private void listBoxPunkty_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int n = listBoxPunkty.SelectedIndex;
			if(n >= 0)
			{
				Tav_AdresClass adr = (Tav_AdresClass)listBoxPunkty.Items[n];
				textBoxNazwa.Text = adr.nazwa;
			}
			else
				textBoxNazwa.Text = "";
		}

		/// <summary>
		/// Double-clicking an item behaves like pressing OK.
		/// </summary>
		private void listBoxPunkty_DoubleClick(object sender, System.EventArgs e)
		{
			buttonOK_Click(new object(), new EventArgs());
		}

		/// <summary>
		/// Both register radios list code 8, so switching between them keeps the current list and
		/// selection instead of refilling.
		/// </summary>
		private void rbWyRejestry_CheckedChanged(object sender, System.EventArgs e)
		{
			if((rbWyRejestry.Checked)&&(lastTyp != 8))
				fillPunkty(8);
		}

		private void rbWeRejestry_CheckedChanged(object sender, System.EventArgs e)
		{
			if((rbWeRejestry.Checked)&&(lastTyp != 8))
				fillPunkty(8);
		}

		/// <summary>
		/// Both flag radios share code 7 and skip the refill the same way.
		/// </summary>
		private void rbWyFlagi_CheckedChanged(object sender, System.EventArgs e)
		{
			if((rbWyFlagi.Checked)&&(lastTyp != 7))
				fillPunkty(7);
		}

		private void rbWeFlagi_CheckedChanged(object sender, System.EventArgs e)
		{
			if( (rbWeFlagi.Checked) && (lastTyp != 7))
				fillPunkty(7);
		}

		/// <summary>
		/// A constant is typed rather than picked, so the list is emptied and disabled and the
		/// label asks for a value. Leaving the option restores the point-name label.
		/// </summary>
		private void rbStała_CheckedChanged(object sender, System.EventArgs e)
		{
			ResourceManager exmsg = new ResourceManager("Brivalin.Teksty",typeof(Form1).Assembly);

			if(rbStała.Checked)
			{
				listBoxPunkty.Items.Clear();
				textBoxNazwa.Text = "";
				listBoxPunkty.Enabled=false;
				textBoxNazwa.Focus();
				label1.Text = exmsg.GetString("StringWartosc");
				lastTyp = -1;
			}
			else
			{
				label1.Text = exmsg.GetString("StringNazwaPunktu");
			}
		}

		/// <summary>
		/// These four handlers each have a code of their own (4, 3, 1, 0) and refill every time
		/// they become checked.
		/// </summary>
		private void rbWyAnl_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbWyAnl.Checked)
				fillPunkty(4);
		}

		private void rbWeAnl_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbWeAnl.Checked)
				fillPunkty(3);
		}

		private void rbWyBin_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbWyBin.Checked)
				fillPunkty(1);
		}

		private void rbWeBin_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbWeBin.Checked)
				fillPunkty(0);
		}

		/// <summary>
		/// Must run before aktualizacja. An empty last point name falls back to "nowy" as the
		/// default for new addresses.
		/// </summary>
		public void SetProjekt(Tav_projekt p)
		{
			projekt1 = p;
			lastName = p.lastPunkt.GetNazwa();
			if(lastName.Length == 0)
				lastName = "nowy";
		}

		public void SetPunkt(Tav_Punkt p)
		{
			punkt1 = p;
		}

		public Tav_Punkt getPunkt()
		{
			return punkt1;
		}

		/// <summary>
		/// Point type and address code differ. Types 0 and 1 list codes 0 and 1, types 2 and 3 list
		/// 3 and 4, types 5 and 4 list 7, types 7 and 6 list 8, and type 9 shows the constant's
		/// text with the list disabled. Checking a radio that is already checked raises no
		/// CheckedChanged, so fillPunkty is called explicitly. Any other type only enables the
		/// list.
		/// </summary>
		public void aktualizacja()
		{
			ResourceManager exmsg = new ResourceManager("Brivalin.Teksty",typeof(Form1).Assembly);
			listBoxPunkty.Enabled= true;

			switch(punkt1.GetTyp())
			{
				case 0:
					rbWeBin.Checked = true;
					lastTyp = 0;
					fillPunkty(lastTyp);
					preselect();
					break;
				case 1:
					rbWyBin.Checked = true;
					lastTyp = 1;
					fillPunkty(lastTyp);
					preselect();
					break;
				case 2:
					rbWeAnl.Checked = true;
					lastTyp = 3;
					fillPunkty(lastTyp);
					preselect();
					break;
				case 3:
					rbWyAnl.Checked = true;
					lastTyp = 4;
					fillPunkty(lastTyp);
					preselect();
					break;
				case 7:
					rbWeRejestry.Checked = true;
					lastTyp = 8;
					fillPunkty(lastTyp);
					preselect();
					break;
				case 6:
					rbWyRejestry.Checked = true;
					lastTyp = 8;
					fillPunkty(lastTyp);
					preselect();
					break;
				case 5:
					rbWeFlagi.Checked = true;
					lastTyp = 7;
					fillPunkty(lastTyp);
					preselect();
					break;
				case 4:
					rbWyFlagi.Checked = true;
					lastTyp = 7;
					fillPunkty(lastTyp);
					preselect();
					break;
				case 9:
					// If this raises the handler, it sets lastTyp to -1, and the 13 written next
					// replaces it.
					rbStała.Checked = true;
					lastTyp = 13;
					textBoxNazwa.Text = punkt1.GetNazwa();
					listBoxPunkty.Enabled=false;
					label1.Text = exmsg.GetString("StringWartosc");
					break;
			}
		}

		/// <summary>
		/// Selects the first entry whose name equals the point's name. SetSelected raises
		/// SelectedIndexChanged, and the box is also set directly. With no match, nothing is
		/// selected and the box stays empty.
		/// </summary>
		private void preselect()
		{
			for(int i=0; i<listBoxPunkty.Items.Count; i++)
			{
				Tav_AdresClass adr = (Tav_AdresClass)listBoxPunkty.Items[i];
				if(punkt1.GetNazwa() == adr.nazwa)
				{
					listBoxPunkty.SetSelected(i,true);
					textBoxNazwa.Text = punkt1.GetNazwa();
					break;
				}
			}
		}
		
		/// <summary>
		/// List items are new Tav_AdresClass objects built from project entries. That is why the
		/// edit and delete handlers find the project entry again by name instead of by reference.
		/// The list is sorted, so items appear in text order, not project order.
		/// </summary>
		private void fillPunkty(int typ)
		{
			ResourceManager exmsg = new ResourceManager("Brivalin.Teksty",typeof(Form1).Assembly);
			Tav_AdresClass adr;

			label1.Text = exmsg.GetString("StringNazwaPunktu");
			lastTyp = typ;
			listBoxPunkty.Enabled=true;
			listBoxPunkty.Items.Clear();
			IEnumerator iter = projekt1.GetAdresy().GetEnumerator();
			while(iter.MoveNext())
			{
				Tav_AdresClass adrs = (Tav_AdresClass)iter.Current;
				if(adrs.typ_adr == typ)
				{
					adr = new Tav_AdresClass(adrs);
					listBoxPunkty.Items.Add(adr);
				}
			}
			// Flag and register codes also include the system address list, which the edit and
			// delete handlers never search.
			if((typ == 8)||(typ == 7))
			{
				IEnumerator iter1 = projekt1.getAdresySys().GetEnumerator();
				while(iter1.MoveNext())
				{
					Tav_AdresClass adrs = (Tav_AdresClass)iter1.Current;
					if(adrs.typ_adr == typ)
					{
						adr = new Tav_AdresClass(adrs);
						listBoxPunkty.Items.Add(adr);
					}
				}
			}
			textBoxNazwa.Text = "";
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			ResourceManager exmsg = new ResourceManager("Brivalin.Teksty",typeof(Form1).Assembly);
			byte Typ = 0;
			byte Kod = 0;

			// ustawienie typu i kodu punktu
			if(rbStała.Checked)
			{
				string s = textBoxNazwa.Text;

				if(s.Length == 0)
				{
					MessageBox.Show(
						exmsg.GetString("StringNieprawidlowaStala"),
						exmsg.GetString("StringZlaWartosvc"),
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
					return;
				}
				// Any text Convert.ToInt32 rejects, such as "1.5", "abc" or a number beyond Int32
				// range, is refused. "-12" passes and is stored as typed in the point name.
				try{ Convert.ToInt32(s); } catch 
				{ 
					MessageBox.Show(
						exmsg.GetString("StringNieprawidlowaStala"),
						exmsg.GetString("StringZlaWartosvc"),
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
					return; 
				}

				// Constants get type 9 and code 0 and do not update the project's lastPunkt.
				Typ = 9;
				Kod = 0;
				punkt1 = new Tav_Punkt();
				punkt1.SetKod(Kod);
				punkt1.SetTyp(Typ);
				punkt1.SetNazwa( s );
			}
			else
			{
				int n = listBoxPunkty.SelectedIndex;
				// With nothing selected the dialog closes as Cancel instead of showing an error.
				if(n < 0)
				{
					DialogResult = DialogResult.Cancel;
					return;
				}
				Tav_AdresClass adr = (Tav_AdresClass)listBoxPunkty.Items[n];

				string Name = adr.nazwa;
				// Kod is 0 for the We radios and 1 for the Wy radios. Typ is the point type, not
				// the listing code; for example rbWeAnl lists code 3 but yields type 2.
				if(rbWeBin.Checked) {Typ = 0; Kod = 0;}
				if(rbWyBin.Checked) {Typ = 1; Kod = 1;}
				if(rbWeAnl.Checked) {Typ = 2; Kod = 0;}
				if(rbWyAnl.Checked) {Typ = 3; Kod = 1;}
				if(rbWeFlagi.Checked) {Typ = 5; Kod = 0;}
				if(rbWyFlagi.Checked) {Typ = 4; Kod = 1;}
				if(rbWeRejestry.Checked) {Typ = 7; Kod = 0;}
				if(rbWyRejestry.Checked) {Typ = 6; Kod = 1;}
			
				punkt1 = new Tav_Punkt();
				punkt1.SetKod(Kod);
				punkt1.SetTyp(Typ);
				punkt1.SetNazwa(Name);
				punkt1.setOpis(adr.opis);
				// A new Tav_Punkt built from the result becomes the project's last point, which
				// SetProjekt later turns into the default name for new addresses.
				projekt1.lastPunkt = new Tav_Punkt(punkt1);
			}
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Returns false when any project or system address has the same name. It also returns
		/// false when a non-automatic candidate shares both indeks and typ_adr with an existing
		/// address. For example, a candidate with indeks 5 and code 0 clashes with an existing
		/// indeks 5 and code 0 unless automatyczny is set, in which case only the name matters.
		/// </summary>
		private bool CzyAdresUnikatowy(Tav_AdresClass adr)
		{
			IEnumerator iter = projekt1.GetAdresy().GetEnumerator();
			while(iter.MoveNext())
			{
				Tav_AdresClass adres = (Tav_AdresClass)(iter.Current);
				if(adres.nazwa == adr.nazwa)
					return false;
				if((adres.indeks == adr.indeks)&&(adres.typ_adr == adr.typ_adr))
					if( (!adr.automatyczny))
						return false;
			}
			iter = projekt1.getAdresySys().GetEnumerator();
			while(iter.MoveNext())
			{
				Tav_AdresClass adres = (Tav_AdresClass)(iter.Current);
				if(adres.nazwa == adr.nazwa)
					return false;
				if((adres.indeks == adr.indeks)&&(adres.typ_adr == adr.typ_adr))
					if((!adr.automatyczny))
						return false;
			}
			return true;
		}

		/// <summary>
		/// Does nothing for constants. Otherwise it prepares an address with the current radio's
		/// code and lastName, then reopens the address dialog after each clash until it is
		/// cancelled or yields a unique address.
		/// </summary>
		private void buttonDodaj_Click(object sender, System.EventArgs e)
		{
			ResourceManager exmsg = new ResourceManager("Brivalin.Teksty",typeof(Form1).Assembly);

			if(rbStała.Checked)
			{
				return;
			}
			using Form1punkt f = new Form1punkt(projekt1);
			Tav_AdresClass adr = new Tav_AdresClass();
			// Code 8 serves both register radios; flags override it with 7. Only codes 0, 1, 3 and
			// 4 force enb_auto and automatyczny off, while flags and registers keep the object's
			// own values.
			adr.typ_adr = 8;
			adr.nazwa = lastName;

			if( (rbWeFlagi.Checked) || (rbWyFlagi.Checked) )
			{
				adr.typ_adr = 7;
			}
			if(rbWeBin.Checked)
			{
				adr.typ_adr = 0;
				adr.enb_auto = false;
				adr.automatyczny = false;
			}
			if(rbWyBin.Checked)
			{
				adr.typ_adr = 1;
				adr.enb_auto = false;
				adr.automatyczny = false;
			}
			if(rbWeAnl.Checked)
			{
				adr.typ_adr = 3;
				adr.enb_auto = false;
				adr.automatyczny = false;
			}
			if(rbWyAnl.Checked)
			{
				adr.typ_adr = 4;
				adr.enb_auto = false;
				adr.automatyczny = false;
			}
			f.setAdres(adr);
			while(f.ShowDialog()==DialogResult.OK)
			{
				if(CzyAdresUnikatowy(f.getAdres()))
				{
					// New addresses always go into the project list, even for flag and register
					// codes. Items.Add returns the sorted position, which is then selected.
					projekt1.GetAdresy().Add(f.getAdres());
					int j = listBoxPunkty.Items.Add(f.getAdres());
					listBoxPunkty.SelectedIndex = j;
					textBoxNazwa.Text = f.getAdres().nazwa;
					lastName = f.getAdres().nazwa;
					lastNameIdx ++;
					return;
				}
				MessageBox.Show(
					exmsg.GetString("StringPunktIstnieje"),
					exmsg.GetString("StringZlaNazwaPunktu"),
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Only project addresses are searched, so a selected system address finds no match and
		/// nothing changes.
		/// </summary>
		private void buttonZmień_Click(object sender, System.EventArgs e)
		{
			ResourceManager exmsg = new ResourceManager("Brivalin.Teksty",typeof(Form1).Assembly);

			if(rbStała.Checked)
			{
				return;
			}
			using Form1punkt f = new Form1punkt(projekt1);
			int n = listBoxPunkty.SelectedIndex;
			if(n < 0)
				return;
			Tav_AdresClass cur_adr = (Tav_AdresClass)listBoxPunkty.Items[n];
			IEnumerator iter = projekt1.GetAdresy().GetEnumerator();
			while(iter.MoveNext())
			{
				Tav_AdresClass adr = (Tav_AdresClass)iter.Current;
				if(adr.nazwa == cur_adr.nazwa)
				{
					f.setAdres(adr);
					while(f.ShowDialog()==DialogResult.OK)
					{
						Tav_AdresClass new_adr = f.getAdres();
						// The old entry is removed before the uniqueness check so the address
						// cannot clash with itself. On a clash it is added back and, unlike
						// adding, the dialog is not reopened. Each path leaves the loop right
						// after changing the collection, so the enumerator is not advanced past a
						// modification.
						projekt1.GetAdresy().Remove(adr);
						if(CzyAdresUnikatowy(new_adr))
						{
							listBoxPunkty.Items.RemoveAt(n);
							projekt1.GetAdresy().Add(new_adr);
							int j = listBoxPunkty.Items.Add(new_adr);
							listBoxPunkty.SelectedIndex = j;
							textBoxNazwa.Text = new_adr.nazwa;
							return;
						}
						projekt1.GetAdresy().Add(adr);
						MessageBox.Show(
							exmsg.GetString("StringPunktIstnieje"),
							exmsg.GetString("StringZlaNazwaPunktu"),
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
						return;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Removes the project address whose name matches the selected item; system addresses are
		/// not searched. Selection moves to the previous item, or to the new first item when the
		/// first was removed. Deleting index 2 of 3 selects 1, and deleting index 0 of 3 selects
		/// the former second item at 0.
		/// </summary>
		private void buttonUsuń_Click(object sender, System.EventArgs e)
		{
			if(rbStała.Checked)
				return;

			int n = listBoxPunkty.SelectedIndex;
			if(n < 0)
			{
				return;
			}
			Tav_AdresClass cur_adr = (Tav_AdresClass)listBoxPunkty.Items[n];

			IEnumerator iter = projekt1.GetAdresy().GetEnumerator();
			while(iter.MoveNext())
			{
				Tav_AdresClass adr = (Tav_AdresClass)iter.Current;
				if(adr.nazwa == cur_adr.nazwa)
				{
					projekt1.GetAdresy().Remove(adr);
					listBoxPunkty.Items.RemoveAt(n);
					if(n > 0)
						listBoxPunkty.SelectedIndex = n-1;
					else
						if(listBoxPunkty.Items.Count > 0)
							listBoxPunkty.SelectedIndex = 0;
					return;
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPunkty));
			this.rbWeBin = new System.Windows.Forms.RadioButton();
			this.rbWeAnl = new System.Windows.Forms.RadioButton();
			this.rbWyBin = new System.Windows.Forms.RadioButton();
			this.rbWyAnl = new System.Windows.Forms.RadioButton();
			this.rbWeFlagi = new System.Windows.Forms.RadioButton();
			this.rbWyFlagi = new System.Windows.Forms.RadioButton();
			this.rbWyRejestry = new System.Windows.Forms.RadioButton();
			this.rbWeRejestry = new System.Windows.Forms.RadioButton();
			this.rbStała = new System.Windows.Forms.RadioButton();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.listBoxPunkty = new System.Windows.Forms.ListBox();
			this.textBoxNazwa = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonDodaj = new System.Windows.Forms.Button();
			this.buttonZmień = new System.Windows.Forms.Button();
			this.buttonUsuń = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbWeBin
			// 
			resources.ApplyResources(this.rbWeBin, "rbWeBin");
			this.rbWeBin.Name = "rbWeBin";
			this.rbWeBin.TabStop = true;
			this.rbWeBin.UseVisualStyleBackColor = true;
			// 
			// rbWeAnl
			// 
			resources.ApplyResources(this.rbWeAnl, "rbWeAnl");
			this.rbWeAnl.Name = "rbWeAnl";
			this.rbWeAnl.TabStop = true;
			this.rbWeAnl.UseVisualStyleBackColor = true;
			// 
			// rbWyBin
			// 
			resources.ApplyResources(this.rbWyBin, "rbWyBin");
			this.rbWyBin.Name = "rbWyBin";
			this.rbWyBin.TabStop = true;
			this.rbWyBin.UseVisualStyleBackColor = true;
			// 
			// rbWyAnl
			// 
			resources.ApplyResources(this.rbWyAnl, "rbWyAnl");
			this.rbWyAnl.Name = "rbWyAnl";
			this.rbWyAnl.TabStop = true;
			this.rbWyAnl.UseVisualStyleBackColor = true;
			// 
			// rbWeFlagi
			// 
			resources.ApplyResources(this.rbWeFlagi, "rbWeFlagi");
			this.rbWeFlagi.Name = "rbWeFlagi";
			this.rbWeFlagi.TabStop = true;
			this.rbWeFlagi.UseVisualStyleBackColor = true;
			// 
			// rbWyFlagi
			// 
			resources.ApplyResources(this.rbWyFlagi, "rbWyFlagi");
			this.rbWyFlagi.Name = "rbWyFlagi";
			this.rbWyFlagi.TabStop = true;
			this.rbWyFlagi.UseVisualStyleBackColor = true;
			// 
			// rbWyRejestry
			// 
			resources.ApplyResources(this.rbWyRejestry, "rbWyRejestry");
			this.rbWyRejestry.Name = "rbWyRejestry";
			this.rbWyRejestry.TabStop = true;
			this.rbWyRejestry.UseVisualStyleBackColor = true;
			// 
			// rbWeRejestry
			// 
			resources.ApplyResources(this.rbWeRejestry, "rbWeRejestry");
			this.rbWeRejestry.Name = "rbWeRejestry";
			this.rbWeRejestry.TabStop = true;
			this.rbWeRejestry.UseVisualStyleBackColor = true;
			// 
			// rbStała
			// 
			resources.ApplyResources(this.rbStała, "rbStała");
			this.rbStała.Name = "rbStała";
			this.rbStała.TabStop = true;
			this.rbStała.UseVisualStyleBackColor = true;
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonAnuluj, "buttonAnuluj");
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// listBoxPunkty
			// 
			this.listBoxPunkty.FormattingEnabled = true;
			resources.ApplyResources(this.listBoxPunkty, "listBoxPunkty");
			this.listBoxPunkty.Name = "listBoxPunkty";
			this.listBoxPunkty.Sorted = true;
			this.listBoxPunkty.DoubleClick += new System.EventHandler(this.listBoxPunkty_DoubleClick);
			// 
			// textBoxNazwa
			// 
			resources.ApplyResources(this.textBoxNazwa, "textBoxNazwa");
			this.textBoxNazwa.Name = "textBoxNazwa";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbWeBin);
			this.groupBox1.Controls.Add(this.rbWeAnl);
			this.groupBox1.Controls.Add(this.rbWyBin);
			this.groupBox1.Controls.Add(this.rbWyAnl);
			this.groupBox1.Controls.Add(this.rbWeFlagi);
			this.groupBox1.Controls.Add(this.rbStała);
			this.groupBox1.Controls.Add(this.rbWyFlagi);
			this.groupBox1.Controls.Add(this.rbWeRejestry);
			this.groupBox1.Controls.Add(this.rbWyRejestry);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// buttonDodaj
			// 
			resources.ApplyResources(this.buttonDodaj, "buttonDodaj");
			this.buttonDodaj.Name = "buttonDodaj";
			this.buttonDodaj.UseVisualStyleBackColor = true;
			this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
			// 
			// buttonZmień
			// 
			resources.ApplyResources(this.buttonZmień, "buttonZmień");
			this.buttonZmień.Name = "buttonZmień";
			this.buttonZmień.UseVisualStyleBackColor = true;
			this.buttonZmień.Click += new System.EventHandler(this.buttonZmień_Click);
			// 
			// buttonUsuń
			// 
			resources.ApplyResources(this.buttonUsuń, "buttonUsuń");
			this.buttonUsuń.Name = "buttonUsuń";
			this.buttonUsuń.UseVisualStyleBackColor = true;
			this.buttonUsuń.Click += new System.EventHandler(this.buttonUsuń_Click);
			// 
			// FormPunkty
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAnuluj;
			this.Controls.Add(this.buttonUsuń);
			this.Controls.Add(this.buttonZmień);
			this.Controls.Add(this.buttonDodaj);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxNazwa);
			this.Controls.Add(this.listBoxPunkty);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonAnuluj);
			this.Controls.Add(this.groupBox1);
			this.Name = "FormPunkty";
			this.Activated += new System.EventHandler(this.FormPunkty_Activated);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
