/*
 * Holds one drawing page as four lists (blocks, wires, page points, annotations) plus an optional
 * pending connection point. Editing methods walk these lists to hit-test a screen point or
 * rectangle, change element selection, move or delete the selected elements, and prepare dragging
 * so that wires touching selected blocks or points follow them. zapisz/czytaj write and read the
 * lists in one fixed order, and exportXml/copyXml write them as XML. rysuj paints them,
 * recolouring unconnected wires and stacked duplicates. Most per-element work is delegated to the
 * element classes.
 */
using System;
using System.Drawing;

namespace Brivalin
{
	public class Tav_Strona
	{
		/// <summary>
		/// Page name, set by SetNazwa or read from the stream; zapisz replaces a null value with a
		/// generated name and stores it back here.
		/// </summary>
		private string nazwa;
		/// <summary>
		/// Page number, -1 until assigned; zapisz also uses it to build the fallback name.
		/// </summary>
		public int nr_str;
		public string nazwaProgramu;
		public int nr_prog;
		/// <summary>
		/// Untyped lists: every method casts their items to one element class, so each list may
		/// only hold Tav_BlokDef, Tav_Drut, Tav_Punkt or Tav_AdnotacjaClass objects respectively,
		/// or the casts in foreach throw InvalidCastException.
		/// </summary>
		private System.Collections.ArrayList ListaBlk;
		private System.Collections.ArrayList ListaDrut;
		private System.Collections.ArrayList ListaStrPkt;
		private System.Collections.ArrayList ListaAdnotacji;

		// punkt, ktory nalezy polaczyc z innym
		private Point ConnectionPoint ;


		/// <summary>
		/// Starts an empty page with page and program numbers at -1, an empty program name and no
		/// connection point.
		/// </summary>
		public Tav_Strona()
		{
			ListaBlk = new System.Collections.ArrayList();
			ListaDrut = new System.Collections.ArrayList();
			ListaStrPkt = new System.Collections.ArrayList();
			ListaAdnotacji = new System.Collections.ArrayList();
			nr_str = -1;
			nr_prog = -1;
			nazwa = "nowa strona";
			nazwaProgramu = "";
			ConnectionPoint = Point.Empty ;
		}


		/// <summary>
		/// The new page gets its own four lists, filled with new element objects made by each
		/// element's copy constructor, so adding or removing elements on either page does not
		/// affect the other.
		/// </summary>
		public Tav_Strona(Tav_Strona str)
		{
			nazwaProgramu = str.nazwaProgramu;
			nazwa = str.nazwa;
			nr_str = str.nr_str;
			nr_prog = str.nr_prog;
			ConnectionPoint = str.ConnectionPoint ;

			ListaBlk = new System.Collections.ArrayList();
			foreach(Tav_BlokDef blok in str.ListaBlk)
			{
				Tav_BlokDef B = new Tav_BlokDef(blok);
				ListaBlk.Add(B);
			}
			
			ListaDrut = new System.Collections.ArrayList();
			foreach (Tav_Drut drut in str.ListaDrut)
			{
				Tav_Drut B = new Tav_Drut(drut);
				ListaDrut.Add(B);
			}

			ListaStrPkt = new System.Collections.ArrayList();
			foreach (Tav_Punkt punkt in str.ListaStrPkt)
			{
				Tav_Punkt B = new Tav_Punkt(punkt);
				ListaStrPkt.Add(B);
			}
			
			ListaAdnotacji = new System.Collections.ArrayList();
			foreach (Tav_AdnotacjaClass adnotacja in str.ListaAdnotacji)
			{
				Tav_AdnotacjaClass B = new Tav_AdnotacjaClass(adnotacja);
				ListaAdnotacji.Add(B);
			}
		}

		/// <summary>
		/// Hands out this page's own list objects, not copies, so anything the caller adds, removes
		/// or reorders changes the page itself.
		/// </summary>
		public void Elementy(ref System.Collections.ArrayList bloki, ref System.Collections.ArrayList druty, ref System.Collections.ArrayList punkty, ref System.Collections.ArrayList adnotacje)
		{
			bloki = ListaBlk;
			druty = ListaDrut;
			punkty = ListaStrPkt;
			adnotacje = ListaAdnotacji;
		}
		/// <summary>
		/// Reads the name line written by zapisz, then the element lists; czytaj2 appends, so
		/// reading into a page that already has elements keeps the old ones too.
		/// </summary>
		public void czytaj(System.IO.BinaryReader r, int wersja)
		{
			nazwa = Tav_tools.readString(r);
			czytaj2(r, wersja);
		}

		/// <summary>
		/// A null name becomes, for example with nr_str 3, "brak_nazwy_strony_3"; the field keeps
		/// that value after saving.
		/// </summary>
		public void zapisz(System.IO.BinaryWriter w)
		{
			if (nazwa == null)
			{
				nazwa = "brak_nazwy_strony_" + nr_str;
			}
			Tav_tools.writeString(w, nazwa);
			zapisz2(w);
		}

		/// <summary>
		/// Layout: for blocks, wires, page points and annotations in that order, a UInt16 count
		/// followed by each element's own data. Counts are stored as UInt16, so each list is
		/// expected to hold at most 65535 elements.
		/// </summary>
		public void zapisz2(System.IO.BinaryWriter w)
		{
			//BLOKI
			w.Write((UInt16)ListaBlk.Count);
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				blok.zapisz(w);
			}

			//DRUTY
			w.Write((UInt16)ListaDrut.Count);
			foreach (Tav_Drut drut in ListaDrut)
			{
				drut.zapisz(w);
			}

			//PUNKTY
			w.Write((UInt16)ListaStrPkt.Count);
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				punkt.zapisz(w);
			}

			//ADNOTACJE
			w.Write((UInt16)ListaAdnotacji.Count);
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				adnotacja.zapisz(w);
			}
		}

		/// <summary>
		/// Must mirror zapisz2 exactly: blocks, wires, page points, annotations, each prefixed by
		/// its UInt16 count. Every element reads itself with the same wersja, so any change of
		/// order or format in zapisz2 has to be repeated here.
		/// </summary>
		public void czytaj2(System.IO.BinaryReader r, int wersja)
		{
			int ileBlokow = r.ReadUInt16();
			for (int i = 0; i < ileBlokow; i++)
			{
				Tav_BlokDef blok = new Tav_BlokDef();
				blok.czytaj(r, wersja);
				ListaBlk.Add(blok);
			}

			
			int ileDrutow = r.ReadUInt16();
			for (int i = 0; i < ileDrutow; i++)
			{
				Tav_Drut drut = new Tav_Drut();
				drut.czytaj(r, wersja);
				ListaDrut.Add(drut);
			}

			
			int ilePunktow = r.ReadUInt16();
			for (int i = 0; i < ilePunktow; i++)
			{
				Tav_Punkt punkt = new Tav_Punkt();
				punkt.czytaj(r, wersja);
				ListaStrPkt.Add(punkt);
			}

			int ileAdnotacji = r.ReadUInt16();
			for (int i = 0; i < ileAdnotacji; i++)
			{
				Tav_AdnotacjaClass adnotacja = new Tav_AdnotacjaClass();
				adnotacja.czytaj(r, wersja);
				ListaAdnotacji.Add(adnotacja);
			}
		}

		public void SetNazwa(string strNazwa)
		{
			nazwa = strNazwa;
		}
		public string getNazwa()
		{
			return nazwa;
		}

		// punkt, ktory nalezy polaczyc z innym
		public void SetConnectionPoit(Point p)
		{
			ConnectionPoint = p ;
		}
		public void ClearConnectionPoint()
		{
			ConnectionPoint = Point.Empty ;
		}
		/// <summary>
		/// Point.Empty, that is (0,0), is the "no point" marker, so a connection point stored at
		/// exactly (0,0) reports false here and is neither drawn nor added by getInvalidatedRect.
		/// </summary>
		public bool isConnectionPoint()
		{
			if(ConnectionPoint != Point.Empty)
				return true ;
			return false ;
		}
		/// <summary>
		/// Returns a 10x10 box centred on the point shifted by the base offset; e.g. point (100,50)
		/// with base (20,10) gives Rectangle(75,35,10,10). rysuj fills only the inner 8x8 square.
		/// </summary>
		public Rectangle getConnectionPointRect(int bazaX, int bazaY)
		{
			int x = ConnectionPoint.X - bazaX ;
			int y = ConnectionPoint.Y - bazaY ;
			return new Rectangle(x-5, y-5, 10, 10);
		}
		//koniec punktu do podlaczenia



		//rysowanie
		public void rysuj(ref System.Drawing.Graphics graphics, System.Drawing.Color kolor, int bazaX, int bazaY, System.Drawing.Color kolorSelekcji, int zoom)
		{
			// Draws blocks, page points, wires and annotations in that order, then the connection
			// point on top. Each element starts with kolor, switches to kolorSelekcji when
			// selected, and Orange overrides both when another element of the same list sits in
			// the same place.
			System.Drawing.Color kolorTmp = kolor;

			//rysowanie elementow
			//BLOKI
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				kolorTmp = kolor;
				if (blok.isSelected() == true)
				{
					kolorTmp = kolorSelekcji;
				}
				//sprawdzic czy robak
				int iloscBlokowNaWspolnymMiejscu = 0;
				// The inner loop also meets the block itself, so the count is at least 1 and only
				// a value above 1 means another block has an equal rectangle at this zoom.
				// Example: three blocks, two sharing one rectangle, give counts 2, 2 and 1, so the
				// first two are drawn orange. The check runs over the whole list for every block.
				System.Drawing.Rectangle prostokatSprawdzanegoElementu = blok.getRectangle(zoom);
				for(int i = 0; i < ListaBlk.Count; i++)
				{
					Tav_BlokDef blokTemp = (Tav_BlokDef)ListaBlk[i];
					System.Drawing.Rectangle prostokatElementuPorównywanego = blokTemp.getRectangle(zoom);
					if(prostokatElementuPorównywanego.Equals(prostokatSprawdzanegoElementu))
					{
						iloscBlokowNaWspolnymMiejscu++;
					}
				}
				if(iloscBlokowNaWspolnymMiejscu > 1)
				{
					kolorTmp = System.Drawing.Color.Orange;
				}
				//koniec sprawdzania czy robak
				blok.rysuj(ref graphics, kolorTmp, bazaX, bazaY, zoom);
			}
			//PUNKTY
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				kolorTmp = kolor;
				if (punkt.isSelected() == true)
				{
					kolorTmp = kolorSelekcji;
				}
				//sprawdzic czy robak
				int iloscElementowNaWspolnymMiejscu = 0;
				// Same overlap rule as for blocks, using each page point's rectangle at the
				// current zoom.
				System.Drawing.Rectangle prostokatSprawdzanegoElementu = punkt.getRectangle(zoom);
				for(int i = 0; i < ListaStrPkt.Count; i++)
				{
					Tav_Punkt punktTemp = (Tav_Punkt)ListaStrPkt[i];
					System.Drawing.Rectangle prostokatElementuPorównywanego = punktTemp.getRectangle(zoom);
					if(prostokatElementuPorównywanego.Equals(prostokatSprawdzanegoElementu))
					{
						iloscElementowNaWspolnymMiejscu++;
					}
				}
				if(iloscElementowNaWspolnymMiejscu > 1)
				{
					kolorTmp = System.Drawing.Color.Orange;
				}
				//koniec sprawdzania czy robak
				punkt.rysuj(ref graphics, kolorTmp, bazaX, bazaY, zoom);
			}
			//DRUTY
			foreach (Tav_Drut drut in ListaDrut)
			{
				// Wire colour precedence: Tomato when either end is unconnected, then the
				// selection colour when selected, then Orange when another wire Equals this one.
				// Example: a selected, unconnected wire with no duplicate is drawn in
				// kolorSelekcji.
				kolorTmp = kolor;
				//KOLOR RYSOWANIA - JEZELI NIEPODLACZONY
				if (IsDrutConnected(drut, zoom) == false)
				{
					kolorTmp = System.Drawing.Color.Tomato;
				}
				
				if (drut.isSelected() == true)
				{
					kolorTmp = kolorSelekcji;
				}
				//sprawdzic czy robak
				int iloscElementowNaWspolnymMiejscu = 0;
				for(int i = 0; i < ListaDrut.Count; i++)
				{
					Tav_Drut drutTemp = (Tav_Drut)ListaDrut[i];
					// Wires are compared with Equals instead of rectangles; the wire itself is
					// counted here too, so again only a count above 1 turns it orange.
					if(drut.Equals(drutTemp))
					{
						iloscElementowNaWspolnymMiejscu++;
					}
				}
				if(iloscElementowNaWspolnymMiejscu > 1)
				{
					kolorTmp = System.Drawing.Color.Orange;
				}
				//koniec sprawdzania czy robak
				drut.rysuj(ref graphics, kolorTmp, bazaX, bazaY, zoom);
			}
			//ADNOTACJE
			foreach (Tav_AdnotacjaClass adnot in ListaAdnotacji)
			{
				kolorTmp = kolor;
				if (adnot.isSelected() == true)
				{
					kolorTmp = kolorSelekcji;
				}
				//sprawdzic czy robak
				int iloscElementowNaWspolnymMiejscu = 0;
				// Same overlap rule, applied to annotation rectangles.
				System.Drawing.Rectangle prostokatSprawdzanegoElementu = adnot.getRectangle(zoom);
				for(int i = 0; i < ListaAdnotacji.Count; i++)
				{
					Tav_AdnotacjaClass adnotTemp = (Tav_AdnotacjaClass)ListaAdnotacji[i];
					System.Drawing.Rectangle prostokatElementuPorównywanego = adnotTemp.getRectangle(zoom);
					if(prostokatElementuPorównywanego.Equals(prostokatSprawdzanegoElementu))
					{
						iloscElementowNaWspolnymMiejscu++;
					}
				}
				if(iloscElementowNaWspolnymMiejscu > 1)
				{
					kolorTmp = System.Drawing.Color.Orange;
				}
				//koniec sprawdzania czy robak
				adnot.rysuj(ref graphics, kolorTmp, bazaX, bazaY, zoom);
			}

			
			// punkt, ktory nalezy polaczyc z innym
			if(ConnectionPoint != Point.Empty)
			{
				// The brush is created and disposed on every call; the filled 8x8 square is
				// centred on the connection point shifted by the base offset.
				System.Drawing.Brush brush = new SolidBrush(Color.Black);
				int x = ConnectionPoint.X - bazaX ;
				int y = ConnectionPoint.Y - bazaY ;
				graphics.FillRectangle( brush, x-4, y-4, 8,8 );
				brush.Dispose();
			}
		}

		//ograniczenie obszaru uzytego
		public Rectangle getUsedRectangle(int zoom)
		{
			// Result is anchored at (0,0) with width and height equal to the largest right and
			// bottom edges of all elements; an empty page gives 0x0, and elements left of or above
			// the origin never shrink it. Example: a block at (10,20) sized 30x40 and a point at
			// (50,5) sized 8x8 give Rectangle(0,0,58,60).
			int x = 0, y = 0;
			Rectangle prost;
			prost = new Rectangle();
			//bloki
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				prost = blok.getRectangle(zoom);
				if ((prost.X + prost.Width) > x)
				{
					x = prost.X + prost.Width;
				}
				if ((prost.Y + prost.Height) > y)
				{
					y = prost.Y + prost.Height;
				}	
			}

			//punkty strony
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				prost = punkt.getRectangle(zoom);
				if ((prost.X + prost.Width) > x)
				{
					x = prost.X + prost.Width;
				}
				if ((prost.Y + prost.Height) > y)
				{
					y = prost.Y + prost.Height;
				}	
			}

			//druty
			foreach (Tav_Drut drut in ListaDrut)
			{
				prost = drut.getRectangle(zoom);
				if ((prost.X + prost.Width) > x)
				{
					x = prost.X + prost.Width;
				}
				if ((prost.Y + prost.Height) > y)
				{
					y = prost.Y + prost.Height;
				}	
			}

			//adnotacje
			foreach (Tav_AdnotacjaClass adnot in ListaAdnotacji)
			{
				prost = adnot.getRectangle(zoom);
				if ((prost.X + prost.Width) > x)
				{
					x = prost.X + prost.Width;
				}
				if ((prost.Y + prost.Height) > y)
				{
					y = prost.Y + prost.Height;
				}	
			}
			return new Rectangle(0,0,x,y);
		}



		/// <summary>
		/// True only when both end points of the wire touch something: a connection on a page point
		/// or block, or any other wire accepted by pCheck. Wires are compared by reference, so a
		/// wire never counts as connecting to itself. rysuj uses the result to paint dangling wires
		/// Tomato.
		/// </summary>
		private bool IsDrutConnected(Tav_Drut drut, int zoom)
		{
			bool pierwszy = false;
			bool drugi = false;
			//pobieranie ilości
			int ile = drut.getDrutDa();
			//pobieranie punktów
			Point p1 = drut.getDrutPunkt(0, zoom);
			Point pn;
			// The far end is taken at index 2 when getDrutDa returns 2 and at index 1 otherwise;
			// e.g. a count of 2 tests points 0 and 2, a count of 1 tests points 0 and 1.
			if (ile == 2)
			{
				pn = drut.getDrutPunkt(2, zoom);
			}
			else
			{
				pn = drut.getDrutPunkt(1, zoom);
			}
			//sprawdzanie czy drut ma punkty wejścia do innych punktów rysunku
			//punkty
			foreach (Tav_Punkt sp in ListaStrPkt)
			{
				if (sp.isConnection(p1.X, p1.Y, zoom) == true)
				{
					pierwszy = true;
				}
				if (sp.isConnection(pn.X, pn.Y, zoom) == true)
				{
					drugi = true;
				}
			}
			//bloki
			foreach (Tav_BlokDef bl in ListaBlk)
			{
				if (bl.isConnection(p1.X, p1.Y, zoom) == true)
				{
					pierwszy = true;
				}
				if (bl.isConnection(pn.X, pn.Y, zoom) == true)
				{
					drugi = true;
				}
			}
			//druty
			int n = ListaDrut.Count;
			for (int i = 0; i < n; i++)
			{
				Tav_Drut drutCheck = (Tav_Drut)ListaDrut[i];
				if (drutCheck != drut)
				{
					if (drutCheck.pCheck(p1.X, p1.Y, zoom) == true)
					{
						pierwszy = true;
					}
					if (drutCheck.pCheck(pn.X, pn.Y, zoom) == true)
					{
						drugi = true;
					}
				}
			}

			//zwracanie odpowiedzi czy drut ma połączenia

			if ((pierwszy == true)
				&& (drugi == true))
			{
				return true;
			}
			else
			{
				return false;
			}
		}



		//czy punkt na stronie jest punktem na ktory mozna wskazac "laczeniu"
		public bool IsConnectionPoint(int x, int y, int zoom)
		{
			//sprawdzenie czy p nie jest na punkcie lub bloku
			//PUNKTY
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				// Returns on the first hit, searching page points, blocks and then wires;
				// selection is ignored here, unlike IsNoSelectedConnectionPoint.
				if (punkt.isConnection(x, y, zoom) == true)
				{
					return true;
				}
			}
			//BLOKI
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.isConnection(x, y, zoom) == true)
				{
					return true;
				}
			}
			//DRUTY            
			for (int i = 0; i < ListaDrut.Count; i++)
			{
				Tav_Drut drut = (Tav_Drut)ListaDrut[i];
				if (drut.pCheck(x, y, zoom) == true)
				{
					return true;
				}
			}
			return false;
		}



		// czy punkt nie jest na zaznaczonym obiekcie
		public bool IsNoSelectedConnectionPoint(int x, int y, int zoom)
		{
			//sprawdzenie czy p nie jest na zaznaczonym punkcie lub bloku
			//PUNKTY
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				// A selected element under the point is skipped rather than ending the search, so
				// the result is true as soon as any unselected element in any list accepts (x, y).
				if (punkt.isConnection(x, y, zoom) == true && punkt.isSelected() == false)
				{
					return true;
				}
			}
			//BLOKI
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.isConnection(x, y, zoom) == true && blok.isSelected() == false)
				{
					return true;
				}
			}
			//DRUTY
			for (int i = 0; i < ListaDrut.Count; i++)
			{
				Tav_Drut drut = (Tav_Drut)ListaDrut[i];
				if (drut.pCheck(x, y, zoom) == true && drut.isSelected() == false)
				{
					return true;
				}
			}
			return false;
		}

		//metody dotyczace rysunku
		//dodanie bloku do tablicy
		public void dodajBlok(Tav_BlokDef blok)
		{
			// Adds without a position or duplicate check; rysuj later shows stacked duplicates in
			// orange.
			ListaBlk.Add(blok);
		}

		//dodanie punktu do tablicy
		public void dodajPunkt(Tav_Punkt punkt)
		{
			ListaStrPkt.Add(punkt);
		}
		//dodanie odcinka połączeniowego do tablicy
		public void dodajDrut(Tav_Drut drut)
		{
			ListaDrut.Add(drut);
		}
		//dodanie adnotacji do tablicy
		public void dodajAdnotacje(Tav_AdnotacjaClass adnotacja)
		{
			ListaAdnotacji.Add(adnotacja);
		}
		//zaznacz obiekty w prostokacie rect
		//true - zaznaczono jeden lub wiecej obiektow
		//false - nie zaznaczono zadnego obiektu
		public   bool ZaznaczRect(Rectangle rect, bool drug, int zoom)
		{
			// Every element outside rect is deselected, so the call replaces the previous
			// selection instead of extending it. The result is true when at least one element of
			// any list matched.
			bool _wynik = false;
			//DRUTY
			foreach (Tav_Drut drut in ListaDrut)
			{
				if (drut.ZaznaczRect(rect, zoom) == true)
				{
					_wynik = true;
				}
				else
				{
					drut.select(false);
				}
			}
			//bloki
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.ZaznaczRect(rect, zoom) == true)
				{
					_wynik = true;
				}
				else
				{
					blok.select(false);
				}
			}
			//punkty strony
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.ZaznaczRect(rect, zoom) == true)
				{
					_wynik = true;
				}
				else
				{
					punkt.select(false);
				}
			}
			//adnotacje
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				if (adnotacja.ZaznaczRect(rect, zoom) == true)
				{
					_wynik = true;
				}
				else
				{
					adnotacja.select(false);
				}
			}
			return _wynik;
		}


		//czy na punkcie 'p' w rysunku jest zaznaczony jakis element
		public bool czyWskazujeZaznaczony(Point p, int zoom)
		{
			//DRUTY
			foreach (Tav_Drut drut in ListaDrut)
			{
				// A hit on an unselected element does not end the search; only a selected element
				// under p returns true, checked in order wires, blocks, page points, annotations.
				if (drut.CheckPoint(p.X, p.Y, zoom))
				{
					if (drut.isSelected())
					{
						return true;
					}
				}
			}
			//BLOKI
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.CheckPoint(p.X, p.Y, zoom))
				{
					if (blok.isSelected())
					{
						return true;
					}
				}
			}
			//PUNKTY
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.CheckPoint(p.X, p.Y, zoom))
				{
					if (punkt.isSelected())
					{
						return true;
					}
				}
			}
			//ADNOTACJE
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				if (adnotacja.CheckPoint(p.X, p.Y, zoom))
				{
					if (adnotacja.isSelected())
					{
						return true;
					}
				}
			}

			return false;
		}




		//czyszczenie drugow we wszystkich drutach
		public void clearDrug( int zoom )
		{
			// Re-enables dragging on every wire, whatever its selection.
			foreach (Tav_Drut drut in ListaDrut)
			{
				drut.drugEnb();
			}
		}


		//tworzenie obszaru drugowania
		public void przygotujDrug( int zoom )
		{
			//kasowanie wszystkich selektowan druga
			foreach (Tav_Drut drut in ListaDrut)
			{
				// Phase one: selected wires get dragging disabled and all others enabled, which
				// also resets flags left from an earlier drag. Phase three later starts only from
				// wires with dragging off that are selected, so this step must run first.
				if (drut.isSelected() == false)
				{
					drut.drugEnb();
				}
				else
				{
					drut.drugDisable();
				}
			}
			//DRUGNIECIE PRZEPISANIE DO DRUTOW ZAZNACZONYCH Z BLOKOW
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.isSelected() == true)
				{
					// Each port of a selected block pulls in every wire that is still drag-enabled
					// and whose pCheck accepts that port: the wire is selected and gets the port
					// point through set2drug.
					System.Collections.ArrayList punkty = blok.getPortPoints(zoom);
					foreach (Point p in punkty)
					{
						//DRUTY PRZEPISANIE PKT.WYJSCIA
						foreach (Tav_Drut drut in ListaDrut)
						{
							if (drut.pCheck(p.X, p.Y, zoom) == true)
							{
								if (drut.IsDrugEnb() == true)
								{
									drut.select(true);
									drut.set2drug(p, zoom);
								}
							}
						}
					}
				}
			}
			//DRUGNIECIE PRZEPISANIE DO DRUTOW ZAZNACZONYCH Z PUNKTOW STRONY
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.isSelected() == true)
				{
					// Page points have one port, so only that point is tested against the
					// drag-enabled wires.
					Point p = punkt.getPortPoint(zoom);
					foreach (Tav_Drut drut in ListaDrut)
					{
						if (drut.pCheck(p.X, p.Y, zoom) == true)
						{
							if (drut.IsDrugEnb() == true)
							{
								drut.select(true);
								drut.set2drug(p, zoom);
							}
						}
					}
				}
			}

			//DRUGNIECIE PRZEPISANIE W DRUTACH MIEDZY SOBA
			foreach (Tav_Drut drut in ListaDrut)
			{
				// Phase three: for wires with dragging off that are selected, each of their
				// getDrutDa points pulls in touching drag-enabled wires the same way, so wires
				// joined end to end to a selected wire follow it.
				if (drut.IsDrugEnb() == false && drut.isSelected() == true)
				{
					for (int i = 0; i < drut.getDrutDa(); i++)
					{
						Point p = drut.getDrutPunkt(i, zoom);
						//DRUTY PRZEPISANIE PKT.WYJSCIA
						for (int j = 0; j < ListaDrut.Count; j++)
						{
							Tav_Drut dr = (Tav_Drut)ListaDrut[j];
							if (dr.pCheck(p.X, p.Y, zoom) == true)
							{
								if (dr.IsDrugEnb() == true)
								{
									dr.select(true);
									dr.set2drug(p, zoom);
								}
							}
						}
					}
				}
			}
		}

		//zaznacz dodatkowy element odkursorem myszy
		public void addSelection(Point p, int zoom)
		{
			// Toggles every element under p in all four lists and leaves the others as they are,
			// so overlapping elements all flip together.
			foreach (Tav_Drut drut in ListaDrut)
			{
				if (drut.CheckPoint(p.X, p.Y, zoom))
				{
					if (drut.isSelected() == false)
					{
						drut.select(true);
					}
					else
					{
						drut.select(false);
					}
				}
			}

			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.CheckPoint(p.X, p.Y, zoom))
				{
					if (blok.isSelected() == false)
					{
						blok.select(true);
					}
					else
					{
						blok.select(false);
					}
				}
			}

			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.CheckPoint(p.X, p.Y, zoom))
				{
					if (punkt.isSelected() == false)
					{
						punkt.select(true);
					}
					else
					{
						punkt.select(false);
					}
				}
			}


			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				if (adnotacja.CheckPoint(p.X, p.Y, zoom))
				{
					if (adnotacja.isSelected() == false)
					{
						adnotacja.select(true);
					}
					else
					{
						adnotacja.select(false);
					}
				}
			}
		}

		//zaznacz obiekt druta/bloku/punktu na stronie, ktory ma P we wspolrzednych ekranu x, y
		//jezeli tylko_jeden - true, to zaznaczany jest tylko 1 obiekt, niezaleznie czy punkt moze wskazywac na wiecej elementow
		//true - zaznezono jeden lub wiecej obiektow
		//false - nie zaznaczono zadnego
		public bool selectPoint(Point p, bool drug, bool tylko_jeden, int zoom)
		{
			// Scans wires, blocks, page points and annotations in that order, selecting hits and
			// deselecting misses. With tylko_jeden the first hit returns at once, so later
			// elements keep their old selection; e.g. a hit on the second block leaves all page
			// points and annotations untouched, while all wires and the first block have already
			// been deselected if they missed.
			bool _wynik = false;
			foreach (Tav_Drut drut in ListaDrut)
			{
				if (drut.CheckPoint(p.X, p.Y, zoom) == true)
				{
					drut.select(true);
					if (drug == true)
					{
						// With drug, the wire under the cursor gets the cursor point itself.
						drut.set2drug(p, zoom);
					}
					_wynik = true;
					if (tylko_jeden == true)
					{
						return true;
					}
				}
				else
				{
					drut.select(false);
				}
			}
			//bloki
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.CheckPoint(p.X, p.Y, zoom) == true)
				{
					blok.select(true);
					if (drug == true)
					{
						// With drug, wires touching the block's ports are also selected and given
						// that port point; unlike przygotujDrug, their drag flag is not checked.
						System.Collections.ArrayList punkty = blok.getPortPoints(zoom);
						foreach (Point ptmp in punkty)
						{
							foreach (Tav_Drut drut in ListaDrut)
							{
								if (drut.pCheck(ptmp.X, ptmp.Y, zoom) == true)
								{
									drut.select(true);
									drut.set2drug(ptmp, zoom);
								}
							}
						}
					}
					_wynik = true;
					if (tylko_jeden == true)
					{
						return true;
					}
				}
				else
				{
					blok.select(false);
				}
			}
			//punkty strony
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.CheckPoint(p.X, p.Y, zoom) == true)
				{
					punkt.select(true);
					if (drug == true)
					{
						// Same as for blocks, using the page point's single port.
						Point ptmp = punkt.getPortPoint(zoom);
						foreach (Tav_Drut drut in ListaDrut)
						{
							if (drut.pCheck(ptmp.X, ptmp.Y, zoom) == true)
							{
								drut.select(true);
								drut.set2drug(ptmp, zoom);
							}
						}
					}
					_wynik = true;
					if (tylko_jeden == true)
					{
						return true;
					}
				}
				else
				{
					punkt.select(false);
				}
			}
			//adnotacje
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				if (adnotacja.CheckPoint(p.X, p.Y, zoom) == true)
				{
					adnotacja.select(true);
					_wynik = true;
					if (tylko_jeden == true)
					{
						return true;
					}
				}
				else
				{
					adnotacja.select(false);
				}
			}

			return _wynik;
		}

		//usuwanie wszystkich zaznaczonych drutow/punktow strony/blokow
		public void usunZaznaczone()
		{
			// Removing from an ArrayList during its foreach would make the next step of the
			// enumerator throw, so each list loses at most one selected element per pass, followed
			// by break. The outer loop repeats until a pass removes nothing. Example: two selected
			// wires and one selected block take three passes: 2 removed, then 1, then 0.
			int poprzednia = 1;
			//DOPOKI POZWALAJA NA TO OKOLICZNOSCI
			while (poprzednia != 0)
			{
				poprzednia = 0;
				//DRUTY
				foreach (Tav_Drut drut in ListaDrut)
				{
					if (drut.isSelected() == true)
					{
						ListaDrut.Remove(drut);
						poprzednia++;
						break;
					}
				}
				//BLOKI
				foreach (Tav_BlokDef blok in ListaBlk)
				{
					if (blok.isSelected() == true)
					{
						ListaBlk.Remove(blok);
						poprzednia++;
						break;
					}
				}
				//PUNKTY
				foreach (Tav_Punkt punkt in ListaStrPkt)
				{
					if (punkt.isSelected() == true)
					{
						ListaStrPkt.Remove(punkt);
						poprzednia++;
						break;
					}
				}
				//ADNOTACJE
				foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
				{
					if (adnotacja.isSelected() == true)
					{
						ListaAdnotacji.Remove(adnotacja);
						poprzednia++;
						break;
					}
				}
			}
		}

		//wyszukuje w rysunku wszystkie zaznaczone drut/punkty strony/bloki
		//i zwraca prostakata zajmowanego przez te elementy
		public System.Collections.ArrayList getInvalidatedRect(int zoom)
		{
			// One rectangle per selected element, in order blocks, page points, wires,
			// annotations; the connection point adds an 8x8 rectangle around its stored
			// coordinates, without the base offset that rysuj subtracts.
			System.Collections.ArrayList prostokaty = new System.Collections.ArrayList();
			//BLOKI
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.isSelected() == true)
				{
					prostokaty.Add(blok.getRectangle(zoom));
				}
			}
			//PUNKTY
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.isSelected() == true)
				{
					prostokaty.Add(punkt.getRectangle(zoom));
				}
			}
			//DRUTY
			foreach (Tav_Drut drut in ListaDrut)
			{
				if (drut.isSelected() == true)
				{
					prostokaty.Add(drut.getRectangle(zoom));
				}
			}
			//ADNOTACJE
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				if (adnotacja.isSelected() == true)
				{
					prostokaty.Add(adnotacja.getRectangle(zoom));
				}
			}
			//CONNECTION PONT
			if(ConnectionPoint != Point.Empty)
				prostokaty.Add(new Rectangle(ConnectionPoint.X-4, ConnectionPoint.Y-4, 8, 8));
				

			return prostokaty;
		}

		//sprawdzanie czy przesuwane elemety zaznaczone nie poloza sie na niedozwolonych wspolrzednych
		public   bool isMoveEnb(int dx, int dy, bool drug, int zoom)
		{
			//BLOKI
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				// A single selected element that refuses the offset vetoes the whole move; move
				// performs no such check itself and moves every selected element.
				if (blok.isSelected() == true)
				{
					if (blok.isMoveEnb(dx, dy, zoom) == false)
					{
						return false;
					}
				}
			}
			//PUNKTY
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.isSelected() == true)
				{
					if (punkt.isMoveEnb(dx, dy, zoom) == false)
					{
						return false;
					}
				}
			}
			//DRUTY
			foreach (Tav_Drut drut in ListaDrut)
			{
				if (drut.isSelected() == true)
				{
					if (drut.isMoveEnb(dx, dy, drug, zoom) == false)
					{
						return false;
					}
				}
			}
			//ADNOTACJE
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				if (adnotacja.isSelected() == true)
				{
					if (adnotacja.isMoveEnb(dx, dy, zoom) == false)
					{
						return false;
					}
				}
			}
			return true;
		}


		//zwraca 1 element typu punkt strony(jezeli nie ma to null)                    
		public Tav_Punkt czyPunkt(int x, int y, int zoom)
		{
			// Returns the first page point in list order that accepts (x, y), or null.
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.CheckPoint(x, y, zoom) == true)
				{
					return punkt;
				}
			}
			return null;
		}

		//zwraca 1 element typu adnotacja strony(jezeli nie ma to null)                    
		public Tav_AdnotacjaClass czyAdnotacja(int x, int y, int zoom)
		{
			// Returns the first annotation in list order that accepts (x, y), or null.
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				if (adnotacja.CheckPoint(x, y, zoom) == true)
				{
					return adnotacja;
				}
			}
			return null;
		}

		//zmienia 1 element typu punkt strony(przekazany parametr) na wskazanych wspolrzednych 
		public void zmienPunkt(int x, int y, Tav_Punkt punkt, int zoom)
		{
			// Every page point accepting (x, y) takes the template's type, name, code, description
			// and adr fields; its position and selection stay, and the template itself is not
			// added to the list.
			foreach (Tav_Punkt punkt2 in ListaStrPkt)
			{
				if (punkt2.CheckPoint(x, y, zoom) == true)
				{
					punkt2.SetTyp(punkt.GetTyp());
					punkt2.SetNazwa(punkt.GetNazwa());
					punkt2.SetKod(punkt.GetKod());
					punkt2.setOpis(punkt.getOpis());
					punkt2.adr.typ = punkt.adr.typ;
					punkt2.adr.war = punkt.adr.war;
				}
			}
		}

		//zmienia 1 element typu adnotacja strony(przekazany parametr) na wskazanych wspolrzednych 
		public void zmienAdnotacja(int x, int y, Tav_AdnotacjaClass adnotacja, int zoom)
		{
			foreach (Tav_AdnotacjaClass adnotacja2 in ListaAdnotacji)
			{
				if (adnotacja2.CheckPoint(x, y, zoom) == true)
				{
					// Only the text is copied, to every annotation under (x, y).
					adnotacja2.text = adnotacja.text;
				}
			}
		}

		//zmienia blok na wskazanych wspolrzednych
		public void zmienBlok(int x, int y, Tav_BlokDef blok, int zoom)
		{
			foreach (Tav_BlokDef bl in ListaBlk)
			{
				if (bl.CheckPoint(x, y, zoom) == true)
				{
					// Every block under (x, y) is changed through its own zmienBlok.
					bl.zmienBlok(blok);
				}
			}
		}

		//usuwa 1 element z listy typu punkt strony
		public void usunPunkt(Tav_Punkt punkt)
		{
			// Removes by reference; an element not in the list leaves it unchanged.
			ListaStrPkt.Remove(punkt);
		}
		//usuwa 1 element z listy typu adnotacja strony
		public void usunAdnotacja(Tav_AdnotacjaClass adnotacja)
		{
			ListaAdnotacji.Remove(adnotacja);
		}
		//usuwa 1 element z listy typu blok
		public void usunBlok(Tav_BlokDef blok)
		{
			ListaBlk.Remove(blok);
		}

		//zwraca 1 element z listy typu blok jak istnieje, jak nie to null                    
		public Tav_BlokDef czyBlok(int x, int y, int zoom)
		{
			foreach (Tav_BlokDef block in ListaBlk)
			{
				if (block.CheckPoint(x, y, zoom) == true)
				{
					return block;
				}
			}
			return null;
		}
		public System.Drawing.Rectangle BlokDodajPort(int x, int y, int zoom)
		{
			foreach (Tav_BlokDef block in ListaBlk)
			{
				if (block.CheckPoint(x, y, zoom) == true)
				{
					// Only the first block under (x, y) gets a port; with no block there the
					// result is an empty rectangle.
					return block.ExtBlok();
				}
			}
			return new Rectangle();
		}
		public System.Drawing.Rectangle BlokMinusPort(int x, int y, int zoom)
		{
			foreach (Tav_BlokDef block in ListaBlk)
			{
				if (block.CheckPoint(x, y, zoom) == true)
				{
					// Only the first block under (x, y) loses a port; with no block there the
					// result is an empty rectangle.
					return block.CompBlok();
				}
			}
			return new Rectangle();
		}
		//przesuwa o wskazana ile obiekt zaznaczony
		public   void move(int dx, int dy, bool drug, int zoom)
		{
			//przesuniecie blokow
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				// Moves only selected elements; drug is passed to wires alone.
				if (blok.isSelected() == true)
				{
					blok.move(dx, dy, zoom);
				}
			}
			//przesuniecie punktow strony
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.isSelected() == true)
				{
					punkt.move(dx, dy, zoom);
				}
			}
			//przesuniecie drutow
			foreach (Tav_Drut drut in ListaDrut)
			{
				if (drut.isSelected() == true)
				{
					drut.move(dx, dy, drug, zoom);
				}
			}
			//przesuniecie adnotacji
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				if (adnotacja.isSelected() == true)
				{
					adnotacja.move(dx, dy, zoom);
				}
			}
		}

		//ile jest zaznaczonych elementow na stronie
		public   int SelectedCnt()
		{
			// Counts selected elements over all four lists.
			int wynik = 0;
			//BLOKI
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.isSelected() == true)
				{
					wynik++;
				}
			}
			//PUNKTY STRONY
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.isSelected() == true)
				{
					wynik++;
				}
			}
			//DRUTY
			foreach (Tav_Drut drut in ListaDrut)
			{
				if (drut.isSelected() == true)
				{
					wynik++;
				}
			}
			//ADNOTACJE
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				if (adnotacja.isSelected() == true)
				{
					wynik++;
				}
			}
			return wynik;
		}

		//liczba zaznaczonych blokow
		public   int SelectedBlokCnt()
		{
			int cnt = 0;
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.isSelected() == true)
					cnt++;
			}
			return cnt;
		}

		//stan rozszerzalnosci wejsc blokow 
		//sprawdzam czy zaznaczony blok jest rozszerzalny
		public   bool IsSelectedBlokExt()
		{
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.isSelected() == true)
				{
					// The first selected block decides: with two selected blocks where the first
					// has IlePExt 0, the result is false whatever the second one reports.
					if (blok.IlePExt() > 0)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			return false;
		}

		//dodaje port do blokow zaznaczonych
		public System.Drawing.Rectangle dodajPort()
		{
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.isSelected() == true)
				{
					// Only the first selected block in list order gets a port, even when more are
					// selected; Rectangle.Empty when none is selected.
					return blok.ExtBlok();
				}
			}
			return Rectangle.Empty;
		}
		//odejmuje port od blokow zaznaczonych
		public System.Drawing.Rectangle odejmijPort()
		{
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.isSelected() == true)
				{
					// Only the first selected block loses a port; Rectangle.Empty when none is
					// selected.
					return blok.CompBlok();
				}
			}
			return Rectangle.Empty;
		}

		//--------------------------
		//EXPORT DO PLIKU XML
		//--------------------------
		public void exportXml(System.Xml.XmlWriter writer)
		{
			//BLOKI
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				// XML order is blocks, page points, wires, annotations, which differs from the
				// binary order in zapisz2.
				blok.exportXml(writer);
			}
			//PUNKTY
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				punkt.exportXml(writer);
			}
			//DRUTY
			foreach (Tav_Drut drut in ListaDrut)
			{
				drut.exportXml(writer);
			}
			//ADNOTACJE
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				adnotacja.exportXml(writer);
			}
		}


		//--------------------------
		//COPY DO PLIKU XML (selected)
		//--------------------------
		public void copyXml(System.Xml.XmlWriter writer)
		{
			//BLOKI
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				// Same order as exportXml, limited to selected elements.
				if (blok.isSelected())
				{
					blok.exportXml(writer);
				}
			}
			//PUNKTY
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.isSelected())
				{
					punkt.exportXml(writer);
				}
			}
			//DRUTY
			foreach (Tav_Drut drut in ListaDrut)
			{
				if (drut.isSelected())
				{
					drut.exportXml(writer);
				}
			}
			//ADNOTACJE
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				if (adnotacja.isSelected())
				{
					adnotacja.exportXml(writer);
				}
			}
		}


		/// <summary>
		/// Clears the selection in all four lists.
		/// </summary>
		public void unselectAll()
		{
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				blok.select(false);
			}
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				punkt.select(false);
			}
			foreach (Tav_Drut drut in ListaDrut)
			{
				drut.select(false);
			}
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				adnotacja.select(false);
			}
		}


		public void selectAll()
		{
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				blok.select(true);
			}
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				punkt.select(true);
			}
			foreach (Tav_Drut drut in ListaDrut)
			{
				drut.select(true);
			}
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				adnotacja.select(true);
			}
		}
		public bool tylkoDruty()
		{
			// True only when at least one wire is selected and no block, page point or annotation
			// is; e.g. one selected wire plus a selected annotation gives false, and an empty
			// selection gives false.
			foreach (Tav_BlokDef blok in ListaBlk)
			{
				if (blok.isSelected())
					return false;
			}
			foreach (Tav_Punkt punkt in ListaStrPkt)
			{
				if (punkt.isSelected())
					return false;
			}
			foreach (Tav_AdnotacjaClass adnotacja in ListaAdnotacji)
			{
				if (adnotacja.isSelected())
					return false;
			}
			foreach (Tav_Drut drut in ListaDrut)
			{
				if (drut.isSelected())
					return true;
			}
			return false;
		}
		public bool set2drug_drut(Point p, int zoom)
		{
			// Wires under p get the point through set2drug and are selected, other wires are
			// deselected; blocks, page points and annotations are not touched. Returns true when
			// any wire was hit.
			bool wynik = false;
			foreach (Tav_Drut drut in ListaDrut)
			{
				if (drut.CheckPoint(p.X, p.Y, zoom) == true)
				{
					drut.set2drug(p, zoom);
					drut.select(true);
					wynik = true;
				}
				else
				{
					drut.select(false);
				}
			}
			return wynik;
		}
		public void recoverSelect()
		{
			// Each wire restores its selection through its own recoverSelect.
			foreach (Tav_Drut drut in ListaDrut)
				drut.recoverSelect();
		}
	}
}
