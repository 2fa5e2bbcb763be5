/*
 * Defines the object kind codes and two drawable objects, a value display (Twysw) and a single
 * character (Tznak); each sets its kod in its constructor and writes its fields to a binary stream
 * in the same order it reads them back. Twysw also turns a numeric format into placeholder text
 * and a width, and reports whether it refers to a given point ID.
 */
using System;
using System.IO;
namespace DaldaVo
{
	//ograniczenie zakresu wartości argument wyliczeniowych do wartości OBJ_KOD
	public enum OBJ_KOD:int
	{
		WYSW_KOD= 1, LISTA_KOD= 2, MENU_KOD = 3, ZNAK_KOD =4
	};
	
	/// <summary>
	/// Opis podstawowych objektów używanych w programie
	/// </summary>
	
	[Serializable]
	public class Twysw:Tobj 
	{
		public int format;
		public int punktID;
		public string tekst;

		public bool inputEnb;
		public Twysw()
		{
			this.kod =(int) OBJ_KOD.WYSW_KOD;
		}
		/// <summary>
		/// Stores the format and sets tekst to an X per digit and rozmiar to the full character
		/// count, dot included, so FXX_X (4) gives "XX.X" with rozmiar 4; a value outside the
		/// listed formats changes only format.
		/// </summary>
		public void SetFormat(int f)
		{
			this.format = f;
			switch( f)
			{
				case ((int)WYSW_FORMAT.FX):
					this.tekst = "X";
					this.rozmiar =1;
					break;
				case ((int)WYSW_FORMAT.FX_X):
					this.tekst = "X.X";
					this.rozmiar =3;
					break;
				case ((int)WYSW_FORMAT.FX_XX):
					this.tekst = "X.XX";
					this.rozmiar =4;
					break;
				case ((int)WYSW_FORMAT.FXX):
					this.tekst = "XX"; 
					this.rozmiar =2;
					break;
				case ((int)WYSW_FORMAT.FXX_X):
					this.tekst = "XX.X";
					this.rozmiar =4;
					break;
				case ((int)WYSW_FORMAT.FXX_XX):
					this.tekst = "XX.XX";
					this.rozmiar =5;
					break;
				case ((int)WYSW_FORMAT.FXXX):
					this.tekst = "XXX";
					this.rozmiar =3;
					break;
				case ((int)WYSW_FORMAT.FXXX_X):
					this.tekst = "XXX.X"; 
					this.rozmiar =5;
					break;
				case ((int)WYSW_FORMAT.FXXX_XX):
					this.tekst = "XXX.XX";
					this.rozmiar =6;
					break;
				case ((int)WYSW_FORMAT.FXXXX):
					this.tekst = "XXXX";
					this.rozmiar =4;
					break;
				case ((int)WYSW_FORMAT.FXXXX_X):
					this.tekst = "XXXX.X" ;
					this.rozmiar =6;
					break;
				case ((int)WYSW_FORMAT.FXXXXX):
					this.tekst = "XXXXX";
					this.rozmiar =5;
					break;
				case ((int)WYSW_FORMAT.F0X):
					this.tekst = "0X";
					this.rozmiar =2;
					break;
				case ((int)WYSW_FORMAT.F000X):
					this.tekst = "000X";
					this.rozmiar =4;
					break;
			}
		}
		public override void czytaj(System.IO.BinaryReader r)
		{
			this.x= r.ReadInt32();
			this.y= r.ReadInt32();
			this.rozmiar= r.ReadInt32();
			this.tekst = r.ReadString();
			this.punktID = r.ReadInt32();
			this.format = r.ReadInt32();
			// The input flag is read only when wersja is 7 or more; older streams leave inputEnb
			// at its current value.
			if(wersja>=7)this.inputEnb = r.ReadBoolean();
		}

		/// <summary>
		/// Writes the fields in the order czytaj reads them, with inputEnb always written last.
		/// </summary>
		public override void zapisz(System.IO.BinaryWriter w)
		{
			w.Write(this.x);
			w.Write(this.y);
			w.Write(this.rozmiar);
			w.Write(this.tekst);  
			w.Write( this.punktID );
			w.Write(this.format);
			w.Write(this.inputEnb);
		}
		/// <summary>
		/// Metoda sprawdza czy objekt używa punktu z argumentem id
		/// </summary>
		public override bool PktInUse(int id)
		{
			// True only when this display is bound to the point with the given ID.
			if (this.punktID == id) return true;
			return false;
		}

	}
	//*******************************************************************************
	public class Tznak:Tobj 
	{
		public int nrz;
		/// <summary>
		/// A character always takes one cell, so rozmiar is fixed at 1.
		/// </summary>
		public Tznak()
		{
			this.nrz = 0;
			this.kod = (int)OBJ_KOD.ZNAK_KOD;
			this.rozmiar = 1;
		}
		public override void czytaj(System.IO.BinaryReader r)
		{
			this.x= r.ReadInt32();
			this.y= r.ReadInt32();
			this.nrz = r.ReadInt32();
			// rozmiar is not stored in the stream, so it is restored to 1 after loading.
			this.rozmiar= 1;
		}

		/// <summary>
		/// Only position and character number are written, matching czytaj.
		/// </summary>
		public override void zapisz(System.IO.BinaryWriter w)
		{
			w.Write(this.x);
			w.Write(this.y);
			w.Write(this.nrz);
		}
	}
}
