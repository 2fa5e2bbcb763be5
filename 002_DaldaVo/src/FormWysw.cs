/*
 * Dialog that binds a display field to one project point, a format and a data-entry flag. The
 * caller sets the project with SetProjekt, fills comboBoxPkt and shows the form modally. OK closes
 * the dialog only when a point is selected, and it then records that point's text in the project.
 * Cancel closes it at once through CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Dialog for a display field: the point it shows, its format and whether data may be entered
	/// through it. The caller fills comboBoxPkt with Tpunkt items and reads the controls back
	/// after OK.
	/// </summary>
	public class FormWysw : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ComboBox comboBoxPkt;
		/// <summary>
		/// The item index is the WYSW_FORMAT value, so the items follow that enum's order.
		/// </summary>
		public System.Windows.Forms.ComboBox comboBoxFormat;
		public System.Windows.Forms.CheckBox checkBoxED;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Set by SetProjekt. The OK handler writes to it once a point is chosen, so it must be set
		/// before the dialog is shown.
		/// </summary>
		private Tprojekt projekt;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormWysw()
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
			this.comboBoxPkt = new System.Windows.Forms.ComboBox();
			this.comboBoxFormat = new System.Windows.Forms.ComboBox();
			this.checkBoxED = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "punkt:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxPkt
			// 
			this.comboBoxPkt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPkt.Location = new System.Drawing.Point(72, 16);
			this.comboBoxPkt.Name = "comboBoxPkt";
			this.comboBoxPkt.Size = new System.Drawing.Size(160, 21);
			this.comboBoxPkt.Sorted = true;
			this.comboBoxPkt.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 21);
			this.label2.TabIndex = 2;
			this.label2.Text = "format:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxFormat
			// 
			this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFormat.Items.AddRange(new object[] {
															 "X",
															 "X.X",
															 "X.XX",
															 "XX",
															 "XX.X",
															 "XX.XX",
															 "XXX",
															 "XXX.X",
															 "XXX.XX",
															 "XXXX",
															 "XXXX.X",
															 "XXXXX",
															 "0X",
															 "000X"});
			this.comboBoxFormat.Location = new System.Drawing.Point(72, 48);
			this.comboBoxFormat.MaxDropDownItems = 14;
			this.comboBoxFormat.Name = "comboBoxFormat";
			this.comboBoxFormat.Size = new System.Drawing.Size(160, 21);
			this.comboBoxFormat.TabIndex = 3;
			// 
			// checkBoxED
			// 
			this.checkBoxED.Location = new System.Drawing.Point(72, 80);
			this.checkBoxED.Name = "checkBoxED";
			this.checkBoxED.Size = new System.Drawing.Size(160, 24);
			this.checkBoxED.TabIndex = 4;
			this.checkBoxED.Text = "edycja danych";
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
			this.buttonOK.Location = new System.Drawing.Point(157, 120);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// FormWysw
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(248, 158);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkBoxED);
			this.Controls.Add(this.comboBoxFormat);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBoxPkt);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormWysw";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Wyświetlacz";
			this.ResumeLayout(false);

		}
		#endregion

		public void SetProjekt(Tprojekt proj)
		{
			projekt = proj;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Tpunkt pkt;

			// The combo is a DropDownList, so SelectedItem is null only when nothing has been
			// picked. In that case the message is shown and the dialog stays open, because
			// buttonOK carries no DialogResult of its own.
			pkt = (Tpunkt)comboBoxPkt.SelectedItem;
			if (pkt == null)
			{
				MessageBox.Show("Nie przywiązano punktu do wyświetlacza", "Nie można dodać wyświetlacza");
				return;
			}
			projekt.ostatnioWybranyPkt = comboBoxPkt.Text;
			// Assigning DialogResult ends ShowDialog with OK. The caller reads the controls back
			// only after this.
			this.DialogResult = DialogResult.OK;
		}
	}
}
