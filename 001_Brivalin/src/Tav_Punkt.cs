/*
 * Models a labelled point on a grid. Its stored coordinates px and py are in units of 8
 * horizontally and 19 vertically, and are converted to and from screen pixels for a zoom by
 * integer division of those steps. The point can be read and written in a versioned binary format
 * or as an XML element, drawn with a short tick marking its port, hit-tested, selected and moved.
 * kod picks the port side: nonzero means left, zero means right, and rysuj, isConnection,
 * CheckPoint and getPortPoint share that rule and the label width of name length plus two, at
 * least ten columns.
 */
using System.Drawing;
using System.Xml;
using System.IO;
using System;
using System.Windows.Forms;

namespace Brivalin
{
    public class Tav_Punkt : Tav_Element
    {
        private int px;		// pozycja na siatce
        private int py;
        /// <summary>
        /// typ works in pairs 7/6 and 5/4; obroc and the legacy mapping in czytaj pair typ 7 and 5
        /// with kod 0, and 6 and 4 with kod 1.
        /// </summary>
        private int typ;
        private string text;
        private int kod;
        public sadr adr;
        private string opis;
        private bool AutoAdres;
        private bool selected;

        public Tav_Punkt()
        {
            text = "";
            px = 0;
            py = 0;
            typ = 7;
            kod = 0;
            selected = false;
            opis = "";
            AutoAdres = false;
            adr = new sadr();
        }

        /// <summary>
        /// Copies the fields one by one; adr is taken by plain assignment instead of being built
        /// anew with new sadr() as in the default constructor.
        /// </summary>
        public Tav_Punkt(Tav_Punkt punkt)
        {
            px = punkt.px;
            py = punkt.py;
            typ = punkt.typ;
            text = punkt.text;
            kod = punkt.kod;
            adr = punkt.adr;
            opis = punkt.opis;
            AutoAdres = punkt.AutoAdres;
            selected = punkt.selected;
        }

        public void setOpis( string o )
        {
            opis = o;
        }

        public string getOpis()
        {
            return opis;
        }

        public int GetTyp()
        {
            return typ;
        }

        public void SetTyp( int t )
        {
            typ = t;
        }

        public int GetKod( )
        {
            return kod;
        }

        public void SetKod( int k )
        {
            kod = k;
        }

        public string GetNazwa()
        {
            return text;
        }

        public void SetNazwa( string n )
        {
            text = n;
        }

        /// <summary>
        /// Flips the port side within each pair, 7 to 6 and back, 5 to 4 and back, setting kod to
        /// match; any other typ is left as it is, together with its kod.
        /// </summary>
        public void obroc( )
        {
            if( typ == 7) {
                typ = 6;
                kod = 1;
            }
            else if( typ == 6) {
                typ = 7;
                kod = 0;
            }
            else if( typ == 5) {
                typ = 4;
                kod = 1;
            }
            else if( typ == 4) {
                typ = 5;
                kod = 0;
            }
        }

        public void czytaj(BinaryReader r, int wersja )
        {
            text = Tav_tools.readString(r);
            px = r.ReadUInt16();
            py = r.ReadUInt16();
            typ = r.ReadUInt16();
            kod = r.ReadUInt16();
            // Legacy types 11 and 10 are mapped by kod onto 7/6 and 5/4, so the rest of the class
            // only sees the newer values; for example typ 11 with kod 1 becomes 6.
            if( typ == 11 ) {
                if( kod == 0) {
				    typ = 7;
                }
                else {
   				    typ = 6;
                }
            }
            if( typ == 10 ) {
                if( kod == 0) {
				    typ = 5;
                }
                else {
   				    typ = 4;
                }
            }

            // adr is reset before reading, so version-0 data still ends up with a fresh default
            // address; the description is read only above version 101 and otherwise keeps its
            // previous value.
            adr = new sadr();
            if( wersja > 0) {
                adr.czytaj(r, wersja);
            }
            
            if( wersja > 101) {
                opis = Tav_tools.readString(r);
            }
        }

        /// <summary>
        /// Always writes the newest layout, address and description included, so data read at an
        /// old version is written back in full; the UInt16 casts cut each coordinate and code to 16
        /// bits.
        /// </summary>
        public void zapisz(BinaryWriter w)
        {
            Tav_tools.writeString(w, text);
            w.Write((UInt16)px);
            w.Write((UInt16)py);
            w.Write((UInt16)typ);
            w.Write((UInt16)kod);
            adr.zapisz(w);
            Tav_tools.writeString(w, opis);
        }

        /// <summary>
        /// adr is not part of the XML form, so an import leaves the address of the importing object
        /// unchanged.
        /// </summary>
        public void exportXml(XmlWriter writer)
        {
            writer.WriteStartElement("punkt");
            writer.WriteAttributeString("nazwa", text);
            writer.WriteAttributeString("px", px.ToString());
            writer.WriteAttributeString("py", py.ToString());
            writer.WriteAttributeString("typ", typ.ToString());
            writer.WriteAttributeString("kod", kod.ToString());
            writer.WriteAttributeString("opis", opis);
            writer.WriteEndElement();
        }

        public bool importXml(XmlReader reader)
        {

            // Requires exactly the six attributes that exportXml writes, so an extra or missing
            // one makes the import fail. Fields read before a later failure keep their new values,
            // and a non-numeric px, py, typ or kod makes Convert.ToInt32 throw instead of
            // returning false.
            int c = reader.AttributeCount;
            if (c != 6)
            {
                return false;
            }

            if (!reader.MoveToAttribute("nazwa"))
            {
                return false;
            }

            if (!reader.ReadAttributeValue())
            {
                return false;
            }

            text = reader.Value;

            if (!reader.MoveToAttribute("px"))
            {
                return false;
            }

            if (!reader.ReadAttributeValue())
            {
                return false;
            }

            var attrVal = reader.Value;
            px = Convert.ToInt32(attrVal);

            if (!reader.MoveToAttribute("py"))
            {
                return false;
            }

            if (!reader.ReadAttributeValue())
            {
                return false;
            }

            attrVal = reader.Value;
            py = Convert.ToInt32(attrVal);

            if (!reader.MoveToAttribute("typ"))
            {
                return false;
            }

            if (!reader.ReadAttributeValue())
            {
                return false;
            }

            attrVal = reader.Value;
            typ = Convert.ToInt32(attrVal);

            if (!reader.MoveToAttribute("kod"))
            {
                return false;
            }

            if (!reader.ReadAttributeValue())
            {
                return false;
            }

            attrVal = reader.Value;
            kod = Convert.ToInt32(attrVal);

            if (!reader.MoveToAttribute("opis"))
            {
                return false;
            }

            if (!reader.ReadAttributeValue())
            {
                return false;
            }

            opis = reader.Value;

            return true;
        }

        public override void rysuj(ref Graphics graphic, Color kolor, int bazaX, int bazaY, int zoom )
        {
            // Grid steps in pixels at this zoom use integer division, so zoom 2 gives 4 and 9.
            // Next, px/8 and py/19 turn stored units back into columns and rows, and bazaX and
            // bazaY shift them by the view origin.
            int siatkaX = 8/zoom;	// rozstaw punktów siatki
            int siatkaY = 19/zoom;	// rozstaw punktów siatki
			Pen pen = new Pen( kolor);
    		Font font = new Font("Arial", 10/zoom, GraphicsUnit.Pixel);
			Rectangle rect;
			int tx, ty;
            int x = (px/8) * siatkaX - bazaX;
            int y = (py/19) * siatkaY - bazaY;
			// Label width in grid columns: "AB" gives 4, which is raised to the minimum 10, so the
			// label is 80 pixels wide at zoom 1.
			int dt = text.Length+2;
			if( dt < 10) dt = 10;

			Brush brush = new SolidBrush( kolor);
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;

            // The label row is two grid rows below py. With a nonzero kod the tick is drawn at the
            // left edge and the text is left-aligned after it; otherwise the tick ends at the
            // right edge dt columns away and the text is right-aligned against it.
            if (kod != 0)
            {
                graphic.DrawLine( pen, x, y + 2*siatkaY, x+4/zoom, y + 2*siatkaY );
				tx = x + 5/zoom;
				ty = y + 2*siatkaY;
				format.Alignment = StringAlignment.Near;
                rect = new Rectangle(tx, ty - 10/zoom, dt*siatkaX, siatkaY);
			}

			else {
				graphic.DrawLine( pen, x + dt*siatkaX - 4/zoom, y + 2*siatkaY, x + dt*siatkaX,  y + 2*siatkaY );
				tx = x + dt*siatkaX-2/zoom;
				ty = y + 2*siatkaY;
				format.Alignment = StringAlignment.Far;
                rect = new Rectangle(tx - dt * siatkaX-2/zoom, ty - 10/zoom, dt*siatkaX, siatkaY);
			}

			graphic.DrawString( text, font, brush, new System.Drawing.RectangleF(rect.X, rect.Y, rect.Width, rect.Height), format);
			brush.Dispose();
			pen.Dispose();
			font.Dispose();
        }

		/// <summary>
		/// Gives the same box rysuj draws, but without the bazaX/bazaY offset and one pixel wider
		/// and taller.
		/// </summary>
		public Rectangle getRectangle(int zoom)
		{
			int siatkaX = 8/zoom;	// rozstaw punktów siatki
			int siatkaY = 19/zoom;	// rozstaw punktów siatki
			int tx = (px/8) * siatkaX;
            int ty = (py / 19 + 2) * siatkaY - 10/zoom ;
			int dt = text.Length+2;
			if( dt < 10) dt = 10;
			return new Rectangle( tx, ty, dt*siatkaX + 1, siatkaY + 1 );
		}

		/// <summary>
		/// Snaps screen coordinates down to the grid and stores them in units; at zoom 1, x = 21
		/// gives 21/8 = 2 columns, so px = 16.
		/// </summary>
		public void setPozycja( int x, int y, int zoom  )
		{
			int siatkaX = 8/zoom;	// rozstaw punktów siatki
			int siatkaY = 19/zoom;	// rozstaw punktów siatki
            px = (x / siatkaX * 8);
            py = (y / siatkaY * 19);
		}

		/// <summary>
		/// Snaps the screen point the same way and compares it with the port in stored units. The
		/// port is two rows (38) below py, at px for a nonzero kod or at px + dt*8 otherwise.
		/// </summary>
		public bool isConnection( int xc, int yc, int zoom )
		{
            int siatkaX = 8 / zoom;	// rozstaw punktów siatki
			int siatkaY = 19/zoom;	// rozstaw punktów siatki
			int x = (xc / siatkaX) * 8;
            int y = (yc / siatkaY) * 19;

			if (kod != 0) {
				if( px == x && y == py + 38 ) return true; else return false;
			}
			else {
                int dt = text.Length + 2;
                if (dt < 10) dt = 10;
			    if( x == px + dt*8 && y == py + 38 ) return true; else return false;
			}
		}

		/// <summary>
		/// Succeeds only when both the top-left and the bottom-right corner of the label lie inside
		/// rect; it sets selected on success but never clears it on failure.
		/// </summary>
		public bool ZaznaczRect( Rectangle rect, int zoom )
		{
			int siatkaX = 8/zoom;	// rozstaw punktów siatki
			int siatkaY = 19/zoom;	// rozstaw punktów siatki
			int x = (px/8) * siatkaX;
            int y = (py / 19 + 2) * siatkaY;
			int dt = text.Length+2;
			if( dt < 10) dt = 10;

			if( !rect.Contains( x + dt*siatkaX, y + 9/zoom )) return false;
			if( !rect.Contains( x, y - 10/zoom )) return false;
			
			selected = true;
			return true;
		}

		/// <summary>
		/// Hit-tests the label in stored units: x must fall within the dt columns, and y from 10
		/// above to 9 below the label row. When py is a multiple of 19, as setPozycja and move keep
		/// it, only a snapped y equal to py1 passes.
		/// </summary>
		public bool CheckPoint( int xc, int yc, int zoom )
		{
			int siatkaX = 8/zoom;	// rozstaw punktów siatki
			int siatkaY = 19/zoom;	// rozstaw punktów siatki
			int x = (xc / siatkaX) * 8;
			int y = (yc/siatkaY) * 19;
			int dt = text.Length+2;
			if( dt < 10) dt = 10;
			int py1 = py + 2*19;
		
			if( x >= px && x < px + dt*8 + 1) {
				if( y >= py1 - 10 &&  y < py1 + 9)
					return true;
			}

            return false;
		}

		public bool isSelected()
		{
			return selected;
		}

		public void select( bool sel )
		{
			if( sel) {
				selected = true;
			}
			
			else {
				selected = false;
			}
		}

		/// <summary>
		/// Bounds are in stored units, with zoom dividing the upper limits; at zoom 1, px must stay
		/// in [8, 4096) and py in [0, 2048). dx and dy are compared as given, not snapped to the
		/// grid as in move.
		/// </summary>
		public bool isMoveEnb(int dx, int dy, int zoom)
		{
            if (px + dx >= 4096/zoom) return false;
			if( px + dx < 8 ) return false;
            if (py + dy >= 2048/zoom) return false;
			if( py + dy < 0 ) return false;
			return true;
		}
		
		/// <summary>
		/// Screen deltas are cut to whole grid steps toward zero: at zoom 1, dxc = -5 gives -5/8 =
		/// 0, so a drag that small does not move the point.
		/// </summary>
		public void move( int dxc, int dyc, int zoom )
		{
			int siatkaX = 8/zoom;	// rozstaw punktów siatki
			int siatkaY = 19/zoom;	// rozstaw punktów siatki
            int dx = (dxc / siatkaX) * 8;
			int dy = (dyc/siatkaY) * 19;
		
			px += dx;
            py += dy;
		}

		/// <summary>
		/// The port is found in stored units first and then turned into pixels for the zoom,
		/// without the base offset; for example, kod 0 with an empty name gives p.X = px + 80
		/// before scaling.
		/// </summary>
		public Point getPortPoint(int zoom)
		{
			Point p = new Point();

			p.Y = py + 2*19;
			int dt;
			
			if( kod != 0) {
				p.X = px;
			}
			else {
				dt = text.Length + 2;
				if( dt < 10) dt = 10;
				p.X = px + dt*8;
			}
            int siatkaX = 8 / zoom;	// rozstaw punktów siatki
			int siatkaY = 19/zoom;	// rozstaw punktów siatki
			p.X = (p.X / 8) * siatkaX;
			p.Y = (p.Y / 19) * siatkaY;
			return p;
		}

        /// <summary>
        /// The name must match exactly; the description is searched only when in_adnotation is set,
        /// and then matches on a case-sensitive substring.
        /// </summary>
        public bool znajdz( string text2find, bool in_adnotation, bool whole_words )
        {
            if( text2find == text ) {
                return true;
            }
            if( in_adnotation ) {
                if( opis.Contains(text2find )) {
                    return true;
                }
            }

            return false;
        }
	}
}
