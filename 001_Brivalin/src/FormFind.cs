/*
 * Search dialog whose combo box lists the names from the project's GetAdresy list, then those from
 * getAdresySys, and starts with the previous search text. On Find, the text and the checkbox state
 * are copied into public fields, which the caller reads after an OK result.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;


namespace Brivalin
{
	public class FormFind : System.Windows.Forms.Form
	{
		private Tav_projekt projekt;
		/// <summary>
		/// Only buttonFind_Click sets these, so after Cancel both keep their earlier values.
		/// </summary>
		public string  find_text;
		public bool     adnotacje;

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonFind;
		private System.Windows.Forms.CheckBox checkBoxAdnotes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxWhat;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormFind(Tav_projekt projekt2, string last_text)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			projekt = projekt2;
			ArrayList adresy = projekt.GetAdresy();
			foreach(Tav_AdresClass ta in adresy)
			{
				comboBoxWhat.Items.Add(ta.nazwa);
			}
			adresy = projekt.getAdresySys();
			foreach(Tav_AdresClass ta in adresy)
			{
				comboBoxWhat.Items.Add(ta.nazwa);
			}
			comboBoxWhat.Text = last_text;
		}

		private void buttonFind_Click(object sender, System.EventArgs e)
		{
			// The combo text is taken as typed, so it need not match a listed name.
			find_text = comboBoxWhat.Text;
			adnotacje = checkBoxAdnotes.Checked;
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFind));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonFind = new System.Windows.Forms.Button();
			this.checkBoxAdnotes = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxWhat = new System.Windows.Forms.ComboBox();

			this.SuspendLayout();

			this.buttonCancel.AccessibleDescription = null;
			this.buttonCancel.AccessibleName = null;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackgroundImage = null;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Font = null;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;

			this.buttonFind.AccessibleDescription = null;
			this.buttonFind.AccessibleName = null;
			resources.ApplyResources(this.buttonFind, "buttonFind");
			this.buttonFind.BackgroundImage = null;
			this.buttonFind.DialogResult = DialogResult.OK;
			this.buttonFind.Font = null;
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.UseVisualStyleBackColor = true;
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);

			this.checkBoxAdnotes.AccessibleDescription = null;
			this.checkBoxAdnotes.AccessibleName = null;
			resources.ApplyResources(this.checkBoxAdnotes, "checkBoxAdnotes");
			this.checkBoxAdnotes.BackgroundImage = null;
			this.checkBoxAdnotes.Font = null;
			this.checkBoxAdnotes.Name = "checkBoxAdnotes";
			this.checkBoxAdnotes.UseVisualStyleBackColor = true;

			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";

			this.comboBoxWhat.AccessibleDescription = null;
			this.comboBoxWhat.AccessibleName = null;
			resources.ApplyResources(this.comboBoxWhat, "comboBoxWhat");
			this.comboBoxWhat.BackgroundImage = null;
			this.comboBoxWhat.Font = null;
			this.comboBoxWhat.FormattingEnabled = true;
			this.comboBoxWhat.Name = "comboBoxWhat";

			this.AcceptButton = this.buttonFind;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.buttonCancel;
			this.ControlBox = false;
			this.Controls.Add(this.comboBoxWhat);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkBoxAdnotes);
			this.Controls.Add(this.buttonFind);
			this.Controls.Add(this.buttonCancel);
			this.Font = null;
			this.Icon = null;
			this.Name = "FormFind";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
