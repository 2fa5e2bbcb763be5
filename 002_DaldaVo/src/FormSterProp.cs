/*
 * Shows a controller dialog whose node value lives in a private NumericUpDown and is exposed only
 * through the public node field. The constructor seeds the spin box, the checkbox and node from
 * its arguments. OK's Click handler copies the spin box into node. Cancel and Esc skip that
 * handler, so node keeps the value passed in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Dialog for a controller's name, node number and remote flag. The caller sets textBoxNazwa
	/// and reads textBoxNazwa, node and checkBoxZdalne after OK.
	/// </summary>
	public class FormSterProp : System.Windows.Forms.Form
	{
		/// <summary>
		/// The constructor leaves the name empty, so the caller must set it before showing the
		/// dialog.
		/// </summary>
		public System.Windows.Forms.TextBox textBoxNazwa;
		public System.Windows.Forms.CheckBox checkBoxZdalne;
		/// <summary>
		/// The spin box is private, so callers read the node through the node field.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownNode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Node number of the controller, set from the dialog on OK.
		/// </summary>
		public int node;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormSterProp(int node, bool zdalny)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.node = node;
			// InitializeComponent has already limited the spin box to 0–255, so a node of 300
			// makes this assignment throw ArgumentOutOfRangeException.
			numericUpDownNode.Value = node;
			checkBoxZdalne.Checked = zdalny;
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
			this.textBoxNazwa = new System.Windows.Forms.TextBox();
			this.checkBoxZdalne = new System.Windows.Forms.CheckBox();
			this.numericUpDownNode = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNode)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "nazwa:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxNazwa
			// 
			this.textBoxNazwa.Location = new System.Drawing.Point(72, 16);
			this.textBoxNazwa.Name = "textBoxNazwa";
			this.textBoxNazwa.Size = new System.Drawing.Size(160, 20);
			this.textBoxNazwa.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 21);
			this.label2.TabIndex = 2;
			this.label2.Text = "węzeł:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDownNode
			// 
			this.numericUpDownNode.Location = new System.Drawing.Point(72, 48);
			this.numericUpDownNode.Maximum = new decimal(255);
			this.numericUpDownNode.Minimum = new decimal(0);
			this.numericUpDownNode.Name = "numericUpDownNode";
			this.numericUpDownNode.Size = new System.Drawing.Size(64, 20);
			this.numericUpDownNode.TabIndex = 3;
			// 
			// checkBoxZdalne
			// 
			this.checkBoxZdalne.Location = new System.Drawing.Point(72, 80);
			this.checkBoxZdalne.Name = "checkBoxZdalne";
			this.checkBoxZdalne.Size = new System.Drawing.Size(160, 24);
			this.checkBoxZdalne.TabIndex = 4;
			this.checkBoxZdalne.Text = "sterownik zdalny";
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(8, 120);
			this.button2.Name = "button2";
			this.button2.TabIndex = 6;
			this.button2.Text = "Anuluj";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(157, 120);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// FormSterProp
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(248, 158);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkBoxZdalne);
			this.Controls.Add(this.numericUpDownNode);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxNazwa);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSterProp";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Właściwości sterownika";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNode)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Enter also runs this handler, because AcceptButton performs a click on OK.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The compiler stores the node in one byte, hence the 0 to 255 range.
			node = (int)numericUpDownNode.Value;
		}
	}
}
