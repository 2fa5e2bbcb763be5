/*
 * Project properties dialog. setProjekt loads the name, author, description and backlight time
 * from a Tprojekt into text boxes. The "obrazy" tab lets the user pick, create or edit points in
 * two combo boxes: one controls whether image change is enabled, the other selects the image. The
 * chosen point IDs are kept in the public fields pktEnb and pktObraz. setProjekt must run before
 * any button handler or UpdateButtons, because they all dereference projekt.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Okno własności projektu.
	/// </summary>
	public class FormProjProp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnuluj;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageOgolne;
		private System.Windows.Forms.TabPage tabPageOpcje;
		private System.Windows.Forms.TextBox textBoxWykonal;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxNazwa;
		private System.Windows.Forms.Label labelNazwa;
		public System.Windows.Forms.Label labelTyp;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button buttonNewPkt;
		public System.Windows.Forms.ComboBox comboBoxPktEnb;
		public System.Windows.Forms.ComboBox comboBoxObrazPkt;
		public System.Windows.Forms.CheckBox checkBoxOzEnb;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolTip toolTip2;
		private System.Windows.Forms.Button buttonNewPkt2;
		private System.Windows.Forms.ToolTip toolTip3;
		private System.Windows.Forms.ToolTip toolTip4;
		private System.Windows.Forms.Button buttonEditPkt2;
		private System.Windows.Forms.Button buttonEditPkt;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set only by setProjekt; until then it is null.
		/// </summary>
		Tprojekt projekt;

		/// <summary>
		/// ID of the point chosen in comboBoxPktEnb. -1 means none, and the form never sets it back
		/// to -1 once a point is chosen.
		/// </summary>
		public int pktEnb;

		private System.Windows.Forms.TextBox textBoxOpis;
		private System.Windows.Forms.TabPage tabPageLight;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxLight;
		private System.Windows.Forms.Label label7;


		/// <summary>
		/// ID of the point chosen in comboBoxObrazPkt, with the same -1 convention as pktEnb.
		/// </summary>
		public int pktObraz;

		public FormProjProp()
		{
			InitializeComponent();
			toolTip1.SetToolTip(buttonNewPkt,"Dodaj nowy punkt");
			toolTip2.SetToolTip(buttonEditPkt,"Edytuj punkt");
			toolTip3.SetToolTip(buttonNewPkt2,"Dodaj nowy punkt");
			toolTip4.SetToolTip(buttonEditPkt2,"Edytuj punkt");
			// -1 means no point is chosen yet; UpdateButtons and the edit handlers test for a
			// negative value.
			pktEnb=-1;pktObraz=-1;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormProjProp));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageOgolne = new System.Windows.Forms.TabPage();
			this.textBoxOpis = new System.Windows.Forms.TextBox();
			this.textBoxWykonal = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxNazwa = new System.Windows.Forms.TextBox();
			this.labelNazwa = new System.Windows.Forms.Label();
			this.labelTyp = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPageOpcje = new System.Windows.Forms.TabPage();
			this.buttonEditPkt2 = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buttonNewPkt2 = new System.Windows.Forms.Button();
			this.buttonEditPkt = new System.Windows.Forms.Button();
			this.buttonNewPkt = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.checkBoxOzEnb = new System.Windows.Forms.CheckBox();
			this.comboBoxObrazPkt = new System.Windows.Forms.ComboBox();
			this.comboBoxPktEnb = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip4 = new System.Windows.Forms.ToolTip(this.components);
			this.tabPageLight = new System.Windows.Forms.TabPage();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxLight = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabPageOgolne.SuspendLayout();
			this.tabPageOpcje.SuspendLayout();
			this.tabPageLight.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(280, 328);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 8;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnuluj.Location = new System.Drawing.Point(16, 328);
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.TabIndex = 9;
			this.buttonAnuluj.Text = "Anuluj";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageOgolne);
			this.tabControl1.Controls.Add(this.tabPageOpcje);
			this.tabControl1.Controls.Add(this.tabPageLight);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(344, 312);
			this.tabControl1.TabIndex = 10;
			// 
			// tabPageOgolne
			// 
			this.tabPageOgolne.Controls.Add(this.textBoxOpis);
			this.tabPageOgolne.Controls.Add(this.textBoxWykonal);
			this.tabPageOgolne.Controls.Add(this.label3);
			this.tabPageOgolne.Controls.Add(this.label2);
			this.tabPageOgolne.Controls.Add(this.textBoxNazwa);
			this.tabPageOgolne.Controls.Add(this.labelNazwa);
			this.tabPageOgolne.Controls.Add(this.labelTyp);
			this.tabPageOgolne.Controls.Add(this.label1);
			this.tabPageOgolne.Location = new System.Drawing.Point(4, 22);
			this.tabPageOgolne.Name = "tabPageOgolne";
			this.tabPageOgolne.Size = new System.Drawing.Size(336, 286);
			this.tabPageOgolne.TabIndex = 0;
			this.tabPageOgolne.Text = "ogólne";
			// 
			// textBoxOpis
			// 
			this.textBoxOpis.Location = new System.Drawing.Point(24, 160);
			this.textBoxOpis.Multiline = true;
			this.textBoxOpis.Name = "textBoxOpis";
			this.textBoxOpis.Size = new System.Drawing.Size(288, 104);
			this.textBoxOpis.TabIndex = 19;
			this.textBoxOpis.Text = "";
			// 
			// textBoxWykonal
			// 
			this.textBoxWykonal.Location = new System.Drawing.Point(96, 96);
			this.textBoxWykonal.Name = "textBoxWykonal";
			this.textBoxWykonal.Size = new System.Drawing.Size(216, 20);
			this.textBoxWykonal.TabIndex = 18;
			this.textBoxWykonal.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(32, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 23);
			this.label3.TabIndex = 17;
			this.label3.Text = "Opis:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 23);
			this.label2.TabIndex = 16;
			this.label2.Text = "Wykonał:";
			// 
			// textBoxNazwa
			// 
			this.textBoxNazwa.Location = new System.Drawing.Point(96, 56);
			this.textBoxNazwa.Name = "textBoxNazwa";
			this.textBoxNazwa.Size = new System.Drawing.Size(216, 20);
			this.textBoxNazwa.TabIndex = 15;
			this.textBoxNazwa.Text = "";
			// 
			// labelNazwa
			// 
			this.labelNazwa.Location = new System.Drawing.Point(32, 56);
			this.labelNazwa.Name = "labelNazwa";
			this.labelNazwa.Size = new System.Drawing.Size(64, 23);
			this.labelNazwa.TabIndex = 14;
			this.labelNazwa.Text = "Nazwa:";
			// 
			// labelTyp
			// 
			this.labelTyp.Location = new System.Drawing.Point(112, 16);
			this.labelTyp.Name = "labelTyp";
			this.labelTyp.Size = new System.Drawing.Size(192, 23);
			this.labelTyp.TabIndex = 13;
			this.labelTyp.Text = "RX-910";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 12;
			this.label1.Text = "Typ projektu:";
			// 
			// tabPageOpcje
			// 
			this.tabPageOpcje.Controls.Add(this.buttonEditPkt2);
			this.tabPageOpcje.Controls.Add(this.buttonNewPkt2);
			this.tabPageOpcje.Controls.Add(this.buttonEditPkt);
			this.tabPageOpcje.Controls.Add(this.buttonNewPkt);
			this.tabPageOpcje.Controls.Add(this.label8);
			this.tabPageOpcje.Controls.Add(this.checkBoxOzEnb);
			this.tabPageOpcje.Controls.Add(this.comboBoxObrazPkt);
			this.tabPageOpcje.Controls.Add(this.comboBoxPktEnb);
			this.tabPageOpcje.Controls.Add(this.label6);
			this.tabPageOpcje.Controls.Add(this.label5);
			this.tabPageOpcje.Location = new System.Drawing.Point(4, 22);
			this.tabPageOpcje.Name = "tabPageOpcje";
			this.tabPageOpcje.Size = new System.Drawing.Size(336, 286);
			this.tabPageOpcje.TabIndex = 1;
			this.tabPageOpcje.Text = "obrazy";
			// 
			// buttonEditPkt2
			// 
			this.buttonEditPkt2.ImageIndex = 3;
			this.buttonEditPkt2.ImageList = this.imageList1;
			this.buttonEditPkt2.Location = new System.Drawing.Point(296, 160);
			this.buttonEditPkt2.Name = "buttonEditPkt2";
			this.buttonEditPkt2.Size = new System.Drawing.Size(24, 23);
			this.buttonEditPkt2.TabIndex = 0;
			this.buttonEditPkt2.Click += new System.EventHandler(this.buttonEditPkt2_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonNewPkt2
			// 
			this.buttonNewPkt2.ImageIndex = 2;
			this.buttonNewPkt2.ImageList = this.imageList1;
			this.buttonNewPkt2.Location = new System.Drawing.Point(272, 160);
			this.buttonNewPkt2.Name = "buttonNewPkt2";
			this.buttonNewPkt2.Size = new System.Drawing.Size(24, 23);
			this.buttonNewPkt2.TabIndex = 15;
			this.buttonNewPkt2.Click += new System.EventHandler(this.buttonNewPkt2_Click);
			// 
			// buttonEditPkt
			// 
			this.buttonEditPkt.ImageIndex = 3;
			this.buttonEditPkt.ImageList = this.imageList1;
			this.buttonEditPkt.Location = new System.Drawing.Point(296, 88);
			this.buttonEditPkt.Name = "buttonEditPkt";
			this.buttonEditPkt.Size = new System.Drawing.Size(24, 23);
			this.buttonEditPkt.TabIndex = 16;
			this.buttonEditPkt.Click += new System.EventHandler(this.buttonEditPkt_Click);
			// 
			// buttonNewPkt
			// 
			this.buttonNewPkt.ImageIndex = 2;
			this.buttonNewPkt.ImageList = this.imageList1;
			this.buttonNewPkt.Location = new System.Drawing.Point(272, 88);
			this.buttonNewPkt.Name = "buttonNewPkt";
			this.buttonNewPkt.Size = new System.Drawing.Size(24, 23);
			this.buttonNewPkt.TabIndex = 13;
			this.buttonNewPkt.Click += new System.EventHandler(this.buttonNewPkt_Click);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 216);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(304, 48);
			this.label8.TabIndex = 6;
			this.label8.Text = "Sterownik może zmieniać wyświetlany na terminalu obraz zmieniając wartość punktu wybranego powyżej, jeśli funkcja jest aktywna.";
			// 
			// checkBoxOzEnb
			// 
			this.checkBoxOzEnb.Location = new System.Drawing.Point(24, 24);
			this.checkBoxOzEnb.Name = "checkBoxOzEnb";
			this.checkBoxOzEnb.Size = new System.Drawing.Size(248, 24);
			this.checkBoxOzEnb.TabIndex = 4;
			this.checkBoxOzEnb.Text = "zezwolenie na zmianę obrazu";
			// 
			// comboBoxObrazPkt
			// 
			this.comboBoxObrazPkt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxObrazPkt.Location = new System.Drawing.Point(144, 160);
			this.comboBoxObrazPkt.Name = "comboBoxObrazPkt";
			this.comboBoxObrazPkt.Size = new System.Drawing.Size(121, 21);
			this.comboBoxObrazPkt.Sorted = true;
			this.comboBoxObrazPkt.TabIndex = 3;
			this.comboBoxObrazPkt.SelectedIndexChanged += new System.EventHandler(this.comboBoxObrazPkt_SelectedIndexChanged);
			// 
			// comboBoxPktEnb
			// 
			this.comboBoxPktEnb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPktEnb.Location = new System.Drawing.Point(144, 88);
			this.comboBoxPktEnb.Name = "comboBoxPktEnb";
			this.comboBoxPktEnb.Size = new System.Drawing.Size(121, 21);
			this.comboBoxPktEnb.Sorted = true;
			this.comboBoxPktEnb.TabIndex = 2;
			this.comboBoxPktEnb.SelectedIndexChanged += new System.EventHandler(this.comboBoxPktEnb_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 160);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(128, 32);
			this.label6.TabIndex = 1;
			this.label6.Text = "Zmienna wybierająca obraz";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 40);
			this.label5.TabIndex = 0;
			this.label5.Text = "Sterowanie aktywnością funkcji zmiany obrazu przez sterownik";
			// 
			// tabPageLight
			// 
			this.tabPageLight.Controls.Add(this.label7);
			this.tabPageLight.Controls.Add(this.textBoxLight);
			this.tabPageLight.Controls.Add(this.label4);
			this.tabPageLight.Location = new System.Drawing.Point(4, 22);
			this.tabPageLight.Name = "tabPageLight";
			this.tabPageLight.Size = new System.Drawing.Size(336, 286);
			this.tabPageLight.TabIndex = 2;
			this.tabPageLight.Text = "Podświetlanie";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "czas podświetlania wyświetlacza:";
			// 
			// textBoxLight
			// 
			this.textBoxLight.Location = new System.Drawing.Point(192, 48);
			this.textBoxLight.Name = "textBoxLight";
			this.textBoxLight.Size = new System.Drawing.Size(72, 20);
			this.textBoxLight.TabIndex = 1;
			this.textBoxLight.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(272, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 23);
			this.label7.TabIndex = 2;
			this.label7.Text = "[sek]";
			// 
			// FormProjProp
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonAnuluj;
			this.ClientSize = new System.Drawing.Size(368, 366);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.buttonAnuluj);
			this.Controls.Add(this.buttonOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormProjProp";
			this.Text = "Własności projektu:";
			this.tabControl1.ResumeLayout(false);
			this.tabPageOgolne.ResumeLayout(false);
			this.tabPageOpcje.ResumeLayout(false);
			this.tabPageLight.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		public void setProjekt(Tprojekt proj)
		{
			projekt = proj;
			// Only the text fields are filled here; the combo boxes and the ID fields are left as
			// they are.
			textBoxNazwa.Text = projekt.nazwaProjektu;
			textBoxWykonal.Text = projekt.wykonal;
			textBoxLight.Text=projekt.czas_podswietlania.ToString();
			textBoxOpis.Text=projekt.opis;
		}

		private void buttonNewPkt_Click(object sender, System.EventArgs e)
		{
			// A null result means no point was created, so nothing changes. The new point goes
			// into both combos so they offer the same points. Setting Text on a DropDownList combo
			// selects a matching item, if any, which fires SelectedIndexChanged and updates
			// pktEnb.
			Tpunkt p = projekt.DodajPunkt(-1);
			if(p==null) return;
			comboBoxPktEnb.Items.Add(p);
			comboBoxPktEnb.Text = p.Nazwa;
			comboBoxObrazPkt.Items.Add(p);
			UpdateButtons();
		}

		private void buttonEditPkt_Click(object sender, System.EventArgs e)
		{
			// Searches every controller page for the point with this ID. If zmienPunkt returns
			// false, the combos are left untouched.
			if(pktEnb<0) return;
			foreach(TsterownikPage p in projekt.sterowniki)
			{
				foreach(Tpunkt p1 in p.punkty)
				{
					if(pktEnb==p1.ID)
					{
						if(!p.zmienPunkt(pktEnb)) return;
						foreach(Tpunkt pp1 in comboBoxPktEnb.Items)
						{
							if(pp1.ID==p1.ID)
							{
								// The stale entry is removed and re-added, so the sorted list
								// re-sorts under any new name. The break is required because
								// changing Items inside the foreach would make the next iteration
								// throw.
								comboBoxPktEnb.Items.Remove(pp1);
								comboBoxPktEnb.Items.Add(p1);
								comboBoxPktEnb.Text = p1.Nazwa;
								break;
							}
						}
						foreach(Tpunkt pp1 in comboBoxObrazPkt.Items)
						{
							if(pp1.ID==p1.ID)
							{
								comboBoxObrazPkt.Items.Remove(pp1);
								comboBoxObrazPkt.Items.Add(p1);
								break;
							}
						}
						// Stops after the first page that holds the ID.
						return;	
					}
				}
			}
		}

		private void comboBoxObrazPkt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i= comboBoxObrazPkt.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected. Unlike the PktEnb handler, this case
			// does not disable the edit button.
			if(i>=0)
			{
				Tpunkt p=(Tpunkt)comboBoxObrazPkt.Items[i];
				pktObraz = p.ID;
				buttonEditPkt2.Enabled=true;
			}
		}

		private void comboBoxPktEnb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i= comboBoxPktEnb.SelectedIndex;
			if(i>=0)
			{
				Tpunkt p=(Tpunkt)comboBoxPktEnb.Items[i];
				pktEnb = p.ID;
				buttonEditPkt.Enabled=true;
			}
			else
				buttonEditPkt.Enabled=false;
		}
		public void UpdateButtons()
		{
			if(pktEnb>=0)
				buttonEditPkt.Enabled=true;
			else
				buttonEditPkt.Enabled=false;
			if(pktObraz>=0)
				buttonEditPkt2.Enabled=true;
			else
				buttonEditPkt2.Enabled=false;

			// wolnyPunkt returning a negative value means no free point ID is left, so both add
			// buttons are disabled.
			if(projekt.wolnyPunkt()>=0)
			{
				// wolne ID punktów jest
				buttonNewPkt.Enabled=true;
				buttonNewPkt2.Enabled=true;
			}
			else
			{
				// wolne ID punktów nie ma
				buttonNewPkt.Enabled=false;
				buttonNewPkt2.Enabled=false;
			}


		}

		private void buttonNewPkt2_Click(object sender, System.EventArgs e)
		{
			// Mirrors buttonNewPkt_Click with the two combos swapped, so the new point is selected
			// in the image combo.
			Tpunkt p = projekt.DodajPunkt(-1);
			if(p==null) return;
			comboBoxObrazPkt.Items.Add(p);
			comboBoxObrazPkt.Text = p.Nazwa;
			comboBoxPktEnb.Items.Add(p);
			UpdateButtons();
		}

		private void buttonEditPkt2_Click(object sender, System.EventArgs e)
		{
			// Mirrors buttonEditPkt_Click, but uses pktObraz and selects the renamed point in the
			// image combo.
			if(pktObraz<0) return;
			foreach(TsterownikPage p in projekt.sterowniki)
			{
				foreach(Tpunkt p1 in p.punkty)
				{
					if(pktObraz==p1.ID)
					{
						if(!p.zmienPunkt(pktObraz)) return;
						foreach(Tpunkt pp1 in comboBoxObrazPkt.Items)
						{
							if(pp1.ID==p1.ID)
							{
								comboBoxObrazPkt.Items.Remove(pp1);
								comboBoxObrazPkt.Items.Add(p1);
								comboBoxObrazPkt.Text = p1.Nazwa;
								break;
							}
						}
						foreach(Tpunkt pp1 in comboBoxPktEnb.Items)
						{
							if(pp1.ID==p1.ID)
							{
								comboBoxPktEnb.Items.Remove(pp1);
								comboBoxPktEnb.Items.Add(p1);
								break;
							}
						}
						return;	
					}
				}
			}		
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// kod na zamkniecie okna - zapamattanie wartosci
			try
			{
				// Name, author and description are written to the project only after this parse,
				// so a failed parse changes nothing and the dialog remains open.
				projekt.czas_podswietlania=Convert.ToInt32(textBoxLight.Text,10);			
			}
			catch
			{
				// Convert.ToInt32 in base 10 throws on text that is not a number or does not fit
				// an int; for example "30" gives 30 and "3s" throws.
				MessageBox.Show("Zła wartość parametru - musi być liczbą","Czas podświetlania");
				return;
			}
			projekt.nazwaProjektu=textBoxNazwa.Text;
			projekt.wykonal=textBoxWykonal.Text;
			projekt.opis=textBoxOpis.Text;

			// For a modal dialog, setting DialogResult closes it. This line is reached only after
			// a valid parse.
			this.DialogResult=System.Windows.Forms.DialogResult.OK;			

		}
	}
}
