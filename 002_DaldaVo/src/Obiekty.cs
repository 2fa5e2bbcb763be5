using System;
using System.IO;
using System.Collections;
using System.Runtime.Serialization;

namespace DaldaVo
{
	
	//bazowa klasa obiektów znajdujących się na linii na obrazie
	[Serializable()]
	public class Tobj
	{
		public int x;	//pozycja na linii
		public int y;	//nr linii obrazu
		public int kod; //typ skladowej : 1-wyswietlacz;2-lista menu;3-pole menu;4-znak tekstowy
		public int rozmiar; //rozmiar = ilosc znakow z ktorymi wyswietlane sa dane
		public int wersja;

		public Tobj()
		{
			
		}

		//zapis obiektu do strumienia
		public virtual void zapisz(BinaryWriter w)
		{
			
		}

		//odczyt obiektu ze strumienia
		public virtual void czytaj(BinaryReader r)
		{

		}

		public virtual bool PktInUse(int id)
		{
			return false;
		}
	}

	//obiektowa reprezentacja listy wyboru. Lista skladowa obrazu
	[Serializable()]
	public class Tlista: Tobj
	{		
		public ArrayList elementy;
		public int punktID;
		public bool inputEnb;

		public Tlista()
		{
			this.kod = (int)OBJ_KOD.LISTA_KOD;
			this.elementy = new ArrayList();
		}

		/// <summary>
		/// Pads the first element's label with spaces up to rozmiar, e.g. "ON" with rozmiar 5 gives
		/// "ON   ".
		/// </summary>
		public override string ToString()
		{
			string s = "?????";
			if ( elementy.Count > 0 )
			{
				TlistaElem e = (TlistaElem)elementy[0];
				s = e.oznaczenie;
				int size = s.Length;
				if (size < this.rozmiar)
				{
					for (int i = 0; i< this.rozmiar - size; i ++)
						s += " ";
				}
			}
			return s;
		}

		/// <summary>
		/// Width is the longest element width, or 5 when the list is empty, matching the
		/// five-character placeholder in ToString.
		/// </summary>
		public void CalculateSize()
		{
			rozmiar = 5;
			if (elementy.Count > 0)
			{
				rozmiar = 0;
				foreach (TlistaElem e in elementy)
				{
					if (e.GetRozmiar() > rozmiar)
						rozmiar = e.GetRozmiar();
				}
			}
		}

		public override void czytaj(BinaryReader r)
		{
			// Fields are read in the order zapisz writes them, skipping those added after the
			// file's version: punktID from version 6, inputEnb from version 7.
			if (wersja >= 6)
			{
				punktID = r.ReadInt32();
			}
			x = r.ReadInt32();
			y = r.ReadInt32();
			this.rozmiar = r.ReadInt32();
			if (wersja >= 7)
			{
				inputEnb = r.ReadBoolean();
			}
			int ile = r.ReadInt32();
			for (int i = 0; i < ile; i++)
			{
				TlistaElem element = new TlistaElem();
				element.czytaj(r, wersja);
				elementy.Add(element);
			}
		}	

		/// <summary>
		/// Always writes the newest layout, including punktID and inputEnb, whatever wersja holds.
		/// </summary>
		public override void zapisz(BinaryWriter w)
		{
			w.Write(punktID);
			w.Write(x);
			w.Write(y);
			w.Write(this.rozmiar);
			w.Write(inputEnb);
			int ile = this.elementy.Count;
			w.Write(ile);
			foreach (TlistaElem element in elementy)
			{
				element.zapisz(w, wersja);
			}
	
		}

		public override bool PktInUse(int id)
		{
			if (punktID == id)
				return true;
			return false;
		}
	}

	//pojedynczy element listy
	[Serializable()]
	public class TlistaElem
	{
		public string oznaczenie;
		public int wartosc;
		private int rozmiar = -1;
		private ArrayList znakis = null;

		public TlistaElem()
		{
			znakis = new ArrayList();
			rozmiar = -1;
		}

		/// <summary>
		/// A negative rozmiar means no width was set, so the label length is used instead.
		/// </summary>
		public int GetRozmiar()
		{
			if ( rozmiar < 0 )
				return oznaczenie.Length;
			else
				return rozmiar;
		}

		public void SetRozmiar(int r)
		{
			rozmiar = r;
		}

		public override string ToString()
		{
			string s;
			s = oznaczenie + " = [" + wartosc.ToString() + "]";
			return s;
		}


		public void czytaj(BinaryReader r, int wersja)
		{
			oznaczenie = r.ReadString();
			wartosc = r.ReadInt32();
			
			// Files older than version 8 carry no element width, so it goes back to -1 and falls
			// back to the label length.
			if (wersja >= 8)
			{
				rozmiar = r.ReadInt32();
			}
			else
				rozmiar = -1;
		}

		public void zapisz(BinaryWriter w, int wersja)
		{
			w.Write(oznaczenie);
			w.Write(wartosc);
			// Always written, so every saved file takes the version 8 branch when read back.
			w.Write(GetRozmiar());
		}
	}

	//menu - obiekt - hipertekst
	[Serializable()]
	public class Tmenu: Tobj, ISerializable
	{
		public string tekst;
		public int numerObrazu;
		public ArrayList funkcje;

		public Tmenu()
		{
			kod = (int)OBJ_KOD.MENU_KOD;
			funkcje = new ArrayList();
			numerObrazu = 0;
		}

		//odczyt z pliku
		public override void czytaj(BinaryReader r)
		{
			funkcje = new ArrayList();
			x = r.ReadInt32();
			y = r.ReadInt32();
			rozmiar = r.ReadInt32();
			tekst = r.ReadString();
			numerObrazu = r.ReadInt32();
			// From version 10 numerObrazu holds the count of function pairs that follow. Older
			// files store one screen number there, which becomes a single function of type 1 with
			// that number as argument, and the count is set to 1.
			if (wersja >= 10)
			{
				for (int i = 0; i < numerObrazu; i++)
				{
					Tfunkcja f = new Tfunkcja();
					f.funkcja = r.ReadInt32();
					f.argument = r.ReadInt32();
					funkcje.Add(f);
				}
			}
			else
			{
				Tfunkcja f = new Tfunkcja();
				f.argument = numerObrazu;
				f.funkcja =(int)Tprojekt.TYP_FUN.FUN_OBR;
				numerObrazu = 1;
				funkcje.Add(f);
			}
		}

		//zapis obiektu do pliku
		public override void zapisz(BinaryWriter w)
		{
			w.Write( x );
			w.Write( y );
			w.Write( this.rozmiar );
			w.Write( tekst );
			w.Write(funkcje.Count);
			foreach (Tfunkcja f in funkcje)
			{
				w.Write( f.funkcja );
				w.Write( f.argument );
			}
				
		}

		//implementacja dzwigania i zrzucania po sieci
		protected Tmenu(SerializationInfo info, StreamingContext context)
		{
			kod = info.GetInt32("kod");
			wersja = info.GetInt32("wersja");
			x = info.GetInt32("x");
			y = info.GetInt32("y");
			rozmiar = info.GetInt32("rozmiar");
			tekst = info.GetString("tekst");
			numerObrazu = info.GetInt32("numerObrazu");
			funkcje = new ArrayList();
			for (int i=0; i< numerObrazu; i++)
			{
				Tfunkcja f = new Tfunkcja();
				f.funkcja = info.GetInt32("fun" + i.ToString());
				f.argument = info.GetInt32("arg"+i.ToString());
				funkcje.Add(f);
			}
		}

		//zrzut danych do pakietu
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("kod", kod);
			info.AddValue("wersja", wersja);
			info.AddValue("x", x);
			info.AddValue("y", y);
			info.AddValue("rozmiar", rozmiar);
			info.AddValue("tekst", this.tekst);
			// The count is refreshed from funkcje before writing so the reader loops over exactly
			// the pairs present.
			numerObrazu = funkcje.Count;
			info.AddValue("numerObrazu", numerObrazu);
			int i=0;
			foreach (Tfunkcja f in funkcje)
			{
				info.AddValue("fun"+i.ToString(), f.funkcja);
				info.AddValue("arg"+i.ToString(), f.argument);
				i++;
			}
		}
	}

	[Serializable()]
	public class TobjType
	{
		//kody Tobj.kod pod nazwami klas obiektów; wartości są te z OBJ_KOD
		public enum ObjType { Twysw = (int)OBJ_KOD.WYSW_KOD, Tlista = (int)OBJ_KOD.LISTA_KOD, Tmenu = (int)OBJ_KOD.MENU_KOD, Tznak = (int)OBJ_KOD.ZNAK_KOD }
		//zawartosc komorki na linii obrazu
		Tobj obj;

		public TobjType()
		{
			obj = new Tobj();
		}

		public Tobj TobjValue
		{
			get {return obj;}
			set {obj = value;}
		}
	}

	//obiektowa reprezentacja obrazu
	[Serializable()]
	public class Tobraz
	{
		//kontener trzymajacy linie obrazu
		ArrayList lineList;

		/// <summary>
		/// A new screen always has 96 lines numbered 0 to 95.
		/// </summary>
		public Tobraz()
		{
			lineList = new ArrayList();
			for (int i = 0; i < (int)OBR_PARAM.ILE_LINII; i++)
			{
				Tlinia l = new Tlinia();
				l.NumerLinii = i;
				lineList.Add (l);
			}


		}

		/// <summary>
		/// An index out of range returns null instead of throwing.
		/// </summary>
		public Tlinia GetLinia(int nr_linii)
		{
			try
			{
				return (Tlinia)lineList[nr_linii];
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Lines are matched by NumerLinii, not by index. An object whose y matches no line is
		/// dropped without notice.
		/// </summary>
		public void DodajObiekt(Tobj obiekt)
		{
			foreach (Tlinia l in lineList)
			{
				if (l.NumerLinii == obiekt.y)
				{
					l.DodajObiekt(obiekt);
					break;
				}
			}
		}

		public int IleLinii()
		{
			return lineList.Count;
		}

		//zwieksza ilosc zajetych znakow na podanej linii obrazu
		public void DodajZnaki(int nrlinii, int pozycja, int ile)
		{
			foreach (Tlinia l in lineList)
			{
				if (l.NumerLinii == nrlinii)
				{	
					l.DodajZnaki(pozycja, ile);
					//cos zostalo wstawione za obiektami znaki trzeba je przesunac dalej					
					break;
				}
			} 
		}


		//zmniejsza ilosc zajetych znakow na podanej linii obrazu
		public void KasujZnaki(int nrlinii, int pozycja, int ile)
		{
			foreach (Tlinia l in lineList)
			{
				if (l.NumerLinii == nrlinii)
				{
					l.KasujZnaki(pozycja, ile);
					break;
				}
			}
		}

		//zapis obrazu do strumienia
		public void zapisz(BinaryWriter w)  //uchwyt do pliku
		{
			int ile;
			ile = lineList.Count;
			w.Write(ile);			
			foreach (Tlinia l in lineList)
			{
				l.zapisz(w);
			}
		}

		//odczyt obrazu ze strumienia
		public void czytaj(BinaryReader r,int wersja)  //uchwyt do pliku
		{
			lineList.Clear();	
			int ile = r.ReadInt32();
			for (int i = 0; i < ile; i++)
			{
				Tlinia l = new Tlinia();
				l.czytaj(r, wersja);
				lineList.Add(l);
			}
		}

		//zwraca liste obiektów znajdujących się na nr_linii obrazu
		public ArrayList GetLinieObj(int liniaNr)
		{
			
			foreach (Tlinia l in lineList)
			{
				if (l.NumerLinii == liniaNr)
					return l.GetObjList();
			}
			return null;
		}

		public ArrayList GetLinie()
		{
			return this.lineList;
		}

		//o zadanej pozycji na linii jest znak wyswietlany
		public bool IsZnak(int x, int y, int size)
		{
			ArrayList list = GetLinieObj(y);
			//y musi miescic sie na istniejacej linii
			if (list != null)
				foreach (Tobj o in list)
				{
					if (o.kod == (int)OBJ_KOD.ZNAK_KOD)
					{
						//jest wewnatrz
						if (o.x < x)
						{
							if (o.x + o.rozmiar > x)
								return true;
						}
						else
						{
							if (x + size > o.x)
								return true;
						}
					}
				}
			
			return false;

		}

		/// <summary>
		/// Same overlap test as IsZnak, applied to every object on the line.
		/// </summary>
		public bool IsObj(int x, int y, int size)
		{
			ArrayList list = GetLinieObj(y);
			//y musi miescic sie na istniejacej linii
			if ( list != null )
				foreach (Tobj o in list)
				{
					//jest wewnatrz
					if (o.x < x)
					{
						if (o.x + o.rozmiar > x)
							return true;
					}
					else
					{
						if (x + size > o.x)
							return true;
					}
				}
			return false;
		}

		public bool IsObj1znak(int x, int y)
		{
			ArrayList list = GetLinieObj(y);
			//y musi miescic sie na istniejacej linii
			if ( list != null )
				foreach (Tobj o in list)
				{
					if (o.rozmiar == 1 && o.x == x)
						return true;
				}
			return false;
		}

		public void KasujZnakSpecjalny(int x, int y)
		{
			foreach (Tlinia l in lineList)
			{
				if (l.NumerLinii == y)
				{
					l.KasujZnakSpecjalny(x);
					return;
				}
			}
		}

		public bool PktInUse(int id)
		{
			//przeglada linie po kolei
			foreach (Tlinia l in lineList)
			{
				//a na liniach - obiektach
				foreach (Tobj o in l.GetObjList())
				{
					if (o.PktInUse(id))
						return true;
				}
			}
			return false;
		}
	}
}
