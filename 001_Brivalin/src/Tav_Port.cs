/*
 * Represents one connection port of a drawn block: its grid position, type and name, with binary
 * and XML serialization, drawing and hit testing. A port whose px is 0 is an input on the block's
 * left edge, and any other px places an output px*8 pixels to the right. The port's row sits (2 +
 * py) * 19 pixels below the block's top, so rysuj at zoom 1, isConnection and getConnectionPoint
 * all agree on the same point. czytaj reads the fields in the order zapisz writes them, so the two
 * must change together.
 */
using System;

using System.Xml;
using System.Windows.Forms;

using System.Drawing;

namespace Brivalin
{
    class Tav_Port
    {
        public int px;      //wspolrzedna x portu (0 to port IN)
        public int py;      //wspolrzedna y portu
        public int typ;      //0-bool
        public String pn;   //port nazwa
        /// <summary>
        /// Copies all four fields from p, which must not be null.
        /// </summary>
        public Tav_Port(Tav_Port p)
        {
            px = p.px;
            py = p.py;
            typ = p.typ;
            pn = p.pn;
        }
        /// <summary>
        /// Marks every number unset with -1 and the name empty, so isInput is false until px is set
        /// to 0.
        /// </summary>
        public Tav_Port()
        {
            px = -1;
            py = -1;
            typ = -1;
            pn = "";
        }
        /// <summary>
        /// Reads name, x, y and type in exactly the order zapisz writes them; the numbers arrive as
        /// unsigned 16-bit values, so they are always in 0..65535.
        /// </summary>
        public void czytaj(System.IO.BinaryReader r, int wersja)
        {
            pn = Tav_tools.readString(r);    //port nazwa
            px = r.ReadUInt16();    //wspolrzedna x portu
            py = r.ReadUInt16();    //wspolrzedna y portu
            typ = r.ReadUInt16();    //0-bool

            
        }
        public void zapisz(System.IO.BinaryWriter w)
        {
            Tav_tools.writeString(w, pn);  //port nazwa
            // Each number is stored in two bytes, so only values in 0..65535 read back unchanged.
            w.Write((UInt16)px);   //wspolrzedna x portu
            w.Write((UInt16)py);   //wspolrzedna y portu
            w.Write((UInt16)typ);   //0-bool

            
            
        }
        public void exportXml(XmlWriter writer)
        {
            writer.WriteStartElement("port");             //<port>
            writer.WriteAttributeString("nazwa", pn);     //<port nazwa="pn" 
            writer.WriteAttributeString("px", px.ToString());     //<port nazwa="pn" px="px" 
            writer.WriteAttributeString("py", py.ToString());     //<port nazwa="pn" px="px" py="py" 
            writer.WriteAttributeString("typ", typ.ToString());   //<port nazwa="pn" px="px" py="py" typ="typ"

            writer.WriteEndElement();                           //</port>
        }
        /// <summary>
        /// Expects the reader to sit just before a port element, since it first advances one node;
        /// returns false unless that node is an element with exactly the four attributes exportXml
        /// writes. Fields assigned before a failing check keep their new values, and a non-numeric
        /// px, py or typ makes Convert.ToInt32 throw FormatException rather than return false.
        /// </summary>
        public bool importXml(XmlReader reader)
        {
            reader.Read();
            if (reader.NodeType != XmlNodeType.Element)
                return false;
            int cnt = reader.AttributeCount;
            if (cnt != 4)
                return false;
            if (!reader.MoveToAttribute("nazwa"))
                return false;
            if (!reader.ReadAttributeValue())
                return false;
            pn = reader.Value;
            if (!reader.MoveToAttribute("px"))
                return false;
            if (!reader.ReadAttributeValue())
                return false;
            String s = reader.Value;
            px = System.Convert.ToInt32(s);
            if (!reader.MoveToAttribute("py"))
                return false;
            if (!reader.ReadAttributeValue())
                return false;
            s = reader.Value;
            py = System.Convert.ToInt32(s);
            if (!reader.MoveToAttribute("typ"))
                return false;
            if (!reader.ReadAttributeValue())
                return false;
            s = reader.Value;
            typ = System.Convert.ToInt32(s);
            return true;
        }
        public void rysuj(ref Graphics graphic,Color kolor, int x, int y, int zoom)
        {
            // Pixel steps shrink by integer division: at zoom 1 a column is 8 and a row 19 pixels,
            // at zoom 2 they become 4 and 9, and zoom 0 throws DivideByZeroException.
            int za = 8 / zoom;
            int zb = 19/zoom;

            Pen pen = new Pen(kolor);
            Font czc = new Font("Arial", 10 / zoom, GraphicsUnit.Pixel);
            Rectangle rect;
            int ox;
            int oy;
            Brush bp =new SolidBrush(kolor);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            // An input draws a short stub out of the block's left edge with its name left-aligned
            // after it; an output draws the stub ending at column px and right-aligns its name in
            // a box that ends a few pixels before the stub.
            if (px == 0)  //jezeli jest to port wejsciowy
            {
                graphic.DrawLine(pen, x,y + (2 + py) * zb, x + 4 / zoom, y + (2 + py) * zb);
                ox = x + 3/zoom;   
                oy = y + (2 + py) * zb;
                format.Alignment = StringAlignment.Near;
                rect = new Rectangle(ox+2/zoom,  oy - 8/zoom, 4 * za, zb);
            }
            else
            {
                graphic.DrawLine(pen, x + (px)*za -4/zoom, y + (2 + py) * zb, x + (px) * za, y + (2 + py) * zb);
                ox = x + (px)*za;   
                oy = y + (2 + py) * zb;
                format.Alignment = StringAlignment.Far;
                rect = new Rectangle(ox-35/zoom, oy - 8/zoom, 4 * za, zb);
            }

            graphic.DrawString(pn, czc, bp, new RectangleF(rect.X, rect.Y, rect.Width, rect.Height), format);
            bp.Dispose();
            pen.Dispose();
            czc.Dispose();
            format.Dispose();
        }
        /// <summary>
        /// Hit test in unscaled coordinates: true only when (x, y) equals the point
        /// getConnectionPoint returns for a block at (bx, by).
        /// </summary>
        public bool isConnection(int bx, int by, int x, int y)
        {
            if (px == 0)           //jezeli jest to port wejsciowy
            {
                if (bx == x && by + (2 + py) * 19 == y)         //jezeli laczenie z tym portem
                {
                    return true;
                }
                else return false;
            }
            else
            {
                if (x == bx + px*8 && y == by + (2 + py) * 19)    //jezeli laczenie z tym portem
                {
                    return true;
                }
                else return false;
            }
        }
        /// <summary>
        /// Example: a block at (100, 50) with an output port px=10, py=1 gives X = 100 + 10*8 = 180
        /// and Y = 50 + 3*19 = 107; an input port on the same row gives (100, 107).
        /// </summary>
        public Point getConnectionPoint(int bx, int by)
        {
            Point p = new Point();

            p.Y = by + (2 + py) * 19;
          
            if (px == 0)    //port wejsciowy celu
            {
                p.X=bx;
                
            }
            else
            { //port wyjsciowy, zrodla
                p.X=bx + px*8;
               
            }
            return p;
        }
        public bool isInput()
        {
            if (px == 0) return true;
            return false;
        }




    }



}
