/*
 * Describes one module by a label, an id and a zero-based position, and reads and writes those
 * three fields in the same order.
 */
using System;
using System.IO;

namespace Brivalin
{
    public class ModulClass
    {
        public string oznaczenie;
        public Int32 id;
        public Int32 pozycja;

        /// <summary>
        /// The position is shown counted from 1: pozycja 0, label IO and id 7 give "1.IO [7]".
        /// </summary>
        public override string ToString()
        {
            int poz = pozycja + 1;
            return poz.ToString() + "." + oznaczenie + " [" + id.ToString() + "]";
        }

        public void czytaj(BinaryReader r, int wersja)
        {
            oznaczenie = r.ReadString();
            id = r.ReadInt32();
            pozycja = r.ReadInt32();
        }

        public void zapisz(BinaryWriter w)
        {
            w.Write(oznaczenie);
            w.Write(id);
            w.Write(pozycja);
        }


       
    }
}
