using System.IO;
using System.Collections;

namespace DaldaVo
{	
	//reprezentacja pojedynczej linii obrazu
	public class Tlinia: LiniaInterface
	{
		//zawartosc linii obrazu - linia lista potencjalnych skladowych obrazu(listy wyboru, menu i znakow tekstowych)
		private string tekst;	

		//linia jako kolekcja skladowych obrazu
		private ArrayList objList;

		//numer linii obrazu w ktorej jest ta linia
		private int numerLinii;
		
		private bool wid = true;
		private int pWid = -1;

		public Tlinia()
		{
			objList = new ArrayList();
			tekst = "";
			wid = true;
			pWid = -1;
		}

		public int NumerLinii
		{ 
			get { return numerLinii; }
			set { numerLinii = value; }
		}

		public bool widoczna
		{ 
			get { return wid; }
			set { wid = value; }
		}

		public int pktWid
		{ 
			get { return pWid; }
			set { pWid = value; }
		}

		//tekst linii
		public string TekstLinii
		{
			get { return tekst; }
			set { tekst = value; }
		}

		//lista obiektów na linii obrazu
		public ArrayList GetObjList()
		{
			return this.objList;
		}

		//dodanie obiektu na linie obrazu
		public void DodajObiekt(Tobj obiekt)
		{
			//sprawdza ktore z jego skladowych musza zostac odsuniete
			foreach (Tobj s in objList)
			{
				//najpierw sprawdza czy cos trzeba odsunac
				if (s.x >= obiekt.x)
				{
					s.x = s.x + obiekt.rozmiar;
				}
			}

			objList.Add(obiekt);
		}

		//zwieksza ilosc zajetych znakow na podanej linii obrazu
		public void DodajZnaki(int pozycja, int ile)
		{
			foreach (Tobj s in objList)
			{
				//najpierw sprawdza czy cos trzeba odsunac
				if (s.x >= pozycja)
				{
					s.x = s.x + ile;
				}
			}
		}

		//zmniejsza ilosc zajetych znakow na podanej linii obrazu
		public void KasujZnaki(int pozycja, int ile)
		{			
			foreach (Tobj s in objList)
			{
				if (s.x >= pozycja)
				{
					s.x = s.x - ile;
				}
			}

		}

		public void KasujZnakSpecjalny(int x)
		{
			foreach (Tobj o in objList)
			{
				if (o.x == x && o.kod == (int)OBJ_KOD.ZNAK_KOD)
				{
					objList.Remove(o);
					return;
				}
			}
		}

		//zapis linii obrazu do pliku
		public void zapisz(BinaryWriter w)			
		{
			w.Write( this.numerLinii );
			w.Write( this.tekst );
			int ile;
			ile = this.objList.Count;
			w.Write( ile );
			foreach (Tobj o in objList)
			{
				// The type code goes before each object's data so czytaj can pick which class to
				// build.
				w.Write(o.kod);
				o.zapisz(w);
			}
			w.Write(wid);
			w.Write(pWid);
		}

		//odczyt linii obrazu z pliku
		public void czytaj(BinaryReader r, int wersja)
		{
			numerLinii = r.ReadInt32();
			tekst = r.ReadString();
			int ile = r.ReadInt32();
			for (int i=0; i< ile; i++)
			{
				// An unknown type code stops the load, since the object's length in the stream is
				// unknown.
				int j = r.ReadInt32();
				Tobj obiekt = null;
				switch (j)
				{
					case (int)OBJ_KOD.LISTA_KOD:
						obiekt = new Tlista();
						// wersja must be set before czytaj, because the object reader branches on
						// it.
						obiekt.wersja = wersja;
						break;
					case (int)OBJ_KOD.MENU_KOD:
						obiekt = new Tmenu();
						obiekt.wersja = wersja;
						break;
					case (int)OBJ_KOD.WYSW_KOD:
						obiekt = new Twysw();
						obiekt.wersja = wersja;
						break;
					case (int)OBJ_KOD.ZNAK_KOD:
						obiekt = new Tznak();
						obiekt.wersja = wersja;
						break;
					default:
						throw new FileLoadException("nieznany typ obiektu na obrazie");
				}
				
				obiekt.czytaj(r);
				objList.Add(obiekt);
			}
			// Visibility fields exist only from version 3; older files keep the defaults, visible
			// and -1.
			if (wersja >= 3)
			{
				wid = r.ReadBoolean();
				pWid = r.ReadInt32();
			}
		}
	}
}
