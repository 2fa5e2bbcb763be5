using System.Collections;
using System.IO;
namespace DaldaVo
{
	//ograniczenie zakresu wartości argument wyliczeniowych do wartości WYSW_FORMAT
	internal enum WYSW_FORMAT:int
	{
		/// <summary>
		/// These values are saved in project files as Twysw.format, so existing numbers must not
		/// change.
		/// </summary>
		FX = 0, FX_X = 1, FX_XX = 2, FXX = 3, FXX_X = 4,FXX_XX= 5, FXXX =6,
		FXXX_X = 7, FXXX_XX = 8, FXXXX = 9, FXXXX_X = 10, FXXXXX = 11, F0X =12, F000X= 13
	};


	/// <summary>
	/// Definicja interfejsu wyrażającego linię aplikacji Obraz
	/// zawierajacej dane wyświetlane oraz funkcje wykonywane przez system
	/// </summary>
	internal interface LiniaInterface
	{
		int NumerLinii 
		{
			get;set;	
		}
		bool widoczna 
		{
			get;set;	
		}
		//szerokość punktu w znakach
		int  pktWid 
		{
			get;set;	
		}
		ArrayList GetObjList();
		void DodajObiekt(Tobj obiekt);
		void zapisz(System.IO.BinaryWriter w);
		/// <summary>
		/// czytaj receives the file version so that fields added later can be skipped in older
		/// files.
		/// </summary>
		void czytaj(System.IO.BinaryReader r, int wersja);
	}
	internal enum OBR_PARAM
	{
		/// <summary>
		/// Values used as line-related limits, 96 and 7.
		/// </summary>
		ILE_LINII=96, NAGLOWEK_LINII =7
	}
}
