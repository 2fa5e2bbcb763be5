/*
 * Holds one program's pages as Tav_Strona objects in an ArrayList, loaded and saved together with
 * the program name in the same binary stream as the pages. czytaj numbers pages from a counter
 * shared across calls, and moveStrUp and moveStrDown reorder pages found by that number. getStrony
 * and getListaStron both return the live list, so changes made through either show up in zapisz.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Collections;

namespace Brivalin
{
    class Tav_Prog
    {
        private ArrayList tstr;
        /// <summary>
        /// Page count as read by czytaj; zapisz writes tstr.Count instead of this value.
        /// </summary>
        private int lstr;
        public String nazwa;
        public int nr_prog;
        public Tav_Prog()
        {
            tstr = new ArrayList();
            lstr = 0;
            
        }
        public ArrayList getStrony()
        {
            return tstr;
        }
        /// <summary>
        /// last_str is passed by ref so page numbers keep rising across calls for several programs:
        /// starting at 0, programs with 3 and 2 pages get numbers 0-2 and 3-4 and leave last_str at
        /// 5. Pages are appended, so a reused instance keeps its earlier pages.
        /// </summary>
        public void czytaj(System.IO.BinaryReader r, int wersja,ref int last_str)
        {
            nazwa = Tav_tools.readString(r);
            lstr = r.ReadUInt16();

            for (int i = 0; i < lstr; i++)
            {
                Tav_Strona s=new Tav_Strona();
                s.nr_str = last_str;
                last_str++;
                s.czytaj(r, wersja);
                // Assigned after s.czytaj, so this value replaces any program name the page read.
                s.nazwaProgramu = nazwa;
                tstr.Add(s);
            }
        }
        public void zapisz(System.IO.BinaryWriter w)
        {
            Tav_tools.writeString(w, nazwa);
            w.Write((UInt16)tstr.Count);
            foreach (Tav_Strona s in tstr)
            {
                s.zapisz(w);

            }

        }
        public ArrayList getListaStron()
        {
            return tstr;
        }
        /// <summary>
        /// Returns false when no page has strID or it is already first. Example: [A, B, C] with B's
        /// number becomes [B', A, C], where B' is a new Tav_Strona built from B, so references to
        /// the old B no longer point into the list.
        /// </summary>
        public bool moveStrUp(int strID)
        {
            for (int i = 0; i < tstr.Count; i++)
            {
                Tav_Strona s=(Tav_Strona) tstr[i];
                if (s.nr_str == strID)
                {
                    if (i > 0)
                    {
                        Tav_Strona t = new Tav_Strona(s);
                        tstr.Remove(s);
                        tstr.Insert(i - 1, t);
                        return true;
                    }
                    else return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Same as moveStrUp but one place later; false when no page has strID or it is already
        /// last.
        /// </summary>
        public bool moveStrDown(int strID)
        {
            for (int i = 0; i < tstr.Count; i++)
            {
                Tav_Strona s = (Tav_Strona)tstr[i];
                if (s.nr_str == strID)
                {
                    if (i < (tstr.Count-1))
                    {
                        Tav_Strona t = new Tav_Strona(s);
                        tstr.Remove(s);
                        tstr.Insert(i + 1, t);
                        return true;
                    }
                    else return false;
                }
            }
            return false;
        }


    }
}
