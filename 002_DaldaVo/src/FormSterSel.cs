using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Dialog for choosing one controller. The caller fills listBoxSter with TsterClass items and
	/// reads its selection after OK.
	/// </summary>
	public class FormSterSel : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListBox listBoxSter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormSterSel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.listBoxSter = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "sterownik:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// listBoxSter
			// 
			this.listBoxSter.Location = new System.Drawing.Point(88, 16);
			this.listBoxSter.Name = "listBoxSter";
			this.listBoxSter.Size = new System.Drawing.Size(160, 108);
			this.listBoxSter.TabIndex = 1;
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(8, 144);
			this.button2.Name = "button2";
			this.button2.TabIndex = 3;
			this.button2.Text = "Anuluj";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(173, 144);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			// 
			// FormSterSel
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(264, 182);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.listBoxSter);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSterSel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Wybór sterownika";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
