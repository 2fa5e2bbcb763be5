namespace Brivalin;


/// <summary>
///   Klasa zasobu o określonym typie, służąca do wyszukiwania zlokalizowanych tekstów itd.
/// </summary>
// Ta klasa została wygenerowana automatycznie przez klasę StronglyTypedResourceBuilder
// za pomocą narzędzia, np. ResGen lub Visual Studio.
// Aby dodać lub usunąć składową, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen
// z opcją /str lub ponownie skompiluj projekt programu VS.
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal class Teksty {

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Teksty() {
    }

    /// <summary>
    ///   Zwraca buforowane wystąpienie klasy ResourceManager używanej przez tę klasę.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivalin.Teksty", typeof(Teksty).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    /// <summary>
    ///   Zastępuje bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
    ///   przypadków przeszukiwania zasobów za pomocą tej silnie typizowanej klasy zasobów.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Adres:”.
    /// </summary>
    internal static string StringAdres {
        get {
            return ResourceManager.GetString("StringAdres", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „bajtów”.
    /// </summary>
    internal static string StringBajtow {
        get {
            return ResourceManager.GetString("StringBajtow", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Biblioteka”.
    /// </summary>
    internal static string StringBiblioteka {
        get {
            return ResourceManager.GetString("StringBiblioteka", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Błąd Ładowania programu!&quot;.
    /// </summary>
    internal static string StringBladLadowania {
        get {
            return ResourceManager.GetString("StringBladLadowania", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Błąd restartu PLC.”.
    /// </summary>
    internal static string StringBladRestartu {
        get {
            return ResourceManager.GetString("StringBladRestartu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Błąd transmisji!&quot;.
    /// </summary>
    internal static string StringBladTransmisji {
        get {
            return ResourceManager.GetString("StringBladTransmisji", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Błędy”.
    /// </summary>
    internal static string StringBledy {
        get {
            return ResourceManager.GetString("StringBledy", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nie można załadować obrazu!”.
    /// </summary>
    internal static string StringBrakObrazow {
        get {
            return ResourceManager.GetString("StringBrakObrazow", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nie zaprogramowano sterownika&quot;.
    /// </summary>
    internal static string StringBrakProgramu {
        get {
            return ResourceManager.GetString("StringBrakProgramu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Zrywanie połączeń TCPIP.”.
    /// </summary>
    internal static string StringCiagnieciePolaczen {
        get {
            return ResourceManager.GetString("StringCiagnieciePolaczen", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Czas Regulacyjny &quot;.
    /// </summary>
    internal static string StringCyklRegulacje {
        get {
            return ResourceManager.GetString("StringCyklRegulacje", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Czas Sterujący &quot;.
    /// </summary>
    internal static string StringCyklSterowanie {
        get {
            return ResourceManager.GetString("StringCyklSterowanie", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Czy usunąć notatkę?”.
    /// </summary>
    internal static string StringCzyUsunacAdnotacje {
        get {
            return ResourceManager.GetString("StringCzyUsunacAdnotacje", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Czy usunąć blok funkcji?&quot;.
    /// </summary>
    internal static string StringCzyUsunacBlok {
        get {
            return ResourceManager.GetString("StringCzyUsunacBlok", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Czy usunąć punkt wejścia/wyjścia?&quot;.
    /// </summary>
    internal static string StringCzyUsunacPunkt {
        get {
            return ResourceManager.GetString("StringCzyUsunacPunkt", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Czy usunąć stronę?&quot;.
    /// </summary>
    internal static string StringCzyUsunacStrone {
        get {
            return ResourceManager.GetString("StringCzyUsunacStrone", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wartości struktury:&quot;.
    /// </summary>
    internal static string StringDaneStruktury {
        get {
            return ResourceManager.GetString("StringDaneStruktury", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Demo”.
    /// </summary>
    internal static string StringDemo {
        get {
            return ResourceManager.GetString("StringDemo", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Dodaj port&quot;.
    /// </summary>
    internal static string StringDodajPort {
        get {
            return ResourceManager.GetString("StringDodajPort", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Error podczas eksportu!&quot;.
    /// </summary>
    internal static string StringEksportError {
        get {
            return ResourceManager.GetString("StringEksportError", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Brak adresu zmiennej!”.
    /// </summary>
    internal static string StringErrorBrakAdresu {
        get {
            return ResourceManager.GetString("StringErrorBrakAdresu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nie można znaleźć wolnego adresu dla zmiennej!&quot;.
    /// </summary>
    internal static string StringErrorBrakPamieci {
        get {
            return ResourceManager.GetString("StringErrorBrakPamieci", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Brak dostępnego obszaru pamięci dla bloków!&quot;.
    /// </summary>
    internal static string StringErrorBrakRamBlokow {
        get {
            return ResourceManager.GetString("StringErrorBrakRamBlokow", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Niewłaściwa wartość wejścia stałego!&quot;.
    /// </summary>
    internal static string StringErrorZlaStala {
        get {
            return ResourceManager.GetString("StringErrorZlaStala", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Niewłaściwy adres!”.
    /// </summary>
    internal static string StringErrorZlyAdres {
        get {
            return ResourceManager.GetString("StringErrorZlyAdres", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wykryto nieistniejący blok!&quot;.
    /// </summary>
    internal static string StringErrorZlyBlok {
        get {
            return ResourceManager.GetString("StringErrorZlyBlok", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wykryto zwarcie!&quot;.
    /// </summary>
    internal static string StringErrorZwarcie {
        get {
            return ResourceManager.GetString("StringErrorZwarcie", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „FLAG&quot;.
    /// </summary>
    internal static string StringFLAG {
        get {
            return ResourceManager.GetString("StringFLAG", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Błąd formatu &quot;.
    /// </summary>
    internal static string StringFormatError {
        get {
            return ResourceManager.GetString("StringFormatError", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Funkcje”.
    /// </summary>
    internal static string StringFunkcje {
        get {
            return ResourceManager.GetString("StringFunkcje", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Ilość zmiennych analogowych: &quot;.
    /// </summary>
    internal static string StringIleZmiennychAnalogowych {
        get {
            return ResourceManager.GetString("StringIleZmiennychAnalogowych", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Ilość zmiennych bitowych: &quot;.
    /// </summary>
    internal static string StringIleZmiennychBitowych {
        get {
            return ResourceManager.GetString("StringIleZmiennychBitowych", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Ilość błędów:”.
    /// </summary>
    internal static string StringIloscBlendow {
        get {
            return ResourceManager.GetString("StringIloscBlendow", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Ilość bloków FB: &quot;.
    /// </summary>
    internal static string StringIloscBlokow {
        get {
            return ResourceManager.GetString("StringIloscBlokow", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Ilość drutów: &quot;.
    /// </summary>
    internal static string StringIloscDrutow {
        get {
            return ResourceManager.GetString("StringIloscDrutow", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Portów: &quot;.
    /// </summary>
    internal static string StringIloscSygnalow {
        get {
            return ResourceManager.GetString("StringIloscSygnalow", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Ilość uwag:”.
    /// </summary>
    internal static string StringIloscUwag {
        get {
            return ResourceManager.GetString("StringIloscUwag", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Error podczas importu!&quot;.
    /// </summary>
    internal static string StringImportError {
        get {
            return ResourceManager.GetString("StringImportError", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Inicjowanie portu”.
    /// </summary>
    internal static string StringInicjowaniePortu {
        get {
            return ResourceManager.GetString("StringInicjowaniePortu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Kompilacja projektu&quot;.
    /// </summary>
    internal static string StringKompilacjaProjektu {
        get {
            return ResourceManager.GetString("StringKompilacjaProjektu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Kompiluj”.
    /// </summary>
    internal static string StringKompiluj {
        get {
            return ResourceManager.GetString("StringKompiluj", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Koniec kompilacji!&quot;.
    /// </summary>
    internal static string StringKoniecKompilacji {
        get {
            return ResourceManager.GetString("StringKoniecKompilacji", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Łączenie”.
    /// </summary>
    internal static string StringLaczenie {
        get {
            return ResourceManager.GetString("StringLaczenie", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Ładowanie”.
    /// </summary>
    internal static string StringLadowanie {
        get {
            return ResourceManager.GetString("StringLadowanie", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Załadowano &quot;.
    /// </summary>
    internal static string StringLadowanieOK {
        get {
            return ResourceManager.GetString("StringLadowanieOK", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Ładowanie projektu&quot;.
    /// </summary>
    internal static string StringLadowanieProjektu {
        get {
            return ResourceManager.GetString("StringLadowanieProjektu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nadpisać stronę&quot;.
    /// </summary>
    internal static string StringNadpisacStrone {
        get {
            return ResourceManager.GetString("StringNadpisacStrone", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nazwa punktu:”.
    /// </summary>
    internal static string StringNazwaPunktu {
        get {
            return ResourceManager.GetString("StringNazwaPunktu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nie można otworzyć pliku projektu!&quot;.
    /// </summary>
    internal static string StringNieMoznaWczytacProjektu {
        get {
            return ResourceManager.GetString("StringNieMoznaWczytacProjektu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nie można zapisać pliku projektu!&quot;.
    /// </summary>
    internal static string StringNieMoznaZapisacPlikuProjektu {
        get {
            return ResourceManager.GetString("StringNieMoznaZapisacPlikuProjektu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nie można znaleźć pliku .ini!&quot;.
    /// </summary>
    internal static string StringNieMoznaZnalezcPliku {
        get {
            return ResourceManager.GetString("StringNieMoznaZnalezcPliku", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nie można znaleźć skompilowanego programu&quot;.
    /// </summary>
    internal static string StringNieMoznaZnalezcSkompilowanego {
        get {
            return ResourceManager.GetString("StringNieMoznaZnalezcSkompilowanego", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nieprawidłowa stała!&quot;.
    /// </summary>
    internal static string StringNieprawidlowaStala {
        get {
            return ResourceManager.GetString("StringNieprawidlowaStala", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wyjście zasilane stałą!&quot;.
    /// </summary>
    internal static string StringNieprawidlowaWartosc {
        get {
            return ResourceManager.GetString("StringNieprawidlowaWartosc", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nie można zapisać odmiany CPU!&quot;.
    /// </summary>
    internal static string StringNieZapisOpcji {
        get {
            return ResourceManager.GetString("StringNieZapisOpcji", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nie znaleziono tekstu&quot;.
    /// </summary>
    internal static string StringNieZnalezionoTekstu {
        get {
            return ResourceManager.GetString("StringNieZnalezionoTekstu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Stron&quot;.
    /// </summary>
    internal static string StringNowaStrona {
        get {
            return ResourceManager.GetString("StringNowaStrona", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nowy projekt&quot;.
    /// </summary>
    internal static string StringNowyProjekt {
        get {
            return ResourceManager.GetString("StringNowyProjekt", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Odejmij port&quot;.
    /// </summary>
    internal static string StringOdejmijPort {
        get {
            return ResourceManager.GetString("StringOdejmijPort", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Otwórz&quot;.
    /// </summary>
    internal static string StringOtworz {
        get {
            return ResourceManager.GetString("StringOtworz", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Otwórz EPR&quot;.
    /// </summary>
    internal static string StringOtworzEpr {
        get {
            return ResourceManager.GetString("StringOtworzEpr", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Otwórz Import&quot;.
    /// </summary>
    internal static string StringOtworzImport {
        get {
            return ResourceManager.GetString("StringOtworzImport", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Otwórz plik projektu&quot;.
    /// </summary>
    internal static string StringOtworzPlikProjektu {
        get {
            return ResourceManager.GetString("StringOtworzPlikProjektu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Otworz pulpit SCADA&quot;.
    /// </summary>
    internal static string StringOtworzPulpit {
        get {
            return ResourceManager.GetString("StringOtworzPulpit", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Polecenie pamięciowe (WY_ANALOG)”.
    /// </summary>
    internal static string StringPA_ANALOG {
        get {
            return ResourceManager.GetString("StringPA_ANALOG", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Polecenie pamięciowe (W_YBIT)”.
    /// </summary>
    internal static string StringPA_BIN {
        get {
            return ResourceManager.GetString("StringPA_BIN", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Pliki programu BRIVALIN (*.brivalin)|*.brivalin|Wszystkie pliki (*.*)|*.*”.
    /// </summary>
    internal static string StringPlikiBRIVALIN {
        get {
            return ResourceManager.GetString("StringPlikiBRIVALIN", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Pliki programu ATSTRUK_ST (*.ats)|*.ats|Wszystkie pliki (*.*)|*.*”.
    /// </summary>
    internal static string StringPlikiEksportu {
        get {
            return ResourceManager.GetString("StringPlikiEksportu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Pliki skompilowanego programu (*.epr)|*.epr|Wszystkie pliki (*.*)|*.*”.
    /// </summary>
    internal static string StringPlikiEpr {
        get {
            return ResourceManager.GetString("StringPlikiEpr", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Pliki ustawień projektu (*.ini)|*.ini|Wszystkie pliki (*.*)|*.*”.
    /// </summary>
    internal static string StringPlikIni {
        get {
            return ResourceManager.GetString("StringPlikIni", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Plik z pulpitem (*.adam)|*.adam|Wszystkie pliki (*.*)|*.*”.
    /// </summary>
    internal static string StringPlikPulpitu {
        get {
            return ResourceManager.GetString("StringPlikPulpitu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Połączono z dostepnym portem TCPIP.”.
    /// </summary>
    internal static string StringPolaczonoTCPIP {
        get {
            return ResourceManager.GetString("StringPolaczonoTCPIP", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Projekt został zmieniony. Czy zachować wprowadzone zmiany?&quot;.
    /// </summary>
    internal static string StringProjektZmieniony {
        get {
            return ResourceManager.GetString("StringProjektZmieniony", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Przesun w dół&quot;.
    /// </summary>
    internal static string StringPrzesunWdol {
        get {
            return ResourceManager.GetString("StringPrzesunWdol", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Przesun w górę&quot;.
    /// </summary>
    internal static string StringPrzesunWgore {
        get {
            return ResourceManager.GetString("StringPrzesunWgore", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Taki punkt już istnieje!&quot;.
    /// </summary>
    internal static string StringPunktIstnieje {
        get {
            return ResourceManager.GetString("StringPunktIstnieje", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Flagi programu (FLAG)”.
    /// </summary>
    internal static string StringREG {
        get {
            return ResourceManager.GetString("StringREG", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Regulacje”.
    /// </summary>
    internal static string StringRegulacje {
        get {
            return ResourceManager.GetString("StringRegulacje", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „RAM&quot;.
    /// </summary>
    internal static string StringRozmiarRam {
        get {
            return ResourceManager.GetString("StringRozmiarRam", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Rozmiar struktury:&quot;.
    /// </summary>
    internal static string StringRozmiarStruktury {
        get {
            return ResourceManager.GetString("StringRozmiarStruktury", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Schowek&quot;.
    /// </summary>
    internal static string StringSchowek {
        get {
            return ResourceManager.GetString("StringSchowek", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Sterowania”.
    /// </summary>
    internal static string StringSterowanie {
        get {
            return ResourceManager.GetString("StringSterowanie", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Strona:&quot;.
    /// </summary>
    internal static string StringStronaJest {
        get {
            return ResourceManager.GetString("StringStronaJest", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Zmienić stronę&quot;.
    /// </summary>
    internal static string StringStronaZmieniona {
        get {
            return ResourceManager.GetString("StringStronaZmieniona", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Szukanie”.
    /// </summary>
    internal static string StringSzukanie {
        get {
            return ResourceManager.GetString("StringSzukanie", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Potwierdź szukanie dalej&quot;.
    /// </summary>
    internal static string StringSzukanieDalej {
        get {
            return ResourceManager.GetString("StringSzukanieDalej", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Usun&quot;.
    /// </summary>
    internal static string StringUsun {
        get {
            return ResourceManager.GetString("StringUsun", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Usuwanie obiektu&quot;.
    /// </summary>
    internal static string StringUsuwanieObiektu {
        get {
            return ResourceManager.GetString("StringUsuwanieObiektu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Usuwanie strony&quot;.
    /// </summary>
    internal static string StringUsuwanieStrony {
        get {
            return ResourceManager.GetString("StringUsuwanieStrony", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Brak przypisanego adresu!&quot;.
    /// </summary>
    internal static string StringUwagaBrakAdresu {
        get {
            return ResourceManager.GetString("StringUwagaBrakAdresu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Niewłaściwy typ zmiennej!&quot;.
    /// </summary>
    internal static string StringUwagaTypAdresu {
        get {
            return ResourceManager.GetString("StringUwagaTypAdresu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Uwagi&quot;.
    /// </summary>
    internal static string StringUwagi {
        get {
            return ResourceManager.GetString("StringUwagi", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wartości:&quot;.
    /// </summary>
    internal static string StringWartosc {
        get {
            return ResourceManager.GetString("StringWartosc", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wejście analogowe. (WE_ANALOG)”.
    /// </summary>
    internal static string StringWE_ANALOG {
        get {
            return ResourceManager.GetString("StringWE_ANALOG", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wejście binarne (W_EBIT)”.
    /// </summary>
    internal static string StringWE_BIN {
        get {
            return ResourceManager.GetString("StringWE_BIN", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Port analogowy wejściowy (WEA)”.
    /// </summary>
    internal static string StringWEA {
        get {
            return ResourceManager.GetString("StringWEA", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Port binarny wejściowy (WEB)”.
    /// </summary>
    internal static string StringWEB {
        get {
            return ResourceManager.GetString("StringWEB", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Czy porzucić wprowadzone zmiany?&quot;.
    /// </summary>
    internal static string StringWprowadzoneZmianyUsuniete {
        get {
            return ResourceManager.GetString("StringWprowadzoneZmianyUsuniete", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wstaw&quot;.
    /// </summary>
    internal static string StringWstaw {
        get {
            return ResourceManager.GetString("StringWstaw", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wstaw adnotację&quot;.
    /// </summary>
    internal static string StringWstawAdnotacje {
        get {
            return ResourceManager.GetString("StringWstawAdnotacje", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wyjście analogowe (WY_ANALOG)”.
    /// </summary>
    internal static string StringWY_ANALOG {
        get {
            return ResourceManager.GetString("StringWY_ANALOG", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wyjście binarne (WY_BIT)”.
    /// </summary>
    internal static string StringWY_BIN {
        get {
            return ResourceManager.GetString("StringWY_BIN", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Port analogowy wyjściowy (WYA)”.
    /// </summary>
    internal static string StringWYA {
        get {
            return ResourceManager.GetString("StringWYA", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Port binarny wyjściowy (WYB)”.
    /// </summary>
    internal static string StringWYB {
        get {
            return ResourceManager.GetString("StringWYB", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Wybierz program PLC&quot;.
    /// </summary>
    internal static string StringWybierzProgram {
        get {
            return ResourceManager.GetString("StringWybierzProgram", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Pamięć minimalna:”.
    /// </summary>
    internal static string StringWymaganyRam {
        get {
            return ResourceManager.GetString("StringWymaganyRam", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Z:&quot;.
    /// </summary>
    internal static string StringZ {
        get {
            return ResourceManager.GetString("StringZ", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Zaczynaj tutaj&quot;.
    /// </summary>
    internal static string StringZacznijDrut {
        get {
            return ResourceManager.GetString("StringZacznijDrut", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Załadowano programu.”.
    /// </summary>
    internal static string StringZaladowano {
        get {
            return ResourceManager.GetString("StringZaladowano", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Zapisać zmiany&quot;.
    /// </summary>
    internal static string StringZapisacZmiany {
        get {
            return ResourceManager.GetString("StringZapisacZmiany", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Zapisz eksport&quot;.
    /// </summary>
    internal static string StringZapiszEksport {
        get {
            return ResourceManager.GetString("StringZapiszEksport", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Zapisz projekt&quot;.
    /// </summary>
    internal static string StringZapiszProjekt {
        get {
            return ResourceManager.GetString("StringZapiszProjekt", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Niewłaściwa nazwa punktu!&quot;.
    /// </summary>
    internal static string StringZlaNazwaPunktu {
        get {
            return ResourceManager.GetString("StringZlaNazwaPunktu", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Nieprawidłowa struktura danych!&quot;.
    /// </summary>
    internal static string StringZlaStruktura {
        get {
            return ResourceManager.GetString("StringZlaStruktura", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Niewłaściwa wartość wejścia na stronie!&quot;.
    /// </summary>
    internal static string StringZlaWartosvc {
        get {
            return ResourceManager.GetString("StringZlaWartosvc", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Zmienna analogowa (ZM_ANALOG)”.
    /// </summary>
    internal static string StringZM_ANALOG {
        get {
            return ResourceManager.GetString("StringZM_ANALOG", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Zmienna binarna (ZM_BIT)”.
    /// </summary>
    internal static string StringZM_BIN {
        get {
            return ResourceManager.GetString("StringZM_BIN", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Rejestr analogowy 32-bitowy (ZM4B)”.
    /// </summary>
    internal static string StringZM4B_ANALOG {
        get {
            return ResourceManager.GetString("StringZM4B_ANALOG", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Zmień notatkę&quot;.
    /// </summary>
    internal static string StringZmienAdnotacje {
        get {
            return ResourceManager.GetString("StringZmienAdnotacje", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Zmień nazwe&quot;.
    /// </summary>
    internal static string StringZmienNazwe {
        get {
            return ResourceManager.GetString("StringZmienNazwe", resourceCulture);
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg znaków podobny do „Zmienne&quot;.
    /// </summary>
    internal static string StringZmienne {
        get {
            return ResourceManager.GetString("StringZmienne", resourceCulture);
        }
    }
}
