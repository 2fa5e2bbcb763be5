using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Brivalin
{
	/// <summary>
	/// Lists the library blocks in library order, the one with the given nf preselected. The caller
	/// reads the choice with GetIdx after OK.
	/// </summary>
	public class FormWybierzBlok : System.Windows.Forms.Form
	{
		private ArrayList biblioteka;

		private System.Windows.Forms.ListBox listBoxBloki;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnuluj;
		private System.ComponentModel.IContainer components = null;

		public FormWybierzBlok(ArrayList bibl, int nf)
		{
			biblioteka = bibl;

			InitializeComponent();

			// The list rows follow the library order, so a row index is also the library index.
			// A block's comment is shown after its name when it has one.
			foreach(Tav_BlokDef b in biblioteka)
			{
				if(b.adnotacja != null && b.adnotacja.Length > 0)
					listBoxBloki.Items.Add(b.nazwa + " - " + b.adnotacja);
				else
					listBoxBloki.Items.Add(b.nazwa);
				if(b.nf == nf)
					listBoxBloki.SelectedIndex = listBoxBloki.Items.Count - 1;
			}
		}

		private void listBoxBloki_DoubleClick(object sender, System.EventArgs e)
		{
			if(listBoxBloki.SelectedIndex >= 0)
				DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Returns 4000 plus the nf of the chosen block, the same offset as the tree tags, or -1
		/// when no block is chosen.
		/// </summary>
		public int GetIdx()
		{
			if(listBoxBloki.SelectedIndex < 0)
				return -1;
			return 4000 + ((Tav_BlokDef)biblioteka[listBoxBloki.SelectedIndex]).nf;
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
			this.listBoxBloki = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBoxBloki
			// 
			this.listBoxBloki.FormattingEnabled = true;
			this.listBoxBloki.HorizontalScrollbar = true;
			this.listBoxBloki.Location = new System.Drawing.Point(12, 12);
			this.listBoxBloki.Name = "listBoxBloki";
			this.listBoxBloki.Size = new System.Drawing.Size(300, 225);
			this.listBoxBloki.TabIndex = 0;
			this.listBoxBloki.DoubleClick += new System.EventHandler(this.listBoxBloki_DoubleClick);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(156, 247);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnuluj.Location = new System.Drawing.Point(237, 247);
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.Size = new System.Drawing.Size(75, 23);
			this.buttonAnuluj.TabIndex = 2;
			this.buttonAnuluj.Text = "Anuluj";
			this.buttonAnuluj.UseVisualStyleBackColor = true;
			// 
			// FormWybierzBlok
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAnuluj;
			this.ClientSize = new System.Drawing.Size(324, 282);
			this.Controls.Add(this.buttonAnuluj);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.listBoxBloki);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormWybierzBlok";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Wybierz blok";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
