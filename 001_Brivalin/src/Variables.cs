/*
 * Declares enumerations used elsewhere; a few set explicit starting values that fix their
 * underlying numbers.
 */
namespace Brivalin;
internal enum rodzaj_komunikatu {
	ZLE_WSKAZANIE, EDYCJA_BIBLIOTEKI, EDYCJA_BLOK, BLOK_PRZES, BLOK_CIAG, BLOK_ROZSZ,
	BLOK_KOMPR, PUNKT_KAS, PUNKT_PRZES, PUNKT_CIAG, DRUT_KAS, DRUT_PRZES, DRUT_CIAG,
	PUNKT_ZMN
} //rodzaj_komunikatu;

internal enum rodzaj_obsl { FMMAIN, FMBLOK, FMDRUT, FMPUNKT, FMPORT } //rodzaj_obsl;

internal enum kod_sygnalu { KODWE, KODWY } //kod_sygnalu;

/// <summary>
/// Starts at 1, so OODATACZAS is 4 and no member is 0.
/// </summary>
internal enum rodzaj_obiektu_terminala { OOWYSW = 1, OOLISTA, OOMENU, OODATACZAS } //rodzaj_obiektu_terminala;

internal enum EBLOK_TYPE { BLOKEXT, BLOKNOEXT };

internal enum EMODE { MDDRUT=1, MDLISTA, MDKURSOR, MDDMOVE, MDBLOKM, MDBLOKD };

internal enum EPORT_TYP { PORTBIT, PORTANL, PORTEXTBIT, PORTEXTANL };

internal enum tryby_edycji {
	ZAZNACZ, WSTAW_BLOK, WSTAW_PUNKT, WSKAŻ_POCZ_DRUTA,
	RYSUJ_DRUT, PRZESUN, ZAZNACZ_OBSZAR, WSTAW_ADNOTACA
} //tryby_edycji

/// <summary>
/// BEZADR is 128 while the rest count from 0 to NROBR at 15, so they never collide.
/// </summary>
internal enum typ_adresu {
	BEZADR = 128,BWETYP = 0,BWYTYP,
	BZTYP,AWETYP,AWYTYP,AZTYP,
	DZTYP,BPTYP,APTYP,DPTYP,ADRTYP,
	BANKTYP,TEXTTYP,STALATYP,LICZTYP,NROBR
}

/// <summary>
/// SYGILE is 15, the count of members declared before it.
/// </summary>
internal enum typ_sygnalu {
	SYGWEB, SYGWYB, SYGWEA, SYGWYA,
	SYGFLAGAL, SYGFLAGAP, SYGREJESTRL, SYGREJESTRP,
	SYGCONSTB, SYGCONSTA, SYGZMB, SYGZMA,
	SYGADR, SYGTEXT, SYGNROBR, SYGILE
} //typ_sygnalu
