/*
 * Holds import settings for a text list of points, keeps them in the current user's registry, and
 * turns one text line into a Tpunkt. The constructor sets defaults, load replaces them with stored
 * values, and store writes them back under the same value names. string2punkt reads name, address
 * and optional description from the split line, then types the point by the first range list that
 * holds the address.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Summary description for ImportPropClass.
	/// </summary>
	public class ImportPropClass
	{

		/// <summary>
		/// Separator characters; when empty, Split breaks the line on whitespace.
		/// </summary>
		public string strSepatatory;
		/// <summary>
		/// Each range string is a comma-separated list of entries like "3000 - 3063" or "5", tested
		/// by oneCondition.
		/// </summary>
		public string strZakresAdrWeb;
		public string strZakresAdrWea;
		public string strZakresAdrFlagi;
		public string strZakresAdrRej;

		public int adrKolumna;
		public int nazwaKolumna;
		/// <summary>
		/// Radix for the address column, so 16 reads "BB8" as 3000; the column numbers above are
		/// 1-based.
		/// </summary>
		public int adrFormat;

		public bool onOpis;
		public int opisKolumna;

		public ImportPropClass()
		{
			nazwaKolumna=1;
			adrKolumna=2;
			opisKolumna=3;
			adrFormat=10;
			strSepatatory="";
			strZakresAdrWeb="3000 - 3063";
			strZakresAdrFlagi="7000 - 7255";
			strZakresAdrWea="0 - 63";
			strZakresAdrRej="4000 - 4255";
			onOpis=false;

		}

		public void load()
		{
			string w = "software\\Draviza\\DaldaVo\\Settings";
			RegistryKey r = Registry.CurrentUser;
			try
			{
				// CreateSubKey creates the key on first run, so the constructor's values below
				// apply to a new user.
				using (RegistryKey k = r.CreateSubKey(w))
				if (k != null)
					{
					 strSepatatory=(String)k.GetValue("Separatory", "");
					 strZakresAdrWeb=(String)k.GetValue("ZakresyWeb", strZakresAdrWeb);
					 strZakresAdrFlagi=(String)k.GetValue("ZakresyFlagi", strZakresAdrFlagi);
					 strZakresAdrWea=(String)k.GetValue("ZakresyWea", strZakresAdrWea);
					 strZakresAdrRej=(String)k.GetValue("ZakresyRej", strZakresAdrRej);
					
					 // A stored value of another registry type makes the cast throw; the catch
					 // then shows it, with earlier fields already replaced.
					 nazwaKolumna=(Int32)k.GetValue("Kolumna nazwy", 1);
					 adrKolumna=(Int32)k.GetValue("Kolumna adresu", 2);
					 adrFormat=(Int32)k.GetValue("Format adresu", 10);
					 // Any positive stored value turns the description column on; store writes 1
					 // or 0.
					 Int32 onOpisInt = (Int32)k.GetValue("Opis", 0);
					 if  (onOpisInt>0)
						onOpis=true;
					 else
						 onOpis=false;
					 opisKolumna=(Int32)k.GetValue("Kolumna opisu", 3);
					}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
			}

		
		}

		public void store()
		{
			string w = "software\\Draviza\\DaldaVo\\Settings";
			RegistryKey r = Registry.CurrentUser;
			RegistryKey k = r.OpenSubKey(w,true);

        	k.SetValue("Separatory", strSepatatory);
        	k.SetValue("ZakresyWeb", strZakresAdrWeb);
         	k.SetValue("ZakresyFlagi", strZakresAdrFlagi);
        	k.SetValue("ZakresyWea", strZakresAdrWea);
         	k.SetValue("ZakresyRej", strZakresAdrRej);
					
        	k.SetValue("Kolumna nazwy", nazwaKolumna);
         	k.SetValue("Kolumna adresu", adrKolumna);
         	k.SetValue("Format adresu", adrFormat);
			k.SetValue("Kolumna opisu", opisKolumna);
			Int32 onOpisInt = 0;
			if (onOpis)
				onOpisInt=1;
			k.SetValue("Opis", onOpisInt);
			k.Close();
		}

		private string usunWielokrotneTabulacje(string line)
		{

			// The loop is needed because one Replace pass only halves a run: four spaces become
			// two, then one.
			line = line.Replace('\t',' ');
			while  (line.IndexOf("  ")>=0)
			{
				line = line.Replace("  "," ");
			}
			return  (line);
		}
		public Tpunkt string2punkt (string line)
		{
			Tpunkt p = new Tpunkt();
			p.opis="";
			p.cykl=1;

			line= usunWielokrotneTabulacje(line);

			String [] parsArray =null;

			string km = strSepatatory;
			char[] kk = km.ToCharArray();

			// Unless a space is a separator, trimming keeps edge whitespace from creating empty
			// first or last fields.
			if (strSepatatory.IndexOf(" ")<0)
			{
				line=line.Trim();
			}

			parsArray=null;
			parsArray = line.Split(kk);

			// Too few fields for any needed column rejects the line with null, as does an
			// unparsable address below.
			if ((parsArray.Length<adrKolumna)||(parsArray.Length<nazwaKolumna)||((parsArray.Length<opisKolumna)&&(onOpis)))
				return null;
		
			p.Nazwa = parsArray[nazwaKolumna-1];
			p.Nazwa = p.Nazwa.Trim();
			if (onOpis)
				p.opis = parsArray[opisKolumna-1];
			else
				p.opis= "";

			Int32 adrInt;
			try
			{
				string part = parsArray[adrKolumna-1];
				part = part.Trim();
				adrInt = Convert.ToInt32(part, adrFormat);
				p.adres= adrInt;
			}
			catch
			{
				return null;
			}

			// Lists are tried in the order registers, Wea, flags, Web, and the first match wins.
			// With defaults, 3010 misses 4000-4255, 0-63 and 7000-7255, then matches 3000-3063,
			// giving tWE; no match returns null.
			km = ",";
			kk = km.ToCharArray();;
			parsArray=null;
			parsArray = strZakresAdrRej.Split(kk);
			foreach(string s in parsArray)
			{
				if (oneCondition(s,(uint)p.adres) == true)
				{
					p.typ=(int)TpunktTyp.tPARint;
					return p;
				}
			}

			parsArray=null;
			parsArray = strZakresAdrWea.Split(kk);
			foreach(string s in parsArray)
			{
				if (oneCondition(s,(uint)p.adres) == true)
				{
					p.typ=(int)TpunktTyp.tWYin;
					return p;
				}
			}

			parsArray=null;
			parsArray = strZakresAdrFlagi.Split(kk);
			foreach(string s in parsArray)
			{
				if (oneCondition(s,(uint)p.adres) == true)
				{
					p.typ=(int)TpunktTyp.tWY;
					return p;
				}
			}

			parsArray=null;
			parsArray = strZakresAdrWeb.Split(kk);
			foreach(string s in parsArray)
			{
				if (oneCondition(s,(uint)p.adres) == true)
				{
					p.typ=(int)TpunktTyp.tWE;
					return p;
				}
			}
			return null;
		}
		

		private bool oneCondition(string str,  uint w)
		{
			if (str.Length==0)
				return false;

			int index = str.IndexOf("-");

			// Without a dash the entry is one decimal address that must equal w.
			if (index<0)
			{
				try
				{
					Int32 num = Convert.ToInt32(str.Trim(),10);
					if (num == w)
						return true;
				}
				catch(Exception)
				{
					return false;
				}

				return false;
			}

			string s = str.Substring(0, index);
			string s1 = s.Trim();
			
			string s2 = str.Substring(index+1);
			string s3 =s2.Trim();

			int end, start;
			try
			{
				// Bounds are decimal whatever adrFormat is. An empty side becomes -1: "4000 -"
				// matches 4000 and up, and "- 10" matches 0 to 10 since uint and int compare as
				// long.
				if (s1.Length ==0)
					start=-1;
				else
					start = Convert.ToInt32(s1);

				if (s3.Length ==0)
					end=-1;
				else
					end = Convert.ToInt32(s3);
				
				if (end<0)
				{
					if (w >= start)
						return true;
					else
						return false;
				}
				
				if ((w >= start) && (w <= end))
						return true;
				else
						return false;
			}
			catch(Exception)
			{
				return false;
			}
		}


	}
}
