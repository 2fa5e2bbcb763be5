/*
 * Shows an input dialog for a custom module name and ID, which the caller reads from the two
 * public text boxes after ShowDialog returns OK. The dialog itself does no checking of what is
 * typed. OK and Cancel close it through their DialogResult values, and Enter and Escape map to
 * them through AcceptButton and CancelButton.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Brivalin
{
	/// <summary>
	/// Summary description for FormNowyModul.
	/// </summary>
	public class FormNowyModul : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonAnuluj;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// These are public so that FormModuly can read them directly; the ID text is parsed there,
		/// not here.
		/// </summary>
		public System.Windows.Forms.TextBox textBoxNazwa;
		public System.Windows.Forms.TextBox textBoxID;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormNowyModul()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNowyModul));
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxNazwa = new System.Windows.Forms.TextBox();
			this.textBoxID = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// buttonAnuluj
			// 
			this.buttonAnuluj.AccessibleDescription = null;
			this.buttonAnuluj.AccessibleName = null;
			resources.ApplyResources(this.buttonAnuluj, "buttonAnuluj");
			this.buttonAnuluj.BackgroundImage = null;
			this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnuluj.Font = null;
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = null;
			this.buttonOK.AccessibleName = null;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BackgroundImage = null;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = null;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// textBoxNazwa
			// 
			this.textBoxNazwa.AccessibleDescription = null;
			this.textBoxNazwa.AccessibleName = null;
			resources.ApplyResources(this.textBoxNazwa, "textBoxNazwa");
			this.textBoxNazwa.BackgroundImage = null;
			this.textBoxNazwa.Font = null;
			this.textBoxNazwa.Name = "textBoxNazwa";
			// 
			// textBoxID
			// 
			this.textBoxID.AccessibleDescription = null;
			this.textBoxID.AccessibleName = null;
			resources.ApplyResources(this.textBoxID, "textBoxID");
			this.textBoxID.BackgroundImage = null;
			this.textBoxID.Font = null;
			this.textBoxID.Name = "textBoxID";
			// 
			// FormNowyModul
			// 
			this.AcceptButton = this.buttonOK;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.buttonAnuluj;

			this.Controls.Add(this.textBoxID);
			this.Controls.Add(this.textBoxNazwa);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonAnuluj);
			this.Font = null;
			this.Icon = null;
			this.Name = "FormNowyModul";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
