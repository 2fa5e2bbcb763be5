namespace DaldaVo {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Resources;
    using System.Windows.Forms;

    public class FormDaldaVo : Form {
        public enum OBJ_IDX {
            PROJEKT = 2000,
            OBRAZY = 2001,
            STEROWNIKI = 2002,
            ZNAKI = 2003,
            RAPORT = 2004,
            KLAWISZE = 2005,

            OBRAZ1 = 0,
            OBRAZ_END = 999,

            STEROWNIK1 = 1000,
            STEROWNIK_END = 1999,
        }

        #region Fields
        // custom
		private Tprojekt _projekt;
		private int  TreeX, TreeY;

		// autogen
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemPliki;
		private System.Windows.Forms.MenuItem menuItemNowy;
		private System.Windows.Forms.MenuItem menuItemEdycja;
		private System.Windows.Forms.MenuItem menuItemPomoc;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButtonNew;
		private System.Windows.Forms.ToolBarButton toolBarButtonOpen;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButtonSave;
		private System.Windows.Forms.MenuItem menuItemZapiszProj;
		private System.Windows.Forms.MenuItem menuProjektWlasciwosci;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemDodaj;
		private System.Windows.Forms.MenuItem menuItem1DodajObraz;
		private System.Windows.Forms.MenuItem menuItemDodajSterownik;
		private System.Windows.Forms.MenuItem menuItemDodajPunkt;
		private System.Windows.Forms.MenuItem menuItemDodajObiekt;
		private System.Windows.Forms.MenuItem menuItemDodajDrzwi;
		private System.Windows.Forms.MenuItem menuItemDodajWysw;
		private System.Windows.Forms.MenuItem menuItemDodajLista;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem menuItemWidok;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.MenuItem menuItemWytnij;
		private System.Windows.Forms.MenuItem menuItemKopiuj;
		private System.Windows.Forms.MenuItem menuItemWklej;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem menu1DodajObraz;
		private System.Windows.Forms.MenuItem menu1DodajSterownik;
		private System.Windows.Forms.MenuItem menu1DodajPunkt;
		private System.Windows.Forms.MenuItem menu1DodajObiekt;
		private System.Windows.Forms.MenuItem menu1DodajMenu;
		private System.Windows.Forms.MenuItem menu1DodajWysw;
		private System.Windows.Forms.MenuItem menu1DodajLista;
		private System.Windows.Forms.MenuItem menu1ProjRX910;
		private System.Windows.Forms.MenuItem menu1ProjS20;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButtonCut;
		private System.Windows.Forms.ToolBarButton toolBarButtonCopy;
		private System.Windows.Forms.ToolBarButton toolBarButtonPaste;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButtonComp;
		private System.Windows.Forms.ToolBarButton toolBarButtonDwnl;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItemKompilacja;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItemLaduj;
		private System.Windows.Forms.MenuItem menuItemUstawienia;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem33;
		private System.Windows.Forms.MenuItem menuItem36;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ContextMenu contextMenuTree;
		private System.Windows.Forms.TabPage tabPageTemp;
		private System.Windows.Forms.ToolBarButton toolBarButtonMenu;
		private System.Windows.Forms.ToolBarButton toolBarButtonWysw;
		private System.Windows.Forms.ToolBarButton toolBarButtonLista;
		private System.Windows.Forms.MenuItem menuItem38;
		private System.Windows.Forms.MenuItem menuItemSzukaj;
		private System.Windows.Forms.MenuItem menuItem42;
		private System.Windows.Forms.ListView listView2;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.Label labelNazwaObrazu;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.MenuItem menuRX910;
		private System.Windows.Forms.MenuItem menuS20;
		private System.Windows.Forms.MenuItem menuOtworzProj;
		private System.Windows.Forms.MenuItem menuZapiszProjAs;
		private System.Windows.Forms.MenuItem menuImportZmiennych;
		private System.Windows.Forms.MenuItem menuFromAutograf;
		private System.Windows.Forms.MenuItem menuDrukuj;
		private System.Windows.Forms.MenuItem menuStrony;
		private System.Windows.Forms.MenuItem menuKoniec;
		private System.Windows.Forms.MenuItem menuItemKasuj;
		private System.Windows.Forms.MenuItem menuItemZmien;
		private System.Windows.Forms.MenuItem menuItemCofnij;
		private System.Windows.Forms.MenuItem menuItemPrzywroc;
		private System.Windows.Forms.Label labelNrObrazu;
		private System.Windows.Forms.CheckBox checkBoxStrzalki;
		private System.Windows.Forms.CheckBox checkBoxStartowy;
		private System.Windows.Forms.Label labeltytul;
		private System.Windows.Forms.Button buttonEsc;
		private System.Windows.Forms.Button buttonF4;
		private System.Windows.Forms.Button buttonF3;
		private System.Windows.Forms.Button buttonF2;
		private System.Windows.Forms.Button buttonF1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.RichTextBox labelRaport;
		private System.Windows.Forms.MenuItem menu1ItemS22;
		private System.Windows.Forms.MenuItem menuS22;
		private System.Windows.Forms.OpenFileDialog openFileDialog2;
		private System.Windows.Forms.MenuItem menuItemZnak;
		private System.Windows.Forms.MenuItem menuItemZnak1;
		private System.Windows.Forms.MenuItem menuItemZnak2;
		private System.Windows.Forms.MenuItem menuItemZnak3;
		private System.Windows.Forms.MenuItem menuItemZnak4;
		private System.Windows.Forms.MenuItem menuItemZnak5;
		private System.Windows.Forms.MenuItem menuItemZnak6;
		private System.Windows.Forms.MenuItem menuItemZnak7;
		private System.Windows.Forms.MenuItem menuItemZnak8;
		private System.Windows.Forms.ToolBarButton toolBarButtonZnaki;
		private System.Windows.Forms.ContextMenu contextMenuZnaki;
		private System.Windows.Forms.MenuItem menuItemZ1;
		private System.Windows.Forms.MenuItem menuItemZ2;
		private System.Windows.Forms.MenuItem menuItemZ3;
		private System.Windows.Forms.MenuItem menuItemZ4;
		private System.Windows.Forms.MenuItem menuItemZ5;
		private System.Windows.Forms.MenuItem menuItemZ6;
		private System.Windows.Forms.MenuItem menuItemZ7;
		private System.Windows.Forms.MenuItem menuItemZ8;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemZ21;
		private System.Windows.Forms.MenuItem menuItemZ22;
		private System.Windows.Forms.MenuItem menuItemZ23;
		private System.Windows.Forms.MenuItem menuItemZ24;
		private System.Windows.Forms.MenuItem menuItemZ25;
		private System.Windows.Forms.MenuItem menuItemZ26;
		private System.Windows.Forms.MenuItem menuItemZ27;
		private System.Windows.Forms.MenuItem menuItemZ28;

		private bool projektInLoad = false;
		private ObrazCtrl.ObrazControl1 obrazControl11;
		private ObrazCtrl.ObrazControl1 obrazControl12;
		private ObrazCtrl.ObrazControl1 obrazControl13;
		private ObrazCtrl.ObrazControl1 obrazControl14;
		private ObrazCtrl.ObrazControl1 obrazControl15;
		private ObrazCtrl.ObrazControl1 obrazControl16;
		private ObrazCtrl.ObrazControl1 obrazControl17;
		private ObrazCtrl.ObrazControl1 obrazControl18;
		private StatusBarPanel statusBarPanel1;


        #endregion

        #region Constructors

        public FormDaldaVo() {
			_projekt = new Tprojekt();
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            InicProjectTree();
            UpdateTabControl();
            this.inicZnaki();
            updateKlawiszePage();
        }

        #endregion

        #region Properties
        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormDaldaVo));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemPliki = new System.Windows.Forms.MenuItem();
            this.menuItemNowy = new System.Windows.Forms.MenuItem();
            this.menuRX910 = new System.Windows.Forms.MenuItem();
            this.menuS20 = new System.Windows.Forms.MenuItem();
            this.menuS22 = new System.Windows.Forms.MenuItem();
            this.menuOtworzProj = new System.Windows.Forms.MenuItem();
            this.menuItemZapiszProj = new System.Windows.Forms.MenuItem();
            this.menuZapiszProjAs = new System.Windows.Forms.MenuItem();
            this.menuProjektWlasciwosci = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuImportZmiennych = new System.Windows.Forms.MenuItem();
            this.menuFromAutograf = new System.Windows.Forms.MenuItem();
            this.menuItem33 = new System.Windows.Forms.MenuItem();
            this.menuDrukuj = new System.Windows.Forms.MenuItem();
            this.menuStrony = new System.Windows.Forms.MenuItem();
            this.menuItem36 = new System.Windows.Forms.MenuItem();
            this.menuKoniec = new System.Windows.Forms.MenuItem();
            this.menuItemEdycja = new System.Windows.Forms.MenuItem();
            this.menuItemWytnij = new System.Windows.Forms.MenuItem();
            this.menuItemKopiuj = new System.Windows.Forms.MenuItem();
            this.menuItemWklej = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItemDodaj = new System.Windows.Forms.MenuItem();
            this.menuItem1DodajObraz = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuItemDodajSterownik = new System.Windows.Forms.MenuItem();
            this.menuItemDodajPunkt = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItemDodajObiekt = new System.Windows.Forms.MenuItem();
            this.menuItemDodajDrzwi = new System.Windows.Forms.MenuItem();
            this.menuItemDodajWysw = new System.Windows.Forms.MenuItem();
            this.menuItemDodajLista = new System.Windows.Forms.MenuItem();
            this.menuItemZnak = new System.Windows.Forms.MenuItem();
            this.menuItemZnak1 = new System.Windows.Forms.MenuItem();
            this.menuItemZnak2 = new System.Windows.Forms.MenuItem();
            this.menuItemZnak3 = new System.Windows.Forms.MenuItem();
            this.menuItemZnak4 = new System.Windows.Forms.MenuItem();
            this.menuItemZnak5 = new System.Windows.Forms.MenuItem();
            this.menuItemZnak6 = new System.Windows.Forms.MenuItem();
            this.menuItemZnak7 = new System.Windows.Forms.MenuItem();
            this.menuItemZnak8 = new System.Windows.Forms.MenuItem();
            this.menuItemKasuj = new System.Windows.Forms.MenuItem();
            this.menuItem22 = new System.Windows.Forms.MenuItem();
            this.menuItemZmien = new System.Windows.Forms.MenuItem();
            this.menuItem38 = new System.Windows.Forms.MenuItem();
            this.menuItemSzukaj = new System.Windows.Forms.MenuItem();
            this.menuItem42 = new System.Windows.Forms.MenuItem();
            this.menuItemCofnij = new System.Windows.Forms.MenuItem();
            this.menuItemPrzywroc = new System.Windows.Forms.MenuItem();
            this.menuItemWidok = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItemKompilacja = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuItemLaduj = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItemUstawienia = new System.Windows.Forms.MenuItem();
            this.menuItemPomoc = new System.Windows.Forms.MenuItem();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButtonNew = new System.Windows.Forms.ToolBarButton();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem28 = new System.Windows.Forms.MenuItem();
            this.menu1ProjRX910 = new System.Windows.Forms.MenuItem();
            this.menu1ProjS20 = new System.Windows.Forms.MenuItem();
            this.menu1ItemS22 = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.menu1DodajObraz = new System.Windows.Forms.MenuItem();
            this.menu1DodajSterownik = new System.Windows.Forms.MenuItem();
            this.menu1DodajPunkt = new System.Windows.Forms.MenuItem();
            this.menu1DodajObiekt = new System.Windows.Forms.MenuItem();
            this.menu1DodajMenu = new System.Windows.Forms.MenuItem();
            this.menu1DodajWysw = new System.Windows.Forms.MenuItem();
            this.menu1DodajLista = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemZ21 = new System.Windows.Forms.MenuItem();
            this.menuItemZ22 = new System.Windows.Forms.MenuItem();
            this.menuItemZ23 = new System.Windows.Forms.MenuItem();
            this.menuItemZ24 = new System.Windows.Forms.MenuItem();
            this.menuItemZ25 = new System.Windows.Forms.MenuItem();
            this.menuItemZ26 = new System.Windows.Forms.MenuItem();
            this.menuItemZ27 = new System.Windows.Forms.MenuItem();
            this.menuItemZ28 = new System.Windows.Forms.MenuItem();
            this.toolBarButtonOpen = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSave = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCut = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCopy = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPaste = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonComp = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonDwnl = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonMenu = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonWysw = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonLista = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonZnaki = new System.Windows.Forms.ToolBarButton();
            this.contextMenuZnaki = new System.Windows.Forms.ContextMenu();
            this.menuItemZ1 = new System.Windows.Forms.MenuItem();
            this.menuItemZ2 = new System.Windows.Forms.MenuItem();
            this.menuItemZ3 = new System.Windows.Forms.MenuItem();
            this.menuItemZ4 = new System.Windows.Forms.MenuItem();
            this.menuItemZ5 = new System.Windows.Forms.MenuItem();
            this.menuItemZ6 = new System.Windows.Forms.MenuItem();
            this.menuItemZ7 = new System.Windows.Forms.MenuItem();
            this.menuItemZ8 = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuTree = new System.Windows.Forms.ContextMenu();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.obrazControl18 = new ObrazCtrl.ObrazControl1();
            this.obrazControl17 = new ObrazCtrl.ObrazControl1();
            this.obrazControl16 = new ObrazCtrl.ObrazControl1();
            this.obrazControl15 = new ObrazCtrl.ObrazControl1();
            this.obrazControl14 = new ObrazCtrl.ObrazControl1();
            this.obrazControl13 = new ObrazCtrl.ObrazControl1();
            this.obrazControl12 = new ObrazCtrl.ObrazControl1();
            this.obrazControl11 = new ObrazCtrl.ObrazControl1();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.labelRaport = new System.Windows.Forms.RichTextBox();
            this.tabPageTemp = new System.Windows.Forms.TabPage();
            this.labelNrObrazu = new System.Windows.Forms.Label();
            this.checkBoxStrzalki = new System.Windows.Forms.CheckBox();
            this.labelNazwaObrazu = new System.Windows.Forms.Label();
            this.checkBoxStartowy = new System.Windows.Forms.CheckBox();
            this.labeltytul = new System.Windows.Forms.Label();
            this.buttonEsc = new System.Windows.Forms.Button();
            this.buttonF4 = new System.Windows.Forms.Button();
            this.buttonF3 = new System.Windows.Forms.Button();
            this.buttonF2 = new System.Windows.Forms.Button();
            this.buttonF1 = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPageTemp.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPliki,
            this.menuItemEdycja,
            this.menuItemWidok,
            this.menuItem10,
            this.menuItemPomoc});
            // 
            // menuItemPliki
            // 
            this.menuItemPliki.Index = 0;
            this.menuItemPliki.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemNowy,
            this.menuOtworzProj,
            this.menuItemZapiszProj,
            this.menuZapiszProjAs,
            this.menuProjektWlasciwosci,
            this.menuItem2,
            this.menuImportZmiennych,
            this.menuFromAutograf,
            this.menuItem33,
            this.menuDrukuj,
            this.menuStrony,
            this.menuItem36,
            this.menuKoniec});
            this.menuItemPliki.Text = "Pliki";
            // 
            // menuItemNowy
            // 
            this.menuItemNowy.Index = 0;
            this.menuItemNowy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuRX910,
            this.menuS20,
            this.menuS22});
            this.menuItemNowy.Text = "Nowy projekt";
            // 
            // menuRX910
            // 
            this.menuRX910.Index = 0;
            this.menuRX910.Text = "4-linie";
            this.menuRX910.Click += new System.EventHandler(this.menu1ProjRX910_Click);
            // 
            // menuS20
            // 
            this.menuS20.Index = 1;
            this.menuS20.Text = "4-linie + (F1-F4)";
            this.menuS20.Click += new System.EventHandler(this.menu1ProjS20_Click);
            // 
            // menuS22
            // 
            this.menuS22.Index = 2;
            this.menuS22.Text = "2-linie";
            this.menuS22.Click += new System.EventHandler(this.menu1ItemS22_Click);
            // 
            // menuOtworzProj
            // 
            this.menuOtworzProj.Index = 1;
            this.menuOtworzProj.Text = "Otwórz projekt";
            this.menuOtworzProj.Click += new System.EventHandler(this.menuOtworzProj_Click);
            // 
            // menuItemZapiszProj
            // 
            this.menuItemZapiszProj.Index = 2;
            this.menuItemZapiszProj.Text = "Zapisz projekt";
            this.menuItemZapiszProj.Click += new System.EventHandler(this.menuItemZapiszProj_Click);
            // 
            // menuZapiszProjAs
            // 
            this.menuZapiszProjAs.Index = 3;
            this.menuZapiszProjAs.Text = "Zapisz projekt jako ..";
            this.menuZapiszProjAs.Click += new System.EventHandler(this.menuZapiszProjAs_Click);
            // 
            // menuProjektWlasciwosci
            // 
            this.menuProjektWlasciwosci.Index = 4;
            this.menuProjektWlasciwosci.Text = "Właściwości";
            this.menuProjektWlasciwosci.Click += new System.EventHandler(this.menuProjektWlasciwosci_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 5;
            this.menuItem2.Text = "-";
            // 
            // menuImportZmiennych
            // 
            this.menuImportZmiennych.Index = 6;
            this.menuImportZmiennych.Text = "Import zmiennych";
            this.menuImportZmiennych.Click += new System.EventHandler(this.menuImportZmiennych_Click);
            // 
            // menuFromAutograf
            // 
            this.menuFromAutograf.Index = 7;
            this.menuFromAutograf.Text = "Parametry importu ...";
            this.menuFromAutograf.Click += new System.EventHandler(this.menuFormatImportu_Click);
            // 
            // menuItem33
            // 
            this.menuItem33.Index = 8;
            this.menuItem33.Text = "-";
            // 
            // menuDrukuj
            // 
            this.menuDrukuj.Index = 9;
            this.menuDrukuj.Text = "Drukuj";
            this.menuDrukuj.Click += new System.EventHandler(this.menuDrukuj_Click);
            // 
            // menuStrony
            // 
            this.menuStrony.Index = 10;
            this.menuStrony.Text = "Ustawienia strony ...";
            // 
            // menuItem36
            // 
            this.menuItem36.Index = 11;
            this.menuItem36.Text = "-";
            // 
            // menuKoniec
            // 
            this.menuKoniec.Index = 12;
            this.menuKoniec.Text = "Koniec";
            this.menuKoniec.Click += new System.EventHandler(this.menuKoniec_Click);
            // 
            // menuItemEdycja
            // 
            this.menuItemEdycja.Index = 1;
            this.menuItemEdycja.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemWytnij,
            this.menuItemKopiuj,
            this.menuItemWklej,
            this.menuItem11,
            this.menuItemDodaj,
            this.menuItemKasuj,
            this.menuItem22,
            this.menuItemZmien,
            this.menuItem38,
            this.menuItemSzukaj,
            this.menuItem42,
            this.menuItemCofnij,
            this.menuItemPrzywroc});
            this.menuItemEdycja.Text = "Edycja";
            this.menuItemEdycja.Popup += new System.EventHandler(this.menuItemEdycja_Popup);
            // 
            // menuItemWytnij
            // 
            this.menuItemWytnij.Index = 0;
            this.menuItemWytnij.Text = "Wytnij";
            this.menuItemWytnij.Click += new System.EventHandler(this.menuItemWytnij_Click);
            // 
            // menuItemKopiuj
            // 
            this.menuItemKopiuj.Index = 1;
            this.menuItemKopiuj.Text = "Kopiuj";
            this.menuItemKopiuj.Click += new System.EventHandler(this.menuItemKopiuj_Click);
            // 
            // menuItemWklej
            // 
            this.menuItemWklej.Index = 2;
            this.menuItemWklej.Text = "Wklej";
            this.menuItemWklej.Click += new System.EventHandler(this.menuItemWklej_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 3;
            this.menuItem11.Text = "-";
            // 
            // menuItemDodaj
            // 
            this.menuItemDodaj.Index = 4;
            this.menuItemDodaj.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1DodajObraz,
            this.menuItem14,
            this.menuItemDodajSterownik,
            this.menuItemDodajPunkt,
            this.menuItem17,
            this.menuItemDodajObiekt});
            this.menuItemDodaj.Text = "Dodaj";
            // 
            // menuItem1DodajObraz
            // 
            this.menuItem1DodajObraz.Index = 0;
            this.menuItem1DodajObraz.Text = "Obraz";
            this.menuItem1DodajObraz.Click += new System.EventHandler(this.menuItem1DodajObraz_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 1;
            this.menuItem14.Text = "-";
            // 
            // menuItemDodajSterownik
            // 
            this.menuItemDodajSterownik.Index = 2;
            this.menuItemDodajSterownik.Text = "Sterownik";
            this.menuItemDodajSterownik.Click += new System.EventHandler(this.menuItemDodajSterownik_Click);
            // 
            // menuItemDodajPunkt
            // 
            this.menuItemDodajPunkt.Index = 3;
            this.menuItemDodajPunkt.Text = "Punkt";
            this.menuItemDodajPunkt.Click += new System.EventHandler(this.menuItemDodajPunkt_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 4;
            this.menuItem17.Text = "-";
            // 
            // menuItemDodajObiekt
            // 
            this.menuItemDodajObiekt.Index = 5;
            this.menuItemDodajObiekt.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDodajDrzwi,
            this.menuItemDodajWysw,
            this.menuItemDodajLista,
            this.menuItemZnak});
            this.menuItemDodajObiekt.Text = "Obiekt";
            // 
            // menuItemDodajDrzwi
            // 
            this.menuItemDodajDrzwi.Index = 0;
            this.menuItemDodajDrzwi.Text = "Akcja";
            this.menuItemDodajDrzwi.Click += new System.EventHandler(this.menuItemDodajDrzwi_Click);
            // 
            // menuItemDodajWysw
            // 
            this.menuItemDodajWysw.Index = 1;
            this.menuItemDodajWysw.Text = "Wyświetlacz";
            this.menuItemDodajWysw.Click += new System.EventHandler(this.menuItemDodajWysw_Click);
            // 
            // menuItemDodajLista
            // 
            this.menuItemDodajLista.Index = 2;
            this.menuItemDodajLista.Text = "Lista";
            this.menuItemDodajLista.Click += new System.EventHandler(this.menuItemDodajLista_Click);
            // 
            // menuItemZnak
            // 
            this.menuItemZnak.Index = 3;
            this.menuItemZnak.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemZnak1,
            this.menuItemZnak2,
            this.menuItemZnak3,
            this.menuItemZnak4,
            this.menuItemZnak5,
            this.menuItemZnak6,
            this.menuItemZnak7,
            this.menuItemZnak8});
            this.menuItemZnak.Text = "Znak spejalny";
            // 
            // menuItemZnak1
            // 
            this.menuItemZnak1.Index = 0;
            this.menuItemZnak1.Text = "1";
            this.menuItemZnak1.Click += new System.EventHandler(this.menuItemZnak1_Click);
            // 
            // menuItemZnak2
            // 
            this.menuItemZnak2.Index = 1;
            this.menuItemZnak2.Text = "2";
            this.menuItemZnak2.Click += new System.EventHandler(this.menuItemZnak2_Click);
            // 
            // menuItemZnak3
            // 
            this.menuItemZnak3.Index = 2;
            this.menuItemZnak3.Text = "3";
            this.menuItemZnak3.Click += new System.EventHandler(this.menuItemZnak3_Click);
            // 
            // menuItemZnak4
            // 
            this.menuItemZnak4.Index = 3;
            this.menuItemZnak4.Text = "4";
            this.menuItemZnak4.Click += new System.EventHandler(this.menuItemZnak4_Click);
            // 
            // menuItemZnak5
            // 
            this.menuItemZnak5.Index = 4;
            this.menuItemZnak5.Text = "5";
            this.menuItemZnak5.Click += new System.EventHandler(this.menuItemZnak5_Click);
            // 
            // menuItemZnak6
            // 
            this.menuItemZnak6.Index = 5;
            this.menuItemZnak6.Text = "6";
            this.menuItemZnak6.Click += new System.EventHandler(this.menuItemZnak6_Click);
            // 
            // menuItemZnak7
            // 
            this.menuItemZnak7.Index = 6;
            this.menuItemZnak7.Text = "7";
            this.menuItemZnak7.Click += new System.EventHandler(this.menuItemZnak7_Click);
            // 
            // menuItemZnak8
            // 
            this.menuItemZnak8.Index = 7;
            this.menuItemZnak8.Text = "8";
            this.menuItemZnak8.Click += new System.EventHandler(this.menuItemZnak8_Click);
            // 
            // menuItemKasuj
            // 
            this.menuItemKasuj.Index = 5;
            this.menuItemKasuj.Text = "Usuń";
            // 
            // menuItem22
            // 
            this.menuItem22.Index = 6;
            this.menuItem22.Text = "-";
            // 
            // menuItemZmien
            // 
            this.menuItemZmien.Index = 7;
            this.menuItemZmien.Text = "Zmień";
            // 
            // menuItem38
            // 
            this.menuItem38.Index = 8;
            this.menuItem38.Text = "-";
            // 
            // menuItemSzukaj
            // 
            this.menuItemSzukaj.Index = 9;
            this.menuItemSzukaj.Text = "Szukaj ...";
            this.menuItemSzukaj.Click += new System.EventHandler(this.menuItemSzukaj_Click);
            // 
            // menuItem42
            // 
            this.menuItem42.Index = 10;
            this.menuItem42.Text = "-";
            // 
            // menuItemCofnij
            // 
            this.menuItemCofnij.Index = 11;
            this.menuItemCofnij.Text = "Cofnij";
            this.menuItemCofnij.Click += new System.EventHandler(this.menuItemCofnij_Click);
            // 
            // menuItemPrzywroc
            // 
            this.menuItemPrzywroc.Index = 12;
            this.menuItemPrzywroc.Text = "Przywróć";
            this.menuItemPrzywroc.Click += new System.EventHandler(this.menuItemPrzywroc_Click);
            // 
            // menuItemWidok
            // 
            this.menuItemWidok.Index = 2;
            this.menuItemWidok.Text = "Widok";
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 3;
            this.menuItem10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemKompilacja,
            this.menuItem15,
            this.menuItemLaduj,
            this.menuItem18,
            this.menuItemUstawienia});
            this.menuItem10.Text = "Narzędzia";
            // 
            // menuItemKompilacja
            // 
            this.menuItemKompilacja.Index = 0;
            this.menuItemKompilacja.Text = "Kompilacja";
            this.menuItemKompilacja.Click += new System.EventHandler(this.menuItemKompilacja_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.Index = 1;
            this.menuItem15.Text = "-";
            // 
            // menuItemLaduj
            // 
            this.menuItemLaduj.Index = 2;
            this.menuItemLaduj.Text = "Ładowanie do terminala";
            // 
            // menuItem18
            // 
            this.menuItem18.Index = 3;
            this.menuItem18.Text = "-";
            // 
            // menuItemUstawienia
            // 
            this.menuItemUstawienia.Index = 4;
            this.menuItemUstawienia.Text = "Ustawienia";
            // 
            // menuItemPomoc
            // 
            this.menuItemPomoc.Index = 4;
            this.menuItemPomoc.Text = "Pomoc";
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonNew,
            this.toolBarButtonOpen,
            this.toolBarButtonSave,
            this.toolBarButton1,
            this.toolBarButtonPrint,
            this.toolBarButton4,
            this.toolBarButtonCut,
            this.toolBarButtonCopy,
            this.toolBarButtonPaste,
            this.toolBarButton2,
            this.toolBarButtonComp,
            this.toolBarButtonDwnl,
            this.toolBarButton3,
            this.toolBarButtonMenu,
            this.toolBarButtonWysw,
            this.toolBarButtonLista,
            this.toolBarButtonZnaki});
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(672, 28);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolBarButtonNew
            // 
            this.toolBarButtonNew.DropDownMenu = this.contextMenu1;
            this.toolBarButtonNew.ImageIndex = 2;
            this.toolBarButtonNew.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButtonNew.Text = "Nowy";
            this.toolBarButtonNew.ToolTipText = "Otwórz istniejący projekt terminala";
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem28,
            this.menuItem27,
            this.menu1DodajObraz,
            this.menu1DodajSterownik,
            this.menu1DodajPunkt,
            this.menu1DodajObiekt});
            // 
            // menuItem28
            // 
            this.menuItem28.Index = 0;
            this.menuItem28.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menu1ProjRX910,
            this.menu1ProjS20,
            this.menu1ItemS22});
            this.menuItem28.Text = "Projekt";
            // 
            // menu1ProjRX910
            // 
            this.menu1ProjRX910.Index = 0;
            this.menu1ProjRX910.Text = "4-linie";
            this.menu1ProjRX910.Click += new System.EventHandler(this.menu1ProjRX910_Click);
            // 
            // menu1ProjS20
            // 
            this.menu1ProjS20.Index = 1;
            this.menu1ProjS20.Text = "4-linie +(F1-F4)";
            this.menu1ProjS20.Click += new System.EventHandler(this.menu1ProjS20_Click);
            // 
            // menu1ItemS22
            // 
            this.menu1ItemS22.Index = 2;
            this.menu1ItemS22.Text = "2-linie";
            this.menu1ItemS22.Click += new System.EventHandler(this.menu1ItemS22_Click);
            // 
            // menuItem27
            // 
            this.menuItem27.Index = 1;
            this.menuItem27.Text = "-";
            // 
            // menu1DodajObraz
            // 
            this.menu1DodajObraz.Index = 2;
            this.menu1DodajObraz.Text = "Obraz";
            this.menu1DodajObraz.Click += new System.EventHandler(this.menuItem1DodajObraz_Click);
            // 
            // menu1DodajSterownik
            // 
            this.menu1DodajSterownik.Index = 3;
            this.menu1DodajSterownik.Text = "Sterownik";
            this.menu1DodajSterownik.Click += new System.EventHandler(this.menuItemDodajSterownik_Click);
            // 
            // menu1DodajPunkt
            // 
            this.menu1DodajPunkt.Index = 4;
            this.menu1DodajPunkt.Text = "Punkt";
            this.menu1DodajPunkt.Click += new System.EventHandler(this.menuItemDodajPunkt_Click);
            // 
            // menu1DodajObiekt
            // 
            this.menu1DodajObiekt.Index = 5;
            this.menu1DodajObiekt.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menu1DodajMenu,
            this.menu1DodajWysw,
            this.menu1DodajLista,
            this.menuItem1});
            this.menu1DodajObiekt.Text = "Obiekt";
            // 
            // menu1DodajMenu
            // 
            this.menu1DodajMenu.Index = 0;
            this.menu1DodajMenu.Text = "Akcja";
            this.menu1DodajMenu.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menu1DodajWysw
            // 
            this.menu1DodajWysw.Index = 1;
            this.menu1DodajWysw.Text = "Wyświetlacz";
            // 
            // menu1DodajLista
            // 
            this.menu1DodajLista.Index = 2;
            this.menu1DodajLista.Text = "Lista";
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 3;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemZ21,
            this.menuItemZ22,
            this.menuItemZ23,
            this.menuItemZ24,
            this.menuItemZ25,
            this.menuItemZ26,
            this.menuItemZ27,
            this.menuItemZ28});
            this.menuItem1.Text = "Znak specjalny";
            // 
            // menuItemZ21
            // 
            this.menuItemZ21.Index = 0;
            this.menuItemZ21.Text = "1";
            this.menuItemZ21.Click += new System.EventHandler(this.menuItemZ21_Click);
            // 
            // menuItemZ22
            // 
            this.menuItemZ22.Index = 1;
            this.menuItemZ22.Text = "2";
            this.menuItemZ22.Click += new System.EventHandler(this.menuItemZ22_Click);
            // 
            // menuItemZ23
            // 
            this.menuItemZ23.Index = 2;
            this.menuItemZ23.Text = "3";
            this.menuItemZ23.Click += new System.EventHandler(this.menuItemZ23_Click);
            // 
            // menuItemZ24
            // 
            this.menuItemZ24.Index = 3;
            this.menuItemZ24.Text = "4";
            this.menuItemZ24.Click += new System.EventHandler(this.menuItemZ24_Click);
            // 
            // menuItemZ25
            // 
            this.menuItemZ25.Index = 4;
            this.menuItemZ25.Text = "5";
            this.menuItemZ25.Click += new System.EventHandler(this.menuItemZ25_Click);
            // 
            // menuItemZ26
            // 
            this.menuItemZ26.Index = 5;
            this.menuItemZ26.Text = "6";
            this.menuItemZ26.Click += new System.EventHandler(this.menuItemZ26_Click);
            // 
            // menuItemZ27
            // 
            this.menuItemZ27.Index = 6;
            this.menuItemZ27.Text = "7";
            this.menuItemZ27.Click += new System.EventHandler(this.menuItemZ27_Click);
            // 
            // menuItemZ28
            // 
            this.menuItemZ28.Index = 7;
            this.menuItemZ28.Text = "8";
            this.menuItemZ28.Click += new System.EventHandler(this.menuItemZ28_Click);
            // 
            // toolBarButtonOpen
            // 
            this.toolBarButtonOpen.ImageIndex = 8;
            this.toolBarButtonOpen.ToolTipText = "Otwórz projekt";
            // 
            // toolBarButtonSave
            // 
            this.toolBarButtonSave.ImageIndex = 3;
            this.toolBarButtonSave.ToolTipText = "Zapisz projekt";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonPrint
            // 
            this.toolBarButtonPrint.ImageIndex = 14;
            this.toolBarButtonPrint.ToolTipText = "Wydrukuj obiekt zakładki";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonCut
            // 
            this.toolBarButtonCut.ImageIndex = 9;
            this.toolBarButtonCut.ToolTipText = "Wytnij zaznaczone obiekty";
            // 
            // toolBarButtonCopy
            // 
            this.toolBarButtonCopy.ImageIndex = 10;
            this.toolBarButtonCopy.ToolTipText = "Kopiuj zaznaczone obiekty";
            // 
            // toolBarButtonPaste
            // 
            this.toolBarButtonPaste.ImageIndex = 11;
            this.toolBarButtonPaste.ToolTipText = "Wklej zawartość schowka w miejscu kursora";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonComp
            // 
            this.toolBarButtonComp.ImageIndex = 12;
            this.toolBarButtonComp.ToolTipText = "Kompiluj projekt";
            // 
            // toolBarButtonDwnl
            // 
            this.toolBarButtonDwnl.Enabled = false;
            this.toolBarButtonDwnl.ImageIndex = 13;
            this.toolBarButtonDwnl.ToolTipText = "Załaduj projekt do terminala";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonMenu
            // 
            this.toolBarButtonMenu.ImageIndex = 15;
            this.toolBarButtonMenu.ToolTipText = "Wstaw obiekt AKCJA";
            // 
            // toolBarButtonWysw
            // 
            this.toolBarButtonWysw.ImageIndex = 16;
            this.toolBarButtonWysw.ToolTipText = "Wstaw wyświetlacz";
            // 
            // toolBarButtonLista
            // 
            this.toolBarButtonLista.ImageIndex = 17;
            this.toolBarButtonLista.ToolTipText = "Wstaw listę";
            // 
            // toolBarButtonZnaki
            // 
            this.toolBarButtonZnaki.DropDownMenu = this.contextMenuZnaki;
            this.toolBarButtonZnaki.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButtonZnaki.Text = "Z";
            this.toolBarButtonZnaki.ToolTipText = "Dodaj znak specjalny";
            // 
            // contextMenuZnaki
            // 
            this.contextMenuZnaki.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemZ1,
            this.menuItemZ2,
            this.menuItemZ3,
            this.menuItemZ4,
            this.menuItemZ5,
            this.menuItemZ6,
            this.menuItemZ7,
            this.menuItemZ8});
            // 
            // menuItemZ1
            // 
            this.menuItemZ1.Index = 0;
            this.menuItemZ1.Text = "1";
            this.menuItemZ1.Click += new System.EventHandler(this.menuItemZ1_Click);
            // 
            // menuItemZ2
            // 
            this.menuItemZ2.Index = 1;
            this.menuItemZ2.Text = "2";
            this.menuItemZ2.Click += new System.EventHandler(this.menuItemZ2_Click);
            // 
            // menuItemZ3
            // 
            this.menuItemZ3.Index = 2;
            this.menuItemZ3.Text = "3";
            this.menuItemZ3.Click += new System.EventHandler(this.menuItemZ3_Click);
            // 
            // menuItemZ4
            // 
            this.menuItemZ4.Index = 3;
            this.menuItemZ4.Text = "4";
            this.menuItemZ4.Click += new System.EventHandler(this.menuItemZ4_Click);
            // 
            // menuItemZ5
            // 
            this.menuItemZ5.Index = 4;
            this.menuItemZ5.Text = "5";
            this.menuItemZ5.Click += new System.EventHandler(this.menuItemZ5_Click);
            // 
            // menuItemZ6
            // 
            this.menuItemZ6.Index = 5;
            this.menuItemZ6.Text = "6";
            this.menuItemZ6.Click += new System.EventHandler(this.menuItemZ6_Click);
            // 
            // menuItemZ7
            // 
            this.menuItemZ7.Index = 6;
            this.menuItemZ7.Text = "7";
            this.menuItemZ7.Click += new System.EventHandler(this.menuItemZ7_Click);
            // 
            // menuItemZ8
            // 
            this.menuItemZ8.Index = 7;
            this.menuItemZ8.Text = "8";
            this.menuItemZ8.Click += new System.EventHandler(this.menuItemZ8_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 480);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1});
            this.statusBar1.Size = new System.Drawing.Size(672, 22);
            this.statusBar1.TabIndex = 1;
            this.statusBar1.Text = "status";
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.Text = "punkty = 2";
            this.statusBarPanel1.ToolTipText = "Zdefiniowane punkty";
            this.statusBarPanel1.Width = 200;
            // 
            // treeView1
            // 
            this.treeView1.ContextMenu = this.contextMenuTree;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView1.FullRowSelect = true;
            this.treeView1.ImageIndex = 4;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.LabelEdit = true;
            this.treeView1.Location = new System.Drawing.Point(0, 28);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(168, 452);
            this.treeView1.TabIndex = 2;
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
            // 
            // contextMenuTree
            // 
            this.contextMenuTree.Popup += new System.EventHandler(this.contextMenuTree_Popup);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(168, 28);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 452);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabControl1.Location = new System.Drawing.Point(171, 28);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(501, 452);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.obrazControl18);
            this.tabPage5.Controls.Add(this.obrazControl17);
            this.tabPage5.Controls.Add(this.obrazControl16);
            this.tabPage5.Controls.Add(this.obrazControl15);
            this.tabPage5.Controls.Add(this.obrazControl14);
            this.tabPage5.Controls.Add(this.obrazControl13);
            this.tabPage5.Controls.Add(this.obrazControl12);
            this.tabPage5.Controls.Add(this.obrazControl11);
            this.tabPage5.Location = new System.Drawing.Point(4, 4);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(493, 423);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Znaki specjalne";
            this.tabPage5.Leave += new System.EventHandler(this.tabPage5_Leave);
            // 
            // obrazControl18
            // 
            this.obrazControl18.Location = new System.Drawing.Point(360, 224);
            this.obrazControl18.Name = "obrazControl18";
            this.obrazControl18.Size = new System.Drawing.Size(96, 160);
            this.obrazControl18.TabIndex = 7;
            // 
            // obrazControl17
            // 
            this.obrazControl17.Location = new System.Drawing.Point(248, 224);
            this.obrazControl17.Name = "obrazControl17";
            this.obrazControl17.Size = new System.Drawing.Size(96, 160);
            this.obrazControl17.TabIndex = 6;
            // 
            // obrazControl16
            // 
            this.obrazControl16.Location = new System.Drawing.Point(136, 224);
            this.obrazControl16.Name = "obrazControl16";
            this.obrazControl16.Size = new System.Drawing.Size(96, 160);
            this.obrazControl16.TabIndex = 5;
            // 
            // obrazControl15
            // 
            this.obrazControl15.Location = new System.Drawing.Point(24, 224);
            this.obrazControl15.Name = "obrazControl15";
            this.obrazControl15.Size = new System.Drawing.Size(96, 160);
            this.obrazControl15.TabIndex = 4;
            // 
            // obrazControl14
            // 
            this.obrazControl14.Location = new System.Drawing.Point(360, 40);
            this.obrazControl14.Name = "obrazControl14";
            this.obrazControl14.Size = new System.Drawing.Size(96, 160);
            this.obrazControl14.TabIndex = 3;
            // 
            // obrazControl13
            // 
            this.obrazControl13.Location = new System.Drawing.Point(248, 40);
            this.obrazControl13.Name = "obrazControl13";
            this.obrazControl13.Size = new System.Drawing.Size(96, 160);
            this.obrazControl13.TabIndex = 2;
            // 
            // obrazControl12
            // 
            this.obrazControl12.Location = new System.Drawing.Point(136, 40);
            this.obrazControl12.Name = "obrazControl12";
            this.obrazControl12.Size = new System.Drawing.Size(96, 160);
            this.obrazControl12.TabIndex = 1;
            // 
            // obrazControl11
            // 
            this.obrazControl11.Location = new System.Drawing.Point(24, 40);
            this.obrazControl11.Name = "obrazControl11";
            this.obrazControl11.Size = new System.Drawing.Size(96, 160);
            this.obrazControl11.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.listView2);
            this.tabPage4.Location = new System.Drawing.Point(4, 4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(493, 423);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Klawisze";
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
            this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView2.Location = new System.Drawing.Point(0, 0);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(493, 423);
            this.listView2.TabIndex = 0;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.DoubleClick += new System.EventHandler(this.listView2_DoubleClick);
            this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Klawisz";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Funkcja";
            this.columnHeader6.Width = 300;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.labelRaport);
            this.tabPage6.Location = new System.Drawing.Point(4, 4);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(493, 423);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Raport";
            // 
            // labelRaport
            // 
            this.labelRaport.DetectUrls = false;
            this.labelRaport.Enabled = false;
            this.labelRaport.Location = new System.Drawing.Point(8, 8);
            this.labelRaport.Name = "labelRaport";
            this.labelRaport.ReadOnly = true;
            this.labelRaport.Size = new System.Drawing.Size(480, 408);
            this.labelRaport.TabIndex = 0;
            this.labelRaport.Text = "raport";
            // 
            // tabPageTemp
            // 
            this.tabPageTemp.Controls.Add(this.labelNrObrazu);
            this.tabPageTemp.Controls.Add(this.checkBoxStrzalki);
            this.tabPageTemp.Controls.Add(this.labelNazwaObrazu);
            this.tabPageTemp.Controls.Add(this.checkBoxStartowy);
            this.tabPageTemp.Controls.Add(this.labeltytul);
            this.tabPageTemp.Controls.Add(this.buttonEsc);
            this.tabPageTemp.Controls.Add(this.buttonF4);
            this.tabPageTemp.Controls.Add(this.buttonF3);
            this.tabPageTemp.Controls.Add(this.buttonF2);
            this.tabPageTemp.Controls.Add(this.buttonF1);
            this.tabPageTemp.Location = new System.Drawing.Point(4, 4);
            this.tabPageTemp.Name = "tabPageTemp";
            this.tabPageTemp.Size = new System.Drawing.Size(493, 423);
            this.tabPageTemp.TabIndex = 6;
            this.tabPageTemp.Text = "test";
            // 
            // labelNrObrazu
            // 
            this.labelNrObrazu.Location = new System.Drawing.Point(64, 16);
            this.labelNrObrazu.Name = "labelNrObrazu";
            this.labelNrObrazu.Size = new System.Drawing.Size(48, 23);
            this.labelNrObrazu.TabIndex = 10;
            this.labelNrObrazu.Text = "(#NR):";
            // 
            // checkBoxStrzalki
            // 
            this.checkBoxStrzalki.Location = new System.Drawing.Point(328, 40);
            this.checkBoxStrzalki.Name = "checkBoxStrzalki";
            this.checkBoxStrzalki.Size = new System.Drawing.Size(144, 24);
            this.checkBoxStrzalki.TabIndex = 9;
            this.checkBoxStrzalki.Text = "strzałki przewijania";
            // 
            // labelNazwaObrazu
            // 
            this.labelNazwaObrazu.Location = new System.Drawing.Point(120, 16);
            this.labelNazwaObrazu.Name = "labelNazwaObrazu";
            this.labelNazwaObrazu.Size = new System.Drawing.Size(352, 23);
            this.labelNazwaObrazu.TabIndex = 8;
            this.labelNazwaObrazu.Text = "nazwa obrazu";
            // 
            // checkBoxStartowy
            // 
            this.checkBoxStartowy.Location = new System.Drawing.Point(16, 40);
            this.checkBoxStartowy.Name = "checkBoxStartowy";
            this.checkBoxStartowy.Size = new System.Drawing.Size(136, 24);
            this.checkBoxStartowy.TabIndex = 7;
            this.checkBoxStartowy.Text = "obraz startowy";
            // 
            // labeltytul
            // 
            this.labeltytul.Location = new System.Drawing.Point(16, 16);
            this.labeltytul.Name = "labeltytul";
            this.labeltytul.Size = new System.Drawing.Size(48, 23);
            this.labeltytul.TabIndex = 6;
            this.labeltytul.Text = "Obraz";
            // 
            // buttonEsc
            // 
            this.buttonEsc.Location = new System.Drawing.Point(392, 360);
            this.buttonEsc.Name = "buttonEsc";
            this.buttonEsc.TabIndex = 5;
            this.buttonEsc.Text = "Esc";
            // 
            // buttonF4
            // 
            this.buttonF4.Location = new System.Drawing.Point(280, 360);
            this.buttonF4.Name = "buttonF4";
            this.buttonF4.TabIndex = 4;
            this.buttonF4.Text = "F4";
            // 
            // buttonF3
            // 
            this.buttonF3.Location = new System.Drawing.Point(192, 360);
            this.buttonF3.Name = "buttonF3";
            this.buttonF3.TabIndex = 3;
            this.buttonF3.Text = "F3";
            // 
            // buttonF2
            // 
            this.buttonF2.Location = new System.Drawing.Point(104, 360);
            this.buttonF2.Name = "buttonF2";
            this.buttonF2.TabIndex = 2;
            this.buttonF2.Text = "F2";
            // 
            // buttonF1
            // 
            this.buttonF1.Location = new System.Drawing.Point(16, 360);
            this.buttonF1.Name = "buttonF1";
            this.buttonF1.TabIndex = 1;
            this.buttonF1.Text = "F1";
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "fet";
            this.openFileDialog1.Filter = "Pliki edytora terminali|*.fet|Wszystkie pliki|*.*";
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.DefaultExt = "adr";
            this.openFileDialog2.Filter = "Pliki adresowy|*.adr|Wszystkie pliki|*.*";
            this.openFileDialog2.Title = "Otwórz plik adresowy punktów";
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            // 
            // FormDaldaVo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(672, 502);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.toolBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "FormDaldaVo";
            this.Text = "zensano - Konfigurator terminali znakowych Draviza";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormDaldaVo_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPageTemp.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.Run(new FormDaldaVo());
		}

		protected override void WndProc(ref Message m) {
			switch (m.Msg) {
                default:
                    break;
			}
			base.WndProc (ref m);
		}
		// Command handlers

        private TobrazPage GetObrazPage() {
            if( tabControl1.SelectedTab.Tag == null ) return null;

            if( (int)tabControl1.SelectedTab.Tag >  (int)OBJ_IDX.OBRAZ_END ) return null;

            foreach( TobrazPage ob in _projekt.obrazy) {
                if( ((int)tabControl1.SelectedTab.Tag == ob.DajNrObrazu()) &&
                    (tabControl1.SelectedTab.Contains(ob.richTextBox1))
                    ) {
                    return ob;
                }
            }
            return null;
        }

        private TreeNode ObrNode, TagNode;
        private void InicProjectTree() {
            treeView1.BeginUpdate();
            treeView1.Nodes.Clear();

            //Projekt
            TreeNode projectNode = new TreeNode(_projekt.nazwaProjektu);
            projectNode.Tag      = (int)OBJ_IDX.PROJEKT;
            projectNode.ImageIndex = 4;
            projectNode.SelectedImageIndex = 4;
            int intex            = treeView1.Nodes.Add( projectNode );

            //Obrazy
            ObrNode       = new TreeNode("Obrazy");
            ObrNode.Tag   = (int)OBJ_IDX.OBRAZY;
            ObrNode.ImageIndex = 5;
            ObrNode.SelectedImageIndex = 5;
            foreach( TobrazPage x in _projekt.obrazy ) {
                TreeNode ObrazNode = new TreeNode(x.nazwaObrazu);
                if( x.checkBoxStartowy.Checked ) {
                    ObrazNode.ImageIndex = 20;
                    ObrazNode.SelectedImageIndex = 20;
                }
                else {
                    ObrazNode.ImageIndex = 18;
                    ObrazNode.SelectedImageIndex = 18;
                }
                ObrazNode.Tag = x.DajNrObrazu();
                ObrNode.Nodes.Add( ObrazNode );
            }
            treeView1.Nodes[ intex ].Nodes.Add( ObrNode );

            //Sterowniki
            TagNode     = new TreeNode("Sterowniki");
            TagNode.Tag = (int)OBJ_IDX.STEROWNIKI;
            TagNode.ImageIndex = 6;
            TagNode.SelectedImageIndex = 6;
            foreach( TsterownikPage x in _projekt.sterowniki ) {
                TreeNode SterNode = new TreeNode(x.sterownik.nazwaSterownika);
                SterNode.ImageIndex = 22;
                SterNode.SelectedImageIndex = 22;
                SterNode.Tag = (int)OBJ_IDX.STEROWNIK1 + x.sterownik.nrSterownika;
                TagNode.Nodes.Add( SterNode );
            }
            treeView1.Nodes[ intex ].Nodes.Add( TagNode );

            //Znaki
            TreeNode ZnakNode = new TreeNode("Znaki");
            ZnakNode.Tag = (int)OBJ_IDX.ZNAKI;
            ZnakNode.ImageIndex = 19;
            ZnakNode.SelectedImageIndex = 19;
            treeView1.Nodes[ intex ].Nodes.Add( ZnakNode );

            //Klawisze
            TreeNode KlawiszeNode = new TreeNode("Klawisze");
            KlawiszeNode.Tag = (int)OBJ_IDX.KLAWISZE;
            KlawiszeNode.ImageIndex = 21;
            KlawiszeNode.SelectedImageIndex = 21;
            treeView1.Nodes[ intex ].Nodes.Add( KlawiszeNode );

            //Raport
            TreeNode RaportNode = new TreeNode("Raport");
            RaportNode.Tag = (int)OBJ_IDX.RAPORT;
            RaportNode.ImageIndex = 7;
            RaportNode.SelectedImageIndex = 7;
            treeView1.Nodes[ intex ].Nodes.Add( RaportNode );

            treeView1.EndUpdate();

            obrazControl11.SetLabel( 1 );
            obrazControl12.SetLabel( 2 );
            obrazControl13.SetLabel( 3 );
            obrazControl14.SetLabel( 4 );
            obrazControl15.SetLabel( 5 );
            obrazControl16.SetLabel( 6 );
            obrazControl17.SetLabel( 7 );
            obrazControl18.SetLabel( 8 );
        }

        private void menuItemDodajDrzwi_Click(object sender, System.EventArgs e) {
            DodajDrzwi();
        }

        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
            int nr = toolBar1.Buttons.IndexOf( e.Button );
            switch( nr ) {
                case 1: //Otwórz projekt
                    CzytajProjekt();
                    break;
                case 2: //Zapisz projekt
                    ZapiszProjekt( false );
                    break;
                case 4: //drukuj
                    drukuj();
                    break;
                case 6: //Wytnij
                    Wytnij();
                    break;
                case 7: //Kopiuj
                    Kopiuj();
                    break;
                case 8: //Wklej
                    Wklej();
                    break;
                case 10: //Kompilacja
                    Kompilacja();
                    break;
                case 13: //dodaj DRZWI
                    DodajDrzwi();
                    break;
                case 14: //dodaj WYSW
                    DodajWysw();
                    break;
                case 15: //dodaj LIST
                    DodajLista();
                    break;
                default:
                    break;
            }
        }

        private void menuItem6_Click(object sender, System.EventArgs e) {
            DodajDrzwi();
        }


        private void menuItemDodajWysw_Click(object sender, System.EventArgs e) {
            DodajWysw();
        }

        private void menuItemDodajLista_Click(object sender, System.EventArgs e) {
            DodajLista();
        }

        // szukanie wolnego miejsca na nowy sterownik
        private int wolnySterownik() {
            for( int n = 1; n <= 32; n++ ) {
                bool wolny = true;
                foreach( TsterownikPage x in _projekt.sterowniki ) {
                    if( x.sterownik.nrSterownika == n ) wolny = false;
                }
                if( wolny ) return n;
            }
            return 0;
        }

        private void menuItemDodajSterownik_Click(object sender, System.EventArgs e) {
            int numer = wolnySterownik();
            if( numer == 0 ) {
                MessageBox.Show("Program obsługuje maksymalnie 32 sterowniki!",
                    "Nie można dodać sterownika");
                return;
            }

            TsterownikPage sterownik = new TsterownikPage( numer, this );
            sterownik.SetProjekt( _projekt );
            _projekt.sterowniki.Add( sterownik );
            _projekt.ustawtZmieniony();
            _projekt.NowyNumerSterownika = numer + 1;
            UpdateTabControl();
            tabControl1.SelectedTab = sterownik.tabPage2;
            AktywneMenu( false );
            AktywneDodajPunkt( true );
            //Dodaj do drzewa projektu
            TreeNode SterNode = new TreeNode(sterownik.sterownik.nazwaSterownika);
            SterNode.ImageIndex = 22;
            SterNode.SelectedImageIndex = 22;
            SterNode.Tag = (int)OBJ_IDX.STEROWNIK1 + _projekt.NowyNumerSterownika - 1;
            TagNode.Nodes.Add( SterNode );
            treeView1.SelectedNode = SterNode;
        }

        private void menuItemDodajPunkt_Click(object sender, System.EventArgs e) {
            foreach( TsterownikPage x in _projekt.sterowniki ) {
                if( (int)tabControl1.SelectedTab.Tag == x.sterownik.nrSterownika + (int)OBJ_IDX.STEROWNIK1 ) {
                    _projekt.DodajPunkt( x.sterownik.nrSterownika );
                    return;
                }
            }
        }

        private void menuItem1DodajObraz_Click(object sender, System.EventArgs e) {
            int wolny = _projekt.wolnyObraz();
            if( wolny < 0 ) {
                MessageBox.Show("Maksymalna ilość obrazów = 256");
                return;
            }
            TobrazPage obrazPage = new TobrazPage( wolny, this );
            obrazPage.SetProjekt( _projekt );
            obrazPage.UpdateButtons( _projekt.typProjektu );
            obrazPage.ZapiszStanCofnij();
            _projekt.obrazy.Add( obrazPage );
            UpdateTabControl();
            tabControl1.SelectedTab = obrazPage.tabPage1;
            AktywneMenu( true );
            AktywneDodajPunkt( false );
            //Dodaj do drzewa projektu
            TreeNode ObrazNode     = new TreeNode(obrazPage.nazwaObrazu);
            ObrazNode.ImageIndex = 18;
            ObrazNode.SelectedImageIndex = 18;
            ObrazNode.Tag = wolny;
            ObrNode.Nodes.Add( ObrazNode );
            treeView1.SelectedNode = ObrazNode;
        }

        //Funkcja na zmianę tabControl
        private void onTabChange() {
            if( tabControl1.SelectedTab == null ) //Usunięto wszystkie obrazy i sterowniki
            {
                AktywneMenu( false );
                AktywneDodajPunkt( false );
                return;
            }
            if( tabControl1.SelectedTab.Tag == null ) {
                AktywneMenu( false );
                AktywneDodajPunkt( false );
            } else {
                int ind = (int)tabControl1.SelectedTab.Tag;
                if( ind < (int)OBJ_IDX.STEROWNIK1 ) {
                    AktywneMenu( true );
                    AktywneDodajPunkt( false );
                } else {
                    AktywneMenu( false );
                    if( ind >= (int)OBJ_IDX.STEROWNIK1 && ind <= (int)OBJ_IDX.STEROWNIK_END ) {
                        AktywneDodajPunkt( true );
                    } else {
                        AktywneDodajPunkt( false );
                    }
                }
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e) {
            onTabChange();
        }

        private void UpdateTabControl() {
            this.SuspendLayout();
            tabControl1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            tabControl1.TabPages.Clear();

            foreach( TobrazPage x in _projekt.obrazy ) {
                tabControl1.TabPages.Add( x.tabPage1 );
            }

            foreach( TsterownikPage x in _projekt.sterowniki ) {
                x.tabPage2.SuspendLayout();
                tabControl1.TabPages.Add( x.tabPage2 );
            }
            labelRaport.Text = _projekt.raport;

            //Zawsze są te trzy podstawowe zakładki projektu
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage6);

            tabPage4.ResumeLayout( false );
            tabPage5.ResumeLayout( false );
            tabPage6.ResumeLayout( false );

            foreach( TsterownikPage x in _projekt.sterowniki ) {
                x.tabPage2.ResumeLayout( false );
            }

            tabControl1.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        private void DodajDrzwi() {
            if( tabControl1.SelectedTab.Tag == null ) {
                return;
            }
            if( (int)tabControl1.SelectedTab.Tag >  (int)OBJ_IDX.OBRAZ_END ) {
                return;
            }
            Tmenu m;
            foreach( TobrazPage x in _projekt.obrazy ) {
                if( (int)tabControl1.SelectedTab.Tag == x.DajNrObrazu() &&
                    (tabControl1.SelectedTab.Contains(x.richTextBox1))
                    ) {
                    m = new Tmenu();
                    x.DodajDrzwi( m );
                    break;
                }
            }
        }

        private void DodajWysw() {
            if( tabControl1.SelectedTab.Tag == null ) {
                return;
            }
            if( (int)tabControl1.SelectedTab.Tag >= (int)OBJ_IDX.STEROWNIK1 ) {
                return;
            }
            Twysw w;
            foreach( TobrazPage x in _projekt.obrazy ) {
                if( (int)tabControl1.SelectedTab.Tag == x.DajNrObrazu() &&
                    (tabControl1.SelectedTab.Contains(x.richTextBox1))
                    ) {
                    w = new Twysw();
                    x.DodajWysw( w );
                    break;
                }
            }
        }

        private void DodajLista() {
            if( tabControl1.SelectedTab.Tag == null ) {
                return;
            }
            if( (int)tabControl1.SelectedTab.Tag >= (int)OBJ_IDX.STEROWNIK1 ) {
                return;
            }
            Tlista l;
            foreach( TobrazPage x in _projekt.obrazy ) {
                if( (int)tabControl1.SelectedTab.Tag == x.DajNrObrazu() &&
                    (tabControl1.SelectedTab.Contains(x.richTextBox1))
                    ) {
                    l = new Tlista();
                    x.DodajLista( l );
                    break;
                }
            }
        }

        private void AktywneDodajPunkt( bool on ) {
            if( on ) {
                menuItemDodajPunkt.Enabled = true;
                menu1DodajPunkt.Enabled = true;

            } else {
                menuItemDodajPunkt.Enabled = false;
                menu1DodajPunkt.Enabled = false;
            }
        }

        private void AktywneMenu( bool on ) {
            if( on ) {
                menuItemDodajObiekt.Enabled = true;
                menu1DodajObiekt.Enabled = true;
                toolBar1.Buttons[13].Enabled = true; //drzwi
                toolBar1.Buttons[14].Enabled = true; //wysw
                toolBar1.Buttons[15].Enabled = true; //lista
            } else {
                menuItemDodajObiekt.Enabled = false;
                menu1DodajObiekt.Enabled = false;
                toolBar1.Buttons[13].Enabled = false; //drzwi
                toolBar1.Buttons[14].Enabled = false; //wysw
                toolBar1.Buttons[15].Enabled = false; //lista
            }
        }

        private void treeView1_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e) {
            int ind = (int)e.Node.Tag;
            if( ind > (int)OBJ_IDX.PROJEKT && ind <= (int)OBJ_IDX.RAPORT ) {
                e.CancelEdit = true;
            } else {
                e.CancelEdit = false;
            }
        }

        private void treeView1_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e) {
            if( e.Label == null ) {
                e.CancelEdit = true;
                return;
            }
            int ind = (int)e.Node.Tag;
            if( ind <= (int)OBJ_IDX.OBRAZ_END ) {
                foreach( TobrazPage x in _projekt.obrazy ) {
                    if( x.DajNrObrazu() == ind ) {
                        x.nazwaObrazu = e.Label;
                        x.tabPage1.Text = e.Label;
                        x.labelNazwaObrazu.Text = e.Label;
                        int nr = ind+1;
                        x.labelNrObrazu.Text = "(#"+nr.ToString()+"):";
                        break;
                    }
                }
            }
            if( ind >= (int)OBJ_IDX.STEROWNIK1 && ind <= (int)OBJ_IDX.STEROWNIK_END ) {
                foreach( TsterownikPage x in _projekt.sterowniki ) {
                    if( x.sterownik.nrSterownika + (int)OBJ_IDX.STEROWNIK1 == ind ) {
                        x.sterownik.nazwaSterownika = e.Label;
                        x.tabPage2.Text = e.Label;
                        break;
                    }
                }
            }
            if( ind == (int)OBJ_IDX.PROJEKT ) {
                _projekt.nazwaProjektu = e.Label;
            }
        }

        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
            int ind = (int)e.Node.Tag;
            if( ind <= (int)OBJ_IDX.OBRAZ_END ) {
                foreach( TobrazPage x in _projekt.obrazy ) {
                    if( x.DajNrObrazu() == ind ) {
                        tabControl1.SelectedTab = x.tabPage1;
                        break;
                    }
                }
            }
            if( ind >= (int)OBJ_IDX.STEROWNIK1 && ind <= (int)OBJ_IDX.STEROWNIK_END ) {
                foreach( TsterownikPage x in _projekt.sterowniki ) {
                    if( (int)OBJ_IDX.STEROWNIK1 + x.sterownik.nrSterownika == ind ) {
                        tabControl1.SelectedTab = x.tabPage2;
                        break;
                    }
                }
            }
            if( ind == (int)OBJ_IDX.ZNAKI ) {
                tabControl1.SelectedTab = tabPage5;
            }
            if( ind == (int)OBJ_IDX.KLAWISZE ) {
                tabControl1.SelectedTab = tabPage4;
            }
            if( ind == (int)OBJ_IDX.RAPORT ) {
                tabControl1.SelectedTab = tabPage6;
            }
        }

        private void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            if( e.Button == MouseButtons.Left ) {
                int clicks = e.Clicks;
                if( clicks >= 2 ) {
                    int x = e.X;
                    int y = e.Y;
                    TreeNode node = treeView1.GetNodeAt( x, y );
                    if( node == null ) {
                        return;
                    }
                    int index = (int)node.Tag;
                }
            }
            if( e.Button == MouseButtons.Right ) {
                TreeX = e.X;
                TreeY = e.Y;
            }
        }

        private void contextMenuTree_Popup(object sender, System.EventArgs e) {
            contextMenuTree.MenuItems.Clear();
            TreeNode node = treeView1.GetNodeAt( TreeX, TreeY );
            if( node == null ) {
                return;
            }
            int index = (int)node.Tag;
            if( index == (int)OBJ_IDX.PROJEKT ) {
                System.Windows.Forms.MenuItem menu = new System.Windows.Forms.MenuItem("Zmień nazwę");
                menu.Click += new System.EventHandler( menuProjNazwa_Click );
                contextMenuTree.MenuItems.Add( menu );
                System.Windows.Forms.MenuItem m = new System.Windows.Forms.MenuItem("Właściwości");
                m.Click += new System.EventHandler( menuProjProperty_Click );
                contextMenuTree.MenuItems.Add( m );
            } else if( index == (int)OBJ_IDX.OBRAZY ) {
                System.Windows.Forms.MenuItem menu = new System.Windows.Forms.MenuItem("Dodaj obraz");
                menu.Click += new System.EventHandler( menuItem1DodajObraz_Click );
                contextMenuTree.MenuItems.Add( menu );
            } else if( index <= (int)OBJ_IDX.OBRAZ_END ) {
                System.Windows.Forms.MenuItem menu = new System.Windows.Forms.MenuItem("Zmień nazwę");
                menu.Click += new System.EventHandler( menuProjNazwa_Click );
                contextMenuTree.MenuItems.Add( menu );
                System.Windows.Forms.MenuItem m = new System.Windows.Forms.MenuItem("Kopiuj");
                m.Click += new System.EventHandler( menuKopiujObraz_Click );
                contextMenuTree.MenuItems.Add( m );
                System.Windows.Forms.MenuItem m2 = new System.Windows.Forms.MenuItem("Usuń");
                m2.Click += new System.EventHandler( menuUsunObraz_Click );
                contextMenuTree.MenuItems.Add( m2 );
            } else if( index == (int)OBJ_IDX.STEROWNIKI ) {
                System.Windows.Forms.MenuItem menu = new System.Windows.Forms.MenuItem("Dodaj sterownik");
                menu.Click += new System.EventHandler( menuItemDodajSterownik_Click );
                contextMenuTree.MenuItems.Add( menu );
            } else if( index >= (int)OBJ_IDX.STEROWNIK1 && index <= (int)OBJ_IDX.STEROWNIK_END ) {
                System.Windows.Forms.MenuItem menu = new System.Windows.Forms.MenuItem("Zmień nazwę");
                menu.Click += new System.EventHandler( menuProjNazwa_Click );
                contextMenuTree.MenuItems.Add( menu );
                System.Windows.Forms.MenuItem menu2 = new System.Windows.Forms.MenuItem("Usuń");
                menu2.Click += new System.EventHandler( menuUsunSter_Click );
                contextMenuTree.MenuItems.Add( menu2 );
                System.Windows.Forms.MenuItem menu3 = new System.Windows.Forms.MenuItem("Właściwości");
                menu3.Click += new System.EventHandler( menuSterProperty_Click );
                contextMenuTree.MenuItems.Add( menu3 );
                System.Windows.Forms.MenuItem m3 = new System.Windows.Forms.MenuItem("Dodaj punkt");
                m3.Click += new System.EventHandler( menuSterDodajPunkt_Click );
                contextMenuTree.MenuItems.Add( m3 );
            }
        }

        private void menuProjNazwa_Click(object sender, System.EventArgs e) {
            TreeNode node = treeView1.GetNodeAt( TreeX, TreeY );
            if( node == null ) return;
            node.BeginEdit();
        }

        private void menuUsunObraz_Click(object sender, System.EventArgs e) {
            TreeNode node = treeView1.GetNodeAt( TreeX, TreeY );
            if( node == null ) return;
            string s = "Czy usunąć obraz : " + node.Text;

            if( MessageBox.Show( s, "Potwierdź", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question ) == DialogResult.Yes ) {
                int index = (int)node.Tag;
                foreach( TobrazPage x in _projekt.obrazy ) {
                    if( index == x.DajNrObrazu()) {
                        tabControl1.TabPages.Remove( x.tabPage1 );
                        node.Remove();
                        _projekt.obrazy.Remove( x );
                        break;
                    }
                }
            }
        }

        private void menuKopiujObraz_Click(object sender, System.EventArgs e) {
            TreeNode node = treeView1.GetNodeAt( TreeX, TreeY );
            if( node == null ) return;
            int index = (int)node.Tag;
            foreach( TobrazPage x in _projekt.obrazy ) {
                if( index == x.DajNrObrazu()) {
                    //utwórz strumień danych w pamięci(Zapisz)
                    System.IO.MemoryStream stream      = new System.IO.MemoryStream();
                    System.IO.BinaryWriter writerpamiec = new System.IO.BinaryWriter( stream );
                    System.IO.BinaryReader readerpamiec = new System.IO.BinaryReader( stream );
                    x.zapisz( writerpamiec );

                    //utwórz nową kopię obrazu
                    int wolny = _projekt.wolnyObraz();
                    if( wolny < 0 ) {
                        MessageBox.Show("Maksymalna ilość obrazów = 256");
                        return;
                    }
                    TobrazPage obrazPage = new TobrazPage( wolny, this );
                    obrazPage.SetProjekt( _projekt );
                    stream.Position = 0;
                    obrazPage.czytaj( readerpamiec );
                    obrazPage.ustawNrObrazu( wolny );
                    int nr = wolny+1;
                    obrazPage.nazwaObrazu = obrazPage.nazwaObrazu+"_"+nr.ToString();
                    obrazPage.tabPage1.Text = obrazPage.nazwaObrazu;
                    obrazPage.labelNazwaObrazu.Text = obrazPage.nazwaObrazu;
                    obrazPage.labelNrObrazu.Text = "(#"+nr.ToString()+"):";
                    obrazPage.checkBoxStartowy.Checked = false;
                    obrazPage.UpdateButtons( _projekt.typProjektu );
                    _projekt.obrazy.Add( obrazPage );
                    UpdateTabControl();
                    tabControl1.SelectedTab = obrazPage.tabPage1;
                    AktywneMenu( true );
                    AktywneDodajPunkt( false );
                    //Dodaj do drzewa projektu
                    TreeNode ObrazNode     = new TreeNode(obrazPage.nazwaObrazu);
                    ObrazNode.ImageIndex = 18;
                    ObrazNode.SelectedImageIndex = 18;
                    ObrazNode.Tag = wolny;
                    ObrNode.Nodes.Add( ObrazNode );
                    treeView1.SelectedNode = ObrazNode;
                    return;
                }
            }
        }

        public void usunStartowy( int start ) {
            foreach( TobrazPage x in _projekt.obrazy ) {
                if( start == x.DajNrObrazu() ) continue;
                if( x.checkBoxStartowy.Checked ) x.checkBoxStartowy.Checked = false;
            }

            for( int n = 0; n < treeView1.Nodes[0].Nodes.Count; n++ ) {
                int ind = (int)treeView1.Nodes[ 0 ].Nodes[ n ].Tag;
                if( ind == (int)OBJ_IDX.OBRAZY ) {
                    for( int i = 0; i < treeView1.Nodes[ 0 ].Nodes[ n ].Nodes.Count; i++ ) {
                        ind = (int)treeView1.Nodes[ 0 ].Nodes[ n ].Nodes[ i ].Tag;
                        if( ind <= (int)OBJ_IDX.OBRAZ_END ) {
                            if( ind == start ) {
                                treeView1.Nodes[ 0 ].Nodes[ n ].Nodes[ i ].ImageIndex = 20;
                                treeView1.Nodes[ 0 ].Nodes[ n ].Nodes[ i ].SelectedImageIndex = 20;
                            } else {
                                treeView1.Nodes[ 0 ].Nodes[ n ].Nodes[ i ].ImageIndex = 18;
                                treeView1.Nodes[ 0 ].Nodes[ n ].Nodes[ i ].SelectedImageIndex = 18;
                            }
                        }
                    }
                }
            }
        }

        private void menuUsunSter_Click(object sender, System.EventArgs e) {
            TreeNode node = treeView1.GetNodeAt( TreeX, TreeY );
            if( node == null ) return;
            string s = "Czy usunąć sterownik : " + node.Text;

            if( MessageBox.Show( s, "Potwierdź", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question ) == DialogResult.Yes ) {
                int index = (int)node.Tag;
                foreach( TsterownikPage x in _projekt.sterowniki ) {
                    if( index == x.sterownik.nrSterownika + (int)OBJ_IDX.STEROWNIK1 ) {
                        foreach( Tpunkt p in x.punkty ) {
                            if( _projekt.PktInUse( p.ID ) ) {
                                MessageBox.Show( "Jeden lub więcej punktów sterownika jest używanych!\n"+
                                                 "Sterownik nie może być usunięty!", "DaldaVo. Usuwanie sterownika", MessageBoxButtons.OK,
                                                 MessageBoxIcon.Stop );
                                return;
                            }
                        }

                        tabControl1.TabPages.Remove( x.tabPage2 );
                        node.Remove();
                        _projekt.sterowniki.Remove( x );
                        break;
                    }
                }
            }
        }

        private void menuProjProperty_Click(object sender, System.EventArgs e) {
            _projekt.Wlasciwosci();
            TreeNode node = treeView1.GetNodeAt( TreeX, TreeY );
            if( node == null ) return;
            int index = (int)node.Tag;
            if( index == (int)OBJ_IDX.PROJEKT ) {
                node.Text = _projekt.nazwaProjektu;
            }
        }

        private void menuSterProperty_Click(object sender, System.EventArgs e) {
            TreeNode node = treeView1.GetNodeAt( TreeX, TreeY );
            if( node == null ) return;
            int index = (int)node.Tag;
            foreach( TsterownikPage x in _projekt.sterowniki ) {
                if( index == x.sterownik.nrSterownika + (int)OBJ_IDX.STEROWNIK1 ) {
                    if( x.Wlasciwosci() ) {
                        node.Text = x.sterownik.nazwaSterownika;
                    }
                    break;
                }
            }
        }

        private void menuItemZapiszProj_Click(object sender, System.EventArgs e) {
            ZapiszProjekt( false );
        }

        private void ZapiszProjekt( bool saveAs ) {
            TkluczClass klucz = new TkluczClass();
            if( !klucz.Login() ) {
                MessageBox.Show( "Brak klucza. Praca w trybie DEMO");
                return;
            }
            getSemiZnaki();
            _projekt.ZapiszProjekt( saveAs );
        }

        private void CzytajProjekt() {
            TkluczClass klucz = new TkluczClass();
            if( !klucz.Login() ) {
                MessageBox.Show( "Brak klucza. Praca w trybie DEMO");
                return;
            }

            openFileDialog1.DefaultExt = "fet";
            if( openFileDialog1.ShowDialog() == DialogResult.OK ) {
                projektInLoad = true;
                string path = openFileDialog1.FileName;
                _projekt.CzytajProjekt(path, this);
                UpdateTabControl();
                onTabChange();
                InicProjectTree();
                updateKlawiszePage();
                this.inicZnaki();
                projektInLoad = false;
            }
        }

        private void inicZnaki() {
            byte[] tablicaZnaku = new byte[8];

            // znak1
            _projekt.GetZnak(0, ref tablicaZnaku, 0, 8);
            obrazControl11.SetZnak(tablicaZnaku, 0, 8);
            obrazControl11.redraw();

            // znak2
            _projekt.GetZnak(1, ref tablicaZnaku, 0, 8);
            obrazControl12.SetZnak(tablicaZnaku, 0, 8);
            obrazControl12.redraw();

            // znak3
            _projekt.GetZnak(2, ref tablicaZnaku, 0, 8);
            obrazControl13.SetZnak(tablicaZnaku, 0, 8);
            obrazControl13.redraw();

            // znak4
            _projekt.GetZnak(3, ref tablicaZnaku, 0, 8);
            obrazControl14.SetZnak(tablicaZnaku, 0, 8);
            obrazControl14.redraw();

            // znak5
            _projekt.GetZnak(4, ref tablicaZnaku, 0, 8);
            obrazControl15.SetZnak(tablicaZnaku, 0, 8);
            obrazControl15.redraw();

            // znak6
            _projekt.GetZnak(5, ref tablicaZnaku, 0, 8);
            obrazControl16.SetZnak(tablicaZnaku, 0, 8);
            obrazControl16.redraw();

            // znak7
            _projekt.GetZnak(6, ref tablicaZnaku, 0, 8);
            obrazControl17.SetZnak(tablicaZnaku, 0, 8);
            obrazControl17.redraw();

            // znak8
            _projekt.GetZnak(7, ref tablicaZnaku, 0, 8);
            obrazControl18.SetZnak(tablicaZnaku, 0, 8);
            obrazControl18.redraw();
        }

        private void menu1ProjRX910_Click(object sender, System.EventArgs e) {
            if( _projekt.nowyProjekt( (int)Tprojekt.TYP_PROJEKTU.PT_RX910 ) ) {
                UpdateTabControl();
                InicProjectTree();
                this.inicZnaki();
                updateKlawiszePage();
            }
        }

        private void menu1ProjS20_Click(object sender, System.EventArgs e) {
            if( _projekt.nowyProjekt( (int)Tprojekt.TYP_PROJEKTU.PT_S20 ) ) {
                UpdateTabControl();
                InicProjectTree();
                this.inicZnaki();
                updateKlawiszePage();
            }
        }

        private void menu1ItemS22_Click(object sender, System.EventArgs e) {
            if( _projekt.nowyProjekt( (int)Tprojekt.TYP_PROJEKTU.PT_S20_2L ) ) {
                UpdateTabControl();
                InicProjectTree();
                this.inicZnaki();
                updateKlawiszePage();
            }
        }

        private void menu1ProjTerminalRX_Click(object sender, System.EventArgs e) {
            if( _projekt.nowyProjekt( (int)Tprojekt.TYP_PROJEKTU.PT_RX_TERMINAL ) ) {
                UpdateTabControl();
                InicProjectTree();
                this.inicZnaki();
                updateKlawiszePage();
            }
        }

        private void menuItemKompilacja_Click(object sender, System.EventArgs e) {
            Kompilacja();
        }

        private void Kompilacja() {
            TkluczClass klucz = new TkluczClass();
            if( !klucz.Login() ) {
                MessageBox.Show( "Brak klucza. Praca w trybie DEMO");
                return;
            }
            getSemiZnaki();
            TkompilatorClass kompilator = new TkompilatorClass();
            kompilator.run( _projekt );
            labelRaport.Text = _projekt.raport;
            tabControl1.SelectedTab = tabPage6;
        }

        private void menuOtworzProj_Click(object sender, System.EventArgs e) {
            CzytajProjekt();
        }

        private void menuZapiszProjAs_Click(object sender, System.EventArgs e) {
            ZapiszProjekt( true );
        }

        private void menuSterDodajPunkt_Click(object sender, System.EventArgs e) {
            TreeNode node = treeView1.GetNodeAt( TreeX, TreeY );
            if( node == null ) return;
            int index = (int)node.Tag;
            _projekt.DodajPunkt( index - (int)(OBJ_IDX.STEROWNIK1) );
        }

        private void menuItemKopiuj_Click(object sender, System.EventArgs e) {
            Kopiuj();
        }

        private void menuItemWytnij_Click(object sender, System.EventArgs e) {
            Wytnij();
        }

        private void menuItemWklej_Click(object sender, System.EventArgs e) {
            Wklej();
        }

        public void Kopiuj() {
            if( tabControl1.SelectedTab.Tag == null ) {
                return;
            }
            if( (int)tabControl1.SelectedTab.Tag >  (int)OBJ_IDX.OBRAZ_END ) {
                return;
            }
            foreach( TobrazPage x in _projekt.obrazy ) {
                if( (int)tabControl1.SelectedTab.Tag == x.DajNrObrazu() &&
                    (tabControl1.SelectedTab.Contains(x.richTextBox1))
                    ) {
                    x.Copy();
                    break;
                }
            }
        }

        public void Wytnij() {
            if( tabControl1.SelectedTab.Tag == null ) {
                return;
            }
            if( (int)tabControl1.SelectedTab.Tag >  (int)OBJ_IDX.OBRAZ_END ) {
                return;
            }
            foreach( TobrazPage x in _projekt.obrazy ) {
                if( (int)tabControl1.SelectedTab.Tag == x.DajNrObrazu() &&
                    (tabControl1.SelectedTab.Contains(x.richTextBox1))
                    ) {
                    x.Cut();
                    break;
                }
            }
        }

        public void Wklej() {
            if( tabControl1.SelectedTab.Tag == null ) {
                return;
            }
            if( (int)tabControl1.SelectedTab.Tag >  (int)OBJ_IDX.OBRAZ_END ) {
                return;
            }
            foreach( TobrazPage x in _projekt.obrazy ) {
                if( (int)tabControl1.SelectedTab.Tag == x.DajNrObrazu() &&
                    (tabControl1.SelectedTab.Contains(x.richTextBox1))
                    ) {
                    x.Paste();
                    break;
                }
            }
        }

        private void updateKlawiszePage() {
            ListViewItem item0 = new ListViewItem( _projekt.globalKeys[0].ToString() );
            ListViewItem item1 = new ListViewItem( _projekt.globalKeys[1].ToString() );
            ListViewItem item2 = new ListViewItem( _projekt.globalKeys[2].ToString() );
            ListViewItem item3 = new ListViewItem( _projekt.globalKeys[3].ToString() );
            ListViewItem item4 = new ListViewItem( _projekt.globalKeys[4].ToString() );
            listView2.Items.Clear();
            ListViewItem[] items = new ListViewItem[] { item0, item1, item2, item3, item4 };

            for( int k = 0; k < 5; k++ ) {
                string funkcje = "";
                foreach( Tfunkcja f in _projekt.globalKeys[k].funkcje ) {
                    if( funkcje.Length > 0 ) {
                        funkcje += " + ";
                    }
                    funkcje += f.ToString();
                }
                items[k].SubItems.Add( funkcje );
            }
            if( _projekt.typProjektu == (int)Tprojekt.TYP_PROJEKTU.PT_RX910 || _projekt.typProjektu == (int)Tprojekt.TYP_PROJEKTU.PT_RX_TERMINAL || _projekt.typProjektu == (int)Tprojekt.TYP_PROJEKTU.PT_S20_2L ) {
                listView2.Items.Add( item0 );
                return;
            }

            listView2.Items.AddRange( items );
        }

        private void listView2_SelectedIndexChanged(object sender, System.EventArgs e) {
        }

        private void listView2_DoubleClick(object sender, System.EventArgs e) {
            if( listView2.SelectedItems.Count != 1 ) return;
            int ind = listView2.SelectedIndices[0];
            if( ind < 0 || ind > 4 ) return;
            FormKlawisz form = new FormKlawisz();
            form.setKlawisz( _projekt.globalKeys[ind], _projekt );
            if( form.ShowDialog() == DialogResult.OK ) {
                _projekt.globalKeys[ind].funkcje.Clear();
                foreach( Tfunkcja f in form.listBoxLista.Items ) {
                    _projekt.globalKeys[ind].funkcje.Add( f );
                }
                updateKlawiszePage();
            }
        }

        private void menuKoniec_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void menuImportZmiennych_Click(object sender, System.EventArgs e) {
            if( _projekt.sterowniki.Count < 1 ) {
                MessageBox.Show( "Sterownik musi być utworzony zanim będzie można importować dla niego punkty",
                                 "Brak sterownika" );
                return;
            }
            FormSterSel form = new FormSterSel();
            foreach( TsterownikPage st in _projekt.sterowniki ) {
                TsterClass t = new TsterClass();
                t.nazwaSterownika = st.sterownik.nazwaSterownika;
                t.nrSterownika = st.sterownik.nrSterownika;
                form.listBoxSter.Items.Add( t );
            }
            if( (form.ShowDialog() != DialogResult.OK ) ||
                (form.listBoxSter.SelectedIndex < 0) ) {
                MessageBox.Show( "Sterownik musi być wskazany prawidłowo na liście zanim będzie można importować dla niego punkty",
                                 "Brak sterownika" );
                return;
            }

            TsterClass ster = (TsterClass)form.listBoxSter.SelectedItem;
            TsterownikPage sterPage = null;

            foreach( TsterownikPage st in _projekt.sterowniki ) {
                if( ster.nazwaSterownika == st.sterownik.nazwaSterownika && ster.nrSterownika == st.sterownik.nrSterownika ) {
                    sterPage = st;
                }
            }
            if( sterPage == null ) return;

            openFileDialog2.DefaultExt = "adr";
            if( openFileDialog2.ShowDialog() == DialogResult.OK ) {
                string path = openFileDialog2.FileName;
                using( System.IO.StreamReader sr = new System.IO.StreamReader( path ) ) {
                    try {
                        ImportPropClass impProp = _projekt.GetImpProp();
                        String line;
                        while( (line = sr.ReadLine()) != null ) {
                            Tpunkt punkt = impProp.string2punkt( line );
                            if( punkt != null ) {
                                punkt.Nrster = sterPage.sterownik.nrSterownika;
                                punkt.ID = _projekt.wolnyPunkt();
                                if( punkt.ID >= 0 ) {
                                    sterPage.DodajPunkt( punkt );
                                } else {
                                    MessageBox.Show( "Za dużo punktów. Maksymalna ilość punktów = 250",
                                        "Import punktów przerwany");
                                    return;
                                }
                            }
                        }
                    } catch {
                        MessageBox.Show( "Nie można wczytać pliku z definicjami punktów" );
                    }
                }
            }
        }

        private void menuFormatImportu_Click(object sender, System.EventArgs e) {
            FormImportFormat dialog = new FormImportFormat();
            ImportPropClass ip = _projekt.GetImpProp();
            dialog.inic( ip );
            if( dialog.ShowDialog() == DialogResult.OK ) {
                _projekt.SetImpProp( dialog.GetData() );
            }
        }

        private void menuItemZnak1_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 1 );
        }

        private void menuItemZnak2_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 2 );
        }

        private void menuItemZnak3_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 3 );
        }

        private void menuItemZnak4_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 4 );
        }

        private void menuItemZnak5_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 5 );
        }

        private void menuItemZnak6_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 6 );
        }

        private void menuItemZnak7_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 7 );
        }

        private void menuItemZnak8_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 8 );
        }

        private void getSemiZnaki() {
            byte[] znak = new byte[8];
            obrazControl11.GetZnak( znak, 0, 8 );
            _projekt.SetZnak( 0, znak, 0, 8 );
            obrazControl12.GetZnak( znak, 0, 8 );
            _projekt.SetZnak( 1, znak, 0, 8 );
            obrazControl13.GetZnak( znak, 0, 8 );
            _projekt.SetZnak( 2, znak, 0, 8 );
            obrazControl14.GetZnak( znak, 0, 8 );
            _projekt.SetZnak( 3, znak, 0, 8 );
            obrazControl15.GetZnak( znak, 0, 8 );
            _projekt.SetZnak( 4, znak, 0, 8 );
            obrazControl16.GetZnak( znak, 0, 8 );
            _projekt.SetZnak( 5, znak, 0, 8 );
            obrazControl17.GetZnak( znak, 0, 8 );
            _projekt.SetZnak( 6, znak, 0, 8 );
            obrazControl18.GetZnak( znak, 0, 8 );
            _projekt.SetZnak( 7, znak, 0, 8 );
        }

        private void DodajZnakSpec(int nr_znaku) {
            //Sprawdź czy jest zakładka z obrazem lub tekstem
            if( tabControl1.SelectedTab.Tag == null ) {
                return;
            }
            if( (int)tabControl1.SelectedTab.Tag >= (int)OBJ_IDX.STEROWNIK1 ) {
                return;
            }
            getSemiZnaki();
            foreach( TobrazPage x in _projekt.obrazy ) {
                if( (int)tabControl1.SelectedTab.Tag == x.DajNrObrazu() &&
                    (tabControl1.SelectedTab.Contains(x.richTextBox1))
                    ) {
                    x.DodajZnak( nr_znaku );
                    break;
                }
            }
        }

        private void menuItemZ1_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 1 );
        }

        private void menuItemZ2_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 2 );
        }

        private void menuItemZ3_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 3 );
        }

        private void menuItemZ4_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 4 );
        }

        private void menuItemZ5_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 5 );
        }

        private void menuItemZ6_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 6 );
        }

        private void menuItemZ7_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 7 );
        }

        private void menuItemZ8_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 8 );
        }

        private void menuItemZ21_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 1 );
        }

        private void menuItemZ22_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 2 );
        }

        private void menuItemZ23_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 3 );
        }

        private void menuItemZ24_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 4 );
        }

        private void menuItemZ25_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 5 );
        }

        private void menuItemZ26_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 6 );
        }

        private void menuItemZ27_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 7 );
        }

        private void menuItemZ28_Click(object sender, System.EventArgs e) {
            DodajZnakSpec( 8 );
        }

        private void tabPage5_Leave(object sender, System.EventArgs e) {
            if( projektInLoad ) return;
            getSemiZnaki();
        }

        private void FormDaldaVo_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            //Sprawdza czy są jakieś niezapisane zmiany
            if( _projekt.CzyZmieniony() == true ) {
                DialogResult result;
                result = MessageBox.Show( "Czy zapisać wprowadzone zmiany?",
                                         "Kończenie aplikacji",
                                    MessageBoxButtons.YesNoCancel,
                                    MessageBoxIcon.Question );
                if( result == DialogResult.Cancel ) {
                    e.Cancel = true;
                    return;
                }
                if( result == DialogResult.Yes ) {
                    ZapiszProjekt( false );
                }
            }
            e.Cancel = false;
        }

        private void menuItemCofnij_Click(object sender, System.EventArgs e) {
            //Znajdź które richText jest teraz aktywne
            TobrazPage obraz = GetObrazPage();
            if( obraz == null ) return;
            obraz.Cofnij();
        }

        private void menuItemPrzywroc_Click(object sender, System.EventArgs e) {
            TobrazPage obraz = GetObrazPage();
            if( obraz == null ) return;
            obraz.Przywroc();
        }

        private void menuItemEdycja_Popup(object sender, System.EventArgs e) {
            TobrazPage obraz = GetObrazPage();
            if( obraz == null ) return;
            menuItemCofnij.Enabled = obraz.CofnijEnb();
            menuItemPrzywroc.Enabled = obraz.PrzywrocEnb();
        }

        private void menuProjektWlasciwosci_Click(object sender, System.EventArgs e) {
            _projekt.Wlasciwosci();
            treeView1.Nodes[0].Text =_projekt.nazwaProjektu;
            return;
        }

        private void menuItemSzukaj_Click(object sender, System.EventArgs e) {
        }
        private int printIndeks;
        private bool oddzielneStrony;
        private bool naglowekProjektu;
        private int printStrona;
        private void menuDrukuj_Click(object sender, System.EventArgs e) {
            drukuj();
        }

        private void drukuj() {
            FormDruk print = new FormDruk();

            oddzielneStrony = true;
            foreach( TobrazPage ob in _projekt.obrazy ) {
                Titem t = new Titem();
                t.id = ob.DajNrObrazu();
                t.tekst = ob.nazwaObrazu;
                print.checkedListBox1.Items.Add( t );
            }

            foreach( TsterownikPage st in _projekt.sterowniki ) {
                Titem t = new Titem();
                t.id = st.sterownik.nrSterownika + (int)(OBJ_IDX.STEROWNIK1);
                t.tekst = st.sterownik.nazwaSterownika;
                print.checkedListBox1.Items.Add( t );
            }

            if( print.ShowDialog() == DialogResult.OK ) {
                if( print.checkedListBox1.CheckedItems.Count == 0 ) {
                    MessageBox.Show( "Nie zaznaczono obiektów do drukowania",
                                         "DaldaVo - drukowanie",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error );
                    return;
                }
                printList = new ArrayList();
                printIndeks = 0;
                printItem = 0;
                if( printFont != null ) printFont.Dispose();
                printFont = new Font( "Arial", 10 );
                foreach( Titem o in print.checkedListBox1.CheckedItems ) {
                    printList.Add( o );
                }
                oddzielneStrony = print.checkBoxOsobneStrony.Checked;
                naglowekProjektu = print.checkBoxProjekt.Checked;
                printStrona = 0;
                if( printDialog1.ShowDialog() == DialogResult.OK )
                    printDocument1.Print();
            }
        }

        //Drukowanie
        private ArrayList printList;
        private int printItem; //0 ->nazwa, 1 -> startowy, 2 -> scroll
                               //100 -> wiersze +=100
        private Font printFont;
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev) {
            if( printList.Count <= printIndeks ) {
                ev.HasMorePages = false;
                return;
            }
            float linesPerPage = 0;
            float yPos         = 0;
            float lineHeight   = printFont.GetHeight( ev.Graphics );
            int count          = 0;

            float leftMargin   = ev.MarginBounds.Left;
            float topMargin    = ev.MarginBounds.Top;

            //Nagłówek drukowanego pliku
            linesPerPage       = ev.MarginBounds.Height / printFont.GetHeight( ev.Graphics );
            int printStrona2   = printStrona + 1;
            string tekst       = _projekt.nazwaProjektu + " - " + printStrona2.ToString() + " -";

            yPos               = topMargin;
            ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
            count              = 2;

            if( printStrona == 0 && naglowekProjektu ) {
                // nazwa projektu
                tekst = "Nazwa projektu: " + _projekt.nazwaProjektu;
                yPos  = topMargin + count * lineHeight;
                ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                count++;

                // wersja projektu
                tekst = "wersja: " + _projekt.wersja;
                yPos  = topMargin + count * lineHeight;
                ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                count++;

                // wykonał projektu
                tekst = "Wykonał: " + _projekt.wykonal;
                yPos  = topMargin + count * lineHeight;
                ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                count++;

                if( _projekt.zmianaObrazuSterEnb ) {
                    tekst  = "Programowa zamiana obrazów:";
                    yPos   = topMargin + count * lineHeight;
                    ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                    count++;

                    Tpunkt p = _projekt.GetPktFromID( _projekt.aktywnoscZmianObrazuSter );
                    Tpunkt p2 = _projekt.GetPktFromID( _projekt.numerObrazuSter );
                    tekst = "Zezwolenie: " + p.Nazwa + ", numer obrazu: " + p2.Nazwa;
                    yPos  = topMargin + count * lineHeight;
                    ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                    count++;
                }

                // uwagi
                tekst = "Uwagi:";
                yPos  = topMargin + count * lineHeight;
                ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                count++;

                // uwagi
                string linie = "\n";

                char[] charSeparators = linie.ToCharArray();
                string[] linieTab = _projekt.opis.Split( charSeparators );

                foreach( string s in linieTab ) {
                    yPos = topMargin + count * lineHeight;
                    ev.Graphics.DrawString( s, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                    count++;
                    if( count >= linesPerPage ) {
                        break;
                    }
                }

                if( oddzielneStrony ) {
                    printStrona += 1;
                    ev.HasMorePages = true;
                    return;
                }
            }

            while( count < linesPerPage ) {
                //tytuł
                yPos = topMargin + count * lineHeight;
                Titem it = ((Titem)printList[printIndeks]);
                if( it.id < (int)(OBJ_IDX.STEROWNIK1) ) {
                    foreach( TobrazPage ob in _projekt.obrazy ) {
                        if( ob.DajNrObrazu() == it.id ) {
                            if( printItem == 0 ) {
                                tekst =  "Obraz: " + ob.nazwaObrazu + " (#" + ob.DajNrObrazu().ToString() + ")";
                                ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                                count++;
                                printItem++;
                                break;
                            }
                            if( printItem == 1 ) {
                                tekst = "startowy = ";
                                if( ob.checkBoxStartowy.Checked ) {
                                    tekst += "TAK";
                                } else {
                                    tekst += "NIE";
                                }
                                ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                                count++;
                                printItem++;
                                break;
                            }
                            if( printItem == 2 ) {
                                tekst = "strzałki przewikania = ";
                                if( ob.checkBoxStrzalki.Checked ) {
                                    tekst += "TAK";
                                } else {
                                    tekst += "NIE";
                                }
                                ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                                count += 2;
                                printItem = 100;
                                break;
                            }
                            if( printItem >= 100 ) {
                                int wy = printItem - 100;
                                int ile_wierszy = ob.GetLineCnt();
                                if( wy < ile_wierszy ) {
                                    char[] linia  = ob.GetLineTextAll( wy, 16 );
                                    int[] prefilters = new int[ 16 ];
                                    //Zeruj
                                    for( int n = 0; n < 16; n++ ) prefilters[ n ] = 0;
                                    string tekst2 = "";
                                    for( int l = 0; l < linia.Length; l++ ) {
                                        char x = linia[ l ];
                                        if( x >= (char)32 ) {
                                            tekst2 += x;
                                        } else {
                                            tekst2  += " ";
                                            prefilters[ l ] = (int)x;
                                        }
                                    }
                                    ArrayList obieLista = ob.obraz.GetLinieObj( wy );
                                    foreach( Tobj o in obieLista ) {
                                        if( o.kod == (int)OBJ_KOD.LISTA_KOD ) {
                                            string s1 = o.ToString();
                                            TkompilatorClass.XelementListy.KonwertujTekst( s1, ref prefilters, 16 );
                                        }
                                    }
                                    ev.Graphics.DrawString( tekst2, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );

                                    for( int m = 0; m < 16; m++ ) {
                                        if( prefilters[ m ] > 0 ) {
                                            string przedRef = tekst2.Substring( 0, m );
                                            SizeF textRef   = ev.Graphics.MeasureString( przedRef, printFont );
                                            float xTemp     = textRef.Width + leftMargin;
                                            textRef         = ev.Graphics.MeasureString( " ", printFont );
                                            float TscenX    = textRef.Width;
                                            textRef         = ev.Graphics.MeasureString( "0", printFont );
                                            float TscenY    = textRef.Height;
                                            float yTemp     = yPos + (lineHeight - textRef.Height) / 2;
                                            Bitmap bitMapLiteraRef  = ob.makeBitmap( prefilters[ m ] - 15, Color.Black );
                                            ev.Graphics.DrawImage( bitMapLiteraRef, new Rectangle( (int)xTemp, (int)yTemp, (int)TscenX, (int)TscenY ) );
                                        }
                                    }
                                    count++;
                                    printItem++;
                                    break;
                                } else {
                                    count += 3;
                                    printItem = 0;
                                    printIndeks++;
                                    if( printList.Count <= printIndeks ) {
                                        ev.HasMorePages = false;
                                        return;
                                    }
                                    if( oddzielneStrony ) {
                                        printStrona++;
                                        ev.HasMorePages = true;
                                        return;
                                    } else {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                } else {
                    foreach( TsterownikPage st in _projekt.sterowniki ) {
                        if( st.sterownik.nrSterownika == it.id - (int)(OBJ_IDX.STEROWNIK1)) {
                            if( printItem == 0 ) {
                                tekst = "Sterownik: " + st.sterownik.nazwaSterownika;
                                ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                                count += 2;
                                printItem = 100;
                                break;
                            }
                            if( printItem >= 100 ) {
                                int wy = printItem - 100;
                                int ile_wierszy = st.punkty.Count;
                                if( wy < ile_wierszy ) {
                                    Tpunkt p = (Tpunkt)st.punkty[ wy ];
                                    tekst = p.Nazwa + ", " + p.adres.ToString() + ", " + p.opis;
                                    ev.Graphics.DrawString( tekst, printFont, Brushes.Black, leftMargin, yPos, new StringFormat() );
                                    count++;
                                    printItem++;
                                    break;
                                } else {
                                    count += 3;
                                    printItem = 0;
                                    printIndeks++;
                                    if( printList.Count <= printIndeks ) {
                                        ev.HasMorePages = false;
                                        return;
                                    }
                                    if( oddzielneStrony ) {
                                        printStrona++;
                                        ev.HasMorePages = true;
                                        return;
                                    } else {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //przekraczanie strony
            printStrona++;
            count = 0;
            ev.HasMorePages = true;
        }
	}

    #endregion
}
