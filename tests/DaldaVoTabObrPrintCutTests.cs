/*
 * Drives FormDaldaVo through DaldaVoFixture's helpers and checks the project model it leaves
 * behind. Each test builds a project with menu clicks and queued dialog answers, then reads back
 * one result. The results are a tab's Tag after Open or Copy, the page table in a compiled .obr,
 * the .obr path, the print pages raised, or the text and model after Cut.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaldaVo;
using Xunit;

/// <summary>
/// The controller tab number after Open, a copied page's tab number, page offsets in the .obr,
/// the .obr name, printing only after the print dialog's OK, and Cut of an object with the caret
/// inside it.
/// </summary>
public class DaldaVoTabObrPrintCutTests : DaldaVoFixture
{
	[Fact]
	public void After_open_a_controller_tab_carries_its_number_so_Add_point_reaches_it()
	{
		DodajSterownik();
		Projekt.m_fileName = Plik("s.fet");
		Assert.True(Zapisz());
		Otworz(Plik("s.fet"));
		TsterownikPage st = Ster(0);
		// After reading the file back, the first controller's tab holds Tag 1001, and selecting
		// that tab is what lets Dodaj Punkt put T1 into this controller's list.
		Assert.Equal(1001, (int)st.tabPage2.Tag);
		Tabs.SelectedTab = st.tabPage2;
		DodajPunkt("T1", "7005", 1);
		Assert.Equal("T1", ((Tpunkt)st.punkty.Cast<Tpunkt>().Single()).Nazwa);
	}

	[Fact]
	public void A_copied_page_tab_carries_its_new_number_so_objects_and_undo_work_on_the_copy()
	{
		DodajObraz();
		MenuDrzewa(Wezel(0, 0), "Kopiuj");
		TobrazPage k = Strona(1);
		// The copy is index 1 in obrazy, and its tab's Tag holds 1, the same as its index here.
		Assert.Equal(1, (int)k.tabPage1.Tag);
		Assert.Same(k.tabPage1, Tabs.SelectedTab);
		Kursor(k, 2, 6);
		DodajAkcje("A", 1, 0);
		Kursor(k, 3, 6);
		DodajAkcje("B", 1, 0);
		Ui.Click(f, "menuItemZnak1");
		Assert.Equal(new[] { 1, 2 }, new[] { Obiekty(k, 2).Count, Obiekty(k, 3).Count });
		Ui.Click(f, "menuItemCofnij");
		Assert.Single(Obiekty(k, 2));
		Assert.Empty(Obiekty(k, 3));
		Assert.Empty(Obiekty(Strona(0), 2));
	}

	[Fact]
	public void Compiled_page_offsets_point_at_their_pages_when_the_page_list_is_out_of_number_order()
	{
		TobrazPage a = DodajObraz();
		DodajObraz();
		TobrazPage c = DodajObraz();
		a.checkBoxStartowy.Checked = true;
		c.checkBoxStrzalki.Checked = true;
		Ui.On("MessageBox", DialogResult.Yes);
		// Removing the middle page frees number 1, so the next page d reuses it while standing
		// last in obrazy, putting list order and number order apart.
		MenuDrzewa(Wezel(0, 1), "Usuń");
		TobrazPage d = DodajObraz();
		Assert.Equal(1, d.DajNrObrazu());
		Kursor(d, 6, 6);
		d.richTextBox1.SelectedText = "tekst";
		Projekt.m_fileName = Plik("o.fet");
		Kompiluj();
		// The 10-byte header is skipped, so b[146] (the page count, 3) and every offset o are
		// counted from the byte after it.
		byte[] b = File.ReadAllBytes(Plik("o.obr")).Skip(10).ToArray();
		Assert.Equal(3, b[146]);
		int[] linie = { 4, 7, 4 };
		for (int i = 0; i < 3; i++)
		{
			int o = BitConverter.ToUInt16(b, 147 + 2 * i);
			Assert.Equal(i == 2 ? 1 : 0, b[o]);
			Assert.Equal(linie[i], b[o + 4]);
			// For each page, the byte at o+4 must equal linie[i], and the ushort at o+5 must point
			// just past 2 bytes per line. For example, 4 lines give o + 13.
			Assert.Equal(o + 5 + 2 * linie[i], BitConverter.ToUInt16(b, o + 5));
		}
	}

	[Fact]
	public void The_obr_file_keeps_the_folder_and_the_name_of_the_project_file()
	{
		string folder = Plik("a.b");
		Directory.CreateDirectory(folder);
		DodajObraz().checkBoxStartowy.Checked = true;
		Projekt.m_fileName = Path.Combine(folder, "x.fet");
		Kompiluj();
		Assert.True(File.Exists(Path.Combine(folder, "x.obr")));
		// A name with no extension still maps to x.obr in the same folder.
		Projekt.m_fileName = Path.Combine(folder, "x");
		Assert.Equal(Path.Combine(folder, "x.obr"), Projekt.GetOutputFileName());
	}

	[Fact]
	public void Print_runs_only_after_the_print_dialog_OK()
	{
		DodajObraz();
		DodajSterownik();
		PrintDocument doc = Ui.Get<PrintDocument>(f, "printDocument1");
		doc.PrintController = new PreviewPrintController();
		int strony = 0;
		doc.PrintPage += (o, e) => strony++;
		Action<Form> wybierz = w =>
		{
			((FormDruk)w).checkedListBox1.SetItemChecked(0, true);
			((FormDruk)w).checkedListBox1.SetItemChecked(1, true);
			((FormDruk)w).checkBoxOsobneStrony.Checked = true;
		};
		Ok("Drukowanie", wybierz);
		Ui.On("Print", DialogResult.Cancel);
		Ui.Click(f, "menuDrukuj");
		Assert.Equal(0, strony);
		Ok("Drukowanie", wybierz);
		Ui.On("Print", DialogResult.OK);
		Ui.Click(f, "menuDrukuj");
		// Two checked items printed on separate pages raise PrintPage twice, and Pending 0 shows
		// every queued answer was used.
		Assert.Equal(2, strony);
		Assert.Equal(0, Ui.Pending);
	}

	[Fact]
	public void Cut_with_the_caret_inside_an_object_removes_exactly_its_characters()
	{
		TobrazPage s = DodajObraz();
		Kursor(s, 1, 6);
		DodajAkcje("Start", 1, 0);
		DodajAkcje("Go", 1, 0);
		Kursor(s, 1, 8);
		Ui.Click(f, "menuItemWytnij");
		Assert.Equal(new[] { "{L02} Go", "{L03} " }, s.richTextBox1.Lines.Skip(1).Take(2));
		Assert.Equal(96, s.richTextBox1.Lines.Length);
		Tmenu go = (Tmenu)Obiekty(s, 1).Cast<Tobj>().Single();
		Assert.Equal(new object[] { "Go", 6 }, new object[] { go.tekst, go.x });
		Assert.True(Clipboard.GetDataObject().GetDataPresent("daldaVoobj"));
	}
}
