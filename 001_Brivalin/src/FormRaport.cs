/*
 * Fills a fixed, read-only window once, in the constructor, from an entry list and two counts
 * given by the caller; nothing changes it afterwards. OK serves as both the accept and cancel
 * button, so Enter and Escape both close the window with an OK result.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Brivalin
{
	/// <summary>
	/// Shows the compiler's report, one line per entry, with the error and note counts below it.
	/// </summary>
	public class FormRaport : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBoxRaport;
		private System.Windows.Forms.Label labelBledy;
		private System.Windows.Forms.Label labelUwagi;
		private System.Windows.Forms.Button buttonOK;
		private System.ComponentModel.IContainer components = null;

		public FormRaport(ArrayList raport, int bledy, int uwagi)
		{
			InitializeComponent();

			foreach(object linia in raport)
			{
				// Entries are added as objects, so each row shows whatever ToString returns for
				// that entry.
				listBoxRaport.Items.Add(linia);
			}
			labelBledy.Text = Teksty.StringIloscBlendow + " " + bledy;
			labelUwagi.Text = Teksty.StringIloscUwag + " " + uwagi;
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
			this.listBoxRaport = new System.Windows.Forms.ListBox();
			this.labelBledy = new System.Windows.Forms.Label();
			this.labelUwagi = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBoxRaport
			// 
			this.listBoxRaport.FormattingEnabled = true;
			this.listBoxRaport.HorizontalScrollbar = true;
			this.listBoxRaport.Location = new System.Drawing.Point(12, 12);
			this.listBoxRaport.Name = "listBoxRaport";
			this.listBoxRaport.Size = new System.Drawing.Size(560, 303);
			this.listBoxRaport.TabIndex = 0;
			// 
			// labelBledy
			// 
			this.labelBledy.AutoSize = true;
			this.labelBledy.Location = new System.Drawing.Point(12, 327);
			this.labelBledy.Name = "labelBledy";
			this.labelBledy.TabIndex = 1;
			// 
			// labelUwagi
			// 
			this.labelUwagi.AutoSize = true;
			this.labelUwagi.Location = new System.Drawing.Point(200, 327);
			this.labelUwagi.Name = "labelUwagi";
			this.labelUwagi.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(497, 322);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// FormRaport
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(584, 357);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelUwagi);
			this.Controls.Add(this.labelBledy);
			this.Controls.Add(this.listBoxRaport);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRaport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Raport kompilacji";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
