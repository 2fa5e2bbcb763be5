/*
 * Compiles a saved project into a binary image: a ten-byte header followed by one structure
 * holding a character table and settings, the screens with their lines, line objects and key
 * tables, the global keys, and the controller point and block tables. Each builder class works in
 * two passes: run fills its fields from the project and returns its own byte length, using a
 * running offset (baza) to record where each child will start, and zapiszPlik later writes the
 * same fields in the same order. Offsets count from the first byte of the structure and are stored
 * as 16-bit values, so every size sum in a run method must equal what its zapiszPlik emits.
 * TkompilatorClass.run opens the output file only when the sizing pass neither throws nor raises
 * projekt.errorCnt.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace DaldaVo
{
    /// <summary>
    /// Holds no fields of its own, so one instance can compile any number of projects in turn.
    /// </summary>
    public class TkompilatorClass
    {
        public TkompilatorClass() { }

        /// <summary>
        /// Saves the project, resets the counters, lets an Xterminal size the whole structure and
        /// writes the file only if that pass left errorCnt at zero; the outcome goes to
        /// projekt.raport, not to a return value. A failed save or an empty file name sets a
        /// one-error report and returns before the counters are reset.
        /// </summary>
        public void run(Tprojekt projekt)
        {
            // A failed save ends compilation here, and the message below replaces the whole report
            // instead of being appended to it.
            if (projekt.ZapiszProjekt(false) == false)
            {
                projekt.raport = "Projekt musi być zapisany zanim zostanie uruchomiona kompilacja.\n\nKompilacja nie powiodła się.\n\n Ilość błędów = 1";
                return;
            }            
            // An empty m_fileName also ends compilation; the name is tested as it stands after the
            // save call above.
            if (projekt.m_fileName.Length == 0)
            {
                projekt.raport = "Zła nazwa pliku wynikowego.\n\nKompilacja nie powiodła się.\n\n Ilość błędów = 1";
                return;
            }

            // Assigning rather than appending drops any report left from an earlier compilation;
            // the counters are zeroed because the builders below only ever increment them.
            projekt.raport = "Kompilacja obrazów projektu: " + projekt.nazwaProjektu + "\n\n";
            projekt.errorCnt=0;
            projekt.infoCnt=0;

            // Declared outside the try so the finally block can still close the stream when
            // writing throws partway.
            Stream fs = null;
            try
            {
                // run and zapiszPlik must be called on this same instance in this order, since
                // zapiszPlik writes the fields and child objects that run created.
                Xterminal g = new Xterminal();

                // The returned total is the length of the structure zapiszPlik writes, without the
                // ten-byte header written before it; the ushort cast keeps only the low 16 bits,
                // the same width as the offsets stored inside the structure.
                ushort rozmiar = (ushort) g.run(projekt);

                // Address errors found by Xdane raise errorCnt without throwing, so this test is
                // what keeps such a structure out of the output file; the report then holds only
                // its heading and the error lines.
                if (projekt.errorCnt == 0)
                {                    
                    string outputFile = projekt.GetOutputFileName();

                    // FileMode.Create truncates an existing file of the same name, so the old
                    // image is gone once this line runs.
                    fs = File.Open(outputFile,FileMode.Create);

                    BinaryWriter w = new BinaryWriter(fs);

                    // First header field, written as a four-byte little-endian int by
                    // BinaryWriter.
                    int wersja = 536191402;  // 0x1FF5A2AA

                    w.Write(wersja);

                    int wersjaTekstu = 100;  // wersja tekstu

                    w.Write(wersjaTekstu);
                
                    // Completes the ten-byte header (4 + 4 + 2); offsets inside the structure
                    // count from the byte after it, because Xterminal.run starts its running base
                    // at zero.
                    w.Write(rozmiar);

                    g.zapiszPlik(w);
                
                    // Closing the BinaryWriter also closes fs; the following Close and the one in
                    // finally have no further effect on a closed FileStream.
                    w.Close();
                    
                    fs.Close();
                    
                    if (projekt.errorCnt == 0)
                    {
                        projekt.raport += "Struktura obrazów poprawna !\n\n";
                    }
                    else
                    {
                        projekt.raport += "Struktura obrazów zawiera błędy !\n\n";
                    }
                    
                    projekt.raport += "Ilość błędów = " + projekt.errorCnt + "\n";
                    projekt.raport += "Ilość uwag = " + projekt.infoCnt + "\n";
                    // rozmiar is the value Xterminal.run returned, so it counts the structure
                    // alone and not the header.
                    projekt.raport += "Rozmiar struktury = " + rozmiar + " bajtów\n";
                }
            }
            catch (Exception e)
            {
                // The missing-start-screen Xexception and any I/O failure land here; the full
                // exception text is appended to the report and also shown in a message box. If the
                // failure came during writing, the partly written file stays on disk.
                projekt.raport += e.ToString();
                MessageBox.Show(e.ToString());
            }
            finally
            {
                // Runs on every path, so the stream is released even when the write pass throws
                // after File.Open.
                if (fs != null) fs.Close();
            }

        }//public void run(Tprojekt projekt)

        //+++++++++++++++++++++++++ XTERMINAL ++++++++++++++++++++++++++++++++
        private class Xterminal
        {
            //offset=0------------------
            private byte[] m_znaki;

            /// <summary>
            /// Number of the first page whose start checkbox is checked, as returned by
            /// DajNrObrazu.
            /// </summary>
            private byte m_startowyObraz;
            private byte m_numerObrazuNaEkranie;
            /// <summary>
            /// Set to twice the project's czas_podswietlania; example: a value of 30 gives 60.
            /// </summary>
            private ushort m_ileSekundPodswietlania;

            /// <summary>
            /// Set to zero by run and never changed, so it is written as zero.
            /// </summary>
            private ushort m_adresObrazuNaEkranie;
            /// <summary>
            /// Offset of the global key table from the start of the structure, known only after
            /// every screen has been sized.
            /// </summary>
            private ushort m_klawiszeGlobalne;
            /// <summary>
            /// m_klawiszeObrazu and m_wartosciPunktow are set to zero by run and written that way.
            /// </summary>
            private ushort m_klawiszeObrazu;

            private ushort m_wartosciPunktow;

            /// <summary>
            /// Holds the offset of the Xdane section, assigned once the global key table has been
            /// sized.
            /// </summary>
            private ushort m_komunikacja;

            /// <summary>
            /// 2 for a PT_S20_2L project, otherwise 4; Xobraz applies the same rule to the minimum
            /// number of lines per screen.
            /// </summary>
            private byte m_ileLiniiNaEkranie;
           
            /// <summary>
            /// 1 when projekt.zmianaObrazuSterEnb is set, 0 otherwise.
            /// </summary>
            private byte m_aktywnaZmianaObr;      // zmiana obrazu sterownikiem
            /// <summary>
            /// This and the next field are copied from project values with a byte cast, which keeps
            /// only the low 8 bits.
            /// </summary>
            private byte m_blokadaZmianyObr;
            private byte m_numerObrNaEkran; 

            /// <summary>
            /// 32 zero words written between the settings and the screen count; the size sum in run
            /// counts them as 64 bytes.
            /// </summary>
            private ushort[] m_rezerwa;
            //offset=147---------------

            private byte m_ileObrazow;

            /// <summary>
            /// One 16-bit offset per screen number; a number that no page uses keeps the default 0.
            /// </summary>
            private ushort[] m_adresyObrazow;
            /// <summary>
            /// Indexed by screen number; entries for unused numbers stay null and zapiszPlik writes
            /// nothing for them.
            /// </summary>
            private Xobraz[] obrazy;
            /// <summary>
            /// The global key table, sized with a null page so Xklaw reads projekt.globalKeys.
            /// </summary>
            private Xklaw klawisze;

            /// <summary>
            /// Point and block tables, placed after the global keys at the end of the structure.
            /// </summary>
            private Xdane dane;
            
            //-------------------------
            public Xterminal()
            {
            }

            /// <summary>
            /// Sizes the whole structure in one walk that follows the order zapiszPlik writes: baza
            /// is the running offset from the first structure byte, each child is given the offset
            /// where it will start and returns its own length, and that length is added before the
            /// next child is placed. The returned value is therefore the total length. Throws
            /// Xexception when no page is marked as the start screen.
            /// </summary>
            public int run(Tprojekt projekt)
            {
                int baza = 0;

                //blok konfiguracyjny: 147 bajtow
                //pierwsze 64 bajty sa tablica znaków
                m_znaki = new byte[64];
                // CopyZnaki fills the 64-byte array in place; zapiszPlik writes exactly 64 bytes
                // from it.
                projekt.CopyZnaki(ref m_znaki);
                
                if (projekt.typProjektu == (int)Tprojekt.TYP_PROJEKTU.PT_S20_2L)
                    m_ileLiniiNaEkranie = 2; 
                else
                    m_ileLiniiNaEkranie = 4; 

                //*******************************
                //szukanie obrazu startowego
                bool startowy_jest = false;

                // The break makes the first checked page in projekt.obrazy the start screen; later
                // checked pages are ignored.
                foreach (TobrazPage p in projekt.obrazy)
                {
                    if (p.checkBoxStartowy.Checked == true)
                    {
                        m_startowyObraz = (byte)p.DajNrObrazu();
                        startowy_jest = true;
                        break;
                    }
                }

                if (startowy_jest == false)
                {
                    // errorCnt is raised before the throw, which unwinds to the catch in
                    // TkompilatorClass.run before the output file is opened.
                    projekt.errorCnt++;
                    // zglos blad ze nie ma wybranego startowego obrazu
                    Xexception blad = new Xexception("Brak obrazu startowego");
                    throw blad;
                }

                // These fields start at zero; m_klawiszeGlobalne and m_komunikacja are overwritten
                // below with real offsets, while the rest are written as zero.
                m_numerObrazuNaEkranie = 0; 	// poczatkowo pierwszy
                m_adresObrazuNaEkranie = 0;
	
                m_ileSekundPodswietlania = (ushort)(2 * projekt.czas_podswietlania);
	
                m_klawiszeGlobalne = 0;
                m_klawiszeObrazu = 0;
	
                m_wartosciPunktow = 0;
	
                m_komunikacja = 0;
	
                //--------------------------------------
                // sterowanie zmiana obrazu ze sterownika

                if (projekt.zmianaObrazuSterEnb == true)
                    m_aktywnaZmianaObr = 1;
                else
                    m_aktywnaZmianaObr = 0;

                // The byte casts keep only the low 8 bits of these project values.
                m_blokadaZmianyObr = (byte)projekt.aktywnoscZmianObrazuSter;
                
                m_numerObrNaEkran = (byte)projekt.numerObrazuSter;

                //rezerwa - do wykorzystania w przyszlosci - 32 slowa
                m_rezerwa = new ushort[32]; 
	            for (int i=0; i<32; i++)
                {
                    m_rezerwa[i]=0;
                }
                
                // Length of the fixed part before the screen offset table, summing the widths
                // zapiszPlik writes: 1+64+2+2+2+1+1+2+2+2+1+1+1+1+64 = 147, the offset noted above
                // m_ileObrazow. The leading 1 is m_ileObrazow itself, written last of these; the
                // order inside the sum does not matter because only the total is used.
                baza = 1 /*ilosc obrazow*/ + m_znaki.Length /*64*/ + 2 /*m_adresObrazuNaEkranie*/ +
                    2 /*m_klawiszeGlobalne*/ + 2 /*m_klawiszeObrazu*/ +
                    1 /*m_startowyObraz*/ + 1 /*m_numerObrazuNaEkranie*/ + 2 /*m_ileSekundPodswietlania*/ +
                    2 /*m_wartosciPunktow*/ + 2 /*m_komunikacja*/ + 1 /*m_ileLiniiNaEkranie*/ +
                    1 /*m_aktywnaZmianaObr*/ + 1 /*m_blokadaZmianyObr*/ + 1 /*m_numerObrNaEkran*/ +
                    32* sizeof(ushort)	/*rezerwa*/;

                // Starts from the page count and is raised so the highest screen number fits,
                // numbering being taken from 0; pages numbered 0, 1 and 4 give 3, then 5, leaving
                // slots 2 and 3 empty.
                m_ileObrazow = (byte)projekt.obrazy.Count;	// wstepne przypisanie 
	
                foreach (TobrazPage p in projekt.obrazy)
                {
                    if (p.DajNrObrazu() >= m_ileObrazow)
                        m_ileObrazow = (byte)(p.DajNrObrazu() + 1);
                }

                //rezerwuj pamiec na ilosc obrazow
                m_adresyObrazow = new ushort[m_ileObrazow];
                //zakladamy ze numeracja obrazow zaczyna sie od 0

                obrazy = new Xobraz[m_ileObrazow];
	
                //adresy obrazów
                baza += 2 /*2 bajty - offsetu kazdego obrazu*/ * m_ileObrazow;
	
                // By now baza points past the offset table: with three screens, 147 + 2 * 3 = 153
                // is where the first screen will start.
                for (int i = 0; i < m_ileObrazow; i++)
                {
                    obrazy[i] = null;
                }

                //teraz wypelnij dane za blokiem konfiguracyjnym
                for (int nr = 0; nr < m_ileObrazow; nr++)
                foreach (TobrazPage p in projekt.obrazy)
                {
                    // The outer loop over numbers places screens in ascending number order
                    // whatever the page order in projekt.obrazy; pages with another number are
                    // skipped in this pass.
                    if (p.DajNrObrazu() != nr) continue;
                    //zapis wartosci adresu obrazu
                    m_adresyObrazow[p.DajNrObrazu()] = (ushort)baza;

                    //tworzy nowy obraz
                    obrazy[p.DajNrObrazu()] = new Xobraz();

                    // Each screen's size is added right after its start offset is recorded, in
                    // screen-number order, the order in which zapiszPlik writes the screens.
                    baza += obrazy[p.DajNrObrazu()].run(p, projekt, baza);
                }

                //ADRES KLAW GLOBALNYCH
                m_klawiszeGlobalne = (ushort)baza;
                // A null page makes Xklaw read projekt.globalKeys; this table follows the last
                // screen.
                klawisze = new Xklaw();
                //klawisze globalne - brak obrazu
                baza += klawisze.run(null, projekt, baza);

                // OFFSET do DANYCH 2 bajty [m_komunikacja] 
                m_komunikacja = (ushort)baza;

                // Xdane also appends address errors to the report and raises errorCnt without
                // throwing.
                dane = new Xdane();
                baza += dane.run(projekt, baza);

                // Total structure length, which becomes the size field of the file header.
                return baza;
            } //public int run(Tprojekt projekt)
            
            //+++++++++++++++++++++++++ ZAPISZ PLIK ++++++++++++++++++++++++++++++++
            public void zapiszPlik(BinaryWriter w)
            {
                //offset=0------------------
                w.Write(m_znaki, 0, 64);

                // Writes the fields in exactly the order and widths run assumed: the 64-byte
                // table, 18 bytes of settings, 64 reserve bytes, the screen count, the screen
                // offsets, the screens, the global keys and the data section. Any change here must
                // be mirrored in the sums in run, or every stored offset will point to the wrong
                // byte.
                w.Write( m_startowyObraz );       // to jest klasycznie ze 0 zaczyna sie numeracja obrazów
                w.Write( m_numerObrazuNaEkranie );
                w.Write( m_ileSekundPodswietlania );

                w.Write( m_adresObrazuNaEkranie );
                w.Write(m_klawiszeGlobalne);
                w.Write( m_klawiszeObrazu );
                
                w.Write( m_wartosciPunktow );

                w.Write(m_komunikacja );
                
                w.Write( m_ileLiniiNaEkranie );
                w.Write( m_aktywnaZmianaObr );
                w.Write( m_blokadaZmianyObr );
                w.Write( m_numerObrNaEkran );
                
                for (int i = 0; i < 32; i++)
                {
                    w.Write(m_rezerwa[i]);
                }

                w.Write(m_ileObrazow);

                for (int i = 0; i < m_ileObrazow; i++)
                {
                    w.Write(m_adresyObrazow[i]);
                }

                // zapiszPlik poszczegolne obrazy
                for (int i = 0; i < m_ileObrazow; i++)
                {
                    // Null slots for unused screen numbers write nothing, matching run, which
                    // added no length for them.
                    if (obrazy[i] != null)
                        obrazy[i].zapiszPlik(w);
                }

                klawisze.zapiszPlik(w);

                dane.zapiszPlik(w);
            }//public void zapiszPlik(BinaryWriter w)

        } // klasa Xterminal

        //+++++++++++++++++++++++++ XOBRAZ ++++++++++++++++++++++++++++++++
        private class Xobraz
        {
            /// <summary>
            /// 1 when the page's arrows checkbox is checked, 0 otherwise.
            /// </summary>
            private byte m_Strzalki_przewijania; 
            /// <summary>
            /// Set to 0 by run.
            /// </summary>
            private byte m_Pierwsza_linia; 

            /// <summary>
            /// Offset of this screen's key table, which follows its last line.
            /// </summary>
            private ushort m_adresFunkcjiKlawiszy;
            
            /// <summary>
            /// After run this holds the padded line count, not the page's own count.
            /// </summary>
            private byte m_ileLiniiObrazu;
            
            /// <summary>
            /// One offset per line, padding lines included.
            /// </summary>
            private ushort[] m_adresyLinii;

            private Xlinia[] linie;
            
            private Xklaw klawisze;
            //-------------------------
            public Xobraz()
            { 
            }
            //------------------------
            public int run(TobrazPage obr, Tprojekt projekt, int baza)
            {
                // run lays the screen out as a 5-byte header, the line offset table, the lines and
                // then the key table; baza is the screen's own start offset and rozm the bytes
                // used so far, so baza + rozm is always where the next part begins.
                if (obr.checkBoxStrzalki.Checked == true)
                    m_Strzalki_przewijania = 1;
                else
                    m_Strzalki_przewijania = 0;

                m_Pierwsza_linia = 0;

                // Each screen gets at least as many lines as the display shows: 4, or 2 for
                // PT_S20_2L; a page with more lines keeps its own count.
                int minLinii = 4;

                if (projekt.typProjektu == (int)Tprojekt.TYP_PROJEKTU.PT_S20_2L)
                    minLinii = 2; 

                m_ileLiniiObrazu = (byte)obr.GetLineCnt();

                int lin_cnt = m_ileLiniiObrazu;

                if (lin_cnt < minLinii) lin_cnt = minLinii;

                m_adresyLinii = new ushort[lin_cnt];

                linie = new Xlinia[lin_cnt];

                int rozm = 1 + 4 + 2 /*adr.linii1..n*/ * lin_cnt;

                for (int i = 0; i < m_ileLiniiObrazu; i++)
                {
                    m_adresyLinii[i] = (ushort)(baza + rozm);
                    linie[i] = new Xlinia();
                    // Each line is given its own start offset so it can store absolute offsets for
                    // its objects.
                    rozm += linie[i].run(obr, i, projekt, baza+rozm);
                }
                
                // Runs only when padding was needed; the padded lines are written empty.
                for (int i = m_ileLiniiObrazu; i < lin_cnt; i++)
                {
                    m_adresyLinii[i] = (ushort)(baza + rozm);
                    linie[i] = new Xlinia();
                    rozm += linie[i].runPusta();
                }

                // Changed only after both loops, so the first loop ran over the page's real lines
                // and the second over the padding.
                m_ileLiniiObrazu = (byte) lin_cnt;
	
                // The key table begins right after the last line.
                m_adresFunkcjiKlawiszy = (ushort)(baza + rozm);
                klawisze = new Xklaw();
                rozm += klawisze.run(obr, projekt, baza + rozm);

                return rozm;
            } // public int run(TobrazPage obr, Tprojekt projekt, int baza)
            //+++++++++++++++++++++++++ ZAPISZ PLIK ++++++++++++++++++++++++++++++++
            public void zapiszPlik(BinaryWriter w)
            {
                // Same order as the lengths summed in run: the header, the line offsets, the
                // lines, then the key table.
                w.Write(m_Strzalki_przewijania);
                w.Write(m_Pierwsza_linia);

                w.Write(m_adresFunkcjiKlawiszy);

                w.Write(m_ileLiniiObrazu);

                for (int i = 0; i < m_ileLiniiObrazu; i++)
                {
                    w.Write(m_adresyLinii[i]);
                }
                for (int i = 0; i < m_ileLiniiObrazu; i++)
                {
                    linie[i].zapiszPlik(w);
                }
                klawisze.zapiszPlik(w);
            }
        } // klasa Xobraz

        //+++++++++++++++++++++++++ XLINIA ++++++++++++++++++++++++++++++++
        private class Xlinia
        {
            private byte m_liniaWidoczna;        // 1 bajt  - widocznosc 0/1 - zawsze 0 jesli linia definiowana przez uzytkownika
            /// <summary>
            /// 0 when the line is shown unconditionally, 1 when its visibility is tied to the point
            /// in m_indeksPunktu.
            /// </summary>
            private byte m_sterowanieWidocznosci;
            /// <summary>
            /// 0xFF for an unconditionally visible line, otherwise the line's pktWid.
            /// </summary>
            private byte m_indeksPunktu;

            /// <summary>
            /// Always 16 bytes, whether filled from the page or with spaces.
            /// </summary>
            private byte[] m_tekst;
            
            /// <summary>
            /// Counts only the objects that are written; static ZNAK_KOD objects are left out.
            /// </summary>
            private byte m_ileObiektow;
            
            /// <summary>
            /// Absolute offsets of the written objects, in ascending x order.
            /// </summary>
            private ushort[] m_adresyObiektow;
            
            private Xobj[] m_obiekty;
            //-------------------------
            public Xlinia()
            {
            }

            //-------------------------
public int runPusta()
{
// Fills a padding line with no visibility control, 16 spaces and no objects; the result is 20, the
// same fixed length run starts from.
m_liniaWidoczna = 0;
m_sterowanieWidocznosci = 0;
m_indeksPunktu = 0;
m_tekst= new byte[16];
for (int j = 0; j < 16; j++) 
m_tekst[j] = 0x20;
m_ileObiektow = 0;

return 3 + m_tekst.Length + 1 + m_ileObiektow*2;
}

            
            /// <summary>
            /// Sizes one line: a 20-byte fixed part (three flag bytes, 16 text bytes, object
            /// count), 2 bytes per object offset, then the objects themselves, each placed at baza
            /// + rozm.
            /// </summary>
            public int run(TobrazPage obr, int nrLinii, Tprojekt projekt, int baza)
            {
                int rozm = 3 + 16 + 1 + 0*(2+2);
                
                m_liniaWidoczna = 0;
                
                if (obr.obraz.GetLinia(nrLinii).widoczna == true)
                {
                    m_sterowanieWidocznosci = 0;
                    m_indeksPunktu = 0xFF;
                }
                else
                {
                    m_sterowanieWidocznosci = 1;
                    m_indeksPunktu = (byte)obr.obraz.GetLinia(nrLinii).pktWid;
                }

                m_tekst = new byte[16];
                // Sixteen characters are requested and each char is cast to byte, which keeps only
                // its low 8 bits.
                char[] x = obr.GetLineText(nrLinii,16);
                for (int i = 0; i < 16; i++)
                {
                    m_tekst[i] = (byte)x[i];
                }
                
                // A null list leaves the line with no objects.
                ArrayList ol=obr.obraz.GetLinieObj(nrLinii);
                
                if (ol != null)
                {
                    // Example: three objects, one of them ZNAK_KOD, leave a count of 2 and add 4
                    // bytes of offsets.
                    m_ileObiektow = (byte)ol.Count;
                    foreach (Tobj p in ol)
                    {
                        if (p.kod == (int)OBJ_KOD.ZNAK_KOD) // obiekt statyczny
                        {
                            m_ileObiektow--;
                        }
                    }
                    int so = 2;//2 bajty na adres obiektu w linii
                    rozm += so * m_ileObiektow;
                    
                    if (m_ileObiektow > 0)
                    {
                        m_adresyObiektow = new ushort[m_ileObiektow];
                        m_obiekty = new Xobj[m_ileObiektow];
                        //objekty sortowane po pozycji x
                        ol.Sort(new TobjCompare());
                        // The list is sorted by x just before this (TobjCompare); ArrayList.Sort
                        // reorders the list returned by GetLinieObj, and that order decides the
                        // order of offsets and objects in the file.
                        int j = 0;
                        for (int i = 0; i < ol.Count; i++)
                        {
                            // j indexes only the kept objects; once every counted slot is filled
                            // the loop stops.
                            if (j >= m_ileObiektow)
                            {
                                break;
                            }
                            // rozm already includes the offset table, so the first object lands
                            // right after it; with baza 200 and two objects, the first starts at
                            // 200 + 20 + 4 = 224.
                            m_adresyObiektow[j] = (ushort)(rozm + baza);
                            Tobj po = (Tobj)ol[i];
                            switch (po.kod)
                            {
                                case (int)OBJ_KOD.WYSW_KOD:
                                    Xwysw owysw = new Xwysw();                                    
                                    Twysw wysw =(Twysw) po;
                                    rozm += owysw.run(wysw, projekt);
                                    m_obiekty[j] = owysw;
                                    j++;
                                    break;
                                case (int)OBJ_KOD.LISTA_KOD:
                                    Xlista olista = new Xlista();
                                    
                                    Tlista lista= (Tlista) po;
                                    rozm += olista.run(lista, projekt);
                                    m_obiekty[j] = olista;
                                    j++;
                                    break;
                                case (int)OBJ_KOD.MENU_KOD:
                                    Xmenu omenu = new Xmenu();
                                    
                                    Tmenu menu= (Tmenu) po;
                                    rozm += omenu.run(menu, projekt);
                                    m_obiekty[j] = omenu;
                                    j++;
                                    break;
                                // Other kinds, ZNAK_KOD included, add no bytes and take no slot.
                                default:
                                    break;
                            }
                        }
                    }
                }// if (ol != null)
                else
                {
                    m_ileObiektow = 0;
                }
                return rozm;
            } //public int run(TobrazPage obr, int nrLinii, Tprojekt projekt, int baza)
            //+++++++++++++++++++++++++ ZAPISZ PLIK ++++++++++++++++++++++++++++++++
            public void zapiszPlik(BinaryWriter w)
            {
                // Writes the three flag bytes, 16 text bytes, the count, the offsets and then each
                // object through its own zapiszPlik override.
                w.Write(m_liniaWidoczna);
                w.Write(m_sterowanieWidocznosci);
                w.Write(m_indeksPunktu);

                for (int i = 0; i < 16; i++)
                {
                    w.Write(m_tekst[i]);
                }

                w.Write(m_ileObiektow);

                for (int i = 0; i < m_ileObiektow; i++)
                {
                    w.Write(m_adresyObiektow[i]);
                }

                for (int i = 0; i < m_ileObiektow; i++)
                {
                    m_obiekty[i].zapiszPlik(w);
                }
            } //public void zapiszPlik(BinaryWriter w)
        } // klasa Xlinia
        
        /// <summary>
        /// Shared head of the line objects; each subclass's zapiszPlik writes m_typObiektu, m_X and
        /// m_EdEnb first, while this base version writes nothing.
        /// </summary>
        private class Xobj
        {
            /// <summary>
            /// Set by the subclass constructors: 1 for Xwysw, 2 for Xlista, 3 for Xmenu.
            /// </summary>
            public byte m_typObiektu;
            public byte m_X;
            
            public byte m_EdEnb;
            
            public virtual void zapiszPlik(BinaryWriter w)
            {
            }
        }

        /// <summary>
        /// A displayed point value, five single bytes: type, column, edit flag, point ID and
        /// format.
        /// </summary>
        private class Xwysw : Xobj
        {
            public byte m_punkt;
            public byte m_format;

            public Xwysw()
            {
                m_typObiektu = 1;
            }
            public int run(Twysw owysw, Tprojekt projekt)
            {
                // The stored column is the object's x minus 6, cast to a byte.
                m_X = (byte)(owysw.x - 6);
                m_punkt = (byte)owysw.punktID;
                m_format = (byte)owysw.format;

                // Inverted mapping: 0 when input is enabled, 1 when it is not; Xlista uses the
                // same one.
                if (owysw.inputEnb == true)
                    m_EdEnb = 0;
                else
                    m_EdEnb = 1;

                // Matches the five single bytes zapiszPlik writes.
                int obj = 5;

                return obj;
            }
            //+++++++++++++++++++++++++ ZAPISZ PLIK ++++++++++++++++++++++++++++++++
            public override void zapiszPlik(BinaryWriter w)
            {
                w.Write(m_typObiektu);
                w.Write(m_X);

                w.Write(m_EdEnb);

                w.Write(m_punkt);
                w.Write(m_format);
            }
        } // klasa Xwysw
        
        /// <summary>
        /// A menu: type, column, edit flag, function count, the function pairs, text of any length
        /// and a zero terminator.
        /// </summary>
        private class Xmenu : Xobj
        {
            public byte m_ileFunkcji;
            public Xfunkcja[] m_funkcje;
            
            public byte[] m_tekst;
            
            public byte m_koniec;

            /// <summary>
            /// Text length kept from run so zapiszPlik writes the same number of bytes.
            /// </summary>
            private int size;

            public Xmenu()
            {
                m_typObiektu = 3;
            }
            public int run(Tmenu omenu, Tprojekt projekt)
            {
                m_X = (byte)(omenu.x - 6);
                // Menus are written with an edit flag of 0.
                m_EdEnb = 0;
                // The byte cast keeps only the low 8 bits of the function count.
                m_ileFunkcji = (byte)omenu.funkcje.Count;
                m_funkcje = new Xfunkcja[m_ileFunkcji];

                if (m_ileFunkcji > 0)
                {
                    for (int i = 0; i < m_ileFunkcji; i++)
                    {
                        m_funkcje[i] = new Xfunkcja();
                        Tfunkcja func = (Tfunkcja)omenu.funkcje[i];
                        m_funkcje[i].m_kodFunkcji = (byte)func.funkcja;
                        m_funkcje[i].m_argumentFunkcji = (byte)func.argument;
                    }
                }

                m_koniec = 0;

                size = omenu.tekst.Length;
                m_tekst = new byte[size];
                // Each char cast to byte keeps only its low 8 bits.
                char[] x = omenu.tekst.ToCharArray(0, size);
                for (int i = 0; i < size; i++)
                {
                    m_tekst[i] = (byte)x[i];
                }

                // Four head bytes, the text, the terminator and 2 bytes per function; example:
                // text "Start" with 2 functions gives 4 + 5 + 1 + 4 = 14. The sum lists parts in
                // another order than zapiszPlik writes them, but only the total is used.
                int obj = 1 + 1 + 1 + 1 + size + 1 + m_ileFunkcji * 2;
                return obj;

            } // public int run(Tmenu omenu, Tprojekt projekt)
            //+++++++++++++++++++++++++ ZAPISZ PLIK ++++++++++++++++++++++++++++++++
            public override void zapiszPlik(BinaryWriter w)
            {
                // In the file the function pairs come before the text and the terminator closes
                // the object.
                w.Write(m_typObiektu);
                w.Write(m_X);

                w.Write(m_EdEnb);

                w.Write(m_ileFunkcji);

                if (m_ileFunkcji > 0)
                {
                    for (int i = 0; i < m_ileFunkcji; i++)
                    {

                        m_funkcje[i].zapiszPlik(w);
                    }
                }

                for (int i = 0; i < size; i++)
                {
                    w.Write(m_tekst[i]);
                }

                w.Write(m_koniec);
            }
        } // klasa Xmenu
        
        /// <summary>
        /// A selection list: six head bytes, then m_ilePozycji items of m_szerokosc + 3 bytes each.
        /// </summary>
        private class Xlista : Xobj
        {
            public byte m_punkt;
            public byte m_szerokosc;
            public byte m_ilePozycji;
            //-------------------------
            public XelementListy[] elementy;
            //-------------------------
            public Xlista()
            {
                m_typObiektu = 2;
            }
            public int run(Tlista olista, Tprojekt projekt)
            {
                // Type, column, edit flag, point ID, width and item count.
                int obj = 1 + 1 + 1 + 1 + 1 + 1;
                m_X = (byte)(olista.x - 6);


                if (olista.inputEnb == true)
                    m_EdEnb = 0;
                else
                    m_EdEnb = 1;

                m_punkt = (byte)olista.punktID;
                // The list's rozmiar sets the text width used by every item.
                m_szerokosc = (byte)olista.rozmiar;
                m_ilePozycji = (byte)olista.elementy.Count;

                elementy = new XelementListy[m_ilePozycji];
                for (int i = 0; i < m_ilePozycji; i++)
                {
                    TlistaElem el=(TlistaElem)olista.elementy[i];
                    elementy[i] = new XelementListy(m_szerokosc);
                    // Example: width 8 and 3 items give 6 + 3 * (8 + 3) = 39.
                    obj += elementy[i].run(olista, projekt, i);
                }

                return obj;
            } // public int run(Tlista olista, Tprojekt projekt)
            //+++++++++++++++++++++++++ ZAPISZ PLIK ++++++++++++++++++++++++++++++++
            public override void zapiszPlik(BinaryWriter w)
            {
                w.Write(m_typObiektu);
                w.Write(m_X);

                w.Write(m_EdEnb);

                w.Write(m_punkt);
                w.Write(m_szerokosc);
                w.Write(m_ilePozycji);

                for (int i = 0; i < m_ilePozycji; i++)
                {
                    elementy[i].zapiszPlik(w);
                }
            }
        } // klasa Xlista
        
        /// <summary>
        /// One list item: fixed-width text, a zero byte and a 16-bit value.
        /// </summary>
        public class XelementListy
        {
            public byte[] m_tekst;
            
            public byte m_koniec;
            public ushort m_wartosc;

            private int szer;

            public XelementListy(int szerokosc)
            {
                szer = szerokosc;
                m_koniec = 0;
                // Prefilled with spaces, so an item whose run is never called still writes blank
                // text.
                m_tekst = new byte[szerokosc];
                for (int i = 0; i < szer; i++)
                {
                    m_tekst[i] = 0x20;
                }
            }
            public int run(Tlista olista, Tprojekt projekt, int idx)
            {
                TlistaElem el=(TlistaElem)olista.elementy[idx];
                //oznaczenie
                int size = el.GetRozmiar();
                if (size > szer) size = szer;
                int[] znaki= new int[size];
				// KonwertujTekst turns each {1}..{8} into a space and records its digit in znaki
				// at the same output position, only for positions below size.
				string tekst = KonwertujTekst(el.oznaczenie,ref znaki,size);
				char[] x;
				int strlen = tekst.Length;
				// The converted text can be shorter than size; copying stops at its end and the
				// loop below pads the rest with spaces.
				if (size > strlen) size = strlen;
                x = tekst.ToCharArray(0, size);
                for (int i = 0; i < size; i++)
                {
                    m_tekst[i] = (byte)x[i];
					if (znaki[i]>0)
					{
						// Example: "A{2}B" converts to "A B" with znaki[1] = 2, so the bytes
						// become 'A', 0x11, 'B'.
						m_tekst[i]=(byte) (0x0F+znaki[i]);//znak specjalny
					}
                }
                for (int i = size; i < szer; i++)
                {
                    m_tekst[i] = 0x20;
                }

                // Cast to 16 bits, the width written to the file.
                m_wartosc = (ushort)el.wartosc;

                // Width, terminator and value.
                return (szer + 1 + 2);

            } // public int run(Tlista olista, Tprojekt projekt, int idx)
            //+++++++++++++++++++++++++ ZAPISZ PLIK ++++++++++++++++++++++++++++++++
            public void zapiszPlik(BinaryWriter w)
            {
                for (int i = 0; i < szer; i++)
                {
                    w.Write(m_tekst[i]);
                }

                w.Write(m_koniec);
                w.Write(m_wartosc);
            }

			/// <summary>
			/// Scans for '{': text before it is copied, a recognised {1}..{8} becomes one space
			/// with its digit stored in znks at that output position, and any other '{' is copied
			/// as a plain character. rozmOrg tracks the output length, so znks indexes line up with
			/// the returned string.
			/// </summary>
			public static string KonwertujTekst(string o,ref int[] znks,int size)
			{
				//konwersja specjalnych znaków w tekście
				int rozmOrg=0;

				int n;
				string wy = "";
				while((n=o.IndexOf("{"))>=0)
				{
					wy += o.Substring(0,n);
					o = o.Remove(0,n);
					rozmOrg+=n;
					int znak=0;
					//konwersja znaki
					if (o.StartsWith("{1}") == true)
					{
						// At most one of these tests can match, since each needs a different digit
						// after '{'.
						znak=1;
					}
					if (o.StartsWith("{2}") == true)
					{
						znak=2;
					}
					
					if (o.StartsWith("{3}") == true)
					{
						znak=3;
					}
					if (o.StartsWith("{4}") == true)
					{
						znak=4;
					}
					if (o.StartsWith("{5}") == true)
					{
						znak=5;
					}
					if (o.StartsWith("{6}") == true)
					{
						znak=6;
					}
					if (o.StartsWith("{7}") == true)
					{
						znak=7;
					}
					if (o.StartsWith("{8}") == true)
					{
						znak=8;
					}
                    // No token matched, so only the '{' is copied; "{9}x" continues with "9}x" and
                    // comes out unchanged.
                    if (znak == 0)
                    {
                        wy += o.Substring(0, 1);
                        o = o.Remove(0, 1);
                        rozmOrg++;
                    }
                    else
                    {
                        // The bound keeps writes inside znks, which the caller sized to size.
                        if (rozmOrg < size)
                        {
                            znks[rozmOrg] = znak;
                        }
                        wy += " ";
                        rozmOrg++;
                        o=o.Remove(0,3);//usun znak
                    }
				}
				
				// Whatever follows the last '{' is copied as it is.
				if (o.Length>0)
				{
					wy += o;
				}
				
				return wy;
			}
        }

        //+++++++++++++++++++++++++ XKLAW ++++++++++++++++++++++++++++++++
        private class Xklaw
        {
            /// <summary>
            /// Key count from GetIleKlawiszy; for a screen table it is reset to 0 when no key has a
            /// function.
            /// </summary>
            private byte m_ileKlawiszy;
            
            /// <summary>
            /// Absolute offset of each key's entry, or 0 for a key without functions.
            /// </summary>
            private ushort[] m_AdresyKlawiszy;
            
            private Xklawisz[] m_klawisze;
            //-------------------------
            public Xklaw()
            {
            }
            //-------------------------
            public int run(TobrazPage obr, Tprojekt projekt, int baza)
            {
                // Sizes a key table: a count byte, a 2-byte offset per key, then per key a
                // function-count byte followed by 2 bytes per function. A null page selects
                // projekt.globalKeys, otherwise the page's klawisze, both indexed up to
                // GetIleKlawiszy.
                m_ileKlawiszy = (byte)projekt.GetIleKlawiszy();

                m_AdresyKlawiszy = new ushort[m_ileKlawiszy];
                m_klawisze = new Xklawisz[m_ileKlawiszy];

                // Counts keys that have at least one function.
                int x = 0;
                // Example: 3 keys where only key 1 has one function: rozm starts at 7, key 1 is
                // placed at baza + 8, key 2 at baza + 11 (then set to 0) and the total is 12,
                // matching 1 + 6 + 1 + 3 + 1 bytes written.
                int rozm = 1 + m_ileKlawiszy * 2;

                if (m_ileKlawiszy == 0)
                {
                    return rozm;
                }

                //klawisze globalne (obraz == null) -- wez je z projektu
                if (obr == null)
                {
                    for (int i = 0; i < m_ileKlawiszy; i++)
                    {
                        int y = 0;

                        m_AdresyKlawiszy[i] = (ushort)(rozm + baza);
                        
                        // The function-count byte is counted even for a key with no functions,
                        // because zapiszPlik then writes a lone zero byte.
                        rozm++;

                        Xklawisz klawisz = new Xklawisz();
                    
                        klawisz.m_ileFunkcji = (byte)projekt.globalKeys[i].funkcje.Count;

                        if (klawisz.m_ileFunkcji > 0)
                        {
                            x++;
                            klawisz.m_funkcje = new Xfunkcja[klawisz.m_ileFunkcji];

                            foreach (Tfunkcja f in projekt.globalKeys[i].funkcje)
                            {
                                Xfunkcja xf = new Xfunkcja();
                                xf.m_kodFunkcji = (byte)f.funkcja;
                                xf.m_argumentFunkcji = (byte)f.argument;
                                klawisz.m_funkcje[y] = xf;
                                rozm += 2;
                                y++;
                            }

                            m_klawisze[i] = klawisz;
                        }
                        else
                        {
                            // Offset 0 marks an empty key; zapiszPlik tests it to write that zero
                            // byte.
                            m_AdresyKlawiszy[i] = 0;
                        }

                    } // for i ...
                }
                else
                {

                    for (int i = 0; i < m_ileKlawiszy; i++)
                    {
                        int y = 0;

                        m_AdresyKlawiszy[i] = (ushort)(rozm + baza);

                        rozm++;

                        Xklawisz klawisz = new Xklawisz();

                        klawisz.m_ileFunkcji = (byte)obr.klawisze[i].funkcje.Count;

                        if (klawisz.m_ileFunkcji > 0)
                        {
                            x++;
                            klawisz.m_funkcje = new Xfunkcja[klawisz.m_ileFunkcji];

                            foreach (Tfunkcja f in obr.klawisze[i].funkcje)
                            {
                                Xfunkcja xf = new Xfunkcja();
                                xf.m_kodFunkcji = (byte)f.funkcja;
                                xf.m_argumentFunkcji = (byte)f.argument;
                                klawisz.m_funkcje[y] = xf;
                                rozm += 2;
                                y++;
                            }

                            m_klawisze[i] = klawisz;
                        }
                        else
                        {
                            m_AdresyKlawiszy[i] = 0;
                        }

                    } // for i ...

                    // Only screen tables collapse: with no functions on any key the table shrinks
                    // to its count byte, written as 0. The global table keeps every slot.
                    if (x < 1)
                    {
                        m_ileKlawiszy = 0;
                        rozm = 1;
                    }
                }

                return rozm;
            } // public int run(TobrazPage obr, Tprojekt projekt, int baza)
            //+++++++++++++++++++++++++ ZAPISZ PLIK ++++++++++++++++++++++++++++++++
            public void zapiszPlik(BinaryWriter w)
            {
                // Written in the order run sized: count, offsets, then each key's entry.
                w.Write(m_ileKlawiszy);

                for (int i = 0; i < m_ileKlawiszy; i++)
                {
                    w.Write(m_AdresyKlawiszy[i]);
                }
                for (int i = 0; i < m_ileKlawiszy; i++)
                {

                    // Keys without functions have offset 0 and no Xklawisz object, so this test
                    // keeps the writer away from the null slot.
                    if (m_AdresyKlawiszy[i] != 0)
                    {
                        w.Write(m_klawisze[i].m_ileFunkcji);

                        for (int j = 0; j < m_klawisze[i].m_ileFunkcji; j++)
                        {
                            m_klawisze[i].m_funkcje[j].zapiszPlik(w);
                        }
                    }
                    else
                    {
                        w.Write((byte)0);
                    }
                }
            } // public void zapiszPlik(BinaryWriter w)
        }// klasa Xklaw

        /// <summary>
        /// One key's function list, filled directly by Xklaw.run.
        /// </summary>
        private class Xklawisz
        {
            public byte m_ileFunkcji;
            
            public Xfunkcja[] m_funkcje;
            //-------------------------
            public int run(TobrazPage obr, Tprojekt projekt, int baza)
            {
                // nie uzywana
                return 0;
            }

            public Xklawisz()
            {
            }
        }

        /// <summary>
        /// Two bytes per function, code then argument, the 2 that Xklaw and Xmenu count for each.
        /// </summary>
        private class Xfunkcja
        {
            public byte m_kodFunkcji;
            public byte m_argumentFunkcji;
            //-------------------------
            //+++++++++++++++++++++++++ ZAPISZ PLIK ++++++++++++++++++++++++++++++++
            public void zapiszPlik(BinaryWriter w)
            {
                w.Write(m_kodFunkcji);
                w.Write(m_argumentFunkcji);
            }
        } //klasa Xfunkcja

//**********************************************************
            public class Xdane
            {
                /// <summary>
                /// Offsets of the block count byte, the point table and the first block's point
                /// table, written first in the section.
                /// </summary>
                public ushort m_2bloki;
                public ushort m_2punkty;
                public ushort m_2pktoff;
    
                /// <summary>
                /// Built only in zapiszPlik, indexed by point ID.
                /// </summary>
                public Xpunkt[] xpunkty;   //tablica punktow
                public byte blok_cnt;      // ilosc blokow

                public Xblok[] xbloki;    //kolejne bloki adresow punktow
                public byte pkt_cnt;      // ilosc punktow
                
                /// <summary>
                /// Points of remote controllers, each pointing at a block.
                /// </summary>
                private ArrayList punkty;   //punkty sterownikow zdalnych
                private ArrayList bloki;    //bloki punktów
                /// <summary>
                /// Points of local controllers, each with a fixed blok code and relative address.
                /// </summary>
                private ArrayList punktyWew;//punkty wewnetrzne

                public Xdane() 
                {
                    punkty = new ArrayList();
                    punktyWew= new ArrayList();
                    bloki = new ArrayList();    //bloki adresow punktow
                }
                
                /// <summary>
                /// Sizes the data section: three 2-byte offsets and 4 filler bytes, a 3-byte entry
                /// per point ID, 4 filler bytes, the block count and 8-byte block headers, 4 more
                /// filler bytes, then each block's point table. Local points are checked and stored
                /// in punktyWew, remote points are grouped into blocks; bad addresses are reported
                /// and counted, not thrown.
                /// </summary>
                public int run(Tprojekt projekt, int baza)
                {
                    //poczatek:
                    int rozm = 10;

                    m_2punkty = (ushort) (baza + rozm);
                    // IDs run from 0 to lastPunktID, so the table has one slot more than the last
                    // ID; IDs with no point get a filler entry.
                    pkt_cnt = (byte)(1 + projekt.lastPunktID());
                    // Example: baza 500 and last ID 4 give pkt_cnt 5, m_2punkty 510 and rozm 10 +
                    // 15 + 4 = 29, so m_2bloki is 529.
                    rozm += 3 /*3 bajty blok+adres*/ * pkt_cnt;
                    
                    rozm+=4*sizeof(byte);

                    m_2bloki =(ushort) (baza + rozm);
                    blok_cnt = 0;
                    
                    int blk = 0; //licznik blokow
                    foreach (TsterownikPage spage in projekt.sterowniki)
                    {
                        if (spage.zdalny == true)
                        {//sterownik zdalny - punkty w blokach
                            // Remote points go into blocks and skip the per-type checks below.
                            prepareBlocks(spage.punkty, ref blk,spage.node);
                            continue;
                        }

                        foreach (Tpunkt p in spage.punkty)
                        {
                            Xpunkt xp = new Xpunkt();
                            xp.ID = (byte)p.ID;

                            // Each type maps to a fixed blok code and address range, and the
                            // address is stored relative to that range's start; example: tWY at
                            // 7010 gives blok 7 and adr 10. Out of range, adr keeps 0xFFFF from
                            // the Xpunkt constructor and an error is logged.
                            if (p.typ == (byte)TpunktTyp.tWE)
                            {
                                xp.blok = 0;
                                if (p.adres >= 0 && p.adres < 512)
                                    xp.adr = (ushort)p.adres;
                                else
                                {
                                    projekt.raport += "\nBłąd! Zły adres punktu: " + p.Nazwa + " [ " + Convert.ToString(p.adres, 10) + " ] w sterowniku: " + spage.sterownik.nazwaSterownika + "\n    Wymagany zakres:  0 - 511\n";
                                    projekt.errorCnt++;
                                }
                            }
                            if (p.typ == (byte)TpunktTyp.tWY)
                            {
                                xp.blok = 7;
                                if (p.adres >= 7000 && p.adres < 9048) xp.adr = (ushort)(p.adres-7000);
                                else
                                {
                                    projekt.raport += "\nBłąd! Zły adres punktu: " + p.Nazwa + " [ " + Convert.ToString(p.adres, 10) + " ] w sterowniku: " + spage.sterownik.nazwaSterownika + "\n    Wymagany zakres:  7000 - 9047\n";
                                    projekt.errorCnt++;
                                }
                            }
                            if (p.typ == (byte)TpunktTyp.tWYin)
                            {
                                xp.blok = 3;
                                if (p.adres >= 0 && p.adres < 256) xp.adr = (ushort)p.adres;
                                else
                                {
                                    projekt.raport += "\nBłąd! Zły adres punktu: " + p.Nazwa + " [ " + Convert.ToString(p.adres, 10) + " ] w sterowniku: " + spage.sterownik.nazwaSterownika + "\n    Wymagany zakres:  0 - 255\n";
                                    projekt.errorCnt++;
                                }
                            }
                            if (p.typ == (byte)TpunktTyp.tPARint)
                            {
                                xp.blok = 8;
                                if (p.adres >= 4000 && p.adres < 4256) xp.adr = (ushort)(p.adres - 4000);
                                else
                                {
                                    projekt.raport += "\nBłąd! Zły adres punktu: " + p.Nazwa + " [ " + Convert.ToString(p.adres, 10) + " ] w sterowniku: " + spage.sterownik.nazwaSterownika + "\n    Wymagany zakres:  4000 - 4255\n";
                                    projekt.errorCnt++;
                                }
                            }
                            
                            // Added even after an address error or for another type, in which case
                            // blok and adr keep 0xFF and 0xFFFF.
                            punktyWew.Add(xp);

                        }//foreach punkty w sterownikpage
                    }//foreach sterowniki w projekcie
                        
                    //wyrownanie blokow do 8
                    foreach (Xblok p in bloki)
                    {
                        // Blocks of type 0 and 1 are moved down to a multiple of 8 and lengthened
                        // by the same amount; a block at 13 with size 5 becomes 8 with size 10,
                        // still covering 13 to 17.
                        int dowyrownania = 0;
                        if (p.typ == 0)
                        {
                            dowyrownania = p.adr % 8;
                        }
                        if (p.typ == 1)
                        {
                            // Type 1 addresses are aligned relative to 7000.
                            dowyrownania = (p.adr - 7000) % 8;
                        }

                        if (dowyrownania > 0)
                        {
                            p.adr -= dowyrownania;
                            p.size += (ushort) dowyrownania;
                        }
                    }
                    blok_cnt = (byte)blk; 
                    // Continuing the example with two blocks: 29 + 17 = 46, plus 4 filler bytes is
                    // 50, so m_2pktoff is 550.
                    rozm += blok_cnt*8 /*naglowki blokow*/ + 1 /*ilosc blokow*/ ;

                    rozm += 4 * sizeof(byte);

                    m_2pktoff =(ushort) (baza + rozm);
                    
                    foreach (Xblok p in bloki)
                    {
                        // Block tables are laid out back to back in list order, with sizes taken
                        // after alignment, the same order zapiszPlik writes them.
                        p.pkt_off = (ushort)(rozm+baza);
                        rozm += p.size;
                    }
                        
                    return rozm;
                }//public int run(Tprojekt projekt, int baza)
                //+++++++++++++++++++++++++ ZAPISZ PLIK ++++++++++++++++++++++++++++++++
                public void zapiszPlik(BinaryWriter w)
                {
                    // Each group of four pustyI bytes is one of the 4-byte gaps run added.
                    w.Write(m_2bloki);
                    w.Write(m_2punkty);
                    w.Write(m_2pktoff);
                    
                    byte pustyI = 0x2A;
                    w.Write(pustyI);
                    w.Write(pustyI);
                    w.Write(pustyI);
                    w.Write(pustyI);

                    // Rebuilt here from both lists by point ID; a remote point sharing an ID with
                    // a local one replaces it, because punkty is applied second.
                    xpunkty = new Xpunkt[pkt_cnt];
                    foreach (Xpunkt x2 in punktyWew)
                    {
                        xpunkty[x2.ID] = new Xpunkt();
                        xpunkty[x2.ID].adr = x2.adr;
                        xpunkty[x2.ID].blok = x2.blok;
                    }
                    foreach (Xpunkt x in punkty)
                    {
                        xpunkty[x.ID] = new Xpunkt();
                        xpunkty[x.ID].adr = x.adr;
                        xpunkty[x.ID].blok = x.blok;
                    }
                    
                    for (int i = 0; i < pkt_cnt; i++)
                    {
                        if (xpunkty[i] != null)
                        {
                            xpunkty[i].zapiszPlik(w);
                        }
                        else
                        {
                            // An unused ID still writes a 3-byte entry (0xFF, 0xFFFF) so the later
                            // offsets stay right.
                            Xpunkt xp0 = new Xpunkt();
                            xp0.zapiszPlik(w);
                        }
                    }

                    w.Write(pustyI);
                    w.Write(pustyI);
                    w.Write(pustyI);
                    w.Write(pustyI);

                    // This byte sits at m_2bloki.
                    w.Write(blok_cnt);

                    foreach (Xblok x in bloki)
                    {
                        x.zapiszPlik(w);
                    }

                    w.Write(pustyI);
                    w.Write(pustyI);
                    w.Write(pustyI);
                    w.Write(pustyI);

                    foreach (Xblok x in bloki)
                    {
                        x.zapiszPunktyPlik(w);
                    }
                }//zapiszPlik
                /// <summary>
                /// Places each point of one remote controller: into an existing block of the same
                /// type and node if checkBlocks can stretch one to cover it, otherwise into a new
                /// one-point block numbered by blk.
                /// </summary>
                private void prepareBlocks(ArrayList punktySter, ref int blk, int node)
                {
                    //przegladaj punkty sterownika, tworzac nowe bloki lub rozszerzajac istniejace
                    Xblok b;
                    foreach (Tpunkt p in punktySter)
                    {
                        if (checkBlocks(p, node) == false)
                        {

                            b = new Xblok();
                            b.adr = (ushort)p.adres;
                            b.size = 1;
                            b.typ = (byte)p.typ;
                            b.node = (byte)node;
                            b.ID = (byte)blk;
                            Xpunkt xp = new Xpunkt();
                            xp.adr = (ushort)p.adres;
                            xp.ID = (byte)p.ID;
                            // A point's blok is its block number with bit 0x40 set.
                            xp.blok = (byte)(b.ID | 0x40);
                            b.punktyw.Add(xp);

                            bloki.Add(b);
                            blk++;

                            punkty.Add(xp);
                        }
                    }
                }

                //sprobuj wstawic punkt do istniejacego bloku - jezeli sie nie miesci zwroc false
                private bool checkBlocks(Tpunkt pkt, int node)
                {
                    // Takes the first block of the same type and node that can cover the point
                    // within 64 addresses, stretches it and adds the point. Example: block at 100
                    // with size 5 and a point at 90: 105 is not above 154, so it becomes 90 with
                    // size 15; a point at 120 then gives 30 < 64 and 30 >= 15, so size 31. Returns
                    // false when no block fits.
                    foreach (Xblok b in bloki)
                    {
                        //jezeli ten sam typ i ten sam sterownik
                        if (b.typ == pkt.typ && b.node == node)
                        {
                            //jezeli adres nizszy niz poczatek bloku
                            if (b.adr > pkt.adres)
                            {
                                // Moving the start down to this point would make the block span
                                // more than 64 addresses, so the next block is tried.
                                if (b.adr + b.size > 64 + pkt.adres)
                                {
                                    continue;
                                }
                                //modyfikuj blok
                                b.size += (byte)(b.adr - pkt.adres);
                                b.adr = (ushort)pkt.adres;
                            }
                            else
                            {
                                if (pkt.adres - b.adr < 64)
                                {
                                    // A point already inside the block leaves its size unchanged.
                                    if (pkt.adres - b.adr >= b.size)
                                    {
                                        b.size = (byte)(1 + pkt.adres - b.adr);
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }

                            //dodaj punkt do bloku
                            Xpunkt xp = new Xpunkt();
                            xp.ID = (byte)pkt.ID;
                            xp.blok = (byte)(b.ID|0x40);
                            xp.adr = (ushort) pkt.adres;
                            b.punktyw.Add(xp);
                            punkty.Add(xp);

                            return true;
                        }
                    }//foreach bloki
                    return false;
                }

            } //class Xdane
            
            /// <summary>
            /// One read block for a remote node: zapiszPlik writes its 8-byte header and
            /// zapiszPunktyPlik its table of point IDs.
            /// </summary>
            public class Xblok 
            {
                public byte node;       //numer stacji
                /// <summary>
                /// Derived from typ when the header is written.
                /// </summary>
                public byte fun;        //kod funkcji odczytu
                /// <summary>
                /// Copied from adr when the header is written.
                /// </summary>
                public ushort adres;    //adres poczatkowy bloku
                /// <summary>
                /// Number of addresses covered, which is also the length of the point table.
                /// </summary>
                public ushort size;     //dlugosc zakresu
                public ushort pkt_off;  //offset tablicy punktow bloku

                //obsluga struktur    
                public byte typ;        //typ bloku
                /// <summary>
                /// Start address used while grouping; alignment in Xdane.run may lower it.
                /// </summary>
                public int adr;         //adres bazowy dla pierwszego punktu w bloku
                public byte ID;         //indeks bloku
                public byte[] punkty;   //indeksy punktow w bloku
                public ArrayList punktyw;  //punkty w bloku
                public Xblok() 
                {
                    punktyw = new ArrayList();
                    // 0xFF until prepareBlocks assigns the block number.
                    ID=0xFF;
                }
                //zapisz tablice punktow bloku
                public void zapiszPunktyPlik(BinaryWriter w)
                {
                    //wypelnij tablice bloku wartoscia 0xFF dla niezdefiniowanych punktów
                    if (size > 0)
                    {
                        // Table of size bytes, one per covered address: index is the address minus
                        // adr, value the point ID, 0xFF where no point sits. Example: adr 8, size
                        // 10 and a point with ID 3 at 13 put 3 in byte 5.
                        punkty = new byte[size];
                        for (int i = 0; i < size; i++)
                        {
                            punkty[i] = 0xFF;
                        }

                        foreach (Xpunkt p in punktyw)
                        {
                            punkty[p.adr - adr] = p.ID;
                        }
                    }

                    //zapisz
                    if (punkty != null)
                    {
                        for (int i = 0; i < size; i++)
                        {
                            w.Write(punkty[i]);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < size; i++)
                        {
                            byte pustyI = 0xFF;
                            w.Write(pustyI);
                        }
                    }
                }
                //zapisz naglowek bloku
                public void zapiszPlik(BinaryWriter w)
                {
                    w.Write(node);

                    switch (typ)
                    {
                        // typ 0 is written as 2 and typ 2 as 4; any other typ is written
                        // unchanged.
                        case 0:
                            fun = 2;
                            break;
                        case 2:
                            fun = 4;
                            break;
                        case 1:
                        default:
                            fun = typ;
                            break;
                    }
                    w.Write(fun);

                    adres = (ushort)adr;
                    w.Write(adres);
                    w.Write(size);
                    w.Write(pkt_off);
                }
            }//class Xblok
            //punkt - blok i adres
            public class Xpunkt
            {
                /// <summary>
                /// A 3-byte point entry: blok code then 16-bit address.
                /// </summary>
                public byte blok;
                public ushort adr;
                public byte ID;     //indeks punktu
                public Xpunkt()
                {
                    // Defaults written for IDs without a point and kept for local points with a
                    // bad address.
                    blok = 0xff;
                    adr = 0xffff;
                    ID = 0xFF;
                }
                //zapisz na dysk
                public void zapiszPlik(BinaryWriter w)
                {
                    w.Write(blok);
                    w.Write(adr);
                }
            }
        
//**********************************************************
                
        //komparator uzywany w Xlinia.run przy wpisywaniu obiektow do linii
        public class TobjCompare : System.Collections.IComparer
        {
            /// <summary>
            /// Negative when x lies left of y; ArrayList.Sort in Xlinia.run uses it to order line
            /// objects by ascending x.
            /// </summary>
            int System.Collections.IComparer.Compare(object x, object y)
            {
                Tobj x2 =(Tobj) x;
                Tobj y2 = (Tobj)y;

                return x2.x - y2.x;
            }
        }
    }
}
