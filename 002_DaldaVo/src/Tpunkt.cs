using System.IO;

namespace DaldaVo
{
	/// Klasa przechowujaca współrzędne pojedyńczego punktu danych
	public class Tpunkt
	{
		public Tpunkt()
		{
			// Each instance gets its own copy of these labels; typ is used as an index into this
			// array, so it has to stay in 0..3.
			formaty = new string[4];
			
			formaty[0]="Wejścia bitowe";
			formaty[1]="Flagi";
			formaty[2]="Wejścia analogowe";
			formaty[3]="Rejestry";
		}

		/// <summary>
		/// Combo boxes show their items through ToString, so the dialogs display the point name.
		/// </summary>
		public override string ToString(){ return Nazwa; }

		/// nazwa nadawana przez użytkownika
		public string Nazwa;   
		/// adres w oryginalnym sterowniku klasy Draviza
		public int adres;      
		/// typ punktu jedna z pozycji z listy DATA_TYPE
		public int typ;        
		/// okres pracy w sterowniku (co ile przebiegów)   
		public int cykl;       
		/// opis punktu   
		public string opis;  
		/// identyfikator punktu      
		public int ID;
		/// numer sterownika do którego należy punkt
		public int Nrster;    // numer sterownika do ktorego nalezy punkt

		/// <summary>
		/// These four fields are not written by zapisz and not read by czytaj, so they are lost on
		/// save and load.
		/// </summary>
		public int max;        
		public int min;        
		public int kanal;      
		public int block;   

		/// formaty zapisu jako tablica stringów
		public string[] formaty;

		/// <summary>
		/// The field order here is the per-point file layout and must match czytaj.
		/// </summary>
		public void zapisz(BinaryWriter w)
		{			
			//--- zapis danych przez moduł
			w.Write(Nazwa);
			w.Write(adres);
			w.Write(typ);
			w.Write(cykl);
			w.Write(opis);
			w.Write(ID);
			w.Write(Nrster);
		}
	
		public void czytaj(BinaryReader r)
		{
			//--- odczyt danych przez moduł
			Nazwa = r.ReadString();
			adres = r.ReadInt32();
			typ = r.ReadInt32();
			cykl = r.ReadInt32();
			opis = r.ReadString();
			ID = r.ReadInt32();
			Nrster = r.ReadInt32();
	
		}
	};
    
    /// Klasa przechowująca numer sterownika i jego nazwę
	public class TsterClass
	{
		public TsterClass(){;}
        /// <summary>
        /// ToString gives the controller name, which FormPunkt uses to display and match its combo
        /// items by text.
        /// </summary>
        public override string ToString() { return nazwaSterownika; }

		/// nazwa sterownika dla użytkownika
		public string nazwaSterownika;
		/// numer sterownika do przesyłania informacji
		public int nrSterownika;		
	};
	
}// END OF NAMESPACE
