using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Brivalin
{
	/// <summary>
	/// Edits an annotation text. The title given is the caption; the caller reads the text back
	/// with getAdnotacja after OK.
	/// </summary>
	public class FormAdnotacje : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxAdnotacja;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnuluj;
		private System.ComponentModel.IContainer components = null;

		public FormAdnotacje(string tytul, string tekst)
		{
			InitializeComponent();

			Text = tytul;
			textBoxAdnotacja.Text = tekst;
		}

		/// <summary>
		/// The lines are joined with "\r\n", the separator annotations are split on when drawn.
		/// </summary>
		public string getAdnotacja()
		{
			return string.Join("\r\n", textBoxAdnotacja.Lines);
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
			this.textBoxAdnotacja = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxAdnotacja
			// 
			this.textBoxAdnotacja.AcceptsReturn = true;
			this.textBoxAdnotacja.Location = new System.Drawing.Point(12, 12);
			this.textBoxAdnotacja.Multiline = true;
			this.textBoxAdnotacja.Name = "textBoxAdnotacja";
			this.textBoxAdnotacja.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxAdnotacja.Size = new System.Drawing.Size(360, 150);
			this.textBoxAdnotacja.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(216, 172);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnuluj.Location = new System.Drawing.Point(297, 172);
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.Size = new System.Drawing.Size(75, 23);
			this.buttonAnuluj.TabIndex = 2;
			this.buttonAnuluj.Text = "Anuluj";
			this.buttonAnuluj.UseVisualStyleBackColor = true;
			// 
			// FormAdnotacje
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAnuluj;
			this.ClientSize = new System.Drawing.Size(384, 207);
			this.Controls.Add(this.buttonAnuluj);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxAdnotacja);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAdnotacje";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Adnotacja";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
