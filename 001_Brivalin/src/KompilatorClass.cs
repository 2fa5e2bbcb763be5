/*
 * Turns a project's programs, pages, wires, points and blocks into a binary image for a
 * controller, and writes that image, a text report and an address list next to the project file.
 * SetProjekt must come before kompiluj. kompiluj first settles every named address: manual ones
 * are checked, and automatic ones get free indexes from 0x40 up. For each page it then spreads
 * addresses along wires with Make_Drut_Adr and Get_Drut_Conection, numbers the block outputs, and
 * emits the blocks sorted by position, with one address record per port found by Get_Port_Adr.
 * Errors and notes are counted and added to raport without stopping the run, so the .rap, .adr and
 * .epr files are written even when errors occurred.
 */
using System;
using System.Collections;
using Brivalin;
using System.IO;
using System.Drawing;       // Point, Rectangle
using System.Resources;

namespace Brivalin {
  public class KompilatorClass
  {
    /// <summary>
    /// kompiluj reads the project throughout, so SetProjekt has to be called first.
    /// </summary>
    private Tav_projekt projekt1;

    /// <summary>
    /// Output image, allocated anew at 32 KiB by each kompiluj call.
    /// </summary>
    private byte[] wynik;
    private int baza = 0;
    /// <summary>
    /// Report lines, recreated by each kompiluj call: errors, optional notes and a closing summary,
    /// later written to the .rap file.
    /// </summary>
    public System.Collections.ArrayList raport;

    /// <summary>
    /// Element lists of the page being compiled. They are replaced for each page and read by
    /// Make_Drut_Adr, Get_Drut_Conection and Get_Port_Adr.
    /// </summary>
    private System.Collections.ArrayList m_pListaBlk;
    private System.Collections.ArrayList m_pListaDrut;
    private System.Collections.ArrayList m_pListaStrPkt;
    /// <summary>
    /// Copies of every project and system address, plus one entry for each numbered block output.
    /// FindPktAdr searches it by name and ZapiszAdresy writes it out.
    /// </summary>
    private System.Collections.ArrayList m_ListaAdrPkt;

    /// <summary>
    /// Next free index for each address type. Only types 2 and 5 advance, as block outputs are
    /// numbered. They are not reset between pages or programs, so the numbering runs through the
    /// whole project.
    /// </summary>
    private int[] m_nLastTypAdr;

    //  Zmienne używane w podczasz kompilacji
    private int m_nCompErrors;   //  Liczba błędów podczas kompilacji
    private int m_nCompInfo;     //  Liczba uwag podczas kompilacji

    private int m_nIleCompBlok;  //  Liczba przetwarzanych bloków stronicy
    private int m_nIleCompDrut; //  Liczba przetwarzanych drutów stronicy
    private int m_nIleCompPkt;   //  Liczba przetwarzanych punktów stronicy

    /// <summary>
    /// Next write position in wynik; once kompiluj ends it is also the number of bytes used.
    /// </summary>
    private int idx;



    /// <summary>
    /// Hands out the buffer itself, not a copy, together with its used length; only bytes 0 to
    /// cnt-1 carry data.
    /// </summary>
    public void getWynik(ref byte[] buf, ref int cnt)
    {
        buf = wynik;
        cnt = idx;
    }

    public void SetProjekt(Tav_projekt p)
    {
        projekt1 = p;
    }

    /// <summary>
    /// Error and note counts from the last kompiluj call.
    /// </summary>
    public void getResult(ref int nErrors, ref int nInfo)
    {
        nErrors = m_nCompErrors;
        nInfo = m_nCompInfo;
    }

        //-------------------------------------------------------------------------
        //*========================================================================
        public void kompiluj( ref System.Collections.ArrayList Biblioteka )
        {
            // Every report message below is looked up by key in the Brivalin.Teksty resources.
            System.Resources.ResourceManager rmanager = new System.Resources.ResourceManager("Brivalin.Teksty", typeof(Brivalin.Form1).Assembly);
            m_nCompErrors = 0;
            m_nCompInfo = 0;
            m_nIleCompBlok = 0;
            m_nIleCompDrut = 0;
            m_nIleCompPkt = 0;
            sadr aadr = new sadr();
            int nRam = 0;

            raport = new System.Collections.ArrayList();

            // One counter per address type 0 to 15; types 7 and 8 start at 0x40, the same lower
            // bound the automatic allocation below uses.
            m_nLastTypAdr = new int[16];

            for (byte nTyp = 0; nTyp < 16; nTyp++)
            {
                m_nLastTypAdr[nTyp] = 0;
            }

            m_nLastTypAdr[7] = 0x40;
            m_nLastTypAdr[8] = 0x40;

            m_ListaAdrPkt = new System.Collections.ArrayList();
            // Occupancy maps: bAdrA covers type 0x08 indexes 0 to 590 and bAdrB covers type 0x07
            // indexes 0 to 2047. A true entry means the index is taken; all entries start false by
            // C# default.
            bool[] bAdrA = new bool[591];
            bool[] bAdrB = new bool[2048];

            for (int i = 0; i < 512; i++)
            {
                bAdrA[i] = false;
            }
            for (int i = 0; i < 2048; i++)
            {
                bAdrB[i] = false;
            }

            // The first pass marks the indexes of manual addresses so automatic allocation cannot
            // reuse them. Two manual addresses with the same index raise no error here.
            // Out-of-range manual indexes are reported but are still copied into m_ListaAdrPkt by
            // the next pass.
            foreach (Tav_AdresClass item in projekt1.GetAdresy())
            {
                if (!item.automatyczny)
                {
                    if (item.typ_adr == 0x08)
                    {
                        if ((item.indeks >= 0) && (item.indeks < 591))
                        {
                            bAdrA[item.indeks] = true;
                        }
                        else
                        {
                                    //  Błąd Zły adres
                                    raport.Add(rmanager.GetString("StringErrorZlyAdres") + item.nazwa + " = " + item.indeks);
                                    m_nCompErrors++;
                        }
                    }
                    if (item.typ_adr == 0x07)
                    {
                        if ((item.indeks >= 0) && (item.indeks < 2048))
                        {
                            bAdrB[item.indeks] = true;
                        }
                        else
                        {
                                    //  Błąd Zły adres
                                    raport.Add(rmanager.GetString("StringErrorZlyAdres") + item.nazwa + " = " + item.indeks);
                                    m_nCompErrors++;                            
                        }
                    }
                }
            }


            // The second pass copies every project address. An automatic type 0x07 or 0x08 address
            // takes the lowest free index at or above 0x40, so indexes below 0x40 can only be held
            // by manual addresses. Example: with 0x40 and 0x41 taken manually, the first automatic
            // type 0x07 address gets 0x42. Automatic addresses of other types keep their index.
            foreach (Tav_AdresClass item in projekt1.GetAdresy())
            {
                Tav_AdresClass adrList;
                adrList = new Tav_AdresClass(item);

                int AdrIndex=-1;
                if (adrList.automatyczny)
                {
                    if (adrList.typ_adr == 0x07)
                    {
                        for (int i = 0x40; i < 2048; i++)
                        {
                            if (!bAdrB[i])
                            {
                                AdrIndex = i;
                                adrList.indeks = AdrIndex;
                                bAdrB[AdrIndex] = true;
                                break;
                            }
                        }
                        // When no slot is free, AdrIndex stays -1 and the copy keeps the index it
                        // already had.
                        if (AdrIndex < 0)
                        {
                            raport.Add(rmanager.GetString("StringErrorBrakPamieci") + item.nazwa);
                            m_nCompErrors++;
                        }
                    }
                    if (adrList.typ_adr == 0x08)
                    {
                        for (int i = 0x40; i < 591; i++)
                        {
                            if (!bAdrA[i])
                            {
                                AdrIndex = i;
                                adrList.indeks = AdrIndex;
                                bAdrA[AdrIndex] = true;
                                break;
                            }
                        }
                        if (AdrIndex < 0)
                        {
                            raport.Add(rmanager.GetString("StringErrorBrakPamieci") + item.nazwa);
                            m_nCompErrors++;
                        }
                    }
                }
                m_ListaAdrPkt.Add(adrList);
            }

            // System addresses are appended unchanged after the project's own addresses.
            foreach (Tav_AdresClass item in projekt1.getAdresySys())
            {
                Tav_AdresClass ASys;

                ASys = new Tav_AdresClass(item);

                m_ListaAdrPkt.Add(ASys);
            }

                        // Header layout: bytes 0-1 hold the total length and bytes 2-3 the length
                        // without images, both filled in at the end. Bytes 4 and 5 hold the cycle
                        // values, where CyklProg2*10 keeps only its low byte. Bytes 6-9 hold the
                        // start offsets of up to two programs, and byte 10 holds SterNr. Every
                        // multi-byte value is little-endian.
                        wynik = new byte[32*1024];

                       baza = 32*1024;

                       // Tworzenie nagłówka pliku
                       // 2 pierwsze bajty - są dopisywane na końcu

                       wynik[4] =(byte) projekt1.CyklProg1;
                       wynik[5] =(byte) (projekt1.CyklProg2 * 10);
                       wynik[10] = (byte)projekt1.SterNr;
            // Without bS20: byte 11 is 0, 12 is the baud rate, 13 the parity, and text starts at
            // 14. With bS20: byte 11 is the module count, followed by one id byte per module, then
            // baud and parity. For example, 3 modules put the ids at 12-14, baud at 15, parity at
            // 16, and text from 17.
            if ( !projekt1.bS20 )
            {
             wynik[11] = 0;
             wynik[12] = (byte)projekt1.RsBaud;
             wynik[13] = (byte)projekt1.RsParity;

             idx = 14;
            }
            else
            {
             idx = 12;

             wynik[11] = (byte)projekt1.GetModuly().Count;
             for (int i = 0; i < projekt1.GetModuly().Count; i++)
             {
                 ModulClass mod = (ModulClass)projekt1.GetModuly()[i];
                 wynik[12 + i] = (byte)mod.id;
                 idx++;
             }

             wynik[idx] = (byte)projekt1.RsBaud;
             idx++;
             wynik[idx] = (byte)projekt1.RsParity;
             idx++;
            }
            

            // Five texts follow, each ended by a 0 byte. An empty text still takes its terminator,
            // so this part is at least 5 bytes long. Each char is stored as its low byte only.
            if (projekt1.str1.Length > 0) kopiujTekst(ref wynik, ref idx, projekt1.str1);
            wynik[idx] = 0;
            idx++;

                       if (projekt1.str2.Length > 0) kopiujTekst(ref wynik, ref idx, projekt1.str2);
                       wynik[idx]= 0;
                       idx++;

                       if (projekt1.str3.Length > 0)  kopiujTekst(ref wynik, ref idx, projekt1.str3);
                       wynik[idx]= 0;
                       idx++;

                       if (projekt1.str4.Length > 0)  kopiujTekst(ref wynik, ref idx, projekt1.str4);
                       wynik[idx]= 0;
                       idx++;

                       if (projekt1.str5.Length > 0)  kopiujTekst(ref wynik, ref idx, projekt1.str5);
                       wynik[idx]= 0;
                       idx++;


                       // j counts programs. Before each program is emitted, its start position
                       // goes into bytes 6+2j and 7+2j.
                       int j = 0;
                       
                       foreach (Tav_Prog prog in projekt1.getProgramList())
                       {                      
                           wynik[6 + j * 2] = (byte)(idx & 0xFF);
                           wynik[7 + j * 2] = (byte)((idx & 0xFF00) >> 8);

                           // One sadr is created per program and reused for every point on every
                           // page of that program.
                           aadr = new sadr();
                           foreach (Tav_Strona strona in prog.getStrony())
                           {
                               int SrodowisoSize = 0;
                               
                               m_pListaBlk = new System.Collections.ArrayList();
                               m_pListaDrut = new System.Collections.ArrayList();
                               m_pListaStrPkt = new System.Collections.ArrayList();
                               System.Collections.ArrayList MojaStrList = new ArrayList();
                               // Fills the block, wire and point lists of this page.
                               strona.Elementy(ref m_pListaBlk, ref m_pListaDrut, ref m_pListaStrPkt, ref MojaStrList);

                               m_nIleCompDrut += m_pListaDrut.Count;
                               m_nIleCompPkt += m_pListaStrPkt.Count;



                               // Wires are reset before addresses are spread; Make_Drut_Adr treats
                               // address type 0x80 as not yet assigned.
                               foreach (Tav_Drut drut in m_pListaDrut)
                               {
                                   drut.inicjuj();
                               }
                               
                               foreach (Tav_Punkt pkt in m_pListaStrPkt)
                               {
                                   // A constant becomes type 13, with its value as 16-bit sign and
                                   // magnitude. Tracing -5: its low 16 bits 0xFFFB are flipped to
                                   // 0x0004, incremented to 0x0005, and bit 15 is added, giving
                                   // 0x8005. A non-numeric name goes to the catch and is reported.
                                   if (pkt.GetTyp() == 9) // Stała wartość
                                   {
                                       aadr.typ = 13; // D
                                       try
                                       {
                                           int valStala = Convert.ToInt32(pkt.GetNazwa());
                                           if (valStala >= 0)
                                               aadr.war =  (UInt16)valStala;
                                           else
                                           {
                                               valStala = valStala ^ 0xFFFF;
                                               valStala++;
                                               valStala |= 0x8000;
                                               aadr.war = (UInt16)valStala;
                                           }

                                       }
                                       catch
                                       {
                                           raport.Add(ErrorText(rmanager.GetString("StringErrorZlaStala"), "?????", prog.nazwa, strona.getNazwa(), pkt.GetNazwa()));
                                           m_nCompErrors++;
                                       }
                                   }
                                   else
                                   {
                                       // Any other point takes its address by name from
                                       // m_ListaAdrPkt. On failure FindPktAdr leaves type 0x0D
                                       // with value 0, and that value is still spread onto the
                                       // wire below.
                                       if (FindPktAdr(ref aadr, pkt.GetNazwa()) != 0)
                                       {
                                           //  Błąd brak adresu
                                           raport.Add(ErrorText(rmanager.GetString("StringErrorBrakAdresu"), "?????", prog.nazwa, strona.getNazwa(), pkt.GetNazwa()));
                                           m_nCompErrors++;
                                       }
                                   }

                                   // Puts the address on every wire touching the point's
                                   // connection position; -1 means one of those wires already
                                   // carried a different address.
                                   Point pp = pkt.getPortPoint(1);
                                   if (Make_Drut_Adr(pp.X, pp.Y, aadr) < 0)
                                   {
                                       //  Błąd zwarcie
                                       raport.Add(ErrorText(rmanager.GetString("StringErrorZwarcie"), pkt.GetNazwa(), prog.nazwa, strona.getNazwa(), ""));
                                       m_nCompErrors++;
                                   }

                               }


                               // Copies each addressed wire's address to every wire touching its
                               // points until nothing changes. zwarcie keeps this result for the
                               // check made after the outputs are numbered.
                               int zwarcie = Get_Drut_Conection();
                               if (zwarcie < 0)
                               {
                                    //  Błąd zwarcie
                                    raport.Add(ErrorText(rmanager.GetString("StringErrorZwarcie"), "?????", prog.nazwa, strona.getNazwa(), ""));
                                    m_nCompErrors++;
                               }

                          // Nadawanie adresów wyjściom bloków
                          foreach (Tav_BlokDef blk in m_pListaBlk)
                          {
                              // The block's top-left corner turns each port's offset into a page
                              // position.
                              int lewo = blk.getRectangle(1).Left;
                              int gora = blk.getRectangle(1).Top;

                              foreach (Tav_Port port in blk.GetPortList())
                              {
                                  aadr = new sadr();
                                  // Each output port is numbered: an odd port type becomes address
                                  // type 5 with prefix A, an even one type 2 with prefix B.
                                  // Example: the first two odd outputs in the project get A0 and
                                  // A1.
                                  if (!port.isInput())
                                  {
                                      Point pw = port.getConnectionPoint(lewo, gora);
                                      aadr.typ = (byte)port.typ;
                                      string prefiks = "A";
                                      if ((aadr.typ & 1) != 0)
                                      {
                                          aadr.typ = 5;
                                      }
                                      else
                                      {
                                          aadr.typ = 2;
                                          prefiks = "B";
                                      }
                                      aadr.war = (UInt16)m_nLastTypAdr[aadr.typ];

                                      // The counter advances and a name is recorded only when at
                                      // least one unassigned wire took the address. An unconnected
                                      // output (0) or a clash (-1) leaves the index free for the
                                      // next output.
                                      if (Make_Drut_Adr(pw.X, pw.Y, aadr) > 0)
                                      {
                                          m_nLastTypAdr[aadr.typ]++;
                                          Tav_AdresClass nowyAdr = new Tav_AdresClass();
                                          nowyAdr.typ_adr = aadr.typ;
                                          nowyAdr.indeks = aadr.war;
                                          nowyAdr.nazwa = prefiks + nowyAdr.indeks;
                                          m_ListaAdrPkt.Add(nowyAdr);
                                      }
                                  }
                              }
                          }

                          // Sends the new output addresses through the wires. A clash not already
                          // reported above is a short on a block output's net.
                          if (Get_Drut_Conection() < 0 && zwarcie == 0)
                          {
                               //  Błąd zwarcie
                               raport.Add(ErrorText(rmanager.GetString("StringErrorZwarcie"), "?????", prog.nazwa, strona.getNazwa(), ""));
                               m_nCompErrors++;
                          }

                          // Selection sort on copies made with the Tav_BlokDef copy constructor.
                          // Each round takes the block with the smallest X, and on equal X the
                          // smaller Y; blocks tied on both keep list order. Example: (10,50),
                          // (10,20), (5,90) come out as (5,90), (10,20), (10,50).
                          ArrayList posortowane = new ArrayList();
                          ArrayList lista = new ArrayList();

                          foreach (Tav_BlokDef blk in m_pListaBlk)
                          {
                              Tav_BlokDef blk_copy = new Tav_BlokDef(blk);
                              lista.Add(blk_copy);
                          }

                          while (lista.Count>0)
                          {
                            //Posortuj wedlug X wedlug Y

                            int najmniejszyindex=0;                           

                            Tav_BlokDef najmniejszy = (Tav_BlokDef)lista[0];
                            int najmniejszyX=najmniejszy.getRectangle(1).X;
                            int najmniejszyY=najmniejszy.getRectangle(1).Y;

                            for (int i = 1; i < lista.Count; i++)
                            {
                              najmniejszy = (Tav_BlokDef)lista[i];
                              if (najmniejszy.getRectangle(1).X < najmniejszyX ||
                                (najmniejszy.getRectangle(1).X == najmniejszyX && najmniejszy.getRectangle(1).Y < najmniejszyY)
                                )
                              {
                                najmniejszyindex = i;
                                najmniejszyX = najmniejszy.getRectangle(1).X;
                                najmniejszyY = najmniejszy.getRectangle(1).Y;
                              }
 
                            }

                            
                            Tav_BlokDef copyNajmniejszy = new Tav_BlokDef((Tav_BlokDef)lista[najmniejszyindex]);                           
                            posortowane.Add(copyNajmniejszy);
                            lista.RemoveAt(najmniejszyindex);
                            // SrodowisoSize sums GetBlokSize over all blocks of this page.
                            SrodowisoSize += copyNajmniejszy.GetBlokSize();
    
                          }

                          // Lies SrodowisoSize bytes past the position where this page's block
                          // code starts.
                          int SrodowiskoIdx = idx + SrodowisoSize;
                           
                          foreach (Tav_BlokDef blk in posortowane)
                          {
                              m_nIleCompBlok++;
                              bool znalazlem = false;

                              // Blocks are matched to the library by name. A block with no match
                              // is reported and emits no bytes, so everything after it moves up.
                              foreach(Tav_BlokDef blkBib in Biblioteka)
                              {
                                  if (blk.nazwa == blkBib.nazwa)
                                  {
                                      znalazlem = true;
                                  }
                              }

                              if (!znalazlem)
                              {
                                        //  Błąd zły blok
                                        raport.Add(ErrorText(rmanager.GetString("StringErrorZlyBlok"), blk.nazwa, prog.nazwa, strona.getNazwa(), " x = " + blk.getRectangle(1).X + ", y = " + blk.getRectangle(1).Y));
                                        m_nCompErrors++;
                              }
                              else
                              {
                                    // Block record: the nf byte, a 2-byte RAM field when GetRam is
                                    // above 0, then 3-byte port records.
                                    wynik[idx] = (byte)blk.nf;
                                    idx++;
                                    if (blk.GetRam() > 0)
                                    {
                                        // nf 50 gets SrodowiskoIdx with bit 15 set in its high
                                        // byte; for example, 0x0123 is written as 0x23, 0x81.
                                        // Other blocks get the running nRam, so blocks needing 4
                                        // and then 8 get 0 and then 4. nRam grows for nf 50 blocks
                                        // as well.
                                        if (blk.nf == 50)
                                        {
                                            wynik[idx] = (byte)SrodowiskoIdx;
                                            idx++;
                                            wynik[idx] = (byte)((SrodowiskoIdx | 0x8000) >> 8);// prawy bit ma być ustawiony
                                            idx++;
                                        }
                                        else
                                        {
                                            wynik[idx] = (byte)(nRam & 0xFF);
                                            idx++;
                                            wynik[idx] = (byte)((nRam >> 8) & 0xFF);
                                            idx++;
                                        }

                                        nRam += blk.GetRam();

                                    }

                                // Called before the port list is read, so the port records follow
                                // the order it leaves.
                                blk.MakePortOrder();

                                Rectangle rect = blk.getRectangle(1);
                                int x = rect.X;
                                int y = rect.Y;

                                System.Collections.ArrayList MojaPortList = blk.GetPortList();

                                int IloscPExt = blk.IlePExt();
                                
                                foreach (Tav_Port port in MojaPortList)
                                {
                                    
                                    Point p1 = port.getConnectionPoint(x, y);
                                    
                                    
                                    aadr.typ = (byte)port.typ;

                                    // Ports of type 2 or 3 are preceded by an extra record of type
                                    // 14 that carries the IlePExt count.
                                    if(aadr.typ == 2 || aadr.typ == 3) {
                                        sadr adr = new sadr();
                                        adr.typ = 14;
                                        adr.war = (UInt16)IloscPExt;
                                        wynik[idx] = adr.typ;
                                        idx++;
                                        wynik[idx] = (byte)(adr.war & 0xFF);
                                        idx++;
                                        wynik[idx] = (byte)((adr.war >> 8)  & 0xFF);
                                        idx++;
                                    }

                                    // Result 0 means a fitting address was found. Result 1 means
                                    // no wire touches the port; that gives a note and a record of
                                    // type 128 with value 0. Result 2 means the address is of the
                                    // wrong kind; that gives a note, and the record uses whatever
                                    // aadr holds after the call. Notes are always counted but
                                    // listed only when bCompInfoOn is set.
                                    int wynikGPA = Get_Port_Adr(p1.X, p1.Y, ref aadr);                                    

                                    if (wynikGPA > 0)
                                    {
                                        string error1 =  rmanager.GetString("StringUwagaBrakAdresu");
                                        string error2 =  rmanager.GetString("StringUwagaTypAdresu");
                                        string ZrodloBledu = "x = " + x + ", y = " + y;


                                        if (wynikGPA == 1)
                                        {
                                            if (projekt1.bCompInfoOn)
                                            {
                                                raport.Add(ErrorText(error1, blk.nazwa + " " + port.pn, prog.nazwa, strona.getNazwa(), ZrodloBledu));
                                            }
                                            aadr.typ = 128;
                                            aadr.war = 0;
                                            m_nCompInfo++;
                                        }
                                        else
                                        {
                                            if (projekt1.bCompInfoOn)
                                            {
                                                raport.Add(ErrorText(error2, blk.nazwa + " " + port.pn, prog.nazwa, strona.getNazwa(), ZrodloBledu));
                                            }
                                            m_nCompInfo++;
                                        }
                                    }

                                    // Port record: type byte, then the value's low byte, then its
                                    // high byte.
                                    wynik[idx] = aadr.typ;
                                    idx++;
                                    wynik[idx] = (byte)(aadr.war & 0xFF);
                                    idx++;
                                    wynik[idx] = (byte)(aadr.war >> 8 & 0xFF);
                                    idx++;

 
                                }
                              }
                           }
                       }

                       // A 0 byte closes each program's block list.
                       wynik[idx] = 0;
                       idx++;

                     //  Zmienna Liczba Stronic
                       j++;
                       // Programs after the second are not compiled, since header bytes 6-9 hold
                       // only two start offsets.
                       if(j>=2)
                           break;
                       }

                       // Sprawdzenie, czy zajęto całe środowisko
                       if (nRam >= 1024)
                       {
                               //  Błąd brak Ram dla bloków
                           raport.Add(ErrorText(rmanager.GetString("StringErrorBrakRamBlokow"),
                                                rmanager.GetString("StringRozmiarRam"),
                                                rmanager.GetString("StringWymaganyRam"),
                                                nRam + "", ""));
                           // nRam is the RAM of all blocks in both programs. A total of 1024 or
                           // more is an error, but the image is still finished and written.
                           m_nCompErrors++;
                       }

                       // Bytes 2-3 take the length before any image data is appended.
                       wynik[2] = (byte)(idx & 0xff);
                       wynik[3] = (byte)((idx & 0xff00)>>8);
                        //******************************************
                        // 
                        //  Dodawanie obrazów do programu
                        //
                        //*********************************************
                       if (projekt1.bDodajObrazy)
                       {
                           // Image file layout: two Int32 values that are read and skipped, a
                           // UInt16 count N, then N bytes copied in at idx. Any exception, such as
                           // a missing or short file, closes the stream and adds an error. Bytes
                           // read before the failure stay in the image.
                           Stream plikOobrazy = null;
                           try
                           {
                               plikOobrazy = File.Open(projekt1.nazwaPlikuObrazow, FileMode.Open);
                               BinaryReader oReader = new BinaryReader(plikOobrazy);

                               int czytacz = oReader.ReadInt32(); // wersja pliku
                               int czytacz1 = oReader.ReadInt32(); // CRC pliku

                               UInt16 liczbaBajtowObrazu;

                               liczbaBajtowObrazu = oReader.ReadUInt16(); // Liczba bajtow dla obrazu

                               for (int i = 0; i < liczbaBajtowObrazu; i++)
                               {
                                   wynik[idx] = oReader.ReadByte();
                                   idx++;
                               }
                               oReader.Close();
                           }
                           catch
                           {
                               if (plikOobrazy != null) plikOobrazy.Close();
                               raport.Add(ErrorText(rmanager.GetString("StringBrakObrazow"), "", "", "", ""));
                               m_nCompErrors++;
                           }
                       }
                        //**********************************************

                       wynik[0] = (byte)(idx & 0xff);
                       // Bytes 0-1 get the final length with images included; for example, idx
                       // 0x1234 is stored as 0x34, 0x12.
                       wynik[1] = (byte)((idx & 0xff00) >> 8);

                       raport.Add("");
                       raport.Add("");
                       raport.Add("        .............................");
                       raport.Add(rmanager.GetString("StringKoniecKompilacji"));
                       raport.Add(rmanager.GetString("StringBledy") + m_nCompErrors);
                       raport.Add(rmanager.GetString("StringUwagi") + m_nCompInfo);
                       raport.Add(rmanager.GetString("StringDaneStruktury"));
                       raport.Add(rmanager.GetString("StringRozmiarStruktury") + idx + " " + rmanager.GetString("StringBajtow"));
                       raport.Add(rmanager.GetString("StringIloscBlokow") + m_nIleCompBlok );
                       raport.Add(rmanager.GetString("StringIloscSygnalow") + m_nIleCompPkt );
                       raport.Add(rmanager.GetString("StringIloscDrutow") + m_nIleCompDrut );
                       // Both counters start at 0, so these show how many A and B outputs were
                       // numbered.
                       raport.Add(rmanager.GetString("StringIleZmiennychAnalogowych") + m_nLastTypAdr[5]);
                       raport.Add(rmanager.GetString("StringIleZmiennychBitowych") + m_nLastTypAdr[2]);

                       // The report goes beside the project file with its extension replaced; for
                       // example, plan.prj becomes plan.rap.
                       string fileR = Path.ChangeExtension(projekt1.nazwaPliku, null);
                       fileR += ".rap";

                       if (System.IO.File.Exists(fileR)) System.IO.File.Delete(fileR);

                       StreamWriter raportPlik = System.IO.File.CreateText(fileR);

                       foreach (String rap in raport)
                       {
                           raportPlik.WriteLine(rap);
                       }

                       raportPlik.Close();

                       // The address list is written after the report and before the image.
                       ZapiszAdresy();

                       //  Zapis pliku
                       string file3 = Path.ChangeExtension(projekt1.nazwaPliku, null);
                       file3 += ".epr";

                       // FileMode.Create truncates any older .epr. Only the first idx bytes of the
                       // buffer are written.
                       Stream eprPlik = File.Open(file3, FileMode.Create);
                       BinaryWriter bw = new BinaryWriter(eprPlik);

                       for (int i = 0; i < idx; i++)
                           bw.Write(wynik[i]);

                       bw.Close();
                       eprPlik.Close();
        
               }
        

                 //--------------------------------------


                    //+=======================================================================================
        private string ErrorText( string lpct1,
                                  string lpct2,
                                  string lpct3,
                                  string lpct4,
                                  string poz)
        {
            // poz is joined straight onto lpct2, so callers begin it with a space or pass "".
            // Example: ("E", "blk", "P1", "S1", " x = 3, y = 4") gives "E blk x = 3, y = 4, P1,
            // S1".
            return lpct1 + " " + lpct2 + poz + ", " + lpct3 + ", " + lpct4;
        }

            //+=======================================================================================
            private int Make_Drut_Adr(int xp, int yp, sadr aadr)
        {
            // Returns the number of unassigned wires at the point that took aadr, or 0 when none
            // was touched or all already matched. It returns -1 at the first wire holding a
            // different address. With no wire list it returns 0.
            int bRet = 0;
            if (m_pListaDrut == null)
                return 0;

            foreach (Tav_Drut pDrut in m_pListaDrut)
            {
              if (pDrut.pCheck(xp, yp, 1))
              {
                  if ((pDrut.getAdr()).typ == 0x80)
                  {
                      pDrut.setAdr(aadr);
                      bRet++;
                  }
                  else
                  {
                      if ((pDrut.getAdr()).typ != aadr.typ ||
                         (pDrut.getAdr()).war != aadr.war)
                      {
                          // Wires earlier in the list that already took the address keep it when
                          // this returns.
                          return -1;
                      }
                  }
              }
            }
                    
            return bRet;
            }

            //+=======================================================================================
        private int FindPktAdr(ref sadr aadr, string lpcNazwa)
        {
            // Linear search: the first address with an equal name wins and 0 is returned. On
            // failure aadr becomes type 0x0D with value 0 and -1 is returned.
            if (m_ListaAdrPkt == null)
            {
                aadr.typ = 0x0D;
                aadr.war = 0;
                return -1;
            }

            foreach (Tav_AdresClass item in m_ListaAdrPkt)
            {
                if (item.nazwa==lpcNazwa)
                {
                    aadr.typ = item.typ_adr;
                    aadr.war = (UInt16)item.indeks;

                    return 0;
                }
            }
            aadr.typ = 0x0D;
            aadr.war = 0;
            return -1;
        }


            //+=======================================================================================
            private int Get_Drut_Conection()
        {
            // GetDrut fills adr[0] with the last point number and then X,Y pairs. x runs from 0 to
            // adr[0], so seven slots hold up to three points.
            int[] adr = new int[7];
            int bRet;

            if (m_pListaDrut == null)
                return 0;

            // Each pass sums the wires newly addressed; the loop ends after a pass that addressed
            // none. A wire leaves type 0x80 only once, so the number of passes is bounded by the
            // wire count.
            while (true)
            {

                int first = 0;

                //  Poszukiwanie wszystkich połączeń z punktu oraz 
                //  oraz kazdego drutu ze stronicy wpisywanie adresu
                for (int i = 0; i < m_pListaDrut.Count; i++)
                {


                    Tav_Drut pDrut = (Tav_Drut)(m_pListaDrut[i]);

                    if ((pDrut.getAdr()).typ != 0x80)
                    {
                        pDrut.GetDrut(ref adr, 1);

                        for (int x = 0; x <= adr[0]; x++)
                        {
                            bRet = Make_Drut_Adr(adr[(x * 2) + 1],
                                                 adr[(x * 2) + 2],
                                                 pDrut.getAdr());
                            if (bRet == -1)
                                return -1;

                            first = first + bRet;
                        }
                    }
                }
                if (first == 0)
                    break;
            }

            return 0;
        }

        //=========================================================================
        private void kopiujTekst(ref byte[] wynik, ref int idx, string str)
        {
            for (int i = 0; i < str.Length; i++)
            {
                wynik[idx] = (byte)str[i];
                idx++;
            }
        }

        //+=======================================================================================
            private int Get_Port_Adr( int x, int y, ref sadr aadr )
            {
                  // Only the first wire touching the port decides the result.
                  foreach (Tav_Drut drut in m_pListaDrut)
                  {
                      if (drut.pCheck(x,y,1))
                      {
                  {
                     // Even port types accept wire types 0, 1, 2, 7 and 0x0D; odd port types
                     // accept 3, 4, 5, 8 and 0x0D. Any other wire type copies the wire's address
                     // into aadr and returns 2. The numbering of outputs as type 2 (even) or 5
                     // (odd) always falls inside the matching group.
                     switch(aadr.typ)
                     {
                     case  0:  // Rd
                     case  2: // Wr
                     case  4: // RdWr
                              if (drut.getAdr().typ!=0 &&
                                 drut.getAdr().typ!=1 &&
                                 drut.getAdr().typ!=2 &&
                                 drut.getAdr().typ!=7 &&
                                 drut.getAdr().typ != 0x0D)
                              {
                                  aadr.typ = drut.getAdr().typ;
                                  aadr.war = drut.getAdr().war;
                                  return 2;
                              }      
                              break;

                     case  1:  // Rd
                     case  3: // Wr
                     case  5: // RdWr
                              if (drut.getAdr().typ!=3 &&
                                 drut.getAdr().typ!=4 &&
                                 drut.getAdr().typ!=5 &&
                                 drut.getAdr().typ!=8 &&
                                 drut.getAdr().typ != 0x0D)
                              {
                                 aadr.typ = drut.getAdr().typ;
                                 aadr.war = drut.getAdr().war;
                                 return 2;
                              }
                              break;

                     // Port types outside 0-5 return 2 and leave aadr unchanged.
                     default:
                              return 2;
                     }
                     aadr.typ = drut.getAdr().typ;
                     aadr.war = drut.getAdr().war;
                     return 0;
                  }
                      }
                  }
                  // No wire touches the port.
                  return 1;
            }

            //+=======================================================================================
            private void ZapiszAdresy()
        {

            // Writes the .adr list, with each address type under its own caption.
            System.Resources.ResourceManager rmanager = new System.Resources.ResourceManager("Brivalin.Teksty", typeof(Brivalin.Form1).Assembly);

            string[] captions = new string[]
            {
              rmanager.GetString("StringWE_BIN"),
              rmanager.GetString("StringWY_BIN"),
              rmanager.GetString("StringZM_BIN"),
              rmanager.GetString("StringWE_ANALOG"),
              rmanager.GetString("StringWY_ANALOG"),
              rmanager.GetString("StringZM_ANALOG"),
              rmanager.GetString("StringZM4B_ANALOG"),
              rmanager.GetString("StringPA_BIN"),
              rmanager.GetString("StringPA_ANALOG"),
            };

            // The printed value is the index plus the offset for its type; for example, type 7
            // index 64 prints as 7064, and type 8 index 100 as 4100.
            UInt16[] offset = new UInt16[] { 0, 2000, 4000, 0, 1000, 2000, 9000, 7000, 4000 }; // Offsety do zmiennych

            //  Zapis pliku adresów
            string file2;
            file2 = Path.ChangeExtension(projekt1.nazwaPliku, null);

            file2 += ".adr";

            if (System.IO.File.Exists(file2)) System.IO.File.Delete(file2);
            StreamWriter adrPlik = System.IO.File.CreateText(file2);
            adrPlik.WriteLine("****** AUTOGRAF BRIVALIN wersja 3.01 - adresy zmiennych *******");

            // Types 0-8 are listed. Types 2 and 5, which hold the numbered block outputs, never
            // appear in the list.
            for (int i = 0; i < 9; i++)
            {
                   if (i!= 2 && i != 5) // Pomijanie słownej nazwy
                   {
                        ArrayList sortedAdresPkt = new ArrayList();

                        foreach (Tav_AdresClass adr in m_ListaAdrPkt)
                        {
                            if (adr.typ_adr == i)
                            {

                                // Insertion sort by index: an entry goes before the first entry
                                // with a larger index, so equal indexes keep their order from
                                // m_ListaAdrPkt.
                                bool wstaw = false;
                                foreach(Tav_AdresClass test in sortedAdresPkt)
                                {
                                    if (adr.indeks < test.indeks)
                                    {
                                        Tav_AdresClass adr_copy = new Tav_AdresClass(adr);
                                        
                                        int index = sortedAdresPkt.IndexOf(test); 
                                        sortedAdresPkt.Insert(index, adr_copy);
                                        wstaw = true;
                                        break;
                                    }
                                }
                                            
                                if (!wstaw)
                                {
                                    Tav_AdresClass adr_copy = new Tav_AdresClass(adr);
                                    sortedAdresPkt.Add(adr_copy);
                                }
                            }
                        }

                        if (sortedAdresPkt.Count>0)
                        {
                          adrPlik.WriteLine("");
                          adrPlik.WriteLine("");
                          adrPlik.WriteLine(captions[i]);

                          foreach (Tav_AdresClass adr in sortedAdresPkt)
                          {
                            int val = adr.indeks + offset[i];
                            string wrt = val.ToString();

                            adrPlik.WriteLine(adr.nazwa + " \t " + wrt);
                          }
                        }
                   }
            }
            adrPlik.Close();
        }

    }
}
