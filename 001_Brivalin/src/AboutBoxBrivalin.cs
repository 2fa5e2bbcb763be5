/*
 * Shows a fixed-size dialog whose two labels hold the running assembly's name and version, filled
 * in by the constructor. Its single OK button is both the accept and the cancel button, so Enter
 * and Esc close it alike.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Brivalin
{
	/// <summary>
	/// Shows the program's name and version, both read from its assembly.
	/// </summary>
	public class AboutBoxBrivalin : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelNazwa;
		private System.Windows.Forms.Label labelWersja;
		private System.Windows.Forms.Button buttonOK;
		private System.ComponentModel.IContainer components = null;

		public AboutBoxBrivalin()
		{
			// Must come first: the labels are created here and are null before it.
			InitializeComponent();

			AssemblyName nazwa = Assembly.GetExecutingAssembly().GetName();
			labelNazwa.Text = nazwa.Name;
			labelWersja.Text = "Wersja " + nazwa.Version;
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
			this.labelNazwa = new System.Windows.Forms.Label();
			this.labelWersja = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelNazwa
			// 
			this.labelNazwa.AutoSize = true;
			this.labelNazwa.Location = new System.Drawing.Point(12, 15);
			this.labelNazwa.Name = "labelNazwa";
			this.labelNazwa.TabIndex = 0;
			// 
			// labelWersja
			// 
			this.labelWersja.AutoSize = true;
			this.labelWersja.Location = new System.Drawing.Point(12, 40);
			this.labelWersja.Name = "labelWersja";
			this.labelWersja.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(187, 70);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// AboutBoxBrivalin
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(274, 105);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelWersja);
			this.Controls.Add(this.labelNazwa);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBoxBrivalin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "O programie";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
