/*
 * Describes one controller module: its name, position and type, its counts of binary and analog
 * inputs and outputs, an address and a list of Tav_Punkt signals. czytaj and zapisz share one
 * binary layout, in which the points follow the header fields and each point uses its own
 * Tav_Punkt format.
 */
using System;
using System.Collections;
using System.IO;

namespace Brivalin
{
	/// <summary>
	/// Zawiera opis modułu sterownika VVB - tj. liczba wejść, wyjść, adres etc
	/// </summary>
	public class Tav_SterModul
	{
        private int px;
        private int py;
		private int typ;
		private string nazwa;
        private int We_B;       // wejscia binarne lokalne
        private int We_A;       // wejscia analogowe
        private int Wy_B;       // wyjscia binarne
        private int Wy_A;       // wyjscia analogowe
        /// <summary>
        /// adr is held as a UInt32 but read and written as 16 bits, so a value above 65535 loses
        /// its upper bits on save.
        /// </summary>
        private UInt32 adr;
        private ArrayList lsyg;			// lista sygnalow, tak jak to jest na wejsciach modulu

		public Tav_SterModul()
		{
            lsyg = new ArrayList();

		}

		public void czytaj( BinaryReader r, int wersja )
		{
			nazwa = Tav_tools.readString( r );
            px = r.ReadUInt16();
            py = r.ReadUInt16();
            typ = r.ReadUInt16();
            // The counts are read in the order We_B, Wy_B, We_A, Wy_A, which differs from the
            // declaration order; zapisz writes them in the same order, and the two must stay in
            // step.
            We_B = r.ReadUInt16();
            Wy_B = r.ReadUInt16();
            We_A = r.ReadUInt16();
            Wy_A = r.ReadUInt16();
            adr = r.ReadUInt16();
            // The point count is 16 bits wide, and each point is parsed with the module's version
            // so that older point layouts are mapped as Tav_Punkt.czytaj does.
            int Ls = r.ReadUInt16();
            lsyg = new ArrayList();
            if( Ls == 0) return;
            for( int n=0; n < Ls; n++ ) {
                Tav_Punkt p = new Tav_Punkt();
                p.czytaj(r, wersja);
                lsyg.Add(p); 
            }
		}

		public void zapisz( BinaryWriter w )
		{
			Tav_tools.writeString( w, nazwa );
            w.Write((UInt16)px);
            w.Write((UInt16)py);
            w.Write((UInt16)typ);
            w.Write((UInt16)We_B);
            w.Write((UInt16)Wy_B);
            w.Write((UInt16)We_A);
            w.Write((UInt16)Wy_A);
            w.Write((UInt16)adr);
            w.Write((UInt16)lsyg.Count);
            foreach (Tav_Punkt p in lsyg ) {
                p.zapisz(w);
            }
		}

        /// <summary>
        /// Returns the list object itself rather than a copy, so changes the caller makes alter
        /// what zapisz writes.
        /// </summary>
        public ArrayList GetPunkty()
        {
            return lsyg;
        }

        /// <summary>
        /// Takes the point type from the first nonzero count, checked in the order binary inputs,
        /// binary outputs, analog inputs, analog outputs, giving 0, 1, 3 or 4; a module with no
        /// inputs or outputs gives 128.
        /// </summary>
        public int GetPktTyp()
        {
            if (We_B > 0)
            {
                return 0;
            }
            if( Wy_B > 0) {
                return 1;
            }
            if( We_A > 0) {
                return 3;
            }
            if( Wy_A > 0) {
                return 4;
            }
            return 128;
        }

	}
}
