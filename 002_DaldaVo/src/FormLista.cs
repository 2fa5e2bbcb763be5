/*
 * A dialog for building an ordered list of TlistaElem entries and tying that list to one Tpunkt
 * chosen from a sorted drop-down. SetProjekt supplies the project that the point buttons, the
 * entry editor and OK rely on. Adding or editing an entry opens FormElementListy modally and
 * parses its value text as an integer. The arrow buttons reorder entries by removing and
 * reinserting them, keeping the moved entry selected. OK succeeds only when a point is selected;
 * Anuluj closes through its Cancel DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace DaldaVo
{
	public class FormLista : Form
	{
		private Button button2;
		private ImageList imageList1;
		private Button buttonOK;
		private Button buttonDodaj;
		private Button buttonUsun;
		private Button buttonMoveUp;
		private Button buttonMoveDwn;
		private Button buttonZmien;
		private Button buttonSelPkt;
		private Button buttonNewPkt;
		public ComboBox comboBoxPkt;
		private Label label1;
		public ListBox listBoxLista;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public CheckBox checkBoxInput;
		private ToolTip toolTip1;
		private ToolTip toolTip2;
		private ToolTip toolTip3;
		private ToolTip toolTip4;
		/// <summary>
		/// Stays null until SetProjekt is called; the point buttons return early while it is null.
		/// </summary>
		private Tprojekt projekt;

		public FormLista()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The point and move buttons show only images, so these tooltips are their only text.
			toolTip1.SetToolTip(this.buttonNewPkt, "Dodaj nowy punkt");
			toolTip2.SetToolTip(this.buttonSelPkt, "Edytuj punkt");
			toolTip3.SetToolTip(this.buttonMoveUp, "Przesuń element w górę");
			toolTip4.SetToolTip(this.buttonMoveDwn, "Przesuń element w dół");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if(components != null) {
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
			ResourceManager resources = new ResourceManager(typeof(FormLista));
			this.listBoxLista = new ListBox();
			this.buttonOK = new Button();
			this.button2 = new Button();
			this.buttonDodaj = new Button();
			this.buttonUsun = new Button();
			this.buttonMoveUp = new Button();
			this.imageList1 = new ImageList(this.components);
			this.buttonMoveDwn = new Button();
			this.checkBoxInput = new CheckBox();
			this.buttonZmien = new Button();
			this.buttonSelPkt = new Button();
			this.buttonNewPkt = new Button();
			this.comboBoxPkt = new ComboBox();
			this.label1 = new Label();
			this.toolTip1 = new ToolTip(this.components);
			this.toolTip2 = new ToolTip(this.components);
			this.toolTip3 = new ToolTip(this.components);
			this.toolTip4 = new ToolTip(this.components);
			this.SuspendLayout();
			this.listBoxLista.Location = new System.Drawing.Point(16, 48);
			this.listBoxLista.Name = "listBoxLista";
			this.listBoxLista.Size = new System.Drawing.Size(208, 199);
			this.listBoxLista.TabIndex = 0;
			this.listBoxLista.DoubleClick += new EventHandler(this.listBoxLista_DoubleClick);
			this.buttonOK.Location = new System.Drawing.Point(232, 304);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(16, 304);
			this.button2.Name = "button2";
			this.button2.TabIndex = 2;
			this.button2.Text = "Anuluj";
			this.buttonDodaj.Location = new System.Drawing.Point(232, 104);
			this.buttonDodaj.Name = "buttonDodaj";
			this.buttonDodaj.TabIndex = 3;
			this.buttonDodaj.Text = "Dodaj";
			this.buttonDodaj.Click += new EventHandler(this.buttonDodaj_Click);
			this.buttonUsun.Location = new System.Drawing.Point(232, 168);
			this.buttonUsun.Name = "buttonUsun";
			this.buttonUsun.TabIndex = 4;
			this.buttonUsun.Text = "Usuń";
			this.buttonUsun.Click += new EventHandler(this.buttonUsun_Click);
			this.buttonMoveUp.ImageIndex = 1;
			this.buttonMoveUp.ImageList = this.imageList1;
			this.buttonMoveUp.Location = new System.Drawing.Point(232, 48);
			this.buttonMoveUp.Name = "buttonMoveUp";
			this.buttonMoveUp.Size = new System.Drawing.Size(24, 23);
			this.buttonMoveUp.TabIndex = 5;
			this.buttonMoveUp.Click += new EventHandler(this.buttonMoveUp_Click);
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.buttonMoveDwn.ImageIndex = 0;
			this.buttonMoveDwn.ImageList = this.imageList1;
			this.buttonMoveDwn.Location = new System.Drawing.Point(232, 224);
			this.buttonMoveDwn.Name = "buttonMoveDwn";
			this.buttonMoveDwn.Size = new System.Drawing.Size(24, 23);
			this.buttonMoveDwn.TabIndex = 6;
			this.buttonMoveDwn.Click += new EventHandler(this.buttonMoveDwn_Click);
			this.checkBoxInput.Location = new System.Drawing.Point(16, 264);
			this.checkBoxInput.Name = "checkBoxInput";
			this.checkBoxInput.Size = new System.Drawing.Size(144, 24);
			this.checkBoxInput.TabIndex = 7;
			this.checkBoxInput.Text = "wprowadznie danych";
			this.buttonZmien.Location = new System.Drawing.Point(232, 136);
			this.buttonZmien.Name = "buttonZmien";
			this.buttonZmien.TabIndex = 8;
			this.buttonZmien.Text = "Zmień";
			this.buttonZmien.Click += new EventHandler(this.buttonZmien_Click);
			this.buttonSelPkt.ImageIndex = 3;
			this.buttonSelPkt.ImageList = this.imageList1;
			this.buttonSelPkt.Location = new System.Drawing.Point(256, 16);
			this.buttonSelPkt.Name = "buttonSelPkt";
			this.buttonSelPkt.Size = new System.Drawing.Size(24, 23);
			this.buttonSelPkt.TabIndex = 12;
			this.buttonSelPkt.Click += new EventHandler(this.buttonSelPkt_Click);
			this.buttonNewPkt.ImageIndex = 2;
			this.buttonNewPkt.ImageList = this.imageList1;
			this.buttonNewPkt.Location = new System.Drawing.Point(232, 16);
			this.buttonNewPkt.Name = "buttonNewPkt";
			this.buttonNewPkt.Size = new System.Drawing.Size(24, 23);
			this.buttonNewPkt.TabIndex = 11;
			this.buttonNewPkt.Click += new EventHandler(this.buttonNewPkt_Click);
			this.comboBoxPkt.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxPkt.Location = new System.Drawing.Point(64, 16);
			this.comboBoxPkt.Name = "comboBoxPkt";
			this.comboBoxPkt.Size = new System.Drawing.Size(160, 21);
			this.comboBoxPkt.Sorted = true;
			this.comboBoxPkt.TabIndex = 10;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 24);
			this.label1.TabIndex = 9;
			this.label1.Text = "punkt:";
			this.label1.TextAlign = ContentAlignment.MiddleRight;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 342);
			this.Controls.Add(this.buttonSelPkt);
			this.Controls.Add(this.buttonNewPkt);
			this.Controls.Add(this.comboBoxPkt);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonZmien);
			this.Controls.Add(this.checkBoxInput);
			this.Controls.Add(this.buttonMoveDwn);
			this.Controls.Add(this.buttonMoveUp);
			this.Controls.Add(this.buttonUsun);
			this.Controls.Add(this.buttonDodaj);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.listBoxLista);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "FormLista";
			this.Text = "Lista";
			this.ResumeLayout(false);
		}
		#endregion

		public void SetProjekt(Tprojekt proj)
		{
			projekt = proj;
		}

		private void buttonNewPkt_Click(object sender, EventArgs e)
		{
			Tpunkt pkt;

			if (this.projekt == null)
				return;

			// A null result means no point was created, so the combo is left unchanged.
			pkt = projekt.DodajPunkt(-1);
			if (pkt == null)
				return;

			comboBoxPkt.Items.Add(pkt);
			comboBoxPkt.Text = pkt.Nazwa;
		}

		private void buttonSelPkt_Click(object sender, EventArgs e)
		{
			Tpunkt pktNew;

			if (this.projekt == null)
				return;

			pktNew = (Tpunkt)comboBoxPkt.SelectedItem;
			if (pktNew == null)
				return;

			// znajdz sterownik
			foreach (TsterownikPage st in projekt.sterowniki)
			{
				foreach (Tpunkt pkt in st.punkty)
				{
					if (pktNew.ID == pkt.ID)
					{
						if (st.zmienPunkt(pktNew.ID))
						{
							// zastap 
							foreach (Tpunkt pktCmbo in comboBoxPkt.Items)
							{
								if (pktCmbo.ID == pktNew.ID)
								{
									// Removing and re-adding makes the sorted combo place the
									// entry again and redraw its text. The loop returns at once,
									// so the modified collection is not enumerated further.
									comboBoxPkt.Items.Remove(pktCmbo);
									comboBoxPkt.Items.Add(pktNew);
									comboBoxPkt.Text = pkt.Nazwa;
									return;
								}
							}
						}
						return;
					}
				}
			}
		}

		private void buttonDodaj_Click(object sender, EventArgs e)
		{
			FormElementListy form = new FormElementListy(projekt);
			TlistaElem elem;

			DialogResult res = form.ShowDialog();
			if (res == DialogResult.OK)
			{
				elem = new TlistaElem();
				elem.oznaczenie = form.oznaczenie;
				elem.SetRozmiar(form.rozmiar);
				try
				{
					// Non-numeric or empty text throws FormatException, and values outside the
					// Int32 range throw OverflowException. For example, "abc" is stored as 0 after
					// the message.
					elem.wartosc = Convert.ToInt32(form.textBoxWartosc.Text);
				}
				catch
				{
					MessageBox.Show("Wartość ustawiona na 0", "Zły format warości elementu");
					elem.wartosc = 0;
				}
				listBoxLista.Items.Add (elem);
			}
			form.Dispose();
		}

		private void buttonZmien_Click(object sender, EventArgs e)
		{
			TlistaElem elem;
			int index;

			elem = (TlistaElem)listBoxLista.SelectedItem;
			index = this.listBoxLista.SelectedIndex;
			if (elem == null)
				return;
			if (index < 0)
				return;

			FormElementListy form = new FormElementListy(projekt);
			form.SetOznaczenie(elem.oznaczenie);
			form.textBoxWartosc.Text = Convert.ToString(elem.wartosc, 10);
			DialogResult res = form.ShowDialog();
			if (res == DialogResult.OK)
			{
				elem.oznaczenie = form.oznaczenie;
				elem.SetRozmiar(form.rozmiar);
				try
				{
					elem.wartosc = Convert.ToInt32(form.textBoxWartosc.Text);
				}
				catch
				{
					MessageBox.Show("Wartość ustawiona na 0", "Zły format warości elementu");
					elem.wartosc = 0;
				}
				// Reinserting at the same index keeps the entry's position and makes the list box
				// redraw its edited text.
				listBoxLista.Items.Remove(elem);
				listBoxLista.Items.Insert (index, elem);
			}
			form.Dispose();
		}

		private void buttonUsun_Click(object sender, EventArgs e)
		{
			TlistaElem elem;
			int index;
			DialogResult res;

			elem = (TlistaElem)listBoxLista.SelectedItem;
			index = this.listBoxLista.SelectedIndex;
			if (elem == null)
				return;
			if (index < 0)
				return;

			res = MessageBox.Show("Usunąć zaznaczony element listy", "Usuwanie elementy listy", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (res == DialogResult.Yes)
			{
				listBoxLista.Items.Remove(elem);
				// If the last entry was deleted, the selection moves to the new last entry. For
				// example, with 3 entries, deleting index 2 leaves a count of 2, so index becomes
				// 1. If the only entry is deleted, nothing is selected.
				if (listBoxLista.Items.Count <= index)
				{
					if (index > 0)
						index--;
				}
				if( listBoxLista.Items.Count > 0)
					listBoxLista.SelectedIndex = index;
			}
		}

		private void buttonMoveUp_Click(object sender, EventArgs e)
		{
            TlistaElem elem;
			int index;

			elem = (TlistaElem)listBoxLista.SelectedItem;
			index = this.listBoxLista.SelectedIndex;
			if (elem == null)
				return;
			// Index 0 is already the top, so nothing moves.
			if (index <= 0)
				return;

			// przesuń element
			listBoxLista.Items.Remove(elem);
			// For example, selected index 3 is removed and reinserted at 2, and the selection
			// follows it.
			listBoxLista.Items.Insert(index -1, elem);
			this.listBoxLista.SelectedIndex = index - 1;
		}

		private void buttonMoveDwn_Click(object sender, EventArgs e)
		{
			TlistaElem elem;
			int index;
			int count;

			elem = (TlistaElem)listBoxLista.SelectedItem;
			index = this.listBoxLista.SelectedIndex;
			count = this.listBoxLista.Items.Count;
			if (elem == null)
				return;
			// The last entry cannot move further down.
			if (index >= (count - 1))
				return;

			// przesuń element
			listBoxLista.Items.Remove(elem);
			listBoxLista.Items.Insert(index + 1, elem);
			this.listBoxLista.SelectedIndex = index + 1;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Tpunkt pkt;

			pkt = (Tpunkt)comboBoxPkt.SelectedItem;
			if (pkt == null)
			{
				MessageBox.Show("Nie przywiązano punktu do listy", "Nie można dodać listy");
				return;
			}
			// Stores the displayed name of the point, not the Tpunkt object.
			projekt.ostatnioWybranyPkt = comboBoxPkt.Text;
			this.DialogResult = DialogResult.OK;
		}

		private void listBoxLista_DoubleClick(object sender, EventArgs e)
		{
			// A double-click behaves exactly like the Zmień button.
			buttonZmien_Click(sender, e);
		}



	}
}
