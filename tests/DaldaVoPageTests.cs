/*
 * Tests that drive DaldaVo's page editing through the form's menus, toolbar, tree context menu and
 * the page's own mouse and key handlers, then check both the object model and the text the page
 * shows. Each test builds its project with the fixture's helpers (controllers, points, pages,
 * caret moves, queued dialog answers) and then acts as a user would. Every line of a page begins
 * with a six-character header such as "{L01} ", so column 6 is the first free column and the
 * headers and objects stay intact. A queued answer is consumed when its dialog or message box
 * appears, which is why several tests end by checking that none are left pending.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaldaVo;
using Xunit;

/// <summary>
/// DaldaVo's page jobs: pages in the tree, the start page, line properties, page keys, undo and
/// redo, the objects placed on a page and their context menu, the special characters and the
/// page's key rules, each through FormDaldaVo's menus and the page's own handlers.
/// </summary>
public class DaldaVoPageTests : DaldaVoFixture
{
	[Fact]
	public void Pages_are_added_renamed_copied_and_deleted_from_the_tree()
	{
		// The tree is reached through its first root's first child, whose children are the pages
		// in order.
		MenuDrzewa(Tree.Nodes[0].Nodes[0], "Dodaj obraz");
		TobrazPage s = Strona(0);
		Assert.Same(s.tabPage1, Tabs.SelectedTab);
		Kursor(s, 0, 6);
		// Column 6 is the first column after the six-character line header, so the action lands
		// right after "{L01} ".
		DodajAkcje("Start", 1, 0);
		MenuDrzewa(Wezel(0, 0), "Zmień nazwę");
		// Renaming is done by writing into the tree's in-place edit box and ending the edit
		// without cancelling, so the new name must reach the page object, its tab and the node.
		Ui.Get<TextBox>(Tree, "edit_text_box").Text = "Menu";
		Wezel(0, 0).EndEdit(false);
		Assert.Equal("Menu", s.nazwaObrazu);
		Assert.Equal("Menu", s.tabPage1.Text);
		Assert.Equal("Menu", Wezel(0, 0).Text);
		Ui.Call(s.checkBoxStartowy, "OnClick", EventArgs.Empty);
		MenuDrzewa(Wezel(0, 0), "Kopiuj");
		TobrazPage k = Strona(1);
		// The copy's page number is zero-based (1), while its label shows it as #2; the name takes
		// the "_2" suffix from that position.
		Assert.Equal(1, k.DajNrObrazu());
		Assert.Equal("Menu_2", k.nazwaObrazu);
		Assert.Equal("Menu_2", Wezel(0, 1).Text);
		Assert.Equal("Menu_2 Menu_2 (#2):", k.tabPage1.Text + " " + k.labelNazwaObrazu.Text + " " + k.labelNrObrazu.Text);
		// The start flag is not copied: only the first page stays the start page.
		Assert.Equal(new[] { true, false }, new[] { s.checkBoxStartowy.Checked, k.checkBoxStartowy.Checked });
		Assert.Equal("Start", ((Tmenu)Obiekty(k)[0]).tekst);
		Assert.EndsWith(" Start", k.richTextBox1.Lines[0]);
		Ui.On("MessageBox", DialogResult.Yes);
		MenuDrzewa(Wezel(0, 0), "Usuń");
		// Once the first page is deleted, the copy moves to index 0 and its tab and node are the
		// only ones left.
		Assert.Same(k, Strona(0));
		Assert.Single(Projekt.obrazy);
		Assert.DoesNotContain(s.tabPage1, Tabs.TabPages.Cast<TabPage>());
		Assert.Equal(new[] { "Menu_2" }, Tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
	}

	[Fact]
	public void Only_one_page_is_the_start_page_and_the_tree_marks_it()
	{
		TobrazPage a = DodajObraz();
		TobrazPage b = DodajObraz();
		Ui.Call(a.checkBoxStartowy, "OnClick", EventArgs.Empty);
		// Clicking the start box gives that page's node a different image index from the other
		// pages, so the two lists show which page is the start page.
		Assert.Equal(new[] { 20, 18 }, Tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));
		Ui.Call(b.checkBoxStartowy, "OnClick", EventArgs.Empty);
		// Marking b as the start page clears a, so at most one page holds the flag.
		Assert.False(a.checkBoxStartowy.Checked);
		Assert.Equal(new[] { 18, 20 }, Tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));
	}

	[Fact]
	public void A_click_on_a_line_header_sets_the_line_visibility_point()
	{
		DodajSterownik();
		DodajPunkt("W", "7001", 1);
		TobrazPage s = DodajObraz();
		// The line-parameter dialog is answered ahead of the click: the line is hidden unless the
		// first point is active.
		Ok("Parametry linii", w =>
		{
			((FormLiniaPar)w).checkBoxShowAlways.Checked = false;
			((FormLiniaPar)w).comboBoxPkt.SelectedIndex = 0;
		});
		Kursor(s, 2, 2);
		Point p = s.richTextBox1.GetPositionFromCharIndex(s.richTextBox1.SelectionStart);
		Ui.Call(s, "richTextBox1_MouseDown", s.richTextBox1, new MouseEventArgs(MouseButtons.Left, 1, p.X + 1, p.Y + 2, 0));
		Assert.Equal("{#03} ", s.richTextBox1.Lines[2]);
		Assert.False(s.obraz.GetLinia(2).widoczna);
		Assert.Equal(0, s.obraz.GetLinia(2).pktWid);
		Assert.Equal(0, Ui.Pending);
		Kursor(s, 3, 6);
		int start = s.richTextBox1.SelectionStart;
		Kursor(s, 3, 2);
		s.richTextBox1.SelectionLength = 6;
		// On mouse-up a selection starting inside the header is moved so that it starts at column
		// 6, and the assert compares against the position recorded above.
		Ui.Call(s, "richTextBox1_MouseUp", s.richTextBox1, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		Assert.Equal(start, s.richTextBox1.SelectionStart);
	}

	[Fact]
	public void The_Esc_button_of_a_page_edits_the_page_key_functions()
	{
		DodajSterownik();
		DodajPunkt("W", "7001", 1);
		TobrazPage s = DodajObraz();
		Przycisk("Klawisz ESC", "buttonDodaj");
		Funkcja(3, 0);
		Ok("Klawisz ESC");
		s.buttonEsc.PerformClick();
		// The function chosen in the Esc dialog goes to the page's own first key and is not added
		// to the project-wide keys.
		Assert.Equal("ustaw punkt = 1 (W)", s.klawisze[0].funkcje.Cast<Tfunkcja>().Single().ToString());
		Assert.Empty(Projekt.globalKeys[0].funkcje);
	}

	[Fact]
	public void Undo_and_redo_step_a_new_page_back_and_forth()
	{
		TobrazPage s = DodajObraz();
		Kursor(s, 2, 6);
		DodajAkcje("Start", 1, 0);
		// The Edit menu's popup handler runs first, as it would when the menu opens, before undo
		// and redo are clicked.
		Ui.Call(f, "menuItemEdycja_Popup", null, EventArgs.Empty);
		Ui.Click(f, "menuItemCofnij");
		Assert.Empty(Obiekty(s, 2));
		// Undo takes the action away and leaves only the empty header.
		Assert.Equal("{L03} ", s.richTextBox1.Lines[2]);
		Ui.Call(f, "menuItemEdycja_Popup", null, EventArgs.Empty);
		Ui.Click(f, "menuItemPrzywroc");
		Assert.Equal("Start", ((Tmenu)Obiekty(s, 2).Cast<Tobj>().Single()).tekst);
		Assert.EndsWith(" Start", s.richTextBox1.Lines[2]);
	}

	[Fact]
	public void An_action_is_placed_at_the_caret_with_its_functions()
	{
		TobrazPage s = DodajObraz();
		Kursor(s, 1, 6);
		DodajAkcje("Start", 1, 0);
		Tmenu m = (Tmenu)Obiekty(s, 1).Cast<Tobj>().Single();
		// x and y are the caret's column and line; the size 5 is the length of "Start".
		Assert.Equal(new[] { 6, 1, 5 }, new[] { m.x, m.y, m.rozmiar });
		Assert.Equal("Start", m.tekst);
		Tfunkcja fn = (Tfunkcja)m.funkcje[0];
		// The values 1 and 0 passed to DodajAkcje become the function number and its argument.
		Assert.Equal(new[] { 1, 0 }, new[] { fn.funkcja, fn.argument });
		Assert.Equal("{L02} Start", s.richTextBox1.Lines[1]);
	}

	[Fact]
	public void A_display_from_the_toolbar_shows_its_format_and_remembers_the_point()
	{
		DodajSterownik();
		DodajPunkt("T", "4001", 3);
		TobrazPage s = DodajObraz();
		Kursor(s, 0, 6);
		Ok("Wyświetlacz", w =>
		{
			((FormWysw)w).comboBoxPkt.SelectedIndex = 0;
			((FormWysw)w).comboBoxFormat.SelectedIndex = 4;
		});
		// The display is placed from toolbar button 14 using the dialog answers queued above.
		Toolbar(14);
		Twysw d = (Twysw)Obiekty(s).Cast<Tobj>().Single();
		// Format index 4 gives a four-column display, shown as "XX.X" after the header.
		Assert.Equal(new[] { 4, 4, 0, 6 }, new[] { d.format, d.rozmiar, d.punktID, d.x });
		Assert.Equal("{L01} XX.X", s.richTextBox1.Lines[0]);
		Assert.Equal("T", Projekt.ostatnioWybranyPkt);
	}

	[Fact]
	public void A_list_gets_its_elements_and_the_width_of_the_longest()
	{
		DodajSterownik();
		DodajPunkt("T", "4001", 3);
		TobrazPage s = DodajObraz();
		Kursor(s, 0, 6);
		DodajListe("ON", "1", "STOP", "0");
		Tlista l = (Tlista)Obiekty(s).Cast<Tobj>().Single();
		Assert.Equal(new[] { "ON = [1]", "STOP = [0]" }, l.elementy.Cast<TlistaElem>().Select(e => e.ToString()));
		// The list is as wide as its longest element text: "STOP" gives 4, so "ON" is padded to
		// "ON  ".
		Assert.Equal(4, l.rozmiar);
		Assert.Equal(0, l.punktID);
		Assert.Equal("{L01} ON  ", s.richTextBox1.Lines[0]);
	}

	[Fact]
	public void A_special_character_from_the_menu_becomes_a_one_column_object()
	{
		TobrazPage s = DodajObraz();
		Kursor(s, 0, 6);
		Ui.Click(f, "menuItemZnak3");
		Tznak z = (Tznak)Obiekty(s).Cast<Tobj>().Single();
		// A special character always takes one column; menu item 3 sets the glyph number to 3.
		Assert.Equal(new[] { 3, 6, 0, 1 }, new[] { z.nrz, z.x, z.y, z.rozmiar });
	}

	[Fact]
	public void A_special_character_past_the_display_width_compiles_and_prints()
	{
		TobrazPage s = DodajObraz();
		s.checkBoxStartowy.Checked = true;
		Kursor(s, 0, 6);
		s.richTextBox1.SelectedText = new string('a', 16);
		Ui.Click(f, "menuItemZnak3");
		// The header takes six columns and sixteen characters are typed, so the glyph lands at x =
		// 22, beyond the display width.
		Assert.Equal(22, ((Tobj)Obiekty(s)[0]).x);
		Projekt.m_fileName = Plik("z.fet");
		Ui.On("MessageBox", DialogResult.OK);
		Kompiluj();
		// The build succeeds with no message even though the glyph is past the display width.
		Assert.Empty(Ui.Messages);
		Assert.True(File.Exists(Plik("z.obr")));
		Ui.Reset();
		// The preview controller lets the print run without sending anything to a printer.
		Ui.Get<System.Drawing.Printing.PrintDocument>(f, "printDocument1").PrintController = new System.Drawing.Printing.PreviewPrintController();
		Ok("Drukowanie", w => ((FormDruk)w).checkedListBox1.SetItemChecked(0, true));
		Ui.On("Print", DialogResult.OK);
		Ui.Click(f, "menuDrukuj");
		// Both the print dialog and the Print answer must be consumed for nothing to remain
		// pending.
		Assert.Equal(0, Ui.Pending);
	}

	[Fact]
	public void Typing_on_a_new_page_starts_after_the_line_header()
	{
		TobrazPage s = DodajObraz();
		// A key press on a fresh page whose caret is at the start of the text moves the caret past
		// the header, so the typed "a" comes after "{L01} ".
		Ui.Call(s, "richTextBox1_KeyPress", s.richTextBox1, new KeyPressEventArgs('a'));
		s.richTextBox1.SelectedText = "a";
		Assert.Equal("{L01} a", s.richTextBox1.Lines[0]);
	}

	[Fact]
	public void An_object_is_copied_pasted_edited_and_deleted_through_the_menus()
	{
		DodajSterownik();
		DodajPunkt("T", "4001", 3);
		TobrazPage s = DodajObraz();
		Kursor(s, 0, 6);
		DodajWysw(0, 3);
		Kursor(s, 0, 7);
		Ui.Click(f, "menuItemKopiuj");
		Kursor(s, 2, 6);
		Ui.Click(f, "menuItemWklej");
		Twysw c = (Twysw)Obiekty(s, 2).Cast<Tobj>().Single();
		Assert.Equal(new[] { 3, 6, 2 }, new[] { c.format, c.x, c.y });
		Assert.Equal("{L03} XX", s.richTextBox1.Lines[2]);
		Kursor(s, 2, 7);
		Ok("Wyświetlacz", w => ((FormWysw)w).comboBoxFormat.SelectedIndex = 5);
		// Properties on the object under the caret reopen the display dialog; format 5 widens it
		// to five columns, "XX.XX".
		MenuObiektu(s, "Właściwości");
		Assert.Equal("{L03} XX.XX", s.richTextBox1.Lines[2]);
		Assert.Equal(5, ((Twysw)Obiekty(s, 2).Cast<Tobj>().Single()).rozmiar);
		Kursor(s, 2, 7);
		Ui.On("MessageBox", DialogResult.Yes);
		MenuObiektu(s, "Usuń");
		Assert.Empty(Obiekty(s, 2));
		Assert.Equal("{L03} ", s.richTextBox1.Lines[2]);
		Assert.Equal("{L01} XX", s.richTextBox1.Lines[0]);
	}

	[Fact]
	public void Keys_keep_objects_and_headers_whole_and_typing_moves_the_objects_after_the_caret()
	{
		TobrazPage s = DodajObraz();
		Kursor(s, 0, 6);
		DodajAkcje("Start", 1, 0);
		// Sends a key down to the page and reports whether the handler took it, meaning the text
		// box would not act on it.
		Func<Keys, bool> klawisz = k =>
		{
			KeyEventArgs e = new KeyEventArgs(k);
			Ui.Call(s, "richTextBox1_KeyDown", s.richTextBox1, e);
			return e.Handled;
		};
		Kursor(s, 0, 7);
		// Delete inside the action (column 7) and at its end (column 11 = 6 + 5 letters) is taken
		// by the handler, as is Backspace there.
		Assert.True(klawisz(Keys.Delete));
		Kursor(s, 0, 11);
		Assert.True(klawisz(Keys.Delete));
		Assert.True(klawisz(Keys.Back));
		Kursor(s, 1, 6);
		// Backspace at column 6 would remove part of the header, so it is taken too.
		Assert.True(klawisz(Keys.Back));
		Assert.True(klawisz(Keys.Return));
		Assert.Equal(2, s.richTextBox1.GetLineFromCharIndex(s.richTextBox1.SelectionStart));
		Kursor(s, 0, 6);
		Ui.Call(s, "richTextBox1_KeyPress", s.richTextBox1, new KeyPressEventArgs('a'));
		// Typing at column 6 shifts the object that started there one column right, to x = 7.
		Assert.Equal(7, ((Tobj)Obiekty(s)[0]).x);
	}

	[Fact]
	public void Glyph_dots_clicked_on_the_special_characters_tab_reach_the_project_when_the_tab_is_left()
	{
		TobrazPage s = DodajObraz();
		// The glyph editors are on tabPage5; the dots reach the project only when another tab is
		// selected.
		Tabs.SelectedTab = Ui.Get<TabPage>(f, "tabPage5");
		ObrazCtrl.ObrazControl1 z3 = Ui.Get<ObrazCtrl.ObrazControl1>(f, "obrazControl13");
		Kropka(z3, 0, 2);
		Kropka(z3, 4, 0);
		Tabs.SelectedTab = s.tabPage1;
		byte[] z = new byte[64];
		Projekt.CopyZnaki(ref z);
		// Each glyph is eight bytes, one per row, and obrazControl13 maps to bytes 16 to 23;
		// column 0 sets 0x10 and column 2 sets 0x04, so column k sets bit 4 - k.
		Assert.Equal(new byte[] { 0x04, 0, 0, 0, 0x10, 0, 0, 0 }, z.Skip(16).Take(8));
	}

	[Fact]
	public void A_glyph_edited_on_its_tab_goes_into_the_compiled_image()
	{
		DodajObraz().checkBoxStartowy.Checked = true;
		Projekt.m_fileName = Plik("g.fet");
		Tabs.SelectedTab = Ui.Get<TabPage>(f, "tabPage5");
		Kropka(Ui.Get<ObrazCtrl.ObrazControl1>(f, "obrazControl11"), 7, 4);
		Kompiluj();
		// The compiled file has a 10-byte header before the glyph table; row 7, column 4 of the
		// first glyph sets bit 0 of its eighth byte.
		Assert.Equal(0x01, File.ReadAllBytes(Plik("g.obr"))[10 + 7]);
	}

	/// <summary>Clicks the dot of row r, column c of a glyph editor.</summary>
	static void Kropka(Control c, int r, int k)
	{
		// The click goes to the centre of cell (r, k): for example, with Pole 10, column 4 falls
		// at Poczatek.X + 45.
		int pole = (int)Ui.Call(c, "Pole");
		Point p0 = (Point)Ui.Call(c, "Poczatek");
		Ui.Call(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p0.X + pole * k + pole / 2, p0.Y + pole * r + pole / 2, 0));
	}
}
