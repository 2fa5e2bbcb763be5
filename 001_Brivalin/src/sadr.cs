/*
 * Holds an address as a type byte and a 16-bit server value, read and written as three bytes with
 * the type first.
 */
using System;
using System.IO;

namespace Brivalin
{
    public class sadr
    {
        public byte typ; /* typ adresu 0 - wy, 1 - we, 2- znaczniki, 3 - rejestry, 4 - multi,5-long*/
        public UInt16 war; /* adres na serweze */

        public sadr()
        {
            typ = 0x80;
            war = 0;
        }

       public sadr(sadr adr)
        {
            typ = adr.typ;
            war = adr.war;
        }




        /// <summary>
        /// Field order must match zapisz.
        /// </summary>
        public void czytaj(BinaryReader r, int wersja)
        {
            typ = r.ReadByte();
            war = r.ReadUInt16();
        }

        public void zapisz(BinaryWriter w)
        {
            w.Write(typ);
            w.Write(war);
        }

    }
}
