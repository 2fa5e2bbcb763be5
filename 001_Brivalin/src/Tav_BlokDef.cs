using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;

namespace Brivalin
{
	/// <summary>
	/// Definicja pojedynczego bloku programu.
	/// </summary>
	public class Tav_BlokDef:Tav_Element
	{
		/// <summary>
		/// Pozycja bloku - X.
		/// </summary>
		private int px;
		/// <summary>
		/// Pozycja bloku - Y.
		/// </summary>
		private int py;
		/// <summary>
		/// Typ bloku - na obecną chwilę nie wykorzystywany.
		/// </summary>
		private int typ;
		/// <summary>
		/// Wymiary rysowanego bloku - X.
		/// </summary>
		private int rx;
		/// <summary>
		/// Wymiary rysowanego bloku - Y.
		/// </summary>
		private int ry;
		/// <summary>
		/// Ilość portów w bloku łącznie z portem zasilania.
		/// </summary>
		private int ilep;
		/// <summary>
		/// Numer funkcyjny MDB.
		/// </summary>
		public int nf;
		/// <summary>
		/// Obszar RAM bloku.
		/// </summary>
		private int r_ram;
		/// <summary>
		/// Nazwa bloku.
		/// </summary>
		public string nazwa;
		/// <summary>
		/// Komentarz bloku.
		/// </summary>
		public System.String adnotacja;
		/// <summary>
		/// Lista portów bloku.
		/// </summary>
		private System.Collections.ArrayList plist;
		/// <summary>
		/// flaga zaznaczenia
		/// </summary>
		private bool selected;

		/// <summary>
		/// Tworzy nowy Blok.
		/// </summary>
		public Tav_BlokDef()
		{
			// Starts with an empty port list, so a block read with zero ports by czytaj keeps this
			// list instead of a null one.
			plist=new System.Collections.ArrayList();
			px=0;
			py=0;
			selected=false;
			adnotacja="";
		}//konstruktor

		/// <summary>
		/// Tworzy Blok kopiując wartości z przekazanego obiektu.
		/// </summary>
		/// <param name="b">Blok z którego kopiować pola.</param>
		public Tav_BlokDef(Tav_BlokDef b)
		{
			// Deep copy: every port is cloned, so changing a port of the copy never touches the
			// ports of b.
			px=b.px;
			py=b.py;
			typ=b.typ;
			rx=b.rx;
			ry=b.ry;
			ilep=b.ilep;
			nf=b.nf;
			r_ram=b.r_ram;
			nazwa=b.nazwa;
			adnotacja=b.adnotacja;
			selected=b.selected;
			plist=new System.Collections.ArrayList();
			foreach(Tav_Port p in b.plist)
			{
				Tav_Port pn=new Tav_Port(p);
				plist.Add(pn);
			}
		}//konstruktor

		/// <summary>
		/// Metoda dokonuje kopii obiektu.
		/// </summary>
		/// <param name="b">Obiekt do skopiowania.</param>
		public void zmienBlok(Tav_BlokDef b)
		{
			// Unlike the copy constructor, the position px/py is left alone, so the block keeps
			// its place on the sheet and only takes over the definition and ports of b.
			typ=b.typ;
			rx=b.rx;
			ry=b.ry;
			ilep=b.ilep;
			nf=b.nf;
			r_ram=b.r_ram;
			nazwa=b.nazwa;
			adnotacja=b.adnotacja;
			selected=b.selected;
			plist=new System.Collections.ArrayList();
			foreach(Tav_Port p in b.plist)
			{
				Tav_Port pn=new Tav_Port(p);
				plist.Add(pn);
			}
		}//metoda


		/// <summary>
		/// Zwraca listę portów bloku.
		/// </summary>
		/// <returns>Metoda zwraca listę portów bloku.</returns>
		public ArrayList GetPortList()
		{
			return plist;
		}//metoda


		/// <summary>
		/// Czyta dane z przekazanego streamu .
		/// </summary>
		/// <param name="r">Strumień do odczytu.</param>
		/// <param name="wersja">wersja programu z jakiej odczytujemy plik.</param>
		public void czytaj(System.IO.BinaryReader r,int wersja)
		{
			// Field order must match zapisz exactly. The annotation string exists only in files
			// with wersja above 101, so older files go straight from the name to the position.
			nazwa=Tav_tools.readString(r);
			if(wersja>101)
			{
				adnotacja=Tav_tools.readString(r);
			}
			px=r.ReadUInt16();
			py=r.ReadUInt16();
			// Each size field is stored as a 16-bit word, but only its low byte is kept. For
			// example, a stored ry of 0x0105 is read as 5.
			typ =0xFF & r.ReadUInt16();
			rx=0xFF & r.ReadUInt16();
			ry=0xFF & r.ReadUInt16();
			r_ram=0xFF & r.ReadUInt16();
			ilep=0xFF & r.ReadUInt16();
			nf=0xFF & r.ReadUInt16();
			// With no ports the previous list is kept and no port records are read, so the stream
			// stays aligned with the next element.
			if(ilep==0) return;

			plist=new System.Collections.ArrayList();
			for(int i=0;i<ilep;i++)
			{
				Tav_Port p=new Tav_Port();
				p.czytaj(r,wersja);
				plist.Add(p);
			}//for i
		}//metoda


		/// <summary>
		/// Zapisuje blok do otwartego streamu.
		/// </summary>
		/// <param name="w">Otwarty strumień do zapisu</param>
		public void zapisz(System.IO.BinaryWriter w)
		{
			// Placeholder texts stand in for null, because writeString is always called for both
			// name and annotation and the reader expects both strings.
			if (nazwa ==null) nazwa = "???";
			if (adnotacja == null) adnotacja = "XXX";
			Tav_tools.writeString(w,nazwa);
			Tav_tools.writeString(w,adnotacja);
			w.Write((System.UInt16)px);
			w.Write((System.UInt16)py);
			w.Write((System.UInt16)typ);
			w.Write((System.UInt16)rx);
			w.Write((System.UInt16)ry);
			w.Write((System.UInt16)r_ram);
			// The port count is written from plist.Count rather than ilep, so the count always
			// matches the port records that follow.
			w.Write((System.UInt16)plist.Count);
			w.Write((System.UInt16)nf);
			foreach(Tav_Port p in plist)
			{
				p.zapisz(w);
			}
		}//metoda

		/// <summary>
		/// Zapisuje bieżący element do pliku xml. 
		/// </summary>
		/// <param name="writer">strumien wyjściowy xml.</param>
		public void exportXml(XmlWriter writer)
		{
			writer.WriteStartElement("blok");
			
				writer.WriteAttributeString("nazwa",nazwa);
				writer.WriteAttributeString("px",px.ToString());
				writer.WriteAttributeString("py",py.ToString());
				writer.WriteAttributeString("typ",typ.ToString());
				writer.WriteAttributeString("rx",rx.ToString());
				writer.WriteAttributeString("ry",ry.ToString());
				writer.WriteAttributeString("r_ram",r_ram.ToString());
				writer.WriteAttributeString("pcount",plist.Count.ToString());
				writer.WriteAttributeString("nf",nf.ToString());
				writer.WriteAttributeString("opis",adnotacja);
				foreach(Tav_Port p in plist)
				{
					p.exportXml(writer);
				}
			writer.WriteEndElement();
		}//metoda

		/// <summary>
		/// Zapisuje bieżący element do pliku xml.
		/// </summary>
		/// <param name="reader">Strumień wejściowy xml.</param>
		/// <returns>Zwraca true jeżeli operacja zakończona sukcesem.</returns>
		public bool importXml(XmlReader reader)
		{
			int atrc=reader.AttributeCount;
			// Requires exactly the ten attributes written by exportXml. Any extra or missing
			// attribute rejects the whole block.
			if(atrc!=10) return false;

			if(!reader.MoveToAttribute("nazwa")) return false;
			if(!reader.ReadAttributeValue()) return false;
			nazwa=reader.Value;

			if(!reader.MoveToAttribute("px")) return false;
			if(!reader.ReadAttributeValue()) return false;
			string svalue=reader.Value;
			// Convert.ToInt32 throws on non-numeric text rather than returning false.
			px=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("py")) return false;
			if(!reader.ReadAttributeValue()) return false;
			svalue=reader.Value;
			py=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("typ")) return false;
			if(!reader.ReadAttributeValue()) return false;
			svalue=reader.Value;
			typ=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("rx")) return false;
			if(!reader.ReadAttributeValue()) return false;
			svalue=reader.Value;
			rx=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("ry")) return false;
			if(!reader.ReadAttributeValue()) return false;
			svalue=reader.Value;
			ry=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("r_ram")) return false;
			if(!reader.ReadAttributeValue()) return false;
			svalue=reader.Value;
			r_ram=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("pcount")) return false;
			if(!reader.ReadAttributeValue()) return false;
			svalue=reader.Value;
			int pc=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("nf")) return false;
			if(!reader.ReadAttributeValue()) return false;
			svalue=reader.Value;
			nf=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("opis")) return false;
			if(!reader.ReadAttributeValue()) return false;
			adnotacja=reader.Value;

			// Port elements are read directly after the attributes; each Tav_Port.importXml is
			// expected to consume its own element.
			reader.MoveToContent();

			plist=new System.Collections.ArrayList();

			for(int i=0;i<pc;i++)
			{
				Tav_Port p=new Tav_Port();
				if(!p.importXml(reader)) 
				{
					return false;
				}
				plist.Add(p);
			}

			// After the pcount ports the next node must close the blok element. Leftover ports or
			// other content make the import fail.
			reader.Read();
			if(reader.NodeType!=XmlNodeType.EndElement) return false;
			else return true;
		}//metoda


		/// <summary>
		/// Metoda obsługi wyświetlania bloku.
		/// </summary>
		/// <param name="graphic">Strumień wejściowy do zapisu na ekran.</param>
		/// <param name="kolor">Kolor do rysowania.</param>
		/// <param name="bazaX">X-przesunięcie od korzenia obszaru rysowania.</param>
		/// <param name="bazaY">Y-przesunięcie od korzenia obszaru rysowania.</param>
		/// <param name="zoom">zoom >1 wyświetlanie zmniejszone, zoom<1 wyświetlanie zwiększone </param>
		public override void rysuj(ref System.Drawing.Graphics graphic,System.Drawing.Color kolor,int bazaX,int bazaY,int zoom)
		{
			// Sheet coordinates are kept in units where one grid cell is 8 wide and 19 high.
			// Dividing by the cell size gives the cell index, and multiplying by kX/kY gives
			// screen pixels. With zoom 2: px 40 is cell 5, and 5*4 = 20 pixels. Integer division
			// means zoom must be a positive int no larger than 8, or kX becomes zero.
			int kX=8/zoom;
			int kY=19/zoom;
			//pisak
			System.Drawing.Pen pen=new System.Drawing.Pen(kolor);
			System.Drawing.Font font = new System.Drawing.Font("Arial", 10/zoom,System.Drawing.GraphicsUnit.Pixel);
			// The frame is inset by half a cell on the left and is one cell narrower than rx,
			// leaving space for the port stubs on the sides.
			graphic.DrawRectangle(pen, new Rectangle((px/8*kX)+(4/zoom)-bazaX,(py/19*kY)-bazaY,(rx-1)*kX,ry*kY));
			// A horizontal line one cell below the top separates the name row from the port rows.
			graphic.DrawLine(pen,(px/8*kX)+(4/zoom)-bazaX,py/19*kY+kY-bazaY,px/8*kX+rx*kX-(4/zoom)-bazaX,py/19*kY+kY-bazaY);
			Brush bc=new  SolidBrush(kolor);
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Alignment = StringAlignment.Center;
			graphic.DrawString(nazwa, font, bc, new RectangleF((px/8*kX)+(4/zoom)-bazaX,(py/19*kY)-bazaY,(rx-1)*kX,kY), stringFormat);
			foreach(Tav_Port p in plist)
			{
				// Ports get the block origin in screen pixels and place themselves relative to it.
				p.rysuj(ref graphic,kolor,px/8*kX-bazaX,py/19*kY-bazaY,zoom);
			}

			//czyszczenie
			bc.Dispose();
			pen.Dispose();
			font.Dispose();
			stringFormat.Dispose();
		}//metoda

		/// <summary>
		/// Metoda zmienia pozycję elementu.
		/// </summary>
		/// <param name="x">Nowa pozycja - X.</param>
		/// <param name="y">Nowa pozycja - Y.</param>
		/// <param name="zoom">Współczynnik zoom wyświetlania</param>
		public void setPozycja(int x,int y,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;

			// Screen pixels are snapped down to whole grid cells and stored in sheet units. With
			// zoom 1 and x = 21: 21/8 = 2 cells, so px = 16.
			px=(x/kX)*8;
			py=(y/kY)*19;
		}//metoda

		/// <summary>
		/// Metoda zwraca rectangle opisujący blok. 
		/// </summary>
		/// <param name="zoom">aktualne zoom</param>
		/// <returns>Metoda zwraca rectangle bloku</returns>
		public Rectangle getRectangle(int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;
			int pX=(px/8)*kX;
			int pY=(py/19)*kY;
			// The extra pixel makes the rectangle include its right and bottom border lines when
			// it is invalidated or hit-tested.
			return new Rectangle(pX,pY,rx*kX+1,ry*kY+1);
		}//metoda


		/// <summary>
		/// Metoda sprawdza możliwość połączenia danego baku z innym.
		/// </summary>
		/// <param name="x">X</param>
		/// <param name="y">Y</param>
		/// <param name="zoom">zoom</param>
		/// <returns>Metoda zwraca true jeżeli możliwe połączenie.</returns>
		public bool isConnection(int x,int y,int zoom)
		{
			int kX=8/zoom;
			int kY=19/zoom;
			// The point is converted to sheet units so it can be compared with port positions that
			// are also in sheet units.
			int cx=(x/kX)*8;
			int cy=(y/kY)*19;
			foreach(Tav_Port p in plist)
			{
				if(p.isConnection(px,py,cx,cy)) return true;
			}//foreach

			return false;
		}//metoda
		/// <summary>
		/// Metoda zaznacza zawartość obiektu zawartego we wskazanym obszarze.
		/// </summary>
		/// <param name="rect">zaznaczany obszar</param>
		/// <param name="zoom">wartość wyświetlania</param>
		/// <returns>metoda zwraca true jeżeli ma być zaznaczony.</returns>
		public bool ZaznaczRect(Rectangle rect,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;

			int cx=(px/8)*kX;
			int cy=(py/19)*kY;
			
			// Both the bottom-right and top-left corners must lie in rect, so only blocks fully
			// inside the selection area are marked. Blocks outside are not unselected here.
			if(!rect.Contains(cx+rx*kX,cy+ry*kY)){return false;}
			if(!rect.Contains(cx,cy)){return false;}
			//okej masz go 
			selected=true;
			return true;
		}//metoda

		/// <summary>
		/// Metoda powwala sprawdzić czy podany punkt znajduje się w obszarze przydzielonym obiektowi.
		/// </summary>
		/// <param name="x">X</param>
		/// <param name="y">Y</param>
		/// <param name="zoom">zoom</param>
		/// <returns>Jak trafisz zwraca true</returns>
		public bool CheckPoint(int x,int y,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;

			int cx=(x/kX)*8;
			int cy=(y/kY)*19;
			// The test runs in sheet units and is inclusive of the right and bottom edges,
			// matching the +1 in getRectangle.
			if((cx>=px)&&(cx<(px+rx*8+1))&&(cy>=py)&&(cy<(py+ry*19+1)))
			{
				return true;
			}
			return false;
		}//metoda

		/// <summary>
		/// Test czy obiekt jest zaznaczony.
		/// </summary>
		/// <returns>Zwraca true jeżeli obiekt jest zaznaczony.</returns>
		public bool isSelected()
		{
			return selected;
		}//metoda

		/// <summary>
		/// Metoda zaznacza obiekt - zaznacz.
		/// </summary>
		/// <param name="sel">zaznacz(true)/odznacz(false)</param>
		public void select(bool sel)
		{
			if(sel){selected=true;}
			else{selected=false;}
		}//metoda

		/// <summary>
		/// Metoda sprawdza czy można prz wskazanych offsetach wykonać ruch obiektu.
		/// </summary>
		/// <param name="dx">X</param>
		/// <param name="dy">Y</param>
		/// <param name="zoom">Aktualne skalowanie</param>
		/// <returns>Jak true to jest to możliwe</returns>
		public bool isMoveEnb(int dx,int dy,int zoom)
		{
			// Limits are given in screen pixels divided by zoom, while px/py are in sheet units,
			// so the allowed area depends on zoom. dx/dy here are in sheet units, not converted
			// like in move.
			if(px+dx>=(4096/zoom))return false;
			if(px+dx<0)return false;
			if(py+dy>=(2048/zoom))return false;
			if(py+dy<0) return false;
			return true;
		}//metoda
		/// <summary>
		/// Metoda przesuwa obiekt o wskazany wektor.
		/// </summary>
		/// <param name="dxc">X</param>
		/// <param name="dyc">Y</param>
		/// <param name="zoom">Skalowanie wyświetlania</param>
		public void move(int dxc,int dyc,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;

			// The offset is snapped to whole cells, so a drag smaller than one cell moves nothing.
			int dx=(dxc/kX)*8;
			int dy=(dyc/kY)*19;
			px+=dx;
			py+=dy;
		}//metoda

		/// <summary>
		/// Metoda zwraca lising z portami bloku wraz z wyrawnaniem pozycji.
		/// </summary>
		/// <param name="zoom">Wartość skalowania</param>
		/// <returns>Zwraca lising punktów.</returns>
		public System.Collections.ArrayList getPortPoints(int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;

			System.Collections.ArrayList arr=new System.Collections.ArrayList(); 
			foreach(Tav_Port p in plist)
			{
				Point pp=p.getConnectionPoint(px,py);
				// Connection points come back in sheet units and are converted to screen pixels
				// for the current zoom.
				pp.X=(pp.X/8)*kX;
				pp.Y=(pp.Y/19)*kY;
				arr.Add(pp);
			}
			return arr;
		}//metoda


		/// <summary>
		/// Metoda zwraca wielkość bloku w bajtach.
		/// </summary>
		/// <returns>Metoda zwraca wielkość bloku w bajtach.</returns>
		public int GetBlokSize()
		{
			// Program size in bytes: 1 for the block itself, 2 if it uses RAM, 3 per port, and 3
			// more once any port has typ above 1. For example, RAM plus 4 ports with one external
			// port gives 1+2+12+3 = 18.
			int w=1;
			if(r_ram>0)w+=2;
			if(plist!=null)
			{
				w+=3*plist.Count;
				if(IlePExt()>0)w+=3;
			}
			return w;
		}//metoda


		/// <summary>
		/// Metoda zwraca ilość portów zewnętrznyxh
		/// </summary>
		/// <returns>Metoda zwraca ilość portów zewnętrznyxh.</returns>
		public int IlePExt()
		{
			int ile=0;
			foreach(Tav_Port p in plist)
			{
				if(p.typ>1) ile++;
			}
			return ile;
		}//metoda


		/// <summary>
		/// Metoda zwraca wielkość ram.
		/// </summary>
		/// <returns>Metoda zwraca wielkość ram.</returns>
		public int GetRam()
		{
			return r_ram;
		}

		private int findPort(int x,int y)
		{
			// Returns the index of the first port at the given cell, or -1. Port px/py are
			// compared in cell units relative to the block.
			for(int i=0;i<this.plist.Count;i++)
			{
				Tav_Port p=(Tav_Port)plist[i];
				if((p.px==x)&&(p.py==y)) 
				{
					return i;
				}
			}
			return -1;
		}//metoda


		/// <summary>
		/// Metoda porządkuje porty według wzoru tak jak robi to MDB.
		/// </summary>
		public void MakePortOrder()
		{
			//lista tymczasowa
			ArrayList pl2=new ArrayList();

			// Marks whether the port-type group (typ 2 and up) has already been moved as one run.
			bool wp=false;


			// Scans the left column (x 0) and then the right column (x rx), top to bottom, over
			// ry-1 rows. Ports at no scanned cell are dropped from the result.
			for(int i=0;i<2;i++)
			{
				for(int j=0;j<(ry-1);j++)
				{
					int ind=findPort(rx*i,j);
					if(ind<0) continue;
					Tav_Port p=(Tav_Port)plist[ind];
					if(p.typ<2)
					{
						Tav_Port p2=new Tav_Port(p);//kopiuj kontruktorem kopiującym
						pl2.Add(p2);//dodaj do nowego szyku
						plist.RemoveAt(ind);//usuń z oryginału
					}
					else
					{
						// At the first port of typ 2 or more, that port and every remaining port
						// of typ above 1 are copied together, so they stay contiguous in the
						// original order. Those others are not removed from plist; the wp flag
						// stops them from being copied a second time.
						if(wp==false)
						{
							wp=true;
							//zmień port
							Tav_Port p2=new Tav_Port(p);//kopiuj kontruktorem kopiującym
							pl2.Add(p2);//dodaj do nowego szyku
							plist.RemoveAt(ind);//usuń z oryginału
							//przekopiuj inne wyprzedzające
							foreach(Tav_Port p3 in plist)
							{
								if(p3.typ>1)
								{
									Tav_Port p2_1=new Tav_Port(p3);//kopiuj kontruktorem kopiującym
									pl2.Add(p2_1);//dodaj do nowego szyku
								}
							}//for
						}//if
					}//else
				}//for j
			}//for i

			// The original ports are replaced by copies, so references taken earlier from
			// GetPortList no longer belong to this block.
			plist=pl2;
		}//metoda


		/// <summary>
		/// Metoda służy do rozszerzania bloku. Dodaje port i zwiększa wysokośc bloku. 
		/// </summary>
		/// <returns>Zwraca rectangle bloku.</returns>
		public Rectangle ExtBlok()
		{
			Tav_Port port = new Tav_Port();
			int ilePortow = 0;
			int ileExt = 0;

			foreach(Tav_Port p in plist)
			{
				// Extension only works when there is exactly one base port of typ 2 or 3. A second
				// one returns Rectangle.Empty and leaves the block unchanged.
				if(p.typ == 2 || p.typ == 3)
				{
					ilePortow++;
					if(ilePortow > 1)
						return Rectangle.Empty;
					port = new Tav_Port(p);
				}
				if(p.typ > 3)
				{
					ileExt++;
				}
			}

			// The new port is placed on the last port row before the block grows, and its type is
			// the base type plus 2, so it counts later as an extension (typ above 3).
			port.py = ry-2;
			port.typ += 2;

			//rozdzielenie nazwy portu na przedrostek i numer
			string nazwaPortu = port.pn;
			char[] cyfry = new char[]{'0','1','2','3','4','5','6','7','8','9'};
			// The port name must contain a digit. The number after the prefix becomes base +
			// existing extensions + 1. For example, base "IN1" with two extensions gives "IN4".
			int poz = nazwaPortu.IndexOfAny(cyfry);
			string przedrostek = nazwaPortu.Substring(0, poz);
			string numer = nazwaPortu.Substring(poz);
			int nr = Convert.ToInt32(numer);
			nr += ileExt;
			nr++;
			port.pn = przedrostek + nr.ToString();

			this.ry++;
			this.ilep++;

			plist.Add(port);

			// The rectangle is taken after growing, so it covers the new port row.
			return this.getRectangle(1);
		}//ExtBlok()


		/// <summary>
		/// Metoda ściesza zawartość - likwiduje servis lane.
		/// </summary>
		/// <returns>metoda zwraca rectangle obszaru.</returns>
		public Rectangle CompBlok()
		{
			int ind = -1;
			int maxPy = 0;

			//obieram pozycję
			Rectangle rect=this.getRectangle(1);

			//szukanie ostatniego portu rozszerzenia
			for(int j=0;j<plist.Count;j++)
			{
				Tav_Port p=(Tav_Port)plist[j];
				if(p.typ > 3)
				{
					if(ind < 0)
					{
						ind = j;
						maxPy = p.py;
					}
					else if(p.py > maxPy)
					{
						maxPy = p.py;
						ind = j;
					}
				}
			}

			if(ind < 0)
				return Rectangle.Empty;

			this.plist.RemoveAt(ind);
			//i zmiejszam tą wartość
			this.ry--;
			this.ilep--;
			return rect;
		}//metoda

		/// <summary>
		/// Metoda szuka tekstu we wskazanym miejscu.
		/// </summary>
		/// <param name="text2find">Szukany tekst.</param>
		/// <param name="in_adnotation">true przeszukaj adnotację</param>
		/// <param name="whole_words">whole_words</param>
		/// <returns>Zwraca true jak znalazł</returns>
		public bool znajdz(string text2find,bool in_adnotation,bool whole_words)
		{
			if(in_adnotation)
			{
				// Only the annotation is searched, with a case-sensitive match. The name and
				// whole_words are not used, so any other call returns false.
				return this.adnotacja.Contains(text2find);
			}


			return false;
		}//metoda

	}//class Tav_Bloki
}//namespace
