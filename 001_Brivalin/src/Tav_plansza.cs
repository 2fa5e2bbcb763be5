/*
 * Keeps the board's text annotations and address entries, and reads and writes them as binary
 * fields; annotations can also go to and from XML. An annotation's position is held in grid units
 * of 8 across and 19 down per character cell. Drawing and hit tests scale that cell by the zoom
 * divisor using integer division. rysuj records the widest measured line and the line count.
 * getRectangle, ZaznaczRect and CheckPoint work from those two values, so they reflect the most
 * recent draw. Tag_Plansza only declares fields and an empty constructor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;


namespace Brivalin
{
    class Tag_Plansza
    {
        //Init values
        int xk;
        int yk;
        int bazx;
        int bazy;
        int ziarno_x;
        int ziarno_y;
        int ziarno;
        int rmx;         //rect_mou
        int rmy;
        int move_kursor; /*kursor przesuwa ekran*/
        int korx;
        int kory;
        int jest_mysz;
        int jest_kur;
        int max_kolor;
        int zoom;        //1 - pelna rozdzielczosc , 2 - pol rozdzielczosci, 3- 1/4 rozdzielczosci itd
        int zx;          //wspolrzedne kursora tektowego w znakach
        int zy;
        int font;


        public Tag_Plansza()
        {
 
        }


    }



    /// <summary>
    /// Text note placed on the board and drawn through the Tav_Element rysuj override; its
    /// selection flag is changed by select and ZaznaczRect.
    /// </summary>
    public class Tav_AdnotacjaClass:Tav_Element
    {
        public Int32 px;
        public Int32 py;
        public String text;
        private bool selected;
        /// <summary>
        /// szerokosc and ilelinii are written only by rysuj, as the widest line in pixels and the
        /// number of lines; until then they are zero, so hit tests see an empty box.
        /// </summary>
        private int szerokosc;
        private int ilelinii;

        public Tav_AdnotacjaClass()
        {
            text = "";
            px = 0;
            py = 0;
            selected = false;
            szerokosc = 0;
            ilelinii = 0;
        }
        
        /// <summary>
        /// Copies position, text and selection; the measured width and line count start at zero
        /// until the copy is drawn.
        /// </summary>
        public Tav_AdnotacjaClass(Tav_AdnotacjaClass adnotacja)
        {
            px = adnotacja.px;
            py = adnotacja.py;
            text = adnotacja.text;
            selected = adnotacja.selected;
        }





        /// <summary>
        /// Field order text, px, py must match zapisz; each coordinate is read as an unsigned
        /// 16-bit value, so it lands in 0..65535.
        /// </summary>
        public void czytaj(BinaryReader r, int wersja)
        {
            text = Tav_tools.readString(r);
            px = r.ReadUInt16();

            py = r.ReadUInt16();
        }


        public void zapisz(BinaryWriter w)
        {
            Tav_tools.writeString(w, text);
            // The cast keeps only the low 16 bits, so the stored coordinate is px modulo 65536.
            w.Write((UInt16)px);
            w.Write((UInt16)py);
        }

        public void exportXml(XmlWriter writer)
        {
            writer.WriteStartElement("adnotacja");
            writer.WriteAttributeString("tekst", text);
            writer.WriteAttributeString("px", px.ToString());
            writer.WriteAttributeString("py", py.ToString());
            writer.WriteEndElement();
        }


        /// <summary>
        /// Expects the reader on an adnotacja element with exactly the three attributes written by
        /// exportXml, found by name in any order. Returns false when one is missing, and fields
        /// already read keep their new values; Convert.ToInt32 throws on a non-numeric px or py.
        /// </summary>
        public bool importXml(XmlReader reader)
        {
            int il;
            String value;

            il = reader.AttributeCount;

            if (il != 3) return false;
            if (!reader.MoveToAttribute("tekst")   ) return false;
            // ReadAttributeValue steps onto the attribute's text node, whose Value is read next.
            if (!reader.ReadAttributeValue()) return false;

            text = reader.Value;
            if (!reader.MoveToAttribute("px")) return false;
            if (!reader.ReadAttributeValue())  return false;
            value = reader.Value;
            px = Convert.ToInt32(value);
            if (!reader.MoveToAttribute("py")) return false;
            if (!reader.ReadAttributeValue()) return false;
            value = reader.Value;
            py = Convert.ToInt32(value);
            return true;
        }





        /// <summary>
        /// Converts grid units to screen pixels as x = (px / 8) * (8 / zoom) - bazaX. With zoom 2
        /// and px 24, ox is 4 and x is 12 - bazaX; y uses 19 / zoom, so oy is 9. The font is 10 /
        /// zoom pixels high.
        /// </summary>
        public override void rysuj(ref Graphics graphic, Color kolor, int bazaX, int bazaY, int zoom)
        {
            int x;
            int y;


            int ox = 8/zoom;
            int oy = 19/zoom;

            x = (px / 8) * ox - bazaX;
            y = (py / 19) * oy - bazaY;

            Pen pen = new Pen(kolor);
            Font f = new Font("Arial",10/zoom, GraphicsUnit.Pixel);
            Brush b = new SolidBrush(kolor);
            StringFormat sf = new StringFormat(); 
            sf.LineAlignment = StringAlignment.Near; 
            sf.Alignment = StringAlignment.Near;

            string[] stringSeparators = new string[] { "\r\n" };
            // Only the pair \r\n separates lines; a lone \n stays inside one line.
            String[] lines = text.Split(stringSeparators, StringSplitOptions.None);

            ilelinii = lines.Length;
            szerokosc = 0;
            for (int i=0;i<ilelinii;i++)
            {
                int dl = lines[i].Length;
                // Each line gets its own box one oy high, stacked top to bottom, with room for ox
                // per character; the width kept for hit tests comes from MeasureString instead.
                Rectangle r = new Rectangle(x, y+oy*i, dl * ox, oy);
                graphic.DrawString(lines[i], f, b, r,sf);
                SizeF siz = graphic.MeasureString(lines[i], f);
                if (siz.Width > szerokosc) szerokosc = (int)siz.Width;
            }

            b.Dispose();
            pen.Dispose();
            f.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Box in unshifted screen pixels for the given zoom, one pixel larger than the drawn area
        /// each way; before any rysuj it is 1 by 1.
        /// </summary>
        public Rectangle getRectangle(int zoom)
        {
            int ox = 8/zoom;
            int oy = 19/zoom;

            int xmin;
            int ymin;
            xmin = (px / 8) * ox;
            ymin = (py / 19) * oy;


            Rectangle rect = new Rectangle(xmin, ymin, szerokosc+1, ilelinii * oy+1);
            return rect;
        }




        /// <summary>
        /// Snaps a screen position to the grid and drops any remainder: with zoom 1, x 13 gives px
        /// 8 and y 40 gives py 38. A zoom above 8 makes ox zero, and the division then throws.
        /// </summary>
        public void setPozycja(int x, int y, int zoom)
        {
            int ox = 8/zoom;
            int oy = 19/zoom;

            px = (x/ox)*8;
            py = (y/oy)*19;
        }






        /// <summary>
        /// Selects only when both the top-left corner and the last pixel of the measured text box
        /// lie inside rect. The -1 is needed because Rectangle.Contains excludes the right and
        /// bottom edges. A failed test leaves the selection as it was.
        /// </summary>
        public bool ZaznaczRect(Rectangle rect,int zoom)
        {
            int ox = 8/zoom;
            int oy = 19/zoom;

            int xa;
            int ya;
            xa = (px / 8) * ox;
            ya = (py / 19) * oy;


            if(!rect.Contains(xa,ya)) return (false);              //pierwszy pkt nie zawiera sie w prostokacie
            if(!rect.Contains(xa + szerokosc - 1, ya + ilelinii * oy - 1)) return (false); // lewy koniec nie zawiera sieyy w prostokacie
            selected = true;
            return (true);
        }



        /// <summary>
        /// Half-open hit test on the measured box: with zoom 1, px 16, py 38, width 50 and two
        /// lines, points with x in 16..65 and y in 38..75 hit.
        /// </summary>
        public bool CheckPoint(int xc, int yc, int zoom)
        {
            int ox = 8/zoom;
            int oy = 19/zoom;

            int xa;
            int ya;
            xa = (px / 8) * ox;
            ya = (py / 19) * oy;


            if ( xc < xa) return (false);
            if (xc >= xa + szerokosc) return (false);
            if (yc < ya) return (false);
            if (yc >= ya + ilelinii * oy) return (false);
            return true;
        }

        public bool isSelected()
        {
            return (selected);
        }




        public void select(bool sel)
        {
            if (sel)
            {
                selected = true;
            }
            else
            {
                selected = false;
            }
        }




        /// <summary>
        /// Limits are 4096 / zoom across and 2048 / zoom down, with zero included and the upper
        /// limit excluded; dx and dy are added to the stored grid values as given.
        /// </summary>
        public bool isMoveEnb(int dx, int dy, int zoom)
        {
            if (!((px + dx) < 4096 / zoom)) return false;
            if ((px + dx) < 0) return false;

            if (!((py + dy) < 2048 / zoom)) return false;
            if ((py + dy) < 0) return false;
            return true;
        }

        /// <summary>
        /// Screen deltas are converted to whole cells, truncating toward zero: with zoom 1, dxc 13
        /// moves px by 8, and dxc -5 leaves it unchanged.
        /// </summary>
        public void move(int dxc, int dyc, int zoom)
        {
            int ox = 8/zoom;
            int oy = 19/zoom;

            int x = dxc / ox * 8;
            int y = dyc / oy * 19;

            px += x;
            py += y;
        }

        public bool znajdz(string text2find, bool in_adnotation,bool whole_words)
        {
            // When in_adnotation is true, matching is a case-sensitive ordinal substring test.
            if(!in_adnotation) return false;
            return text.Contains(text2find); 
        }





    }

    /// <summary>
    /// Address entry shown in a list by ToString; czytaj and zapisz must keep the same binary field
    /// order.
    /// </summary>
    public class Tav_AdresClass
    {
        public String nazwa;
        public int indeks;
        public byte typ_adr;
        public bool staly;
        public bool automatyczny;
        public bool enb_auto;
        public String opis;

        public Tav_AdresClass()
        {
            nazwa = "";
            opis = "";
            // Defaults are type 0x80 and index -1, with automatic assignment on and allowed.
            typ_adr = 0x80;
            indeks = -1;
            staly = false;
            automatyczny = true;
            enb_auto = true;

        }
        public Tav_AdresClass(Tav_AdresClass a)
        {
            nazwa = a.nazwa;
            opis = a.opis;
            typ_adr = a.typ_adr;
            indeks = a.indeks;
            staly = a.staly;
            automatyczny = a.automatyczny;
            enb_auto = a.enb_auto;
        }


        public void czytaj(BinaryReader r, int wersja)
        {
            nazwa = Tav_tools.readString(r);
            typ_adr = r.ReadByte();
            indeks = r.ReadInt32();
            staly = r.ReadBoolean();
            automatyczny = r.ReadBoolean();
            enb_auto = r.ReadBoolean();
            opis = Tav_tools.readString(r);
        }

        public void zapisz(BinaryWriter w)
        {
            Tav_tools.writeString(w, nazwa);
            w.Write(typ_adr);
            w.Write(indeks);
            w.Write(staly);
            w.Write(automatyczny);
            w.Write(enb_auto);
            Tav_tools.writeString(w, opis);
        }



        /// <summary>
        /// In the label prefix, staly wins over automatyczny; otherwise the index is shown, one
        /// higher for types 0, 1, 3 and 4. For typ_adr 3, indeks 4 and nazwa X the result is
        /// (*zdef= 5 ) X.
        /// </summary>
        public override String ToString()
        {
            String s = "";
            if (staly)
            {
                s = s + "(*sys) ";
            }
            else
            {
                if (automatyczny)
                {
                    s = s + "(auto) ";
                }
                else
                {
                    String id = "";
                    try
                    {
                        int i = indeks;
                        if (typ_adr == 3 || typ_adr == 4 || typ_adr == 0 || typ_adr == 1)
                        {
                            i++;
                        }
                        id = i.ToString();
                    }
                    catch
                    {
                        ;
                    }
                    s = s + "(*zdef= " + id + " ) ";
                }
            }
            return (s + nazwa);
        }
    }
}
