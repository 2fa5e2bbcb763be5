/*
 * Builds and drives one editing tab page: a RichTextBox whose rows each begin with a 6-character
 * header such as "{L01} ", alongside an object model in obraz that the page updates on every
 * keystroke, cut, paste and insertion. Key and mouse handlers keep the caret out of the header,
 * refuse edits inside inserted objects (written in LimeGreen and protected), and report each text
 * change to obraz as a row, a column and a count. Objects are added through dialogs (the Dodaj
 * methods) and written into the box by the Put methods; editing one removes it and puts it back.
 * zapisz and czytaj write and read the page as one binary record, and the same record, held in
 * MemoryStreams, serves as the snapshot for the Ctrl+Z and Ctrl+Y stacks, each capped at five.
 * Five key entries in klawisze, edited from the Esc and F1–F4 buttons, are saved with the page.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DaldaVo
{
	/// <summary>
	/// Owns the controls of one tab page and the Tobraz behind it. Column positions are character
	/// offsets within a RichTextBox line, so column 6 is the first one after the header.
	/// </summary>
	public class TobrazPage
	{
		public TabPage		tabPage1;
		public Label		labelNazwaObrazu;
		public Button		buttonF1;
		public Button		buttonF2;
		public Button		buttonF3;
		public Button		buttonF4;
		public Button		buttonEsc;
		public Label		labeltytul;
		public CheckBox		checkBoxStartowy;
		public CheckBox		checkBoxStrzalki;
		public	RichTextBox	richTextBox1;
		private ContextMenu	contextMenuObraz;
		public Label		labelNrObrazu;
		/// <summary>
		/// Zero-based; the tab label shows it plus one, so page 0 reads "(#1):".
		/// </summary>
		int		nrObrazu;
		public	string		nazwaObrazu;
		FormDaldaVo		form;
		public  Tobraz		obraz;
		int		pozXin;
		Tprojekt		projekt;
		/// <summary>
		/// Indexed 0 for Esc and 1–4 for F1–F4, matching the numbers the button handlers pass to
		/// klawiszEd.
		/// </summary>
		public	Tklawisz[]		klawisze;
		/// <summary>
		/// Stack of MemoryStream snapshots written by zapisz, newest last, trimmed to five by
		/// dropping the oldest.
		/// </summary>
		ArrayList		cofnij;
		/// <summary>
		/// Snapshots pushed by Cofnij and popped by Przywroc, with the same five-entry cap.
		/// </summary>
		ArrayList		przywroc;
		/// <summary>
		/// When set, the next TextChanged records nothing and clears the flag, so one change that
		/// follows a restore is not recorded.
		/// </summary>
		bool		blokujZmiany;
		/// <summary>
		/// While false, TextChanged records no snapshots; it is off during construction and while
		/// czytaj loads.
		/// </summary>
		bool		rejestrujZmiany;
        /// <summary>
        /// Snapshot of the state after the latest recorded change; it moves onto cofnij when the
        /// next change arrives, so cofnij always holds the state from before that change.
        /// </summary>
        MemoryStream PoZmianieStream;

		/// <summary>
		/// Builds the controls, fills the box with one DarkSlateBlue header per row and leaves the
		/// caret at column 6 in black. Recording stays off during the build because every
		/// SelectedText assignment raises TextChanged.
		/// </summary>
		public TobrazPage(int nr, FormDaldaVo Tform)
		{
			nrObrazu = nr;
			int n = nr + 1;
			 nazwaObrazu = "Obraz" + n.ToString();
			form = Tform;
            cofnij = new ArrayList();
            przywroc = new ArrayList();
            PoZmianieStream = null;
			blokujZmiany = true;
			rejestrujZmiany = false;

			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.contextMenuObraz = new System.Windows.Forms.ContextMenu();
			this.tabPage1.SuspendLayout();
			// The Tag carries the page number so a holder of the TabPage can find its number;
			// ustawNrObrazu and czytaj keep it current.
			this.tabPage1.Tag = nrObrazu;
			this.buttonF1 = new System.Windows.Forms.Button();
			this.buttonF2 = new System.Windows.Forms.Button();
			this.buttonF3 = new System.Windows.Forms.Button();
			this.buttonF4 = new System.Windows.Forms.Button();
			this.buttonEsc = new System.Windows.Forms.Button();
			this.labeltytul = new System.Windows.Forms.Label();
			this.checkBoxStartowy = new System.Windows.Forms.CheckBox();
			this.labelNazwaObrazu = new System.Windows.Forms.Label();
			this.checkBoxStrzalki = new System.Windows.Forms.CheckBox();
			this.labelNrObrazu = new System.Windows.Forms.Label();
			this.tabPage1.Controls.Add(this.labelNrObrazu);
			this.tabPage1.Controls.Add(this.checkBoxStrzalki);
			this.tabPage1.Controls.Add(this.labelNazwaObrazu);
			this.tabPage1.Controls.Add(this.checkBoxStartowy);
			this.tabPage1.Controls.Add(this.labeltytul);
			this.tabPage1.Controls.Add(this.buttonEsc);
			this.tabPage1.Controls.Add(this.buttonF4);
			this.tabPage1.Controls.Add(this.buttonF3);
			this.tabPage1.Controls.Add(this.buttonF2);
			this.tabPage1.Controls.Add(this.buttonF1);
			this.tabPage1.Controls.Add(this.richTextBox1);
			this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabPage1.Location = new System.Drawing.Point(4, 4);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(493, 423);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = nazwaObrazu;
			// 
			// richTextBox1
			// 
			this.richTextBox1.ContextMenu = this.contextMenuObraz;
			this.richTextBox1.DetectUrls = false;
			this.richTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.richTextBox1.Location = new System.Drawing.Point(8, 67);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(464, 276);
			this.richTextBox1.TabIndex = 10;
			richTextBox1.Text = "";
			this.richTextBox1.WordWrap = false;
			this.richTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyDown);
			this.richTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDown);
			this.richTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBox1_KeyPress);
			richTextBox1.TextChanged += new EventHandler(richTextBox1_TextChanged);
			this.richTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseUp);
			this.richTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyUp);
			this.richTextBox1.Protected += new System.EventHandler(this.richTextBox1_Protected);
			// 
			// contextMenuObraz
			// 
			this.contextMenuObraz.Popup += new System.EventHandler(this.contextMenuObraz_Popup);
			// 
			// buttonF1
			// 
			this.buttonF1.Location = new System.Drawing.Point(16, 360);
			this.buttonF1.Name = "buttonF1";
			this.buttonF1.TabIndex = 1;
			this.buttonF1.Text = "F1";
			this.buttonF1.Click += new System.EventHandler(this.buttonF1_Click);
			// 
			// buttonF2
			// 
			this.buttonF2.Location = new System.Drawing.Point(104, 360);
			this.buttonF2.Name = "buttonF2";
			this.buttonF2.TabIndex = 2;
			this.buttonF2.Text = "F2";
			this.buttonF2.Click += new System.EventHandler(this.buttonF2_Click);
			// 
			// buttonF3
			// 
			this.buttonF3.Location = new System.Drawing.Point(192, 360);
			this.buttonF3.Name = "buttonF3";
			this.buttonF3.TabIndex = 3;
			this.buttonF3.Text = "F3";
			this.buttonF3.Click += new System.EventHandler(this.buttonF3_Click);
			// 
			// buttonF4
			// 
			this.buttonF4.Location = new System.Drawing.Point(280, 360);
			this.buttonF4.Name = "buttonF4";
			this.buttonF4.TabIndex = 4;
			this.buttonF4.Text = "F4";
			this.buttonF4.Click += new System.EventHandler(this.buttonF4_Click);
			// 
			// buttonEsc
			// 
			this.buttonEsc.Location = new System.Drawing.Point(392, 360);
			this.buttonEsc.Name = "buttonEsc";
			this.buttonEsc.TabIndex = 5;
			this.buttonEsc.Text = "Esc";
			this.buttonEsc.Click += new System.EventHandler(this.buttonEsc_Click);
			// 
			// labeltytul
			// 
			this.labeltytul.Location = new System.Drawing.Point(16, 16);
			this.labeltytul.Name = "labeltytul";
			this.labeltytul.Size = new System.Drawing.Size(56, 23);
			this.labeltytul.TabIndex = 6;
			this.labeltytul.Text = "Obraz:";
			// The handler is attached before Location and Text are set; it only reacts to later
			// changes of the Checked state.
			this.checkBoxStartowy.CheckStateChanged += new EventHandler(checkBoxStartowy_CheckStateChanged);
			// 
			// checkBoxStartowy
			// 
			this.checkBoxStartowy.Location = new System.Drawing.Point(16, 40);
			this.checkBoxStartowy.Name = "checkBoxStartowy";
			this.checkBoxStartowy.Size = new System.Drawing.Size(136, 24);
			this.checkBoxStartowy.TabIndex = 7;
			this.checkBoxStartowy.Text = "obraz startowy";
			// 
			// labelNazwaObrazu
			// 
			this.labelNazwaObrazu.Location = new System.Drawing.Point(120, 16);
			this.labelNazwaObrazu.Name = "labelNazwaObrazu";
			this.labelNazwaObrazu.Size = new System.Drawing.Size(352, 23);
			this.labelNazwaObrazu.TabIndex = 8;
			this.labelNazwaObrazu.Text = nazwaObrazu;
			// 
			// checkBoxStrzalki
			// 
			this.checkBoxStrzalki.Location = new System.Drawing.Point(328, 40);
			this.checkBoxStrzalki.Name = "checkBoxStrzalki";
			this.checkBoxStrzalki.Size = new System.Drawing.Size(144, 24);
			this.checkBoxStrzalki.TabIndex = 9;
			this.checkBoxStrzalki.Text = "strzałki przewijania";
			this.labelNrObrazu.Location = new System.Drawing.Point(64, 16);
			this.labelNrObrazu.Name = "labelNrObrazu";
			this.labelNrObrazu.Size = new System.Drawing.Size(48, 23);
			this.labelNrObrazu.TabIndex = 10;
			n = nrObrazu + 1;
			this.labelNrObrazu.Text = "(#" + n.ToString() + "):";
			this.tabPage1.ResumeLayout(false);
			this.richTextBox1.SelectionStart = 0;
			this.richTextBox1.SelectionLength = 0;
			this.richTextBox1.SelectionColor = System.Drawing.Color.DarkSlateBlue;
			string tmp = "";
			// Joins the headers with "\n" and no trailing break, so the box has exactly ILE_LINII
			// lines; with two lines the text is "{L01} \n{L02} ".
			for (int j = 0; j < (int)OBR_PARAM.ILE_LINII; j++)
			{
				tmp += PoczLinii(j + 1, false);
				if (j + 1 < (int)OBR_PARAM.ILE_LINII)
				{
					tmp += "\n";
				}
			}
			// One SelectedText assignment inserts all headers with the DarkSlateBlue colour just
			// set on the empty selection.
			this.richTextBox1.SelectedText = tmp;
			// Column 6 on row 0 is the first character after "{L01} ", where typing starts, in
			// black.
			this.richTextBox1.SelectionStart = 6;
			this.richTextBox1.SelectionLength = 0;
			this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
     		this.richTextBox1.ForeColor = System.Drawing.Color.Black;
	        obraz = new Tobraz();
		    klawisze = new Tklawisz[5];
		    for (int i = 0; i < 5; i++)
		    {
			    klawisze[i] = new Tklawisz(i);
		    }
			// From here on edits are recorded for undo; czytaj turns this off while it loads.
			blokujZmiany = false;
			rejestrujZmiany = true;
		}

		public int DajNrObrazu()
		{
			return nrObrazu;
		}

		/// <summary>
		/// Updates only the field and the Tag; the tab text and labelNrObrazu keep the number they
		/// showed before.
		/// </summary>
		public void ustawNrObrazu(int nro)
		{
			nrObrazu = nro;
			this.tabPage1.Tag = nrObrazu;
		}
		  	
		public void SetProjekt(Tprojekt p)
		{
			projekt = p;
		}
		
		/// <summary>
		/// Changes only the field that zapisz writes; the tab text and labelNazwaObrazu are updated
		/// only when czytaj reads a name.
		/// </summary>
		public void SetNazwa(string nazwa)
		{
			nazwaObrazu = nazwa;
		}

		public override String ToString()
		{
			return this.nazwaObrazu;
		}

		public bool Focused()
		{
			return this.richTextBox1.Focused;
		}

		/// <summary>
		/// Checking the box passes this page's number to form.usunStartowy; unchecking it calls
		/// nothing.
		/// </summary>
		private void checkBoxStartowy_CheckStateChanged(object sender, EventArgs e)
		{
			if (form == null)
			{
				return;
			}
			if (this.checkBoxStartowy.Checked)
			{
				form.usunStartowy(nrObrazu);
			}
		}

		/// <summary>
		/// Record layout: Int64 length, that many RTF bytes, obraz's own data, startowy flag,
		/// strzalki flag, name, number, then the five klawisze. czytaj must read the fields back in
		/// this order.
		/// </summary>
		public void zapisz(BinaryWriter w)
		{
          
			MemoryStream stream = new MemoryStream();
			richTextBox1.SaveFile(stream, RichTextBoxStreamType.RichText);
			long len = stream.Length;
			
			w.Write(len);
			// GetBuffer can be longer than the stream, so only the first len bytes are written.
			byte[] buf = stream.GetBuffer();
			w.Write(buf, 0, (int)len);
			obraz.zapisz(w);
			w.Write(this.checkBoxStartowy.Checked);
			w.Write(this.checkBoxStrzalki.Checked);
			w.Write(nazwaObrazu);
			w.Write(nrObrazu);
			for (int i = 0; i < 5; i++)
			{
				klawisze[i].zapisz(w);
			}
		}

		public void czytaj(BinaryReader r)
		{
			czytaj(r, false);
		}
		
		/// <summary>
		/// Needs projekt set first, since projekt.nwersja picks the fields to read: the name and
		/// number only from version 2, the keys only from version 4. With cofanie set (restoring a
		/// snapshot) the line headers are not rewritten.
		/// </summary>
		private void czytaj(BinaryReader r, bool cofanie)
		{
			// Turns recording off so the LoadFile and header rewrites below do not push snapshots,
			// and turns it back on at the end.
			this.rejestrujZmiany = false;
			this.blokujZmiany = true;
			long len = r.ReadInt64();
			
			byte[] buf = new byte[len];
			r.Read(buf, 0, (int)len);
			MemoryStream stream = new MemoryStream(buf);
			this.richTextBox1.LoadFile(stream, RichTextBoxStreamType.RichText);
			this.obraz.czytaj(r, projekt.nwersja);
			this.checkBoxStartowy.Checked = r.ReadBoolean();
			this.checkBoxStrzalki.Checked = r.ReadBoolean();
			if (projekt.nwersja >= 2)
			{
				this.nazwaObrazu = r.ReadString();
				this.tabPage1.Text = nazwaObrazu;
				this.labelNazwaObrazu.Text = nazwaObrazu;
				this.nrObrazu = r.ReadInt32();
				this.tabPage1.Tag = nrObrazu;
				int n = nrObrazu + 1;
				this.labelNrObrazu.Text = "(#" + n.ToString() + "):";
			}
			if (projekt.nwersja >= 4)
			{
				for (int i = 0; i < 5; i++)
				{
					// Each key is rebuilt before reading, so a key entry never keeps functions
					// from before the load.
					klawisze[i] = new Tklawisz(i);
					klawisze[i].czytaj(r, projekt);
				}
			}
			if (!cofanie)
			{
				// Rewrites each row's marker from the loaded line's widoczna flag, so the header
				// reflects obraz rather than the saved RTF.
				for (int i = 0; i < (int)OBR_PARAM.ILE_LINII; i++)
				{
					this.updateLineHeader(i, this.obraz.GetLinia(i).widoczna);
				}
			}
			this.richTextBox1.SelectionStart = 6;
			this.richTextBox1.SelectionLength = 0;
			this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
			this.rejestrujZmiany = true;
			this.blokujZmiany = false;
			}

		/// <summary>
		/// Returns maxCnt characters of row liniaNr after the header, padded with spaces; for
		/// "{L01} Hi" and maxCnt 4 the result is "Hi  ". Each Tznak object then replaces its cell
		/// with the character 15 + nrz, while other objects keep the text the box shows.
		/// </summary>
		public char[] GetLineTextAll(int liniaNr, int maxCnt)
		{
			char[] ret = new char[maxCnt];
			for (int i = 0; i < maxCnt; i++)
			{
				ret[i] = ' ';
			}
			string[] lines = richTextBox1.Lines;
			// A row holding only its header gives 0 here and nothing is copied.
			int count = lines[liniaNr].Length - 6;
			if (count > maxCnt)
			{
				count = maxCnt;
			}
			if (count > 0)
			{
				char[] src = lines[liniaNr].ToCharArray(6, count);
				for (int i = 0; i < count; i++)
				{
					ret[i] =  src[i];
				}
			}
			ArrayList list = obraz.GetLinieObj(liniaNr);
			foreach (Tobj o in list)
			{
				if (o.kod == (int)TobjType.ObjType.Tznak)
				{
					Tznak z = (Tznak)o;
					// z.x is a box column including the header, so z.x - 6 is its index in ret; a
					// column at or beyond maxCnt + 6 falls outside the array and is left out.
					if (z.x - 6 < maxCnt)
					{
						ret[z.x - 6] = (char)(15 + z.nrz);
					}
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Like GetLineTextAll but always returns 16 characters, so columns 6 to 21 are covered.
		/// Tznak cells become 15 + nrz, and cells covered by any other object are blanked.
		/// </summary>
		public char[] GetLineText(int liniaNr, int maxCnt)
		{
			char[] ret = new char[16];
			for (int i = 0; i < 16; i++)
			{
				ret[i] = ' ';
			}
			string[] lines = richTextBox1.Lines;
			int count = lines[liniaNr].Length - 6;
			if (count > 16)
			{
				count = 16;
			}
			if (count > 0)
			{
				char[] src = lines[liniaNr].ToCharArray(6, count);
				for (int i = 0; i < count; i++)
				{
					ret[i] =  src[i];
				}
			}
			ArrayList list = obraz.GetLinieObj(liniaNr);
			foreach (Tobj o in list)
			{
				if (o.kod == (int)TobjType.ObjType.Tznak)
				{
					Tznak z = (Tznak)o;
					if (z.x < 22)
					{
						ret[z.x - 6] = (char)(15 + z.nrz);
					}
				}
				else
				{
					// Blanks only the part of the object that falls before column 22; an object
					// starting at 20 with size 5 blanks result cells 14 and 15.
					for (int i = o.x; i < o.x + o.rozmiar; i++)
					{
						if (i < 22)
						{
							ret[i - 6] =  ' ';
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Shows the FormDrzwi2 dialog for a new Tmenu. Cancel returns false and leaves the page
		/// untouched; OK copies the text, sets rozmiar to its length, appends the chosen functions
		/// and puts the menu at the caret.
		/// </summary>
		public bool DodajDrzwi(Tmenu menu)
		{
			FormDrzwi2 d = new FormDrzwi2();
			d.setMenu(menu, projekt);
			if (d.ShowDialog() == DialogResult.OK)
			{
				menu.tekst = d.textBox.Text;
				menu.rozmiar =  d.textBox.Text.Length;
				foreach (Tfunkcja f in d.listBoxLista.Items)
				{
					menu.funkcje.Add(f);
				}
			}
			else
			{
				return false;
			}
			PutDrzwi(menu);
			return true;
		}

		/// <summary>
		/// Writes the object at the caret: the caret position becomes its x and y, it is added to
		/// obraz, and its text is inserted, coloured LimeGreen and protected. The key and mouse
		/// handlers then treat any non-black selection as object text.
		/// </summary>
		private void PutDrzwi(Tmenu menu)
		{
			this.PozycjaWprowadzania(out menu.x, out menu.y);
			obraz.DodajObiekt(menu);
			int startindex = this.richTextBox1.SelectionStart;
			richTextBox1.SelectedText = menu.tekst;
			int stopindex = this.richTextBox1.SelectionStart;
			this.richTextBox1.SelectionStart = startindex;
			this.richTextBox1.SelectionLength = stopindex - startindex;
			this.richTextBox1.SelectionColor = System.Drawing.Color.LimeGreen;
		    // Protecting the range makes the box refuse edits inside it, so object text changes
		    // only through the menu actions that unprotect it first.
		    this.richTextBox1.SelectionProtected = true;
			this.richTextBox1.SelectionStart = stopindex;
			this.richTextBox1.SelectionLength = 0;
			// Moves the caret past the object and resets the colour so text typed next is black
			// rather than inheriting the green.
			this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
		}

		/// <summary>
		/// Fills the point combo with every point of every sterownik and preselects
		/// projekt.ostatnioWybranyPkt by text. Cancel, or OK with no format chosen, returns false
		/// and inserts nothing; punktID is set only when a point is selected.
		/// </summary>
		public bool DodajWysw(Twysw wysw)
		{
			FormWysw f = new FormWysw();
			f.SetProjekt(projekt);
			foreach(TsterownikPage sp in projekt.sterowniki)
			{
				foreach (Tpunkt p in sp.punkty)
				{
					f.comboBoxPkt.Items.Add(p);
				}
				f.comboBoxPkt.Text = projekt.ostatnioWybranyPkt;
			}
			if (f.ShowDialog() == DialogResult.OK)
			{
				int i = f.comboBoxFormat.SelectedIndex;
				if (i < 0)
				{
					return false;
				}
				wysw.SetFormat(i);
				wysw.inputEnb = f.checkBoxED.Checked;
				Tpunkt po = (Tpunkt)f.comboBoxPkt.SelectedItem;
				if (po != null)
				{
					wysw.punktID = po.ID;
				}
			}
			else
			{
				return false;
			}
			PutWysw(wysw);
			return true;
		}

		private void PutWysw(Twysw wysw)
		{
			this.PozycjaWprowadzania(out wysw.x, out wysw.y);
			obraz.DodajObiekt(wysw);
			int startindex = this.richTextBox1.SelectionStart;
			richTextBox1.SelectedText = wysw.tekst;
			int stopindex = this.richTextBox1.SelectionStart;
			this.richTextBox1.SelectionStart = startindex;
			this.richTextBox1.SelectionLength = stopindex - startindex;
			this.richTextBox1.SelectionColor = System.Drawing.Color.LimeGreen;
		    this.richTextBox1.SelectionProtected = true;
			this.richTextBox1.SelectionStart = stopindex;
			this.richTextBox1.SelectionLength = 0;
			this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
		}

		/// <summary>
		/// Same flow as DodajWysw for a Tlista: the dialog's elements are appended, inputEnb and
		/// the point are copied, and the list is put at the caret.
		/// </summary>
		public bool DodajLista(Tlista lista)
		{
			FormLista f = new FormLista();
			f.SetProjekt(projekt);
			foreach(TsterownikPage sp in projekt.sterowniki)
			{
				foreach (Tpunkt p in sp.punkty)
				{
					f.comboBoxPkt.Items.Add(p);
				}
				f.comboBoxPkt.Text = projekt.ostatnioWybranyPkt;
			}
			if (f.ShowDialog() == DialogResult.OK)
			{
				foreach (TlistaElem e in f.listBoxLista.Items)
				{
					lista.elementy.Add(e);
				}
				lista.inputEnb = f.checkBoxInput.Checked;
				Tpunkt po = (Tpunkt)f.comboBoxPkt.SelectedItem;
				if (po != null)
				{
					lista.punktID = po.ID;
				}
			}
			else
			{
				return false;
			}
			PutLista(lista);
			return true;
		}

		private void PutLista(Tlista lista)
		{
			this.PozycjaWprowadzania(out lista.x, out lista.y);
			// CalculateSize runs before DodajObiekt so obraz records the list with its final
			// rozmiar.
			lista.CalculateSize();
			obraz.DodajObiekt(lista);
			int startindex = this.richTextBox1.SelectionStart;
			WriteListElement(lista.ToString(), startindex);
			int stopindex = this.richTextBox1.SelectionStart;
			this.richTextBox1.SelectionStart = startindex;
			this.richTextBox1.SelectionLength = stopindex - startindex;
			this.richTextBox1.SelectionColor = System.Drawing.Color.LimeGreen;
		    this.richTextBox1.SelectionProtected = true;
			this.richTextBox1.SelectionStart = stopindex;
			this.richTextBox1.SelectionLength = 0;
			this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
		}

		/// <summary>
		/// Inserts o at selstart, turning each "{1}" to "{8}" into a pasted bitmap glyph that takes
		/// one position; any other "{" is written literally. For "ab{3}c{x": "ab" goes in (off 2),
		/// glyph 3 is pasted (off 3), "c" goes in (off 4), "{" goes in literally (off 5), and "x"
		/// is written last.
		/// </summary>
		private void WriteListElement(string o, int selstart)
		{
			int j;
			int off = 0;
			string s = "";
			while ((j = o.IndexOf("{")) >= 0)
			{
				// s is the text before the brace and o keeps the brace and everything after it.
				s = o.Remove(j, o.Length - j);
				o = o.Remove(0, j);
				richTextBox1.SelectionStart = selstart + off;
				richTextBox1.SelectionLength = 0;
				richTextBox1.SelectedText = s;
				off +=  s.Length;
				int nr = 0;
				if (o.StartsWith("{1}"))
				{
					nr = 1;
				}
				if (o.StartsWith("{2}"))
				{
					nr = 2;
				}
				if (o.StartsWith("{3}"))
				{
					nr = 3;
				}
				if (o.StartsWith("{4}"))
				{
					nr = 4;
				}
				if (o.StartsWith("{5}"))
				{
					nr = 5;
				}
				if (o.StartsWith("{6}"))
				{
					nr = 6;
				}
				if (o.StartsWith("{7}"))
				{
					nr = 7;
				}
				if (o.StartsWith("{8}"))
				{
					nr = 8;
				}
				if (nr == 0)
				{
					s =  o.Remove(1, o.Length - 1);
					o = o.Remove(0, 1);
					richTextBox1.SelectionStart = selstart + off;
					richTextBox1.SelectionLength = 0;
					richTextBox1.SelectedText = s;
					off += s.Length;
				}
				else
				{
					richTextBox1.SelectionStart = selstart + off;
					richTextBox1.SelectionLength = 0;
					WklejBitmap(nr);
					off++;
					o = o.Remove(0, 3);
				}
			}
			if (o.Length > 0)
			{
				richTextBox1.SelectionStart = selstart + off;
				richTextBox1.SelectionLength = 0;
				richTextBox1.SelectedText = o;
			}
		}
		
		/// <summary>
		/// Puts the glyph on the clipboard and pastes it, so this replaces whatever the clipboard
		/// held before.
		/// </summary>
		private void WklejBitmap(int nr_znaku)
		{
			Bitmap bm = makeBitmap(nr_znaku, Color.LimeGreen);
			Clipboard.SetDataObject(bm);
			richTextBox1.Paste();	
		}
		
		/// <summary>
		/// Draws the glyph from the 7 row bytes returned by projekt.GetZnak, taking nr_znaku as
		/// one-based. The low five bits of each byte are read from 0x10 down to 1, left to right,
		/// and each bit becomes a 2×2 block, giving 10×14 pixels; a row byte 0x11 lights pixel
		/// columns 0–1 and 8–9.
		/// </summary>
		public Bitmap makeBitmap(int nr_znaku, Color akolor)
		{
			byte[] buf = new byte[7];
			projekt.GetZnak(nr_znaku - 1, ref buf, 0, 7);
			Bitmap b = new Bitmap(10, 14);
			for (int i = 0; i < 7; i++)
			{
				byte x = 0x10;
				for (int j = 0; j < 5; j++)
				{
					Color c = Color.White;
					if ((buf[i] & x) != 0)
					{
						c = akolor;
					}
					b.SetPixel(j * 2,i * 2, c); 
					b.SetPixel(j * 2 + 1,i * 2 , c); 
					b.SetPixel(j * 2,i * 2 + 1, c); 
					b.SetPixel(j * 2 + 1,i * 2 + 1, c); 
					x =  (byte)(x / 2);

				}
			}
			return b;
		}
		
		/// <summary>
		/// The position is taken before the paste moves the caret, so the Tznak records the cell
		/// the glyph lands in, with size 1.
		/// </summary>
		public void DodajZnak(int nr_znaku)
		{
			Tznak z = new Tznak();
			this.PozycjaWprowadzania(out z.x, out z.y);
			WklejBitmap(nr_znaku);
			z.nrz = nr_znaku;
			z.rozmiar = 1;
			obraz.DodajObiekt(z);
		}

		/// <summary>
		/// Returns the number of lines in use: one more than the higher of the last line with any
		/// object and the last line longer than 6 characters, e.g. text up to line 10 gives 11.
		/// </summary>
		public int GetLineCnt()
		{
			int cnt = 0;
			ArrayList list = obraz.GetLinie();
			// Finds the highest NumerLinii among lines that hold at least one object.
			foreach (Tlinia l in list)
			{
				ArrayList o = l.GetObjList();
				if (o != null)
				{
					if (o.Count > 0)
					{
						if (l.NumerLinii > cnt)
						{
							cnt = l.NumerLinii;
						}
					}
				}
			}
			int linlen = 0;
			string[] lines = richTextBox1.Lines;
	  		for (int j = 0; j < (int)OBR_PARAM.ILE_LINII; j++)
			{
				// A length over 6 means text beyond the 6-character header.
				if (lines[j].Length > 6)
				{
					linlen = j;
				}
			}
			if (linlen < cnt)
			{
				linlen = cnt;
			}
			return linlen + 1;
		}

		/// <summary>
		/// Rebuilds the menu on every popup. First any caret or selection inside the header is
		/// moved to column 6, and an empty selection there opens the line settings dialog. An
		/// object under the caret that is not a Tznak gets the four object items; otherwise an
		/// empty selection on black text gets the three add items, and any other case leaves the
		/// menu empty.
		/// </summary>
		private void contextMenuObraz_Popup(object sender, System.EventArgs e)
		{
			int x, y;
			this.PozycjaWprowadzania(out x, out y);
	        int selLen = this.richTextBox1.SelectionLength;
			if (x < 6)
			{
				this.richTextBox1.SelectionStart += (6 - x);
	            selLen -= 6 - x;
	            if (selLen < 0)
	            {
	                selLen = 0;
	            }
	            this.richTextBox1.SelectionLength = selLen;
				if (selLen == 0)
				{
					this.SetLineProperties(y);
				}
			}
			this.contextMenuObraz.MenuItems.Clear();
			ArrayList list = obraz.GetLinieObj(y);
			foreach (Tobj o in list)
			{
				if ((x >= o.x && x < o.x + o.rozmiar) && !obraz.IsZnak(o.x,o.y, o.rozmiar))
				{
					// A selection that starts inside an object and reaches past its end just moves
					// the caret beyond it. For an object at 10 of size 5, caret 12 with length 4
					// moves by 5 + 10 − 12 = 3 to 15, while caret 12 with length 0 selects 10–14
					// instead.
					if (selLen != 1 && o.rozmiar != 1 && x != o.x && x + selLen >= o.x + o.rozmiar)
					{
						this.richTextBox1.SelectionStart +=  o.rozmiar + o.x - x;
					}
					else
					{
						// Selecting the whole object first lets Usuń, Właściwości and Wytnij work
						// on SelectionStart and rozmiar from its start.
						this.richTextBox1.SelectionStart -= x - o.x;
						this.richTextBox1.SelectionLength = o.rozmiar;
						this.richTextBox1.SelectionProtected = true;
						MenuItem m1 = new MenuItem("Właściwości");
						m1.Click +=  this.menuObjProperty_Click;
						this.contextMenuObraz.MenuItems.Add(m1);
						MenuItem m2 = new MenuItem("Kopiuj");
						m2.Click +=  this.menuObjCopy_Click;
						this.contextMenuObraz.MenuItems.Add(m2);
						MenuItem m3 = new MenuItem("Wytnij");
						m3.Click +=  this.menuObjCut_Click;
						this.contextMenuObraz.MenuItems.Add(m3);
						MenuItem m4 = new MenuItem("Usuń");
						m4.Click +=  this.menuUsunObjr_Click;
						this.contextMenuObraz.MenuItems.Add(m4);
					}
					return;
				}
			}
			// Non-black text under the caret is a header or object text, so no add items are
			// offered there.
			if (this.richTextBox1.SelectionColor != System.Drawing.Color.Black)
			{
				return;
			}
			else if (this.richTextBox1.SelectionLength == 0)
			{
				MenuItem m7 = new MenuItem("Dodaj akcję");
				m7.Click += this.menuDodajMenu_Click;
				this.contextMenuObraz.MenuItems.Add(m7);
				MenuItem m5 = new MenuItem("Dodaj wyświetlacz");
				m5.Click +=  this.menuDodajWysw_Click;
				this.contextMenuObraz.MenuItems.Add(m5);
				MenuItem m6 = new MenuItem("Dodaj listę");
				m6.Click +=  this.menuDodajList_Click;
				this.contextMenuObraz.MenuItems.Add(m6);
			}
		}
		
		/// <summary>
		/// After a Yes, the object covering the caret is removed from the text, from the obraz
		/// counts and from its row list. The selection starts where the popup placed it, at the
		/// object's start.
		/// </summary>
		private void menuUsunObjr_Click(object sender, System.EventArgs e)
		{
			DialogResult r = MessageBox.Show("Usunąć wskazany element ?", "Usuwanie obiektu", System.Windows.Forms.MessageBoxButtons.YesNo,
				System.Windows.Forms.MessageBoxIcon.Question);
			if (r == DialogResult.Yes)
			{
				int x, y;
				this.PozycjaWprowadzania(out x, out y);
				ArrayList list = obraz.GetLinieObj(y);
				foreach (Tobj o in list)
				{
					if (x >= o.x && x < o.x + o.rozmiar)
					{
						this.richTextBox1.SelectionLength = o.rozmiar;
						this.richTextBox1.SelectionProtected = false;
						this.richTextBox1.SelectedText = "";
						obraz.KasujZnaki(o.y,o.x, o.rozmiar);
						// Removing during foreach is followed at once by return, so the loop never
						// advances over the changed list.
						list.Remove(o);
						return;
					}
				}
			}
		}
		
		/// <summary>
		/// Takes the object out and puts it back at its old start after its dialog. n and s are
		/// read before editing because the dialog can change rozmiar, and the old text must be
		/// removed with the old length. A cancelled dialog still removes and re-puts the object
		/// unchanged.
		/// </summary>
		private void menuObjProperty_Click(object sender, System.EventArgs e)
		{
			if (projekt == null)
			{
				return;
			}
			int x, y;
			this.PozycjaWprowadzania(out x, out y);
			ArrayList list = obraz.GetLinieObj(y);
			int n;
			int s;
            Tmenu t;
            Twysw v;
            Tlista z;
			foreach (Tobj o in list)
			{
				if (x >= o.x && x < o.x + o.rozmiar)
				{
					n = o.rozmiar;
					s = this.GetIndexFromXY(o.x, y);
					switch (o.kod)
					{
						case (int)TobjType.ObjType.Tmenu:
							obraz.KasujZnaki(o.y,o.x, o.rozmiar);
							t = (Tmenu)o;
							editMenu(ref t);
							// Deletes the old text at s, which leaves the caret at s, so the Put
							// call below inserts the edited object at the same place.
							this.richTextBox1.SelectionStart = s;
							this.richTextBox1.SelectionLength = n;
							this.richTextBox1.SelectionProtected = false;
							this.richTextBox1.SelectedText = "";
							list.Remove(o);
							PutDrzwi(t);
							break;
						case (int)TobjType.ObjType.Twysw:
							obraz.KasujZnaki(o.y,o.x, o.rozmiar);
							v = (Twysw)o;
							editWysw(ref v);
							this.richTextBox1.SelectionStart = s;
							this.richTextBox1.SelectionLength = n;
							this.richTextBox1.SelectionProtected = false;
							this.richTextBox1.SelectedText = "";
							list.Remove(o);
							PutWysw(v);
							break;
						case (int)TobjType.ObjType.Tlista:
							obraz.KasujZnaki(o.y,o.x, o.rozmiar);
							z = (Tlista)o;
							editLista(ref z);
							this.richTextBox1.SelectionStart = s;
							this.richTextBox1.SelectionLength = n;
							this.richTextBox1.SelectionProtected = false;
							this.richTextBox1.SelectedText = "";
							list.Remove(o);
							PutLista(z);
							break;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Prefills the dialog with the menu's text and functions; on OK both are replaced and
		/// rozmiar follows the new text length. Cancel leaves the menu as it was.
		/// </summary>
		private void editMenu(ref Tmenu menu)
		{
			FormDrzwi2 d = new FormDrzwi2();
			d.setMenu(menu, projekt);
			d.textBox.Text = menu.tekst;
			if (d.ShowDialog() == DialogResult.OK)
			{
				menu.tekst = d.textBox.Text;
				menu.rozmiar =  d.textBox.Text.Length;
				menu.funkcje.Clear();
				foreach (Tfunkcja f in d.listBoxLista.Items)
				{
					menu.funkcje.Add(f);
				}
			}
		}

		/// <summary>
		/// Preselects the point whose ID matches punktID along with the current format and input
		/// flag. On OK with a format chosen, the new values replace the old; the point changes only
		/// when one is selected.
		/// </summary>
		private void editWysw(ref Twysw wysw)
		{
			FormWysw f = new FormWysw();
			f.SetProjekt(projekt);
			Tpunkt pkt = null;
			foreach(TsterownikPage sp in projekt.sterowniki)
			{
				foreach (Tpunkt p in sp.punkty)
				{
					if (p.ID == wysw.punktID)
					{
						pkt = p;
					}
					f.comboBoxPkt.Items.Add(p);
				}
			}
			if (pkt != null)
			{
				f.comboBoxPkt.SelectedItem = pkt;
			}
			f.comboBoxFormat.SelectedIndex = wysw.format;
			f.checkBoxED.Checked = wysw.inputEnb;
			if (f.ShowDialog() == DialogResult.OK)
			{
				int i = f.comboBoxFormat.SelectedIndex;
				if (i < 0)
				{
					return;
				}
				wysw.SetFormat(i);
				wysw.inputEnb = f.checkBoxED.Checked;
				Tpunkt po = (Tpunkt)f.comboBoxPkt.SelectedItem;
				if (po != null)
				{
					wysw.punktID = po.ID;
				}
			}
		}

		/// <summary>
		/// The elements are replaced wholesale on OK, so removals in the dialog take effect; Cancel
		/// changes nothing.
		/// </summary>
		private void editLista(ref Tlista lista)
		{
			FormLista f = new FormLista();
			f.SetProjekt(projekt);
			Tpunkt pkt = null;
			foreach(TsterownikPage sp in projekt.sterowniki)
			{
				foreach (Tpunkt p in sp.punkty)
				{
					f.comboBoxPkt.Items.Add(p);
					if (p.ID == lista.punktID)
					{
						pkt = p;
					}
				}
			}
			if (pkt != null)
			{
				f.comboBoxPkt.SelectedItem = pkt;
			}
			foreach (TlistaElem i in lista.elementy)
			{
				f.listBoxLista.Items.Add(i);
			}
			f.checkBoxInput.Checked = lista.inputEnb;
			if (f.ShowDialog() == DialogResult.OK)
			{
				lista.elementy.Clear();
				foreach (TlistaElem i in f.listBoxLista.Items)
				{
					lista.elementy.Add(i);
				}
				Tpunkt po = (Tpunkt)f.comboBoxPkt.SelectedItem;
				if (po != null)
				{
					lista.punktID = po.ID;
				}
				lista.inputEnb = f.checkBoxInput.Checked;
			}
		}

		private void menuObjCopy_Click(object sender, System.EventArgs e)
		{
			Copy();
		}

		/// <summary>
		/// Copies the object under the caret in the "daldaVoobj" format; if there is none, copies
		/// the selected text as plain text. With nothing selected and no object, the clipboard is
		/// left unchanged.
		/// </summary>
		public void Copy()
		{
			int x, y;
			this.PozycjaWprowadzania(out x, out y);
			ArrayList list = obraz.GetLinieObj(y);
			foreach (Tobj o in list)
			{
				if (x >= o.x && x < o.x + o.rozmiar)
				{
					TobjType d = new TobjType();
					d.TobjValue = o;
					// GetFormat registers the "daldaVoobj" name if it is new; Paste looks for the
					// same name.
					DataFormats.Format dravizaFormat = DataFormats.GetFormat("daldaVoobj");
					DataObject dataObj = new DataObject(dravizaFormat.Name, d);
					Clipboard.SetDataObject(dataObj);
					return;
				}
			}
			if (richTextBox1.SelectionLength < 1)
			{
				return;
			}
			DataObject d2 = new DataObject(DataFormats.Text, this.richTextBox1.SelectedText);
			Clipboard.SetDataObject(d2);
		}

		private void menuObjCut_Click(object sender, System.EventArgs e)
		{
			Cut();
		}
	
		/// <summary>
		/// Cuts the object under the caret as "daldaVoobj", deleting its text from its start and
		/// removing it from its row. With no object, the selected text goes to the clipboard as
		/// Text, and obraz is told that selLen cells from the caret are gone before the text is
		/// deleted.
		/// </summary>
		public void Cut()
		{
			int x, y;
			this.PozycjaWprowadzania(out x, out y);
			ArrayList list = obraz.GetLinieObj(y);
			foreach (Tobj o in list)
			{
				if (x >= o.x && x < o.x + o.rozmiar)
				{
					TobjType d = new TobjType();
					d.TobjValue = o;
					DataFormats.Format dravizaFormat = DataFormats.GetFormat("daldaVoobj");
					DataObject dataObj = new DataObject(dravizaFormat.Name, d);
					Clipboard.SetDataObject(dataObj);
					this.richTextBox1.SelectionStart = this.GetIndexFromXY(o.x, y);
					this.richTextBox1.SelectionLength = o.rozmiar;
					this.richTextBox1.SelectionProtected = false;
					this.richTextBox1.SelectedText = "";
					obraz.KasujZnaki(o.y,o.x, o.rozmiar);
					list.Remove(o);
					return;
				}
			}
			int selLen = richTextBox1.SelectionLength;
			if (selLen < 1)
			{
				return;
			}
			DataObject d2 = new DataObject(DataFormats.Text, this.richTextBox1.SelectedText);
			Clipboard.SetDataObject(d2);
			obraz.KasujZnaki(y,x, selLen);
			this.richTextBox1.SelectedText = "";
		}

		/// <summary>
		/// Replaces any selection: the selected cells are removed from obraz first. The first
		/// clipboard format that is Text or "daldaVoobj" decides what goes in. Text is reported to
		/// obraz as that many new cells and inserted; a copied menu, display or list is put at the
		/// caret; any other object kind is ignored.
		/// </summary>
		public void Paste()
		{
			int x, y;
			this.PozycjaWprowadzania(out x, out y);
			int selLen = richTextBox1.SelectionLength;
			if (selLen > 0)
			{
				obraz.KasujZnaki(y,x, selLen);
			}
			IDataObject v = Clipboard.GetDataObject();
			String[] formats = v.GetFormats();
			for (int i = 0; i < formats.Length; i++)
			{
				if (formats[i] == "Text")
				{
					String text = (String)v.GetData(DataFormats.Text, false);
					obraz.DodajZnaki(y,x,text.Length);
					this.richTextBox1.SelectedText = text;
					return;
				}
				else if (formats[i] == "daldaVoobj")
				{
					TobjType d = (TobjType)v.GetData("daldaVoobj");
					// Each paste places its own copy, so the copied object and earlier pastes keep
					// their place.
					MemoryStream kopia = new MemoryStream();
					BinaryFormatter bf = new BinaryFormatter();
					bf.Serialize(kopia, d);
					kopia.Position = 0;
					d = (TobjType)bf.Deserialize(kopia);
					Tobj o = d.TobjValue;
					switch (o.kod)
					{
						case (int)TobjType.ObjType.Tmenu:
							Tmenu menu = (Tmenu)o;
							PutDrzwi(menu);
							return;
						case (int)TobjType.ObjType.Twysw:
							Twysw wysw = (Twysw)o;
							PutWysw(wysw);
							return;
						case (int)TobjType.ObjType.Tlista:
							Tlista lista = (Tlista)o;
							PutLista(lista);
							return;
						default:
							return;
					}
				}
			}
		}
	
		/// <summary>
		/// Turns a row and column into a character index by summing each earlier line's length plus
		/// one for its line break. With lines of 8 and 10 characters, row 2 column 6 gives
		/// 8+1+10+1+6 = 26.
		/// </summary>
		private int GetIndexFromXY(int x, int y)
		{
			int n;
			string[] lines = richTextBox1.Lines;
			int division = 0;
			for (n = 0; n < y; n++)
			{
				division += lines[n].Length;
				division++;
			}
			return division + x;
		}

		/// <summary>
		/// Returns the row's length, or −1 when the row does not exist.
		/// </summary>
		private int GetLineLen(int y)
		{
			int ret = -1;
			string[] lines = richTextBox1.Lines;
			if (y < richTextBox1.Lines.Length)
			{
				ret = lines[y].Length;
			}
			else
			{
				ret = -1;
			}
			return ret;

		}

		/// <summary>
		/// Inverse of GetIndexFromXY for the caret: y is the caret's line and x is SelectionStart
		/// minus the start of that line, so x counts the header and column 6 is the first typed
		/// cell.
		/// </summary>
		private void PozycjaWprowadzania(out int x, out int y)
		{
			x = - 1;
			y = - 1;
			y = this.richTextBox1.GetLineFromCharIndex(this.richTextBox1.SelectionStart);
			int n;
			string[] lines = richTextBox1.Lines;
			int division = 0;
			for (n = 0; n < y; n++)
			{
				division += lines[n].Length;
				division++;
			}
			x = this.richTextBox1.SelectionStart - division;
		}
		
		private void ClickPozycja(out int x, out int y, System.Drawing.Point point)
		{
			x = - 1;
			y = - 1;
			int z = this.richTextBox1.GetCharIndexFromPosition(point);
			y = this.richTextBox1.GetLineFromCharIndex(z);
			int n;
			string[] lines = richTextBox1.Lines;
			int division = 0;
			for (n = 0; n < y; n++)
			{
				division += lines[n].Length;
				division++;
			}
			x = this.richTextBox1.SelectionStart - division;
		}
		
		/// <summary>
		/// Places the caret at column x − 1 of row y; Return passes 7, landing on column 6 of the
		/// next row.
		/// </summary>
		private void MoveSelectionTo(int x, int y)
		{
			int n;
			string[] lines = richTextBox1.Lines;
			int division = 0;
			for (n = 0; n < y; n++)
			{
				division += lines[n].Length;
				division++;
			}
			this.richTextBox1.SelectionStart = division + x - 1;
			this.richTextBox1.SelectionLength = 0;
			this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
			this.richTextBox1.ForeColor = System.Drawing.Color.Black;
		}

		/// <summary>
		/// Builds a 6-character header: nr 1 without anim gives "{L01} " and nr 12 with anim gives
		/// "{#12} ". Column 1 holds the marker that updateLineHeader rewrites.
		/// </summary>
		private string PoczLinii(int nr, bool anim)
		{
			string s = "{";
			if (anim)
			{
				s +=  "#";
			}
			else
			{
				s +=  "L";
			}
			if (nr < 10)
			{
				s +=  "0";
			}
			s += nr.ToString();
			s += "} ";
			return s;
		}
		
		/// <summary>
		/// Runs before the box acts on a key. Handled = true stops the box from applying the key,
		/// which is how deletes into the header, into non-Tznak objects and past a line end are
		/// refused. Each permitted delete is reported to obraz first so its positions match the
		/// text.
		/// </summary>
		private void richTextBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			int x, y;
			this.PozycjaWprowadzania(out x, out y);
			pozXin = x;
			int selStart = this.richTextBox1.SelectionStart;
	        int selLen = this.richTextBox1.SelectionLength;
			if (selLen < 1)
			{
				selLen = 1;
			}
			if (e.KeyCode == Keys.Delete)
			{
				// A selection reaching into the header is trimmed to start at column 6; with caret
				// 3 and length 5, the start moves to 6 and the length becomes 2.
				if (x < 6)
				{
			        this.richTextBox1.SelectionStart += (6 - x);
			        selLen -= 6 - x;
			        if (selLen < 0)
			        {
			        	selLen = 0;
			        }
			        this.richTextBox1.SelectionLength = selLen;
				}
				// At or past the end of the row a Delete would join the next row, so it is
				// swallowed and the row count stays fixed.
				if (this.GetLineLen(y) <= x)
				{
					e.Handled = true;
					return;
				}
				if (selLen == 0)
				{
					selLen = 1;
				}
				// A Tznak is a single glyph and may be deleted; any other object is protected, so
				// the key is dropped and the selection collapsed.
				if (obraz.IsObj(x,y,selLen))
				{
					if (obraz.IsZnak(x,y,selLen))
					{
						obraz.KasujZnakSpecjalny(x,y);
					}
					else
					{
						this.richTextBox1.SelectionLength = 0;
					    this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
						e.Handled = true;
						return;
					}
				}				
				obraz.KasujZnaki(y,x,selLen);
					e.Handled = false;
			}
			else if (e.KeyCode == Keys.Return)
			{
				// Return never splits a row: the caret moves to column 6 of the next row, and
				// nothing happens from row 95 on.
				if (y < 95)
				{
					MoveSelectionTo(7, y + 1);
				}
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Back)
			{
				// With a single-character Backspace the deleted cell is x − 1, so x 6 or less
				// would eat the header; a wider selection only has to start at 6 or later.
				if (selLen < 2 && x <= 6)
				{
					e.Handled = true;
					return;
				}
				else if (selLen >= 2 && x < 6)
				{
					e.Handled = true;
					return;
				}
				if (selLen == 1 && obraz.IsObj(x - 1,y,1))
				{
					if (obraz.IsZnak(x -1, y, 1))
					{
						obraz.KasujZnakSpecjalny(x - 1,y);
					}
					else
					{
						this.richTextBox1.SelectionLength = 0;
					    this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
						e.Handled = true;
						return;
					}
				}	
				// For a single character the removed cell is the one left of the caret; a
				// selection is removed from its own start.
				if (selLen < 2)
				{
					obraz.KasujZnaki(y,x - 1, selLen);
				}
				else
				{
					obraz.KasujZnaki(y,x,selLen);
				}
					e.Handled = false;
			}
			else if (e.KeyCode == Keys.Z && e.Control)
			{
				Cofnij();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Y && e.Control)
			{
				Przywroc();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.C && e.Control)
			{
				// Copy and Cut leave the key unhandled, so the box also acts on Ctrl+C and Ctrl+X;
				// Paste is marked handled so only this class inserts.
				Copy();
				e.Handled = false;
			}
			else if (e.KeyCode == Keys.X && e.Control)
			{
				Cut();
				e.Handled = false;
			}
			else if (e.KeyCode == Keys.V && e.Control)
			{
				Paste();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Insert)
			{
				// Opens the context menu 10 pixels right of the caret, as right-clicking would.
				int index = this.richTextBox1.SelectionStart;
				Point point = this.richTextBox1.GetPositionFromCharIndex(index);
				point.X += 10;
				contextMenuObraz.Show(this.richTextBox1, point);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Accepts only characters from 32 to 127; all others are dropped. Each accepted key is
		/// reported to obraz as one new cell, a selection being removed first, and typing is
		/// refused when both the caret cell and the cell to its left belong to objects.
		/// </summary>
		private void richTextBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int x, y;
			this.PozycjaWprowadzania(out x, out y);
			char ch = e.KeyChar;
			if (ch >= 128 || ch < 32)
			{
				e.Handled = true;
				return;
			}
			int selLen = this.richTextBox1.SelectionLength;
			if (selLen > 0)
			{
				obraz.KasujZnaki(y,x,selLen);
				obraz.DodajZnaki(y,x,1);
			}
			else
			{
				if (x > 6)
				{
					if (obraz.IsObj(x,y,1) && obraz.IsObj(x - 1,y,1))
					{
						e.Handled = true;
						return;
					}
					else
					{
						obraz.DodajZnaki(y,x,1);
					}
				}
				else
				{
					obraz.DodajZnaki(y,x,1);
				}
			}
			// Keeps typed text black even when the caret sits just after green object text.
			this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
		}

		/// <summary>
		/// After a key moves the caret, pulls it out of the header and opens the line dialog when
		/// it landed there with nothing selected. A selection on coloured text or over an object is
		/// collapsed, so objects and headers cannot be selected piecemeal.
		/// </summary>
		private void richTextBox1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			int x, y;
			this.PozycjaWprowadzania(out x, out y);
			int selStart = this.richTextBox1.SelectionStart;
	        int selLen = this.richTextBox1.SelectionLength;
			if (x < 6)
			{
				this.richTextBox1.SelectionStart += (6 - x);
	            selLen -= 6 - x;
	            if (selLen < 0)
	            {
	                selLen = 0;
	            }
	            this.richTextBox1.SelectionLength = selLen;
				if (selLen == 0)
				{
					this.SetLineProperties(y);
				}
			}
			if (this.richTextBox1.SelectionColor != System.Drawing.Color.Black)
			{
				this.richTextBox1.SelectionLength = 0;
			}
			if (obraz.IsObj(x,y,selLen))
			{
				this.richTextBox1.SelectionLength = 0;
			    this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
			}
		}

		/// <summary>
		/// Every change marks the project changed, even while recording is off. A recorded change
		/// pushes the previous after-change snapshot onto cofnij (oldest dropped beyond five) and
		/// writes a new one. After edits A and B, cofnij holds the state after A and
		/// PoZmianieStream the state after B.
		/// </summary>
		private void richTextBox1_TextChanged(object sender, System.EventArgs e)
		{
			if (projekt != null)
			{
					projekt.ustawtZmieniony();
			}
			if (!rejestrujZmiany)
			{
				return;
			}
			if (!blokujZmiany)
			{
				if (PoZmianieStream != null)
				{
					cofnij.Add(PoZmianieStream);
					while (cofnij.Count > 5)
					{
						cofnij.RemoveAt(0);
					}
				}
				PoZmianieStream = new MemoryStream();
				BinaryWriter writer = new BinaryWriter(PoZmianieStream);
				zapisz(writer);
			}
			else
			{
				// The first change after Cofnij or Przywroc is absorbed here; PoZmianieStream is
				// null then, so the next change only starts a new snapshot.
				this.blokujZmiany = false;
			}
		}

		/// <summary>
		/// A click places the caret with no selection; a click in the header moves it to column 6
		/// and opens the line settings dialog for that row.
		/// </summary>
		private void richTextBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.richTextBox1.SelectionStart = this.richTextBox1.GetCharIndexFromPosition(new Point(e.X, e.Y));
	        this.richTextBox1.SelectionLength = 0;
			RichTextBoxSelectionTypes selType = this.richTextBox1.SelectionType;
			int x, y;
			this.PozycjaWprowadzania(out x, out y);
			if (x < 6)
			{
				this.richTextBox1.SelectionStart += (6 - x);
	            this.richTextBox1.SelectionLength = 0;
				this.SetLineProperties(y);
			}
			this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
		}

		/// <summary>
		/// On release the caret is forced out of the header. A right click on a one-cell object
		/// opens the context menu 20 pixels below the caret; otherwise selections over objects or
		/// coloured text are collapsed.
		/// </summary>
		private void richTextBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int x, y;
			this.PozycjaWprowadzania(out x, out y);
			int selStart = this.richTextBox1.SelectionStart;
	        int selLen = this.richTextBox1.SelectionLength;
			if (x < 6)
			{
				this.richTextBox1.SelectionStart += (6 - x);
				this.richTextBox1.SelectionLength = 0;
			    this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
				return;
			}
			if (selLen < 2 && obraz.IsObj1znak(x,y))
			{
				if (e.Button == MouseButtons.Right)
				{
					int index = this.richTextBox1.SelectionStart;
					Point point = this.richTextBox1.GetPositionFromCharIndex(index);
					point.X += 10;
					point.Y += 20;
					contextMenuObraz.Show(this.richTextBox1, point);
					return;
				}
				else
				{
					this.richTextBox1.SelectionLength = 0;
				}
			}
			if (this.richTextBox1.SelectionColor != System.Drawing.Color.Black)
			{
				this.richTextBox1.SelectionLength = 0;
			    this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
			}
			if (obraz.IsObj(x,y,selLen))
			{
				this.richTextBox1.SelectionLength = 0;
			    this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
			}

		}

		private void richTextBox1_Protected(object sender, System.EventArgs e)
		{
			
		}

		private void menuDodajMenu_Click(object sender, System.EventArgs e)
		{
			Tmenu menu = new Tmenu();
			DodajDrzwi(menu);
		}
			
		private void menuDodajWysw_Click(object sender, System.EventArgs e)
		{
			Twysw wysw = new Twysw();
			DodajWysw(wysw);
		}

		private void menuDodajList_Click(object sender, System.EventArgs e)
		{
			Tlista lista = new Tlista();
			DodajLista(lista);
		}

		/// <summary>
		/// Edits the visibility flag and point of one Tlinia; nothing happens when the row has
		/// none. On OK, pktWid becomes the chosen point's ID, or −1 with none chosen, and the row's
		/// header marker is rewritten.
		/// </summary>
		public void SetLineProperties(int line)
		{
			FormLiniaPar f = new FormLiniaPar();
			Tlinia o = obraz.GetLinia(line);
			if (o == null)
			{
				return;
			}
			Tpunkt p = projekt.GetPktFromID(o.pktWid);
			string n = "";
			foreach(TsterownikPage sp in projekt.sterowniki)
			{
				foreach (Tpunkt s in sp.punkty)
				{
					f.comboBoxPkt.Items.Add(s);
					if (p != null)
					{
						if (p.ID == s.ID)
						{
							n = s.Nazwa;
						}
					}
				}
			}
			f.checkBoxShowAlways.Checked = o.widoczna;
			// Selects the current point through the combo text, which stays empty when pktWid
			// matches no point.
			f.comboBoxPkt.Text = n;
			f.EnableState();
			if (f.ShowDialog() == DialogResult.OK)
			{
				o.widoczna = f.checkBoxShowAlways.Checked;
				Tpunkt po = (Tpunkt)f.comboBoxPkt.SelectedItem;
				if (po != null)
				{
					o.pktWid = po.ID;
				}
				else
				{
					o.pktWid = -1;
				}
				this.updateLineHeader(line, o.widoczna);
			}
		}

		/// <summary>
		/// Replaces the marker at column 1 with "L" when widoczna is set and "#" otherwise, in
		/// DarkSlateBlue. After the one-character insert the caret is at column 2, so adding 4
		/// leaves it at column 6 in black.
		/// </summary>
		public void updateLineHeader(int line, bool widoczna)
		{
			this.richTextBox1.SelectionStart = GetIndexFromXY(1,line);
			this.richTextBox1.SelectionLength = 1;
			this.richTextBox1.SelectionColor = System.Drawing.Color.DarkSlateBlue;
			string s;
			if (widoczna)
			{
				s =  "L";
			}
			else
			{
				s =  "#";
			}
			this.richTextBox1.SelectedText = s;
			this.richTextBox1.SelectionStart +=  4;
			this.richTextBox1.SelectionLength = 0;
			this.richTextBox1.SelectionColor = System.Drawing.Color.Black;
     		this.richTextBox1.ForeColor = System.Drawing.Color.Black;
		}

		/// <summary>
		/// The three listed types show only Esc; any other type leaves button visibility as it was.
		/// </summary>
		public void UpdateButtons(int type)
		{
			int a = type;
			if ((a == (int)Twys.standType.stdObr) || (a == (int)Twys.standType.stdInit) || (a == (int)Twys.standType.stdQuit))
			{
				this.buttonEsc.Visible = true;
				this.buttonF1.Visible = false;
				this.buttonF2.Visible = false;
				this.buttonF3.Visible = false;
				this.buttonF4.Visible = false;
			}
		}

  		private void buttonF1_Click(object sender, System.EventArgs e)
		{
			klawiszEd(1);	
		}
		
		private void buttonF2_Click(object sender, System.EventArgs e)
		{
			klawiszEd(2);	
		}
		
		private void buttonF3_Click(object sender, System.EventArgs e)
		{
			klawiszEd(3);	
		}
		
		private void buttonF4_Click(object sender, System.EventArgs e)
		{
			klawiszEd(4);	
		}
		
		private void buttonEsc_Click(object sender, System.EventArgs e)
		{
			klawiszEd(0);	
		}
		
		/// <summary>
		/// On OK the key's function list is replaced by the dialog's list; Cancel keeps it.
		/// </summary>
		private void klawiszEd(int nr)
		{
			FormKlawisz d = new FormKlawisz();
			d.setKlawisz(klawisze[nr], projekt);
			if (d.ShowDialog() == DialogResult.OK)
			{
				klawisze[nr].funkcje.Clear();
				foreach (Tfunkcja f in d.listBoxLista.Items)
				{
					klawisze[nr].funkcje.Add(f);
				}
			}
		}
	
		/// <summary>
		/// Saves the current state onto przywroc, then loads the newest cofnij snapshot without
		/// rewriting headers. PoZmianieStream is cleared and blokujZmiany set so the restore itself
		/// is not pushed back as a new change.
		/// </summary>
		public void Cofnij()
		{
			if (cofnij.Count > 0)
			{
				int ind = cofnij.Count - 1;
				MemoryStream s = new MemoryStream();
				BinaryWriter w = new BinaryWriter(s);
				zapisz(w);
				przywroc.Add(s);
				while (przywroc.Count > 5)
				{
					przywroc.RemoveAt(0);
				}
				s = (MemoryStream)cofnij[ind];
				s.Position = 0;
				BinaryReader r = new BinaryReader(s);
				czytaj(r, true);
				cofnij.RemoveAt(ind);
				PoZmianieStream = null;
				blokujZmiany = true;
			}
		}
		
		/// <summary>
		/// Mirror of Cofnij: the current state goes onto cofnij and the newest przywroc snapshot is
		/// loaded.
		/// </summary>
		public void Przywroc()
		{
			if (przywroc.Count > 0)
			{
				int ind = przywroc.Count - 1;
				MemoryStream s = new MemoryStream();
				BinaryWriter w = new BinaryWriter(s);
				zapisz(w);
				cofnij.Add(s);
				while (cofnij.Count > 5)
				{
					cofnij.RemoveAt(0);
				}
				s = (MemoryStream)przywroc[ind];
				s.Position = 0;
				BinaryReader r = new BinaryReader(s);
				czytaj(r, true);
				przywroc.RemoveAt(ind);
				PoZmianieStream = null;
				blokujZmiany = true;
			}
		}
			
		public bool CofnijEnb()
		{
			if (cofnij.Count > 0)
			{
				return true;
			}
			return false;
		}
		
		public bool PrzywrocEnb()
		{
			if (przywroc.Count > 0)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Pushes the current state directly onto cofnij, outside the TextChanged path, with the
		/// same cap of five.
		/// </summary>
		public void ZapiszStanCofnij()
		{
			MemoryStream s = new MemoryStream();
			BinaryWriter w = new BinaryWriter(s);
			zapisz(w);
			cofnij.Add(s);
			while (cofnij.Count > 5)
			{
				cofnij.RemoveAt(0);
			}
		}

		/// <summary>
		/// True when obraz or any of the five keys reports the point ID.
		/// </summary>
		public bool PktInUse(int id)
		{
           if (obraz.PktInUse(id))
			{
				return true;
			}
			foreach (Tklawisz k in klawisze)
			{
				if (k.PktInUse(id))
				{
					return true;
				}
			}
			return false;
		}
		
		public void drukujLinieObrazu(Graphics graphics, int nrl)
		{
		}
		
		}
	}
