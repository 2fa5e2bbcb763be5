/*
 * Builds the starting point shared by every test and the helpers both test classes use. The
 * constructor points the working directory at the test binaries so Form1 finds its library and ini
 * file, answers the demo-mode message, then creates and shows the form. Dispose replaces the
 * project, disposes the form and deletes the per-test folder. The helpers reach Form1's project,
 * drawing panel and tree, send mouse and key events to the panel's handlers, build blocks, points
 * and wires, and put them on the working page or store them as program pages. BrivalinTests then
 * checks start-up, project files and page handling through Form1's menus and tree.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Brivalin;
using Xunit;

/// <summary>
/// Shared setup of Brivalin's tests: the working folder, the demo-mode message answered, Form1
/// created and shown, a fresh temp folder, and the helpers that drive the drawing panel, the file
/// dialogs and the page the way a user does.
/// </summary>
public abstract class BrivalinFixture : IDisposable
{
	protected readonly Form1 f;
	/// <summary>
	/// Reads the program's localized texts, so expected messages and names are built from the same
	/// resources the form shows.
	/// </summary>
	protected readonly ResourceManager rm = new ResourceManager("Brivalin.Teksty", typeof(Form1).Assembly);
	/// <summary>
	/// Each fixture gets its own folder under the temp path, named by a GUID in N format (32 hex
	/// digits, no hyphens), so tests never share files.
	/// </summary>
	protected readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

	protected BrivalinFixture()
	{
		// Form1 looks for its library and ini file in the current directory. The start test shows
		// that without them the form refuses to start.
		Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
		Directory.CreateDirectory(dir);
		Ui.Reset();
		// The form's constructor shows the demo-mode message, so its answer has to come before the
		// form is made.
		Ui.On("MessageBox", DialogResult.OK);
		f = new Form1();
		f.Show();
		Ui.Pump();
	}

	public virtual void Dispose()
	{
		Ui.Reset();
		// Gives the form a new, empty project before disposing it, then deletes the folder with
		// everything in it.
		Ui.Set(f, "projekt", new Tav_projekt());
		f.Dispose();
		Directory.Delete(dir, true);
	}

	protected Tav_projekt Projekt
	{
		get { return Ui.Get<Tav_projekt>(f, "projekt"); }
	}

	protected Panel Panel
	{
		get { return Ui.Get<SplitContainer>(f, "splitContainer1").Panel2; }
	}

	protected TreeView Tree
	{
		get { return Ui.Get<TreeView>(f, "treeView1"); }
	}

	protected string Plik(string name)
	{
		return Path.Combine(dir, name);
	}

	/// <summary>Sends a mouse event (Down, Up, Move, DoubleClick) to the drawing panel.</summary>
	protected void Mysz(string what, int x, int y, MouseButtons b = MouseButtons.Left)
	{
		Ui.Call(f, "Panel2_Mouse" + what, Panel, new MouseEventArgs(b, 1, x, y, 0));
	}

	/// <summary>
	/// Keys go through the panel's PreviewKeyDown handler; the tests use this for Escape.
	/// </summary>
	protected void Klawisz(Keys k)
	{
		Ui.Call(f, "Panel2_PreviewKeyDown", Panel, new PreviewKeyDownEventArgs(k));
	}

	/// <summary>Answers the next file dialog of Form1 (field) with path.</summary>
	protected void OdpowiedzPlik(string field, string path)
	{
		Ui.OdpowiedzPlik(Ui.Get<FileDialog>(f, field), path);
	}

	/// <summary>A copy of the library block with this name, placed at (x, y).</summary>
	protected Tav_BlokDef Blok(string name, int x, int y)
	{
		// Searches the form's Biblioteka list by exact name and returns a copy made through the
		// copy constructor. If no entry matches, it throws ArgumentException carrying the name.
		foreach (Tav_BlokDef b in Ui.Get<ArrayList>(f, "Biblioteka"))
		{
			if (b.nazwa == name)
			{
				Tav_BlokDef k = new Tav_BlokDef(b);
				k.setPozycja(x, y, 1);
				return k;
			}
		}
		throw new ArgumentException(name);
	}

	protected static Tav_Punkt Punkt(string name, int typ, int x, int y)
	{
		Tav_Punkt p = new Tav_Punkt();
		p.SetNazwa(name);
		p.SetTyp(typ);
		// Types 4 and 6 get kod 1, and every other type gets 0.
		p.SetKod(typ == 4 || typ == 6 ? 1 : 0);
		p.setPozycja(x, y, 1);
		return p;
	}

	protected static Tav_Drut Drut(Point a, Point b)
	{
		Tav_Drut d = new Tav_Drut();
		d.setDrutPunkt(0, a, 1);
		d.setDrutPunkt(1, b, 1);
		d.setDrutDa(1);
		return d;
	}

	/// <summary>Puts the objects on the working page, as a click drops held objects.</summary>
	protected void Wstaw(params object[] obiekty)
	{
		// Blocks, points and wires each go to their own add call. Anything else is cast to an
		// annotation, so any other type throws InvalidCastException.
		foreach (object o in obiekty)
		{
			if (o is Tav_BlokDef)
				Projekt.addTmpBlok((Tav_BlokDef)o);
			else if (o is Tav_Punkt)
				Projekt.addTmpPunkt((Tav_Punkt)o);
			else if (o is Tav_Drut)
				Projekt.addTmpDrut((Tav_Drut)o);
			else
				Projekt.addTmpAdnotacja((Tav_AdnotacjaClass)o);
		}
		// One akceptujTmp covers the whole batch, which the undo test shows as a single undo step
		// per Wstaw call.
		Projekt.akceptujTmp();
	}

	/// <summary>The working page's blocks, wires, points and annotations.</summary>
	protected ArrayList[] Elementy(Tav_Strona s = null)
	{
		ArrayList b = null, d = null, p = null, a = null;
		(s ?? Projekt.getTmpStrona()).Elementy(ref b, ref d, ref p, ref a);
		return new ArrayList[] { b, d, p, a };
	}

	/// <summary>Page nr of program prog as stored in the project.</summary>
	protected static Tav_Strona Zapisana(Tav_projekt pr, int prog, int nr)
	{
		// Reads the program's tstr list directly. In these tests program 0 holds the Sterowania
		// pages and program 1 the Regulacje pages.
		return (Tav_Strona)Ui.Get<ArrayList>(pr.getProgramList()[prog], "tstr")[nr];
	}

	/// <summary>A new working page with the objects, stored in program prog as nazwa.</summary>
	protected int NowaStrona(string prog, string nazwa, params object[] obiekty)
	{
		// The stored page stays the working page, which is why tests call nowaStrona(-1) before a
		// search that must switch pages.
		Projekt.nowaStrona(-1);
		Wstaw(obiekty);
		return Projekt.zapiszTmpStr(prog, nazwa);
	}

	protected string Sterowania
	{
		get { return rm.GetString("StringSterowanie"); }
	}

	protected string Regulacje
	{
		get { return rm.GetString("StringRegulacje"); }
	}
}

/// <summary>
/// Brivalin's start, project and page jobs, run through Form1 the way its menus run them. The key
/// stand-in refuses, so every test starts from the demo-mode message.
/// </summary>
public class BrivalinTests : BrivalinFixture
{
	[Fact]
	public void Start_fills_the_tree_from_the_library_and_refuses_the_key()
	{
		Assert.Equal(": " + rm.GetString("StringDemo"), Ui.Messages[0]);
		Assert.True(Ui.Get<bool>(f, "pracaDEMO"));
		// The tree root has three groups. The third lists six library blocks, the first of which
		// is AND with tag 4001.
		TreeNode root = Tree.Nodes[0];
		Assert.Equal(3, root.Nodes.Count);
		Assert.Equal(6, root.Nodes[2].Nodes.Count);
		Assert.Equal("AND", root.Nodes[2].Nodes[0].Text);
		Assert.Equal(4001, (int)root.Nodes[2].Nodes[0].Tag);
		ArrayList sys = Ui.Get<ArrayList>(f, "AdresySystemowe");
		Assert.Equal(8, sys.Count);
		// The project takes over all eight of the form's system addresses.
		Assert.Equal(sys.Count, Projekt.getAdresySys().Count);

		// Without its library and ini file the program says so and does not start.
		Environment.CurrentDirectory = dir;
		Ui.Reset();
		Ui.On("MessageBox", DialogResult.OK);
		Ui.On("MessageBox", DialogResult.OK);
		// A Form1 created in the empty folder is already disposed when its constructor returns,
		// and running the program's entry point fails the same way. Each run reports the missing
		// brivalin.lib, two messages in all.
		Assert.True(new Form1().IsDisposed);
		typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
		Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
		Assert.Equal(2, Ui.Messages.Count(m => m.Contains("brivalin.lib")));
	}

	[Fact]
	public void New_project_from_menu_and_toolbar_asks_about_changes_and_starts_empty()
	{
		// Stores page s1 holding AND and rebuilds the tree, so the project now has changes.
		NowaStrona(Sterowania, "s1", Blok("AND", 80, 95));
		Ui.Call(f, "InicProjectTree");
		Ui.Reset();
		// Cancel on the save question leaves the project as it is.
		Ui.On("MessageBox", DialogResult.Cancel);
		Ui.Click(f, "nowyToolStripMenuItem");
		Assert.Single(Elementy()[0]);
		// No discards the changes. The new project is empty and unchanged, has eight system
		// addresses, and has no pages under the first group.
		Ui.On("MessageBox", DialogResult.No);
		Ui.Click(f, "nowyToolStripMenuItem");
		Assert.Equal(rm.GetString("StringProjektZmieniony") + ": " + rm.GetString("StringZapisacZmiany"), Ui.Messages[1]);
		Assert.Empty(Elementy()[0]);
		Assert.False(Projekt.CzyZmiany());
		Assert.Equal(8, Projekt.getAdresySys().Count);
		Assert.Empty(Tree.Nodes[0].Nodes[0].Nodes);
		Tav_projekt pusty = Projekt;
		// Drag mode is turned on first. Toolbar New on an unchanged project asks nothing, yet
		// still makes a new project and clears drag mode in the field, the menu item, the button
		// and the status label.
		Ui.Click(f, "DrugToolStripMenuItem");
		Ui.Click(f, "toolButtonNew");
		Assert.NotSame(pusty, Projekt);
		Assert.False(Ui.Get<bool>(f, "drug") || Ui.Get<ToolStripMenuItem>(f, "DrugToolStripMenuItem").Checked || Ui.Get<ToolStripButton>(f, "toolStripButtonDrug").Checked);
		Assert.Equal("", Ui.Get<ToolStripStatusLabel>(f, "toolStripStatusLabelDrug").Text);
		Assert.Equal(2, Ui.Messages.Count);
	}

	[Fact]
	public void Open_project_from_menu_and_toolbar_reads_the_chosen_file()
	{
		// Saves a project with one Regulacje page r1 holding OR to p.str.
		Tav_projekt pr = new Tav_projekt();
		pr.addTmpBlok(Blok("OR", 80, 95));
		pr.akceptujTmp();
		pr.zapiszTmpStr(Regulacje, "r1");
		pr.zapisz(Plik("p.str"));
		Ui.Reset();
		OdpowiedzPlik("openFileDialog1", Plik("p.str"));
		Ui.Click(f, "czytajToolStripMenuItem");
		// Opening makes r1 the working page, tags its tree node 6000 plus its page number, and
		// shows the path in the title.
		Assert.Equal(Plik("p.str"), Projekt.nazwaPliku);
		Assert.Equal("OR", ((Tav_BlokDef)Elementy()[0][0]).nazwa);
		Assert.Equal(8, Projekt.getAdresySys().Count);
		TreeNode r1 = Tree.Nodes[0].Nodes[1].Nodes[0];
		Assert.Equal("r1", r1.Text);
		Assert.Equal(6000 + Zapisana(Projekt, 1, 0).nr_str, (int)r1.Tag);
		Assert.Equal("r1 / " + Regulacje, Ui.Get<ToolStripStatusLabel>(f, "StatusLabelStrona").Text);
		Assert.Contains(Plik("p.str"), f.Text);

		// A changed project is kept when the user does not drop the changes.
		Wstaw(Blok("AND", 200, 95));
		Ui.On("MessageBox", DialogResult.No);
		Ui.Click(f, "toolButtonOpen");
		Assert.Equal(2, Elementy()[0].Count);
		Assert.Equal(0, Ui.Pending);

		// For a text file that is not a project, Yes drops the changes and the open fails with the
		// cannot-read message. The project stays as it was, changes included.
		File.WriteAllText(Plik("zly.str"), "to nie jest projekt\n");
		Ui.On("MessageBox", DialogResult.Yes);
		OdpowiedzPlik("openFileDialog1", Plik("zly.str"));
		Ui.On("MessageBox", DialogResult.OK);
		Ui.Click(f, "toolButtonOpen");
		Assert.StartsWith(": " + rm.GetString("StringNieMoznaWczytacProjektu"), Ui.Messages[2]);
		// The project that the tree shows stays open.
		Assert.Equal(Plik("p.str"), Projekt.nazwaPliku);
		Assert.Equal(2, Elementy()[0].Count);
	}

	[Fact]
	public void Save_compile_and_download_stop_in_demo_mode_and_write_nothing()
	{
		// The project is read from p.str so that it has a file name to save to.
		new Tav_projekt().zapisz(Plik("p.str"));
		Projekt.czytaj(Plik("p.str"));
		Wstaw(Blok("AND", 80, 95));
		long dl = new FileInfo(Plik("p.str")).Length;
		Ui.Reset();
		// Save, save as, compile and download, from both the menu and the toolbar, stop quietly in
		// demo mode. No message appears, no file is added, p.str keeps its length and the project
		// stays changed.
		foreach (string m in new[] { "zapiszToolStripMenuItem", "toolButtonSave", "zapiszJakoToolStripMenuItem",
			"kompilacjaToolStripMenuItem", "toolStripButtonKompilacja", "ładowanieToolStripMenuItem", "toolStripButtonLaduj" })
		{
			Ui.Click(f, m);
		}
		Ui.Pump();
		Assert.Empty(Ui.Messages);
		Assert.Equal(new[] { Plik("p.str") }, Directory.GetFiles(dir));
		Assert.Equal(dl, new FileInfo(Plik("p.str")).Length);
		Assert.True(Projekt.CzyZmiany());
	}

	[Fact]
	public void Project_file_keeps_pages_blocks_wires_points_annotations_addresses_and_options()
	{
		// Fills a project with everything the file holds: an address, three pages in two programs,
		// a block with an annotation and an extra port, a point with a description and an address,
		// a wire, a two-line annotation, the options and one module.
		Tav_AdresClass a = new Tav_AdresClass();
		a.nazwa = "WE1";
		a.typ_adr = 0;
		a.indeks = 3;
		a.automatyczny = false;
		a.opis = "czujnik";
		Projekt.GetAdresy().Add(a);
		Tav_BlokDef and = Blok("AND", 200, 95);
		and.adnotacja = "warunek";
		and.ExtBlok();
		Tav_Punkt we = Punkt("WE1", 0, 40, 95);
		we.setOpis("opis WE1");
		we.adr.typ = 0;
		we.adr.war = 3;
		Tav_AdnotacjaClass n = new Tav_AdnotacjaClass();
		n.text = "uwaga\r\nlinia 2";
		n.setPozycja(400, 380, 1);
		NowaStrona(Sterowania, "s1", and, we, Drut(new Point(120, 133), new Point(200, 133)), n);
		NowaStrona(Sterowania, "s2", Blok("NOT", 80, 95));
		NowaStrona(Regulacje, "r1", Blok("TON", 80, 95));
		Projekt.CyklProg1 = 4;
		Projekt.CyklProg2 = 9;
		Projekt.SterNr = 7;
		Projekt.str3 = "Tekst 3";
		Projekt.bS20 = true;
		Projekt.GetModuly().Add(new ModulClass { oznaczenie = "Y-Rel", id = 6, pozycja = 0 });
		Projekt.Tcpip_on = true;
		Projekt.ip_serwera = "127.0.0.1";
		Projekt.zapisz(Plik("p.str"));
		// Saving under a second name makes that the project's file name and clears the changed
		// flag.
		Projekt.zapisz(Plik("kopia.str"));
		Assert.Equal(Plik("kopia.str"), Projekt.nazwaPliku);
		Assert.True(Projekt.IfNazwa());
		Assert.False(Projekt.CzyZmiany());

		Tav_projekt r = new Tav_projekt();
		r.czytaj(Plik("p.str"));
		Assert.Equal(2, Ui.Get<ArrayList>(r.getProgramList()[0], "tstr").Count);
		Assert.Equal("s2", Zapisana(r, 0, 1).getNazwa());
		Assert.Equal("TON", ((Tav_BlokDef)Elementy(Zapisana(r, 1, 0))[0][0]).nazwa);
		ArrayList[] e = Elementy(Zapisana(r, 0, 0));
		Tav_BlokDef b = (Tav_BlokDef)e[0][0];
		Assert.Equal(new Point(200, 95), b.getRectangle(1).Location);
		Assert.Equal("warunek", b.adnotacja);
		Assert.Equal(4, b.GetPortList().Count);
		Tav_Drut d = (Tav_Drut)e[1][0];
		Assert.Equal(new Point(120, 133), d.getDrutPunkt(0, 1));
		Assert.Equal(new Point(200, 133), d.getDrutPunkt(1, 1));
		Tav_Punkt p = (Tav_Punkt)e[2][0];
		Assert.Equal("WE1", p.GetNazwa());
		Assert.Equal("opis WE1", p.getOpis());
		Assert.Equal(3, p.adr.war);
		Assert.Equal(new Point(120, 133), p.getPortPoint(1));
		Tav_AdnotacjaClass rn = (Tav_AdnotacjaClass)e[3][0];
		Assert.Equal(n.text, rn.text);
		Assert.Equal(400, rn.px);
		Tav_AdresClass ra = (Tav_AdresClass)r.GetAdresy()[0];
		Assert.Equal("WE1 0 3 False czujnik", ra.nazwa + " " + ra.typ_adr + " " + ra.indeks + " " + ra.automatyczny + " " + ra.opis);
		// The working page read back is r1, the last page stored.
		Assert.Equal("r1", r.getTmpStrona().getNazwa());
		Assert.Equal("4 9 7 Tekst 3 True 127.0.0.1", r.CyklProg1 + " " + r.CyklProg2 + " " + r.SterNr + " " + r.str3 + " " + r.Tcpip_on + " " + r.ip_serwera);
		Assert.True(r.bS20);
		Assert.Equal(6, ((ModulClass)r.GetModuly()[0]).id);

		// A working page not yet stored in a program reads back as not stored.
		r.nowaStrona(-1);
		r.zapisz(Plik("p.str"));
		r.czytaj(Plik("p.str"));
		Assert.Equal(-1, r.getTmpStrona().nr_str);
	}

	[Fact]
	public void New_page_is_saved_as_under_the_chosen_program_and_then_saved_in_place()
	{
		Ui.Click(f, "nowaStronaToolStripMenuItem");
		// A new page is named nowa strona with a running number and has no program yet.
		Assert.Equal("nowa strona 1 / ", Status);
		Wstaw(Blok("AND", 80, 95));
		// Save page as stores the page under the chosen name and program, then adds its tree node
		// and selects it.
		Ui.On("FormPageSave", DialogResult.OK, w =>
		{
			Ui.Get<TextBox>(w, "textBoxStrona").Text = "r1";
			Ui.Get<ComboBox>(w, "comboBoxProgram").SelectedItem = Regulacje;
			Ui.Click(w, "buttonOK");
		});
		Ui.Click(f, "zapiszStronęProgramuToolStripMenuItem");
		TreeNode r1 = Tree.Nodes[0].Nodes[1].Nodes[0];
		Assert.Equal("r1", r1.Text);
		Assert.Same(r1, Tree.SelectedNode);
		Assert.Equal("r1 / " + Regulacje, Status);
		Assert.Single(Elementy(Zapisana(Projekt, 1, 0))[0]);

		Wstaw(Blok("OR", 200, 95));
		// Toolbar save of a page that is already stored writes it in place without any dialog and
		// clears the page's changed flag.
		Ui.Click(f, "toolStripZapiszStronę");
		Assert.Equal(0, Ui.Pending);
		Assert.Equal(2, Elementy(Zapisana(Projekt, 1, 0))[0].Count);
		Assert.False(Projekt.CzyZmianyStronyTmp());

		// Save as over an existing page asks first and adds no second node.
		Ui.On("FormPageSave", DialogResult.None, w => w.BeginInvoke((Action)(() => Ui.Click(w, "buttonOK"))));
		Ui.On("MessageBox", DialogResult.Yes);
		// OK is pressed through BeginInvoke, so the overwrite question appears while the dialog is
		// open; Yes replaces the page.
		Ui.Click(f, "zapiszStronęJakoToolStripMenuItem");
		Assert.Contains(rm.GetString("StringStronaJest") + ": " + rm.GetString("StringNadpisacStrone"), Ui.Messages);
		Assert.Single(Tree.Nodes[0].Nodes[1].Nodes);

		// The next new page is numbered 2 and keeps the program of the previous working page.
		Ui.Click(f, "toolStripNowaStrona");
		Assert.Equal("nowa strona 2 / " + Regulacje, Status);
		Assert.Empty(Elementy()[0]);
	}

	[Fact]
	public void Save_page_as_asks_for_a_program_when_the_opened_project_gives_none()
	{
		// A working page that names a program the project does not hold selects none.
		Tav_projekt pr = new Tav_projekt();
		pr.getTmpStrona().nazwaProgramu = "Inny";
		pr.zapisz(Plik("inny.str"));
		OdpowiedzPlik("openFileDialog1", Plik("inny.str"));
		Ui.Click(f, "czytajToolStripMenuItem");
		// The dialog as Save page as creates it, with OK pressed.
		Tav_projekt p = Projekt;
		// The dialog is built as the Save page as item builds it, and its OK handler is called
		// directly. With no program selected it shows the missing-program message and leaves
		// DialogResult at None, so the dialog stays open.
		using (FormPageSave d = new FormPageSave(ref p))
		{
			Ui.On("MessageBox", DialogResult.OK);
			Ui.Call(d, "buttonOK_Click", d, EventArgs.Empty);
			Assert.Equal(DialogResult.None, d.DialogResult);
		}
		Assert.Equal(rm.GetString("StringBrakProgramu") + ": " + rm.GetString("StringWybierzProgram"), Ui.Messages.Last());
	}

	[Fact]
	public void Page_opens_from_the_dialog_and_from_the_tree_after_asking_about_changes()
	{
		// Stores two pages in Sterowania and rebuilds the tree to show them.
		NowaStrona(Sterowania, "s1", Blok("AND", 80, 95));
		NowaStrona(Sterowania, "s2", Blok("OR", 80, 95));
		Ui.Call(f, "InicProjectTree");
		Ui.On("FormPageOpen", DialogResult.OK, w =>
		{
			Ui.Get<ListBox>(w, "listBoxStrona").SelectedIndex = 0;
			Ui.Click(w, "buttonOK");
		});
		Ui.Click(f, "otwórzStronęPrToolStripMenuItem");
		Assert.Equal("s1", Projekt.getTmpStrona().getNazwa());
		Assert.Equal("AND", ((Tav_BlokDef)Elementy()[0][0]).nazwa);

		// The tree's Open item opens the page of the selected node and updates the status label.
		Tree.SelectedNode = Tree.Nodes[0].Nodes[0].Nodes[1];
		Ui.Call(f, "treeMenuOtwórz_Click", f, EventArgs.Empty);
		Assert.Equal("s2 / " + Sterowania, Status);
		Assert.Equal("OR", ((Tav_BlokDef)Elementy()[0][0]).nazwa);

		// Cancel on the question about a changed page keeps it open.
		Wstaw(Blok("NOT", 200, 95));
		// Both the toolbar's Open page and a tree double-click ask about the changed page. Cancel
		// on each keeps s2 open with both its blocks.
		Ui.Reset();
		Ui.On("MessageBox", DialogResult.Cancel);
		Ui.Click(f, "toolStripPageRead");
		Tree.SelectedNode = Tree.Nodes[0].Nodes[0].Nodes[0];
		Ui.On("MessageBox", DialogResult.Cancel);
		Ui.Call(f, "treeView1_DoubleClick", f, EventArgs.Empty);
		Assert.Equal(2, Ui.Messages.Count);
		Assert.Equal(rm.GetString("StringStronaZmieniona") + ": " + rm.GetString("StringZapisacZmiany"), Ui.Messages[0]);
		Assert.Equal(2, Elementy()[0].Count);
		Assert.Equal("s2", Projekt.getTmpStrona().getNazwa());
	}

	[Fact]
	public void Tree_menu_moves_renames_and_deletes_pages_in_step_with_the_project()
	{
		// Stores three empty pages, s1 to s3, in Sterowania.
		foreach (string n in new[] { "s1", "s2", "s3" })
		{
			NowaStrona(Sterowania, n);
		}
		Ui.Call(f, "InicProjectTree");
		TreeNodeCollection t = Tree.Nodes[0].Nodes[0].Nodes;
		Tree.SelectedNode = t[0];
		// For the first page the menu has five items, and the last one is move down.
		Ui.Call(f, "contextMenuTree_Opening", f, new System.ComponentModel.CancelEventArgs());
		ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(f, "contextMenuTree");
		Assert.Equal(5, menu.Items.Count);
		Assert.Equal(rm.GetString("StringPrzesunWdol"), menu.Items[4].Text);

		// Moving s1 down gives s2 s1 s3, and then moving s3 up gives s2 s3 s1. The project's
		// stored order follows the tree.
		Ui.Call(f, "treeMenuPrzesunDol_Click", f, EventArgs.Empty);
		Tree.SelectedNode = t[2];
		Ui.Call(f, "treeMenuPrzesunGora_Click", f, EventArgs.Empty);
		Assert.Equal("s2 s3 s1", Nazwy(t));
		Assert.Equal("s2 s3 s1", string.Join(" ", new[] { 0, 1, 2 }.Select(i => Zapisana(Projekt, 0, i).getNazwa())));

		// A label edit renames both the stored page and its node.
		Ui.Call(f, "treeView1_AfterLabelEdit", Tree, new NodeLabelEditEventArgs(t[0], "nowa"));
		Assert.Equal("nowa", Zapisana(Projekt, 0, 0).getNazwa());
		Assert.Equal("nowa", t[0].Text);

		// Yes deletes the selected page s3 from the tree and the project, leaving nowa s1, and
		// marks the project changed.
		Tree.SelectedNode = t[1];
		Ui.On("MessageBox", DialogResult.Yes);
		Ui.Call(f, "treeMenuUsuń_Click", f, EventArgs.Empty);
		Assert.Equal("nowa s1", Nazwy(t));
		Assert.Equal(2, Ui.Get<ArrayList>(Projekt.getProgramList()[0], "tstr").Count);
		Assert.Equal("s1", Zapisana(Projekt, 0, 1).getNazwa());
		Assert.True(Projekt.CzyZmiany());

		// The root gets no menu, not the page menu of the last right click.
		Tree.SelectedNode = Tree.Nodes[0];
		System.ComponentModel.CancelEventArgs otwarcie = new System.ComponentModel.CancelEventArgs();
		Ui.Call(f, "contextMenuTree_Opening", f, otwarcie);
		Assert.True(otwarcie.Cancel);
	}

	/// <summary>
	/// The page status text, shown as page name, " / ", program name.
	/// </summary>
	string Status
	{
		get { return Ui.Get<ToolStripStatusLabel>(f, "StatusLabelStrona").Text; }
	}

	/// <summary>
	/// Joins the node texts with spaces, for comparison against an expected order.
	/// </summary>
	static string Nazwy(TreeNodeCollection t)
	{
		return string.Join(" ", t.Cast<TreeNode>().Select(n => n.Text));
	}
}
