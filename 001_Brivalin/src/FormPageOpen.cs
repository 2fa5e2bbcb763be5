/*
 * Lets the user choose a program from the project and then one of its pages, and opens the chosen
 * page through the project on OK. Each program change refills two parallel collections, the page
 * list box and strony, in the same order, so a list row index also indexes strony. The constructor
 * depends on that order: setting the program selection runs the refill handler, and only after
 * that does it search strony for the working page's number.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Brivalin
{
	/// <summary>
	/// Dialog that picks a program and one of its stored pages. On OK it opens the page in the
	/// project itself, so the caller only repaints.
	/// </summary>
	public class FormPageOpen : System.Windows.Forms.Form
	{
		private Tav_projekt projekt;
		private ArrayList strony;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxProgram;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox listBoxStrona;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnuluj;
		private System.ComponentModel.IContainer components = null;

		public FormPageOpen(ref Tav_projekt proj)
		{
			projekt = proj;
			strony = new ArrayList();

			InitializeComponent();

			foreach(Tav_Prog p in projekt.getProgramList())
			{
				comboBoxProgram.Items.Add(p.nazwa);
			}

			// The working page's program and the page itself are preselected; a page not yet
			// stored falls back to the first program.
			Tav_Strona str = projekt.getTmpStrona();
			if(str.nazwaProgramu.Length > 0)
				comboBoxProgram.SelectedItem = str.nazwaProgramu;
			if(comboBoxProgram.SelectedIndex < 0 && comboBoxProgram.Items.Count > 0)
				comboBoxProgram.SelectedIndex = 0;
			for(int i = 0; i < strony.Count; i++)
			{
				// If several pages share this number, the last matching row ends up selected.
				if(((Tav_Strona)strony[i]).nr_str == str.nr_str)
					listBoxStrona.SelectedIndex = i;
			}
		}

		private void comboBoxProgram_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			listBoxStrona.Items.Clear();
			strony.Clear();
			foreach(Tav_Prog p in projekt.getProgramList())
			{
				// Programs are matched by name, and the first program with that name supplies the
				// pages.
				if(p.nazwa == comboBoxProgram.SelectedItem.ToString())
				{
					foreach(Tav_Strona s in p.getListaStron())
					{
						strony.Add(s);
						listBoxStrona.Items.Add(s.getNazwa());
					}
					break;
				}
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Without a chosen page the dialog stays open.
			if(listBoxStrona.SelectedIndex < 0)
				return;
			projekt.otwórzStronę(((Tav_Strona)strony[listBoxStrona.SelectedIndex]).nr_str);
			// Setting DialogResult closes the modal dialog; this button has no DialogResult of its
			// own, so pressing Enter (AcceptButton) also passes through the empty-selection check
			// above.
			DialogResult = DialogResult.OK;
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
			this.comboBoxProgram = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.listBoxStrona = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "Program:";
			// 
			// comboBoxProgram
			// 
			this.comboBoxProgram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxProgram.FormattingEnabled = true;
			this.comboBoxProgram.Location = new System.Drawing.Point(80, 12);
			this.comboBoxProgram.Name = "comboBoxProgram";
			this.comboBoxProgram.Size = new System.Drawing.Size(220, 21);
			this.comboBoxProgram.TabIndex = 1;
			this.comboBoxProgram.SelectedIndexChanged += new System.EventHandler(this.comboBoxProgram_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 42);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "Strona:";
			// 
			// listBoxStrona
			// 
			this.listBoxStrona.FormattingEnabled = true;
			this.listBoxStrona.Location = new System.Drawing.Point(80, 42);
			this.listBoxStrona.Name = "listBoxStrona";
			this.listBoxStrona.Size = new System.Drawing.Size(220, 160);
			this.listBoxStrona.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(144, 212);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnuluj.Location = new System.Drawing.Point(225, 212);
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.Size = new System.Drawing.Size(75, 23);
			this.buttonAnuluj.TabIndex = 5;
			this.buttonAnuluj.Text = "Anuluj";
			this.buttonAnuluj.UseVisualStyleBackColor = true;
			// 
			// FormPageOpen
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAnuluj;
			this.ClientSize = new System.Drawing.Size(312, 247);
			this.Controls.Add(this.buttonAnuluj);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.listBoxStrona);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBoxProgram);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPageOpen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Otwórz stronę";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
