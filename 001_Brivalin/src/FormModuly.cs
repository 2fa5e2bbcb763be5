/*
 * Lets the user edit an ordered list of module objects that the caller supplies as an ArrayList.
 * The form works on that same list instance, so every add and delete changes the caller's list at
 * once, whether the dialog later closes with OK or Cancel; GetModuly simply hands the list back.
 * The list box and the ArrayList are kept in step, with the same items in the same order. Each
 * module's pozycja is kept equal to its index, and poz holds the next free index.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Brivalin
{
	/// <summary>
	/// Summary description for FormModuly.
	/// </summary>
	public class FormModuly : System.Windows.Forms.Form
	{

		/// <summary>
		/// The caller's list, stored by reference; index i here and in listBoxModuly always refers
		/// to the same module.
		/// </summary>
		private System.Collections.ArrayList moduly1;
		/// <summary>
		/// The next pozycja to hand out; it equals moduly1.Count after the constructor and after
		/// every add or delete.
		/// </summary>
		private int poz;

		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAnuluj;
		private System.Windows.Forms.ListBox listBoxModuly;
		private System.Windows.Forms.Button buttonWeA;
		private System.Windows.Forms.Button buttonWeB;
		private System.Windows.Forms.Button buttonWyB;
		private System.Windows.Forms.Button buttonWyA;
		private System.Windows.Forms.Button buttonInny;
		private System.Windows.Forms.Button buttonDel;

		private System.Windows.Forms.Button buttonXPAR;
		private System.Windows.Forms.Button buttonYREL;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormModuly(System.Collections.ArrayList moduly)
		{
			InitializeComponent();

			moduly1 = moduly;
			poz = 0;

			// Renumbers from zero, overwriting any incoming pozycja: three modules get 0, 1 and 2,
			// and poz ends at 3.
			foreach(ModulClass mod1 in moduly1)
			{
				mod1.pozycja = poz;
				poz++;

				listBoxModuly.Items.Add(mod1 );
			}
		}
		public ArrayList GetModuly()
		{
			return moduly1;
		}
		/// <summary>
		/// Uses a fixed designation and id; the other preset buttons follow the same pattern with
		/// their own values.
		/// </summary>
		private void buttonWeA_Click(object sender, System.EventArgs e)
		{
			ModulClass mod1 = new ModulClass();
			mod1.oznaczenie = "X-Analog";
			mod1.id = 2;
			mod1.pozycja = poz;

			poz++;
			listBoxModuly.Items.Add(mod1);
			moduly1.Add(mod1);
		}

		private void buttonWeB_Click(object sender, System.EventArgs e)
		{
			ModulClass mod1 = new ModulClass();
			mod1.oznaczenie = "X-Bin";
			mod1.id = 3;
			mod1.pozycja = poz;
			poz++;

			listBoxModuly.Items.Add(mod1);
			moduly1.Add(mod1);
		}

		private void buttonWyB_Click(object sender, System.EventArgs e)
		{
			ModulClass mod1 = new ModulClass();
			mod1.oznaczenie = "Y-Bin";
			mod1.id = 4;
			mod1.pozycja = poz;
			poz++;

			listBoxModuly.Items.Add(mod1);
			moduly1.Add(mod1);
		}

		private void buttonWyA_Click(object sender, System.EventArgs e)
		{
			ModulClass mod1 = new ModulClass();
			mod1.oznaczenie = "Y-Analog";
			mod1.id = 5;
			mod1.pozycja = poz;
			poz++;
			listBoxModuly.Items.Add(mod1);
			moduly1.Add(mod1);
		}

		private void buttonInny_Click(object sender, System.EventArgs e)
		{
			using FormNowyModul formNowyMod = new FormNowyModul();
			if(formNowyMod.ShowDialog() == DialogResult.OK)
			{
				ModulClass mod1 = new ModulClass();
				mod1.oznaczenie = formNowyMod.textBoxNazwa.Text;
				// Empty, non-numeric or out-of-range ID text makes Convert.ToInt32 throw, and the
				// module is stored with id 0.
				try
				{
					mod1.id = Convert.ToInt32(formNowyMod.textBoxID.Text);
				}
				catch
				{
					mod1.id = 0;
				}
				mod1.pozycja = poz;
				poz++;
				listBoxModuly.Items.Add(mod1);
				moduly1.Add(mod1);
			}
		}

		private void buttonDel_Click(object sender, System.EventArgs e)
		{
			ModulClass mod1 = (ModulClass)listBoxModuly.SelectedItem;
			// With nothing selected, SelectedItem is null and nothing is removed.
			if(mod1 == null)
			{
				return;
			}
			// Removing by index from both collections relies on them being in the same order.
			int i = listBoxModuly.SelectedIndex;
			listBoxModuly.Items.RemoveAt(i);
			moduly1.RemoveAt(i);
			// Renumbers the remaining modules: deleting index 1 of 0, 1, 2 leaves 0, 1, and poz
			// ends at 2, so the next add gets 2.
			poz = 0;
			for(;poz < moduly1.Count; poz ++)
			{
				ModulClass mod = (ModulClass)moduly1[poz];
				mod.pozycja = poz;
			}
			listBoxModuly.Items.Clear();
			foreach(ModulClass mod in moduly1)
			{
				listBoxModuly.Items.Add(mod);
			}
		}

		private void buttonXPAR_Click(object sender, System.EventArgs e)
		{
			ModulClass mod1 = new ModulClass();
			mod1.oznaczenie = "X-Par";
			mod1.id = 7;
			mod1.pozycja = poz;

			poz++;
			listBoxModuly.Items.Add(mod1);
			moduly1.Add(mod1);
		}

		private void buttonYREL_Click(object sender, System.EventArgs e)
		{
			ModulClass mod1 = new ModulClass();
			mod1.oznaczenie = "Y-Rel";
			mod1.id = 6;
			mod1.pozycja = poz;
			poz++;
			listBoxModuly.Items.Add(mod1);
			moduly1.Add(mod1);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormModuly));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAnuluj = new System.Windows.Forms.Button();
			this.listBoxModuly = new System.Windows.Forms.ListBox();
			this.buttonWeA = new System.Windows.Forms.Button();
			this.buttonWeB = new System.Windows.Forms.Button();
			this.buttonWyB = new System.Windows.Forms.Button();
			this.buttonWyA = new System.Windows.Forms.Button();
			this.buttonInny = new System.Windows.Forms.Button();
			this.buttonDel = new System.Windows.Forms.Button();
			
			this.buttonXPAR = new System.Windows.Forms.Button();
			this.buttonYREL = new System.Windows.Forms.Button();
			this.SuspendLayout();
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
			// listBoxModuly
			// 
			this.listBoxModuly.AccessibleDescription = null;
			this.listBoxModuly.AccessibleName = null;
			resources.ApplyResources(this.listBoxModuly, "listBoxModuly");
			this.listBoxModuly.BackgroundImage = null;
			this.listBoxModuly.Font = null;
			this.listBoxModuly.FormattingEnabled = true;
			this.listBoxModuly.Name = "listBoxModuly";
			// 
			// buttonWeA
			// 
			this.buttonWeA.AccessibleDescription = null;
			this.buttonWeA.AccessibleName = null;
			resources.ApplyResources(this.buttonWeA, "buttonWeA");
			this.buttonWeA.BackgroundImage = null;

			this.buttonWeA.Font = null;
			this.buttonWeA.Name = "buttonWeA";
			this.buttonWeA.UseVisualStyleBackColor = true;
			this.buttonWeA.Click += new System.EventHandler(this.buttonWeA_Click);
			// 
			// buttonWeB
			// 
			this.buttonWeB.AccessibleDescription = null;
			this.buttonWeB.AccessibleName = null;
			resources.ApplyResources(this.buttonWeB, "buttonWeB");
			this.buttonWeB.BackgroundImage = null;

			this.buttonWeB.Font = null;
			this.buttonWeB.Name = "buttonWeB";
			this.buttonWeB.UseVisualStyleBackColor = true;
			this.buttonWeB.Click += new System.EventHandler(this.buttonWeB_Click);
			// 
			// buttonWyB
			// 
			this.buttonWyB.AccessibleDescription = null;
			this.buttonWyB.AccessibleName = null;
			resources.ApplyResources(this.buttonWyB, "buttonWyB");
			this.buttonWyB.BackgroundImage = null;

			this.buttonWyB.Font = null;
			this.buttonWyB.Name = "buttonWyB";
			this.buttonWyB.UseVisualStyleBackColor = true;
			this.buttonWyB.Click += new System.EventHandler(this.buttonWyB_Click);
			// 
			// buttonWyA
			// 
			this.buttonWyA.AccessibleDescription = null;
			this.buttonWyA.AccessibleName = null;
			resources.ApplyResources(this.buttonWyA, "buttonWyA");
			this.buttonWyA.BackgroundImage = null;

			this.buttonWyA.Font = null;
			this.buttonWyA.Name = "buttonWyA";
			this.buttonWyA.UseVisualStyleBackColor = true;
			this.buttonWyA.Click += new System.EventHandler(this.buttonWyA_Click);
			// 
			// buttonInny
			// 
			this.buttonInny.AccessibleDescription = null;
			this.buttonInny.AccessibleName = null;
			resources.ApplyResources(this.buttonInny, "buttonInny");
			this.buttonInny.BackgroundImage = null;

			this.buttonInny.Font = null;
			this.buttonInny.Name = "buttonInny";
			this.buttonInny.UseVisualStyleBackColor = true;
			this.buttonInny.Click += new System.EventHandler(this.buttonInny_Click);
			// 
			// buttonDel
			// 
			this.buttonDel.AccessibleDescription = null;
			this.buttonDel.AccessibleName = null;
			resources.ApplyResources(this.buttonDel, "buttonDel");
			this.buttonDel.BackgroundImage = null;

			this.buttonDel.Font = null;
			this.buttonDel.Name = "buttonDel";
			this.buttonDel.UseVisualStyleBackColor = true;
			this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
			// 
			// buttonXPAR
			// 
			this.buttonXPAR.AccessibleDescription = null;
			this.buttonXPAR.AccessibleName = null;
			resources.ApplyResources(this.buttonXPAR, "buttonXPAR");
			this.buttonXPAR.BackgroundImage = null;

			this.buttonXPAR.Font = null;
			this.buttonXPAR.Name = "buttonXPAR";
			this.buttonXPAR.UseVisualStyleBackColor = true;
			this.buttonXPAR.Click += new System.EventHandler(this.buttonXPAR_Click);
			// 
			// buttonYREL
			// 
			this.buttonYREL.AccessibleDescription = null;
			this.buttonYREL.AccessibleName = null;
			resources.ApplyResources(this.buttonYREL, "buttonYREL");
			this.buttonYREL.BackgroundImage = null;

			this.buttonYREL.Font = null;
			this.buttonYREL.Name = "buttonYREL";
			this.buttonYREL.UseVisualStyleBackColor = true;
			this.buttonYREL.Click += new System.EventHandler(this.buttonYREL_Click);
			// 
			// FormModuly
			// 
			this.AcceptButton = this.buttonOK;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.buttonAnuluj;

			this.Controls.Add(this.buttonYREL);
			this.Controls.Add(this.buttonXPAR);
			this.Controls.Add(this.buttonDel);
			this.Controls.Add(this.buttonInny);
			this.Controls.Add(this.buttonWyA);
			this.Controls.Add(this.buttonWyB);
			this.Controls.Add(this.buttonWeB);
			this.Controls.Add(this.buttonWeA);
			this.Controls.Add(this.listBoxModuly);
			this.Controls.Add(this.buttonAnuluj);
			this.Controls.Add(this.buttonOK);
			this.Font = null;
			this.Icon = null;
			this.Name = "FormModuly";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
