using System;
using System.Drawing;
using System.IO;
using System.Xml;

namespace Brivalin
{
	/// <summary>
	/// Fizyczna reprezentacja drutu na arkuszu.
	/// </summary>
	public class Tav_Drut:Tav_Element
	{
		/// <summary>
		/// Pozycja drutu - X.
		/// </summary>
		private int px;
		/// <summary>
		/// Pozycja drutu - Y.
		/// </summary>
		private int py;
		/// <summary>
		/// Typ drutu.
		/// </summary>
		private int typ;
		/// <summary>
		/// Ilość odcinków elektrycznych.
		/// </summary>
		private int da;
		/// <summary>
		/// Segment drutu do przeciągania.
		/// </summary>
		private int dn;
		/// <summary>
		/// Tablica punktów X drutu.
		/// </summary>
		private int[] dx;
		/// <summary>
		/// Tablica punktów Y drutu.
		/// </summary>
		private int[] dy;
		/// <summary>
		/// stuktura adresu drutu.
		/// </summary>
		private sadr dadr;
		/// <summary>
		/// Flafa zaznaczenia.
		/// </summary>
		private bool selected;
		/// <summary>
		/// Mmoże być przeciągnięty.
		/// </summary>
		private bool no2drug;

		/// <summary>
		/// Tworzy nowy obiekt.
		/// </summary>
		public Tav_Drut():base()
		{
			// A wire has at most three points (two segments). Only points 0..da are meaningful.
			dx=new int[3];
			dy=new int[3];
			dadr=new sadr();
			selected=false;
			// dn -1 means no point is picked for dragging, so a drag moves the whole wire.
			dn=-1;
			da=0;
			no2drug=false;

			for(int i=0;i<3;i++)
			{
				dx[i]=0;
				dy[i]=0;
			}

		}//konstruktor


		/// <summary>
		/// Duplikat konstrukcji.
		/// </summary>
		/// <param name="drut">Obiekt wzorcowy do kopiowania.</param>
		public Tav_Drut(Tav_Drut drut):base()
		{
			no2drug=false;
			px=drut.px;
			py=drut.py;
			typ=drut.typ;
			da=drut.da;
			dn=drut.dn;
			dx=new int[3];
			dy=new int[3];
			for(int i=0;i<3;i++)
			{
				dx[i]=drut.dx[i];
				dy[i]=drut.dy[i];
			}
			selected=drut.selected;
			dadr=new sadr(drut.dadr);
		}//konstruktor

		/// <summary>
		/// Metoda porównuje połączenia genralnie  przesunięcia góra - dół - nie ma znaczenia.
		/// </summary>
		/// <param name="drut">Obiekt do porównania</param>
		/// <returns>True tylko gdy te same obiektt</returns>
		public bool Equals(Tav_Drut drut)
		{
			// Wires without segments are never equal. The endpoints may match in either order, so
			// a wire drawn in reverse counts as the same. With two segments the middle point must
			// match exactly.
			if(da!=drut.da)
				return false;

			if(da==0)
				return false;

			//jak da=1 to sprawdzam czy asocjacyjnie
			if(da==1)
			{
				//sprawzdzam czy jest wzajenym połączniem - punkty mogą być w dwóch wariantach asocjacyjne
				if(((dx[0] != drut.dx[0] || dy[0] != drut.dy[0]) && (dx[0] != drut.dx[1] || dy[0] != drut.dy[1])))
					return false;

				if(((dx[1] != drut.dx[0] || dy[1] != drut.dy[0]) && (dx[1] != drut.dx[1] || dy[1] != drut.dy[1])))
					return false;

			}

			//jak da=2 to sprawdzam czy asocjacyjnie
			if(da==2)
			{
				//punkt wspólny
				if(dx[1]!=drut.dx[1])
					return false;

				if(dy[1]!=drut.dy[1])
					return false;

				//sprawzdzam czy jest wzajenym połączniem - punkty mogą być w dwóch wariantach asocjacyjne
				if(((dx[0] != drut.dx[0] || dy[0] != drut.dy[0]) && (dx[0] != drut.dx[2] || dy[0] != drut.dy[2])))
					return false;

				if(((dx[2] != drut.dx[0] || dy[2] != drut.dy[0]) && (dx[2] != drut.dx[2] || dy[2] != drut.dy[2])))
					return false;

			}

			return true;
		}//method

		/// <summary>
		/// Metoda inicjuje pola obiektu.
		/// </summary>
		public void inicjuj()
		{
			// Default address: type 128 with value 0.
			dadr.typ=128;
			dadr.war=0;
		}//metoda

		/// <summary>
		/// Zwraca adres drutu.
		/// </summary>
		/// <returns>Meteoda zwraca strukturę adresu.</returns>
		public sadr getAdr()
		{
			return dadr;
		}//metoda

		/// <summary>
		/// Ustawia adres drutu.
		/// </summary>
		/// <param name="a">Adres do ustawienia</param>
		public void setAdr(sadr a)
		{
			dadr=new sadr();
			dadr.typ=a.typ;
			dadr.war=a.war;
		}//metoda


		/// <summary>
		/// Metoda czyta obiekt z otwartego strumienia.
		/// </summary>
		/// <param name="r">Otwarty strumień</param>
		/// <param name="wersja">turbo 101 czy 200</param>
		public void czytaj(System.IO.BinaryReader r,int wersja)
		{
			// Eleven 16-bit words in the same order as zapisz. The address is not stored, so it is
			// reset after reading.
			px=r.ReadUInt16(); py=r.ReadUInt16();  typ =r.ReadUInt16();  da=r.ReadUInt16();  dn =r.ReadUInt16();
			dx[0]=r.ReadUInt16(); dx[1] = r.ReadUInt16(); dx[2] = r.ReadUInt16(); dy[0]=r.ReadUInt16(); dy[1]=r.ReadUInt16();
			dy[2]=r.ReadUInt16();
			dadr=new sadr();
		}//metoda


		/// <summary>
		/// Metoda zapisuje obiekt do otwartego strumienia.
		/// </summary>
		/// <param name="w">Otwarty strumień</param>
		public void zapisz(System.IO.BinaryWriter w)
		{
			w.Write((System.UInt16)px);
			w.Write((System.UInt16)py);
			w.Write((System.UInt16)typ);
			w.Write((System.UInt16)da);
			w.Write((System.UInt16)dn);
			w.Write((System.UInt16)dx[0]);
			w.Write((System.UInt16)dx[1]);
			w.Write((System.UInt16)dx[2]);
			w.Write((System.UInt16)dy[0]);
			w.Write((System.UInt16)dy[1]);
			w.Write((System.UInt16)dy[2]);
		}//metoda

		/// <summary>
		/// Zapisuje bieżący element do pliku xml. 
		/// </summary>
		/// <param name="writer">strumien wyjściowy xml.</param>
		public void exportXml(XmlWriter writer)
		{
			writer.WriteStartElement("drut");
			writer.WriteAttributeString("typ",typ.ToString());
			writer.WriteAttributeString("px",px.ToString());
			writer.WriteAttributeString("py",py.ToString());
			writer.WriteAttributeString("da",da.ToString());
			writer.WriteAttributeString("dn",dn.ToString());
			writer.WriteElementString("dx0",dx[0].ToString());
			writer.WriteElementString("dx1",dx[1].ToString());
			writer.WriteElementString("dx2",dx[2].ToString());
			writer.WriteElementString("dy0",dy[0].ToString());
			writer.WriteElementString("dy1",dy[1].ToString());
			writer.WriteElementString("dy2",dy[2].ToString());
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
			// Expects exactly the five attributes written by exportXml. The point values come as
			// child elements.
			if(atrc!=5) return false;

			if(!reader.MoveToAttribute("typ")) return false;
			if(!reader.ReadAttributeValue()) return false;
			string svalue=reader.Value;
			typ=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("px")) return false;
			if(!reader.ReadAttributeValue()) return false;
			svalue=reader.Value;
			px=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("py")) return false;
			if(!reader.ReadAttributeValue()) return false;
			svalue=reader.Value;
			py=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("da")) return false;
			if(!reader.ReadAttributeValue()) return false;
			svalue=reader.Value;
			da=Convert.ToInt32(svalue);

			if(!reader.MoveToAttribute("dn")) return false;
			if(!reader.ReadAttributeValue()) return false;
			svalue=reader.Value;
			dn=Convert.ToInt32(svalue);

			reader.MoveToContent();

			// Reads dx0..dy2 child elements until the closing drut tag. An empty element gives 0,
			// and any unknown element or other node type fails the import.
			while(reader.Read())
			{
				if(reader.NodeType == XmlNodeType.EndElement)
				{
					return true;
				}
				else if(reader.NodeType == XmlNodeType.Element)
				{
					string cmd=reader.Name;
					reader.Read();
					string ArgVal=reader.Value;
					int iValue=0;
					if(ArgVal!="")
					{
						iValue=Convert.ToInt32(ArgVal);
					}
					reader.Read();
					if(reader.NodeType!=XmlNodeType.EndElement) return false;

					switch(cmd)
					{
						case "dx0": dx[0]=iValue;break;
						case "dx1": dx[1]=iValue;break;
						case "dx2": dx[2]=iValue;break;
						case "dy0": dy[0]=iValue;break;
						case "dy1": dy[1]=iValue;break;
						case "dy2": dy[2]=iValue;break;
						default: return false;   
					}
				}
				else
					return false;
			}//while
			return true;
		}//metoda


		/// <summary>
		/// Metoda obsługi wyświetlania bloku.
		/// </summary>
		/// <param name="graphic">Strumień wyjściowy do zapisu na ekran.</param>
		/// <param name="kolor">Kolor rysowania.</param>
		/// <param name="bazaX">X-przesunięcie od korzenia obszaru rysowania.</param>
		/// <param name="bazaY">Y-przesunięcie od korzenia obszaru rysowania.</param>
		/// <param name="zoom">zoom >1 wyświetlanie zmniejszone, zoom<1 wyświetlanie zwiększone</param>
		public override void rysuj(ref System.Drawing.Graphics graphic,System.Drawing.Color kolor,int bazaX,int bazaY,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;
			System.Drawing.Pen pen=new System.Drawing.Pen(kolor);
			// Draws da segments, each between point i and point i+1, scaled from sheet units to
			// pixels the same way as blocks.
			for(int i=0;i<da;i++)
			{
				graphic.DrawLine(pen,((dx[i]/8)*kX)-bazaX,((dy[i]/19)*kY)-bazaY,((dx[i+1]/8)*kX)-bazaX,((dy[i+1]/19)*kY)-bazaY);
			}
			//czyszczenie
			pen.Dispose();
		}//metoda

		/// <summary>
		/// Metoda zwraca drut (starą stuktura Tav_Drut=>kontrolki komparatora).
		/// </summary>
		/// <param name="p">Tablica punktów</param>
		/// <param name="zoom">Wartość zoom</param>
		public void GetDrut(ref int[] p,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;

			// Fills p as [da, x0, y0, x1, y1, ...] in screen pixels, so p needs at least 2*da+3
			// entries.
			p[0]=da;
			for(int i=0;i<=da;i++)
			{
				p[i*2+1]=(dx[i]/8)*kX;
				p[i*2+2]=(dy[i]/19)*kY;
			}
		}//metoda

		/// <summary>
		/// Metoda ustawia punkt giętyvdrutu.
		/// </summary>
		/// <param name="nr">Numer punktu.</param>
		/// <param name="punkt">Wartość nowego punktu.</param>
		/// <param name="zoom">Wartość skalowania</param>
		public void setDrutPunkt(int nr,Point punkt,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;
			// The screen point is snapped down to a whole cell and stored in sheet units.
			dx[nr]=(punkt.X/kX)*8;
			dy[nr]=(punkt.Y/kY)*19;
		}//metoda


		/// <summary>
		/// Metoda zwraca punkt wskazanego drutu.
		/// </summary>
		/// <param name="nr">Nr punktu.</param>
		/// <param name="zoom">Wartość skalowania.</param>
		/// <returns>Zwraca współrzędne punktu.</returns>
		public Point getDrutPunkt(int nr,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;

			return new Point((dx[nr]/8)*kX,(dy[nr]/19)*kY);
		}//metoda


		/// <summary>
		/// Zwraca ilość odcinków drutu.
		/// </summary>
		/// <returns>Schowaną wartość pola da.</returns>
		public int getDrutDa()
		{
			return da;
		}//metoda


		/// <summary>
		/// Ustawia ilość odcinków drutu.
		/// </summary>
		/// <param name="d">Wartość do ustawienia.</param>
		public void setDrutDa(int d)
		{
			da=d;
		}//metoda


		/// <summary>
		/// Metoda zwraca Rectangle drutu przy wskazanym zoom.
		/// </summary>
		/// <param name="zoom">Skalowanie wyświetlania.</param>
		/// <returns>Co wyżej</returns>
		public Rectangle getRectangle(int zoom)
		{
			//znajda boundary
			int maxx=0;
			// Bounds come only from points 0..da. The size adds 1 pixel, so a straight wire still
			// gets a rectangle one pixel wide.
			int minx=Int32.MaxValue;
			int maxy=0;
			int miny=Int32.MaxValue;
			for(int i=0;i<=da;i++)
			{
				if(dx[i]>maxx)maxx=dx[i];
				if(minx>dx[i])minx=dx[i];
				if(dy[i]>maxy)maxy=dy[i];
				if(miny>dy[i])miny=dy[i];
			}
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;
			
			int w=((maxx-minx)/8)*kX+1;
			int h=((maxy-miny)/19)*kY+1;
			return new Rectangle((minx/8)*kX,(miny/19)*kY,w,h);
		}//metoda


		/// <summary>
		/// Metoda ustawia pozycję drutu.
		/// </summary>
		/// <param name="xc">Pozycja - X</param>
		/// <param name="yc">Pozycja - Y</param>
		/// <param name="zoom">Skalowanie wyświetlania.</param>
		public void setPozycja(int xc,int yc,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;
			
			int XC=(xc/kX)*8;
			int YC=(yc/kY)*19;

			//pytanie - czy to już pierwszy?
			if((dx[0]!=XC)&&(dy[0]!=YC))
			{
				//czy to pierwsze zakończenie?
				if(da==1)
				{
					//śmio duża liczba odcinków - zasada rozwijania od końca
					if(dx[0]==dx[1])
					{
						dx[1]=dx[0];
						dy[1]=YC;
						dx[2]=XC;
						dy[2]=YC;
					}
					else
					{
						dx[1]=XC;
						dy[1]=dy[0];
						dx[2]=XC;
						dy[2]=YC;
					}
					da=2;
				}
				else
				{
					// A wire that already has two segments keeps its first segment's direction.
					// Only the bend point and the end point move.
					if(dx[1]==dx[0])
					{
						dy[1]=YC;
					}
					else
					{
						dx[1]=XC;
					}
					dx[2]=XC;
					dy[2]=YC;
				}
			}
			else
			{
				dx[1]=XC;
				dy[1]=YC;
				da=1;
			}
		}//metoda


		/// <summary>
		/// Metoda sprawdza czy wskazany zakres współrzędnych zawiera klękniętje drutu.
		/// </summary>
		/// <param name="xc">Pozycja - X</param>
		/// <param name="yc">Pozycja - X</param>
		/// <param name="zoom">Skalowanie wyświetlania.</param>
		/// <returns>Zwraca true jeżeli się zmieści.</returns>
		public bool pCheck(int xc,int yc,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;
			int XC=(xc/kX)*8;
			int YC=(yc/kY)*19;

			// Hits only exact wire points, not positions along a segment.
			for(int i=0;i<=da;i++)
			{
				if((XC==dx[i])&&(YC==dy[i])) return true;
			}
			return false;
		}//metoda

		/// <summary>
		/// Metoda zaznacza drut jeżeli jest w ranga zakresu. 
		/// </summary>
		/// <param name="rect">rectangle zakresu</param>
		/// <param name="zoom">Skalowanie wyświetlania</param>
		/// <returns>Zwraca true jeżeli się zmieści.</returns>
		public  bool ZaznaczRect(Rectangle rect,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;
			// The wire is selected only when every point lies inside rect. It is not unselected
			// otherwise.
			for(int i=0;i<=da;i++)
			{
				if(!rect.Contains((dx[i]/8)*kX,(dy[i]/19)*kY))
				{
					return false;
				}
			}//for
			selected=true;
			return true;
		}//metoda

		/// <summary>
		/// Metoda sprawdza czy wskazany punkt leży na linii wskazanej drutem.
		/// </summary>
		/// <param name="xc">X</param>
		/// <param name="yc">Y</param>
		/// <param name="zoom">Skalowanie</param>
		/// <returns>Jak true to leży na drucie.</returns>
		public bool CheckPoint(int xc,int yc,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;
			int XC=(xc/kX)*8;
			int YC=(yc/kY)*19;

			for(int i=0;i<da;i++)
			{
				if((XC==dx[i])&&(YC==dy[i]))
				{
					return true;
				}
				//i wzdłóż drutu
				if(XC==dx[i]&&dx[i]==dx[i+1])
				{
					if((dy[i]>=dy[i+1])&&(YC<=dy[i])&&(YC>=dy[i+1])) return true;
					if((dy[i]<=dy[i+1])&&(YC>=dy[i])&&(YC<=dy[i+1])) return true;
				}
				if(YC==dy[i]&&dy[i]==dy[i+1])
				{
					if((dx[i]>=dx[i+1])&&(XC<=dx[i])&&(XC>=dx[i+1])) return true;
					if((dx[i]<=dx[i+1])&&(XC>=dx[i])&&(XC<=dx[i+1])) return true;
				}
			}
			//i jeszcze ostatni na wszelki wypadek
			if((XC==dx[da])&&(YC==dy[da]))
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
			return this.selected;
		}//metoda

		/// <summary>
		/// Metoda zaznacza obiekt - zaznacz.
		/// </summary>
		/// <param name="sel">zaznacz(true)/odznacz(false)</param>
		public void select(bool sel)
		{
			if(sel){this.selected=true;}
			else{this.selected=false;}
		}//metoda

		/// <summary>
		/// Metoda sprawdza możliwość przesunięcia obiektu.
		/// </summary>
		/// <param name="xd">X</param>
		/// <param name="yd">Y</param>
		/// <param name="drug">Tryb drag/drop</param>
		/// <param name="zoom">Zoom</param>
		/// <returns>Anwjejszy warunek</returns>
		public bool isMoveEnb(int xd,int yd,bool drug,int zoom)
		{
			if(drug)
			{
				// When dragging with a picked point (dn 0..2), only that point is checked against
				// the sheet bounds. Otherwise all points 0..da are checked.
				if((dn>=0)&&(dn<3))
				{
					if((dx[dn]+xd)>=(4096/zoom)) return false;
					if((dx[dn]+xd)<0) return false;
					if((dy[dn]+yd)>=(2048/zoom)) return false;
					if((dy[dn]+yd)<0) return false;
				}
				else//inaczej całość
				{
					for(int i=0;i<=da;i++)
					{
						if((dx[i]+xd)>=(4096/zoom)) return false;
						if((dx[i]+xd)<0) return false;
						if((dy[i]+yd)>=(2048/zoom)) return false;
						if((dy[i]+yd)<0) return false;
					}
				}
			}
			else
			{
				for(int i=0;i<=da;i++)
				{
					if((dx[i]+xd)>=(4096/zoom)) return false;
					if((dx[i]+xd)<0) return false;
					if((dy[i]+yd)>=(2048/zoom)) return false;
					if((dy[i]+yd)<0) return false;
				}
			}
			return true;
		}//moze wykonać ruch

		/// <summary>
		/// Metoda dokonuje przesunięcia drutu.
		/// </summary>
		/// <param name="dxc">X</param>
		/// <param name="dyc">Y</param>
		/// <param name="drug">Tryb dragowania</param>
		/// <param name="zoom">Skalowanie</param>
		public void move(int dxc,int dyc,bool drug,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;

			// Whole-wire moves shift all three points, including unused ones, so a later growth to
			// two segments starts from shifted values.
			int dx=(dxc/kX)*8;
			int dy=(dyc/kY)*19;
			if(drug)
			{
				if((dn>=0)&&(dn<3))
				{
					this.dx[dn]=this.dx[dn]+dx;
					this.dy[dn]=this.dy[dn]+dy;
				}
				else//inaczej całość
				{
					for(int i=0;i<3;i++)
					{
						this.dx[i]=this.dx[i]+dx;
						this.dy[i]=this.dy[i]+dy;
					}
				}
			}
			else
			{
				for(int i=0;i<3;i++)
				{
					this.dx[i]=this.dx[i]+dx;
					this.dy[i]=this.dy[i]+dy;
				}
			}
		}//metoda

		/// <summary>
		/// Metoda umożliwia przeciąganie. 
		/// </summary>
		public void drugEnb()
		{
			this.no2drug=false;
		}//metoda
		/// <summary>
		/// Metoda blokuje przeciąganie.
		/// </summary>
		public void drugDisable()
		{
			this.no2drug=true;
			// Disabling drag also clears the picked point, so the next move takes the whole wire.
			this.dn=-1;
		}//metoda


		/// <summary>
		/// Metoda sprawdza czy może być wykonany ruch.
		/// </summary>
		/// <returns>Zwraca true jak może.</returns>
		public bool IsDrugEnb()
		{
			if(no2drug==false)return true;
			return false;
		}//metoda

		/// <summary>
		/// Metoda wskazuje punkt dodatkowy do wpięcia.
		/// </summary>
		/// <param name="pc">punkt</param>
		/// <param name="zoom">skalowanie</param>
		public void set2drug(Point pc,int zoom)
		{
			//mnożnik szerokości kratki
			int kX=8/zoom;
			int kY=19/zoom;
			Point p=new Point((pc.X/kX)*8,(pc.Y/kY)*19);
			dn=-1;
			// With one segment, a click on an end picks it. A click elsewhere inserts a bend there
			// and moves the old end to point 2. For a two-segment wire, a click off both ends
			// moves the bend point to the clicked cell.
			if(da==1)
			{
				if((dx[0]==p.X)&&(dy[0]==p.Y)){dn=0;}
				else if((dx[1]==p.X)&&(dy[1]==p.Y)){dn=1;}
				else
				{
					dn=1;
					da=2;
					dx[2]=dx[1];
					dx[1]=p.X;
					dy[2]=dy[1];
					dy[1]=p.Y;
				}
			}
			else
			{
				if((dx[0]==p.X)&&(dy[0]==p.Y)){dn=0;}
				else if((dx[2]==p.X)&&(dy[2]==p.Y)){dn=2;}
				else
				{
					dn=1;
					dx[1]=p.X;
					dy[1]=p.Y;
				}
			}
		}//metoda


		/// <summary>
		/// Metoda przywraca domyślny stan zaznaczenia.
		/// </summary>
		public void recoverSelect()
		{
			// Wires locked against dragging keep their selection.
			if((this.selected)&&(this.no2drug==false))
			{
				this.selected=false;
			}
		}//metoda

	}//class Tav_Druty
}//namespace Brivalin
