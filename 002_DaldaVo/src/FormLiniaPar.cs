using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Dialog for a screen line's visibility: always shown, or shown by a point. The caller fills
	/// comboBoxPkt with Tpunkt items, sets the controls, calls EnableState and reads them back
	/// after OK.
	/// </summary>
	public class FormLiniaPar : System.Windows.Forms.Form
	{
		public System.Windows.Forms.CheckBox checkBoxShowAlways;
		public System.Windows.Forms.ComboBox comboBoxPkt;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormLiniaPar()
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
			this.checkBoxShowAlways = new System.Windows.Forms.CheckBox();
			this.comboBoxPkt = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkBoxShowAlways
			// 
			this.checkBoxShowAlways.Location = new System.Drawing.Point(72, 16);
			this.checkBoxShowAlways.Name = "checkBoxShowAlways";
			this.checkBoxShowAlways.Size = new System.Drawing.Size(160, 24);
			this.checkBoxShowAlways.TabIndex = 0;
			this.checkBoxShowAlways.Text = "pokazuj zawsze";
			this.checkBoxShowAlways.CheckedChanged += new System.EventHandler(this.checkBoxShowAlways_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 21);
			this.label1.TabIndex = 1;
			this.label1.Text = "punkt:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxPkt
			// 
			this.comboBoxPkt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPkt.Location = new System.Drawing.Point(72, 48);
			this.comboBoxPkt.Name = "comboBoxPkt";
			this.comboBoxPkt.Size = new System.Drawing.Size(160, 21);
			this.comboBoxPkt.Sorted = true;
			this.comboBoxPkt.TabIndex = 2;
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(8, 88);
			this.button2.Name = "button2";
			this.button2.TabIndex = 4;
			this.button2.Text = "Anuluj";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(157, 88);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			// 
			// FormLiniaPar
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(248, 126);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxPkt);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkBoxShowAlways);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLiniaPar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Parametry linii";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The point decides the line's visibility only when the line is not always shown, so the
		/// point choice is enabled only then.
		/// </summary>
		public void EnableState()
		{
			comboBoxPkt.Enabled = !checkBoxShowAlways.Checked;
			label1.Enabled = !checkBoxShowAlways.Checked;
		}

		private void checkBoxShowAlways_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableState();
		}
	}
}
