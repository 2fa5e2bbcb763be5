/*
 * A dialog for editing one list element, made of a label and a value, where the label can mix
 * plain text with eight custom glyphs. Each glyph is a 5×7 dot pattern fetched from the project
 * with GetZnak and drawn into a 10×14 bitmap. The bitmap is pasted into the rich text box through
 * the clipboard. On OK the box is walked one position at a time: text is kept as is, and each
 * embedded bitmap is matched back to its glyph and written as "{n}". SetOznaczenie reverses that
 * encoding to load an existing label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Description of FormElementListy.
	/// </summary>
	public class FormElementListy : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox textBoxWartosc;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnuluj;
		private System.Windows.Forms.ContextMenu contextMenu1;
		public System.Windows.Forms.RichTextBox textBoxOznaczenie;

		/// <summary>
		/// Project that supplies the glyph dot patterns for both drawing and recognition.
		/// </summary>
		private Tprojekt projekt;
		/// <summary>
		/// Encoded label produced by buttonOK_Click, where glyphs appear as "{1}" through "{8}".
		/// </summary>
		public string oznaczenie;
		/// <summary>
		/// Stays -1 until OK is pressed, then holds the length of the box's Text.
		/// </summary>
		public int rozmiar;
		

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public FormElementListy(Tprojekt proj)
		{
			InitializeComponent();
			
			projekt = proj;
			oznaczenie ="";
			rozmiar = -1;
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxWartosc = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.textBoxOznaczenie = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "oznaczenie:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(184, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "=";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxWartosc
			// 
			this.textBoxWartosc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.textBoxWartosc.Location = new System.Drawing.Point(208, 16);
			this.textBoxWartosc.Name = "textBoxWartosc";
			this.textBoxWartosc.Size = new System.Drawing.Size(48, 22);
			this.textBoxWartosc.TabIndex = 3;
			this.textBoxWartosc.Text = "";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(184, 56);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnuluj.Location = new System.Drawing.Point(16, 56);
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.TabIndex = 5;
			this.buttonAnuluj.Text = "Anuluj";
			// 
			// contextMenu1
			// 
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// textBoxOznaczenie
			// 
			this.textBoxOznaczenie.ContextMenu = this.contextMenu1;
			this.textBoxOznaczenie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.textBoxOznaczenie.Location = new System.Drawing.Point(80, 16);
			this.textBoxOznaczenie.MaxLength = 16;
			this.textBoxOznaczenie.Multiline = false;
			this.textBoxOznaczenie.Name = "textBoxOznaczenie";
			this.textBoxOznaczenie.Size = new System.Drawing.Size(100, 24);
			this.textBoxOznaczenie.TabIndex = 6;
			this.textBoxOznaczenie.Text = "";
			this.textBoxOznaczenie.WordWrap = false;
			// 
			// FormElementListy
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 94);
			this.Controls.Add(this.textBoxOznaczenie);
			this.Controls.Add(this.buttonAnuluj);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxWartosc);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "FormElementListy";
			this.Text = "Element listy";
			this.ResumeLayout(false);

		}
		#endregion


		

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// The menu is rebuilt on every popup, so clearing it first keeps the eight items from
			// piling up.
			contextMenu1.MenuItems.Clear();
			
			MenuItem znak1 = new MenuItem("Znak 1");
			znak1.Click += new EventHandler(this.menuZnak1_Click);
			contextMenu1.MenuItems.Add(znak1);
			MenuItem znak2 = new MenuItem("Znak 2");
			znak2.Click += new EventHandler(this.menuZnak2_Click);
			contextMenu1.MenuItems.Add(znak2);
			MenuItem znak3 = new MenuItem("Znak 3");
			znak3.Click += new EventHandler(this.menuZnak3_Click);
			contextMenu1.MenuItems.Add(znak3);
			MenuItem znak4 = new MenuItem("Znak 4");
			znak4.Click += new EventHandler(this.menuZnak4_Click);
			contextMenu1.MenuItems.Add(znak4);
			MenuItem znak5 = new MenuItem("Znak 5");
			znak5.Click += new EventHandler(this.menuZnak5_Click);
			contextMenu1.MenuItems.Add(znak5);
			MenuItem znak6 = new MenuItem("Znak 6");
			znak6.Click += new EventHandler(this.menuZnak6_Click);
			contextMenu1.MenuItems.Add(znak6);
			MenuItem znak7 = new MenuItem("Znak 7");
			znak7.Click += new EventHandler(this.menuZnak7_Click);
			contextMenu1.MenuItems.Add(znak7);
			MenuItem znak8 = new MenuItem("Znak 8");
			znak8.Click += new EventHandler(this.menuZnak8_Click);
			contextMenu1.MenuItems.Add(znak8);
		}

		private void menuZnak1_Click(object sender, System.EventArgs e)
		{
			DodajZnak(1);
		}

		private void menuZnak2_Click(object sender, System.EventArgs e)
		{
			DodajZnak(2);
		}

		private void menuZnak3_Click(object sender, System.EventArgs e)
		{
			DodajZnak(3);
		}

		private void menuZnak4_Click(object sender, System.EventArgs e)
		{
			DodajZnak(4);
		}

		private void menuZnak5_Click(object sender, System.EventArgs e)
		{
			DodajZnak(5);
		}

		private void menuZnak6_Click(object sender, System.EventArgs e)
		{
			DodajZnak(6);
		}

		private void menuZnak7_Click(object sender, System.EventArgs e)
		{
			DodajZnak(7);
		}

		private void menuZnak8_Click(object sender, System.EventArgs e)
		{
			DodajZnak(8);
		}

		/// <summary>
		/// Takes a 1-based glyph number, while GetZnak takes a 0-based index. The glyph is inserted
		/// at the caret and the clipboard's previous content is replaced.
		/// </summary>
		private void DodajZnak(int nr_znaku)
		{
			Tznak z = new Tznak();
			
			int start_pos = textBoxOznaczenie.SelectionStart;
			

			byte [] gl = new byte[7];
			projekt.GetZnak(nr_znaku-1,ref gl,0,7);
			
			Bitmap bitmap1 = new Bitmap(10,14 );
			for (int i=0;i<7;i++)
			{
				// Each row byte uses its low five bits, and the mask runs 16, 8, 4, 2, 1 from left
				// to right.
				byte maska = 16;  // pierwsza to najstarszy bit
				for (int j=0;j<5;j++)
				{

					Color col = Color.White;
					if ((gl[i] & maska) != 0)
						col= Color.LimeGreen;
					// Each dot becomes a 2×2 block, so dot (j,i) covers pixels (2j..2j+1,
					// 2i..2i+1), which gives the 10×14 size.
					bitmap1.SetPixel(j*2,i*2,col);
					bitmap1.SetPixel(j*2+1,i*2,col);
					bitmap1.SetPixel(j*2,i*2+1,col);
					bitmap1.SetPixel(j*2+1,i*2+1,col);

					maska /= 2;
				}
			}
			Clipboard.SetDataObject(bitmap1);
			this.textBoxOznaczenie.Paste();
			z.nrz = nr_znaku;
			z.rozmiar = 1;
		}

		/// <summary>
		/// Copying each object to the clipboard is the only way this code reads an embedded bitmap
		/// back. For example, "A" followed by glyph 3 yields "A{3}". An object matching no glyph
		/// adds nothing.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			oznaczenie ="";

			textBoxOznaczenie.SelectAll();
			int ln = this.textBoxOznaczenie.SelectionLength;
			for(int i=0;i<ln;i++)
			{
				textBoxOznaczenie.SelectionStart = i;
				textBoxOznaczenie.SelectionLength = 1;
				// Each position is selected on its own, so SelectionType tells one plain character
				// apart from one embedded object.
				if (textBoxOznaczenie.SelectionType == RichTextBoxSelectionTypes.Text)
				{
					oznaczenie += this.textBoxOznaczenie.SelectedText ;
				}
				if (textBoxOznaczenie.SelectionType == RichTextBoxSelectionTypes.Object)
				{
					this.textBoxOznaczenie.Copy();
					IDataObject ido = Clipboard.GetDataObject();
					if (ido.GetDataPresent(DataFormats.Bitmap) ==  true)
					{
						Bitmap bmp = (Bitmap)ido.GetData(DataFormats.Bitmap);
						int nr = FindBitmap(bmp);
						bmp.Dispose();
						if(nr>0 && nr<9)
						{
							oznaczenie +="{";
							oznaczenie += nr.ToString();
							oznaczenie +="}";
						}
					}
				}
			}

			rozmiar = textBoxOznaczenie.Text.Length;


			// Setting DialogResult closes the modal dialog. The caller reads oznaczenie and
			// rozmiar afterwards.
			this.DialogResult = DialogResult.OK;
		}



		/// <summary>
		/// Returns 1–8 for the first glyph whose pattern matches, or 0 if none does. Only the
		/// top-left pixel of each 2×2 block is sampled.
		/// </summary>
		private int FindBitmap(Bitmap btm)
		{

			// The same ARGB values as LimeGreen are used on purpose, because Color equality also
			// compares named-color state. Unnamed pixels from GetPixel would therefore never equal
			// Color.LimeGreen itself.
			Color green = Color.FromArgb(255,50,205,50);
			for (int nr_znaku = 0 ;nr_znaku < 8 ;nr_znaku ++)
			{
				
				byte [] gl = new byte[7];
				projekt.GetZnak(nr_znaku,ref gl,0,7);

				bool ident = true;

				for (int i=0;i<7;i++)
				{
					byte maska = 16;  // pierwsza to najstarszy bit
					for (int j=0;j<5;j++)
					{
						Color col = btm.GetPixel(j*2,i*2);


						if (((gl[i] & maska) == 0) && (col == green))
							ident = false;
						if (((gl[i] & maska) != 0) && (col != green))
							ident = false;

						maska /= 2;
					}
				}
				if (ident)
					return (nr_znaku+1);
			}	
			return 0;
		}


		/// <summary>
		/// Inverts the encoding of buttonOK_Click. For "AB{2}C", "AB" is inserted at 0, glyph 2 at
		/// 2, and "C" at 3. A "{" not followed by a digit 1–8 and "}" is inserted as a literal
		/// single character.
		/// </summary>
		public void SetOznaczenie(string o)
		{
			string slowo = o;
			string akt;
			int pocz;
			int acstart = 0;
			while ((pocz = slowo.IndexOf("{")) >= 0)
			{
				akt = slowo.Substring(0,pocz);
				slowo = slowo.Remove(0,pocz);

				textBoxOznaczenie.SelectionStart = acstart;
				textBoxOznaczenie.SelectionLength = 0;
				textBoxOznaczenie.SelectedText = akt;
				acstart += akt.Length;


				int res = 0;
				if (slowo.StartsWith("{1}"))
					res = 1;
				if (slowo.StartsWith("{2}"))
					res = 2;
				if (slowo.StartsWith("{3}"))
					res = 3;
				if (slowo.StartsWith("{4}"))
					res = 4;
				if (slowo.StartsWith("{5}"))
					res = 5;
				if (slowo.StartsWith("{6}"))
					res = 6;
				if (slowo.StartsWith("{7}"))
					res = 7;
				if (slowo.StartsWith("{8}"))
					res = 8;
				if (res == 0)
				{
					akt = slowo.Substring(0,1);
					slowo = slowo.Remove(0,1);

					textBoxOznaczenie.SelectionStart = acstart;
					textBoxOznaczenie.SelectionLength = 0;
					textBoxOznaczenie.SelectedText = akt;
					acstart += akt.Length;
					
				}
				else
				{
					textBoxOznaczenie.SelectionStart = acstart;
					textBoxOznaczenie.SelectionLength = 0;
					DodajZnak(res);
					// An embedded glyph takes one position in the box.
					acstart ++;
					slowo = slowo.Remove(0,3);
				}
			}
			// Appends whatever text follows the last "{".
			if (slowo.Length > 0)
			{
				textBoxOznaczenie.SelectionStart = acstart;
				textBoxOznaczenie.SelectionLength = 0;
				textBoxOznaczenie.SelectedText = slowo;
			}
		}


	}
}
