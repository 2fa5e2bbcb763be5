/*
 * Holds a key code with its ordered Tfunkcja list, stores both in a binary stream and reports
 * whether any function uses a point.
 */
using System;
using System.Collections;
using System.IO;

namespace DaldaVo
{
	public class Tklawisz
	{

		public int kod;
		public ArrayList funkcje;

		public Tklawisz(int k)
		{
			kod=k;
			funkcje = new ArrayList();
		}

		/// <summary>
		/// Layout: code, count, then each function's code and argument, all Int32; czytaj reads the
		/// same order.
		/// </summary>
		public void zapisz(BinaryWriter w)
		{
			w.Write(kod);
			w.Write(funkcje.Count);
			foreach(Tfunkcja f in funkcje)
			{
				w.Write(f.funkcja);
				w.Write(f.argument);
			}
		}

		public void czytaj(BinaryReader r, Tprojekt projekt)
		{
			// Cleared first so reading into an existing key replaces its list.
			funkcje.Clear();

			kod = r.ReadInt32();
			int funkcjilicznik = r.ReadInt32();
			for(int i=0;i<funkcjilicznik;i++)
			{
				Tfunkcja f = new Tfunkcja();
				f.SetProjekt(projekt);

				f.funkcja = r.ReadInt32();
				f.argument = r.ReadInt32();
				funkcje.Add(f);
			}

		}

		public override string ToString()
		{
			
			string retStr="";
			// Codes other than 0 to 4 give an empty string.
			switch(kod)
			{
				case 0:
					retStr="ESC";
					break;
				case 1:
					retStr="F1";
					break;
				case 2:
					retStr="F2";
					break;
				case 3:
					retStr="F3";
					break;
				case 4:
					retStr="F4";
					break;

			}
			
			return retStr;
		}

		public bool PktInUse(int id)
		{
			foreach(Tfunkcja f in funkcje)
				if (f.PktInUse(id))
				return true;

			return false;
		}


	}
}
