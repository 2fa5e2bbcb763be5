using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brivalin;
using SterownikModbus;
using Xunit;

/// <summary>
/// Brivalin's compile, download, options and about jobs. Compile and download sit behind the key,
/// so the tests save and compile the way the handlers do once the key check has passed, and load
/// through FormDownloadConfig as Form1 creates it, into the stand-in controller on 127.0.0.1.
/// </summary>
public class BrivalinCompileTests : BrivalinFixture
{
	/// <summary>
	/// Two flag inputs into an AND whose output drives a flag output: F_START (120,133) to I1,
	/// F_ZEGAR1S (120,152) to I2, Q (248,133) to F_BLAD.
	/// </summary>
	void StronaAnd()
	{
		NowaStrona(Sterowania, "s1", Punkt("F_START", 5, 40, 95), Punkt("F_ZEGAR1S", 5, 32, 114), Blok("AND", 200, 95),
			Punkt("F_BLAD", 4, 320, 95), Drut(new Point(120, 133), new Point(200, 133)),
			Drut(new Point(120, 152), new Point(200, 152)), Drut(new Point(248, 133), new Point(320, 133)));
	}

	/// <summary>Saves to path and compiles, as the compile handler does after the key check.</summary>
	byte[] Kompiluj(string path)
	{
		Projekt.zapisz(path);
		// Kompilacja takes the main form's block library by ref. The image is then read from the
		// .epr that shares the project's name.
		ArrayList bib = Ui.Get<ArrayList>(f, "Biblioteka");
		Projekt.Kompilacja(ref bib);
		return File.ReadAllBytes(Path.ChangeExtension(path, ".epr"));
	}

	[Fact]
	public void Compile_writes_the_image_the_report_and_the_address_list()
	{
		StronaAnd();
		byte[] epr = Kompiluj(Plik("p.str"));
		Assert.Equal("0 0", Projekt.Komp_Errors + " " + Projekt.Komp_Info);
		// Bytes 0-1 and 2-3 are little-endian lengths. Here both equal the file length. In the
		// images test, bytes 2-3 stop 3 bytes short, before the appended image data.
		Assert.Equal(epr.Length, epr[0] + epr[1] * 256);
		Assert.Equal(epr.Length, epr[2] + epr[3] * 256);
		// With cycles 3 and 7 set in the options test, these two bytes become 3, 70.
		Assert.Equal(new byte[] { 1, 50 }, epr.Skip(4).Take(2));
		// Node 1, zero modules, then baud 0 and parity 0. In the options test the same area reads
		// 5, 4, 3, 5, 7, 9, 4, 2: node 5, four module IDs, baud 4, parity 4's follower 2. Because
		// of the extra module bytes, the text there starts at 18 instead of 14.
		Assert.Equal(new byte[] { 1, 0, 0, 0 }, epr.Skip(10).Take(4));
		Assert.Equal("tekst1", System.Text.Encoding.ASCII.GetString(epr, 14, 6));
		// AND (nf 1): I1 gets F_START (flag 0), I2 the extension count then F_ZEGAR1S, Q F_BLAD.
		int kod = epr[6] + epr[7] * 256;
		Assert.Equal(new byte[] { 1, 7, 0, 0, 14, 1, 0, 7, 1, 0, 7, 3, 0, 0 }, epr.Skip(kod).Take(14));
		// Bytes 6-7 give the start of the code and bytes 8-9 give its end, which is exactly 14
		// bytes later for the one AND.
		Assert.Equal(kod + 14, epr[8] + epr[9] * 256);
		Assert.Contains(rm.GetString("StringKoniecKompilacji"), File.ReadAllLines(Plik("p.rap")));
		string[] adr = File.ReadAllLines(Plik("p.adr"));
		// Each address-list line is the name, a space, a tab and a space, then the address.
		Assert.Contains("F_START \t 7000", adr);
		Assert.Contains("R_CYKL \t 4003", adr);

		int wiersze = 0;
		string bledy = null;
		// The handler reads the list and the error label while FormRaport is open. The dialog then
		// closes with OK, so ShowDialog returns.
		Ui.On("FormRaport", DialogResult.OK, w =>
		{
			wiersze = Ui.Get<ListBox>(w, "listBoxRaport").Items.Count;
			bledy = Ui.Get<Label>(w, "labelBledy").Text;
		});
		using (FormRaport r = new FormRaport(Projekt.KompRaport, Projekt.Komp_Errors, Projekt.Komp_Info))
		{
			r.ShowDialog();
		}
		Assert.Equal(Projekt.KompRaport.Count, wiersze);
		Assert.Equal(rm.GetString("StringIloscBlendow") + " 0", bledy);
	}

	[Fact]
	public void Compile_reports_a_missing_address_a_short_a_bad_constant_an_unknown_block_and_unconnected_ports()
	{
		Tav_BlokDef nieznany = Blok("NOT", 400, 95);
		nieznany.nazwa = "XYZ";
		// The BRAK point feeds AND I1 while I2 is left unconnected. A wire from 120,323 to 200,323
		// joins the F_START point straight to the F_BLAD point, using the same offsets as in
		// StronaAnd.
		NowaStrona(Sterowania, "s1", Punkt("BRAK", 5, 40, 95), Blok("AND", 200, 95), Drut(new Point(120, 133), new Point(200, 133)),
			nieznany, Punkt("F_START", 5, 40, 285), Punkt("F_BLAD", 4, 200, 285), Drut(new Point(120, 323), new Point(200, 323)),
			Punkt("abc", 9, 400, 285));
		// The only address added by hand (automatyczny false). The report is expected to contain
		// StringErrorZlyAdres.
		Tav_AdresClass a = new Tav_AdresClass();
		a.nazwa = "R_ZLY";
		a.typ_adr = 8;
		a.indeks = 600;
		a.automatyczny = false;
		Projekt.GetAdresy().Add(a);
		Projekt.bCompInfoOn = true;
		Kompiluj(Plik("p.str"));
		string raport = string.Join("\n", Projekt.KompRaport.Cast<string>());
		foreach (string s in new[] { "StringErrorZlyAdres", "StringErrorBrakAdresu", "StringErrorZwarcie", "StringErrorZlaStala", "StringErrorZlyBlok", "StringUwagaBrakAdresu" })
		{
			Assert.Contains(rm.GetString(s), raport);
		}
		Assert.Contains("AND I2", raport);
		// The info switch is on for this compile. The counts expected are 5 errors and 2 info
		// lines.
		Assert.Equal("5 2", Projekt.Komp_Errors + " " + Projekt.Komp_Info);
	}

	[Fact]
	public void Compile_reports_two_block_outputs_joined_on_one_net_as_a_short()
	{
		// Each AND output (248,133 and 248,323) is wired across to x 296, and a vertical wire at
		// 296 joins them, putting two outputs on one net.
		NowaStrona(Sterowania, "s1", Blok("AND", 200, 95), Blok("AND", 200, 285), Drut(new Point(248, 133), new Point(296, 133)),
			Drut(new Point(248, 323), new Point(296, 323)), Drut(new Point(296, 133), new Point(296, 323)));
		Kompiluj(Plik("p.str"));
		Assert.Equal(1, Projekt.Komp_Errors);
		Assert.Contains(Projekt.KompRaport.Cast<string>(), l => l.StartsWith(rm.GetString("StringErrorZwarcie")));
	}

	[Fact]
	public void Compile_output_names_keep_a_dotted_folder()
	{
		Directory.CreateDirectory(Plik("a.b"));
		StronaAnd();
		Kompiluj(Plik(Path.Combine("a.b", "proj.str")));
		foreach (string e in new[] { "epr", "rap", "adr" })
		{
			Assert.True(File.Exists(Plik(Path.Combine("a.b", "proj." + e))), e);
		}
		// Only the a.b folder may appear in dir. Output names cut at the folder's dot would land
		// beside it, for example as a.epr.
		Assert.Equal(new[] { "a.b" }, Directory.GetFileSystemEntries(dir).Select(Path.GetFileName));
	}

	[Fact]
	public void Compile_twice_reads_the_images_file_both_times()
	{
		using (BinaryWriter w = new BinaryWriter(File.Create(Plik("obrazy.bin"))))
		{
			// BinaryWriter writes little-endian: a 4-byte 1, a 4-byte 0x1234, a 2-byte count 3,
			// then the three bytes the image is expected to end with.
			w.Write(1);
			w.Write(0x1234);
			w.Write((ushort)3);
			w.Write(new byte[] { 0xA1, 0xA2, 0xA3 });
		}
		Projekt.bDodajObrazy = true;
		Projekt.nazwaPlikuObrazow = Plik("obrazy.bin");
		StronaAnd();
		// The second pass checks that a repeated compile still finds and appends the images file.
		for (int i = 0; i < 2; i++)
		{
			byte[] epr = Kompiluj(Plik("p.str"));
			Assert.Equal(0, Projekt.Komp_Errors);
			Assert.DoesNotContain(Projekt.KompRaport.Cast<string>(), l => l.StartsWith(rm.GetString("StringBrakObrazow")));
			Assert.Equal(new byte[] { 0xA1, 0xA2, 0xA3 }, epr.Skip(epr.Length - 3));
			Assert.Equal(epr.Length - 3, epr[2] + epr[3] * 256);
		}
	}

	[Fact]
	public void Options_dialog_sets_the_project_and_the_S20_header_of_the_image()
	{
		Ui.On("FormOpcje", DialogResult.None, w =>
		{
			Ui.Get<NumericUpDown>(w, "numericUpDownCykl1").Value = 3;
			Ui.Get<NumericUpDown>(w, "numericUpDownCykl2").Value = 7;
			Ui.Get<NumericUpDown>(w, "numericUpDownSterNr").Value = 5;
			Ui.Get<ComboBox>(w, "comboBoxRsBaud").SelectedIndex = 4;
			Ui.Get<ComboBox>(w, "comboBoxRsParity").SelectedIndex = 2;
			Ui.Get<TextBox>(w, "textBoxStr1").Text = "Linia";
			Ui.Get<CheckBox>(w, "checkBoxCompInfo").Checked = true;
			Ui.Get<TextBox>(w, "textBoxObrazy").Text = Plik("obrazy.bin");
			Ui.Get<CheckBox>(w, "checkBoxS20").Checked = true;
			// BeginInvoke lets this handler return before FormModuly opens as a nested modal
			// dialog over FormOpcje.
			w.BeginInvoke((Action)(() => Ui.Click(w, "buttonModuly")));
		});
		Ui.On("FormModuly", DialogResult.None, w =>
		{
			Ui.Click(w, "buttonWeB");
			Ui.Click(w, "buttonWyA");
			Ui.Click(w, "buttonXPAR");
			w.BeginInvoke((Action)(() => Ui.Click(w, "buttonInny")));
		});
		Ui.On("FormNowyModul", DialogResult.OK, w =>
		{
			((FormNowyModul)w).textBoxNazwa.Text = "Z-Inny";
			((FormNowyModul)w).textBoxID.Text = "9";
		});
		// The handlers run in order: FormModuly first adds three modules and then opens
		// FormNowyModul; this handler closes FormModuly; the second FormOpcje handler presses OK.
		Ui.On("FormModuly", DialogResult.OK);
		Ui.On("FormOpcje", DialogResult.OK, w => Ui.Click(w, "buttonOK"));
		Ui.Click(f, "opcjeToolStripMenuItem");
		Tav_projekt p = Projekt;
		Assert.Equal("3 7 5 4 2 Linia True False", p.CyklProg1 + " " + p.CyklProg2 + " " + p.SterNr + " " + p.RsBaud + " " + p.RsParity + " " + p.str1 + " " + p.bCompInfoOn + " " + p.bDodajObrazy);
		Assert.Equal(Plik("obrazy.bin"), p.nazwaPlikuObrazow);
		// IDs 3, 5 and 7 come from the three module buttons, and 9 from the new-module dialog.
		Assert.Equal("1.X-Bin [3] 2.Y-Analog [5] 3.X-Par [7] 4.Z-Inny [9]", string.Join(" ", p.GetModuly().Cast<object>()));

		// Cancel leaves the project as it was.
		Ui.On("FormOpcje", DialogResult.Cancel, w => Ui.Get<NumericUpDown>(w, "numericUpDownCykl1").Value = 9);
		Ui.Click(f, "opcjeToolStripMenuItem");
		Assert.Equal(3, p.CyklProg1);
		// Checks that no registered handler is left unused.
		Assert.Equal(0, Ui.Pending);

		byte[] epr = Kompiluj(Plik("p.str"));
		Assert.Equal(new byte[] { 3, 70 }, epr.Skip(4).Take(2));
		Assert.Equal(new byte[] { 5, 4, 3, 5, 7, 9, 4, 2 }, epr.Skip(10).Take(8));
		Assert.Equal("Linia", System.Text.Encoding.ASCII.GetString(epr, 18, 5));
		Assert.Equal(18 + 6 + 4 * 7 + 2, epr.Length);
	}

	[Fact]
	public void Download_finds_the_controller_and_loads_the_compiled_image_over_TCP()
	{
		StronaAnd();
		byte[] epr = Kompiluj(Plik("p.str"));
		// The download handler reads the .epr into a buffer two bytes longer than the file.
		byte[] bufor = new byte[epr.Length + 2];
		epr.CopyTo(bufor, 0);
		Sterownik s = new Sterownik(1, "V3.01 test", Plik("obraz.bin"));
		s.Start(502);
		try
		{
			Tav_projekt p = Projekt;
			string wersja = null;
			Ui.Reset();
			Ui.On("FormDownloadConfig", DialogResult.None, w =>
			{
				Ui.Get<RadioButton>(w, "radioButtonTcpip").Checked = true;
				Ui.Get<TextBox>(w, "textBoxIP").Text = "127.0.0.1";
				// The search runs inside Click, so labelWersja already holds the version when it
				// is read. Only then does the load start.
				w.BeginInvoke((Action)(() =>
				{
					Ui.Click(w, "buttonSzukaj");
					wersja = Ui.Get<Label>(w, "labelWersja").Text;
					Ui.Click(w, "buttonLaduj");
				}));
			});
			Ui.On("MessageBox", DialogResult.OK);
			using (FormDownloadConfig d = new FormDownloadConfig(ref p, ref bufor, epr.Length))
			{
				Assert.Equal(DialogResult.OK, d.ShowDialog());
			}
			Assert.Equal("Wersja programu: V3.01", wersja);
			Assert.Equal("Ładowanie zakończone: " + rm.GetString("StringLadowanieOK"), Ui.Messages.Single());
			Assert.Equal(1, s.Restarty);
			// Restart writes everything except the last two received bytes. Obraz equal to epr
			// therefore means epr went out followed by a 2-byte sum, which is why bufor is two
			// bytes longer.
			Assert.Equal(epr, s.Obraz);
			Assert.True(s.SumaZgodna);
			Assert.True(p.Tcpip_on);
			Assert.Equal("127.0.0.1", p.ip_serwera);
		}
		finally
		{
			s.Stop();
		}
	}

	[Fact]
	public void Download_loads_the_compiled_image_over_a_serial_port()
	{
		// Needs the ptyshim stand-in preloaded (LD_PRELOAD), as .ci/run sets it, for Mono's
		// SerialPort to open a pseudo-terminal.
		Assert.Contains("ptyshim", Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "");
		StronaAnd();
		byte[] epr = Kompiluj(Plik("p.str"));
		byte[] bufor = new byte[epr.Length + 2];
		epr.CopyTo(bufor, 0);
		// A port that is not there is reported, and the upload dialog cancels before it shows.
		Projekt.portCOMname = Plik("ttyA");
		Ui.On("MessageBox", DialogResult.OK);
		using (FormDwlnProgress d = new FormDwlnProgress(Projekt, 1, 1, "9600", "8n1", ref bufor, epr.Length))
		{
			Assert.Equal(DialogResult.Cancel, d.DialogResult);
		}
		Assert.Equal(rm.GetString("StringLadowanie") + ": " + rm.GetString("StringInicjowaniePortu") + Plik("ttyA"), Ui.Messages.Last());
		System.Diagnostics.Process socat = System.Diagnostics.Process.Start("socat",
			"pty,rawer,link=" + Plik("ttyA") + " pty,rawer,link=" + Plik("ttyB"));
		Sterownik s = new Sterownik(1, "", Plik("obraz.bin"));
		try
		{
			// Waits up to 50 × 100 ms, that is 5 s, for socat to create the ttyB link.
			for (int i = 0; i < 50 && !File.Exists(Plik("ttyB")); i++)
				System.Threading.Thread.Sleep(100);
			s.StartRtu(Plik("ttyB"));
			Tav_projekt p = Projekt;
			Ui.Reset();
			Ui.On("FormDownloadConfig", DialogResult.None, w =>
			{
				Ui.Get<RadioButton>(w, "radioButtonCom").Checked = true;
				Ui.Get<ComboBox>(w, "comboBoxPort").Text = Plik("ttyA");
				w.BeginInvoke((Action)(() => Ui.Click(w, "buttonLaduj")));
			});
			Ui.On("MessageBox", DialogResult.OK);
			using (FormDownloadConfig d = new FormDownloadConfig(ref p, ref bufor, epr.Length))
			{
				Assert.Equal(DialogResult.OK, d.ShowDialog());
			}
			Assert.Equal(": " + rm.GetString("StringLadowanieOK"), Ui.Messages.Single());
			Assert.Equal(epr, s.Obraz);
			Assert.True(s.SumaZgodna);
			Assert.Equal(Plik("ttyA"), p.portCOMname);
		}
		finally
		{
			s.Stop();
			socat.Kill();
			socat.Dispose();
		}
	}

	[Fact]
	public void About_box_shows_the_program_name_and_version()
	{
		string nazwa = null, wersja = null;
		Ui.On("AboutBoxBrivalin", DialogResult.OK, w =>
		{
			nazwa = Ui.Get<Label>(w, "labelNazwa").Text;
			wersja = Ui.Get<Label>(w, "labelWersja").Text;
		});
		Ui.Click(f, "oProgramieToolStripMenuItem");
		Assert.Equal("Brivalin", nazwa);
		// The expected text is built from Form1's assembly version, so the test holds for any
		// build number.
		Assert.Equal("Wersja " + typeof(Form1).Assembly.GetName().Version, wersja);
	}
}
