using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Brivalin
{
	/// <summary>
	/// Has no buttons and no control box, so the user cannot close it. The code that shows it must
	/// close it.
	/// </summary>
	public class FormKompilacjaWtoku : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components = null;

		public FormKompilacjaWtoku()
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
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 83, 47 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 75, 13 );
			this.label1.TabIndex = 0;
			this.label1.Text = "Wait please ...";
			// 
			// FormKompilacjaWtoku
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 271, 117 );
			this.ControlBox = false;
			this.Controls.Add( this.label1 );
			this.Name = "FormKompilacjaWtoku";
			this.Text = "Compilation in progress ...";
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion
	}
}
