using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace DaldaVo
{
	/// <summary>
	/// klasa przechowującaq aktualny stan projektu
	/// </summary>
	public class Tprojekt
	{
		public enum TYP_PROJEKTU { PT_RX910=0, PT_S20, PT_RX_TERMINAL, PT_S20_2L };
		public enum TYP_KEYS { KEY_ESC=0, KEY_F1, KEY_F2, KEY_F3, KEY_F4 };
		public enum TYP_FUN	{FUN_NOP=0, FUN_OBR, FUN_OBR_PKT, FUN_SET, FUN_CLR, FUN_NEG, FUN_INC, FUN_DEC };		
		// nagłówek projektu --------------------------------
        private SaveFileDialog saveFileDialog1;
		public string 	nazwaProjektu;		// dla bilera plik OutCode.brd
		
		public int 		typProjektu;		// typ projektu: RX910, S20, RXTerminal

		public string	wykonal;			// autor projektu
		public string	opis;				// opis projektu
		public string	wersja;				// wersja
		public int		nwersja;			///< numer wersji
		public int		kompilacja;			//
        private bool Zmieniony;             /// flaga informująca o zmianach w projekcie

		
		public string	ostatnioWybranyPkt;	/// nazwa ostatnio wybranego punktu --------------------
		
		/// do parametryzacji importu ############################################
		private  ImportPropClass importType;		

		public bool		zmianaObrazuSterEnb;//
		public int		numerObrazuSter;	// numer obrazu w sterowniku na linii 1
		public int		aktywnoscZmianObrazuSter; // obraz zmieniany zewnętrznym sterownikiem
        public int      czas_podswietlania; // czas podswietlania LCD
		

		public ArrayList obrazy;			//	obrazy - ekrany termianala
		public ArrayList sterowniki;			//	punkty danych

		public Tklawisz[] globalKeys;
		public int		NowyNumerObrazu;	// numer następnego obrazu do utworzenia
		public int		NowyNumerSterownika;// numer następnego sterownika do utworzenia


		public  string raport; //==========================

		/// licznik błędów wykorzystywany przez analizator błędów
		public int errorCnt;

		/// licznik niekrytycznych uwag
		public int infoCnt;

        public string m_fileName;		// nazwa pliku projektu
		
		// tabele pomocnicze    =============
		private bool[] punktyEnb  ; 
		private bool[] sterownikiEnb; 
		private bool[] obrazyEnb  ; 

		private Byte[] znakiSG;
		
		//-------------------------------------------------------------------------------
		// KONSTRUKTOR
		//-------------------------------------------------------------------------------
		public Tprojekt()
		{
            inicjujProjekt();
            saveFileDialog1 = new SaveFileDialog();
            this.saveFileDialog1.DefaultExt = "fet";
			ostatnioWybranyPkt="";
		}
		
		/// właściwości projektu
		public void Wlasciwosci()
		{
			FormProjProp f= new FormProjProp();
			
			f.setProjekt(this);

			string s1="", s2="";

			f.pktEnb = aktywnoscZmianObrazuSter;
			f.pktObraz = numerObrazuSter;
			
			/// wstaw punkty wszystkich sterowników
			foreach(TsterownikPage ster in sterowniki)
			{
				/// dla wszystkich punktów
				foreach(Tpunkt p in ster.punkty)
				{
					// The combo boxes are later selected by name, so the matching point names are
					// gathered here.
					if(p.ID == numerObrazuSter) s1=p.Nazwa;
					if(p.ID == aktywnoscZmianObrazuSter) s2=p.Nazwa;
					f.comboBoxObrazPkt.Items.Add(p);
					f.comboBoxPktEnb.Items.Add(p);

				}
			}
			f.comboBoxPktEnb.Sorted=false;
            f.comboBoxObrazPkt.Sorted = false;
			
			/// wstaw, na początku bez punktu
			Tpunkt p1= new Tpunkt();
			p1.ID = -1;
			p1.Nazwa="bez punktu";
			// The "bez punktu" entry with ID -1 goes at index 0 so that the -1 defaults from
			// inicjujProjekt have a matching choice.
			f.comboBoxObrazPkt.Items.Insert(0, p1);
			f.comboBoxPktEnb.Items.Insert(0, p1);
			
			f.comboBoxObrazPkt.Text=s1;
			f.comboBoxPktEnb.Text=s2;
			
			f.checkBoxOzEnb.Checked = zmianaObrazuSterEnb;

			f.UpdateButtons();
			
			switch(typProjektu)
			{
				case (int)TYP_PROJEKTU.PT_RX910: f.labelTyp.Text = "4 - linie";break;
				case (int)TYP_PROJEKTU.PT_S20: f.labelTyp.Text = "4 - linie + (F1-F4)";break;
				case (int)TYP_PROJEKTU.PT_S20_2L: f.labelTyp.Text = "2 - linie";break;
				// Any type other than 0, 1 or 3, including PT_RX_TERMINAL, returns without showing
				// the dialog.
				default: return;
			}
			
			/// pokaż okienko dialogowe
			if( f.ShowDialog()== DialogResult.OK) 
			{
				zmianaObrazuSterEnb = f.checkBoxOzEnb.Checked;
				aktywnoscZmianObrazuSter = f.pktEnb;
				numerObrazuSter = f.pktObraz;
				
				Zmieniony=true;
			}
		}


		///===============================================
		/// zwraca identyfikator ostatniego wolnego punktu
		///===============================================
		public int lastPunktID()
		{
			int i;
			
			// The table is rebuilt on every call, so it always reflects the current point list;
			// IDs of -1 ("bez punktu") are skipped by the range test.
			for(i=0; i<255; i++) punktyEnb[i]=true;

			foreach(TsterownikPage s in sterowniki) {
				foreach(Tpunkt p in s.punkty) {
					
					/// wyklucz punkty o wartości -1 
					if(p.ID>=0 && p.ID<256)	punktyEnb[p.ID] = false;
				}
			}
				
			int res=0;
			
			// This returns the highest ID in use, not a free one; with no points, or only point 0,
			// the result is 0.
			for(i=0; i<255; i++) if(!punktyEnb[i]) res=i;
			
			return res;

		}

		///===============================================
		/// zwraca identyfikator wolnego obrazu
		///===============================================
		public int wolnyObraz()
		{
			int i, id;
			
			for(i=0; i<255; i++) obrazyEnb[i]=true;
			
			foreach(TobrazPage o in obrazy)
			{
				id = o.DajNrObrazu();
				// An ID of 256 or more is ignored; a negative ID from DajNrObrazu would go out of
				// range.
				if(id<256) obrazyEnb[id] = false;
			}
			
			// Returns the lowest free number in 0..254, or -1 when all are taken; for example,
			// with pictures 0, 1 and 3 the result is 2.
			for(i=0; i<255; i++) if(obrazyEnb[i]) return i;
			
			return -1;
		}

		///===============================================
		/// zwraca identyfikator wolnego punktu
		///===============================================
		public int wolnyPunkt()
		{
			int i;
			
			for(i=0; i<255; i++) punktyEnb[i]=true;
			
			foreach(TsterownikPage s in sterowniki) {
				foreach(Tpunkt p in s.punkty) {
					
					/// wyklucz punkty o wartości -1
					if(p.ID>=0 && p.ID<256)	punktyEnb[p.ID] = false;
				}
			}
			
			// Returns the lowest free ID; for example, with points 0, 1 and 3 the result is 2, and
			// -1 means all 255 are used.
			for(i=0; i<255; i++) if(punktyEnb[i]) return i;
			
			return -1;
		}
		
		/// zapisuje zawartość projektu do pliku
		public bool ZapiszProjekt(bool saveAs)
		{
			string fileName;
			if (m_fileName.Length ==0 || saveAs)
			{
				this.saveFileDialog1.DefaultExt = "fet";
				this.saveFileDialog1.Filter = "Pliki edytora terminali|*.fet|Wszystkie pliki|*.*";
				this.saveFileDialog1.Title = "Zapisz projekt";
				this.saveFileDialog1.FileName = nazwaProjektu;
				if(this.saveFileDialog1.ShowDialog() != DialogResult.OK) return false;
				fileName = this.saveFileDialog1.FileName;
			}
			else
			{
				fileName = m_fileName;
			}

			Stream s=null;
			try
			{
				// File.Open with FileMode.Create truncates an existing file before anything is
				// written, so an exception midway leaves a partial file on disk and the previous
				// contents are lost.
				s=File.Open(fileName, FileMode.Create);			
				BinaryWriter  w = new BinaryWriter( s );

				/// uaktualnij wersję
				wstawWersja();
				
				
				/// pierwszy zapis
				w.Write(nwersja);			
				w.Write(kompilacja);
				
				// BinaryWriter writes a string as a length prefix followed by its encoded bytes,
				// so this fixed text only occupies a slot that the reader consumes and discards.
				string buildDate="Ten plik został utworzony przez program konfiguracyjny DaldaVo";
											
				w.Write(buildDate);			
				w.Write(nazwaProjektu);		
				w.Write(typProjektu);	
				w.Write(opis);			
				w.Write(wersja);			
				w.Write(wykonal);		
				w.Write(NowyNumerObrazu);
				w.Write(NowyNumerSterownika);

				w.Write( zmianaObrazuSterEnb );
				w.Write( numerObrazuSter );
				w.Write(aktywnoscZmianObrazuSter);

				/// zapis obrazów
				w.Write(obrazy.Count);	
				foreach(TobrazPage o in obrazy) o.zapisz(w);

				/// zapis sterowników
				w.Write(sterowniki.Count);
				foreach(TsterownikPage st in sterowniki) st.zapisz(w);

				/// zapis znaków uniwersalnych
				w.Write(znakiSG, 0, 64);

				/// zapis klawiszy globalnych
				for(int i=0; i<5; i++) globalKeys[i].zapisz(w);

				w.Write(ostatnioWybranyPkt);

				w.Write(czas_podswietlania);

				// On an exception the stream is closed in finally below.
				s.Close();            
		
				// The new name is kept only after a complete write, so a cancelled or failed Save
				// As keeps the earlier path.
				m_fileName = fileName;
			}
			catch(Exception ex)
			{
				MessageBox.Show("Błąd przy zapisie\n" + ex.ToString());
				return false;
			}
			finally
			{
				if(s!=null) s.Close();
			}

            // The changed flag is cleared only when the save succeeds; every early return false
            // leaves it set.
            this.Zmieniony = false;
            return true;
        }

		/// wczytuje zawartość projektu z pliku
		public void CzytajProjekt(string filename, FormDaldaVo Tform)
		{
			Stream s=null;
			try
			{
				s=File.Open(filename, FileMode.Open);			
				BinaryReader  r = new BinaryReader( s );
				
				// The fields are read in the order ZapiszProjekt writes them; fields added in
				// later formats are guarded by nwersja so older files still load.
				nwersja = r.ReadInt32();
				
				kompilacja = r.ReadInt32();
				
				string buildDate = r.ReadString();
				
				nazwaProjektu = r.ReadString();

				typProjektu = r.ReadInt32();
				
				opis = r.ReadString();
				
				wersja = r.ReadString();
				
				wykonal = r.ReadString();
				
				NowyNumerObrazu = r.ReadInt32();
				NowyNumerSterownika = r.ReadInt32();

				zmianaObrazuSterEnb = r.ReadBoolean();
				numerObrazuSter = r.ReadInt32();
				aktywnoscZmianObrazuSter = r.ReadInt32();

				/// odczyt obrazów
				obrazy.Clear();
				int n = r.ReadInt32();
				for(int i=0; i<n; i++){
					// The loop index becomes the constructor argument, so pages are numbered by
					// their position in the file.
					TobrazPage o = new TobrazPage(i, Tform );
					o.SetProjekt(this);
					o.czytaj(r);
					o.UpdateButtons(typProjektu);
					o.ZapiszStanCofnij();
					obrazy.Add(o);
				}

				/// odczyt sterowników
				sterowniki.Clear();
				n = r.ReadInt32();
				for(int i=0; i<n; i++){
					TsterownikPage o = new TsterownikPage(i, Tform );
					o.SetProjekt(this);
					o.czytaj(r);
					sterowniki.Add(o);
				}

				// The 64 bytes are eight custom characters of eight bytes each, matching the fixed
				// block written on save.
				znakiSG = new Byte[64];
				for (int i = 0; i < 64; i++) 
					znakiSG[i]=r.ReadByte();

                for (int i = 0; i < 5; i++)
                {
                    // The inner loop reuses i, so for nwersja >= 5 it reads all five keys and
                    // leaves i at 5, which ends the outer loop after one pass; keys 1 to 4 are
                    // then read without first being recreated here.
                    globalKeys[i]= new Tklawisz(i);

                    if (nwersja >= 5)
                    {
                        for (i = 0; i < 5; i++)            
                            globalKeys[i].czytaj(r, this);
                    }

                }

				// From format 9 the last selected point name follows the keys; older files keep
				// the value set before loading.
				if(nwersja>=9) this.ostatnioWybranyPkt=r.ReadString();

				/// wczytaj parametr czasu podswietlania LCD
				if(nwersja >= 12)
				{
					// Files older than format 12 carry no backlight time, so the value already
					// held is kept.
					czas_podswietlania = r.ReadInt32();
				}
				
				s.Close();      
		
				m_fileName = filename;
				
				// Once loaded, the project takes the current format number, so the next save
				// writes the current layout.
				wstawWersja();
			}
			catch(Exception ex)
			{
				MessageBox.Show("Błąd przy odczycie\n" + ex.ToString());
				// Once the file is open, reading overwrites the project, so a half-read project
				// gives way to a new empty one.
				if(s!=null) inicjujProjekt();
			}
			finally
			{
				if(s!=null) s.Close();
			}
		}
        /// ustawia flagę informującą o zmianach w projekcie
        /// 
        public void ustawtZmieniony()
        {
            this.Zmieniony = true;
        }

		/// reset wszystkich danych, tworzy nowy projekt
		/// \param Typ typu projektu, jeden z elementów z listy TYP_PROJEKTU
		public bool nowyProjekt(int typ)
		{
			if (this.Zmieniony)
			{
				DialogResult res = MessageBox.Show("Aktulny projekt został zmieniony\nZapisać zmiany?", 
												"Otwieranie nowego projektu",
												MessageBoxButtons.YesNoCancel);
				
				if (res==DialogResult.Cancel) return false;					// wróć
				if (res == DialogResult.Yes) {
					// The Save As dialog is forced only when the project has never had a file
					// name; returning false on a cancelled or failed save keeps the current
					// project.
					if (!ZapiszProjekt(m_fileName.Length == 0)) return false;		// anuluj=wróć, w przeciwnym razie zapisz
				}
			}
			inicjujProjekt();
            // inicjujProjekt sets the type to 0, so the requested type must be assigned after it.
            this.typProjektu = typ;
			return true;
		}

		/// inicjowanie projektu
		private void inicjujProjekt()
		{
            m_fileName = "";
			/// tworzy nowy import
			importType = new ImportPropClass();

			importType.load();

			obrazy = new ArrayList();
			sterowniki = new ArrayList();
			
			NowyNumerObrazu=0;
			NowyNumerSterownika=0;

            //alokuj miejsce na wszystkie klawisze
            globalKeys = new Tklawisz[5];
			
			/// wstaw klawisze

			for(int i=0; i<5; i++) globalKeys[i]=new Tklawisz(i);
			
			nazwaProjektu = "Nowy";

			typProjektu = (int)TYP_PROJEKTU.PT_RX910;
			wstawWersja();
			
			kompilacja = 1;
			wykonal="";
			opis="";
						
			Zmieniony = false;
			
			numerObrazuSter= -1;
			aktywnoscZmianObrazuSter= -1;
			zmianaObrazuSterEnb = false;
			
			// The point and picture tables have 256 slots because IDs are limited to 0..255; the
			// scans only cover 0..254.
			punktyEnb = new bool[256];
			sterownikiEnb = new bool[16];
			for(int i=0; i<16; i++) sterownikiEnb[i] = true;
			obrazyEnb = new bool[256];
			for(int i=0; i<256; i++) obrazyEnb[i] = true;

			znakiSG = new Byte[64];
			for (int i = 0; i < 64; i++) znakiSG[i]=0;
			
			/// wyżerowanie znaku G
			znakiSG[50] = 31;
			znakiSG[51] = 14;
			znakiSG[52] = 4;
			znakiSG[58] = 4;
			znakiSG[59] = 14;
			znakiSG[60] = 31;

			// This backlight default remains for files older than format 12, which do not store
			// the time.
			czas_podswietlania = 60;
			
			raport = "";
			ostatnioWybranyPkt="";
		}

		/// wpisuje parametry jednego znaku
		/// \param nr - numer znaku w tablicy
		/// \param bufor wejściowy
		/// \param index pierwszy bajt z bufora
		/// \param cnt liczba bajtów do kopiowania
		public void SetZnak(int nr, Byte[] bufor, int index, int cnt)
		{
			/// test numeru znaku
			if(nr>=8) return;
			if(nr<0) return;
			
			/// kopiuj do właściwego miejsca
			for(int i=index; i<index+cnt; i++)
			{
				/// test kopiowanego bajtu
				if(i>7) return; 

				int n = nr*8+i;
				znakiSG[n]=bufor[i];
			}
		}
		
		
		/// czyta parametry jednego znaku
		/// \param nr - numer znaku w tablicy
		//// \param bufor wyjściowy
		//// \param index pierwszy bajt z bufora
		//// \param cnt liczba bajtów do kopiowania
		public void GetZnak(int nr, ref Byte[] bufor, int index, int cnt)
		{
			/// test numeru znaku
			if(nr>7 || nr <0) 
			{
				// For an invalid character number the first cnt buffer bytes are zeroed, starting
				// at 0 and not at index.
				for(int i=0; i<cnt; i++) bufor[i] = 0;
				return;
			}
			
			/// kopiuj do właściwego miejsca
			for(int i=index; i<index+cnt; i++)
			{
				/// test kopiowanego bajtu
				if(i>7) return; 

				int n = nr*8+i;
				bufor[i]=znakiSG[n];
			}
		}

		/// kopiuje wszystkie znaki uniwersalne do parametru
		public void CopyZnaki(ref Byte[] bufor)
		{
			for(int i=0; i<64; i++)	bufor[i]=znakiSG[i];

		}
		
		/// zwraca nazwę wyjściowego pliku *.fet -> *.obr
		public string GetOutputFileName()
		{
            return System.IO.Path.ChangeExtension(this.m_fileName, ".obr");
			
			
		}

		/// Dodaje nowy punkt do aktualnego projektu
		public Tpunkt DodajPunkt(int nr_ster)
		{
			Tpunkt pkt = new Tpunkt();
			int nr;
			
			// A free ID is taken before the dialog opens, so cancelling the dialog uses up
			// nothing.
			nr = wolnyPunkt();
			
			if(nr<0) 
			{
				MessageBox.Show("Maksymalna ilość punktów = 250", "Brak możliwości utworzenia punktu");
				return null;
			}

			int n = sterowniki.Count;
			if(n<1) 
			{
				MessageBox.Show("Utwórz sterownik przed dodawaniem punktów", "Brak możliwości utworzenia punktu");
				return null;
			}

			FormPunkt f = new FormPunkt();
			
			for(int i=0; i<4; i++) f.comboBoxTyp.Items.Add(pkt.formaty[i]);
			
			f.comboBoxTyp.Text = pkt.formaty[1];
			f.textBoxCykl.Text = "1";
			f.textBoxAdres.Text = "7000";
			f.textBoxNazwa.Text = "punkt";
			
			// A negative nr_ster offers every controller, with the first preselected; otherwise
			// only the matching controller is listed.
			if(nr_ster<0)
			{
				foreach(TsterownikPage s in sterowniki) f.comboBoxSter.Items.Add(s.sterownik);
				/// początkowo pierwszy
				TsterownikPage s1=(TsterownikPage)sterowniki[0];
				f.comboBoxSter.Text = s1.sterownik.nazwaSterownika;
			}
			else
			{
				foreach(TsterownikPage s in sterowniki) 
				{
					if(s.sterownik.nrSterownika==nr_ster)
					{
						f.comboBoxSter.Items.Add(s.sterownik);
						f.comboBoxSter.Text = s.sterownik.nazwaSterownika;
					}
				}
			}
				if(f.ShowDialog()== DialogResult.OK)
				{
					pkt = new Tpunkt();
					pkt.ID = nr;
					pkt.Nazwa = f.textBoxNazwa.Text;
					pkt.opis = f.textBoxOpis.Text;
					
					try{
						pkt.adres = Convert.ToInt32(f.textBoxAdres.Text, 10);
					}catch{
						string s="adres punktu = " + f.textBoxAdres.Text;
						MessageBox.Show(s, "Zły format danych");
						return null;
					}
					try{
						pkt.cykl = Convert.ToInt32(f.textBoxCykl.Text, 10);
					}catch{
						string s="okres = " + f.textBoxCykl.Text;
						MessageBox.Show(s, "Zły format danych");
						return null;
					}
					pkt.typ = f.comboBoxTyp.SelectedIndex;

					TsterClass sc;
					sc = (TsterClass)f.comboBoxSter.SelectedItem;
					
					// SelectedItem is null when nothing was selected, which would throw here.
					pkt.Nrster = sc.nrSterownika;
				
					foreach(TsterownikPage s in sterowniki) 
					{
						if(s.sterownik.nrSterownika==pkt.Nrster)
						{
							s.DodajPunkt(pkt);
						}
					}

					return pkt;
				}

			return null;
		}

		/// edytuj punkt pkt
		//// \return true - jesli zmienony
		public bool zmienPunkt(ref Tpunkt pkt)
		{
			FormPunkt f = new FormPunkt();
			
			int i;
			for(i=0; i<4; i++) f.comboBoxTyp.Items.Add(pkt.formaty[i]);
	
			f.comboBoxTyp.Text = pkt.formaty[pkt.typ];
			f.textBoxCykl.Text = Convert.ToString(pkt.cykl, 10);
			f.textBoxAdres.Text = Convert.ToString(pkt.adres, 10);
			f.textBoxNazwa.Text = pkt.Nazwa;
			f.textBoxOpis.Text = pkt.opis;
			
			TsterownikPage s=null;

			foreach(TsterownikPage s1 in sterowniki)
				if(s1.sterownik.nrSterownika==pkt.Nrster)
				{
					s=s1;
					break;
				}

			if(s==null) return false;
			
			f.comboBoxSter.Items.Add(s.sterownik);
			f.comboBoxSter.Text = s.sterownik.nazwaSterownika;

			if(f.ShowDialog()== DialogResult.OK)
				{
					pkt.Nazwa = f.textBoxNazwa.Text;
					pkt.opis = f.textBoxOpis.Text;
					
					try{
						pkt.adres = Convert.ToInt32(f.textBoxAdres.Text, 10);
					}catch{
						string s2="adres punktu = " + f.textBoxAdres.Text;
						MessageBox.Show(s2, "Zły format danych");
						return false;
					}
					try{
						pkt.cykl = Convert.ToInt32(f.textBoxCykl.Text, 10);
					}catch{
						string s2="okres = " + f.textBoxCykl.Text;
						MessageBox.Show(s2, "Zły format danych");
						return false;
					}
					pkt.typ = f.comboBoxTyp.SelectedIndex;
										
					return true;
				}
				
			return false;
		}

		/// Zwraca informację o punkcie wg jego ID
        /// 
        /// \param id identyfikator punktu
        /// \return punkt jeśli znaleziony
        /// \return null w przeciwnym wypadku
		public Tpunkt GetPktFromID(int id)
		{
			foreach(TsterownikPage s in sterowniki)
			{
				foreach(Tpunkt p1 in s.punkty)
				{
					if(p1.ID == id)
					{
						// The returned object is the stored instance itself and not a copy, so
						// changes to it affect the project.
						return p1;
					}
				}
			}

			return null;
		}
		
		/// zwraca requested value
		public string GetObrazNameFromID(int id)
		{
			foreach(TobrazPage o in obrazy)
				if(o.DajNrObrazu() == id) return o.nazwaObrazu;

			return "?????";
		}

		/// wpisuje aktualny numer wersji
		private void wstawWersja()
        {
			wersja="1.0.0.12";
			nwersja=12;
			
		}

		/// na podstawie typu projektu - zwraca 
		//// zwraca liczbę globalnych klawiszy projektu
		public int GetIleKlawiszy()
		{
			// The number of global keys depends on the type: S20 has all five (ESC, F1-F4), the
			// others only one, and an unknown type has none.
			switch((Tprojekt.TYP_PROJEKTU)typProjektu)
			{
				case Tprojekt.TYP_PROJEKTU.PT_RX910:
				case Tprojekt.TYP_PROJEKTU.PT_RX_TERMINAL:
					return 1;
				case Tprojekt.TYP_PROJEKTU.PT_S20:
					return 5;
				case Tprojekt.TYP_PROJEKTU.PT_S20_2L:
					return 1;
				default:
					return 0;
			}
		}

		/// zwraca typ konfiguracji importu
		public ImportPropClass GetImpProp()
		{
			return importType;
		}

		/// wstawia nowy typ konfiguracji importu
		public void SetImpProp(ImportPropClass import)
		{
			importType = import;
			// The new import settings are stored at once, so they persist apart from the project
			// file.
			importType.store();
		}

		/// odpowiedź czy projekt był zmieniony
		public bool CzyZmieniony()
		{
			return Zmieniony;
		}

		/// sprawdza czy punkt \p id jest używany w obrazach lub klawiszach
		public bool PktInUse(int id)
		{
			foreach(TobrazPage o in this.obrazy)
				if(o.PktInUse(id)) return true;

			foreach(Tklawisz k in this.globalKeys)
					if(k.PktInUse(id)) return true;

			return false;
		}
	};// END OF CLASS
} // end of namespace
