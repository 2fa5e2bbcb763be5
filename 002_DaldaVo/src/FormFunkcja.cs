/*
 * A dialog for choosing a function kind and its argument. Index 0 needs no argument. Index 1 takes
 * a picture from comboBoxObr, and higher indexes take a point from comboBoxPkt. The two argument
 * boxes share one location, and updateFunkcja shows at most one of them. The caller fills both
 * lists and sets the function index before calling selectArgument.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVo
{
	/// <summary>
	/// Summary description for FormFunkcja.
	/// </summary>
	public class FormFunkcja : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ComboBox comboBoxFun;
		public System.Windows.Forms.ComboBox comboBoxPkt;
		public System.Windows.Forms.ComboBox comboBoxObr;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormFunkcja()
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
			this.comboBoxFun = new System.Windows.Forms.ComboBox();
			this.comboBoxPkt = new System.Windows.Forms.ComboBox();
			this.comboBoxObr = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboBoxFun
			// 
			this.comboBoxFun.Items.AddRange(new object[] {
															 "nic nie rób",
															 "obraz",
															 "obraz wg punktu",
															 "ustaw punkt = 1",
															 "ustaw punkt = 0",
															 "neguj punkt",
															 "zwiększ punkt o 1",
															 "zmniejsz punkt o 1"});
			this.comboBoxFun.Location = new System.Drawing.Point(120, 24);
			this.comboBoxFun.Name = "comboBoxFun";
			this.comboBoxFun.Size = new System.Drawing.Size(121, 21);
			this.comboBoxFun.TabIndex = 0;
			this.comboBoxFun.SelectedIndexChanged += new System.EventHandler(this.comboBoxFun_SelectedIndexChanged);
			// 
			// comboBoxPkt
			// 
			this.comboBoxPkt.Location = new System.Drawing.Point(120, 72);
			this.comboBoxPkt.Name = "comboBoxPkt";
			this.comboBoxPkt.Size = new System.Drawing.Size(121, 21);
			this.comboBoxPkt.TabIndex = 1;
			// 
			// comboBoxObr
			// 
			this.comboBoxObr.Location = new System.Drawing.Point(120, 72);
			this.comboBoxObr.Name = "comboBoxObr";
			this.comboBoxObr.Size = new System.Drawing.Size(121, 21);
			this.comboBoxObr.Sorted = true;
			this.comboBoxObr.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.TabIndex = 3;
			this.label1.Text = "rodzaj funkcji";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 72);
			this.label2.Name = "label2";
			this.label2.TabIndex = 4;
			this.label2.Text = "argument funkcji";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(8, 120);
			this.button2.Name = "button2";
			this.button2.TabIndex = 18;
			this.button2.Text = "Anuluj";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(168, 120);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 17;
			this.buttonOK.Text = "OK";
			// 
			// FormFunkcja
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(256, 158);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxObr);
			this.Controls.Add(this.comboBoxPkt);
			this.Controls.Add(this.comboBoxFun);
			this.Name = "FormFunkcja";
			this.Text = "Funkcja";
			this.ResumeLayout(false);

		}
		#endregion

		private void comboBoxFun_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			updateFunkcja();
		}

		/// <summary>
		/// Called by the selection handler, and public so a caller can sync the visible box after
		/// setting SelectedIndex in code.
		/// </summary>
		public void updateFunkcja()
		{
			int idx = comboBoxFun.SelectedIndex;
			if (idx < 1)
			{
				comboBoxObr.Visible = false;
				comboBoxPkt.Visible = false;
			}
			else
			{
				if (idx ==1)
				{
					comboBoxObr.Visible = true;
					comboBoxPkt.Visible = false;
				}
				else
				{
					comboBoxObr.Visible = false;
					comboBoxPkt.Visible = true;
				}
			}
		}

		/// <summary>
		/// Selects the first list entry whose number equals arg. If nothing matches, or the index
		/// is below 1, the selection is left unchanged.
		/// </summary>
		public void selectArgument(int arg)
		{
			int idx = comboBoxFun.SelectedIndex;
			if (idx < 1)
			{
				return;
			}
			else
			{
				if (idx ==1) // obraz
				{
					// The foreach casts every item, so an item of any other type throws
					// InvalidCastException.
					foreach (TobrazPage t in comboBoxObr.Items)
					{
					if ( t.DajNrObrazu() == arg )
					{
						comboBoxObr.SelectedItem = t;
						return;
					}
					}
				}
				else //obraz wg punktu
				{
					foreach (Tpunkt p in comboBoxPkt.Items)
					{
						if ( p.ID == arg )
						{
							comboBoxPkt.SelectedItem = p;
							return;
						}
					}
				}
			}

			
		}
	}
}
