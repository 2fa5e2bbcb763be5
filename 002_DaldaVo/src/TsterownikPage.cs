/*
 * Holds one controller's settings and its list of points, and shows the points as rows in a list
 * view on its own tab page. The punkty list and the list view rows are kept in step, with each
 * row's Tag holding the point ID so that context menu actions can find the matching point. Adding,
 * editing and deleting points go through the Tprojekt set by SetProjekt, which must be called
 * before DodajPunkt, zmienPunkt or czytaj. zapisz and czytaj serialize the settings followed by a
 * point count and the points.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace DaldaVo
{
	public class TsterownikPage
	{
		public System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ContextMenu contextMenuPunkty;
		private Tprojekt projekt;
		private FormDaldaVo form;

		public TsterClass sterownik;
		public System.Collections.ArrayList punkty;
		public int protokol;
		public int szybkosc;
		public bool zdalny;
		public int timeout;
		public int format_znaku;
		public int port;
		public int node;

		/// <summary>
		/// Position of the last right click inside the list view, used by the menu handlers to find
		/// the clicked row.
		/// </summary>
		private int ListX;
		private int ListY;

		//********************************************************************************
		public TsterownikPage(int nr, FormDaldaVo Tform)
		{
			this.punkty = new System.Collections.ArrayList();
			this.sterownik = new TsterClass();
			this.sterownik.nrSterownika= nr;
            sterownik.nazwaSterownika = "Sterownik" + nr.ToString();
			this.form = Tform;
			zdalny = false;
			protokol =0;
			szybkosc=0;
			format_znaku=0;
			timeout = 0;
			port = 0;
			this.node = 1;
			this.contextMenuPunkty = new System.Windows.Forms.ContextMenu();

			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.tabPage2.SuspendLayout();
						 
			// The tab's Tag is STEROWNIK1 offset by the controller number, so controller 2 gets
			// STEROWNIK1 + 2.
			this.tabPage2.Tag= (int)FormDaldaVo.OBJ_IDX.STEROWNIK1+this.sterownik.nrSterownika;
			this.tabPage2.Controls.Add(this.listView1);
			this.tabPage2.Location = new System.Drawing.Point(4, 4);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(493, 423);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = this.sterownik.nazwaSterownika;

			this.listView1.ContextMenu= this.contextMenuPunkty;
			this.listView1.BackColor =System.Drawing.SystemColors.Window;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
										this.columnHeader1,
										this.columnHeader2,
										this.columnHeader3,
										this.columnHeader4});
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(493, 423);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.MouseDown +=new MouseEventHandler(listView1_MouseDown);
			// columnHeader1
			this.columnHeader1.Text = "Nazwa";
			this.columnHeader1.Width = 150;
			// columnHeader3
			this.columnHeader3.Text = "Typ";
			this.columnHeader3.Width = 90;
			// columnHeader2
			this.columnHeader2.Text = "Adres";
			this.columnHeader2.Width = 90;
			// columnHeader4
			this.columnHeader4.Text = "Cykl";
			this.contextMenuPunkty.Popup +=new EventHandler(contextMenuPunkty_Popup);
			
			this.tabPage2.ResumeLayout(false);

	}
		//********************************************************************************
		public bool Wlasciwosci()
		{
			// The dialog starts from the current node and remote flag; name, tab text, node and
			// remote flag change only when the user confirms with OK.
			FormSterProp FSProp = new FormSterProp(node,zdalny);
			FSProp.textBoxNazwa.Text = this.sterownik.nazwaSterownika; 

			if( FSProp.ShowDialog()== DialogResult.OK )
			{
				sterownik.nazwaSterownika = FSProp.textBoxNazwa.Text ;
				tabPage2.Text = sterownik.nazwaSterownika ;
				node = FSProp.node ;
				zdalny = FSProp.checkBoxZdalne.Checked;
				return true;
			}
			else return false;
		}
		/// <summary>
		/// Adds a row with name, address, type text and cycle in the column order of the list view,
		/// tags it with the point ID, appends the point to punkty and marks the project changed.
		/// </summary>
		public bool DodajPunkt(Tpunkt pkt)
		{
			ListViewItem item;
			//tworzenie objektu ListViewItem
			item = new ListViewItem(pkt.Nazwa,0);
			item.SubItems.Add( pkt.adres.ToString());
			item.SubItems.Add( pkt.formaty[pkt.typ]);
			item.SubItems.Add( pkt.cykl.ToString());
			item.Tag = pkt.ID;
			//dodanie punktu do listy
			this.listView1.Items.Add(item);
			this.punkty.Add( pkt );
			this.projekt.ustawtZmieniony();
			return true;
		}
		//*****************************************************************
		private void contextMenuPunkty_Popup(object sender, EventArgs e)
		{
			// The menu is rebuilt on every popup, so clearing it first keeps the two items from
			// piling up.
			contextMenuPunkty.MenuItems.Clear();
			MenuItem item= new MenuItem("Właściwości");
			item.Click +=new EventHandler(menuPktZmien_Click);
			contextMenuPunkty.MenuItems.Add(item);
			item = new MenuItem("Usuń");
			item.Click +=new EventHandler(menuPktUsun_Click);			
			contextMenuPunkty.MenuItems.Add(item);
		}
		//*****************************************************************
		private void listView1_MouseDown(object sender, MouseEventArgs e)
		{
			//jeśli użyto prawego przycisku ustaw położenie punktu
			if( e.Button == MouseButtons.Right)
			{
				ListX = e.X;
				ListY = e.Y;
			}
		}
		//*****************************************************************
		private void menuPktZmien_Click(object sender,EventArgs e)
		{
			ListViewItem item;
			int pktID;
			// The row is looked up from the coordinates saved in listView1_MouseDown; a click
			// outside any row does nothing.
			item = this.listView1.GetItemAt(ListX,ListY);
			if(item == null )return;
			pktID = (int)item.Tag;
			zmienPunkt(pktID);
		}
		//*****************************************************************
		public bool zmienPunkt(int pktID)
		{
			Tpunkt npkt;
			int ID;
			foreach(Tpunkt pkt in punkty )
			{
				//szukamy punkt do zmiany
				if( pkt.ID == pktID ) 
				{
					npkt = pkt ;
					//wywołanie fukcji edycji w objekcie projekt
					if( !projekt.zmienPunkt(ref npkt) )return false;
					//ustawiamy zmianę
					this.projekt.ustawtZmieniony();
					//usuwanie punktu ze listy
					this.punkty.Remove(pkt); 
					//dodanie "noweg "
					this.punkty.Add( npkt );
					// "ręczna" zmiana tekstów listView 
					foreach( ListViewItem item in this.listView1.Items)
					{
						ID = (int)item.Tag;
						if( ID == pktID ) 
						{
							item.Text = npkt.Nazwa;
							item.SubItems[1].Text = npkt.adres.ToString() ;
							item.SubItems[2].Text = npkt.formaty[pkt.typ];
							item.SubItems[3].Text = npkt.cykl.ToString() ;
							return true;
						}
					}
					return false;
				}
			}
			return false;
		}
		//*****************************************************************
		private void menuPktUsun_Click(object sender,EventArgs e)
		{
			ListViewItem item;
			int pktID;
			string str;

			item = this.listView1.GetItemAt(ListX,ListY);
			if(item == null )return;

			// After the user confirms, a point the project reports as in use is kept and an error
			// is shown; otherwise it is removed from both punkty and the list view.
			pktID = (int)item.Tag;
			//wyszukanie punktu
			foreach(Tpunkt pkt in this.punkty )
			{
				//szukamy punkt do usunięcia
				if( pkt.ID == pktID) 
				{
					str = "Usunąć punkt: "+pkt.Nazwa;
					if( MessageBox.Show(str,"Usuwanie punktu sterownika",MessageBoxButtons.YesNo ,MessageBoxIcon.Question  )== DialogResult.Yes)
					{
						//sprawdzamy czy punkt jest używany
						if( this.projekt.PktInUse( pktID ) )
						{
							MessageBox.Show("Punkt jest używanych i nie może być usunięty!","DaldaVo. Usuwanie punktu",MessageBoxButtons.OK ,MessageBoxIcon.Error);
							return ;
						}
						//usuwanie ze listy
						this.punkty.Remove(pkt);
						//usuwanie z informacji dla operatora
						this.listView1.Items.Remove(item);
						this.projekt.ustawtZmieniony();
					}
					// Only the first point with the matching ID is handled, whether or not it was
					// deleted.
					return ;
				}
			}
		}
		//********************************************************************************
		public void zapisz(System.IO.BinaryWriter w ) 
		{
			w.Write( this.sterownik.nazwaSterownika );
			w.Write( this.sterownik.nrSterownika  );
			
			w.Write( this.zdalny );
			w.Write( protokol ); 
			w.Write( this.szybkosc ); 
			w.Write( this.format_znaku ); 
			w.Write( this.timeout ); 
			w.Write( this.port ); 
			w.Write( this.node );
			// The point count precedes the points so that czytaj knows how many to read.
			int n=this.punkty.Count;

            w.Write(n );
			foreach(Tpunkt pkt in this.punkty)
			{
				pkt.zapisz(w);
			}
		}
		//********************************************************************************
		public void czytaj(System.IO.BinaryReader r ) 
		{
			this.sterownik.nazwaSterownika = r.ReadString();
			tabPage2.Text = sterownik.nazwaSterownika;
			this.sterownik.nrSterownika = r.ReadInt32();
			// The Tag is recomputed because the controller number read from the file can differ
			// from the one given to the constructor.
			this.tabPage2.Tag = (int)FormDaldaVo.OBJ_IDX.STEROWNIK1 + this.sterownik.nrSterownika;
			
			this.zdalny = r.ReadBoolean();
			this.protokol= r.ReadInt32();
			this.szybkosc=r.ReadInt32();
			this.format_znaku=r.ReadInt32();
			this.timeout = r.ReadInt32();
			this.port = r.ReadInt32();
			// Only project versions above 10 store node; older files keep the current value, 1
			// after construction.
			if( projekt.nwersja>10 )this.node=r.ReadInt32();
			//wczytywanie punktów
			this.punkty.Clear();
			this.listView1.Items.Clear();
			int n = r.ReadInt32();
			for(int i=0;i<n;i++)
			{
				Tpunkt pkt = new Tpunkt();
				pkt.czytaj(r);
				// Going through DodajPunkt rebuilds each row and also marks the project changed
				// once per loaded point.
				this.DodajPunkt(pkt);
			}

		}
		//*****************************************************************
		public override string ToString()
		{
			// Returns the controller name, which is also the tab text.
			return sterownik.nazwaSterownika;
		}
		//*******************************************************************
		public void SetProjekt(Tprojekt proj )
		{
			projekt= proj;
		}
	}
}
