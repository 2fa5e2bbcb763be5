/*
 * Main editor window: it holds one Tav_projekt, a library of block definitions and a list of
 * system addresses, and turns menu, toolbar, tree and drawing-panel events into calls on that
 * project. The mouse and key handlers share several pieces of state: the mode field tryb, the
 * scroll origin bazaX/bazaY, the snapped pointer position and a hidden-cursor count. Because of
 * this, a placement started by a button or a tree double-click is carried by mouse moves and ended
 * by a click, Return or Escape. Every panel position is snapped to a grid of 8 by 19 pixels
 * divided by zoom before it reaches the project. Each tree node's integer Tag encodes its kind,
 * and the tree handlers decode it. Files are handled here too: the library and ini file are read
 * at start, and the form covers project and page saving, XML export and import, clipboard copy and
 * paste, compilation and loading of the compiled file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Resources;
using System.Collections;

namespace Brivalin
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Holds the blocks read from brivalin.lib. Their nf equals the tree tag minus 4000 and the
        /// dialog index minus 4000.
        /// </summary>
        private ArrayList Biblioteka;
        /// <summary>
        /// Holds the system addresses from brivalin.ini, copied into every new or opened project.
        /// </summary>
        private ArrayList AdresySystemowe;
        /// <summary>
        /// The current project. New and Open replace it as a whole, and every replacement receives
        /// the system addresses before use. Handlers read the field afresh on each event, so they
        /// always act on the latest project.
        /// </summary>
        Tav_projekt projekt;

        /// <summary>
        /// Mirrors the panel's scroll values. Handlers reload it from HorizontalScroll and
        /// VerticalScroll before use. Adding it turns panel client coordinates into project
        /// coordinates, and subtracting it turns them back.
        /// </summary>
        int bazaX;     // pocz¹tek widoku w operatywce
        int bazaY;
        /// <summary>
        /// Stored already snapped and in project coordinates. For a real mouse event the scroll
        /// origin is added first; for an arrow-key event the coordinates are project coordinates
        /// already.
        /// </summary>
        int mouseX;    // bie¿¹ca pozycja myszy
        int mouseY;

        /// <summary>
        /// Each Cursor.Hide done by this form adds one here. PokażKursor and PokażKursorX call
        /// Cursor.Show this many times and reset it to zero, so the shows match the hides.
        /// </summary>
        int hideCnt;   // liczba bie¿¹cych prze³¹czeñ wskaŸnika myszy
        /// <summary>
        /// Further values used in this class: 0 means idle, 3 waits for the first click of a wire,
        /// 4 draws a wire, 5 drags the selection and 6 draws a selection rectangle. Annotation
        /// placement also uses 2.
        /// </summary>
        int tryb;      // tryb pracy programu 1-blok 2-punkt
        /// <summary>
        /// Set only when a left press starts a drag (mode 5) or a rectangle (mode 6). MouseUp
        /// finishes those modes only while it is true.
        /// </summary>
        bool mouseDown;
        /// <summary>
        /// Advanced after each accepted step, so each projekt.move receives only the delta since
        /// the previous step, not since the press.
        /// </summary>
        Point startPunkt;   // pocz¹tek przesuwanego obiektu
        Point lastPunkt;    // koniec przesuwanego obiektu
        /// <summary>
        /// Recorded on a right click when nothing is pending. Every context-menu handler hit-tests
        /// at this point, not at the current pointer position.
        /// </summary>
        Point cmPunkt;      // punkt wskazany prawym klawiszem myszy
        /// <summary>
        /// Set by PreviewKeyDown on the Control key and cleared by KeyUp. While it is set, a left
        /// click adds to the selection instead of starting a drag.
        /// </summary>
        bool KeyCtrlOn;    // przycisniety klawisz Control
        /// <summary>
        /// The two toggles keep this flag in step with the menu check and the toolbar check. New,
        /// import and paste switch it off.
        /// </summary>
        bool drug;          // drugi przycisk -> narysuj druta miedzy wskazan¹ klikniecie a pocz¹tkiem przesuwania

        /// <summary>
        /// Rubber-band rectangle in project coordinates, kept with non-negative width and height.
        /// ZaznaczRectBazaX/Y hold the fixed corner where the drag began. X and Y move only when
        /// the pointer goes left of or above that corner.
        /// </summary>
        Rectangle ZaznaczRect;
        Int32 ZaznaczRectBazaX;
        Int32 ZaznaczRectBazaY;

        /// <summary>
        /// The View handlers keep it at 1, 2, 4 or 8. The grid step shrinks as it grows: at 8 the
        /// horizontal step is 1 pixel.
        /// </summary>
        int zoom=1; // ogólny faktor powiêkszania obrazu

        int tests;  // do testów funkcji

        /// <summary>
        /// Becomes true when Hak2Class.Login returns less than 1. Saving, compiling and loading
        /// then return early. It never goes back to false, because those methods call Login only
        /// while it is false.
        /// </summary>
        bool pracaDEMO;
        /// <summary>
        /// Created anew when the hovered block or point changes. toolTipRect remembers which object
        /// rectangle the current tooltip belongs to, so moving inside the same object keeps the
        /// tooltip.
        /// </summary>
        ToolTip toolTip1;
        Rectangle toolTipRect;

        // ostatnie zmienne do szukania tekstu
        int find_last_prog;
        /// <summary>
        /// Together with find_last_prog and find_last_obj this forms a resume cursor for
        /// znajdzTekst. It holds a program index, a page index within that program, and an object
        /// index that counts points first, then blocks, then annotations.
        /// </summary>
        int find_last_str;
        int find_last_obj;
        /// <summary>
        /// The text of the last search. A new search with a different text resets the cursor to the
        /// first program.
        /// </summary>
        String last_text2find;
        /// <summary>
        /// Whether the last search also looked in annotations. Find-next reuses it.
        /// </summary>
        bool last_ad;

        /// <summary>
        /// True only during a MouseMove call faked by an arrow key. It tells MouseMove that the
        /// event carries project coordinates, and MouseMove clears it before returning.
        /// </summary>
        bool keyMove;

        /// <summary>
        /// Every print, preview and print-dialog path resets it to zero. PrintPage takes zero as
        /// the signal to recompute the sheet grid.
        /// </summary>
        int nr_prt_str;     // numer wydrukowywanej strony
        int rozmiar_prt_X;  // rozmiary wydruku
        int rozmiar_prt_Y;

        /// <summary>
        /// Builds the form, wires the events the designer does not set, reads the library and the
        /// ini file, creates the starting project with the system addresses, fills the tree and
        /// checks demo mode.
        /// </summary>
        public Form1()
        {
          try
          {
            InitializeComponent();

            // ----- inicjalizacja parametrów budowy GUI 

            this.splitContainer1.Panel2.Paint += new
                  PaintEventHandler(this.Panel2_Paint);

            // The panel's mouse and key events, the tree's edit and click events, form closing,
            // loading and printing are all hooked here and not in the designer.
            this.splitContainer1.Panel2.MouseMove += new
                 MouseEventHandler(this.Panel2_MouseMove);
            this.splitContainer1.Panel2.MouseDown += new
                 MouseEventHandler(this.Panel2_MouseDown);
            this.splitContainer1.Panel2.MouseUp += new
                 MouseEventHandler(this.Panel2_MouseUp);
            this.splitContainer1.Panel2.MouseDoubleClick += new
                 MouseEventHandler(this.Panel2_MouseDoubleClick);
            this.treeView1.DoubleClick += new
                 EventHandler(this.treeView1_DoubleClick);
            this.treeView1.AfterLabelEdit += new
                 NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.BeforeLabelEdit += new
                 NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
            this.splitContainer1.Panel2.PreviewKeyDown += new
                 PreviewKeyDownEventHandler(this.Panel2_PreviewKeyDown);
            this.splitContainer1.Panel2.KeyUp += new
                KeyEventHandler(this.Form1_KeyUp);
            this.contextMenuTree.Opening += new
                 CancelEventHandler(this.contextMenuTree_Opening);
            this.contextMenuEdit.Opening += new
                 CancelEventHandler(this.contextMenuEdit_Opening);
            this.treeView1.MouseDown += new
                MouseEventHandler(this.treeView1_MouseDown);
            this.FormClosing += new
                System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new
                    EventHandler(this.Form1_Load);
            this.printDocument1.PrintPage += new
                System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);


            // ---- inicjalizacja wartoœci panelu Ik
            this.splitContainer1.Panel2.VerticalScroll.Value = this.bazaY = 0;
            // The scroll steps match the grid. A small vertical step is two 19-pixel rows and a
            // small horizontal step is two 8-pixel columns. A large step is 19/20 of the panel
            // height or 8/20 of its width, so an 800-pixel-wide panel gets 320.
            this.splitContainer1.Panel2.VerticalScroll.SmallChange = 38;
            this.splitContainer1.Panel2.VerticalScroll.LargeChange =
                splitContainer1.Panel2.Height / 20 * 19;

            // 4095 fits the 4096-pixel canvas limit that the edge scrolling in Panel2_MouseMove
            // enforces.
            this.splitContainer1.Panel2.HorizontalScroll.Maximum = 4095;
            this.splitContainer1.Panel2.HorizontalScroll.SmallChange = 16;
            this.splitContainer1.Panel2.HorizontalScroll.LargeChange =
                splitContainer1.Panel2.Width / 20 * 8;
            this.splitContainer1.Panel2.HorizontalScroll.Value = this.bazaX = 0;

            // ---- czytanie biblioteki

            Biblioteka = new ArrayList();
            // The library must be read before InicProjectTree lists it, and brivalin.ini before the
            // project is built so its system addresses can be copied in.
            CzytajLib();
            

            
            // ------ czytstanie plik brivalin.ini
            AdresySystemowe = new ArrayList();
            CzytajIni();

            // ------ inicjalizacja projektu
            projekt = new Tav_projekt();
            // The starting project gets the same system addresses that New and Open copy into
            // their projects.
            foreach (Tav_AdresClass a in AdresySystemowe)
            {
                projekt.addSysAdres(a);
            }
            // The title and the tree both read projekt.nazwaPliku, so they must come after the
            // project exists.
            this.showTitle();
            this.InicProjectTree();

            // Start in idle mode with no hidden cursor, no drag, connection dragging off and an
            // empty selection rectangle.
            this.hideCnt = 0;
            this.tryb = 0;
            this.mouseDown = false;
            this.drug = false;
            this.KeyCtrlOn = false;
            this.ZaznaczRect = new Rectangle();
            // Enables or disables the edit commands from the new, empty project, which has no
            // selection and no undo steps.
            upadateEditMenu();

            pracaDEMO = false;

            zoom = 1;

            toolTip1 = null;
            toolTipRect = new Rectangle();

            // A result below 1 switches to demo mode and shows the demo message once at start-up.
            int x = Hak2Class.Login();
            if (x < 1)
            {
                ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);
                MessageBox.Show(rm.GetString("StringDemo"));
                pracaDEMO = true;
            }
           }
            catch(Exception e)
            {
                // A failure anywhere above is shown in a message box. The field setup after the
                // try still runs. A failure before the project is built, such as a missing library
                // or ini file, closes the form, as a bad library or ini file does.
                MessageBox.Show(e.Message);
                if (projekt == null) this.Close();
            }

            // These lines run even after a caught failure, so the search cursor always starts at
            // the first program.
            tests = 0;

            find_last_prog = 0;
            find_last_str = 0;
            find_last_obj = 0;
            last_text2find = "";
            last_ad = false;
        }

        /// <summary>
        /// Double-clicking a point rotates it through obroc and repaints. The click is turned into
        /// project coordinates by adding the scroll origin and snapping, then hit-tested at the
        /// current zoom. Double-clicks elsewhere do nothing.
        /// </summary>
        private void Panel2_MouseDoubleClick(object sender,
                                System.Windows.Forms.MouseEventArgs e)
        {
            int x = NormalizujX(e.X + bazaX);
            int y = NormalizujY(e.Y + bazaY);
            
            Tav_Punkt GotPunkt = projekt.czyPunkt(x,y, zoom);
            if (GotPunkt != null)
            {
                GotPunkt.obroc();
                splitContainer1.Panel2.Invalidate();
            }
        }


        /// <summary>
        /// Empty handler registered for Load in the constructor.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Clears KeyCtrlOn once the released key leaves Control no longer held. It is hooked to
        /// the panel's KeyUp.
        /// </summary>
        private void Form1_KeyUp(object sender,
                   KeyEventArgs e)
        {
            if (!e.Control) KeyCtrlOn = false;
        }

        /// <summary>
        /// Matches the edit commands to the project state. Cut, copy and delete need at least one
        /// selected object. Adding or removing a port needs IsOneBlokSelected to be true. Undo and
        /// redo need a non-empty count. Key presses, mouse releases, undo, redo and page changes
        /// call it.
        /// </summary>
        private void upadateEditMenu()
        {
            if (projekt.SelectedCnt() > 0)
            {
                wytnijToolStripMenuItem.Enabled = true;
                kopiujToolStripMenuItem.Enabled = true;
                usuńToolStripMenuItem.Enabled = true;
                toolButtonCopy.Enabled = true;
                toolButtonCut.Enabled = true;
                toolStripDelete.Enabled = true;
                usuńToolStripMenuItem.Enabled = true;
            }
            else
            {
                wytnijToolStripMenuItem.Enabled = false;
                kopiujToolStripMenuItem.Enabled = false;
                usuńToolStripMenuItem.Enabled = false;
                toolButtonCopy.Enabled = false;
                toolButtonCut.Enabled = false;
                toolStripDelete.Enabled = false;
                usuńToolStripMenuItem.Enabled = false;
            }

            // Ports can be changed only on a single selected block, so both port items follow the
            // same test.
            if (!projekt.IsOneBlokSelected())
            {
                odejmijPortToolStripMenuItem.Enabled = false;
                dodajPortToolStripMenuItem.Enabled = false;
            }
            else
            {
                odejmijPortToolStripMenuItem.Enabled = true;
                dodajPortToolStripMenuItem.Enabled = true;
            }

            // The undo and redo controls follow the project's own counters, which makeUnDo and
            // makeReDo change.
            if (projekt.getUnDoCnt() > 0)
            {
                cofnijToolStripMenuItem.Enabled = true;
                toolStripButtonUnDo.Enabled = true;
            }
            else
            {
                cofnijToolStripMenuItem.Enabled = false;
                toolStripButtonUnDo.Enabled = false;
            }
            if (projekt.GetReDoCnt() > 0)
            {
                przywrócToolStripMenuItem.Enabled = true;
                toolStripButtonReDo.Enabled = true;
            }
            else
            {
                przywrócToolStripMenuItem.Enabled = false;
                toolStripButtonReDo.Enabled = false;
            }
        }

        /// <summary>
        /// Asks about unsaved project changes when the window closes. Cancel keeps the form open.
        /// Yes calls zapiszProjekt and the close then goes ahead. No closes without saving. With no
        /// changes the form closes without asking.
        /// </summary>
        private void Form1_FormClosing( object sender, 
                                          FormClosingEventArgs e )
        {
            
            if (projekt.CzyZmiany())
            {
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Brivalin.Teksty",
                                                    typeof(Form1).Assembly);
                // The texts come from the Brivalin.Teksty resources, like every message in this
                // form.
                switch(MessageBox.Show(rm.GetString("StringZapisacZmiany"), 
                                      rm.GetString("StringProjektZmieniony"), 
                                      MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Cancel: e.Cancel = true; break;
                    case DialogResult.Yes: this.zapiszProjekt(); break;
                    default: break;
                }
            }

        }


        /// <summary>
        /// Keyboard control of the panel. Arrow keys without Control fake a mouse move of one grid
        /// cell from the last pointer position, so placement and dragging also work by keys. Escape
        /// drops what is pending, Return accepts it, Delete removes the selection, Control arms
        /// multi-select and F1 opens help.
        /// </summary>
        private void Panel2_PreviewKeyDown(object sender,
                   PreviewKeyDownEventArgs e)
        {
            // Cleared first, so a key that is not an arrow never leaves the flag set for a later
            // real mouse move.
            keyMove = false;

            if (e.Modifiers != Keys.Control)
            {
                if (e.KeyCode == Keys.Right)
                {
                    // startPunkt is set to the current spot, so MouseMove sees exactly one cell of
                    // movement. For example, mouseX 80 gives a fake event at 88, which snaps to 88
                    // at zoom 1, a delta of 8.
                    startPunkt.X = mouseX;
                    startPunkt.Y = mouseY;
                    keyMove = true;
                    Panel2_MouseMove(sender,
                                 new
                                 MouseEventArgs(MouseButtons.None, 0, mouseX + 8, mouseY, 0));
                }

                if (e.KeyCode == Keys.Left)
                {
                    startPunkt.X = mouseX;
                    startPunkt.Y = mouseY;
                    keyMove = true;
                    Panel2_MouseMove(sender,
                                 new
                                 MouseEventArgs(MouseButtons.None, 0, mouseX - 8, mouseY, 0));
                }

                if (e.KeyCode == Keys.Down)
                {
                    startPunkt.X = mouseX;
                    startPunkt.Y = mouseY;
                    keyMove = true;
                    Panel2_MouseMove(sender,
                                 new
                           MouseEventArgs(MouseButtons.None, 0, mouseX, mouseY + 19, 0));
                }

                if (e.KeyCode == Keys.Up)
                {
                    startPunkt.X = mouseX;
                    startPunkt.Y = mouseY;
                    keyMove = true;
                    Panel2_MouseMove(sender,
                                 new
                                 MouseEventArgs(MouseButtons.None, 0, mouseX, mouseY - 19, 0));
                }
            }
            // In mode 4 Escape drops the unfinished wire and returns to mode 3 with the cross
            // cursor, ready for a new wire. Otherwise it ends mode 3 or any placement and restores
            // the default cursor and the unclipped pointer.
            if (e.KeyCode == Keys.Escape)
            {
                projekt.odrzućTmp();
                splitContainer1.Panel2.Invalidate();
                if (tryb == 4)
                {
                    PokażKursorX();
                    tryb = 3;
                    return;
                }
                if (tryb == 3)
                {
                    tryb = 0;
                }
                PokażKursor();

            }

            // Return in mode 3 starts a wire at the pointer. In mode 4 it accepts the current wire
            // and at once starts a new one at the same point, so segments chain. In other modes it
            // accepts whatever is pending.
            if (e.KeyCode == Keys.Return)
            {
                if (tryb == 3)
                {
                    zacznijDrut();
                    return;
                }
                if (tryb == 4)
                {
                    PokażKursorX();
                    projekt.akceptujTmp();
                    splitContainer1.Panel2.Invalidate();
                    zacznijDrut();
                    return;
                }
                PokażKursor();
                projekt.akceptujTmp();
                splitContainer1.Panel2.Invalidate();
            }

            // Deletes every selected object, the same as the Delete menu item.
            if (e.KeyCode == Keys.Delete)
            {
                projekt.usunZaznaczone();
                splitContainer1.Panel2.Invalidate();
            }

            // Ctrl is remembered here. A left click reads it to add to the selection, and KeyUp
            // clears it.
            if (e.KeyCode == Keys.ControlKey)
            {
                KeyCtrlOn = true;
            }
            // Opens the help file's index at the keyword Projekt.
            if (e.KeyCode == Keys.F1)
            {
                HelpNavigator helpNavigator = HelpNavigator.Index;
                Help.ShowHelp(this, "Autograf3.chm", helpNavigator, "Projekt");
            }
            // Runs after every key, so Delete, Return and Escape are reflected in the edit
            // commands.
            upadateEditMenu(); 
        }

        // wykonywanie przepchniêæ, druc i blok

        private void Panel2_MouseUp(object sender,
                                    System.Windows.Forms.MouseEventArgs e)
        {
            // End of a drag in mode 5. The pointer comes back, the mode returns to idle and the
            // project is marked changed. When connection dragging is on, recoverSelect is called
            // and the panel repainted.
            if (tryb == 5)
            {
                if (mouseDown)
                {
                    PokażKursor();
                    tryb = 0;
                    projekt.Zmieniony();

                    if (drug)
                    {
                        projekt.recoverSelect();
                        splitContainer1.Panel2.Invalidate();
                    }
                }
            }

            // End of a rectangle selection in mode 6. The project selects by ZaznaczRect at the
            // current zoom, with drug passed along. The rectangle is then set to zero size for the
            // next drag.
            if (tryb == 6)
            {
                if (mouseDown)
                {
                    PokażKursor();
                    tryb = 0;
                    projekt.ZaznaczRect(ZaznaczRect, drug, zoom);
                    splitContainer1.Panel2.Invalidate();
                    ZaznaczRect.Height = 0;
                    ZaznaczRect.Width = 0;
                }
            }

            // Cleared on every release, so a later move cannot continue a drag that has ended.
            mouseDown = false;
            upadateEditMenu();
        }


        // ----- wykonywanie menu edit
        private void contextMenuEdit_Opening(object sender,
                                        CancelEventArgs e)
        {
            // The designer puts five items in this menu. Port items added for a block on an
            // earlier opening are removed here so they never pile up. For example, with 8 items it
            // removes indices 7, 6 and 5.
            int items = contextMenuEdit.Items.Count;
            if (items > 5)
            {
                while (items > 5)
                {
                    contextMenuEdit.Items.RemoveAt(items - 1);
                    items = contextMenuEdit.Items.Count;
                }
            }
            // No context menu while a placement, wire or drag is in progress.
            if (tryb != 0)
            {
                e.Cancel = true;
                return;
            }

            // Hit-tests at cmPunkt in the order point, block, annotation, and the first hit
            // decides. A point or an annotation keeps the five fixed items. With no hit the menu
            // is cancelled.
            Tav_Punkt GotPunkt = projekt.czyPunkt(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotPunkt != null)
            {
                e.Cancel = false;
                return;
            }

            Tav_BlokDef GotBlok = projekt.czyBlok(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotBlok != null)
            {
                ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

                // A block gets a separator and add-port and remove-port items. Their handlers also
                // act on the block at cmPunkt.
                ToolStripSeparator a1 = new ToolStripSeparator();
                contextMenuEdit.Items.Add(a1);

                ToolStripMenuItem a2 =
                    new ToolStripMenuItem(rm.GetString("StringDodajPort"),
                                                 Properties.Resources.IconAddPort);
                a2.Click += new System.EventHandler(this.contextMenuPortPlu_Click);
                contextMenuEdit.Items.Add(a2);

                ToolStripMenuItem a3 =
                    new ToolStripMenuItem(rm.GetString("StringOdejmijPort"),
                                        Properties.Resources.IconMinPort);
                a3.Click += new System.EventHandler(this.contextMenuPortMin_Click);
                contextMenuEdit.Items.Add(a3);

                e.Cancel = false;
                return;
            }

            Tav_AdnotacjaClass GotAdnotacja = projekt.czyAdnotacja(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotAdnotacja != null)
            {
                e.Cancel = false;
                return;
            }


            e.Cancel = true;

        }

        /// <summary>
        /// Removes a port from the block at cmPunkt. The returned rectangle is in project
        /// coordinates, so it is shifted by the scroll origin and only that area is repainted.
        /// </summary>
        private void contextMenuPortMin_Click(object sender, EventArgs e)
        {
            Rectangle r = projekt.BlokMinusPort(cmPunkt.X, cmPunkt.Y, zoom);
            r.Offset(-1 * bazaX, -1 * bazaY);
            splitContainer1.Panel2.Invalidate(r);
        }

        /// <summary>
        /// Adds a port to the block at cmPunkt and repaints only the area the project returns,
        /// shifted to client coordinates.
        /// </summary>
        private void contextMenuPortPlu_Click(object sender, EventArgs e)
        {
            Rectangle r = projekt.BlokDodajPort(cmPunkt.X, cmPunkt.Y, zoom);
            r.Offset(-1 * bazaX, -1 * bazaY);
            splitContainer1.Panel2.Invalidate(r);
        }


        /// <summary>
        /// Deletes the object under cmPunkt after a Yes/No box that names it. It uses the same
        /// point, block, annotation order as the menu opening, so it targets the object the menu
        /// was opened for.
        /// </summary>
        private void usuńToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty",
                                    typeof(Form1).Assembly);

            Tav_Punkt GotPunkt = projekt.czyPunkt(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotPunkt != null)
            {
                if (MessageBox.Show(rm.GetString("StringCzyUsunacPunkt") + GotPunkt.GetNazwa(),
                    rm.GetString("StringUsuwanieObiektu"),
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    projekt.usunPunkt(GotPunkt);
                    splitContainer1.Panel2.Invalidate();
                }
                return;
            }

            Tav_BlokDef GotBlok = projekt.czyBlok(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotBlok != null)
            {
                if (MessageBox.Show(rm.GetString("StringCzyUsunacBlok") + GotBlok.nazwa,
                    rm.GetString("StringUsuwanieObiektu"),
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    projekt.usunBlok(GotBlok);
                    splitContainer1.Panel2.Invalidate();
                }
                return;
            }

            Tav_AdnotacjaClass GotAdnotacja = projekt.czyAdnotacja(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotAdnotacja != null)
            {
                if (MessageBox.Show(rm.GetString("StringCzyUsunacAdnotacje") + GotAdnotacja.text,
                    rm.GetString("StringUsuwanieObiektu"),
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    projekt.usunAdnotacja(GotAdnotacja);
                    splitContainer1.Panel2.Invalidate();
                }
                return;
            }

        }

        /// <summary>
        /// Changes the object under cmPunkt through its own dialog. A point goes through FormPunkty
        /// and zmienPunkt. A block opens the block picker with its current library number selected.
        /// An annotation opens the text dialog and goes through zmienAdnotacja.
        /// </summary>
        private void zmieńToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ----- zmiana punktu
            Tav_Punkt GotPunkt = projekt.czyPunkt(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotPunkt != null)
            {
                FormPunkty f = new FormPunkty();
                f.SetProjekt(projekt);
                f.SetPunkt(GotPunkt);
                f.aktualizacja();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The point is found again at cmPunkt and replaced by the edited copy from the
                    // dialog.
                    projekt.zmienPunkt(cmPunkt.X, cmPunkt.Y, f.getPunkt(), zoom);
                    splitContainer1.Panel2.Invalidate();
                }
                return;
            }

            Tav_BlokDef GotBlok = projekt.czyBlok(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotBlok != null)
            {
                // The picker starts on the block's own library number, so confirming at once puts
                // back the same definition.
                FormWybierzBlok f = new FormWybierzBlok(Biblioteka, GotBlok.nf);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // GetIdx returns a tree-style index in which library entries carry nf + 4000.
                    // For example, picking the block with nf 12 returns 4012, which matches b.nf
                    // == 12. Values below 4000 change nothing.
                    int nf = f.GetIdx();
                    if (nf >= 4000)
                    {
                        foreach (Tav_BlokDef b in Biblioteka)
                            if (b.nf == nf - 4000)
                            {
                                projekt.zmienBlok(cmPunkt.X, cmPunkt.Y, b, zoom);
                                splitContainer1.Panel2.Invalidate();
                            }
                    }
                }
                return;
            }

            // An annotation's text is edited in place and the project is then told to update it at
            // the same spot.
            Tav_AdnotacjaClass GotAdnotacja = projekt.czyAdnotacja(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotAdnotacja != null)
            {
                ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

                FormAdnotacje f = new FormAdnotacje(rm.GetString("StringZmienAdnotacje"),
                                   GotAdnotacja.text);

                if (f.ShowDialog() == DialogResult.OK)
                {
                    GotAdnotacja.text = f.getAdnotacja();
                    projekt.zmienAdnotacja(cmPunkt.X, cmPunkt.Y, GotAdnotacja, zoom);
                    splitContainer1.Panel2.Invalidate();
                }
            }



        }

        /// <summary>
        /// Edits description text. A point's description and a block's annotation use a dialog
        /// titled with the object's name. A free annotation uses the change-annotation title. Point
        /// and block edits only mark the project changed, while the free annotation is updated and
        /// repainted.
        /// </summary>
        private void adnotacjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ----- zmiana opisu bloku lub punktu 
            Tav_Punkt GotPunkt = projekt.czyPunkt(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotPunkt != null)
            {
                FormAdnotacje f = new FormAdnotacje(GotPunkt.GetNazwa(), GotPunkt.getOpis());

                if (f.ShowDialog() == DialogResult.OK)
                {
                    GotPunkt.setOpis(f.getAdnotacja());
                    projekt.Zmieniony();
                }
                return;
            }

            // ----- zmiana komentarza bloku
            Tav_BlokDef GotBlok = projekt.czyBlok(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotBlok != null)
            {
                FormAdnotacje f = new FormAdnotacje(GotBlok.nazwa, GotBlok.adnotacja);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    GotBlok.adnotacja = f.getAdnotacja();
                    // A block's annotation is also the text of the tooltip that MouseMove shows
                    // over the block.
                    projekt.Zmieniony();
                }
                return;
            }

            // ----- zmiana adnotacji
            Tav_AdnotacjaClass GotAdnotacja = projekt.czyAdnotacja(cmPunkt.X, cmPunkt.Y, zoom);
            if (GotAdnotacja != null)
            {
                ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

                FormAdnotacje f = new FormAdnotacje(rm.GetString("StringZmienAdnotacje"),
                                   GotAdnotacja.text);

                if (f.ShowDialog() == DialogResult.OK)
                {
                    GotAdnotacja.text = f.getAdnotacja();
                    projekt.zmienAdnotacja(cmPunkt.X, cmPunkt.Y, GotAdnotacja, zoom);
                    splitContainer1.Panel2.Invalidate();
                }
            }
        }

        // ----- okreœlenie rodzaju reakcji na klawisz myszy
        private void Panel2_MouseDown(object sender,
             MouseEventArgs e)
        {
            // Left button, in this order: Ctrl adds the object at the click to the selection; mode
            // 3 starts a wire; mode 4 accepts the segment and starts the next; mode 0 starts a
            // drag or a rectangle; any other mode drops the pending object where it stands.
            if (e.Button == MouseButtons.Left)
            {
                if (KeyCtrlOn)
                {
                    projekt.addSelection(new Point(NormalizujX(e.X + bazaX),
                          NormalizujY(e.Y + bazaY)), zoom);
                    splitContainer1.Panel2.Invalidate();
                    return;
                }

                // Ctrl is checked before the mode, so Ctrl-clicking in wire mode selects instead
                // of starting a wire.
                if (tryb == 3)
                {
                    zacznijDrut();
                    return;
                }

                // Same as Return in mode 4. The finished segment is accepted and a new wire starts
                // at the pointer, and a trace line is written.
                if (tryb == 4)
                {
                    PokażKursorX();
                    projekt.akceptujTmp();
                    splitContainer1.Panel2.Invalidate();
                    zacznijDrut();
                    ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

                    Trace.WriteLine(rm.GetString("StringZacznijDrut"));
                    return;
                }

                if (tryb == 0)
                {
                    // Erases any connection-point marker before the click changes the selection.
                    splitContainer1.Panel2.Invalidate(projekt.getConnectionPointRect(bazaX, bazaY));
                    projekt.ClearConnectionPoint();

                    // With connection dragging on and nothing or only wires selected,
                    // set2drug_drut is tried at the click first. When it succeeds, the press
                    // becomes a drag in mode 5, the same as dragging a selected object.
                    if (drug && (projekt.SelectedCnt() == 0 || projekt.tylkoDruty()))
                    {
                        if( projekt.set2drug_drut(new Point(NormalizujX(e.X + bazaX),
                                                            NormalizujY(e.Y + bazaY)), zoom))
                        {
                            mouseDown = true; 
                            tryb = 5;
                            startPunkt.X = NormalizujX(e.X + bazaX);
                            startPunkt.Y = NormalizujY(e.Y + bazaY);
                            lastPunkt.X = startPunkt.X;
                            lastPunkt.Y = startPunkt.Y;
                            // The cursor stays hidden during a drag, and hideCnt records it for
                            // PokażKursor. The panel takes focus so the arrow keys and Escape
                            // reach PreviewKeyDown.
                            Cursor.Hide();
                            hideCnt++;
                            splitContainer1.Panel2.Invalidate();
                            splitContainer1.Panel2.Focus();
                            return;
                        }

                    }
                    // selectPoint reports whether the click hit an object. A hit starts a drag in
                    // mode 5 from the click.
                    if (projekt.selectPoint(new Point(NormalizujX(e.X + bazaX),
                                                      NormalizujY(e.Y + bazaY)), drug, zoom))
                    {
                        mouseDown = true; 
                        tryb = 5;
                        startPunkt.X = NormalizujX(e.X + bazaX);
                        startPunkt.Y = NormalizujY(e.Y + bazaY);
                        lastPunkt.X = startPunkt.X;
                        lastPunkt.Y = startPunkt.Y;

                        Cursor.Hide();
                        hideCnt++;


                    }
                    else
                    {
                        // A miss starts a rectangle selection in mode 6 anchored at the click. The
                        // rectangle starts at zero size and MouseMove grows it.
                        mouseDown = true;
                        tryb = 6;
                        startPunkt.X = NormalizujX(e.X + bazaX);
                        startPunkt.Y = NormalizujY(e.Y + bazaY);
                        ZaznaczRect.X = startPunkt.X;
                        ZaznaczRect.Y = startPunkt.Y;
                        ZaznaczRectBazaX = startPunkt.X;
                        ZaznaczRectBazaY = startPunkt.Y;
                    
                        Cursor.Hide();
                        hideCnt++;

                    }
                    splitContainer1.Panel2.Invalidate();
                    splitContainer1.Panel2.Focus();
                }
                else
                {
                    // Modes 1 and 2: the click accepts the pending block, point or annotation
                    // where it stands, then returns to idle with a visible, unclipped cursor.
                    projekt.akceptujTmp();
                    splitContainer1.Panel2.Invalidate();
                    PokażKursor();
                    tryb = 0;
                }

            }
            else if (e.Button == MouseButtons.Right)  // ------ tryb menu kontekstowego na prawy klawisz
            {
                // Right button with nothing pending: in mode 3 it leaves wire mode, otherwise it
                // records cmPunkt for the context menu that opens next.
                if (projekt.pustyTmp())
                {
                    if (tryb == 3)
                    {
                        PokażKursor();
                        tryb = 0;
                        return;
                    }

                    // Stored snapped, like every position, so hit-tests in the menu handlers match
                    // MouseMove's hit-tests.
                    cmPunkt.X = NormalizujX(e.X + bazaX);
                    cmPunkt.Y = NormalizujY(e.Y + bazaY);
                }
                else
                {
                    // Right button with something pending discards it. From mode 4 it returns to
                    // mode 3 so wiring can go on; from any other mode it returns to idle.
                    projekt.odrzućTmp();
                    splitContainer1.Panel2.Invalidate();
                    if (tryb == 4)
                    {
                        PokażKursorX();
                        tryb = 3;
                    }
                    else
                    {
                        PokażKursor();
                        tryb = 0;
                    }

                }
            }
        }

        // ----- ruch myszy: podpowiedzi, przewijanie, przesuwanie i zaznaczanie
        private void Panel2_MouseMove(object sender,
             MouseEventArgs e)
        {
            // Central pointer handler, also called with fake events from the arrow keys. It
            // updates tooltips when idle, tracks connection-point markers, scrolls near the panel
            // edges, moves pending or selected objects by the snapped delta and grows the
            // selection rectangle. It repaints only the rectangles the project reports before and
            // after each change.
            Size s = splitContainer1.Panel2.ClientSize;
            // The edge-scroll step is a quarter of the visible panel, snapped. For example, a
            // width of 800 gives 200, and 200 is already on the 8-pixel grid.
            int krokX = NormalizujX(s.Width / 4);
            int krokY = NormalizujY(s.Height / 4);

            // The scroll position can change without this handler, for example through the scroll
            // bars, so it is reloaded on every move.
            bazaY = this.splitContainer1.Panel2.VerticalScroll.Value;
            bazaX = this.splitContainer1.Panel2.HorizontalScroll.Value;

            // A key event already carries project coordinates, the old mouseX plus or minus 8, so
            // the scroll origin is not added a second time.
            if (keyMove)
            {
                mouseX = NormalizujX(e.X);
                mouseY = NormalizujY(e.Y);
            }
            else
            {
                mouseX = NormalizujX(e.X + bazaX);
                mouseY = NormalizujY(e.Y + bazaY);
            }

            // Tooltips appear only when idle. If both a point and a block are under the pointer,
            // the point's title and text win, because they are set last.
            if (tryb == 0)
            {
                Tav_Punkt GotPunkt = projekt.czyPunkt(NormalizujX(e.X + bazaX), NormalizujY(e.Y + bazaY), zoom);
                Tav_BlokDef GotBlok = projekt.czyBlok(NormalizujX(e.X + bazaX), NormalizujY(e.Y + bazaY), zoom);
                if (GotPunkt != null || GotBlok != null)
                {
                    if (GotBlok != null)
                    {
                        // Comparing rectangles keeps one tooltip per object. A new ToolTip is made
                        // only when the hovered object changes, so it does not flicker on every
                        // move.
                        if (GotBlok.getRectangle(zoom) != toolTipRect)
                        {
                            toolTipRect = GotBlok.getRectangle(zoom);
                            if (toolTip1 != null) toolTip1.Dispose();
                            toolTip1 = null;
                        }
                    }
                    if (GotPunkt != null)
                    {
                        if (GotPunkt.getRectangle(zoom) != toolTipRect)
                        {
                            toolTipRect = GotPunkt.getRectangle(zoom);
                            if (toolTip1 != null) toolTip1.Dispose();
                            toolTip1 = null;
                        }
                    }
                    // The tooltip title is the object's name and its text is the block's
                    // annotation or the point's description.
                    if (toolTip1 == null)
                    {
                        toolTip1 = new ToolTip();
                        if (GotBlok != null)
                        {
                            toolTip1.ToolTipTitle = GotBlok.nazwa;
                            toolTip1.SetToolTip(splitContainer1.Panel2, GotBlok.adnotacja);
                        }
                        if (GotPunkt != null)
                        {
                            toolTip1.ToolTipTitle = GotPunkt.GetNazwa();
                            toolTip1.SetToolTip(splitContainer1.Panel2, GotPunkt.getOpis());
                        }
                        toolTip1.Active = true;
                    }
                }
                else
                {
                    // Leaving every block and point disposes the tooltip, so it disappears right
                    // away.
                    if (toolTip1 != null) toolTip1.Dispose();
                    toolTip1 = null;
                }
            }

            // With connection dragging on and nothing or only wires selected, a marker follows the
            // pointer over connection points. The old marker's area is invalidated before the new
            // one is set.
            if (drug && tryb == 0)
            {
                if (projekt.SelectedCnt() == 0 || projekt.tylkoDruty())
                {
                    if (projekt.IsConnectionPoint(mouseX, mouseY, zoom))
                    {
                        if (projekt.isConnectionPoint())
                            splitContainer1.Panel2.Invalidate(projekt.getConnectionPointRect(bazaX, bazaY));
                        projekt.SetConnectionPoint(mouseX, mouseY);
                        // The marker area is a 10-pixel square whose corner is 4 pixels up and
                        // left of the point, in client coordinates.
                        splitContainer1.Panel2.Invalidate(new Rectangle(mouseX - bazaX - 4, mouseY - bazaY - 4, 10, 10));
                    }
                    else
                    {
                        splitContainer1.Panel2.Invalidate(projekt.getConnectionPointRect(bazaX, bazaY));
                        projekt.ClearConnectionPoint();
                    }
                }
            }

            // When nothing is pending and the mode is not 3, 5 or 6, a real mouse move stops here,
            // because edge scrolling and moving only apply while something is placed, dragged,
            // wired or selected.
            if (projekt.pustyTmp() && tryb != 5 && tryb != 3 && tryb != 6 && !keyMove)
                return;

            // ------ przewijanie widoku przy krawêdzi
            bool przewiniety = false;
            // Within 16 pixels of the left edge the view moves left by krokX and stops at 0. For
            // example, bazaX 100 with krokX 200 gives 0.
            if (mouseX - bazaX <= 16 && bazaX > 0)
            {
                int nowyX = splitContainer1.Panel2.HorizontalScroll.Value - krokX;
                if (nowyX < 0) nowyX = 0;
                splitContainer1.Panel2.HorizontalScroll.Value = nowyX;
                splitContainer1.Panel2.HorizontalScroll.Value = nowyX;
                bazaX = nowyX;
                przewiniety = true;
            }
            // Near the right edge the view moves right but stays inside the 4096-pixel canvas. For
            // example, Value 3000, krokX 200 and width 800 give 3200, which is clamped to 3296.
            if (mouseX - bazaX >= s.Width - 16 &&
                splitContainer1.Panel2.HorizontalScroll.Value + s.Width < 4096)
            {
                int nowyX = splitContainer1.Panel2.HorizontalScroll.Value + krokX;
                if (nowyX + s.Width >= 4096) nowyX = 4096 - s.Width;
                splitContainer1.Panel2.HorizontalScroll.Value = nowyX;
                splitContainer1.Panel2.HorizontalScroll.Value = nowyX;
                bazaX = nowyX;
                przewiniety = true;
            }
            // The top edge uses the same 16-pixel band. The bottom edge uses 38 pixels, two rows.
            if (mouseY - bazaY <= 16 && splitContainer1.Panel2.VerticalScroll.Value > 0)
            {
                int nowyY = splitContainer1.Panel2.VerticalScroll.Value - krokY;
                if (nowyY < 0) nowyY = 0;
                splitContainer1.Panel2.VerticalScroll.Value = nowyY;
                splitContainer1.Panel2.VerticalScroll.Value = nowyY;
                bazaY = nowyY;
                przewiniety = true;
            }
            if (mouseY - bazaY >= s.Height - 38 &&
                splitContainer1.Panel2.VerticalScroll.Value + s.Height < 4096)
            {
                int nowyY = splitContainer1.Panel2.VerticalScroll.Value + krokY;
                if (nowyY + s.Height >= 4096) nowyY = 4096 - s.Height;
                splitContainer1.Panel2.VerticalScroll.Value = nowyY;
                splitContainer1.Panel2.VerticalScroll.Value = nowyY;
                bazaY = nowyY;
                przewiniety = true;
            }

            // After a scroll the pointer is moved back over the same project point, so the object
            // stays under it. The old area is invalidated, the objects are moved or repositioned,
            // and the new area is invalidated.
            if (przewiniety)
            {
                Cursor.Position = splitContainer1.Panel2.PointToScreen(new Point(mouseX - bazaX, mouseY - bazaY));
                foreach (Rectangle r in projekt.getInvalidatedRect(tryb, zoom))
                {
                    r.Offset(-1 * bazaX, -1 * bazaY);
                    splitContainer1.Panel2.Invalidate(r);
                }
                if (tryb == 5)
                {
                    // During a drag the delta from startPunkt is snapped again and applied. Other
                    // modes that are not idle put the pending object at the pointer.
                    projekt.move(NormalizujX(mouseX - startPunkt.X), NormalizujY(mouseY - startPunkt.Y), drug, zoom);
                    startPunkt.X = mouseX;
                    startPunkt.Y = mouseY;
                }
                else if (tryb != 0)
                {
                    projekt.setPozycja(mouseX, mouseY, zoom);
                    startPunkt.X = mouseX;
                    startPunkt.Y = mouseY;
                }
                foreach (Rectangle r in projekt.getInvalidatedRect(tryb, zoom))
                {
                    r.Offset(-1 * bazaX, -1 * bazaY);
                    splitContainer1.Panel2.Invalidate(r);
                }
                keyMove = false;
                return;
            }

            // The ordinary path runs only when the snapped position has changed, which skips moves
            // inside one grid cell.
            if (startPunkt.X != mouseX || startPunkt.Y != mouseY)
            {
                if (tryb != 6)
                {
                    // An arrow key with nothing pending moves the selection, so it is repainted as
                    // a drag in mode 5.
                    int trybRect = tryb;
                    if (keyMove && projekt.pustyTmp()) trybRect = 5;

                    foreach (Rectangle r in projekt.getInvalidatedRect(trybRect, zoom))
                    {
                        r.Offset(-1 * bazaX, -1 * bazaY);
                        splitContainer1.Panel2.Invalidate(r);
                    }

                    if (tryb == 5 || keyMove && projekt.pustyTmp())
                    {
                        // isMoveEnb can refuse the step. The pointer position then goes back to
                        // startPunkt, so the next delta is measured from the last accepted place.
                        if (projekt.isMoveEnb(NormalizujX(mouseX - startPunkt.X), NormalizujY(mouseY - startPunkt.Y), drug, zoom))
                        {
                            projekt.move(mouseX - startPunkt.X, mouseY - startPunkt.Y, drug, zoom);
                            startPunkt.X = mouseX;
                            startPunkt.Y = mouseY;
                        }
                        else
                        {
                            // A refused step also leaves mouseX and mouseY at the last accepted
                            // place, so the markers and Return act there.
                            mouseX = startPunkt.X;
                            mouseY = startPunkt.Y;
                        }
                    }

                    // Outside a drag the pending object follows the pointer; setPozycja runs only
                    // when not idle. startPunkt tracks the pointer too, because a drag already
                    // advanced it above.
                    if (tryb != 5 || keyMove && !projekt.pustyTmp())
                    {
                        if (tryb != 0)
                            projekt.setPozycja(mouseX, mouseY, zoom);
                        startPunkt.X = mouseX;
                        startPunkt.Y = mouseY;
                    }

                    // Repainting after the change uses the same mode as before it, so an arrow-key
                    // move of the selection repaints both its old and its new area.
                    if (keyMove)
                    {
                        foreach (Rectangle r in projekt.getInvalidatedRect(trybRect, zoom))
                        {
                            r.Offset(-1 * bazaX, -1 * bazaY);
                            splitContainer1.Panel2.Invalidate(r);
                        }
                    }
                    else
                    {
                        foreach (Rectangle r in projekt.getInvalidatedRect(tryb, zoom))
                        {
                            r.Offset(-1 * bazaX, -1 * bazaY);
                            splitContainer1.Panel2.Invalidate(r);
                        }
                    }
                }

                // Grows or shrinks the rectangle between the fixed anchor and the pointer, and
                // repaints only the strips between the old and the new rectangle. rectX is the
                // vertical strip on the changing side and rectY the horizontal strip at the
                // changing top or bottom.
                if (tryb == 6)
                {
                    // ------ zmiana prostok¹ta zaznaczenia
                    int staraSzer = ZaznaczRect.Width;
                    // For example, with the anchor at x 100, an old width of 40 and the pointer
                    // moving to 160, the width becomes 60 and rectX covers x 140 to 160, 20 wide.
                    int staraWys = ZaznaczRect.Height;
                    int staryX = ZaznaczRect.X;
                    int staryY = ZaznaczRect.Y;
                    Rectangle rectX = new Rectangle(ZaznaczRect.X, ZaznaczRect.Y, ZaznaczRect.Width, ZaznaczRect.Height);
                    Rectangle rectY = new Rectangle(ZaznaczRect.X, ZaznaczRect.Y, ZaznaczRect.Width, ZaznaczRect.Height);

                    // Pointer right of the anchor: the left edge stays on the anchor and only the
                    // width changes.
                    if (mouseX > ZaznaczRectBazaX)
                    {
                        ZaznaczRect.Width = mouseX - ZaznaczRect.X;
                        if (ZaznaczRect.Width >= staraSzer)
                        {
                            rectX.X = ZaznaczRect.X + staraSzer;
                            rectX.Width = ZaznaczRect.Width - staraSzer;
                        }
                        else
                        {
                            rectX.X = ZaznaczRect.X + ZaznaczRect.Width;
                            rectX.Width = staraSzer - ZaznaczRect.Width;
                        }
                    }
                    else
                    {
                        // Pointer left of the anchor: the left edge follows the pointer and the
                        // width is the distance back to the anchor. The strip starts at the new
                        // edge when growing and at the old edge when shrinking.
                        ZaznaczRect.Width = ZaznaczRectBazaX - mouseX;
                        if (ZaznaczRect.Width >= staraSzer)
                        {
                            ZaznaczRect.X = mouseX;
                            rectX.X = ZaznaczRect.X;
                            rectY.X = ZaznaczRect.X;
                            rectX.Width = ZaznaczRect.Width - staraSzer;
                        }
                        else
                        {
                            ZaznaczRect.X = mouseX;
                            rectX.X = staryX;
                            rectY.X = staryX;
                            rectX.Width = staraSzer - ZaznaczRect.Width;
                        }
                    }

                    // The vertical case mirrors the horizontal one, with the top edge moving when
                    // the pointer is above the anchor.
                    if (mouseY > ZaznaczRectBazaY)
                    {
                        ZaznaczRect.Height = mouseY - ZaznaczRect.Y;
                        if (ZaznaczRect.Height >= staraWys)
                        {
                            rectY.Y = ZaznaczRect.Y + staraWys;
                            rectY.Height = ZaznaczRect.Height - staraWys;
                        }
                        else
                        {
                            rectY.Y = ZaznaczRect.Y + ZaznaczRect.Height;
                            rectY.Height = staraWys - ZaznaczRect.Height;
                        }
                    }
                    else
                    {
                        ZaznaczRect.Height = ZaznaczRectBazaY - mouseY;
                        if (ZaznaczRect.Height >= staraWys)
                        {
                            ZaznaczRect.Y = mouseY;
                            rectY.Y = ZaznaczRect.Y;
                            rectX.Y = ZaznaczRect.Y;
                            rectY.Height = ZaznaczRect.Height - staraWys;
                        }
                        else
                        {
                            ZaznaczRect.Y = mouseY;
                            rectY.Y = staryY;
                            rectX.Y = staryY;
                            rectY.Height = staraWys - ZaznaczRect.Height;
                        }
                    }

                    // Each strip is stretched to cover the corner it shares with the other and
                    // then shifted to client coordinates.
                    rectY.Width += rectX.Width;
                    rectY.X -= bazaX;
                    rectY.Y -= bazaY;
                    splitContainer1.Panel2.Invalidate(rectY);
                    rectX.X -= bazaX;
                    rectX.Y -= bazaY;
                    rectX.Height += rectY.Height;
                    splitContainer1.Panel2.Invalidate(rectX);

                    // A rectangle with zero width or height repaints the whole panel.
                    if (ZaznaczRect.Width == 0 || ZaznaczRect.Height == 0)
                        splitContainer1.Panel2.Invalidate();
                }
            }

            // While only wires are dragged, a marker shows a connection point that
            // IsNoSelectedConnectionPoint reports at the pointer. Elsewhere the marker is cleared.
            if (tryb == 5 && projekt.tylkoDruty())
            {
                if (projekt.IsNoSelectedConnectionPoint(mouseX, mouseY, zoom))
                {
                    splitContainer1.Panel2.Invalidate(projekt.getConnectionPointRect(bazaX, bazaY));
                    projekt.SetConnectionPoint(mouseX, mouseY);
                    splitContainer1.Panel2.Invalidate(new Rectangle(mouseX - 5 - bazaX, mouseY - 5 - bazaY, 10, 10));
                }
                else
                {
                    splitContainer1.Panel2.Invalidate(projekt.getConnectionPointRect(bazaX, bazaY));
                    projekt.ClearConnectionPoint();
                }
            }

            // In wire modes 3 and 4 a marker shows a connection point under the pointer. Away from
            // one, the marker is cleared and the cross cursor is set.
            if (tryb == 3 || tryb == 4)
            {
                if (projekt.IsConnectionPoint(mouseX, mouseY, zoom))
                {
                    if (projekt.isConnectionPoint())
                        splitContainer1.Panel2.Invalidate(projekt.getConnectionPointRect(bazaX, bazaY));
                    projekt.SetConnectionPoint(mouseX, mouseY);
                    splitContainer1.Panel2.Invalidate(new Rectangle(mouseX - 4 - bazaX, mouseY - 4 - bazaY, 10, 10));
                }
                else
                {
                    splitContainer1.Panel2.Invalidate(projekt.getConnectionPointRect(bazaX, bazaY));
                    projekt.ClearConnectionPoint();
                    splitContainer1.Panel2.Cursor = Cursors.Cross;
                }
            }
            // Cleared at the end, so the next real mouse event adds the scroll origin again.
            keyMove = false;
        }

        /// <summary>
        /// A right click selects the node under it, because contextMenuTree_Opening reads
        /// SelectedNode. A right click on empty space keeps the earlier selection.
        /// </summary>
        private void treeView1_MouseDown(object sender,
                    MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode tn = treeView1.GetNodeAt(new Point(e.X, e.Y));
                if ( tn == null )
                {}
                else
                    treeView1.SelectedNode = tn;
            }
        }

        // ------ kontekstowe menu drzewa

        private void contextMenuTree_Opening(object sender,
                    CancelEventArgs e)
        {

            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);
            TreeNode tn = treeView1.SelectedNode;
            // Tags set by InicProjectTree: 0 for the root, 3 for the library folder, program
            // number + 5000, page number + 6000, and library nf + 4000.
            int tag = (int)tn.Tag;
            // The tag of the node selected by the right click decides the menu. The root gets
            // no menu.
            if (tag == 0)
            { 
                // punkt startowy
                e.Cancel = true;
            }
            else
            {
                int max, idx;
                // The position among its siblings decides the move items: the first page gets no
                // move-up and the last page no move-down.
                max = tn.Parent.Nodes.Count;
                idx = tn.Index;

                // A program node offers only a new page in that program.
                if (tag >= 5000 && tag < 6000)
                {
                    contextMenuTree.Items.Clear();
                    ToolStripMenuItem t1 = new ToolStripMenuItem(rm.GetString("StringNowaStrona"));
                    t1.Click += new System.EventHandler(this.treeMenuNowy_Click);
                    contextMenuTree.Items.Add(t1);
                    e.Cancel = false;
                    return;
                }
                else if (tag >= 6000)
                {
                    // A page node offers a new page in the same program, open, delete, rename, and
                    // moving within its program where possible.
                    contextMenuTree.Items.Clear();
                    ToolStripMenuItem t1 = new ToolStripMenuItem(rm.GetString("StringNowaStrona"),
                                                Properties.Resources.IconNowaStrona);
                    t1.Click += new System.EventHandler(this.treeMenuNowy2_Click);
                    contextMenuTree.Items.Add(t1);

                    ToolStripMenuItem t2 = new ToolStripMenuItem(rm.GetString("StringOtworz"),
                                                Properties.Resources.IconReadPage);
                    t2.Click += new System.EventHandler(this.treeMenuOtwórz_Click);
                    contextMenuTree.Items.Add(t2);

                    ToolStripMenuItem t3 = new ToolStripMenuItem(rm.GetString("StringUsun"),
                                                Properties.Resources.IconDelete);
                    t3.Click += new System.EventHandler(this.treeMenuUsuń_Click);
                    contextMenuTree.Items.Add(t3);

                    ToolStripMenuItem t4 = new ToolStripMenuItem(rm.GetString("StringZmienNazwe"));
                    t4.Click += new System.EventHandler(this.treeMenuZmianaNazwy_Click);
                    contextMenuTree.Items.Add(t4);

                    // For example, with three pages the middle one, index 1, gets both move items.
                    if (idx > 0)
                    {
                        ToolStripMenuItem t5 = new ToolStripMenuItem(rm.GetString("StringPrzesunWgore"),
                                                Properties.Resources.IconUp);
                        t5.Click += new System.EventHandler(this.treeMenuPrzesunGora_Click);
                        contextMenuTree.Items.Add(t5);
                    }

                    if (idx < (max-1))
                    {
                        ToolStripMenuItem t6 = new ToolStripMenuItem(rm.GetString("StringPrzesunWdol"),
                                                Properties.Resources.IconDown);
                        t6.Click += new System.EventHandler(this.treeMenuPrzesunDol_Click);
                        contextMenuTree.Items.Add(t6);
                    }

                    e.Cancel = false;
                    return;
                }
                else if (tag >= 4000 && tag < 5000)
                {
                    // A library block offers insertion, which reuses the double-click path.
                    contextMenuTree.Items.Clear();
                    ToolStripMenuItem t1 = new ToolStripMenuItem(rm.GetString("StringWstaw"));
                    t1.Click += new System.EventHandler(this.treeMenuWstaw_Click);
                    contextMenuTree.Items.Add(t1);
                    e.Cancel = false;
                    return;
                }

                // Any other tag, such as the library folder's 3, gets no menu.
                e.Cancel = true;
            }
            
        }
 
        /// <summary>
        /// Moves a page one place down. The project is asked first, and the node moves only if the
        /// project agrees, so the tree order keeps matching the project's page order. The tag minus
        /// 6000 gives the page number.
        /// </summary>
        private void treeMenuPrzesunDol_Click( object sender,
                                             EventArgs e)
        {
            TreeNode tn = treeView1.SelectedNode;
            int strona = (int)tn.Tag - 6000;
            if (projekt.moveStrDown(strona))
            {
                TreeNode ptn = tn.Parent;
                int level = tn.Index;
                ptn.Nodes.Remove(tn);
                ptn.Nodes.Insert(level + 1, tn);
                treeView1.SelectedNode = tn;

            }
            
        }

        /// <summary>
        /// Moves a page one place up, with the same rule: the node is reinserted one index earlier
        /// only after moveStrUp succeeds.
        /// </summary>
        private void treeMenuPrzesunGora_Click(object sender,
                                             EventArgs e)
        {
            TreeNode tn = treeView1.SelectedNode;
            int strona = (int)tn.Tag - 6000;
            if (projekt.moveStrUp(strona))
            {
                TreeNode ptn = tn.Parent;
                int level = tn.Index;
                ptn.Nodes.Remove(tn);
                ptn.Nodes.Insert(level - 1, tn);
                treeView1.SelectedNode = tn;
            }
        }
        
        /// <summary>
        /// Only page nodes, tag 6000 and up, can be renamed in place. The root, programs, the
        /// library folder and blocks are refused.
        /// </summary>
        private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeNode tn = treeView1.SelectedNode;
            int strona = (int)tn.Tag;
            if (strona < 6000)
            {
                e.CancelEdit = true;
            }
            else
            {
                e.CancelEdit = false;
            }
        }

        /// <summary>
        /// A null label means the edit ended with no new text, so nothing changes. Otherwise the
        /// project page is renamed, the node shows the new name and the project is marked changed.
        /// </summary>
        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
                if (e.Label == null)
                {
                    e.CancelEdit = true;
                }
                else
                {
                    // The page number comes from the edited node's own tag, not from the
                    // selection.
                    int strona = (int)e.Node.Tag;
                    projekt.nowaNazwaStrony(strona-6000, e.Label);
                    e.Node.Text = e.Label;
                    projekt.Zmieniony();
                }
        }

        /// <summary>
        /// Starts in-place editing, and BeforeLabelEdit still decides whether the edit is allowed.
        /// </summary>
        private void treeMenuZmianaNazwy_Click(object sender,
                                            EventArgs e)
        {
            TreeNode tn = treeView1.SelectedNode;
            tn.BeginEdit();
}

        /// <summary>
        /// Inserts the selected library block through the same code as a double-click.
        /// </summary>
        private void treeMenuWstaw_Click(object sender,
                                      EventArgs e)
        {
            // ------ wstawienie zaznaczonego bloku
            treeView1_DoubleClick(new object(),
                                   new System.EventArgs());

        }

        /// <summary>
        /// Deletes a page after a Yes/No box with a warning icon. The page number is the tag minus
        /// 6000, and the node is removed only after the project has removed the page.
        /// </summary>
        private void treeMenuUsuń_Click(object sender,
                                            EventArgs e)
        {
            // ------ usuwanie strony
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            TreeNode tn = treeView1.SelectedNode;
            int strona = (int)tn.Tag;
                    if (MessageBox.Show(rm.GetString("StringCzyUsunacStrone"), 
                        rm.GetString("StringUsuwanieStrony"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes)
                         {
                             projekt.usuńStronę(strona - 6000);
                             tn.Remove();
                         }
                    
        }

        /// <summary>
        /// Opens the selected page through the double-click path, which offers to save the edited
        /// page first.
        /// </summary>
        private void treeMenuOtwórz_Click(object sender,
                                      EventArgs e)
        {
            treeView1_DoubleClick(new object(),
                           new System.EventArgs()); 
        }

        /// <summary>
        /// Offers to save the edited page first, and Cancel aborts. FormPageOpen gets the project
        /// by reference and does the opening itself, so this method only repaints and refreshes the
        /// menus after OK.
        /// </summary>
        private void otwórzStronęPrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ZapisStronyPrzedOtwarciem(sender, e)) return;


            FormPageOpen f = new FormPageOpen(ref projekt);
            if (f.ShowDialog() == DialogResult.OK)
            {
                this.splitContainer1.Panel2.Invalidate();
                upadateEditMenu();
            }

        }

        private void toolStripPageRead_Click(object sender, EventArgs e)
        {
            otwórzStronęPrToolStripMenuItem_Click(sender, e);
        }

        // ------ otwarcie strony z programu 
        private void treeView1_DoubleClick(object sender,
                                               EventArgs e)
        {
            // A page node opens that page. A library block node starts placing a new block from
            // that library entry at the centre of the visible panel.
            TreeNode tn = treeView1.SelectedNode;

            bazaY = this.splitContainer1.Panel2.VerticalScroll.Value;
            bazaX = this.splitContainer1.Panel2.HorizontalScroll.Value;

            // Centre of the visible panel in project coordinates, snapped. For example, an 800×600
            // panel with scroll 0 gives (400, 304), since 300 snaps to the nearest 19-pixel row.
            int x = splitContainer1.Panel2.ClientSize.Width / 2;
            int y = splitContainer1.Panel2.ClientSize.Height / 2;
            x = NormalizujX(x + bazaX);
            y = NormalizujY(bazaY + y);

            int tag = (int)tn.Tag;
            if (tag >= 6000)
            {
                // otwieranie strony
                if (!ZapisStronyPrzedOtwarciem(sender, e)) return;

                // The page number is the tag minus 6000, and the status bar shows the page name
                // and its program name.
                projekt.otwórzStronę(tag - 6000);
                splitContainer1.Panel2.Invalidate();
                this.StatusLabelStrona.Text = 
                    projekt.getTmpStrona().getNazwa() + " / " + projekt.getTmpStrona().nazwaProgramu;

            }
            if (tag >= 4000 && tag < 5000)
            {
                // A new Tav_BlokDef is built from the matching library entry and becomes the
                // pending object at the centre.
                foreach (Tav_BlokDef a in Biblioteka)
                    if (a.nf == tag - 4000)
                    {
                        Tav_BlokDef b = new Tav_BlokDef(a);
                        b.setPozycja(x, y, zoom);
                        projekt.addTmpBlok(b);
                        foreach (Rectangle r in projekt.getInvalidatedRect(tryb, zoom))
                        {
                            r.Offset(-1 * bazaX, -1 * bazaY);
                            splitContainer1.Panel2.Invalidate(r);
                        }

                        // The pointer jumps onto the new block, is hidden and kept inside the
                        // panel, so later mouse moves drag the block in mode 1 until a click or
                        // key ends it.
                        Cursor.Position = splitContainer1.Panel2.PointToScreen(new Point(x - bazaX, y -bazaY));
                        Cursor.Hide();
                        hideCnt++;
                        Point clip00 = splitContainer1.Panel2.PointToScreen(new Point(0, 0));
                        Cursor.Clip = new Rectangle(clip00, splitContainer1.Panel2.ClientSize);
                        splitContainer1.Panel2.Focus();
                        this.tryb = 1;
                    }
            }
        }

        // ------ jeœli jest wprowadzana zmiana, to proponuj zapis zmian przed otwarciem innej strony
        private bool ZapisStronyPrzedOtwarciem(object sender,
                                                    EventArgs e)
        {
            // Returns false only when the user picks Cancel. Yes saves the page through the
            // page-save path before returning true. No, or a page without changes, returns true at
            // once.
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);
            if (projekt.CzyZmianyStronyTmp())
            {
                DialogResult x = MessageBox.Show(rm.GetString("StringZapisacZmiany"),
                    rm.GetString("StringStronaZmieniona"), 
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question );
                if (x == DialogResult.Cancel) return false;
                if (x == DialogResult.Yes)
                {
                    this.toolStripZapiszStronę_Click(sender, e); 
                }
            }
            return true;
        }

        // ------ wybór nowej strony
        private void treeMenuNowy_Click(object sender,
                                        EventArgs e)
        {
            // Program node: the tag minus 5000 gives the program for the new page.
            if (!ZapisStronyPrzedOtwarciem(sender, e)) return;

            TreeNode tn = treeView1.SelectedNode;
            int tag = (int)tn.Tag;
            projekt.nowaStrona(tag - 5000);
            splitContainer1.Panel2.Invalidate();
            upadateEditMenu();
        }

        private void toolStripNowaStrona_Click(object sender, EventArgs e)
        {
            if (!ZapisStronyPrzedOtwarciem(sender, e)) return;

            // The toolbar and main menu pass -1 instead of a program number. The status bar then
            // shows the new page's name and program.
            projekt.nowaStrona(-1);
            this.StatusLabelStrona.Text = projekt.getTmpStrona().getNazwa() + " / " + projekt.getTmpStrona().nazwaProgramu;
            splitContainer1.Panel2.Invalidate();
            upadateEditMenu();
        }

        private void nowaStronaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!ZapisStronyPrzedOtwarciem(sender, e)) return;

            projekt.nowaStrona(-1);
            this.StatusLabelStrona.Text = projekt.getTmpStrona().getNazwa() + " / " + projekt.getTmpStrona().nazwaProgramu;
            splitContainer1.Panel2.Invalidate();
            upadateEditMenu();
        }

        private void treeMenuNowy2_Click(object sender,
                                EventArgs e)
        {
            // Page node: the new page goes into the page's parent program, whose tag is decoded
            // the same way.
            if (!ZapisStronyPrzedOtwarciem(sender, e)) return;

            TreeNode tn = treeView1.SelectedNode;
            TreeNode pn = tn.Parent;
            int tag = (int)pn.Tag;
            projekt.nowaStrona(tag - 5000);
            this.StatusLabelStrona.Text = projekt.getTmpStrona().getNazwa() + " / " + projekt.getTmpStrona().nazwaProgramu;
            splitContainer1.Panel2.Invalidate();
            upadateEditMenu();
        }

        // ----- normalizacja po³o¿enia dla potrzeb funkcji     'MouseMove'
        private int NormalizujX(int x)
        {
            // Snaps to the nearest multiple of the step 8/zoom by adding half a step and
            // truncating. At zoom 1, 11 becomes 8 and 12 becomes 16. At zoom 8 the step is 1 and
            // the offset 0, so every value stays as it is.
            int p = 8 / zoom;
            return ((x + (4/zoom)) / p) * p;
        }
        private int NormalizujY(int y)
        {
            // Rows are 19/zoom high, with 9/zoom added before truncating. At zoom 1, 28 becomes 19
            // and 29 becomes 38. At zoom 2 the step is 9 and the offset 4.
            int p = 19 / zoom;
           return  ((y + (9/zoom)) / p) * p;
        }
        
        /// <summary>
        /// Undoes every recorded Cursor.Hide, lifts the pointer clip with a very large rectangle
        /// and restores the default cursor. Called wherever a mode ends and returns to idle.
        /// </summary>
        private void PokażKursor()
        {
          for (int i = 0; i < hideCnt; ++i) Cursor.Show();
          Cursor.Clip = new Rectangle(0, 0, Int32.MaxValue, Int32.MaxValue);
          hideCnt = 0;
          splitContainer1.Panel2.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Like PokażKursor, but it keeps the clip and shows the cross cursor, for staying in wire
        /// mode 3.
        /// </summary>
        private void PokażKursorX()
        {
            for (int i = 0; i < hideCnt; ++i) Cursor.Show();
            hideCnt = 0;
            splitContainer1.Panel2.Cursor = Cursors.Cross;
        }


        // ---------- funkcja obs³ugi wyœwietlania 
        private void Panel2_Paint(object sender, PaintEventArgs e)
        {
            // Draws the selection rectangle first in mode 6, then the whole project shifted by the
            // scroll origin at the current zoom.
            Graphics dc = e.Graphics;

            // Reloaded here because a scroll-bar move repaints without passing through the mouse
            // handlers.
            bazaY = this.splitContainer1.Panel2.VerticalScroll.Value;
            bazaX = this.splitContainer1.Panel2.HorizontalScroll.Value;

            int XA, YA;

          if (tryb == 6)
          {
              // ZaznaczRect is in project coordinates, so subtracting the scroll origin puts it on
              // the panel.
              Rectangle b = new Rectangle(ZaznaczRect.X - bazaX, ZaznaczRect.Y - bazaY,
                                          ZaznaczRect.Width, ZaznaczRect.Height);
              e.Graphics.FillRectangle(new SolidBrush(Color.Aquamarine), b);
          }

          XA = splitContainer1.Panel2.Width;
          YA = splitContainer1.Panel2.Height;
         
            // rysuj gets the Graphics by reference together with the scroll origin and the zoom.
            projekt.rysuj(ref dc, bazaX, bazaY, zoom);

        }

        /// <summary>
        /// Reads lines until the reader reports end of stream, which ends the loop normally. Any
        /// other failure, such as a bad number, shows a message and closes the form.
        /// </summary>
        private void CzytajIni()
        {
            // ------ czytanie pliku brivalin.ini

            AdresySystemowe = new ArrayList();
            // In brivalin.ini, section headers set the address type for the lines after them: [FLAGI]
            // gives 7, [REJESTRY] gives 8, and 128 applies before any header. Other lines
            // containing '=' are "name=index" or "name=index:description".
            using Stream s = File.Open("brivalin.ini", FileMode.Open);
            BinaryReader br = new BinaryReader(s);
            // Lines before any section header get type 128.
            byte bit = 128;

            try
            {
                for (; ; )
                {
                    String LineR = Tav_tools.readStringIni(br);
                    if (LineR.Contains("[FLAGI]"))
                        bit = 7;
                    if (LineR.Contains("[REJESTRY]"))
                        bit = 8;
                    // Only lines containing '=' become addresses. Section headers and other lines
                    // only change the type or are skipped.
                    if (LineR.Contains("="))
                    {
                        Tav_AdresClass adrs = new Tav_AdresClass();

                        // The index leaves out the line's last character. For example, in a
                        // 6-character line with '=' at position 2 and no colon, ll is 6 − 2 − 2 =
                        // 2, so characters 3 and 4 are taken.
                        int equ = LineR.IndexOf('=');
                        int comm = LineR.IndexOf(":");

                        String Nazwa = LineR.Substring(0, equ);
                        adrs.opis = "adres systemowy: ";
                        int ll;
                        // comm below equ covers both a line without a colon (IndexOf gives -1) and
                        // a colon before '='. In both cases there is no description.
                        if (comm < equ)
                        {
                            ll = LineR.Length - equ - 2;
                        }
                        else
                        {
                            // With a colon after '=', the description runs from after the colon to
                            // the last character but one, and the index stops at the colon.
                            adrs.opis += LineR.Substring(comm + 1, LineR.Length - comm - 2);
                            ll = comm - equ - 1;
                        }

                        String Indeks = LineR.Substring(equ + 1, ll);
                        adrs.nazwa = Nazwa;
                        // Convert.ToInt32 throws on an index that is not a number. The general
                        // catch then closes the form.
                        adrs.indeks = Convert.ToInt32(Indeks);
                        // System addresses are marked fixed and not automatic, with the type taken
                        // from the most recent section header.
                        adrs.typ_adr = bit;
                        adrs.staly = true;
                        adrs.enb_auto = false;
                        adrs.automatyczny = false;
                        AdresySystemowe.Add(adrs);
                    }
                }
            }
            catch (EndOfStreamException)
            { }
            catch
            {
                ResourceManager rm = new ResourceManager("Brivalin.Teksty",
                                  typeof(Form1).Assembly);
                MessageBox.Show(rm.GetString("StringPlikIni"));
                this.Close();
            }
        }

        /// <summary>
        /// Reads block definitions after a leading header string until end of stream. A header
        /// other than "Biblioteka" returns with an empty library and no message. A read error other
        /// than end of stream shows a message and closes the form.
        /// </summary>
        private void CzytajLib()
        {
            using Stream s = File.Open("brivalin.lib", FileMode.Open);
            BinaryReader br = new BinaryReader(s);

            // ----- pocz¹tek pliku powinien zaczynaæ siê od 	
            String mag = Tav_tools.readString(br);
            if (mag != "Biblioteka")
            {
                // z³a magila
                return;
            }
            try
            {
                // Each block reads itself from the shared reader, so the entries must lie back to
                // back in the file.
                for (; ; )
                {
                    Tav_BlokDef bd = new Tav_BlokDef();
                    bd.czytaj(br, 0);
                    Biblioteka.Add(bd);
                }
            }
            catch (EndOfStreamException)
            {
            }
            catch
            {
                ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);
                MessageBox.Show(rm.GetString("StringBiblioteka"));
                this.Close();
            }

        }

        /// <summary>
        /// Any exception that escapes zapiszProjekt is reported with the generic cannot-save
        /// message.
        /// </summary>
        private void toolButtonSave_Click(object sender, EventArgs e)
        {
            try
            {
                this.zapiszProjekt();
            }
            catch
            {
                ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);
                MessageBox.Show(rm.GetString("StringNieMoznaZapisacPlikuProjektu"));
            }
        }

        /// <summary>
        /// Saves the project in this order: the demo check, an optional save of the edited page,
        /// then a write to the known file name. If the project has no file name yet, the name is
        /// picked in the save dialog, and Cancel there returns without saving.
        /// </summary>
        private void zapiszProjekt()
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            // Login is asked again on each save while not in demo mode, so demo mode can still
            // begin here.
            if (!pracaDEMO)
            {
                int x = Hak2Class.Login();
                if (x < 1)
                {
                    MessageBox.Show(rm.GetString("StringDemo"));
                    pracaDEMO = true;
                }
            }
            if (pracaDEMO == true) return;

            // Here the page question is only Yes/No, so it cannot cancel the project save.
            if (projekt.CzyZmianyStronyTmp())
            {
                if (MessageBox.Show(rm.GetString("StringZapisacZmiany"),
                    rm.GetString("StringStronaZmieniona"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.toolStripZapiszStronę_Click(new object(),
                            new System.EventArgs());
                }
            }

            String filename="";
            saveFileDialog1.Title = rm.GetString("StringZapiszProjekt");

            if (projekt.IfNazwa() == false)
            {
                saveFileDialog1.Filter = rm.GetString("StringPlikiBRIVALIN");
                saveFileDialog1.DefaultExt = "str";
                if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;


                filename = saveFileDialog1.FileName;
            }
            else filename = projekt.nazwaPliku;

            try
            {
                projekt.zapisz(filename);
                this.Text = "BRIVALIN [" + filename + " ]";
                // The root node shows only the part after the last backslash. With no backslash,
                // LastIndexOf gives -1 and the whole name is kept.
                int i = filename.LastIndexOf('\\');
                String name = filename.Substring(i + 1);
                treeView1.Nodes[0].Text = name;
            }
            catch (SystemException a)
            {
                // Write errors of type SystemException are shown with their full text, and the
                // title and tree stay as they were.
                MessageBox.Show(rm.GetString("StringNieMoznaZapisacPlikuProjektu") + "\n" + a.ToString());
            }
        }

        /// <summary>
        /// Opens a project file. Unsaved changes are dropped only after Yes; any other answer keeps
        /// the current project.
        /// </summary>
        private void czytajToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            if (projekt.CzyZmiany())
            {
                if (MessageBox.Show(rm.GetString("StringWprowadzoneZmianyUsuniete"),
                    rm.GetString("StringProjektZmieniony"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }
            openFileDialog1.Title = rm.GetString("StringOtworzPlikProjektu");
            openFileDialog1.Filter = rm.GetString("StringPlikiBRIVALIN");
            openFileDialog1.DefaultExt = "str";
            
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

            // The old project is kept so it can be put back if reading fails.
            Tav_projekt stary = projekt;
            try
            {
                // A fresh project replaces the current one and receives the system addresses
                // before the file is read into it. If the file cannot be read, the old project
                // stays.
                projekt = new Tav_projekt();
                foreach (Tav_AdresClass a in AdresySystemowe)
                {
                    projekt.addSysAdres(a);
                }
                projekt.czytaj(openFileDialog1.FileName);
                this.splitContainer1.Panel2.Invalidate();
                // The title, tree and status bar are rebuilt for the loaded project.
                showTitle();
                InicProjectTree();
                this.StatusLabelStrona.Text = projekt.getTmpStrona().getNazwa() + " / " + projekt.getTmpStrona().nazwaProgramu;
            }
            catch (SystemException x)
            {
                projekt = stary;
                MessageBox.Show(rm.GetString("StringNieMoznaWczytacProjektu") + "\n" + x.ToString());
            }
        }

        /// <summary>
        /// Puts the project's file name in square brackets in the window title.
        /// </summary>
        private void showTitle()
        {
            this.Text = "Brivalin3 [" + projekt.nazwaPliku + "]";
        }

        /// <summary>
        /// Rebuilds the tree: the root, then one node per program with its pages, then a library
        /// folder with one node per library block. Other handlers decode the tags set here, so the
        /// offsets must stay the same in all of them.
        /// </summary>
        private void InicProjectTree()
        {
            // BeginUpdate and EndUpdate stop the tree from redrawing while it is cleared and
            // refilled.
            treeView1.BeginUpdate();
            treeView1.Nodes.Clear();
            String name = "[" + projekt.nazwaPliku + "]";
            // The root shows the file name without its folder. With no backslash the whole name
            // stays in brackets.
            int i = projekt.nazwaPliku.LastIndexOf('\\');
            if (i >= 0)
            {
                name = "[" + projekt.nazwaPliku.Substring(i + 1) + "]";
            }
            TreeNode NodePr = new TreeNode(name);
            // Image indexes 0 to 3 follow the order of the designer's image list: main, program,
            // page, block.
            NodePr.Tag = 0;
            NodePr.ImageIndex = 0;
            NodePr.SelectedImageIndex = 0;
            treeView1.Nodes.Add(NodePr);
            foreach (Tav_Prog program in projekt.getProgramList())
            {
                TreeNode NodeP = new TreeNode(program.nazwa);
                NodeP.ImageIndex = 1;
                NodeP.SelectedImageIndex = 1;
                // Programs are tagged nr_prog + 5000, and treeMenuNowy subtracts 5000 to get the
                // number back.
                NodeP.Tag = program.nr_prog + 5000;
                NodePr.Nodes.Add(NodeP);
                foreach (Tav_Strona strona in program.getListaStron())
                {
                    TreeNode NodeS = new TreeNode(strona.getNazwa());
                    NodeS.ImageIndex = 2;
                    NodeS.SelectedImageIndex = 2;
                    // Pages are tagged nr_str + 6000, and every page handler subtracts 6000.
                    NodeS.Tag = strona.nr_str + 6000;
                    NodeP.Nodes.Add(NodeS);
                }
            }
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);
            TreeNode NodeF = new TreeNode(rm.GetString("StringFunkcje"));
            NodeF.ImageIndex = 3;
            NodeF.SelectedImageIndex = 3;
            // Tag 3 marks the library folder, which gets no context menu and no double-click
            // action.
            NodeF.Tag = 3;
            NodePr.Nodes.Add(NodeF);
            foreach (Tav_BlokDef blk in Biblioteka)
            {
                TreeNode NodeB = new TreeNode(blk.nazwa);
                NodeB.ImageIndex = 3;
                NodeB.SelectedImageIndex = 3;
                // Library blocks are tagged nf + 4000, the same numbering the block picker
                // returns.
                NodeB.Tag = blk.nf + 4000;
                NodeF.Nodes.Add(NodeB);
            }
            treeView1.EndUpdate();
        }

        private void toolButtonOpen_Click(object sender, EventArgs e)
        {
            czytajToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Opens the block picker with the last chosen block selected. After OK it places a new
        /// block from that library entry at the panel centre in mode 1, as a tree double-click
        /// does, and records the choice in lastWybBlok.
        /// </summary>
        private void toolButtonBlok_Click(object sender, EventArgs e)
        {
            bazaY = this.splitContainer1.Panel2.VerticalScroll.Value;
            bazaX = this.splitContainer1.Panel2.HorizontalScroll.Value;

            int x = splitContainer1.Panel2.ClientSize.Width / 2;
            int y = splitContainer1.Panel2.ClientSize.Height / 2;
            x = NormalizujX(x + bazaX);
            y = NormalizujY(bazaY + y);

            FormWybierzBlok f = new FormWybierzBlok(Biblioteka, projekt.lastWybBlok);
            if (f.ShowDialog() == DialogResult.OK)
            {
                int nf = f.GetIdx();
                if (nf >= 4000)
                {
                    foreach (Tav_BlokDef a in Biblioteka)
                        if (a.nf == nf - 4000)
                        {
                            Tav_BlokDef b = new Tav_BlokDef(a);

                            // Remembered in the project, so the next picker opens on the same
                            // block.
                            projekt.lastWybBlok = a.nf;

                            b.setPozycja(x, y, zoom);
                            projekt.addTmpBlok(b);
                            foreach (Rectangle r in projekt.getInvalidatedRect(tryb, zoom))
                            {
                                r.Offset(-1 * bazaX, -1 * bazaY);
                                splitContainer1.Panel2.Invalidate(r);
                            }

                            Cursor.Position = splitContainer1.Panel2.PointToScreen(new Point(x - bazaX, y - bazaY));
                            Cursor.Hide();
                            hideCnt++;
                            Point clip00 = splitContainer1.Panel2.PointToScreen(new Point(0, 0));
                            Cursor.Clip = new Rectangle(clip00, splitContainer1.Panel2.ClientSize);
                            splitContainer1.Panel2.Focus();
                            this.tryb = 1;
                        }
                }
            }
        }

        /// <summary>
        /// The point dialog starts from the project's last point. After OK the new point is pending
        /// at the panel centre, and mode 2 lets mouse moves carry it until a click or Return.
        /// </summary>
        private void toolButtonPunkt_Click(object sender, EventArgs e)
        {
            FormPunkty f = new FormPunkty();
            f.SetProjekt(projekt);
            f.SetPunkt(projekt.lastPunkt);
            f.aktualizacja();
            if (f.ShowDialog() == DialogResult.OK)
            {
                projekt.addTmpPunkt(f.getPunkt());
                bazaY = this.splitContainer1.Panel2.VerticalScroll.Value;
                bazaX = this.splitContainer1.Panel2.HorizontalScroll.Value;

                int x = splitContainer1.Panel2.ClientSize.Width / 2;
                int y = splitContainer1.Panel2.ClientSize.Height / 2;
                x = NormalizujX(x + bazaX);
                y = NormalizujY(bazaY + y);

                projekt.setPozycja(x, y, zoom);
                foreach (Rectangle r in projekt.getInvalidatedRect(tryb, zoom))
                {
                    r.Offset(-1 * bazaX, -1 * bazaY);
                    splitContainer1.Panel2.Invalidate(r);
                }

                // The pointer is moved onto the point, hidden and kept inside the panel while the
                // point follows it.
                Cursor.Position = splitContainer1.Panel2.PointToScreen(new Point(x - bazaX, y - bazaY));
                Cursor.Hide();
                hideCnt++;
                Point clip00 = splitContainer1.Panel2.PointToScreen(new Point(0, 0));
                Cursor.Clip = new Rectangle(clip00, splitContainer1.Panel2.ClientSize);
                splitContainer1.Panel2.Focus();
                this.tryb = 2;
            }

        }

        /// <summary>
        /// Enters mode 3. The pointer moves to the panel centre and is kept inside the panel, with
        /// a cross cursor. No wire exists until a click or Return calls zacznijDrut. The cursor
        /// stays visible here.
        /// </summary>
        private void toolButtonDrut_Click(object sender, EventArgs e)
        {
            bazaY = this.splitContainer1.Panel2.VerticalScroll.Value;
            bazaX = this.splitContainer1.Panel2.HorizontalScroll.Value;

            int x = splitContainer1.Panel2.ClientSize.Width / 2;
            int y = splitContainer1.Panel2.ClientSize.Height / 2;
            x = NormalizujX(x + bazaX);
            y = NormalizujY(bazaY + y);
            Point a = new Point();
            a.X = x - bazaX;
            a.Y = y - bazaY;
            Cursor.Position = splitContainer1.Panel2.PointToScreen(a);
            Point clip00 = splitContainer1.Panel2.PointToScreen(new Point(0, 0));
            Cursor.Clip = new Rectangle(clip00, splitContainer1.Panel2.ClientSize);
            splitContainer1.Panel2.Cursor = Cursors.Cross;
            splitContainer1.Panel2.Focus();
            this.tryb = 3;
        }

        /// <summary>
        /// Starts a wire with both ends at the current snapped pointer position. setDrutDa(1) is
        /// called on it, and it becomes the pending object. In mode 4 MouseMove then moves its end
        /// through setPozycja.
        /// </summary>
        private void zacznijDrut()
        {
            bazaY = this.splitContainer1.Panel2.VerticalScroll.Value;
            bazaX = this.splitContainer1.Panel2.HorizontalScroll.Value;

            int x = mouseX;
            int y = mouseY;

            // The pointer is put back exactly on the start point before it is hidden.
            Cursor.Position = splitContainer1.Panel2.PointToScreen(new Point(x - bazaX, y - bazaY));
            Tav_Drut dr = new Tav_Drut();
            dr.setDrutPunkt(0, new Point(x, y), zoom);
            dr.setDrutPunkt(1, new Point(x, y), zoom);
            dr.setDrutDa(1);
            projekt.addTmpDrut(dr);
            Cursor.Hide();
            hideCnt++;
            this.tryb = 4;
        }

        /// <summary>
        /// Deletes every selected object and repaints.
        /// </summary>
        private void usuńToolStripMenuItem_Click(object sender, EventArgs e)
        {
            projekt.usunZaznaczone();
            splitContainer1.Panel2.Invalidate();
        }

        /// <summary>
        /// The menu item switches the mode from its own check state and sets the toolbar button to
        /// match. The status bar shows a text while the mode is on and is empty otherwise.
        /// </summary>
        private void DrugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            if (!DrugToolStripMenuItem.Checked)
            {
                this.drug = true;
                toolStripStatusLabelDrug.Text = rm.GetString("StringCiagnieciePolaczen");
                toolStripButtonDrug.Checked = true;
                DrugToolStripMenuItem.Checked = true;
            }
            else
            {
                this.drug = false;
                toolStripStatusLabelDrug.Text = "";
                toolStripButtonDrug.Checked = false;
                DrugToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// The toolbar button has CheckOnClick, so its check has already changed when this runs,
        /// and the menu item is set to match.
        /// </summary>
        private void toolStripButtonDrug_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            if (toolStripButtonDrug.Checked == true)
            {
                this.drug = true;
                toolStripStatusLabelDrug.Text = rm.GetString("StringCiagnieciePolaczen");
                DrugToolStripMenuItem.Checked = true;
            }
            else
            {
                this.drug = false;
                toolStripStatusLabelDrug.Text = "";
                DrugToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// The toolbar page save uses the menu's page-save path.
        /// </summary>
        private void toolStripZapiszStronę_Click(object sender, EventArgs e)
        {
            zapiszStronęProgramuToolStripMenuItem_Click(sender, e);
        }

        private void zapiszToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolButtonSave_Click(sender, e);
        }

        /// <summary>
        /// Always asks for a file name. It does the same demo check as zapiszProjekt but does not
        /// ask about the edited page.
        /// </summary>
        private void zapiszJakoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            if (!pracaDEMO)
            {
                int x = Hak2Class.Login();
                if (x < 1)
                {
                    MessageBox.Show(rm.GetString("StringDemo"));
                    pracaDEMO = true;
                }
            }
            if (pracaDEMO == true) return;

            saveFileDialog1.Title = rm.GetString("StringZapiszProjekt");
            saveFileDialog1.Filter = rm.GetString("StringPlikiBRIVALIN");
            saveFileDialog1.DefaultExt = "str";


            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            try
            {
                projekt.zapisz(saveFileDialog1.FileName);
                showTitle();
                // The root node shows the chosen file name without its folder.
                int i = saveFileDialog1.FileName.LastIndexOf('\\');
                String name = saveFileDialog1.FileName.Substring(i + 1);
                treeView1.Nodes[0].Text = name;
            }
            catch (SystemException a)
            {
                MessageBox.Show(rm.GetString("StringNieMoznaZapisacPlikuProjektu") + "\n" + a.ToString());
            }

        }

        private void blokMenuItem_Click(object sender, EventArgs e)
        {
            toolButtonBlok_Click(sender, e);
        }

        private void punktMenuItem_Click(object sender, EventArgs e)
        {
            toolButtonPunkt_Click(sender, e);
        }

        private void drutItem_Click(object sender, EventArgs e)
        {
            toolButtonDrut_Click(sender, e);
        }

        /// <summary>
        /// Starts an empty project. Cancel keeps everything. Yes saves through the toolbar save
        /// path, and the new project is created after that path returns. The mode, hidden-cursor
        /// count, drag flag and connection dragging are reset with it.
        /// </summary>
        private void toolButtonNew_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            if (projekt.CzyZmiany())
            {
                DialogResult x = MessageBox.Show(rm.GetString("StringZapisacZmiany"),
                    rm.GetString("StringProjektZmieniony"),
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (x == DialogResult.Cancel) return;
                if (x == DialogResult.Yes)
                {
                    this.toolButtonSave_Click(sender, e); ;
                }
            }
            // The new project gets the system addresses, as at start-up.
            projekt = new Tav_projekt();
            foreach (Tav_AdresClass a in AdresySystemowe)
            {
                projekt.addSysAdres(a);
            }
            showTitle();
            InicProjectTree();
            hideCnt = 0;
            tryb = 0;
            mouseDown = false;
            drug = false;
            toolStripStatusLabelDrug.Text = "";
            toolStripButtonDrug.Checked = false;
            DrugToolStripMenuItem.Checked = false;
            splitContainer1.Panel2.Invalidate();
        }

        private void nowyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolButtonNew_Click(sender, e);
        }

        /// <summary>
        /// Saves the edited page under a program and page name chosen in FormPageSave. zapiszTmpStr
        /// returns the number used for the tree tag. When getStrona returns true, a node for the
        /// page is added under the matching program and selected.
        /// </summary>
        private void zapiszStronęJakoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPageSave f = new FormPageSave(ref projekt);
            if (f.ShowDialog() == DialogResult.OK)
            {
                String programName = "";
                String strName = "";
                bool btest;
                btest = f.getStrona(ref programName, ref strName);
                int nr = projekt.zapiszTmpStr(programName, strName);
                if (btest)
                {
                    // Only the root's direct children, the program nodes, are compared with the
                    // program name. break leaves only the inner loop.
                    foreach (TreeNode a in treeView1.Nodes)
                    {
                        foreach (TreeNode b in a.Nodes)
                        {
                            if (b.Text == programName)
                            {
                                TreeNode tn = new TreeNode(strName);
                                tn.ImageIndex = 2;
                                tn.SelectedImageIndex = 2;
                                tn.Tag = nr + 6000;
                                b.Nodes.Add(tn);
                                treeView1.SelectedNode = tn;
                                break;
                            }
                        }
                    }
                }
            
            // After OK the status bar shows the name and program of the page now being edited.
            this.StatusLabelStrona.Text = projekt.getTmpStrona().getNazwa() + " / " + projekt.getTmpStrona().nazwaProgramu;
            }


        }

        /// <summary>
        /// If a page with the edited page's program name and page name already exists, the page is
        /// saved over it. Otherwise the call falls through to the Save As dialog.
        /// </summary>
        private void zapiszStronęProgramuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Tav_Strona currStrona = projekt.getTmpStrona();
            foreach (Tav_Prog p in projekt.getProgramList())
            {
                if (p.nazwa == currStrona.nazwaProgramu)
                {
                    foreach (Tav_Strona s in p.getStrony())
                    {
                        if (s.getNazwa() == currStrona.getNazwa())
                        {
                            projekt.zapiszTmpStr(currStrona.nazwaProgramu, currStrona.getNazwa());
                            return;
                        }
                    }
                }
            }
            zapiszStronęJakoToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButtonKompilacja_Click(object sender, EventArgs e)
        {
            kompilacjaToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Runs the demo check, an optional project save (Cancel aborts), then compiles while a
        /// progress form is shown without blocking. It then shows the project's report, errors and
        /// info in a modal report form.
        /// </summary>
        private void kompilacjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            if (!pracaDEMO)
            {
                int x = Hak2Class.Login();
                if (x < 1)
                {
                    MessageBox.Show(rm.GetString("StringDemo"));
                    pracaDEMO = true;
                }
            }
            if (pracaDEMO == true) return;

            if (projekt.CzyZmiany())
            {
                DialogResult x = MessageBox.Show(rm.GetString("StringProjektZmieniony") + " ! " + rm.GetString("StringZapisacZmiany") + " ?",
                    rm.GetString("StringKompilacjaProjektu"),
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (x == DialogResult.Cancel) return;
                if (x == DialogResult.Yes)
                {
                    this.zapiszProjekt();
                }
            }
            FormKompilacjaWtoku f1 = new FormKompilacjaWtoku();
            f1.Show();
            // Kompilacja runs on the calling thread, so the progress form is hidden only after it
            // has returned.
            projekt.Kompilacja(ref Biblioteka);
            f1.Hide();
            FormRaport f2 = new FormRaport(projekt.KompRaport, projekt.Komp_Errors, projekt.Komp_Info);
            f2.ShowDialog();
        }

        private void toolStripButtonLaduj_Click(object sender, EventArgs e)
        {
            ładowanieToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Loads the compiled file. It first tries the .epr file next to the project file. If that
        /// file is missing or unreadable, it asks whether to pick one by hand. The bytes and the
        /// file length go to FormDownloadConfig.
        /// </summary>
        private void ładowanieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            if (!pracaDEMO)
            {
                int x = Hak2Class.Login();
                if (x < 1)
                {
                    MessageBox.Show(rm.GetString("StringDemo"));
                    pracaDEMO = true;
                }
            }
            if (pracaDEMO == true) return;

            byte[] packet1 = null;
            int packet1len=0;
            String name;
            bool bTest = false;
            // A project without a file name skips the automatic attempt and goes straight to the
            // question.
            if (projekt.IfNazwa())
            {
                String fname = projekt.nazwaPliku;
                // The compiled file name is the project file's name with the extension ".epr".
                name = Path.ChangeExtension(fname, ".epr");

                try
                {
                    Stream s = File.Open(name, FileMode.Open);
                    // The buffer is two bytes longer than the file, with those bytes left zero.
                    // packet1len keeps the file's own length.
                    packet1len = (int)s.Length;
                    BinaryReader br = new BinaryReader(s);
                    packet1 = new byte[packet1len + 2];
                    int k = br.Read(packet1, 0, packet1len);
                    br.Close();
                    s.Close();
                    bTest = true;
                }
                catch
                { }
            }
            // Reaching this point without data means asking the user. No ends the command without
            // a message.
            if (!bTest)
            {
                if (MessageBox.Show(rm.GetString("StringNieMoznaZnalezcSkompilowanego"),
                rm.GetString("StringLadowanieProjektu"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                openFileDialog1.Title = rm.GetString("StringOtworzEpr");
                openFileDialog1.Filter = rm.GetString("StringPlikiEpr") + " Brivalin|*.epr";
                openFileDialog1.DefaultExt = "epr";
                if (openFileDialog1.ShowDialog() != DialogResult.OK) return;


                String fname = openFileDialog1.FileName;
                // A file picked with another extension is swapped for the same name with .epr.
                name = Path.ChangeExtension(fname, ".epr");
                try
                {
                    Stream s = File.Open(name, FileMode.Open);
                    packet1len = (int)s.Length;
                    BinaryReader br = new BinaryReader(s);
                    packet1 = new byte[packet1len + 2];
                    int k = br.Read(packet1, 0, packet1len);
                    br.Close();
                    s.Close();
                    bTest = true;
                }
                catch
                { }
            }
            // Failing both attempts shows a load-error message. Success opens the configuration
            // form with the data.
            if (!bTest)
            {
                MessageBox.Show(rm.GetString("StringNieMoznaZnalezcPliku"), rm.GetString("StringBladLadowania"));
            }
            else
            {
                FormDownloadConfig f = new FormDownloadConfig(ref projekt, ref packet1, packet1len);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Reads an XML list into the project through CzytajXmlIOlist, using a file filter taken
        /// from the resources.
        /// </summary>
        private void czytajZmienneZPlikuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            openFileDialog1.Filter = rm.GetString("StringZmienne");
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

            try
            {
                projekt.CzytajXmlIOlist(openFileDialog1.FileName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The options form gets the project by reference and false as its second argument.
        /// </summary>
        private void opcjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormOpcje f = new FormOpcje();
            f.setProjekt(ref projekt, false);
            f.ShowDialog();
        }

        /// <summary>
        /// Acts only when one block is selected, the same rule that enables the menu item. The
        /// returned area is shifted to client coordinates before repainting.
        /// </summary>
        private void dodajPortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (projekt.IsOneBlokSelected())
            {
                Rectangle r = projekt.dodajPort();
                r.Offset(-1 * bazaX, -1 * bazaY);
                splitContainer1.Panel2.Invalidate(r);
            }
        }

        private void odejmijPortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (projekt.IsOneBlokSelected())
            {
                Rectangle r = projekt.odejmijPort();
                r.Offset(-1 * bazaX, -1 * bazaY);
                splitContainer1.Panel2.Invalidate(r);
            }
        }

        /// <summary>
        /// Application.Exit raises FormClosing, so the save prompt there still runs.
        /// </summary>
        private void koniecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void kopiujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolButtonCopy_Click(sender, e);
        }

        /// <summary>
        /// Cut copies the selection to the clipboard, then deletes it.
        /// </summary>
        private void wytnijToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolButtonCopy_Click(sender, e);
            projekt.usunZaznaczone();
            splitContainer1.Panel2.Invalidate();
        }

        private void toolButtonCut_Click(object sender, EventArgs e)
        {
            wytnijToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Writes the selection as a &lt;strona&gt; element into memory and puts the XML text on
        /// the clipboard as a string. wklejToolStripMenuItem_Click reads it back. Paste is enabled
        /// afterwards.
        /// </summary>
        private void toolButtonCopy_Click(object sender, EventArgs e)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.CloseOutput = false;

            MemoryStream sout = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(sout);
            writer.WriteStartElement("strona");

            // copyXml writes the children of the element opened just above, and the closing tag
            // follows.
            projekt.copyXml(writer);

            writer.WriteEndElement();
            writer.Flush();
            writer.Close();
           
            // Rewinds the stream so the reader starts at the first byte written.
            sout.Position = 0;
            StreamReader sr = new StreamReader(sout);
            String s1 = sr.ReadToEnd();

            Clipboard.SetData(DataFormats.StringFormat,s1);

            wklejToolStripMenuItem.Enabled = true;
            toolButtonPaste.Enabled = true;
        }

        /// <summary>
        /// Writes the same kind of &lt;strona&gt; element as copy, but through exportXml, to the
        /// chosen file.
        /// </summary>
        private void eksportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            saveFileDialog1.Title = rm.GetString("StringZapiszEksport");
            saveFileDialog1.DefaultExt = "xml";
            saveFileDialog1.Filter = rm.GetString("StringPlikiEksportu");

            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                settings.CloseOutput = false;

                MemoryStream sout = new MemoryStream();
                XmlWriter writer = XmlWriter.Create(sout);
                writer.WriteStartElement("strona");

                projekt.exportXml(writer);

                writer.WriteEndElement();
                writer.Flush();
                writer.Close();

                // OpenOrCreate together with SetLength(0) clears an existing file, so a shorter
                // export leaves nothing of the old content.
                FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.OpenOrCreate);
                fs.SetLength(0);

                sout.WriteTo(fs);
                fs.Flush();
                fs.Close();
                
            }
            catch (SystemException a)
            {
                MessageBox.Show(rm.GetString("StringEksportError") + a.ToString());
            }
        }

        /// <summary>
        /// Parses a &lt;strona&gt; element and adds each child as a selected pending object. Any
        /// other element, a failed importXml or a node type other than element or end element
        /// throws a SystemException, which aborts the read.
        /// </summary>
        private void readXml( XmlReader reader, bool offset)
        {

            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            // MoveToContent skips a declaration and whitespace to reach the root element.
            reader.MoveToContent();

            String name = reader.Name;
            if (name != "strona")
            { 
                // z³a magila
                throw new System.SystemException(rm.GetString("StringFormatError"));
            }

            while (reader.Read())
            {
                // Each object's importXml reads its own subtree, so this loop sees only the
                // element that starts each object and the end tags.
                switch (reader.NodeType) 
                {
                    case XmlNodeType.Element:
                        name = reader.Name;
                        switch (name)
                        {
                            case "drut":
                                Tav_Drut drut = new Tav_Drut();
                                if (!drut.importXml(reader))
                                    throw new System.SystemException(rm.GetString("StringFormatError"));
                                drut.select(true);
                                // With offset, each object moves one grid cell (8, 19) at zoom 1,
                                // so pasted objects appear one cell right of and below the objects
                                // they were copied from.
                                if (offset)
                                    drut.move(8, 19, false, 1);
                                projekt.addTmpDrut(drut);
                                break;
                            case "blok":
                                Tav_BlokDef blok = new Tav_BlokDef();
                                if (!blok.importXml(reader))
                                    throw new System.SystemException(rm.GetString("StringFormatError"));
                                blok.select(true);
                                if (offset)
                                    blok.move(8, 19, 1);
                                projekt.addTmpBlok(blok);
                                break;
                            case "punkt":
                                Tav_Punkt punkt = new Tav_Punkt();
                                if (!punkt.importXml(reader))
                                    throw new System.SystemException(rm.GetString("StringFormatError"));
                                punkt.select(true);
                                if (offset)
                                    punkt.move(8, 19, 1);
                                projekt.addTmpPunkt(punkt);
                                break;
                            case "adnotacja":
                                Tav_AdnotacjaClass adnotacja = new Tav_AdnotacjaClass();
                                if (!adnotacja.importXml(reader))
                                     throw new System.SystemException(rm.GetString("StringFormatError"));
                                adnotacja.select(true);
                                if (offset)
                                    adnotacja.move(8, 19, 1);
                                projekt.addTmpAdnotacja(adnotacja);
                                break;
                            // An unknown element name is an error, not something to skip.
                            default:
                                throw new System.SystemException(rm.GetString("StringFormatError"));
                        }
                        break;
                    case XmlNodeType.EndElement: break;
                    // Text, comments and whitespace between elements also throw, so the XML must
                    // contain only elements.
                    default: 
                        throw new System.SystemException(rm.GetString("StringFormatError"));
                }
            }
        }

        /// <summary>
        /// Clears the selection and pending objects and turns connection dragging off. It then
        /// reads the chosen file without offset and accepts the imported objects into the page at
        /// once.
        /// </summary>
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {

            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);


            FileStream fs = null;
            openFileDialog1.Title = rm.GetString("StringOtworzImport");
            openFileDialog1.Filter = rm.GetString("StringPlikiEksportu");
            openFileDialog1.DefaultExt = "xml";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;


            // ------ usuniecie wszystkich zaznaczen
            try
            {
                // ------ usuniêcie zaznaczenia wszystkich bloków
                projekt.unselectAll();
                projekt.odrzućTmp();
                drug = false;
                toolStripStatusLabelDrug.Text = "";
                toolStripButtonDrug.Checked = false;
                DrugToolStripMenuItem.Checked = false;

                // Opened only after the state has been cleared, so a failed read still leaves
                // nothing selected or pending.
                fs = new FileStream(openFileDialog1.FileName, FileMode.Open);

                XmlReader reader = XmlReader.Create(fs);
                readXml(reader, false);
                
                fs.Close();
                // Accepting turns the pending imported objects into page content.
                projekt.akceptujTmp();
                splitContainer1.Panel2.Invalidate();
            }
            catch (SystemException a)
            {
                MessageBox.Show(rm.GetString("StringImportError") + a.ToString());
            }
            finally
            {
                // The finally block closes the file whether the read succeeded or threw.
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        private void toolButtonPaste_Click(object sender, EventArgs e)
        {
            wklejToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Reads the clipboard text back through a memory stream and readXml with the one-cell
        /// offset, then accepts the result. An empty clipboard gives an empty stream, whose
        /// XmlException is a SystemException and is reported with the clipboard message.
        /// </summary>
        private void wklejToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            String s1 = (String)Clipboard.GetData(DataFormats.StringFormat);

            MemoryStream sin = new MemoryStream();
            StreamWriter sw = new StreamWriter(sin);
            sw.Write(s1);
            sw.Flush();
            sin.Position = 0;

            // The reader works on the stream that the StreamWriter just filled and rewound.
            XmlReader reader = XmlReader.Create(sin);

                try
                {
                    // ------ usuniêcie zaznaczenia wszystkich bloków
                    projekt.unselectAll();
                    projekt.odrzućTmp();
                    drug = false;
                    toolStripStatusLabelDrug.Text = "";
                    toolStripButtonDrug.Checked = false;
                    DrugToolStripMenuItem.Checked = false;

                    // The pasted objects stay selected, as readXml marks them, so they can be
                    // moved at once.
                    readXml(reader, true);

                    sin.Close();
                    projekt.akceptujTmp();
                    splitContainer1.Panel2.Invalidate();
                }
                catch (SystemException a)
                {
                    MessageBox.Show(rm.GetString("StringSchowek") + a.ToString());
                }
        }

        /// <summary>
        /// Undo and redo act on the project and then refresh the edit commands, since both counters
        /// change.
        /// </summary>
        private void cofnijToolStripMenuItem_Click(object sender, EventArgs e)
        {
            projekt.makeUnDo();
            this.upadateEditMenu();
            splitContainer1.Panel2.Invalidate();
        }

        private void przywrócToolStripMenuItem_Click(object sender, EventArgs e)
        {
            projekt.makeReDo();
            this.upadateEditMenu();
            splitContainer1.Panel2.Invalidate();
        }

        private void toolStripButtonUnDo_Click(object sender, EventArgs e)
        {
            cofnijToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButtonReDo_Click(object sender, EventArgs e)
        {
            przywrócToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Opens the help file's table of contents at the keyword Projekt.
        /// </summary>
        private void zawartośćPomocyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HelpNavigator helpNavigator = HelpNavigator.TableOfContents;
            Help.ShowHelp(this, "Autograf3.chm", helpNavigator, "Projekt");
        }

        private void oProgramieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBoxBrivalin f = new AboutBoxBrivalin();
            f.ShowDialog();
        }

        /// <summary>
        /// Prints the used area as a grid of sheets, row by row. Sheet n is column n % columns and
        /// row n / columns. For example, with 3 columns, sheet 4 starts at one sheet width and one
        /// sheet height.
        /// </summary>
        private void printDocument1_PrintPage(System.Object sender,
         System.Drawing.Printing.PrintPageEventArgs e)
        {

            int page_x = 0;
            int page_y = 0;
            Graphics g1 = e.Graphics;

            Rectangle rect = e.MarginBounds;

            // The first sheet computes the grid and later sheets reuse it. The existing example
            // gives 2500 / 700 = 3 with a remainder, so 4 columns.
            if (nr_prt_str == 0)
            {
                Rectangle r1 = projekt.getUsedRectangle(zoom);

                // On the first page the used area is split into sheets of the margin size, rounded
                // up. An area 2500 wide on 700-wide margins gives 3 columns; an empty page gives
                // one sheet.
                rozmiar_prt_X = r1.Width / rect.Width;
                if (r1.Width % rect.Width > 0 || rozmiar_prt_X == 0) rozmiar_prt_X++;

                rozmiar_prt_Y = r1.Height / rect.Height;
                if (r1.Height % rect.Height > 0 || rozmiar_prt_Y == 0) rozmiar_prt_Y++;
            }

            // Offsets are in whole margin-size sheets from the top left of the drawing.
            page_x = (nr_prt_str % rozmiar_prt_X) * rect.Width;
            page_y = (nr_prt_str / rozmiar_prt_X) * rect.Height;

            // rysuj receives the sheet offset where the panel would pass its scroll origin, so
            // each sheet draws its own part.
            projekt.rysuj(ref g1, page_x, page_y, zoom);

            nr_prt_str++;

            // For example, 2 columns and 2 rows give 4 sheets, and HasMorePages is false after the
            // fourth.
            if (nr_prt_str < (rozmiar_prt_X * rozmiar_prt_Y))
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }

        }

        /// <summary>
        /// Prints to the printer the print document is set to, without a dialog. The reset counter
        /// makes the first sheet compute the grid.
        /// </summary>
        private void drukujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nr_prt_str = 0;
            printDocument1.Print();
        }

        /// <summary>
        /// Shows the print dialog and prints after OK.
        /// </summary>
        private void ustawieniaStronyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nr_prt_str = 0;
            DialogResult result = printDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                printDocument1.Print();
            }
        }

        /// <summary>
        /// Preview uses the same print document and page logic, starting again from sheet zero.
        /// </summary>
        private void podgladWydrukuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nr_prt_str = 0;
            this.printPreviewDialog1.Document = printDocument1;
            this.printPreviewDialog1.ShowDialog();
        }

        private void toolButtonPrint_Click(object sender, EventArgs e)
        {
            this.drukujToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Back to zoom 1, the finest snapping grid.
        /// </summary>
        private void roboczyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.zoom = 1;
            splitContainer1.Panel2.Invalidate();
        }

        /// <summary>
        /// Halves zoom, stopping at 1. For example: 8, 4, 2, 1, 1.
        /// </summary>
        private void powiększToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zoom /= 2;
            if (zoom < 1)
                zoom = 1;
            splitContainer1.Panel2.Invalidate();

        }

        private void pomniejszToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Doubles zoom, stopping at 8. For example: 1, 2, 4, 8, 8.
            zoom *= 2;
            if (zoom > 8)
                zoom = 8;
            splitContainer1.Panel2.Invalidate();

        }

        /// <summary>
        /// Handler of the zoom-in toolbar button.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this.powiększToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Handler of the zoom-out toolbar button.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            this.pomniejszToolStripMenuItem_Click(sender, e);
        }

        private void adnotacjęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.toolStripButtonAdnotacje_Click(sender, e);

        }

        /// <summary>
        /// Asks for the text. After OK a new annotation becomes the pending object at the panel
        /// centre, and mode 2 carries it as it does a point.
        /// </summary>
        private void toolStripButtonAdnotacje_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

            FormAdnotacje f = new FormAdnotacje(rm.GetString("StringWstawAdnotacje"),
                                                              "");
            if (f.ShowDialog() == DialogResult.OK)
            {
                Tav_AdnotacjaClass k = new Tav_AdnotacjaClass();
                k.text = f.getAdnotacja();
                projekt.addTmpAdnotacja(k);

                bazaY = this.splitContainer1.Panel2.VerticalScroll.Value;
                bazaX = this.splitContainer1.Panel2.HorizontalScroll.Value;

                int x = splitContainer1.Panel2.ClientSize.Width / 2;
                int y = splitContainer1.Panel2.ClientSize.Height / 2;
                x = NormalizujX(x + bazaX);
                y = NormalizujY(bazaY + y);

                projekt.setPozycja(x, y, zoom);
                foreach (Rectangle r in projekt.getInvalidatedRect(tryb, zoom))
                {
                    r.Offset(-1 * bazaX, -1 * bazaY);
                    splitContainer1.Panel2.Invalidate(r);
                }

                Cursor.Position = splitContainer1.Panel2.PointToScreen(new Point(x - bazaX, y - bazaY));
                Cursor.Hide();
                hideCnt++;
                Point clip00 = splitContainer1.Panel2.PointToScreen(new Point(0, 0));
                Cursor.Clip = new Rectangle(clip00, splitContainer1.Panel2.ClientSize);
                splitContainer1.Panel2.Focus();
                this.tryb = 2;

            }
        }

        /// <summary>
        /// Selects every object on the page and enables cut, copy and delete through
        /// upadateEditMenu.
        /// </summary>
        private void zaznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            projekt.selectAll();
            upadateEditMenu();
            splitContainer1.Panel2.Invalidate();
        }

        /// <summary>
        /// A hit opens another page, so saving the edited page is offered first, and Cancel aborts.
        /// A new text restarts from the first program; the same text continues after the last hit.
        /// An empty text does nothing.
        /// </summary>
        private void szukajToolStripMenuItem_Click(object sender, EventArgs e)
       {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);

           // ------ jeœli jest wprowadzana zmiana, to proponuj zapis zmian przed otwarciem innej strony
            if (projekt.CzyZmianyStronyTmp())
            {
                DialogResult x = MessageBox.Show(rm.GetString("StringSzukanieDalej"),
                    rm.GetString("StringZapisacZmiany"),
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Exclamation);
                if (x == DialogResult.Cancel) return;
                if (x == DialogResult.Yes)
                {
                    this.zapiszStronęProgramuToolStripMenuItem_Click(new object(),
                        new System.EventArgs());
                }

            }

            // The dialog starts with the last searched text.
            FormFind f1 = new FormFind(projekt, last_text2find);
            if (f1.ShowDialog() != DialogResult.OK) return;
            if (f1.find_text.Length == 0) return;

            if (f1.find_text != last_text2find)
            {
                this.find_last_prog = 0;
                this.find_last_str = 0;
                this.find_last_obj = 0;
            }

            this.last_text2find = f1.find_text;
            this.last_ad = f1.adnotacje;
            znajdzTekst(last_text2find, last_ad);
        }

        /// <summary>
        /// Scrolls so the point sits at the panel centre, never scrolling below 0. The point is
        /// divided by zoom first. For example, (1000, 400) at zoom 1 with an 800×600 panel gives
        /// scroll (600, 100).
        /// </summary>
        private void ustawPunktWidoczny( Point p)
        {
            Size s = splitContainer1.Panel2.ClientSize;
            int x = p.X / zoom;
            int y = p.Y / zoom;

            this.bazaX = x - s.Width / 2;
            if (this.bazaX < 0) this.bazaX = 0;
            this.bazaY = y - s.Height / 2;
            if (this.bazaY < 0) this.bazaY = 0;
            // Each scroll value is assigned twice, as in the edge scrolling.
            splitContainer1.Panel2.HorizontalScroll.Value = this.bazaX;
            splitContainer1.Panel2.HorizontalScroll.Value = this.bazaX;
            splitContainer1.Panel2.VerticalScroll.Value = this.bazaY;
            splitContainer1.Panel2.VerticalScroll.Value = this.bazaY;
       }

        /// <summary>
        /// Repeats the last search from where it stopped, with the same annotation setting.
        /// </summary>
        private void znajdźKolejnyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            znajdzTekst(last_text2find, last_ad);
        }

        /// <summary>
        /// Searches every program and page in order, starting from the saved cursor. On each page,
        /// points come first, then, with in_ads, blocks and free annotations. A hit opens its page,
        /// selects the object, scrolls to it and stores the cursor just past it.
        /// </summary>
        private void znajdzTekst(String text2find, bool in_ads)
        {
            ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);
            int obj = 0;
            ArrayList p = projekt.getProgramList();
            for (int ip = find_last_prog; ip < p.Count; ++ip)
            {
                Tav_Prog prog = (Tav_Prog)p[ip];
                ArrayList s = prog.getListaStron();
                for (int ist = find_last_str; ist < s.Count; ++ist)
                {
                    Tav_Strona str = (Tav_Strona)s[ist];
                    ArrayList b = new ArrayList();
                    ArrayList pkt = new ArrayList();
                    ArrayList d = new ArrayList();
                    ArrayList adn = new ArrayList();

                    // Elementy fills the lists by reference. b holds the blocks, pkt the points
                    // and adn the annotations.
                    str.Elementy(ref b, ref d, ref pkt, ref adn);
                    // A cursor already past all points skips them and goes on with blocks.
                    if (find_last_obj < pkt.Count)
                    {
                        obj = find_last_obj;
                        // ------ szukaj pomiêdzy punktami
                        for (; obj < pkt.Count; ++obj)
                        {
                            Tav_Punkt pun = (Tav_Punkt)pkt[obj];
                            if (pun.znajdz(text2find, in_ads, true))
                            {
                                // --- znalazlem punkt
                                projekt.otwórzStronę(str.nr_str);
                                // The point is selected by a click position inside its rectangle
                                // at zoom 1: its horizontal centre, 10 pixels below its top.
                                projekt.selectPoint(new Point(pun.getRectangle(1).X + pun.getRectangle(1).Width / 2,
                                                              pun.getRectangle(1).Y + 10), false, 1);
                                this.ustawPunktWidoczny(new Point(pun.getRectangle(1).X,
                                                              pun.getRectangle(1).Y + 10));
                                splitContainer1.Panel2.Invalidate();
                                // The cursor marks the next object to test. For example, a hit on
                                // point 2 stores 3.
                                find_last_obj = obj + 1;
                                find_last_str = ist;
                                find_last_prog = ip;
                                return;
                            }
                        }
                    }
                    if (in_ads)
                    {
                        if (find_last_obj < 
                            (pkt.Count + b.Count))
                        {
                            // Block indexes continue after the points. For example, with 5 points
                            // a hit on block 1 (zero-based) stores 7, and the next call starts at
                            // block 2.
                            for (int ib = Math.Max(0, find_last_obj - pkt.Count); ib < b.Count; ++ib)
                            {
                                Tav_BlokDef bl = (Tav_BlokDef)b[ib];
                                if (bl.znajdz(text2find, in_ads, true))
                                {
                                    // --- znalaz³em w adnotacji bloku
                                    projekt.otwórzStronę(str.nr_str);
                                    projekt.selectPoint(new Point(bl.getRectangle(1).X,
                                                                  bl.getRectangle(1).Y), false, 1);
                                    this.ustawPunktWidoczny(new Point(bl.getRectangle(1).X,
                                                                  bl.getRectangle(1).Y));
                                    splitContainer1.Panel2.Invalidate();
                                    find_last_obj = pkt.Count + ib + 1;
                                    find_last_str = ist;
                                    find_last_prog = ip;
                                    return;
                                }
                            }
                        }

                        // Annotations continue after points and blocks, so each kind starts at the
                        // part of the cursor past the earlier kinds.
                        for (int ia = Math.Max(0, find_last_obj - pkt.Count - b.Count); ia < adn.Count; ++ia)
                        {
                            Tav_AdnotacjaClass adnot = (Tav_AdnotacjaClass)adn[ia];
                            if (adnot.znajdz(text2find, in_ads, true))
                            {
                                // --- znalaz³em w adnotacji
                                projekt.otwórzStronę(str.nr_str);
                                projekt.selectPoint(new Point(adnot.getRectangle(1).X,
                                                              adnot.getRectangle(1).Y), false, 1);
                                this.ustawPunktWidoczny(new Point(adnot.getRectangle(1).X,
                                                              adnot.getRectangle(1).Y));
                                splitContainer1.Panel2.Invalidate();
                                find_last_obj = pkt.Count + b.Count + ia + 1;
                                find_last_str = ist;
                                find_last_prog = ip;
                                return;
                            }
                        }
                    }
                    // Going on to the next page or program clears the lower parts of the cursor.
                    find_last_obj = 0 ;
                }
                find_last_str = 0;
            }
            // No further hit: the not-found message is shown with the text, and the cursor goes
            // back to the start for the next search.
            MessageBox.Show(rm.GetString("StringNieZnalezionoTekstu"), rm.GetString("StringSzukanie") + " : " + text2find);
            this.find_last_prog = 0;
            this.find_last_str = 0;
            this.find_last_obj = 0;
        }


    }
}
