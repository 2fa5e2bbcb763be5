/*
 * Asks for the program and page name under which the project's temporary page is saved. The
 * constructor fills both fields from the project. The OK handler checks the choice against the
 * project's programs, may ask before overwriting an existing page, and closes the dialog with OK
 * only when the selected program exists. The caller then reads the outcome with getStrona.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;

namespace Brivalin
{
	public class FormPageSave : System.Windows.Forms.Form
	{
		private Tav_projekt projekt;
		private string progn;
		private string strn;
		/// <summary>
		/// True when the page is new in the chosen program, false after the user agreed to
		/// overwrite; every OK click starts it at true.
		/// </summary>
		private bool new_str;

		private System.Windows.Forms.TextBox textBoxStrona;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxProgram;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnuluj;
		private System.ComponentModel.IContainer components = null;

		public FormPageSave(ref Tav_projekt proj)
		{
			projekt = proj;
			new_str = false;
			progn = "";
			strn = "";

			InitializeComponent();
			Tav_Prog pr;
			Tav_Strona str;

			//wypełnienie listy programów
			foreach(Tav_Prog p in projekt.getProgramList())
			{
				comboBoxProgram.Items.Add(p.nazwa);
			}

			str = projekt.getTmpStrona();
			textBoxStrona.Text = str.getNazwa();
			// Prefers the program the temporary page already names. Otherwise the first project
			// program is selected, and with no programs nothing is.
			if(str.nazwaProgramu.Length >0)
				comboBoxProgram.SelectedItem = str.nazwaProgramu;
			else
			{
				if(projekt.getProgramList().Count > 0)
				{
					pr = (Tav_Prog)projekt.getProgramList()[0];
					comboBoxProgram.SelectedItem = pr.nazwa;
				}
			}

		}
		
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			ResourceManager exmsg = new ResourceManager("Brivalin.Teksty",typeof(Form1).Assembly);

			// poszukiwanie programu
			bool prog = false;
			new_str = true;
			foreach(Tav_Prog p in projekt.getProgramList())
			{
				if(p.nazwa == (string)comboBoxProgram.SelectedItem)
				{
					prog = true;
					foreach(Tav_Strona s in p.getListaStron())
					{
						if(s.getNazwa() == textBoxStrona.Text)
						{
							// Answering No returns without setting a DialogResult, so the dialog
							// stays open for a different name.
							if( MessageBox.Show(
								exmsg.GetString("StringNadpisacStrone"),
								exmsg.GetString("StringStronaJest"),
								MessageBoxButtons.YesNo, 
								MessageBoxIcon.Question) == DialogResult.Yes)
								new_str = false;
							else
								return;
							// Leaves only the page loop; the remaining programs are still scanned.
							break;
						}
					}
				}
			}
			// Reached with prog false when no program is selected or the selected name matches no
			// program in the project.
			if(!prog)
			{
				MessageBox.Show(
					exmsg.GetString("StringWybierzProgram"),
					exmsg.GetString("StringBrakProgramu"),
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
			else
			{
				progn = comboBoxProgram.Text;
				strn = textBoxStrona.Text;
				// Setting DialogResult closes the modal dialog. Cancel closes through the button's
				// own DialogResult and leaves progn and strn empty.
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Meant to be read after ShowDialog returned OK; before that the names are empty strings.
		/// </summary>
		public bool getStrona( ref string Prog, ref string str)
		{
			Prog = progn;
			str = strn;
			return new_str;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPageSave));
			this.textBoxStrona = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxProgram = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxStrona
			// 
			this.textBoxStrona.AccessibleDescription = null;
			this.textBoxStrona.AccessibleName = null;
			resources.ApplyResources(this.textBoxStrona, "textBoxStrona");
			this.textBoxStrona.BackgroundImage = null;
			this.textBoxStrona.Font = null;
			this.textBoxStrona.Name = "textBoxStrona";
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// comboBoxProgram
			// 
			this.comboBoxProgram.AccessibleDescription = null;
			this.comboBoxProgram.AccessibleName = null;
			resources.ApplyResources(this.comboBoxProgram, "comboBoxProgram");
			this.comboBoxProgram.BackgroundImage = null;
			this.comboBoxProgram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxProgram.Font = null;
			this.comboBoxProgram.FormattingEnabled = true;
			this.comboBoxProgram.Name = "comboBoxProgram";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = null;
			this.buttonOK.AccessibleName = null;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BackgroundImage = null;
			this.buttonOK.Font = null;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.AccessibleDescription = null;
			this.buttonAnuluj.AccessibleName = null;
			resources.ApplyResources(this.buttonAnuluj, "buttonAnuluj");
			this.buttonAnuluj.BackgroundImage = null;
			this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnuluj.Font = null;
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.UseVisualStyleBackColor = true;
			// 
			// FormPageSave
			// 
			this.AcceptButton = this.buttonOK;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.buttonAnuluj;
			this.Controls.Add(this.buttonAnuluj);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBoxProgram);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxStrona);
			this.Font = null;
			this.Name = "FormPageSave";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
