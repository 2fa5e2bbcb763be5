/*
 * Print-selection dialog whose layout is built in InitializeComponent; OK and Anuluj close it
 * through their DialogResult values, with no handler code, and the caller reads the public list
 * and two check boxes afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Dialog for choosing what to print: the caller fills checkedListBox1 with Titem items for
	/// screens and controllers and reads the checked ones and the two options after OK.
	/// </summary>
	public class FormDruk : System.Windows.Forms.Form
	{
		/// <summary>
		/// CheckOnClick is set, so a single click toggles an item's mark instead of first selecting
		/// it.
		/// </summary>
		public System.Windows.Forms.CheckedListBox checkedListBox1;
		public System.Windows.Forms.CheckBox checkBoxOsobneStrony;
		public System.Windows.Forms.CheckBox checkBoxProjekt;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormDruk()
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
			// Owned components are released only on an explicit Dispose; during finalization only
			// the base cleanup runs.
			if( disposing )
			{
				// InitializeComponent never creates components, so it stays null here and the
				// check skips disposal.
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
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.checkBoxOsobneStrony = new System.Windows.Forms.CheckBox();
			this.checkBoxProjekt = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "drukuj:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.Location = new System.Drawing.Point(80, 16);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(176, 154);
			this.checkedListBox1.TabIndex = 1;
			// 
			// checkBoxOsobneStrony
			// 
			this.checkBoxOsobneStrony.Location = new System.Drawing.Point(80, 184);
			this.checkBoxOsobneStrony.Name = "checkBoxOsobneStrony";
			this.checkBoxOsobneStrony.Size = new System.Drawing.Size(176, 24);
			this.checkBoxOsobneStrony.TabIndex = 2;
			this.checkBoxOsobneStrony.Text = "osobne strony";
			// 
			// checkBoxProjekt
			// 
			this.checkBoxProjekt.Location = new System.Drawing.Point(80, 208);
			this.checkBoxProjekt.Name = "checkBoxProjekt";
			this.checkBoxProjekt.Size = new System.Drawing.Size(176, 24);
			this.checkBoxProjekt.TabIndex = 3;
			this.checkBoxProjekt.Text = "dane projektu";
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(8, 248);
			this.button2.Name = "button2";
			this.button2.TabIndex = 5;
			this.button2.Text = "Anuluj";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(181, 248);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			// 
			// FormDruk
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(272, 286);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkBoxProjekt);
			this.Controls.Add(this.checkBoxOsobneStrony);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDruk";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Drukowanie";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
