/*
 * Provides DaldaVoFixture, the base every test class here derives from: a shown FormDaldaVo, a
 * temp folder per test instance, and helpers that act as a user would. DaldaVoTests then checks
 * start state, projects, keys, points, controllers, import, printing, compiling and project
 * properties. A helper queues its answers with Ui.On before the click that opens the dialog,
 * because the dialog is modal and the click returns only after Ui's timer has closed it. Ui.Get,
 * Ui.Set and Ui.Call reach the form's private fields and handlers. Otworz, Zapisz and Kompiluj
 * call the steps that follow the key check, since clicking those menus stops at the demo message.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaldaVo;
using Xunit;

/// <summary>
/// Shared setup of DaldaVo's tests: FormDaldaVo created and shown, a fresh temp folder, and the
/// helpers that answer its dialogs and drive its menus, tree, tabs and pages as a user does.
/// </summary>
public abstract class DaldaVoFixture : IDisposable
{
	protected readonly FormDaldaVo f;
	/// <summary>
	/// The Guid makes each test's folder unique, so files from one test never meet another's.
	/// </summary>
	protected readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

	protected DaldaVoFixture()
	{
		Directory.CreateDirectory(dir);
		// Ui keeps its queue and messages in static fields, so they are cleared before the form is
		// created.
		Ui.Reset();
		f = new FormDaldaVo();
		f.Show();
		// Lets the shown form run its first paints and timers before a test clicks anything.
		Ui.Pump();
	}

	public virtual void Dispose()
	{
		// Answers a test queued but never used are dropped, so they cannot close a dialog in the
		// next test. The folder is then deleted with everything in it.
		Ui.Reset();
		f.Dispose();
		Directory.Delete(dir, true);
	}

	protected Tprojekt Projekt
	{
		// Read on every access rather than cached, so it returns whatever _projekt holds after New
		// or Open.
		get { return Ui.Get<Tprojekt>(f, "_projekt"); }
	}

	protected TreeView Tree
	{
		get { return Ui.Get<TreeView>(f, "treeView1"); }
	}

	protected TabControl Tabs
	{
		get { return Ui.Get<TabControl>(f, "tabControl1"); }
	}

	protected TobrazPage Strona(int i)
	{
		// i is the position in obrazy, not the page number; these differ once a page has been
		// removed.
		return (TobrazPage)Projekt.obrazy[i];
	}

	protected TsterownikPage Ster(int i)
	{
		return (TsterownikPage)Projekt.sterowniki[i];
	}

	protected string Plik(string name)
	{
		// Every file a test writes goes through this, so Dispose removes it with the folder.
		return Path.Combine(dir, name);
	}

	/// <summary>The objects of line y of a page's model.</summary>
	protected static ArrayList Obiekty(TobrazPage s, int y = 0)
	{
		return s.obraz.GetLinieObj(y);
	}

	/// <summary>Answers the next dialog name: fill fills it, then its OK button is pressed.</summary>
	protected static void Ok(string name, Action<Form> fill = null)
	{
		// The result None leaves the form open after fill runs. OK is then pressed through
		// BeginInvoke, so the click runs after Tick returns, and the dialog's own OK handler
		// validates and closes it.
		Ui.On(name, DialogResult.None, w =>
		{
			fill?.Invoke(w);
			w.BeginInvoke((Action)(() => Ui.Get<Button>(w, "buttonOK").PerformClick()));
		});
	}

	/// <summary>Presses a button of the next dialog name that opens another dialog.</summary>
	protected static void Przycisk(string name, string button, Action<Form> fill = null)
	{
		// The button usually opens a nested dialog. Its answer must be queued right after this
		// one, because Tick only looks at the head of the queue.
		Ui.On(name, DialogResult.None, w =>
		{
			fill?.Invoke(w);
			w.BeginInvoke((Action)(() => Ui.Get<Button>(w, button).PerformClick()));
		});
	}

	/// <summary>Answers FormFunkcja: function fun with argument item arg of its screen or point list.</summary>
	protected static void Funkcja(int fun, int arg)
	{
		// Closed straight with OK, so FormFunkcja's own OK button is never pressed. fun 1 picks
		// from the screen list, and any other value picks from the point list.
		Ui.On("Funkcja", DialogResult.OK, w =>
		{
			FormFunkcja ff = (FormFunkcja)w;
			ff.comboBoxFun.SelectedIndex = fun;
			(fun == 1 ? ff.comboBoxObr : ff.comboBoxPkt).SelectedIndex = arg;
		});
	}

	/// <summary>Puts the caret of a page at column x of line y (column 6 is the first after the header).</summary>
	protected static void Kursor(TobrazPage s, int y, int x)
	{
		// Adds each earlier line's length plus one break to x. For example, with lines of length
		// 10 and 12, y = 2 and x = 6 give 6 + 11 + 13 = 30.
		string[] lines = s.richTextBox1.Lines;
		int i = x;
		for (int n = 0; n < y; n++)
		{
			i += lines[n].Length + 1;
		}
		s.richTextBox1.SelectionStart = i;
		// A zero length leaves a bare caret, with no text selected.
		s.richTextBox1.SelectionLength = 0;
	}

	/// <summary>Edycja > Dodaj > Obraz; the new page's tab becomes the active one.</summary>
	protected TobrazPage DodajObraz()
	{
		Ui.Click(f, "menuItem1DodajObraz");
		// The new page is taken as the last one in obrazy.
		return (TobrazPage)Projekt.obrazy[Projekt.obrazy.Count - 1];
	}

	/// <summary>Edycja > Dodaj > Sterownik.</summary>
	protected TsterownikPage DodajSterownik()
	{
		Ui.Click(f, "menuItemDodajSterownik");
		return (TsterownikPage)Projekt.sterowniki[Projekt.sterowniki.Count - 1];
	}

	/// <summary>Edycja > Dodaj > Punkt on the active controller tab, answered in FormPunkt.</summary>
	protected void DodajPunkt(string nazwa, string adres, int typ)
	{
		// Queued before the click, since the click blocks until FormPunkt is closed.
		Ok("Punkt", w =>
		{
			FormPunkt p = (FormPunkt)w;
			p.textBoxNazwa.Text = nazwa;
			p.textBoxAdres.Text = adres;
			p.comboBoxTyp.SelectedIndex = typ;
		});
		Ui.Click(f, "menuItemDodajPunkt");
	}

	/// <summary>Edycja > Dodaj > Obiekt > Akcja with text and one function (fun, arg) at the caret.</summary>
	protected void DodajAkcje(string tekst, int fun, int arg)
	{
		// The answers are queued in the order the dialogs open: the Akcja dialog's Dodaj, then
		// FormFunkcja, then OK on the Akcja dialog.
		Przycisk("Akcja", "buttonDodaj", w => ((FormDrzwi2)w).textBox.Text = tekst);
		Funkcja(fun, arg);
		Ok("Akcja");
		Ui.Click(f, "menuItemDodajDrzwi");
	}

	/// <summary>Edycja > Dodaj > Obiekt > Wyświetlacz of point item pkt in format at the caret.</summary>
	protected void DodajWysw(int pkt, int format)
	{
		Ok("Wyświetlacz", w =>
		{
			FormWysw d = (FormWysw)w;
			d.comboBoxPkt.SelectedIndex = pkt;
			d.comboBoxFormat.SelectedIndex = format;
		});
		Ui.Click(f, "menuItemDodajWysw");
	}

	/// <summary>
	/// Edycja > Dodaj > Obiekt > Lista of point item 0 at the caret, with elements given as label
	/// and value pairs, each added through FormElementListy.
	/// </summary>
	protected void DodajListe(params string[] elementy)
	{
		// elementy holds pairs, so an odd count throws IndexOutOfRangeException on elementy[i +
		// 1].
		for (int i = 0; i < elementy.Length; i += 2)
		{
			Przycisk("Lista", "buttonDodaj", w => ((FormLista)w).comboBoxPkt.SelectedIndex = 0);
			// Copied into locals so each lambda keeps its own pair. The lambdas run during the
			// click below, after the loop has finished and i has moved past the end.
			string o = elementy[i], v = elementy[i + 1];
			Ok("Element listy", w =>
			{
				((FormElementListy)w).textBoxOznaczenie.Text = o;
				((FormElementListy)w).textBoxWartosc.Text = v;
			});
		}
		// The Lista dialog's OK answer comes last, after every element has been added, and nothing
		// opens until the click.
		Ok("Lista");
		Ui.Click(f, "menuItemDodajLista");
	}

	/// <summary>Selects a tree node and opens its context menu the way a right click does, then clicks item.</summary>
	protected void MenuDrzewa(TreeNode n, string item)
	{
		Tree.SelectedNode = n;
		Rectangle b = n.Bounds;
		// The point lies inside the node's bounds, so the handler sees a right click on that node.
		Ui.Call(f, "treeView1_MouseDown", Tree, new MouseEventArgs(MouseButtons.Right, 1, b.X + 2, b.Y + b.Height / 2, 0));
		ContextMenu m = Ui.Get<ContextMenu>(f, "contextMenuTree");
		// The menu is never shown, so its Popup handler is called directly to set the items up.
		// First throws if no item has that text.
		Ui.Call(f, "contextMenuTree_Popup", m, EventArgs.Empty);
		m.MenuItems.Cast<MenuItem>().First(i => i.Text == item).PerformClick();
	}

	/// <summary>Node i of a tree group: 0 the pages, 1 the controllers.</summary>
	protected TreeNode Wezel(int grupa, int i)
	{
		// Nodes[0] is the project root, and its child groups are those listed in the Start test.
		return Tree.Nodes[0].Nodes[grupa].Nodes[i];
	}

	/// <summary>
	/// Runs what Pliki > Otwórz projekt runs once the key check has passed and the file is chosen.
	/// </summary>
	protected void Otworz(string path)
	{
		// The flag is raised for the whole sequence and lowered at the end. The file is read
		// first, then the tab, tree, key and glyph updates run in this order.
		Ui.Set(f, "projektInLoad", true);
		Projekt.CzytajProjekt(path, f);
		Ui.Call(f, "UpdateTabControl");
		Ui.Call(f, "onTabChange");
		Ui.Call(f, "InicProjectTree");
		Ui.Call(f, "updateKlawiszePage");
		Ui.Call(f, "inicZnaki");
		Ui.Set(f, "projektInLoad", false);
	}

	/// <summary>Runs what Pliki > Zapisz projekt runs once the key check has passed.</summary>
	protected bool Zapisz(bool saveAs = false)
	{
		// Runs before the write. Kompiluj calls it in the same position.
		Ui.Call(f, "getSemiZnaki");
		return Projekt.ZapiszProjekt(saveAs);
	}

	/// <summary>Runs what Narzędzia > Kompilacja runs once the key check has passed.</summary>
	protected void Kompiluj()
	{
		Ui.Call(f, "getSemiZnaki");
		new TkompilatorClass().run(Projekt);
		// The compile report is copied into labelRaport and the report tab is selected; the
		// Compile test checks both.
		Ui.Get<RichTextBox>(f, "labelRaport").Text = Projekt.raport;
		Tabs.SelectedTab = Ui.Get<TabPage>(f, "tabPage6");
	}

	/// <summary>Right-clicks row i of a controller tab's point list and clicks item of its context menu.</summary>
	protected static void MenuPunktu(TsterownikPage st, int i, string item)
	{
		ListView lv = Ui.Get<ListView>(st, "listView1");
		Rectangle r = lv.Items[i].Bounds;
		// X + 5 at half height lands inside row i, so the handler sees a right click on that row.
		Ui.Call(st, "listView1_MouseDown", lv, new MouseEventArgs(MouseButtons.Right, 1, r.X + 5, r.Y + r.Height / 2, 0));
		ContextMenu m = Ui.Get<ContextMenu>(st, "contextMenuPunkty");
		Ui.Call(st, "contextMenuPunkty_Popup", m, EventArgs.Empty);
		m.MenuItems.Cast<MenuItem>().First(x => x.Text == item).PerformClick();
	}

	/// <summary>Opens a page's context menu at the caret and clicks item.</summary>
	protected static void MenuObiektu(TobrazPage s, string item)
	{
		// Acts at the caret, so Kursor is called first to choose the object.
		ContextMenu m = Ui.Get<ContextMenu>(s, "contextMenuObraz");
		Ui.Call(s, "contextMenuObraz_Popup", m, EventArgs.Empty);
		m.MenuItems.Cast<MenuItem>().First(x => x.Text == item).PerformClick();
	}

	/// <summary>Clicks toolbar button nr of the main window.</summary>
	protected void Toolbar(int nr)
	{
		ToolBar tb = Ui.Get<ToolBar>(f, "toolBar1");
		// nr indexes the Buttons collection; the Start test expects 17 buttons.
		Ui.Call(f, "toolBar1_ButtonClick", tb, new ToolBarButtonClickEventArgs(tb.Buttons[nr]));
	}
}

/// <summary>
/// DaldaVo's start, project, key, point, controller, import, print, compile and project property
/// jobs, each run through FormDaldaVo's own menus and dialogs.
/// </summary>
public class DaldaVoTests : DaldaVoFixture
{
	[Fact]
	public void Start_shows_the_project_tree_the_fixed_tabs_the_menus_and_the_glyphs()
	{
		TreeNode root = Tree.Nodes[0];
		Assert.Equal("Nowy", root.Text);
		Assert.Equal(new[] { "Obrazy", "Sterowniki", "Znaki", "Klawisze", "Raport" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
		Assert.Equal(new[] { "Znaki specjalne", "Klawisze", "Raport" }, Tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
		Assert.Equal(new[] { "Pliki", "Edycja", "Widok", "Narzędzia", "Pomoc" }, f.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
		// Only the count is checked; the buttons themselves are not.
		Assert.Equal(17, Ui.Get<ToolBar>(f, "toolBar1").Buttons.Count);
		Assert.Equal("ESC", Ui.Get<ListView>(f, "listView2").Items[0].Text);
		byte[] z = new byte[8];
		Ui.Get<ObrazCtrl.ObrazControl1>(f, "obrazControl18").GetZnak(z, 0, 8);
		// The 8 bytes read from obrazControl18 must match this fixed row pattern.
		Assert.Equal(new byte[] { 0, 0, 4, 14, 31, 0, 0, 0 }, z);
	}

	[Fact]
	public void New_project_of_each_type_sets_its_type_global_keys_and_page_keys()
	{
		// Each tuple gives the menu item, the expected typProjektu and the number of global keys.
		// For example, S20 gives type 1 and 5 keys, and only a 5-key project shows F1 on its
		// pages.
		foreach (var t in new[] { Tuple.Create("menuRX910", 0, 1), Tuple.Create("menuS20", 1, 5), Tuple.Create("menuS22", 3, 1) })
		{
			Ui.Click(f, t.Item1);
			Assert.Equal(t.Item2, Projekt.typProjektu);
			Assert.Empty(Projekt.obrazy);
			Assert.Equal(t.Item3, Ui.Get<ListView>(f, "listView2").Items.Count);
			TobrazPage s = DodajObraz();
			Assert.Equal(t.Item3 == 5, s.buttonF1.Visible);
			Assert.True(s.buttonEsc.Visible);
		}
	}

	[Fact]
	public void Open_restores_pages_controllers_points_and_the_tree()
	{
		DodajObraz().checkBoxStartowy.Checked = true;
		DodajSterownik();
		DodajPunkt("T1", "7005", 1);
		Projekt.m_fileName = Plik("p.fet");
		Assert.True(Zapisz());
		// A new project replaces the pages, which proves Open below restores them from the file.
		Ui.Click(f, "menuRX910");
		Assert.Empty(Projekt.obrazy);
		Otworz(Plik("p.fet"));
		Assert.Equal(Plik("p.fet"), Projekt.m_fileName);
		Assert.Equal(new[] { "Obraz1", "Sterownik1", "Znaki specjalne", "Klawisze", "Raport" }, Tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
		Assert.Equal("Obraz1", Wezel(0, 0).Text);
		// ImageIndex 20 is the icon this page gets after being marked as start.
		Assert.Equal(20, Wezel(0, 0).ImageIndex);
		Assert.Equal("Sterownik1", Wezel(1, 0).Text);
		Tpunkt p = (Tpunkt)Ster(0).punkty[0];
		Assert.Equal("T1", p.Nazwa);
		Assert.Equal(7005, p.adres);
	}

	[Fact]
	public void Save_asks_for_a_name_once_and_save_as_writes_a_new_file()
	{
		DodajObraz();
		FileDialog d = Ui.Get<FileDialog>(Projekt, "saveFileDialog1");
		// Only one dialog answer is queued. The second Zapisz, after the delete, must rewrite
		// a.fet without asking, or it would wait on an unanswered dialog.
		Ui.OdpowiedzPlik(d, Plik("a.fet"));
		Assert.True(Zapisz());
		Assert.Equal(Plik("a.fet"), Projekt.m_fileName);
		Assert.False(Projekt.CzyZmieniony());
		File.Delete(Plik("a.fet"));
		Assert.True(Zapisz());
		Assert.True(File.Exists(Plik("a.fet")));
		Ui.OdpowiedzPlik(d, Plik("b.fet"));
		Assert.True(Zapisz(true));
		Assert.Equal(Plik("b.fet"), Projekt.m_fileName);
		Assert.True(File.Exists(Plik("b.fet")));
	}

	[Fact]
	public void Open_save_and_compile_stop_at_the_demo_message_and_write_nothing()
	{
		DodajObraz().checkBoxStartowy.Checked = true;
		Projekt.m_fileName = Plik("x.fet");
		// One demo message is expected from each of the three jobs. The folder must stay empty
		// afterwards.
		for (int i = 0; i < 3; i++)
		{
			Ui.On("MessageBox", DialogResult.OK);
		}
		Ui.Click(f, "menuOtworzProj");
		Ui.Click(f, "menuItemZapiszProj");
		Ui.Click(f, "menuItemKompilacja");
		Assert.Equal(Enumerable.Repeat(": Brak klucza. Praca w trybie DEMO", 3), Ui.Messages);
		Assert.Empty(Directory.GetFiles(dir));
	}

	[Fact]
	public void Closing_a_changed_project_asks_first_and_its_save_stops_at_the_key()
	{
		DodajObraz();
		Projekt.ustawtZmieniony();
		Ui.On("MessageBox", DialogResult.Cancel);
		f.Close();
		// Cancel on the question keeps the form open.
		Assert.False(f.IsDisposed);
		Ui.On("MessageBox", DialogResult.Yes);
		Ui.On("MessageBox", DialogResult.OK);
		f.Close();
		Assert.Equal("Kończenie aplikacji: Czy zapisać wprowadzone zmiany?", Ui.Messages[0]);
		// Messages[0] is the cancelled question and Messages[1] the same question answered Yes, so
		// the demo message lands at index 2.
		Assert.Equal(": Brak klucza. Praca w trybie DEMO", Ui.Messages[2]);
		Assert.True(f.IsDisposed);
		Assert.Empty(Directory.GetFiles(dir));
	}

	[Fact]
	public void Global_keys_get_their_functions_from_FormKlawisz()
	{
		DodajObraz();
		Tabs.SelectedTab = Ui.Get<TabPage>(f, "tabPage4");
		ListView lv = Ui.Get<ListView>(f, "listView2");
		lv.Items[0].Selected = true;
		// The answers are queued in order: the key dialog's Dodaj, then FormFunkcja with screen 0,
		// then OK. The double-click opens the dialog for the selected row.
		Przycisk("Klawisz ESC", "buttonDodaj");
		Funkcja(1, 0);
		Ok("Klawisz ESC");
		Ui.Call(f, "listView2_DoubleClick", lv, EventArgs.Empty);
		Tfunkcja fn = (Tfunkcja)Projekt.globalKeys[0].funkcje[0];
		Assert.Equal(1, fn.funkcja);
		Assert.Equal(0, fn.argument);
		Assert.Equal("obraz (Obraz1)", Ui.Get<ListView>(f, "listView2").Items[0].SubItems[1].Text);

		// A four-line project with F1-F4 lists those keys with their functions too.
		Ui.Click(f, "menuS20");
		DodajObraz();
		lv = Ui.Get<ListView>(f, "listView2");
		// Row 2 opens the dialog titled Klawisz F2.
		lv.Items[2].Selected = true;
		Przycisk("Klawisz F2", "buttonDodaj");
		Funkcja(1, 0);
		Ok("Klawisz F2");
		Ui.Call(f, "listView2_DoubleClick", lv, EventArgs.Empty);
		Assert.Equal("obraz (Obraz1)", lv.Items[2].SubItems[1].Text);
	}

	[Fact]
	public void Points_are_added_changed_and_deleted_on_the_controller_tab()
	{
		TsterownikPage st = DodajSterownik();
		DodajPunkt("T1", "7005", 1);
		ListView lv = Ui.Get<ListView>(st, "listView1");
		// The row shows the name, the address, the type's text and the controller number.
		Assert.Equal(new[] { "T1", "7005", "Flagi", "1" }, lv.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text));
		Tpunkt p = (Tpunkt)st.punkty[0];
		Assert.Equal(1, p.Nrster);
		// Answered before the context-menu click that opens it. Type index 3 shows as Rejestry.
		Ok("Punkt", w =>
		{
			((FormPunkt)w).textBoxNazwa.Text = "R1";
			((FormPunkt)w).textBoxAdres.Text = "4001";
			((FormPunkt)w).comboBoxTyp.SelectedIndex = 3;
		});
		MenuPunktu(st, 0, "Właściwości");
		Assert.Equal("R1", p.Nazwa);
		Assert.Equal(4001, p.adres);
		Assert.Equal(3, p.typ);
		Assert.Equal(new[] { "R1", "4001", "Rejestry", "1" }, lv.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text));
		Ui.On("MessageBox", DialogResult.Yes);
		MenuPunktu(st, 0, "Usuń");
		Assert.Empty(st.punkty);
		Assert.Empty(lv.Items);
	}

	[Fact]
	public void Controllers_are_added_edited_and_deleted_from_the_tree()
	{
		MenuDrzewa(Tree.Nodes[0].Nodes[1], "Dodaj sterownik");
		TsterownikPage st = Ster(0);
		Assert.Equal(1001, (int)st.tabPage2.Tag);
		Assert.Same(st.tabPage2, Tabs.SelectedTab);
		Ok("Właściwości sterownika", w =>
		{
			((FormSterProp)w).textBoxNazwa.Text = "PLC";
			((FormSterProp)w).checkBoxZdalne.Checked = true;
			Ui.Get<NumericUpDown>(w, "numericUpDownNode").Value = 7;
		});
		MenuDrzewa(Wezel(1, 0), "Właściwości");
		Assert.Equal("PLC", st.sterownik.nazwaSterownika);
		Assert.Equal("PLC", st.tabPage2.Text);
		Assert.Equal("PLC", Wezel(1, 0).Text);
		Assert.Equal(7, st.node);
		Assert.True(st.zdalny);
		Ui.On("MessageBox", DialogResult.Yes);
		MenuDrzewa(Wezel(1, 0), "Usuń");
		Assert.Empty(Projekt.sterowniki);
		Assert.Empty(Tree.Nodes[0].Nodes[1].Nodes);
		Assert.DoesNotContain(st.tabPage2, Tabs.TabPages.Cast<TabPage>());
	}

	[Fact]
	public void A_point_in_use_and_its_controller_cannot_be_deleted()
	{
		TsterownikPage st = DodajSterownik();
		DodajPunkt("T1", "7005", 1);
		TobrazPage s = DodajObraz();
		Kursor(s, 0, 6);
		DodajWysw(0, 0);
		Tabs.SelectedTab = st.tabPage2;
		// Yes confirms the delete and OK closes the refusal. The same pair is queued for the
		// controller, so Messages[1] and Messages[3] hold the refusals.
		Ui.On("MessageBox", DialogResult.Yes);
		Ui.On("MessageBox", DialogResult.OK);
		MenuPunktu(st, 0, "Usuń");
		Ui.On("MessageBox", DialogResult.Yes);
		Ui.On("MessageBox", DialogResult.OK);
		MenuDrzewa(Wezel(1, 0), "Usuń");
		Assert.Single(st.punkty);
		Assert.Single(Projekt.sterowniki);
		Assert.Contains("Punkt jest używanych", Ui.Messages[1]);
		Assert.Contains("Sterownik nie może być usunięty", Ui.Messages[3]);
	}

	[Fact]
	public void Import_reads_the_points_of_an_adr_file_into_the_chosen_controller()
	{
		Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("software\\Draviza\\DaldaVo\\Settings");
		// Values already in the key are kept, so the finally block can put them back.
		var stare = k.GetValueNames().ToDictionary(n => n, n => k.GetValue(n));
		try
		{
			DodajSterownik();
			DodajSterownik();
			// The address is read from column 1 and the name from column 2, matching lines like
			// "7005;T1".
			Ok("Parametry importu", w =>
			{
				Ui.Get<TextBox>(w, "textBoxSeparatory").Text = ";";
				Ui.Get<TextBox>(w, "textBoxZakresFlagi").Text = "7000 - 7255";
				Ui.Get<TextBox>(w, "textBoxZakresRej").Text = "4000 - 4255";
				Ui.Get<TextBox>(w, "textBoxZakresWeb").Text = "3000 - 3063";
				Ui.Get<TextBox>(w, "textBoxZakresWea").Text = "0 - 63";
				Ui.Get<NumericUpDown>(w, "numericUpDownNazwa").Value = 2;
				Ui.Get<NumericUpDown>(w, "numericUpDownAdres").Value = 1;
				Ui.Get<ComboBox>(w, "comboBoxFormat").SelectedIndex = 2;
			});
			Ui.Click(f, "menuFromAutograf");
			// store closes its handle of the key, and on Mono that ends every open handle of it.
			k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("software\\Draviza\\DaldaVo\\Settings");
			Assert.Equal(";", k.GetValue("Separatory"));
			// Only the two lines whose addresses fall inside the flag and register ranges become
			// points. "1234;X" is outside every range, and "zle" has no separator.
			File.WriteAllLines(Plik("a.adr"), new[] { "7005;T1", "4010;R1", "1234;X", "zle" });
			// Index 1 picks the second controller, so the points get Nrster 2 and the first
			// controller stays empty.
			Ok("Wybór sterownika", w => ((FormSterSel)w).listBoxSter.SelectedIndex = 1);
			Ui.OdpowiedzPlik(Ui.Get<FileDialog>(f, "openFileDialog2"), Plik("a.adr"));
			Ui.Click(f, "menuImportZmiennych");
			Assert.Empty(Ster(0).punkty);
			Tpunkt[] p = Ster(1).punkty.Cast<Tpunkt>().ToArray();
			Assert.Equal(new[] { "T1", "R1" }, p.Select(x => x.Nazwa));
			Assert.Equal(new[] { 1, 3 }, p.Select(x => x.typ));
			Assert.Equal(new[] { 0, 1 }, p.Select(x => x.ID));
			Assert.All(p, x => Assert.Equal(2, x.Nrster));
		}
		finally
		{
			// The key stays open: Mono deletes a key left without values when it is closed.
			foreach (string n in k.GetValueNames().Where(n => !stare.ContainsKey(n)))
			{
				// Values added during the test are removed first, then the old ones are written
				// back.
				k.DeleteValue(n);
			}
			foreach (var v in stare)
			{
				k.SetValue(v.Key, v.Value);
			}
		}
	}

	[Fact]
	public void Print_with_nothing_checked_shows_a_message_instead_of_the_print_dialog()
	{
		DodajObraz();
		// With nothing checked, no Print answer is queued, and one message box is the only dialog
		// expected.
		Ok("Drukowanie");
		Ui.On("MessageBox", DialogResult.OK);
		Ui.Click(f, "menuDrukuj");
		Assert.Equal("DaldaVo - drukowanie: Nie zaznaczono obiektów do drukowania", Ui.Messages.Single());
	}

	[Fact]
	public void Print_with_the_project_header_numbers_the_pages_one_after_another()
	{
		DodajObraz();
		System.Drawing.Printing.PrintDocument doc = Ui.Get<System.Drawing.Printing.PrintDocument>(f, "printDocument1");
		doc.PrintController = new System.Drawing.Printing.PreviewPrintController();
		var numery = new System.Collections.Generic.List<int>();
		// Records printStrona + 1 as each page is set up. The project header adds a page before
		// the screen, so the numbers are 1 and 2.
		doc.QueryPageSettings += (o, e) => numery.Add(Ui.Get<int>(f, "printStrona") + 1);
		Ok("Drukowanie", w =>
		{
			((FormDruk)w).checkedListBox1.SetItemChecked(0, true);
			((FormDruk)w).checkBoxOsobneStrony.Checked = true;
			((FormDruk)w).checkBoxProjekt.Checked = true;
		});
		Ui.On("Print", DialogResult.OK);
		Ui.Click(f, "menuDrukuj");
		Assert.Equal(new[] { 1, 2 }, numery);
	}

	[Fact]
	public void Compile_writes_the_obr_image_and_shows_the_report()
	{
		DodajObraz().checkBoxStartowy.Checked = true;
		Projekt.m_fileName = Plik("k.fet");
		Kompiluj();
		byte[] b = File.ReadAllBytes(Plik("k.obr"));
		Assert.Equal(0x1FF5A1AA, BitConverter.ToInt32(b, 0));
		Assert.Equal(100, BitConverter.ToInt32(b, 4));
		// The header is a 4-byte int, another 4-byte int and a 2-byte length, 10 bytes in all. The
		// ushort at 8 counts the bytes after them.
		Assert.Equal(b.Length - 10, BitConverter.ToUInt16(b, 8));
		// The project file is written along with the .obr.
		Assert.True(File.Exists(Plik("k.fet")));
		Assert.Contains("Struktura obrazów poprawna", Ui.Get<RichTextBox>(f, "labelRaport").Text);
		Assert.Same(Ui.Get<TabPage>(f, "tabPage6"), Tabs.SelectedTab);
	}

	[Fact]
	public void Project_properties_set_name_backlight_and_the_screen_change_points()
	{
		DodajSterownik();
		DodajPunkt("Zezw", "7001", 1);
		DodajPunkt("Nr", "4001", 3);
		Action<Form, string> wpisz = (w, czas) =>
		{
			Ui.Get<TextBox>(w, "textBoxNazwa").Text = "Linia A";
			Ui.Get<TextBox>(w, "textBoxLight").Text = czas;
			((FormProjProp)w).checkBoxOzEnb.Checked = true;
			((FormProjProp)w).comboBoxPktEnb.SelectedItem = Projekt.GetPktFromID(0);
			((FormProjProp)w).comboBoxObrazPkt.SelectedItem = Projekt.GetPktFromID(1);
		};
		bool edytuj = false;
		// "pół" is not a number, so OK raises the error box, and the dialog stays open until the
		// Cancel answer closes it. The name therefore remains Nowy.
		Ok("Własności projektu:", w =>
		{
			wpisz(w, "pół");
			edytuj = Ui.Get<Button>(w, "buttonEditPkt2").Enabled;
		});
		Ui.On("MessageBox", DialogResult.OK);
		Ui.On("Własności projektu:", DialogResult.Cancel);
		Ui.Click(f, "menuProjektWlasciwosci");
		Assert.True(edytuj);
		Assert.Equal("Nowy", Projekt.nazwaProjektu);
		// The second run fails once and stays open, then the next Ok answer refills it with 30 and
		// presses OK again.
		Ok("Własności projektu:", w => wpisz(w, "pół"));
		Ui.On("MessageBox", DialogResult.OK);
		Ok("Własności projektu:", w => wpisz(w, "30"));
		Ui.Click(f, "menuProjektWlasciwosci");
		// Messages is not reset between the runs, so index 0 holds the first run's error.
		Assert.Equal("Czas podświetlania: Zła wartość parametru - musi być liczbą", Ui.Messages[0]);
		Assert.Equal("Linia A", Projekt.nazwaProjektu);
		Assert.Equal("Linia A", Tree.Nodes[0].Text);
		Assert.Equal(30, Projekt.czas_podswietlania);
		Assert.True(Projekt.zmianaObrazuSterEnb);
		// These values match the IDs 0 and 1 of the two points chosen in the dialog.
		Assert.Equal(0, Projekt.aktywnoscZmianObrazuSter);
		Assert.Equal(1, Projekt.numerObrazuSter);
	}
}
