/*
 * Tests for the rules beneath DaldaVo's features: a saved project must reopen with every page,
 * object, key, point, controller and glyph intact, and a truncated file must give an error and an
 * empty project. The point-import parser must split lines, read addresses in the chosen base and
 * type them by ranges. The compiled .obr is checked by following its 16-bit offsets from the
 * header through a page, its lines and an object to the point table. Compile errors and the
 * dialogs' input checks must report and leave no output, and a changed project is not replaced
 * without first asking.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaldaVo;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// The rules DaldaVo's jobs rest on: the project file round trip, the import line parsing and
/// its address ranges, the layout of the compiled .obr and the compiler's error paths, the
/// question before a new project replaces a changed one, and the dialogs' input checks.
/// </summary>
public class DaldaVoRulesTests : DaldaVoFixture
{
	/// <summary>
	/// Eight distinct bytes, so a glyph that is misplaced or partly lost does not compare equal.
	/// </summary>
	static readonly byte[] znak = { 1, 2, 3, 4, 5, 6, 7, 8 };

	[Fact]
	public void Save_and_open_keep_pages_objects_keys_points_controllers_and_glyphs()
	{
		TsterownikPage st = DodajSterownik();
		st.node = 5;
		st.zdalny = true;
		DodajPunkt("T", "4001", 3);
		TobrazPage s = DodajObraz();
		s.checkBoxStartowy.Checked = true;
		s.checkBoxStrzalki.Checked = true;
		Kursor(s, 1, 6);
		DodajAkcje("Idz", 1, 0);
		Kursor(s, 2, 6);
		DodajWysw(0, 4);
		Kursor(s, 3, 6);
		DodajListe("ON", "1");
		Kursor(s, 4, 6);
		Ui.Click(f, "menuItemZnak2");
		s.obraz.GetLinia(5).widoczna = false;
		s.obraz.GetLinia(5).pktWid = 0;
		s.klawisze[0].funkcje.Add(new Tfunkcja { funkcja = 3, argument = 0 });
		Projekt.globalKeys[0].funkcje.Add(new Tfunkcja { funkcja = 1, argument = 0 });
		Ui.Get<ObrazCtrl.ObrazControl1>(f, "obrazControl12").SetZnak(znak, 0, 8);
		Projekt.opis = "Uwagi";
		Projekt.czas_podswietlania = 30;
		Projekt.m_fileName = Plik("r.fet");
		Assert.True(Zapisz());
		// A new project is started before opening, so every value checked below has to come from
		// the file.
		Ui.Click(f, "menuRX910");
		Otworz(Plik("r.fet"));

		TobrazPage t = Strona(0);
		Assert.True(t.checkBoxStartowy.Checked && t.checkBoxStrzalki.Checked);
		Tmenu m = (Tmenu)Obiekty(t, 1)[0];
		Tfunkcja fn = (Tfunkcja)m.funkcje[0];
		Assert.Equal(new object[] { "Idz", 6, 1, 0 }, new object[] { m.tekst, m.x, fn.funkcja, fn.argument });
		Twysw w = (Twysw)Obiekty(t, 2)[0];
		Assert.Equal(new[] { 4, 0, 6, 4 }, new[] { w.format, w.punktID, w.x, w.rozmiar });
		Tlista l = (Tlista)Obiekty(t, 3)[0];
		Assert.Equal("ON = [1]", l.elementy[0].ToString());
		Assert.Equal(2, ((Tznak)Obiekty(t, 4)[0]).nrz);
		Assert.False(t.obraz.GetLinia(5).widoczna);
		Assert.Equal(0, t.obraz.GetLinia(5).pktWid);
		Assert.StartsWith("{#06}", t.richTextBox1.Lines[5]);
		Assert.Contains("XX.X", t.richTextBox1.Lines[2]);
		Assert.Equal(3, ((Tfunkcja)t.klawisze[0].funkcje[0]).funkcja);
		Assert.Equal(1, ((Tfunkcja)Projekt.globalKeys[0].funkcje[0]).funkcja);

		TsterownikPage u = Ster(0);
		// The controller keeps its default name and number together with the node and remote flag
		// set above.
		Assert.Equal(new object[] { "Sterownik1", 1, 5, true }, new object[] { u.sterownik.nazwaSterownika, u.sterownik.nrSterownika, u.node, u.zdalny });
		Tpunkt p = (Tpunkt)u.punkty[0];
		Assert.Equal(new object[] { "T", 4001, 3, 0, 1 }, new object[] { p.Nazwa, p.adres, p.typ, p.ID, p.Nrster });
		byte[] z = new byte[8];
		Ui.Get<ObrazCtrl.ObrazControl1>(f, "obrazControl12").GetZnak(z, 0, 8);
		Assert.Equal(znak, z);
		Assert.Equal("Uwagi", Projekt.opis);
		Assert.Equal(30, Projekt.czas_podswietlania);
	}

	[Fact]
	public void Open_of_a_cut_off_file_shows_the_error_and_leaves_a_new_project()
	{
		DodajSterownik();
		DodajObraz();
		Projekt.m_fileName = Plik("a.fet");
		Assert.True(Zapisz());
		byte[] b = File.ReadAllBytes(Plik("a.fet"));
		// The last 80 bytes are cut off, so reading fails partway through.
		File.WriteAllBytes(Plik("b.fet"), b.Take(b.Length - 80).ToArray());
		Ui.On("MessageBox", DialogResult.OK);
		Otworz(Plik("b.fet"));
		Assert.StartsWith(": Błąd przy odczycie", Ui.Messages.Single());
		// After the failed open, the project is reset: it has no file name, no pages and no
		// controllers, and the root is "Nowy".
		Assert.Equal("", Projekt.m_fileName);
		Assert.Empty(Projekt.obrazy);
		Assert.Empty(Projekt.sterowniki);
		Assert.Equal("Nowy", Tree.Nodes[0].Text);
	}

	[Fact]
	public void Import_lines_are_split_by_the_separators_and_typed_by_the_first_matching_range()
	{
		string klucz = "software\\Draviza\\DaldaVo\\Settings";
		RegistryKey k = Registry.CurrentUser.CreateSubKey(klucz);
		// The user's import settings are saved and cleared so that load() reads the defaults, then
		// written back under a reopened key so the test leaves them as they were.
		var stare = k.GetValueNames().ToDictionary(n => n, n => k.GetValue(n));
		Array.ForEach(k.GetValueNames(), k.DeleteValue);
		ImportPropClass ip = new ImportPropClass();
		ip.load();
		k = Registry.CurrentUser.CreateSubKey(klucz);
		foreach (var v in stare)
		{
			k.SetValue(v.Key, v.Value);
		}
		// With the defaults, runs of spaces and tabs separate the fields, the description stays
		// empty and the cycle is 1.
		Tpunkt p = ip.string2punkt("  T1 \t\t 4010  opis ");
		Assert.Equal(new object[] { "T1", 4010, 3, "", 1 }, new object[] { p.Nazwa, p.adres, p.typ, p.opis, p.cykl });
		Assert.Equal(new[] { 0, 1, 2 }, new[] { "B 3000", "F 7255", "A 63" }.Select(x => ip.string2punkt(x).typ));
		// An address that falls in none of the ranges gives null, as do a non-numeric address and
		// a line with no address.
		Assert.Null(ip.string2punkt("X 3064"));
		Assert.Null(ip.string2punkt("X zz"));
		Assert.Null(ip.string2punkt("X"));

		// The column numbers start at 1: name, description and address are the first three fields
		// after the split on ';'.
		ip.strSepatatory = ";";
		ip.nazwaKolumna = 1;
		ip.opisKolumna = 2;
		ip.adrKolumna = 3;
		ip.onOpis = true;
		ip.adrFormat = 16;
		ip.strZakresAdrRej = "0 - 20, 4000 -";
		// With a base of 16, "1F" is 31; that is in neither register range, so it becomes type 2.
		p = ip.string2punkt("Pompa;silnik 1;1F");
		Assert.Equal(new object[] { "Pompa", "silnik 1", 31, 2 }, new object[] { p.Nazwa, p.opis, p.adres, p.typ });
		// Hex 10 is 16, inside "0 - 20"; FA0 is 4000, which matches the open-ended "4000 -" range.
		Assert.Equal(3, ip.string2punkt("P;o;10").typ);
		Assert.Equal(3, ip.string2punkt("P;o;FA0").typ);
		Assert.Null(ip.string2punkt("P;o"));
		// Once 200 is in the input list, C8 (200) is typed 2.
		ip.strZakresAdrWea = "100, 200";
		Assert.Equal(2, ip.string2punkt("P;o;C8").typ);
	}

	[Fact]
	public void The_obr_holds_the_header_the_glyphs_the_line_objects_and_the_point_table()
	{
		DodajSterownik();
		DodajPunkt("F", "7005", 1);
		TobrazPage s = DodajObraz();
		s.checkBoxStartowy.Checked = true;
		Kursor(s, 1, 6);
		DodajWysw(0, 3);
		Ui.Get<ObrazCtrl.ObrazControl1>(f, "obrazControl11").SetZnak(znak, 0, 8);
		Projekt.m_fileName = Plik("c.fet");
		Kompiluj();
		// The 10-byte file header is skipped, so every offset below is relative to the data that
		// follows.
		byte[] b = File.ReadAllBytes(Plik("c.obr")).Skip(10).ToArray();
		Assert.Equal(znak, b.Take(8));
		Assert.Equal(120, BitConverter.ToUInt16(b, 66));
		Assert.Equal(4, b[78]);
		Assert.Equal(1, b[146]);
		// The 16-bit value at 147 points to the page record, whose table of 16-bit line offsets
		// begins at byte 5.
		int obraz = BitConverter.ToUInt16(b, 147);
		Assert.Equal(4, b[obraz + 4]);
		int linia = BitConverter.ToUInt16(b, obraz + 5 + 2);
		Assert.Equal(0xFF, b[linia + 2]);
		Assert.Equal(1, b[linia + 19]);
		// The line record gives its object count at 19 and the offset of its object at 20.
		int obj = BitConverter.ToUInt16(b, linia + 20);
		Assert.Equal(new byte[] { 1, 0, 1, 0, 3 }, b.Skip(obj).Take(5));
		int pusta = BitConverter.ToUInt16(b, obraz + 5 + 4);
		Assert.Equal(new byte[] { 0, 0, 0 }, b.Skip(pusta).Take(3));
		// The offset at 76 leads to a data block whose word at +2 points to the point table.
		int dane = BitConverter.ToUInt16(b, 76);
		int punkty = BitConverter.ToUInt16(b, dane + 2);
		Assert.Equal(7, b[punkty]);
		Assert.Equal(5, BitConverter.ToUInt16(b, punkty + 1));
	}

	[Fact]
	public void A_line_with_one_typed_character_counts_as_used()
	{
		TobrazPage s = DodajObraz();
		Kursor(s, 4, 6);
		s.richTextBox1.SelectedText = "a";
		// Typing one character on line index 4 makes GetLineCnt count five lines.
		Assert.Equal(5, s.GetLineCnt());
	}

	[Fact]
	public void Compile_without_a_start_page_or_with_a_bad_point_address_writes_no_obr()
	{
		TobrazPage s = DodajObraz();
		Projekt.m_fileName = Plik("e.fet");
		Ui.On("MessageBox", DialogResult.OK);
		Kompiluj();
		// With no start page, the build stops with this message and writes no .obr.
		Assert.Equal(": Brak obrazu startowego", Ui.Messages.Single());
		Assert.False(File.Exists(Plik("e.obr")));
		s.checkBoxStartowy.Checked = true;
		DodajSterownik();
		DodajPunkt("F", "100", 1);
		Kompiluj();
		// An F point at address 100 is reported as a bad address and again no .obr is written.
		Assert.Contains("Błąd! Zły adres punktu: F [ 100 ]", Projekt.raport);
		Assert.False(File.Exists(Plik("e.obr")));
	}

	[Fact]
	public void A_new_project_over_a_changed_one_asks_first_and_Cancel_keeps_it()
	{
		DodajSterownik();
		Ui.On("MessageBox", DialogResult.Cancel);
		// Cancel on the save question keeps the changed project, its controller and project type
		// 0.
		Ui.Click(f, "menuS20");
		Assert.Single(Projekt.sterowniki);
		Assert.Equal(0, Projekt.typProjektu);
		Ui.On("MessageBox", DialogResult.No);
		// No discards the changes and opens the new project, type 1.
		Ui.Click(f, "menuS20");
		Assert.Empty(Projekt.sterowniki);
		Assert.Equal(1, Projekt.typProjektu);
		Assert.Equal("Otwieranie nowego projektu: Aktulny projekt został zmieniony\nZapisać zmiany?", Ui.Messages[0]);
	}

	[Fact]
	public void Dialogs_refuse_a_bad_point_address_an_action_without_text_and_a_display_without_a_point()
	{
		TsterownikPage st = DodajSterownik();
		// An address that is not a number is refused, and no point is added.
		Ok("Punkt", w => ((FormPunkt)w).textBoxAdres.Text = "7x");
		Ui.On("MessageBox", DialogResult.OK);
		Ui.Click(f, "menuItemDodajPunkt");
		Assert.Empty(st.punkty);
		TobrazPage s = DodajObraz();
		Kursor(s, 0, 6);
		// An empty action text is refused; after the message, the reopened dialog is cancelled.
		Ok("Akcja");
		Ui.On("MessageBox", DialogResult.OK);
		Ui.On("Akcja", DialogResult.Cancel);
		Ui.Click(f, "menuItemDodajDrzwi");
		// A display with no point is refused the same way.
		Ok("Wyświetlacz", w => ((FormWysw)w).comboBoxFormat.SelectedIndex = 0);
		Ui.On("MessageBox", DialogResult.OK);
		Ui.On("Wyświetlacz", DialogResult.Cancel);
		Ui.Click(f, "menuItemDodajWysw");
		Assert.Empty(Obiekty(s));
		Assert.Equal("{L01} ", s.richTextBox1.Lines[0]);
		// The three messages come in the order the dialogs were used, and the page stays empty.
		Assert.Equal(new[] { "Zły format danych: adres punktu = 7x", "Nie można dodać akcji: Nie wpisano tekstu akcji", "Nie można dodać wyświetlacza: Nie przywiązano punktu do wyświetlacza" }, Ui.Messages);
	}
}
