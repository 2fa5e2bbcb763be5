/*
 * Drives Form1 the way a user edits a page. Tests call its menu and toolbar click handlers, send
 * mouse and key events straight to the drawing panel's handlers, and answer each dialog an action
 * opens. They then read the working page's element lists, the project's address list and its undo
 * count to check the result. The Ui.On lines for a dialog come before the click that opens it, in
 * the order the dialogs appear. Objects put on the page by Wstaw are already placed and accepted
 * before the actions under test run.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brivalin;
using Xunit;

/// <summary>
/// Brivalin's page editing jobs: blocks, ports, wires, points and addresses, annotations, the
/// edit menu, find, XML export and import, print and zoom, each through Form1's menus, toolbar,
/// panel mouse handlers and dialogs.
/// </summary>
public class BrivalinEditTests : BrivalinFixture
{
	/// <summary>
	/// Sets the cursor clip to a rectangle as large as Int32 allows before the fixture's own
	/// teardown, so a clip left by a test that moves the cursor does not carry into the next test.
	/// </summary>
	public override void Dispose()
	{
		Cursor.Clip = new Rectangle(0, 0, int.MaxValue, int.MaxValue);
		base.Dispose();
	}

	/// <summary>
	/// The form's tryb value, which these tests read to follow the tool state: 0 with no tool held,
	/// 1 after the block tool, 2 after the point tool, 3 with the wire tool, and 4 once a wire has
	/// its first end.
	/// </summary>
	int Tryb
	{
		get { return Ui.Get<int>(f, "tryb"); }
	}

	/// <summary>
	/// Selects the first entry of the named list box whose text ends with tekst. With no match,
	/// FindIndex gives -1, which leaves the list with nothing selected.
	/// </summary>
	static void Wybierz(Form w, string lista, string tekst)
	{
		ListBox l = Ui.Get<ListBox>(w, lista);
		l.SelectedIndex = l.Items.Cast<object>().ToList().FindIndex(o => o.ToString().EndsWith(tekst));
	}

	[Fact]
	public void Block_tool_and_tree_insert_the_chosen_block_where_clicked_and_change_swaps_it()
	{
		Ui.On("FormWybierzBlok", DialogResult.OK, w => Wybierz(w, "listBoxBloki", "OR"));
		Ui.Click(f, "toolButtonBlok");
		Assert.Equal(1, Tryb);
		// The chosen block stays held until the panel click drops it with its top-left corner at
		// the click point (200, 190). Placing it returns tryb to 0 and sets lastWybBlok.
		Mysz("Move", 200, 190);
		Mysz("Down", 200, 190);
		Assert.Equal(0, Tryb);
		Tav_BlokDef b = (Tav_BlokDef)Elementy()[0][0];
		Assert.Equal("OR", b.nazwa);
		Assert.Equal(new Point(200, 190), b.getRectangle(1).Location);
		Assert.Equal(2, Projekt.lastWybBlok);

		// The right click at (210, 200) falls inside the block placed at (200, 190), which makes
		// that block the target of the Change item. The dialog opens with the block's current name
		// selected, and the swap keeps the position and adds one undo step.
		Mysz("Down", 210, 200, MouseButtons.Right);
		int cofnij = Projekt.getUnDoCnt();
		object wybrany = null;
		Ui.On("FormWybierzBlok", DialogResult.OK, w =>
		{
			wybrany = Ui.Get<ListBox>(w, "listBoxBloki").SelectedItem;
			Wybierz(w, "listBoxBloki", "NOT");
		});
		Ui.Click(f, "zmieńToolStripMenuItem");
		Assert.Equal("OR", wybrany);
		b = (Tav_BlokDef)Elementy()[0][0];
		Assert.Equal(3, b.nf);
		Assert.Equal(new Point(200, 190), b.getRectangle(1).Location);
		Assert.Equal(cofnij + 1, Projekt.getUnDoCnt());
		Ui.Call(f, "upadateEditMenu");
		Ui.Click(f, "cofnijToolStripMenuItem");
		Assert.Equal("OR", ((Tav_BlokDef)Elementy()[0][0]).nazwa);

		// Inserting from the tree uses the selected library node, here the sixth child of the
		// third group, TON. It then behaves like the block tool: a move and a click drop the block
		// at (400, 380).
		Tree.SelectedNode = Tree.Nodes[0].Nodes[2].Nodes[5];
		Ui.Call(f, "treeMenuWstaw_Click", f, EventArgs.Empty);
		Mysz("Move", 400, 380);
		Mysz("Down", 400, 380);
		b = (Tav_BlokDef)Elementy()[0][1];
		Assert.Equal("TON", b.nazwa);
		Assert.Equal(new Point(400, 380), b.getRectangle(1).Location);
		Assert.Equal(0, Ui.Pending);
	}

	[Fact]
	public void Ports_are_added_and_removed_only_on_a_selected_extendable_block()
	{
		// AND at (80, 95) can take extra ports and NOT at (400, 95) cannot. Pressing and releasing
		// inside a block selects it, and the port menu items act on the selection.
		Wstaw(Blok("AND", 80, 95), Blok("NOT", 400, 95));
		int cofnij = Projekt.getUnDoCnt();
		Mysz("Down", 90, 100);
		Mysz("Up", 90, 100);
		Assert.True(Ui.Get<ToolStripMenuItem>(f, "dodajPortToolStripMenuItem").Enabled);
		Ui.Click(f, "dodajPortToolStripMenuItem");
		Ui.Click(f, "dodajPortToolStripMenuItem");
		Tav_BlokDef and = (Tav_BlokDef)Elementy()[0][0];
		// New ports are appended after the output, so the list reads I1 I2 Q I3 I4.
		Assert.Equal("I1 I2 Q I3 I4", string.Join(" ", and.GetPortList().Cast<object>().Select(p => Ui.Get<string>(p, "pn"))));
		// The height grows by 19 per port. Five ports give 6 * 19 + 1 = 115 pixels, and the
		// three-port block is 4 * 19 + 1 = 77.
		Assert.Equal(6 * 19 + 1, and.getRectangle(1).Height);
		// Three removals after two additions still leave 3 ports, so removal stops at the block's
		// starting port count.
		Ui.Click(f, "odejmijPortToolStripMenuItem");
		Ui.Click(f, "odejmijPortToolStripMenuItem");
		Ui.Click(f, "odejmijPortToolStripMenuItem");
		Assert.Equal(3, and.GetPortList().Count);
		Assert.Equal(4 * 19 + 1, and.getRectangle(1).Height);

		Mysz("Down", 410, 100);
		Mysz("Up", 410, 100);
		// With NOT selected the add item is disabled, and calling its handler directly also leaves
		// NOT at 2 ports.
		Assert.False(Ui.Get<ToolStripMenuItem>(f, "dodajPortToolStripMenuItem").Enabled);
		Ui.Call(f, "dodajPortToolStripMenuItem_Click", f, EventArgs.Empty);
		Assert.Equal(2, ((Tav_BlokDef)Elementy()[0][1]).GetPortList().Count);

		// The context menu adds a port to the block under the right click.
		Mysz("Down", 90, 100, MouseButtons.Right);
		Ui.Call(f, "contextMenuPortPlu_Click", f, EventArgs.Empty);
		Assert.Equal(4, and.GetPortList().Count);
		Assert.Equal(cofnij + 6, Projekt.getUnDoCnt());
		Ui.Call(f, "upadateEditMenu");
		// One undo takes back only the context-menu port, which returns AND to 3 ports.
		Ui.Click(f, "cofnijToolStripMenuItem");
		Assert.Equal(3, ((Tav_BlokDef)Elementy()[0][0]).GetPortList().Count);
	}

	[Fact]
	public void Wire_tool_draws_from_a_point_to_a_block_port_and_escape_leaves_it()
	{
		// The point at (40, 95) has its port at (120, 133), which is 80 right and 38 down. The AND
		// block at (200, 95) has an input port at (200, 133).
		Wstaw(Punkt("F_START", 5, 40, 95), Blok("AND", 200, 95));
		Ui.Click(f, "drutItem");
		Assert.Equal(3, Tryb);
		// The clicks land a pixel or two off each port, at (121, 131) and (199, 135), and the wire
		// ends snap exactly onto the ports.
		Mysz("Move", 121, 131);
		Mysz("Down", 121, 131);
		Assert.Equal(4, Tryb);
		Mysz("Move", 199, 135);
		Mysz("Down", 199, 135);
		// The first Escape ends the current wire but keeps the wire tool (tryb 3). The second
		// Escape leaves the tool (tryb 0).
		Klawisz(Keys.Escape);
		Assert.Equal(3, Tryb);
		Klawisz(Keys.Escape);
		Assert.Equal(0, Tryb);
		Tav_Drut d = (Tav_Drut)Elementy()[1].Cast<object>().Single();
		Assert.Equal(new Point(120, 133), d.getDrutPunkt(0, 1));
		Assert.Equal(new Point(200, 133), d.getDrutPunkt(1, 1));
		Assert.True((bool)Ui.Call(Projekt.getTmpStrona(), "IsDrutConnected", d, 1));
	}

	[Fact]
	public void Drag_mode_moves_only_the_pressed_wire_end_and_without_it_the_whole_wire_moves()
	{
		// Turning drag on from the menu also checks the toolbar button and shows the drag status
		// text, so the field, both controls and the label stay in step.
		Ui.Click(f, "DrugToolStripMenuItem");
		Assert.True(Ui.Get<bool>(f, "drug"));
		Assert.True(Ui.Get<ToolStripButton>(f, "toolStripButtonDrug").Checked);
		Assert.Equal(rm.GetString("StringCiagnieciePolaczen"), Ui.Get<ToolStripStatusLabel>(f, "toolStripStatusLabelDrug").Text);
		Wstaw(Drut(new Point(120, 133), new Point(200, 133)));
		Tav_Drut d = (Tav_Drut)Elementy()[1][0];
		// With drag on, pressing on the wire's end (200, 133) and moving to (200, 171) moves only
		// that end; the start stays at (120, 133).
		Mysz("Down", 200, 133);
		Mysz("Move", 200, 171);
		Mysz("Up", 200, 171);
		Assert.Equal(new Point(120, 133), d.getDrutPunkt(0, 1));
		Assert.Equal(new Point(200, 171), d.getDrutPunkt(1, 1));

		// Turning drag off from the toolbar unchecks the menu item as well.
		Ui.Click(f, "toolStripButtonDrug");
		Assert.False(Ui.Get<bool>(f, "drug"));
		Assert.False(Ui.Get<ToolStripMenuItem>(f, "DrugToolStripMenuItem").Checked);
		// Without drag, pressing at the start and moving 19 down shifts both ends: the start goes
		// from 133 to 152 and the end from 171 to 190.
		Mysz("Down", 120, 133);
		Mysz("Move", 120, 152);
		Mysz("Up", 120, 152);
		d = (Tav_Drut)Elementy()[1][0];
		Assert.Equal(new Point(120, 152), d.getDrutPunkt(0, 1));
		Assert.Equal(new Point(200, 190), d.getDrutPunkt(1, 1));
	}

	[Fact]
	public void Point_tool_adds_an_address_in_the_dialogs_and_places_the_point()
	{
		// FormPunkty is handled twice. The first time, the flag kind is chosen and Add is clicked
		// through BeginInvoke, so Add runs once the dialog is showing and Form1punkt opens over
		// it. The second time, OK closes the dialog.
		Ui.On("FormPunkty", DialogResult.None, w =>
		{
			Ui.Get<RadioButton>(w, "rbWeFlagi").Checked = true;
			w.BeginInvoke((Action)(() => Ui.Click(w, "buttonDodaj")));
		});
		Ui.On("Form1punkt", DialogResult.OK, w =>
		{
			Ui.Get<TextBox>(w, "textBoxNazwa").Text = "START2";
			// With checkBoxAutomatyczny cleared, the index 5 typed here is kept as the address's
			// index.
			Ui.Get<CheckBox>(w, "checkBoxAutomatyczny").Checked = false;
			Ui.Get<NumericUpDown>(w, "numericUpDownIndeks").Value = 5;
			Ui.Get<TextBox>(w, "textBoxOpis").Text = "drugi start";
			Ui.Click(w, "buttonOK");
		});
		Ui.On("FormPunkty", DialogResult.OK, w => Ui.Click(w, "buttonOK"));
		Ui.Click(f, "punktMenuItem");
		Assert.Equal(2, Tryb);
		// After the dialogs the point is held (tryb 2), and the click at (160, 190) drops it. Its
		// port lands at (240, 228), using the same 80 by 38 offset.
		Mysz("Move", 160, 190);
		Mysz("Down", 160, 190);
		Tav_AdresClass a = (Tav_AdresClass)Projekt.GetAdresy().Cast<object>().Single();
		Assert.Equal("START2 7 5 False drugi start", a.nazwa + " " + a.typ_adr + " " + a.indeks + " " + a.automatyczny + " " + a.opis);
		Tav_Punkt p = (Tav_Punkt)Elementy()[2][0];
		Assert.Equal("START2", p.GetNazwa());
		Assert.Equal(5, p.GetTyp());
		Assert.Equal("drugi start", p.getOpis());
		Assert.Equal(new Point(160 + 80, 190 + 38), p.getPortPoint(1));
		Assert.Equal("START2", Projekt.lastPunkt.GetNazwa());
	}

	[Fact]
	public void Point_dialog_rejects_a_taken_name_a_taken_index_and_a_bad_constant()
	{
		Ui.Reset();
		Ui.On("FormPunkty", DialogResult.None, w =>
		{
			Ui.Get<RadioButton>(w, "rbWeFlagi").Checked = true;
			w.BeginInvoke((Action)(() => Ui.Click(w, "buttonDodaj")));
		});
		// Three tries run in order: F_START with index 9, which has a taken name; NOWA with index
		// 2, which has a taken index; and NOWA with index 7, which is accepted.
		foreach (object[] a in new[] { new object[] { "F_START", 9 }, new object[] { "NOWA", 2 }, new object[] { "NOWA", 7 } })
		{
			Ui.On("Form1punkt", DialogResult.OK, w =>
			{
				Ui.Get<TextBox>(w, "textBoxNazwa").Text = (string)a[0];
				Ui.Get<CheckBox>(w, "checkBoxAutomatyczny").Checked = false;
				Ui.Get<NumericUpDown>(w, "numericUpDownIndeks").Value = (int)a[1];
				Ui.Click(w, "buttonOK");
			});
			// Only the accepted try gets no message-box answer, because it raises no message.
			if ((string)a[0] != "NOWA" || (int)a[1] != 7)
				Ui.On("MessageBox", DialogResult.OK);
		}
		// Next comes a constant. The value 1.5 is refused with the bad-constant message while the
		// dialog stays open, and then -12 is accepted.
		Ui.On("FormPunkty", DialogResult.None, w =>
		{
			Ui.Get<RadioButton>(w, "rbStała").Checked = true;
			Ui.Get<TextBox>(w, "textBoxNazwa").Text = "1.5";
			w.BeginInvoke((Action)(() => Ui.Click(w, "buttonOK")));
		});
		Ui.On("MessageBox", DialogResult.OK);
		Ui.On("FormPunkty", DialogResult.OK, w =>
		{
			Ui.Get<TextBox>(w, "textBoxNazwa").Text = "-12";
			Ui.Click(w, "buttonOK");
		});
		Ui.Click(f, "toolButtonPunkt");
		Mysz("Down", 160, 190);
		string taki = rm.GetString("StringZlaNazwaPunktu") + ": " + rm.GetString("StringPunktIstnieje");
		// Both rejected tries report the same name-taken text, so a taken index is reported
		// through that message as well.
		Assert.Equal(new[] { taki, taki, rm.GetString("StringZlaWartosvc") + ": " + rm.GetString("StringNieprawidlowaStala") }, Ui.Messages);
		Tav_AdresClass n = (Tav_AdresClass)Projekt.GetAdresy().Cast<object>().Single();
		Assert.Equal("NOWA 7", n.nazwa + " " + n.indeks);
		Tav_Punkt p = (Tav_Punkt)Elementy()[2][0];
		// The accepted constant becomes a point named -12 with type 9, and NOWA is the only
		// address added.
		Assert.Equal("-12 9", p.GetNazwa() + " " + p.GetTyp());
		// After a constant is placed, lastPunkt carries an empty name.
		Assert.Equal("", Projekt.lastPunkt.GetNazwa());
	}

	[Fact]
	public void Point_menu_changes_and_deletes_the_point_and_the_dialog_edits_and_deletes_addresses()
	{
		// WE1 and WE2 are added as addresses with indices 0 and 1. The right click at (50, 133)
		// hits the WE1 point placed at (40, 95).
		foreach (string n in new[] { "WE1", "WE2" })
		{
			Tav_AdresClass a = new Tav_AdresClass();
			a.nazwa = n;
			a.typ_adr = 0;
			a.indeks = n == "WE1" ? 0 : 1;
			a.automatyczny = false;
			Projekt.GetAdresy().Add(a);
		}
		Wstaw(Punkt("WE1", 0, 40, 95));
		int cofnij = Projekt.getUnDoCnt();
		Mysz("Down", 50, 133, MouseButtons.Right);
		object wybrany = null;
		decimal indeks = 0;
		Ui.On("FormPunkty", DialogResult.OK, w =>
		{
			wybrany = Ui.Get<ListBox>(w, "listBoxPunkty").SelectedItem;
			Wybierz(w, "listBoxPunkty", "WE2");
			Ui.Click(w, "buttonOK");
		});
		Ui.Click(f, "zmieńToolStripMenuItem");
		// The dialog opens with the point's current address selected.
		Assert.Equal("(*zdef= 1 ) WE1", wybrany.ToString());
		Assert.Equal("WE2", ((Tav_Punkt)Elementy()[2][0]).GetNazwa());
		Assert.Equal(cofnij + 1, Projekt.getUnDoCnt());

		// Binary inputs are shown counting from 1: 9 in the dialog is index 8.
		Ui.On("FormPunkty", DialogResult.None, w => w.BeginInvoke((Action)(() => Ui.Click(w, "buttonZmień"))));
		Ui.On("Form1punkt", DialogResult.OK, w =>
		{
			indeks = Ui.Get<NumericUpDown>(w, "numericUpDownIndeks").Value;
			Ui.Get<NumericUpDown>(w, "numericUpDownIndeks").Value = 9;
			Ui.Click(w, "buttonOK");
		});
		// The outer dialog ends with Cancel, yet the index edit and the WE1 delete made inside it
		// remain.
		Ui.On("FormPunkty", DialogResult.Cancel, w =>
		{
			Wybierz(w, "listBoxPunkty", "WE1");
			Ui.Click(w, "buttonUsuń");
		});
		Ui.Click(f, "zmieńToolStripMenuItem");
		Assert.Equal(2, indeks);
		Tav_AdresClass we2 = (Tav_AdresClass)Projekt.GetAdresy().Cast<object>().Single();
		Assert.Equal("WE2 8", we2.nazwa + " " + we2.indeks);
		Assert.Equal("WE2", ((Tav_Punkt)Elementy()[2][0]).GetNazwa());

		// Deleting from the page menu asks first, and Yes removes the point.
		Ui.On("MessageBox", DialogResult.Yes);
		Ui.Click(f, "usuńToolStripMenuItem1");
		Assert.Empty(Elementy()[2]);
		Assert.Equal(0, Ui.Pending);
	}

	[Fact]
	public void Point_and_annotation_tools_put_the_cursor_on_the_held_object_in_a_scrolled_view()
	{
		Panel.HorizontalScroll.Value = 800;
		Panel.HorizontalScroll.Value = 800;
		Panel.VerticalScroll.Value = 380;
		Panel.VerticalScroll.Value = 380;
		Ui.Pump();
		// srodek is the centre of the panel's client area after scrolling to 800 across and 380
		// down.
		Point srodek = new Point(Panel.ClientSize.Width / 2, Panel.ClientSize.Height / 2);
		Ui.On("FormPunkty", DialogResult.OK, w =>
		{
			Ui.Get<ListBox>(w, "listBoxPunkty").SelectedIndex = 0;
			Ui.Click(w, "buttonOK");
		});
		// Taking the point tool moves the mouse cursor to about the centre of the visible panel,
		// within 8 pixels across and 19 down.
		Ui.Click(f, "toolButtonPunkt");
		Point c = Panel.PointToClient(Cursor.Position);
		Assert.InRange(c.X - srodek.X, -8, 8);
		Assert.InRange(c.Y - srodek.Y, -19, 19);
		Klawisz(Keys.Escape);

		// The annotation tool places the cursor the same way once its text is entered.
		Ui.On("FormAdnotacje", DialogResult.OK, w => Ui.Get<TextBox>(w, "textBoxAdnotacja").Text = "notatka");
		Ui.Click(f, "toolStripButtonAdnotacje");
		c = Panel.PointToClient(Cursor.Position);
		Assert.InRange(c.X - srodek.X, -8, 8);
		Assert.InRange(c.Y - srodek.Y, -19, 19);
		Klawisz(Keys.Escape);
	}

	[Fact]
	public void Annotation_is_inserted_and_the_page_menu_changes_its_text_a_block_comment_and_a_point_description()
	{
		// The text keeps its line break, and the annotation's left edge is at the click's x, 400.
		Ui.On("FormAdnotacje", DialogResult.OK, w => Ui.Get<TextBox>(w, "textBoxAdnotacja").Text = "Linia 1\r\nLinia 2");
		Ui.Click(f, "adnotacjęToolStripMenuItem");
		Mysz("Move", 400, 380);
		Mysz("Down", 400, 380);
		Tav_AdnotacjaClass n = (Tav_AdnotacjaClass)Elementy()[3][0];
		Assert.Equal("Linia 1\r\nLinia 2", n.text);
		Assert.Equal(400, n.px);
		Wstaw(Blok("AND", 80, 95), Punkt("F_START", 5, 40, 285));
		Ui.Pump();

		string[] tytuly = new string[3];
		int cofnij = Projekt.getUnDoCnt();
		// The three answers serve the three edits below in order, and each stores the window title
		// it saw.
		Ui.On("FormAdnotacje", DialogResult.OK, w => { tytuly[0] = w.Text; Ui.Get<TextBox>(w, "textBoxAdnotacja").Text = "Nowa"; });
		Ui.On("FormAdnotacje", DialogResult.OK, w => { tytuly[1] = w.Text; Ui.Get<TextBox>(w, "textBoxAdnotacja").Text = "komentarz"; });
		Ui.On("FormAdnotacje", DialogResult.OK, w => { tytuly[2] = w.Text; Ui.Get<TextBox>(w, "textBoxAdnotacja").Text = "opis"; });
		// The right clicks pick the targets: (404, 385) inside the annotation at (400, 380), (90,
		// 100) inside the AND block, and (50, 323) on the point at (40, 285).
		Mysz("Down", 404, 385, MouseButtons.Right);
		Ui.Click(f, "zmieńToolStripMenuItem");
		Mysz("Down", 90, 100, MouseButtons.Right);
		Ui.Click(f, "adnotacjeToolStripMenuItem");
		Mysz("Down", 50, 323, MouseButtons.Right);
		Ui.Click(f, "adnotacjeToolStripMenuItem");
		// The dialog title tells the targets apart: the change-annotation text for an annotation,
		// the block name for a block and the point name for a point.
		Assert.Equal(new[] { rm.GetString("StringZmienAdnotacje"), "AND", "F_START" }, tytuly);
		Assert.Equal("Nowa", ((Tav_AdnotacjaClass)Elementy()[3][0]).text);
		Assert.Equal("komentarz", ((Tav_BlokDef)Elementy()[0][0]).adnotacja);
		Assert.Equal("opis", ((Tav_Punkt)Elementy()[2][0]).getOpis());
		Assert.True(Projekt.CzyZmianyStronyTmp());

		// The annotation change and each delete from the page menu are recorded for undo.
		foreach (Point p in new[] { new Point(90, 100), new Point(50, 323), new Point(404, 385) })
		{
			Mysz("Down", p.X, p.Y, MouseButtons.Right);
			Ui.On("MessageBox", DialogResult.Yes);
			Ui.Click(f, "usuńToolStripMenuItem1");
		}
		Assert.True(Elementy().All(l => l.Count == 0));
		// The block comment and the point description edits add no undo step of their own.
		Assert.Equal(cofnij + 4, Projekt.getUnDoCnt());
		Ui.Call(f, "upadateEditMenu");
		// One undo brings back the annotation, which was the last object deleted, with its changed
		// text.
		Ui.Click(f, "cofnijToolStripMenuItem");
		Assert.Equal("Nowa", ((Tav_AdnotacjaClass)Elementy()[3].Cast<object>().Single()).text);
	}

	[Fact]
	public void Undo_and_redo_step_back_and_forth_through_page_changes()
	{
		// Each Wstaw call accepts the page once, so these two calls make two undo steps.
		Wstaw(Blok("AND", 80, 95));
		Wstaw(Blok("OR", 200, 95));
		Ui.Call(f, "upadateEditMenu");
		Ui.Click(f, "cofnijToolStripMenuItem");
		Assert.Equal("AND", ((Tav_BlokDef)Elementy()[0].Cast<object>().Single()).nazwa);
		Ui.Click(f, "toolStripButtonUnDo");
		Assert.Empty(Elementy()[0]);
		// With nothing left to undo, the undo item is disabled.
		Assert.False(Ui.Get<ToolStripMenuItem>(f, "cofnijToolStripMenuItem").Enabled);
		Ui.Click(f, "przywrócToolStripMenuItem");
		Assert.Single(Elementy()[0]);
		Ui.Click(f, "toolStripButtonReDo");
		Assert.Equal(2, Elementy()[0].Count);
		// Once both steps are redone, the redo button is disabled.
		Assert.False(Ui.Get<ToolStripButton>(f, "toolStripButtonReDo").Enabled);

		// A new edit after an undo leaves nothing to redo.
		Ui.Click(f, "cofnijToolStripMenuItem");
		// The undo leaves only AND. Inserting NOT then gives redo nothing to bring back, so OR
		// never returns.
		Wstaw(Blok("NOT", 300, 95));
		Ui.Call(f, "upadateEditMenu");
		Ui.Click(f, "przywrócToolStripMenuItem");
		Assert.Equal("AND NOT", string.Join(" ", Elementy()[0].Cast<Tav_BlokDef>().Select(b => b.nazwa)));
	}

	[Fact]
	public void Copy_paste_cut_and_delete_act_on_the_selection_through_the_clipboard()
	{
		Wstaw(Blok("AND", 80, 95), Punkt("F_START", 5, 40, 285), Drut(new Point(120, 323), new Point(200, 323)));
		Ui.Click(f, "zaznaczWszystkoToolStripMenuItem");
		Ui.Click(f, "kopiujToolStripMenuItem");
		// Copy puts the selection on the clipboard as text holding a strona element with a blok
		// element first.
		Assert.Contains("<strona><blok", (string)Clipboard.GetData(DataFormats.StringFormat));
		// Pasted objects are shifted by (8, 19), so the copy of the block at (80, 95) lands at
		// (88, 114). Only the pasted objects stay selected, and each kind now has 2.
		Ui.Click(f, "wklejToolStripMenuItem");
		ArrayList[] e = Elementy();
		Assert.Equal("2 2 2", e[0].Count + " " + e[1].Count + " " + e[2].Count);
		Tav_BlokDef kopia = (Tav_BlokDef)e[0][1];
		Assert.Equal(new Point(88, 114), kopia.getRectangle(1).Location);
		Assert.True(kopia.isSelected());
		Assert.False(((Tav_BlokDef)e[0][0]).isSelected());

		// Cut removes the selected copies. The next paste lands two steps from the original, at
		// (96, 133), so the offset grows with each paste.
		Ui.Click(f, "wytnijToolStripMenuItem");
		e = Elementy();
		Assert.Equal("1 1 1", e[0].Count + " " + e[1].Count + " " + e[2].Count);
		Ui.Click(f, "toolButtonPaste");
		Assert.Equal(new Point(96, 133), ((Tav_BlokDef)Elementy()[0][1]).getRectangle(1).Location);

		Ui.Click(f, "zaznaczWszystkoToolStripMenuItem");
		Ui.Click(f, "usuńToolStripMenuItem");
		// Deleting everything leaves a used area of zero width.
		Assert.Equal(0, Projekt.getTmpStrona().getUsedRectangle(1).Width);

		Ui.Reset();
		// Clipboard text that is not a page raises one message, headed by the clipboard text, and
		// pastes nothing.
		Clipboard.SetData(DataFormats.StringFormat, "<inne/>");
		Ui.On("MessageBox", DialogResult.OK);
		Ui.Click(f, "wklejToolStripMenuItem");
		Assert.StartsWith(": " + rm.GetString("StringSchowek"), Ui.Messages.Single());
		Assert.Empty(Elementy()[0]);
	}

	[Fact]
	public void Selection_rectangle_drawn_upward_repaints_the_strip_it_gives_back_and_selects_what_it_covers()
	{
		// AND is at (400, 95). OR is at (400, 304) and, with three ports, is 77 high, so it
		// reaches y = 381.
		Wstaw(Blok("AND", 400, 95), Blok("OR", 400, 304));
		ArrayList odswiezone = new ArrayList();
		Panel.Invalidated += (o, e) => odswiezone.Add(e.InvalidRect);
		// The drag starts at (400, 418) and first reaches (480, 323), a rectangle 80 wide from y
		// 323 to 418.
		Mysz("Down", 400, 418);
		Mysz("Move", 480, 323);
		odswiezone.Clear();
		// Moving back down to y = 380 shrinks the rectangle to 380..418, so the freed strip
		// 323..380, 80 by 57, must be repainted.
		Mysz("Move", 480, 380);
		Assert.Contains(odswiezone.Cast<Rectangle>(), r => r.Contains(new Rectangle(400, 323, 80, 57)));
		// The final rectangle spans x 400..560 and y 285..418. It covers all of OR and none of
		// AND.
		Mysz("Move", 560, 285);
		Mysz("Up", 560, 285);
		ArrayList[] e = Elementy();
		Assert.False(((Tav_BlokDef)e[0][0]).isSelected());
		Assert.True(((Tav_BlokDef)e[0][1]).isSelected());
	}

	/// <summary>
	/// Opens Find from the menu and presses Find with the given text and the annotations option.
	/// </summary>
	void Szukaj(string tekst, bool adnotacje)
	{
		Ui.On("FormFind", DialogResult.OK, w =>
		{
			Ui.Get<ComboBox>(w, "comboBoxWhat").Text = tekst;
			Ui.Get<CheckBox>(w, "checkBoxAdnotes").Checked = adnotacje;
			Ui.Click(w, "buttonFind");
		});
		Ui.Click(f, "szukajToolStripMenuItem");
	}

	[Fact]
	public void Find_selects_a_point_by_name_or_by_description_and_reports_when_nothing_is_left()
	{
		Tav_Punkt p = Punkt("F_START", 5, 40, 285);
		p.setOpis("start pompy");
		// A new working page is opened before each search, so a hit shows up as a switch to the
		// stored page that holds it.
		NowaStrona(Sterowania, "s1", Blok("AND", 80, 95));
		NowaStrona(Sterowania, "s2", p);
		Projekt.nowaStrona(-1);
		Szukaj("F_START", false);
		Assert.Equal("s2", Projekt.getTmpStrona().getNazwa());
		Assert.True(((Tav_Punkt)Elementy()[2][0]).isSelected());

		Projekt.nowaStrona(-1);
		// With annotations on, the point's description finds the same point.
		Szukaj("pompy", true);
		Assert.Equal("s2", Projekt.getTmpStrona().getNazwa());
		Ui.Reset();
		Ui.On("MessageBox", DialogResult.OK);
		// Find next after the only hit reports that the text was not found.
		Ui.Click(f, "znajdźKolejnyToolStripMenuItem");
		Assert.Equal(rm.GetString("StringSzukanie") + " : pompy: " + rm.GetString("StringNieZnalezionoTekstu"), Ui.Messages.Single());
	}

	[Fact]
	public void Find_next_walks_through_every_block_and_annotation_hit_in_order()
	{
		Tav_BlokDef b1 = Blok("AND", 80, 95);
		b1.adnotacja = "pompa abc";
		Tav_BlokDef b2 = Blok("OR", 300, 95);
		b2.adnotacja = "abc";
		Tav_AdnotacjaClass n = new Tav_AdnotacjaClass();
		n.text = "tu abc";
		n.setPozycja(80, 95, 1);
		// The hits are AND ("pompa abc") and OR ("abc") on s2, and the annotation "tu abc" on
		// Regulacje page r1. NOT on s1 has no text and is passed over.
		NowaStrona(Sterowania, "s1", Blok("NOT", 80, 95));
		NowaStrona(Sterowania, "s2", b1, b2);
		NowaStrona(Regulacje, "r1", n);
		Projekt.nowaStrona(-1);
		Szukaj("abc", true);
		Assert.Equal("s2 AND", Trafiony());
		Ui.Click(f, "znajdźKolejnyToolStripMenuItem");
		Assert.Equal("s2 OR", Trafiony());
		Ui.Reset();
		Ui.On("MessageBox", DialogResult.OK);
		// Moving on to r1's annotation shows no message. Only a find next past the last hit shows
		// one and sets find_last_prog back to 0.
		Ui.Click(f, "znajdźKolejnyToolStripMenuItem");
		Assert.Equal("r1", Projekt.getTmpStrona().getNazwa());
		Assert.Empty(Ui.Messages);
		Ui.Click(f, "znajdźKolejnyToolStripMenuItem");
		Assert.Single(Ui.Messages);
		Assert.Equal(0, Ui.Get<int>(f, "find_last_prog"));
	}

	/// <summary>
	/// Returns the working page's name followed by the name of each selected block, for example "s2
	/// AND".
	/// </summary>
	string Trafiony()
	{
		string s = Projekt.getTmpStrona().getNazwa();
		foreach (Tav_BlokDef b in Elementy()[0])
		{
			if (b.isSelected())
				s += " " + b.nazwa;
		}
		return s;
	}

	[Fact]
	public void Export_and_import_of_the_working_page_as_XML()
	{
		Tav_BlokDef and = Blok("AND", 200, 95);
		and.adnotacja = "warunek";
		// ExtBlok gives AND a fourth port, which must survive export and import.
		and.ExtBlok();
		Tav_AdnotacjaClass n = new Tav_AdnotacjaClass();
		n.text = "notatka";
		n.setPozycja(400, 380, 1);
		Wstaw(and, Punkt("F_START", 5, 40, 95), Drut(new Point(120, 133), new Point(200, 133)), n);
		OdpowiedzPlik("saveFileDialog1", Plik("s.xml"));
		Ui.Click(f, "eksportToolStripMenuItem");
		// Answering No to the question raised by New page drops the page without saving it.
		Ui.On("MessageBox", DialogResult.No);
		Ui.Click(f, "nowaStronaToolStripMenuItem");
		OdpowiedzPlik("openFileDialog1", Plik("s.xml"));
		Ui.Click(f, "importToolStripMenuItem");
		ArrayList[] e = Elementy();
		Tav_BlokDef b = (Tav_BlokDef)e[0][0];
		Assert.Equal("AND warunek 4 " + new Point(200, 95), b.nazwa + " " + b.adnotacja + " " + b.GetPortList().Count + " " + b.getRectangle(1).Location);
		// Imported objects come back selected and at the same coordinates.
		Assert.True(b.isSelected());
		Assert.Equal(new Point(120, 133), ((Tav_Punkt)e[2][0]).getPortPoint(1));
		Assert.Equal(new Point(200, 133), ((Tav_Drut)e[1][0]).getDrutPunkt(1, 1));
		Assert.Equal("notatka", ((Tav_AdnotacjaClass)e[3][0]).text);

		// A shorter export replaces the whole old file.
		Ui.On("MessageBox", DialogResult.No);
		Ui.Click(f, "nowaStronaToolStripMenuItem");
		OdpowiedzPlik("saveFileDialog1", Plik("s.xml"));
		// Exporting an empty page raises one message and writes a file that ends in an empty
		// strona element, with nothing left over from the longer file.
		Ui.On("MessageBox", DialogResult.OK);
		Ui.Click(f, "eksportToolStripMenuItem");
		Assert.EndsWith("<strona />", File.ReadAllText(Plik("s.xml")));

		// Page XML with an unknown element fails to import with the import-error message and adds
		// nothing.
		File.WriteAllText(Plik("zly.xml"), "<strona><silnik moc=\"5\" /></strona>");
		Ui.Reset();
		OdpowiedzPlik("openFileDialog1", Plik("zly.xml"));
		Ui.On("MessageBox", DialogResult.OK);
		Ui.Click(f, "importToolStripMenuItem");
		Assert.StartsWith(": " + rm.GetString("StringImportError"), Ui.Messages.Single());
		Assert.Equal(0, Projekt.getTmpStrona().getUsedRectangle(1).Width);
	}

	[Fact]
	public void Print_page_setup_and_preview_draw_every_sheet_of_the_used_area()
	{
		Tav_AdnotacjaClass n = new Tav_AdnotacjaClass();
		n.text = "notatka";
		n.setPozycja(400, 570, 1);
		// Blocks at x = 80 and x = 1600, plus an annotation lower down, make the used area wider
		// than one sheet but only one sheet high.
		Wstaw(Blok("AND", 80, 95), Blok("OR", 1600, 95), n);
		Ui.Click(f, "drukujToolStripMenuItem");
		int x = Ui.Get<int>(f, "rozmiar_prt_X");
		Assert.True(x > 1);
		Assert.Equal(1, Ui.Get<int>(f, "rozmiar_prt_Y"));
		// The sheet count is the number of sheets across times the number down.
		Assert.Equal(x * Ui.Get<int>(f, "rozmiar_prt_Y"), Ui.Get<int>(f, "nr_prt_str"));

		Ui.On("Print", DialogResult.OK);
		Ui.Click(f, "ustawieniaStronyToolStripMenuItem");
		Assert.Equal(x, Ui.Get<int>(f, "nr_prt_str"));

		Ui.On("PrintPreviewDialog", DialogResult.None);
		Ui.On("PrintPreviewDialog", DialogResult.Cancel);
		// The preview is handled twice, and drawing it leaves the sheet count at x or more.
		Ui.Click(f, "podgladWydrukuToolStripMenuItem");
		Assert.True(Ui.Get<int>(f, "nr_prt_str") >= x);
		Assert.Equal(0, Ui.Pending);

		// An empty page prints one blank sheet.
		Projekt.nowaStrona(-1);
		Ui.Click(f, "drukujToolStripMenuItem");
		Assert.Equal(1, Ui.Get<int>(f, "nr_prt_str"));
	}

	[Fact]
	public void Zoom_in_out_and_normal_view_keep_the_zoom_between_1_and_8()
	{
		Wstaw(Blok("AND", 80, 95), Punkt("F_START", 5, 40, 285));
		// Four zoom-outs (menu, toolbar, menu, menu) take the zoom from 1 to 2, 4 and 8, and the
		// last one is held at 8.
		foreach (string m in new[] { "pomniejszToolStripMenuItem", "toolStripButtonZoomOut", "pomniejszToolStripMenuItem", "pomniejszToolStripMenuItem" })
		{
			Ui.Click(f, m);
			Ui.Pump(50);
		}
		Assert.Equal(8, Ui.Get<int>(f, "zoom"));
		// Zoom in halves 8 to 4, normal view goes straight to 1, and zoom in at 1 stays at 1.
		Ui.Click(f, "toolStripButtonZoomIn");
		Assert.Equal(4, Ui.Get<int>(f, "zoom"));
		Ui.Click(f, "roboczyToolStripMenuItem");
		Assert.Equal(1, Ui.Get<int>(f, "zoom"));
		Ui.Click(f, "powiększToolStripMenuItem");
		Assert.Equal(1, Ui.Get<int>(f, "zoom"));
	}
}
