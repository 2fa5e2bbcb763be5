/*
 * Holds one project in memory and saves and loads it as a binary file: the address lists, the
 * programs with their pages, communication settings and modules. Editing goes to a working page,
 * tRobObr. otwórzStronę and nowaStrona fill it, and zapiszTmpStr stores it back into a program.
 * Items being placed sit in the temporary lists until akceptujTmp copies them onto the working
 * page or odrzućTmp drops them. Every recorded edit pushes the previous snapshot held in tUnDoStr
 * onto UnDo. Opening, saving, loading and creating a page all clear both undo lists.
 */
using System;
using System.Xml;
using System.Collections;
using System.Resources;
using System.Drawing;
using System.IO;

namespace Brivalin
{
	public class Tav_projekt
	{
		/// <summary>
		/// Path used by zapisz when it is given an empty name. The constructor sets it to a
		/// resource text, and czytaj or a named zapisz replace it.
		/// </summary>
		public string nazwaPliku;
		public string nazwaPlikuObrazow;

		/// <summary>
		/// zmiana_str tracks unsaved edits to the working page, and zmiana_prg tracks changes to
		/// the program and page structure. CzyZmiany reports true if either is set.
		/// </summary>
		private bool zmiana_str;
		private bool zmiana_prg;
	
		/// <summary>
		/// Number of programs counted while loading. czytaj gives each program the count as its
		/// nr_prog before incrementing it.
		/// </summary>
		private int last_prog;
		/// <summary>
		/// Next free page number. zapiszTmpStr gives a newly stored page this number and then
		/// increments it. nowaStrona uses it plus one in the default page name.
		/// </summary>
		private int last_str;

		/// <summary>
		/// Both lists hold page snapshots with the newest at index 0. makeUnDo and makeReDo move
		/// the working page between them.
		/// </summary>
		private ArrayList UnDo;
		private ArrayList ReDo;
		/// <summary>
		/// Snapshot of the working page as it was at the last recorded point. addUndo pushes a copy
		/// of it, not of tRobObr.
		/// </summary>
		private Tav_Strona tUnDoStr;

		/// <summary>
		/// ListaAdr holds the project's own addresses and is saved and loaded. ListaSysAdr is
		/// filled only through addSysAdres and is not written to the file. The legacy loader uses
		/// it to drop user addresses with clashing names.
		/// </summary>
		private ArrayList ListaAdr;
		private ArrayList ListaSysAdr;
		private ArrayList ListaPrg;
		private ArrayList ListaObr;

		/// <summary>
		/// Items being placed but not yet part of the page. They are drawn in magenta, all moved
		/// together by setPozycja, and then copied in by akceptujTmp or cleared by odrzućTmp.
		/// </summary>
		private ArrayList ListaTmpBlok;
		private ArrayList ListaTmpPunkt;
		private ArrayList ListaTmpDrut;
		private ArrayList ListaTmpAdnotacja;

		/// <summary>
		/// The working page. Almost every editing, selection and hit-test method forwards to it.
		/// </summary>
		private Tav_Strona tRobObr;

		private int nr;
	
		/// <summary>
		/// Set only after a save or load, so IfNazwa tells whether nazwaPliku points to a written
		/// or read file.
		/// </summary>
		private bool jestNazwa;
		public int RsBaud;
		public int RsParity;
		public string str1;
		public string str2;
		public string str3;
		public string str4;
		public string str5;
		public int SterNr;
		public int CyklProg1;
		public int CyklProg2;
		public string portCOMname;
		public int timeOut;
		public bool bCompInfoOn;
		public bool bDodajObrazy;
		public int Komp_Errors;
		public int Komp_Info;
		public ArrayList KompRaport;
		public Tav_Punkt lastPunkt;
		public int lastWybBlok;
		public bool Tcpip_on;
		public string ip_serwera;

		public bool bS20;
		private ArrayList ListaModulow;

		/// <summary>
		/// Starts with two programs, numbered 0 and 1, whose names come from the Brivalin.Teksty
		/// resources. It also starts with an empty working page, empty undo lists and default
		/// serial-port and cycle settings.
		/// </summary>
		public Tav_projekt()
		{
			ResourceManager rm = new System.Resources.ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);
			nazwaPliku = rm.GetString("StringNowyProjekt");

			zmiana_str = false;
			zmiana_prg = false;

			ListaAdr = new ArrayList();
			ListaSysAdr = new ArrayList();

			ListaPrg = new ArrayList();
			Tav_Prog tav_program2 = new Tav_Prog();
			tav_program2.nazwa = rm.GetString("StringSterowanie");
			tav_program2.nr_prog = 0;
			ListaPrg.Add(tav_program2);
			Tav_Prog tav_program = new Tav_Prog();
			tav_program.nazwa = rm.GetString("StringRegulacje"); 
			tav_program.nr_prog = 1;
			ListaPrg.Add(tav_program);

			ListaObr = new ArrayList();
			ListaTmpBlok = new ArrayList();
			ListaTmpPunkt = new ArrayList();
			ListaTmpDrut = new ArrayList();
			ListaTmpAdnotacja = new ArrayList();

			UnDo = new ArrayList();
			ReDo = new ArrayList();
			tUnDoStr = new Tav_Strona();
		
			last_prog = 0;
			last_str = 0;

			tRobObr = new Tav_Strona();
			nr = 1;

			jestNazwa = false;
			str1 = "tekst1";
			str2 = "tekst2";
			str3 = "tekst3";
			str4 = "tekst4";
			str5 = "tekst5";
			SterNr = 1;
			CyklProg1 = 1;
			CyklProg2 = 5;
			portCOMname = "COM1";
			timeOut = 0;
			Tcpip_on = false;
			ip_serwera = "";

			nazwaPlikuObrazow = "";
			bDodajObrazy = false;

			Komp_Errors = 0;
			Komp_Info = 0;
			KompRaport = new ArrayList();
			lastPunkt = new Tav_Punkt();
			lastWybBlok = -1;
			bS20 = false;
			ListaModulow = new ArrayList();
		}

		public void addSysAdres(Tav_AdresClass temp)
		{
			ListaSysAdr.Add(temp);
		}

		public ArrayList getAdresySys()
		{
			return ListaSysAdr;
		}

		/// <summary>
		/// Returns the list itself rather than a copy, so a caller that changes it changes the
		/// project.
		/// </summary>
		public ArrayList GetModuly()
		{
			return this.ListaModulow;
		}

		public void SetModuly(ArrayList moduly)
		{
			this.ListaModulow = moduly;
		}

		public ArrayList GetAdresy()
		{
			return ListaAdr;
		}

		ArrayList getProgramy()
		{
			return ListaPrg;
		}

		/// <summary>
		/// True when either the working page or the program structure has unsaved changes.
		/// </summary>
		public bool CzyZmiany()
		{
			if(zmiana_prg == true || zmiana_str == true)return true;
			else return false;
		}

		public bool CzyZmianyStronyTmp()
		{
			return zmiana_str;
		}

		/// <summary>
		/// Writes the file in a fixed order that czytaj must mirror field by field. Any change here
		/// needs the matching change in czytaj and a new version number. An empty FileName keeps
		/// the current nazwaPliku.
		/// </summary>
		public void zapisz(string FileName)
		{
			if(FileName != "")
			{
				nazwaPliku = FileName;
			}
			// FileMode.Create overwrites an existing file at this path.
			Stream file = File.Open(nazwaPliku, FileMode.Create);
			BinaryWriter bw = new System.IO.BinaryWriter(file);
		
			//1. wersja
			string test = "Struktura Programowa w 3.1 GEM 2009";
			// The header text marks the current format. The version number that follows selects
			// which optional blocks czytaj expects.
			Tav_tools.writeString(bw, test);
			int wer = 104;
			bw.Write(wer);

			//wszystkie adresy
			bw.Write(ListaAdr.Count);
			// Each address writes its own record, preceded by the Int32 count that czytaj reads
			// back in the version 100 and later branch.
			foreach (Tav_AdresClass t in ListaAdr)
			{
				t.zapisz(bw);
			}

			//programy
			bw.Write((System.UInt16)ListaPrg.Count);
			// The program count is written in 16 bits, matching ReadUInt16 in czytaj, so at most
			// 65535 programs are stored.
			foreach (Tav_Prog tav_program in ListaPrg)
			{
				tav_program.zapisz(bw);
			}

			//strona robocza
			Tav_tools.writeString(bw, tRobObr.nazwaProgramu);
			// The working page is saved on its own, after the programs, so an edit that was not
			// stored with zapiszTmpStr still survives a save and load.
			Tav_tools.writeString(bw, tRobObr.getNazwa());
			// nr_prog and nr_str are written as 16 bits; a new page has nr_str -1, which is written
			// as 65535 and read back as -1.
			bw.Write((System.UInt16)tRobObr.nr_prog);
			bw.Write((System.UInt16)tRobObr.nr_str);
			tRobObr.zapisz2(bw);
			// These strings use BinaryWriter's length-prefixed format, not Tav_tools.writeString,
			// and czytaj reads them back with ReadString.
			bw.Write(nazwaPlikuObrazow);
			bw.Write(bDodajObrazy);
			bw.Write(bCompInfoOn);
			bw.Write(CyklProg1);
			bw.Write(CyklProg2);
			bw.Write(SterNr);
			bw.Write(RsBaud);
			bw.Write(RsParity);
			bw.Write(str1);
			bw.Write(str2);
			bw.Write(str3);
			bw.Write(str4);
			bw.Write(str5);
			bw.Write(portCOMname);
			bw.Write(timeOut);
			bw.Write(bS20);

			// bS20 goes before the module count and the modules, which matches the read order in
			// the version 103 block of czytaj.
			bw.Write(ListaModulow.Count);
			foreach (ModulClass mod in ListaModulow)
			{
				mod.zapisz(bw);
			}
			bw.Write(Tcpip_on);
			bw.Write(ip_serwera);
			
			bw.Close();
			file.Close();
			jestNazwa = true;
			zmiana_str = false;
			zmiana_prg = false;

			// After a save the undo history is discarded, and the baseline becomes a copy of the
			// working page as saved.
			UnDo = new ArrayList();
			ReDo = new ArrayList();
			tUnDoStr = new Tav_Strona(tRobObr);
		}

		/// <summary>
		/// Reads a file written by zapisz or by one of three older formats. Unknown header text
		/// leaves wer at -1 and throws before anything else is read.
		/// </summary>
		public void czytaj(string FileName)
		{
			nazwaPliku = FileName;
			using Stream file = File.Open(FileName, FileMode.Open);
			BinaryReader br = new System.IO.BinaryReader(file);
			string test;
			test = Tav_tools.readString(br);
			int wer = -1;		//błędna wersja lub typ pliku

			if(test == "Struktura Programowa w 2.0 GEM 1997")
			{
				wer =0;
			}
			if(test == "Struktura Programowa w 2.1 GEM 1997")
			{
				wer = 1;
			}
			if(test == "Struktura Programowa w 4.01 GEM 2000")
			{
				wer = 2;
			}
			// Only the newest header carries an explicit Int32 version. The three older headers
			// map to 0, 1 and 2, so all of them take the legacy branch below.
			if(test == "Struktura Programowa w 3.1 GEM 2009")
			{
				wer = br.ReadInt32();
			}

			if(wer < 0) //niepoprawny plik
			{
				throw new SystemException("Zła wersja programu, lub zły typ pliku");
			}
			else if(wer < 100)	//stare adresy i moduly
			{
				// Legacy files store controller modules and points, not addresses. Both are turned
				// into Tav_AdresClass entries here, and the module list is thrown away afterwards.
				ArrayList ListaSterModulow;
				ListaSterModulow = new ArrayList();

				int iLiczbaModulow = br.ReadUInt16();
				for(int i = 0; i < iLiczbaModulow; i++)
				{
					Tav_SterModul tavtemp = new Tav_SterModul();
					tavtemp.czytaj(br, wer);
					ListaSterModulow.Add(tavtemp);
				}

				//adresy
				int iLiczbaElementow = br.ReadUInt16();
				for(int i = 0; i < iLiczbaElementow; i++)
				{
					Tav_Punkt temppunkt = new Tav_Punkt();
					temppunkt.czytaj(br, wer);
					Tav_AdresClass tempadres = new Tav_AdresClass();
					tempadres.nazwa = temppunkt.GetNazwa();
					tempadres.opis = "";
					tempadres.staly = false;
					tempadres.typ_adr = temppunkt.adr.typ;
					// Points whose address type is 128 have no index. Point types 10, 4 and 5
					// become address type 7, and types 11, 6 and 7 become type 8, each with index
					// -1. Any other point type keeps 128.
					if(tempadres.typ_adr != 128)
					{
						tempadres.indeks = temppunkt.adr.war;
					}
					else
					{
						int type = temppunkt.GetTyp();
						if(type == 10 ||
							type == 4 ||
							type == 5)
						{
							tempadres.typ_adr = 7;
						}
						if(type == 11 ||
							type == 6 ||
							type == 7)
						{
							tempadres.typ_adr = 8;
						}
						tempadres.indeks = -1;
					}
					ListaAdr.Add(tempadres);
				}

				// Removes at most one user address for each system address with the same name. The
				// break is required because changing ListaAdr inside its own foreach would make
				// the next step of the enumerator throw.
				foreach(Tav_AdresClass tempsys in ListaSysAdr)
				{
					foreach(Tav_AdresClass tempuser in ListaAdr)
					{
						if(tempsys.nazwa == tempuser.nazwa)
						{
							ListaAdr.Remove(tempuser);
							break;
						}
					}
				}
			
				// Points get running indices per point type across all modules. For example, a
				// type 3 module with two points followed by another type 3 module with one point
				// gives indices 0, 1 and 2. Types other than 0, 1, 3 and 4 all get index 0.
				int iLicznikDB = 0;
				int iLicznikM = 0;
				int iLicznikWE = 0;
				int iLicznikWY = 0;

				foreach(Tav_SterModul tsm in ListaSterModulow)
				{
					foreach(Tav_Punkt tp in tsm.GetPunkty())
					{
						Tav_AdresClass tempA = new Tav_AdresClass();
						tempA.nazwa = tp.GetNazwa();
						tempA.automatyczny = false;
						tempA.enb_auto = false;
						tempA.typ_adr = (byte)tsm.GetPktTyp();
						switch(tsm.GetPktTyp())
						{
							case 0:
								tempA.indeks = iLicznikDB;
								iLicznikDB++;
								break;
							case 1:
								tempA.indeks = iLicznikM;
								iLicznikM++;
								break;
							case 3:
								tempA.indeks = iLicznikWE;
								iLicznikWE++;
								break;
							case 4:
								tempA.indeks = iLicznikWY;
								iLicznikWY++;
								break;
							default:
								tempA.indeks = 0;
								break;
						}
						ListaAdr.Add(tempA);
					}
				}
				ListaSterModulow.Clear();

			}
			else
			{
				// From version 100 on, addresses are stored directly, and the list is rebuilt
				// rather than appended to.
				ListaAdr = new ArrayList();
				int iLiczbaElementow = br.ReadInt32();
				for(int i = 0; i < iLiczbaElementow; i++)
				{
					Tav_AdresClass tempadres = new Tav_AdresClass();
					tempadres.czytaj(br, wer);
					ListaAdr.Add(tempadres);
				}
			}


			last_prog = 0;
			last_str = 0;

			ListaPrg = new ArrayList();
			// Every format needs at least one program, and an empty list throws before the working
			// page is read.
			int iLicznik = br.ReadUInt16();
			if(iLicznik == 0)throw new SystemException("Brak programów");
			for(int i = 0;i < iLicznik; i++)
			{
				Tav_Prog tav_temp = new Tav_Prog();
				tav_temp.nr_prog = last_prog;
				last_prog++;
				// last_str is passed by reference to each program's reader, so its value carries
				// across programs rather than starting again for each one.
				tav_temp.czytaj(br, wer, ref last_str);
				ListaPrg.Add(tav_temp);
			}

			tRobObr = new Tav_Strona();
			string nazwaProgramu = Tav_tools.readString(br); 
			string nazwaStrony = Tav_tools.readString(br); 
			// Read as signed 16-bit values to match the UInt16 writes in zapisz.
			int nrProgramu = br.ReadInt16(); 
			int nrStrony = br.ReadInt16(); 
			tRobObr.czytaj2(br, wer);

			tRobObr.SetNazwa(nazwaStrony);
			tRobObr.nazwaProgramu = nazwaProgramu;
			tRobObr.nr_prog = nrProgramu;
			tRobObr.nr_str = nrStrony;

			nazwaPlikuObrazow = br.ReadString();
			bDodajObrazy = br.ReadBoolean();
			bCompInfoOn = br.ReadBoolean();
			CyklProg1 = br.ReadInt32();
			CyklProg2 = br.ReadInt32();
			SterNr  = br.ReadInt32();
			RsBaud = br.ReadInt32();
			RsParity = br.ReadInt32();
			str1 = br.ReadString();
			str2 = br.ReadString();
			str3 = br.ReadString();
			str4 = br.ReadString();
			str5 = br.ReadString();

			// Version 100 itself has no port name or timeout. Only versions above 100 read them,
			// and otherwise the current values stay.
			if(wer > 100)
			{
				portCOMname = br.ReadString();
				timeOut = br.ReadInt32();
			}

			// Files older than 103 leave the module list and bS20 as they were before the load.
			if(wer >= 103)
			{
				ListaModulow = new ArrayList();
				bS20 = br.ReadBoolean();
				int cnt = br.ReadInt32();
				for(int i = 0; i < cnt; i++)
				{
					ModulClass mod = new ModulClass();
					mod.czytaj(br, wer);
					ListaModulow.Add(mod);
				}
			}

			if(wer >= 104)
			{
				Tcpip_on = br.ReadBoolean();
				ip_serwera = br.ReadString();
			}

			br.Close();
			file.Close();
			jestNazwa = true;
			zmiana_str = false;
			zmiana_prg = false;

			// As after a save, loading clears the undo history and takes the loaded working page
			// as the baseline.
			UnDo = new ArrayList();
			ReDo = new ArrayList();
			tUnDoStr = new Tav_Strona(tRobObr);
		}

		/// <summary>
		/// Draws the working page first, then the temporary items in magenta on top of it, all at
		/// the same base offset and zoom.
		/// </summary>
		public void rysuj(ref Graphics graphics, int bazaX, int bazaY, int zoom)
		{
			tRobObr.rysuj(ref graphics, Color.Black,bazaX, bazaY, Color.Blue, zoom);
			foreach (Tav_BlokDef tav_blokdef in ListaTmpBlok)
			{
				tav_blokdef.rysuj(ref graphics, Color.Magenta, bazaX, bazaY, zoom);
			}
		
			foreach (Tav_Punkt tp in ListaTmpPunkt)
			{
				tp.rysuj(ref graphics, Color.Magenta, bazaX, bazaY, zoom);
			}

			foreach (Tav_Drut td in ListaTmpDrut)
			{
				td.rysuj(ref graphics, Color.Magenta, bazaX, bazaY, zoom);
			}
		
			foreach (Tav_AdnotacjaClass tav_adnotacja in ListaTmpAdnotacja)
			{
				tav_adnotacja.rysuj(ref graphics, Color.Magenta, bazaX, bazaY, zoom);
			}
			nr++;
		}

		public ArrayList getProgramList()
		{
			return ListaPrg;
		}

		/// <summary>
		/// Finds the first page with this number in any program and makes a new working page from
		/// it with the Tav_Strona copy constructor, so edits don't touch the stored page until
		/// zapiszTmpStr. If no page matches, nothing changes.
		/// </summary>
		public void otwórzStronę(int nr_str)
		{
			foreach (Tav_Prog tav_program in ListaPrg)
			{
				foreach (Tav_Strona tav_strona in tav_program.getListaStron())
				{
					if(tav_strona.nr_str == nr_str)
					{
						tRobObr = new Tav_Strona(tav_strona);
						tRobObr.nazwaProgramu = tav_program.nazwa;
						tRobObr.SetNazwa(tav_strona.getNazwa());
						tRobObr.nr_prog = tav_program.nr_prog;
						tRobObr.nr_str = tav_strona.nr_str;
						zmiana_str = false;

						UnDo = new ArrayList();
						ReDo = new ArrayList();
						tUnDoStr = new Tav_Strona(tRobObr);
						return;
					}
				}
			}
		}

		public void addTmpBlok(Tav_BlokDef blok)
		{
			ListaTmpBlok.Add(blok);
		}

		public void addTmpPunkt(Tav_Punkt punkt)
		{
			ListaTmpPunkt.Add(punkt);
		}

		public void addTmpDrut(Tav_Drut drut)
		{
			ListaTmpDrut.Add(drut);
		}

		public void addTmpAdnotacja(Tav_AdnotacjaClass adnotacja)
		{
			ListaTmpAdnotacja.Add(adnotacja);
		}

		/// <summary>
		/// For mode 5 the working page supplies the areas to repaint. For any other mode the list
		/// holds one rectangle for each temporary item.
		/// </summary>
		public ArrayList getInvalidatedRect(int tryb, int zoom)
		{
			if(tryb == 5)
			{
				return tRobObr.getInvalidatedRect(zoom);
			}
			else
			{
				ArrayList lista = new ArrayList();
				foreach (Tav_BlokDef tav_blokdef in ListaTmpBlok)
				{
					lista.Add(tav_blokdef.getRectangle(zoom));
				}
		
				foreach (Tav_Punkt tp in ListaTmpPunkt)
				{
					lista.Add(tp.getRectangle(zoom));
				}

				foreach (Tav_Drut td in ListaTmpDrut)
				{
					lista.Add(td.getRectangle(zoom));
				}
				foreach (Tav_AdnotacjaClass tav_adnotacja in ListaTmpAdnotacja)
				{
					lista.Add(tav_adnotacja.getRectangle(zoom));
				}

				return lista;
			}
		}

		public Rectangle getUsedRectangle(int zoom)
		{
			return tRobObr.getUsedRectangle(zoom);
		}
	
		/// <summary>
		/// Every temporary item gets the same x and y, so a group being placed moves as one.
		/// </summary>
		public void setPozycja(int x, int y, int zoom)
		{
			foreach (Tav_BlokDef tav_blokdef in ListaTmpBlok)
			{
				tav_blokdef.setPozycja(x, y, zoom);
			}
		
			foreach (Tav_Punkt tp in ListaTmpPunkt)
			{
				tp.setPozycja(x, y, zoom);
			}

			foreach (Tav_Drut td in ListaTmpDrut)
			{
				td.setPozycja(x, y, zoom);
			}
			foreach (Tav_AdnotacjaClass tav_adnotacja in ListaTmpAdnotacja)
			{
				tav_adnotacja.setPozycja(x, y, zoom);
			}
		}

		/// <summary>
		/// True only when all four temporary lists are empty.
		/// </summary>
		public bool pustyTmp()
		{
			if(ListaTmpBlok.Count != 0)return false;
			else if(ListaTmpDrut.Count != 0)return false;
			else if(ListaTmpPunkt.Count != 0)return false;
			else if(ListaTmpAdnotacja.Count != 0)return false;
			else return true;
		}

		/// <summary>
		/// Each temporary item is copied with its copy constructor before it is added, and the
		/// temporary lists are emptied afterwards. The page therefore never shares an object with
		/// the placement lists.
		/// </summary>
		public void akceptujTmp()
		{
			zmiana_str = true;

			foreach (Tav_BlokDef tav_blokdef in ListaTmpBlok)
			{
				Tav_BlokDef blok = new Tav_BlokDef(tav_blokdef);
				tRobObr.dodajBlok(blok);
			}
			ListaTmpBlok.Clear();

		
			foreach (Tav_Punkt tp in ListaTmpPunkt)
			{
				Tav_Punkt punkt = new Tav_Punkt(tp);
				tRobObr.dodajPunkt(punkt);
			}
			ListaTmpPunkt.Clear();


			foreach (Tav_Drut tav_drut in ListaTmpDrut)
			{
				Tav_Drut drut = new Tav_Drut(tav_drut);
				tRobObr.dodajDrut(drut);
			}
			ListaTmpDrut.Clear();

			foreach (Tav_AdnotacjaClass tav_adnotacja in ListaTmpAdnotacja)
			{
				Tav_AdnotacjaClass adnotacja = new Tav_AdnotacjaClass(tav_adnotacja);
				tRobObr.dodajAdnotacje(adnotacja);
			}
			ListaTmpAdnotacja.Clear();
		
			// The previous baseline is pushed before being replaced, so the undo entry is the page
			// as it was before this change. The redo list is cleared.
			addUndo();
			tUnDoStr = new Tav_Strona(tRobObr);
		}

		/// <summary>
		/// Drops the temporary items without touching the working page or the undo history.
		/// </summary>
		public void odrzućTmp()
		{
			ListaTmpBlok.Clear();
			ListaTmpPunkt.Clear();
			ListaTmpDrut.Clear();
			ListaTmpAdnotacja.Clear();
		}

		public bool ZaznaczRect(Rectangle rect, bool drug, int zoom)
		{
			return tRobObr.ZaznaczRect(rect, drug, zoom);
		}

		public Tav_Punkt czyPunkt(int x, int y, int zoom)
		{
			return tRobObr.czyPunkt(x, y, zoom);
		}

		public Tav_AdnotacjaClass czyAdnotacja(int x, int y, int zoom)
		{
			return tRobObr.czyAdnotacja(x, y, zoom);
		}

		/// <summary>
		/// Like the other editing wrappers, this changes the page first and then records the
		/// change. The snapshot pushed for undo is the baseline from before this edit.
		/// </summary>
		public void zmienPunkt(int x, int y, Tav_Punkt punkt, int zoom)
		{
			tRobObr.zmienPunkt(x, y, punkt, zoom);
			zapamietajZmiane();
		}

		public void zmienAdnotacja(int x, int y, Tav_AdnotacjaClass adnotacja, int zoom)
		{
			tRobObr.zmienAdnotacja(x, y, adnotacja, zoom);
			zapamietajZmiane();
		}

		public void zmienBlok(int x, int y, Tav_BlokDef blok, int zoom)
		{
			tRobObr.zmienBlok(x, y, blok, zoom);
			zapamietajZmiane();
		}

		public Tav_BlokDef czyBlok(int x, int y, int zoom)
		{
			return tRobObr.czyBlok(x, y, zoom);
		}

		public Rectangle BlokDodajPort(int x, int y, int zoom)
		{
			Rectangle r = tRobObr.BlokDodajPort(x, y, zoom);
			zapamietajZmiane();
			return r;
		}

		public Rectangle BlokMinusPort(int x, int y, int zoom)
		{
			Rectangle r = tRobObr.BlokMinusPort(x, y, zoom);
			zapamietajZmiane();
			return r;
		}

		public void usunPunkt(Tav_Punkt punkt)
		{
			tRobObr.usunPunkt(punkt);
			zapamietajZmiane();
		}

		public void usunAdnotacja(Tav_AdnotacjaClass adnotacja)
		{
			tRobObr.usunAdnotacja(adnotacja);
			zapamietajZmiane();
		}

		public void usunBlok(Tav_BlokDef blok)
		{
			tRobObr.usunBlok(blok);
			zapamietajZmiane();
		}

		public void addSelection(Point p, int zoom)
		{
			tRobObr.addSelection(p, zoom);
		}

		/// <summary>
		/// With nothing selected, any old drag shadow is cleared and selection starts with the flag
		/// set to true. Clicking an item that is already selected keeps the selection and only
		/// prepares a drag. Clicking anything else clears the shadow and selects with the flag set
		/// to false.
		/// </summary>
		public bool selectPoint(Point p, bool drug, int zoom)
		{
			if(tRobObr.SelectedCnt() == 0)
			{
				//jeżeli nic nie zaznaczone
				tRobObr.clearDrug(zoom);//na wszelki wypadek czyscimy cień na poprzednio zaznaczonych druciakach
				return tRobObr.selectPoint(p, drug, true, zoom);
			}
			else
			{
				//jeżeli coś zaznaczone to sprawdzamy czy to czym klikneliśmy jest zaznaczone
				if(tRobObr.czyWskazujeZaznaczony(p, zoom))
				{
					//jezeli wskazuje na jakis zaznaczony element to zaznaczenie nie ulega zmianie
					if(drug)
					{
						tRobObr.przygotujDrug(zoom);
					}
					return true;
				}
				else
				{
					tRobObr.clearDrug(zoom);//na wszelki wypadek czyscimy cień na poprzednio zaznaczonych druciakach
					return tRobObr.selectPoint(p, drug, false, zoom);
				}
			}
		}

		/// <summary>
		/// Recovery is skipped only when the selection is exactly one item and holds only wires.
		/// </summary>
		public void recoverSelect()
		{
			if(tylkoDruty() && SelectedCnt() == 1)
			{
				//tu nie robimy przygotujRecover bo za chwile będzie usuwane i nie trzeba odzyskiwać
			}
			else
				tRobObr.recoverSelect();
		}

		/// <summary>
		/// True only when exactly one block is selected and the page also reports that block
		/// through IsSelectedBlokExt.
		/// </summary>
		public bool IsOneBlokSelected()
		{
			if(tRobObr.SelectedBlokCnt() == 1)
			{
				return tRobObr.IsSelectedBlokExt();
			}
			else return false;
		}

		public Rectangle dodajPort()
		{
			Rectangle r = tRobObr.dodajPort();
			zapamietajZmiane();
			return r;
		}

		public Rectangle odejmijPort()
		{
			Rectangle r = tRobObr.odejmijPort();
			zapamietajZmiane();
			return r;
		}

		public void usunZaznaczone()
		{
			tRobObr.usunZaznaczone();
			zapamietajZmiane();
		}

		public bool isMoveEnb(int dx, int dy, bool drug, int zoom)
		{
			return tRobObr.isMoveEnb(dx, dy, drug, zoom);
		}

		public void move(int dx, int dy, bool drug, int zoom)
		{
			tRobObr.move(dx, dy, drug, zoom);
			zapamietajZmiane();
		}

		public Tav_Strona getTmpStrona()
		{
			return tRobObr;
		}

		/// <summary>
		/// Stores the working page under program progNazwa, using the first program with that name.
		/// A page with the same name there is replaced in place and keeps its number. Otherwise a
		/// new page is appended. Returns the page number, or -1 if no program matches.
		/// </summary>
		public int zapiszTmpStr(string progNazwa, string strNazwa)
		{
			foreach (Tav_Prog tav_program in ListaPrg)
			{
				if(tav_program.nazwa == progNazwa)
				{
					for(int i = 0; i < tav_program.getListaStron().Count; i++)
					{
						Tav_Strona strona = (Tav_Strona)tav_program.getListaStron()[i];
						if(strona.getNazwa() == strNazwa)
						{
							// The old page is removed and the copy is inserted at the same index
							// i, so the page order in the program does not change.
							tav_program.getListaStron().Remove(strona);

							Tav_Strona newstrona = new Tav_Strona(tRobObr);
							newstrona.SetNazwa(strNazwa);
							newstrona.nr_str = strona.nr_str;
							newstrona.nazwaProgramu = progNazwa;
							newstrona.nr_prog = tav_program.nr_prog;
							tav_program.getListaStron().Insert(i, newstrona);

							zmiana_str = false;
							zmiana_prg = true;

							UnDo = new ArrayList();
							ReDo = new ArrayList();
							tUnDoStr = new Tav_Strona(tRobObr);
							
							tRobObr.nazwaProgramu = progNazwa;
							tRobObr.SetNazwa(strNazwa);
							tRobObr.nr_prog = tav_program.nr_prog;
							tRobObr.nr_str = newstrona.nr_str;

							return newstrona.nr_str;
						}
					}
					//nie ma strony takiej nazwy w tym programie
					//wiec zrobić nową stronę w tym programie
					tRobObr.SetNazwa(strNazwa);
					tRobObr.nazwaProgramu = progNazwa;
					tRobObr.nr_prog = tav_program.nr_prog;
					// A new page takes last_str, which then advances. For example, with last_str
					// at 7 the page gets number 7 and the next one gets 8.
					tRobObr.nr_str = last_str;
					Tav_Strona tavstr = new Tav_Strona(tRobObr);
					tavstr.nr_str = last_str;
					last_str++;
					tav_program.getListaStron().Add(tavstr);

					zmiana_str = false;
					zmiana_prg = true;

					UnDo = new ArrayList();
					ReDo = new ArrayList();
					tUnDoStr = new Tav_Strona(tRobObr);
					
					return tavstr.nr_str;
				}
			}
			return -1;		//nie ma programu o zadanej nazwie, strona nie zostaje zapisana
		}

		/// <summary>
		/// A negative progID keeps the program of the previous working page. If no program has a
		/// matching nr_prog, the new page keeps the Tav_Strona defaults for program name and
		/// number.
		/// </summary>
		public void nowaStrona(int progID)
		{
			string StareProgramy = "";
			int StareProgramy_nr = -1;
			if(tRobObr!=null)
			{
				StareProgramy = tRobObr.nazwaProgramu;
				StareProgramy_nr = tRobObr.nr_prog;
			}

			tRobObr = new Tav_Strona();

			if(progID >= 0)
			{
				foreach (Tav_Prog tav_program in ListaPrg)
				{
					if (tav_program.nr_prog == progID)
					{
						tRobObr.nazwaProgramu = tav_program.nazwa;
						tRobObr.nr_prog = progID;
					}
				}
			}
			else
			{
				tRobObr.nazwaProgramu = StareProgramy;
				tRobObr.nr_prog = StareProgramy_nr;
			}

			// For example, with last_str at 7 the default name is "nowa strona 8".
			int autonumer = last_str + 1;
			tRobObr.SetNazwa("nowa strona " + autonumer);
			// Number -1 marks a page not yet stored in any program. zapisz writes it as 65535, and
			// czytaj reads it back as -1.
			tRobObr.nr_str = -1;
			zmiana_str = false;

			UnDo = new ArrayList();
			ReDo = new ArrayList();
			tUnDoStr = new Tav_Strona(tRobObr);
		}

		/// <summary>
		/// The return straight after Remove is what keeps this loop valid. Continuing a foreach
		/// over a list that was just changed would throw.
		/// </summary>
		public void usuńStronę(int strID)
		{
			foreach (Tav_Prog tav_program in ListaPrg)
			{
				foreach(Tav_Strona tav_strona in tav_program.getListaStron())
				{
					if (tav_strona.nr_str == strID)
					{
						tav_program.getListaStron().Remove(tav_strona);
						zmiana_prg = true;
						return;
					}

				}
			}
		}

		public void nowaNazwaStrony(int strID, string nowaNazwa)
		{
			foreach (Tav_Prog tav_program in ListaPrg)
			{
				foreach(Tav_Strona tav_strona in tav_program.getListaStron())
				{
					if (tav_strona.nr_str == strID)
					{
						tav_strona.SetNazwa(nowaNazwa);
						zmiana_prg = true;
						return;
					}
				}
			}
		}

		public bool moveStrUp(int strID)
		{
			foreach (Tav_Prog tav_program in ListaPrg)
			{
				for(int j = 0; j < tav_program.getListaStron().Count; j++)
				{
					Tav_Strona tempstr = (Tav_Strona)tav_program.getListaStron()[j];
					if(tempstr.nr_str == strID)
					{
						// zmiana_prg is set before the program's move runs, whatever that move
						// returns.
						zmiana_prg = true;
						return tav_program.moveStrUp(strID);
					}
				}
			}
			return false;
		}

		public bool moveStrDown(int strID)
		{
			foreach (Tav_Prog tav_program in ListaPrg)
			{
				for(int j = 0; j < tav_program.getListaStron().Count; j++)
				{
					Tav_Strona tempstr = (Tav_Strona)tav_program.getListaStron()[j];
					if(tempstr.nr_str == strID)
					{
						zmiana_prg = true;
						return tav_program.moveStrDown(strID);
					}
				}
			}
			return false;
		}

		public bool IfNazwa()
		{
			return jestNazwa;
		}

		public void Zmieniony()
		{
			zmiana_str = true;
		}

		public bool IsConnectionPoint(int x, int y, int zoom)
		{
			return tRobObr.IsConnectionPoint(x, y, zoom);
		}

		public bool IsNoSelectedConnectionPoint(int x, int y, int zoom)
		{
			return tRobObr.IsNoSelectedConnectionPoint(x, y, zoom);
		}

		public void SetConnectionPoint(int x, int y)
		{
			tRobObr.SetConnectionPoit(new Point(x, y));
		}

		public void ClearConnectionPoint()
		{
			tRobObr.ClearConnectionPoint();
		}

		public Rectangle getConnectionPointRect(int bX, int bY)
		{
			return tRobObr.getConnectionPointRect(bX, bY);
		}

		public bool isConnectionPoint()
		{
			return tRobObr.isConnectionPoint();
		}

		public void ZapiszXmlIOlist(string FileName)
		{
			DataSetBrivalin dataset = new DataSetBrivalin();

			DataSetBrivalin.PunktRow row = dataset.Punkt.NewPunktRow();
				
			row["Oznaczenie"] = "test";
			row["Adres"] = "I0.0";
			row["Opis"] = "opis punktu";

			dataset.Punkt.AddPunktRow(row);

			row = dataset.Punkt.NewPunktRow();

			row["Oznaczenie"] = "test2";
			row["Adres"] = "I0.2";
			row["Opis"] = "opis punktu 2";

			dataset.Punkt.AddPunktRow(row);


			// The extension after the last dot is replaced with .xml, so "proj.prj" becomes
			// "proj.xml". A name with no dot just gets .xml added.
			int index = FileName.LastIndexOf('.');
			string temp = index >= 0 ? FileName.Substring(0, index) : FileName;
			temp += ".xml";
			dataset.Punkt.WriteXml(temp);
		}

		public void CzytajXmlIOlist(string FileName)
		{

		}
		#region KOMPILACJA
		/// <summary>
		/// The compiler works on this project, and the error and info counts and the report are
		/// copied back into public fields for the caller.
		/// </summary>
		public void Kompilacja(ref ArrayList Biblioteka)
		{
			KompilatorClass kompilator = new KompilatorClass();
			kompilator.SetProjekt(this);
			kompilator.kompiluj(ref Biblioteka);
			kompilator.getResult(ref Komp_Errors, ref Komp_Info);
			this.KompRaport = kompilator.raport;
		}

#endregion

		#region EXPORTXML
		public void exportXml(System.Xml.XmlWriter writer)
		{
			tRobObr.exportXml(writer);
		}
		#endregion

		#region EDYCJA
		public void copyXml(XmlWriter writer)
		{
			tRobObr.copyXml(writer);
		}

		public void unselectAll()
		{
			tRobObr.unselectAll();
		}

		public void selectAll()
		{
			tRobObr.selectAll();
		}

		public int SelectedCnt()
		{
			return tRobObr.SelectedCnt();
		}

		public bool tylkoDruty()
		{
			return tRobObr.tylkoDruty();
		}

		public int getUnDoCnt()
		{
			return UnDo.Count;
		}

		public int GetReDoCnt()
		{
			return ReDo.Count;
		}

		/// <summary>
		/// Does nothing when there is nothing to undo. Otherwise the current page goes to the front
		/// of ReDo and the newest undo snapshot becomes the working page. For example, after edits
		/// A to B to C, UnDo holds B and A, and an undo makes B the working page with C in ReDo.
		/// </summary>
		public void makeUnDo()
		{
			if(UnDo.Count < 1)
			{
				return;
			}
			ReDo.Insert(0, new Tav_Strona(tRobObr));
			Tav_Strona tstemp = (Tav_Strona)UnDo[0];
			tRobObr = new Tav_Strona(tstemp);
			UnDo.RemoveAt(0);
			tUnDoStr = new Tav_Strona(tRobObr);
		}

		/// <summary>
		/// The mirror of makeUnDo. Both reset the baseline to the restored page, so the next
		/// recorded edit pushes that page.
		/// </summary>
		public void makeReDo()
		{
			if(ReDo.Count < 1)
			{
				return;
			}
			UnDo.Insert(0, new Tav_Strona(tRobObr));
			Tav_Strona tstemp = (Tav_Strona)ReDo[0];
			tRobObr = new Tav_Strona(tstemp);
			ReDo.RemoveAt(0);
			tUnDoStr = new Tav_Strona(tRobObr);
		}

		// Marks the working page changed and records the change for undo.
		private void zapamietajZmiane()
		{
			zmiana_str = true;
			addUndo();
			tUnDoStr = new Tav_Strona(tRobObr);
		}

		private void addUndo()
		{
			// A copy of tUnDoStr is pushed, not the working page, so undo returns to the state
			// before the latest change. A new change drops what could be redone.
			UnDo.Insert(0, new Tav_Strona(tUnDoStr));
			ReDo.Clear();
		}

		public bool set2drug_drut(Point p, int zoom)
		{
			return tRobObr.set2drug_drut(p, zoom);
		}
		#endregion

	}
}
