namespace Brivalin
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zmieńToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.adnotacjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.usuńToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.nowyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.czytajToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zapiszToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zapiszJakoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.eksportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.drukujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ustawieniaStronyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.podgladWydrukuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.koniecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.programyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zapiszStronęProgramuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zapiszStronęJakoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otwórzStronęPrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nowaStronaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.edycjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cofnijToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przywrócToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.wytnijToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kopiujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wklejToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usuńToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.zaznaczWszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.szukajToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.znajdźKolejnyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.dodajPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odejmijPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.DrugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wstawToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blokMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punktMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.adnotacjęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.narzędziaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kompilacjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ładowanieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.opcjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.widokToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.roboczyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.powiększToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pomniejszToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pomocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zawartośćPomocyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.oProgramieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripNowaStrona = new System.Windows.Forms.ToolStripButton();
            this.toolStripPageRead = new System.Windows.Forms.ToolStripButton();
            this.toolStripZapiszStronę = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonCut = new System.Windows.Forms.ToolStripButton();
            this.toolButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUnDo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReDo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonBlok = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPunkt = new System.Windows.Forms.ToolStripButton();
            this.toolButtonDrut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAdnotacje = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDrug = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonKompilacja = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLaduj = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabelStrona = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelDrug = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuEdit.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer1.Panel2.ContextMenuStrip = this.contextMenuEdit;
            // 
            // treeView1
            // 
            this.treeView1.ContextMenuStrip = this.contextMenuTree;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.ItemHeight = 19;
            this.treeView1.LabelEdit = true;
            this.treeView1.Name = "treeView1";
            // 
            // contextMenuTree
            // 
            this.contextMenuTree.Name = "contextMenuTree";
            resources.ApplyResources(this.contextMenuTree, "contextMenuTree");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "TreeMain.ico");
            this.imageList1.Images.SetKeyName(1, "TreeObraz.ico");
            this.imageList1.Images.SetKeyName(2, "TreeObraz1.ico");
            this.imageList1.Images.SetKeyName(3, "TreeBlok.ico");
            // 
            // contextMenuEdit
            // 
            this.contextMenuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zmieńToolStripMenuItem,
            this.toolStripSeparator19,
            this.adnotacjeToolStripMenuItem,
            this.toolStripSeparator21,
            this.usuńToolStripMenuItem1});
            this.contextMenuEdit.Name = "contextMenuEdit";
            resources.ApplyResources(this.contextMenuEdit, "contextMenuEdit");
            // 
            // zmieńToolStripMenuItem
            // 
            this.zmieńToolStripMenuItem.Name = "zmieńToolStripMenuItem";
            resources.ApplyResources(this.zmieńToolStripMenuItem, "zmieńToolStripMenuItem");
            this.zmieńToolStripMenuItem.Click += new System.EventHandler(this.zmieńToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // adnotacjeToolStripMenuItem
            // 
            this.adnotacjeToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconAdnotacja;
            this.adnotacjeToolStripMenuItem.Name = "adnotacjeToolStripMenuItem";
            resources.ApplyResources(this.adnotacjeToolStripMenuItem, "adnotacjeToolStripMenuItem");
            this.adnotacjeToolStripMenuItem.Click += new System.EventHandler(this.adnotacjeToolStripMenuItem_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // usuńToolStripMenuItem1
            // 
            this.usuńToolStripMenuItem1.Image = global::Brivalin.Properties.Resources.IconDelete;
            this.usuńToolStripMenuItem1.Name = "usuńToolStripMenuItem1";
            resources.ApplyResources(this.usuńToolStripMenuItem1, "usuńToolStripMenuItem1");
            this.usuńToolStripMenuItem1.Click += new System.EventHandler(this.usuńToolStripMenuItem1_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.programyToolStripMenuItem,
            this.edycjaToolStripMenuItem,
            this.wstawToolStripMenuItem,
            this.narzędziaToolStripMenuItem,
            this.widokToolStripMenuItem,
            this.pomocToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nowyToolStripMenuItem,
            this.czytajToolStripMenuItem,
            this.zapiszToolStripMenuItem,
            this.zapiszJakoToolStripMenuItem,
            this.toolStripSeparator14,
            this.eksportToolStripMenuItem,
            this.importToolStripMenuItem,
            this.toolStripSeparator1,
            this.drukujToolStripMenuItem,
            this.ustawieniaStronyToolStripMenuItem,
            this.podgladWydrukuToolStripMenuItem,
            this.toolStripSeparator7,
            this.koniecToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // nowyToolStripMenuItem
            // 
            this.nowyToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconNew;
            this.nowyToolStripMenuItem.Name = "nowyToolStripMenuItem";
            resources.ApplyResources(this.nowyToolStripMenuItem, "nowyToolStripMenuItem");
            this.nowyToolStripMenuItem.Click += new System.EventHandler(this.nowyToolStripMenuItem_Click);
            // 
            // czytajToolStripMenuItem
            // 
            this.czytajToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconOpen;
            this.czytajToolStripMenuItem.Name = "czytajToolStripMenuItem";
            resources.ApplyResources(this.czytajToolStripMenuItem, "czytajToolStripMenuItem");
            this.czytajToolStripMenuItem.Click += new System.EventHandler(this.czytajToolStripMenuItem_Click);
            // 
            // zapiszToolStripMenuItem
            // 
            this.zapiszToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconSave;
            this.zapiszToolStripMenuItem.Name = "zapiszToolStripMenuItem";
            resources.ApplyResources(this.zapiszToolStripMenuItem, "zapiszToolStripMenuItem");
            this.zapiszToolStripMenuItem.Click += new System.EventHandler(this.zapiszToolStripMenuItem_Click);
            // 
            // zapiszJakoToolStripMenuItem
            // 
            this.zapiszJakoToolStripMenuItem.Name = "zapiszJakoToolStripMenuItem";
            resources.ApplyResources(this.zapiszJakoToolStripMenuItem, "zapiszJakoToolStripMenuItem");
            this.zapiszJakoToolStripMenuItem.Click += new System.EventHandler(this.zapiszJakoToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // eksportToolStripMenuItem
            // 
            this.eksportToolStripMenuItem.Name = "eksportToolStripMenuItem";
            resources.ApplyResources(this.eksportToolStripMenuItem, "eksportToolStripMenuItem");
            this.eksportToolStripMenuItem.Click += new System.EventHandler(this.eksportToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // drukujToolStripMenuItem
            // 
            this.drukujToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconPrint;
            this.drukujToolStripMenuItem.Name = "drukujToolStripMenuItem";
            resources.ApplyResources(this.drukujToolStripMenuItem, "drukujToolStripMenuItem");
            this.drukujToolStripMenuItem.Click += new System.EventHandler(this.drukujToolStripMenuItem_Click);
            // 
            // ustawieniaStronyToolStripMenuItem
            // 
            this.ustawieniaStronyToolStripMenuItem.Name = "ustawieniaStronyToolStripMenuItem";
            resources.ApplyResources(this.ustawieniaStronyToolStripMenuItem, "ustawieniaStronyToolStripMenuItem");
            this.ustawieniaStronyToolStripMenuItem.Click += new System.EventHandler(this.ustawieniaStronyToolStripMenuItem_Click);
            // 
            // podgladWydrukuToolStripMenuItem
            // 
            this.podgladWydrukuToolStripMenuItem.Name = "podgladWydrukuToolStripMenuItem";
            resources.ApplyResources(this.podgladWydrukuToolStripMenuItem, "podgladWydrukuToolStripMenuItem");
            this.podgladWydrukuToolStripMenuItem.Click += new System.EventHandler(this.podgladWydrukuToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // koniecToolStripMenuItem
            // 
            this.koniecToolStripMenuItem.Name = "koniecToolStripMenuItem";
            resources.ApplyResources(this.koniecToolStripMenuItem, "koniecToolStripMenuItem");
            this.koniecToolStripMenuItem.Click += new System.EventHandler(this.koniecToolStripMenuItem_Click);
            // 
            // programyToolStripMenuItem
            // 
            this.programyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zapiszStronęProgramuToolStripMenuItem,
            this.zapiszStronęJakoToolStripMenuItem,
            this.otwórzStronęPrToolStripMenuItem,
            this.nowaStronaToolStripMenuItem});
            this.programyToolStripMenuItem.Name = "programyToolStripMenuItem";
            resources.ApplyResources(this.programyToolStripMenuItem, "programyToolStripMenuItem");
            // 
            // zapiszStronęProgramuToolStripMenuItem
            // 
            this.zapiszStronęProgramuToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconWritePage;
            this.zapiszStronęProgramuToolStripMenuItem.Name = "zapiszStronęProgramuToolStripMenuItem";
            resources.ApplyResources(this.zapiszStronęProgramuToolStripMenuItem, "zapiszStronęProgramuToolStripMenuItem");
            this.zapiszStronęProgramuToolStripMenuItem.Click += new System.EventHandler(this.zapiszStronęProgramuToolStripMenuItem_Click);
            // 
            // zapiszStronęJakoToolStripMenuItem
            // 
            this.zapiszStronęJakoToolStripMenuItem.Name = "zapiszStronęJakoToolStripMenuItem";
            resources.ApplyResources(this.zapiszStronęJakoToolStripMenuItem, "zapiszStronęJakoToolStripMenuItem");
            this.zapiszStronęJakoToolStripMenuItem.Click += new System.EventHandler(this.zapiszStronęJakoToolStripMenuItem_Click);
            // 
            // otwórzStronęPrToolStripMenuItem
            // 
            this.otwórzStronęPrToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconReadPage;
            this.otwórzStronęPrToolStripMenuItem.Name = "otwórzStronęPrToolStripMenuItem";
            resources.ApplyResources(this.otwórzStronęPrToolStripMenuItem, "otwórzStronęPrToolStripMenuItem");
            this.otwórzStronęPrToolStripMenuItem.Click += new System.EventHandler(this.otwórzStronęPrToolStripMenuItem_Click);
            // 
            // nowaStronaToolStripMenuItem
            // 
            this.nowaStronaToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconNowaStrona;
            this.nowaStronaToolStripMenuItem.Name = "nowaStronaToolStripMenuItem";
            resources.ApplyResources(this.nowaStronaToolStripMenuItem, "nowaStronaToolStripMenuItem");
            this.nowaStronaToolStripMenuItem.Click += new System.EventHandler(this.nowaStronaToolStripMenuItem_Click);
            // 
            // edycjaToolStripMenuItem
            // 
            this.edycjaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cofnijToolStripMenuItem,
            this.przywrócToolStripMenuItem,
            this.toolStripSeparator2,
            this.wytnijToolStripMenuItem,
            this.kopiujToolStripMenuItem,
            this.wklejToolStripMenuItem,
            this.usuńToolStripMenuItem,
            this.toolStripSeparator3,
            this.zaznaczWszystkoToolStripMenuItem,
            this.toolStripSeparator4,
            this.szukajToolStripMenuItem,
            this.znajdźKolejnyToolStripMenuItem,
            this.toolStripSeparator13,
            this.dodajPortToolStripMenuItem,
            this.odejmijPortToolStripMenuItem,
            this.toolStripSeparator16,
            this.DrugToolStripMenuItem});
            this.edycjaToolStripMenuItem.Name = "edycjaToolStripMenuItem";
            resources.ApplyResources(this.edycjaToolStripMenuItem, "edycjaToolStripMenuItem");
            // 
            // cofnijToolStripMenuItem
            // 
            resources.ApplyResources(this.cofnijToolStripMenuItem, "cofnijToolStripMenuItem");
            this.cofnijToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconUnDo;
            this.cofnijToolStripMenuItem.Name = "cofnijToolStripMenuItem";
            this.cofnijToolStripMenuItem.Click += new System.EventHandler(this.cofnijToolStripMenuItem_Click);
            // 
            // przywrócToolStripMenuItem
            // 
            resources.ApplyResources(this.przywrócToolStripMenuItem, "przywrócToolStripMenuItem");
            this.przywrócToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconReDo;
            this.przywrócToolStripMenuItem.Name = "przywrócToolStripMenuItem";
            this.przywrócToolStripMenuItem.Click += new System.EventHandler(this.przywrócToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // wytnijToolStripMenuItem
            // 
            this.wytnijToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconCut;
            this.wytnijToolStripMenuItem.Name = "wytnijToolStripMenuItem";
            resources.ApplyResources(this.wytnijToolStripMenuItem, "wytnijToolStripMenuItem");
            this.wytnijToolStripMenuItem.Click += new System.EventHandler(this.wytnijToolStripMenuItem_Click);
            // 
            // kopiujToolStripMenuItem
            // 
            this.kopiujToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconCopy;
            this.kopiujToolStripMenuItem.Name = "kopiujToolStripMenuItem";
            resources.ApplyResources(this.kopiujToolStripMenuItem, "kopiujToolStripMenuItem");
            this.kopiujToolStripMenuItem.Click += new System.EventHandler(this.kopiujToolStripMenuItem_Click);
            // 
            // wklejToolStripMenuItem
            // 
            resources.ApplyResources(this.wklejToolStripMenuItem, "wklejToolStripMenuItem");
            this.wklejToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconPaste;
            this.wklejToolStripMenuItem.Name = "wklejToolStripMenuItem";
            this.wklejToolStripMenuItem.Click += new System.EventHandler(this.wklejToolStripMenuItem_Click);
            // 
            // usuńToolStripMenuItem
            // 
            this.usuńToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconDelete;
            this.usuńToolStripMenuItem.Name = "usuńToolStripMenuItem";
            resources.ApplyResources(this.usuńToolStripMenuItem, "usuńToolStripMenuItem");
            this.usuńToolStripMenuItem.Click += new System.EventHandler(this.usuńToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // zaznaczWszystkoToolStripMenuItem
            // 
            this.zaznaczWszystkoToolStripMenuItem.Name = "zaznaczWszystkoToolStripMenuItem";
            resources.ApplyResources(this.zaznaczWszystkoToolStripMenuItem, "zaznaczWszystkoToolStripMenuItem");
            this.zaznaczWszystkoToolStripMenuItem.Click += new System.EventHandler(this.zaznaczWszystkoToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // szukajToolStripMenuItem
            // 
            this.szukajToolStripMenuItem.Name = "szukajToolStripMenuItem";
            resources.ApplyResources(this.szukajToolStripMenuItem, "szukajToolStripMenuItem");
            this.szukajToolStripMenuItem.Click += new System.EventHandler(this.szukajToolStripMenuItem_Click);
            // 
            // znajdźKolejnyToolStripMenuItem
            // 
            this.znajdźKolejnyToolStripMenuItem.Name = "znajdźKolejnyToolStripMenuItem";
            resources.ApplyResources(this.znajdźKolejnyToolStripMenuItem, "znajdźKolejnyToolStripMenuItem");
            this.znajdźKolejnyToolStripMenuItem.Click += new System.EventHandler(this.znajdźKolejnyToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // dodajPortToolStripMenuItem
            // 
            this.dodajPortToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconAddPort;
            this.dodajPortToolStripMenuItem.Name = "dodajPortToolStripMenuItem";
            resources.ApplyResources(this.dodajPortToolStripMenuItem, "dodajPortToolStripMenuItem");
            this.dodajPortToolStripMenuItem.Click += new System.EventHandler(this.dodajPortToolStripMenuItem_Click);
            // 
            // odejmijPortToolStripMenuItem
            // 
            this.odejmijPortToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconMinPort;
            this.odejmijPortToolStripMenuItem.Name = "odejmijPortToolStripMenuItem";
            resources.ApplyResources(this.odejmijPortToolStripMenuItem, "odejmijPortToolStripMenuItem");
            this.odejmijPortToolStripMenuItem.Click += new System.EventHandler(this.odejmijPortToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // DrugToolStripMenuItem
            // 
            this.DrugToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconDrug;
            this.DrugToolStripMenuItem.Name = "DrugToolStripMenuItem";
            resources.ApplyResources(this.DrugToolStripMenuItem, "DrugToolStripMenuItem");
            this.DrugToolStripMenuItem.Click += new System.EventHandler(this.DrugToolStripMenuItem_Click);
            // 
            // wstawToolStripMenuItem
            // 
            this.wstawToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.blokMenuItem,
            this.drutItem,
            this.punktMenuItem,
            this.toolStripSeparator11,
            this.adnotacjęToolStripMenuItem});
            this.wstawToolStripMenuItem.Name = "wstawToolStripMenuItem";
            resources.ApplyResources(this.wstawToolStripMenuItem, "wstawToolStripMenuItem");
            // 
            // blokMenuItem
            // 
            this.blokMenuItem.Image = global::Brivalin.Properties.Resources.TreeBlok;
            this.blokMenuItem.Name = "blokMenuItem";
            resources.ApplyResources(this.blokMenuItem, "blokMenuItem");
            this.blokMenuItem.Click += new System.EventHandler(this.blokMenuItem_Click);
            // 
            // drutItem
            // 
            this.drutItem.Image = global::Brivalin.Properties.Resources.TreeDrut;
            this.drutItem.Name = "drutItem";
            resources.ApplyResources(this.drutItem, "drutItem");
            this.drutItem.Click += new System.EventHandler(this.drutItem_Click);
            // 
            // punktMenuItem
            // 
            this.punktMenuItem.Image = global::Brivalin.Properties.Resources.TreePunkt;
            this.punktMenuItem.Name = "punktMenuItem";
            resources.ApplyResources(this.punktMenuItem, "punktMenuItem");
            this.punktMenuItem.Click += new System.EventHandler(this.punktMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // adnotacjęToolStripMenuItem
            // 
            this.adnotacjęToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconAdnotacja;
            this.adnotacjęToolStripMenuItem.Name = "adnotacjęToolStripMenuItem";
            resources.ApplyResources(this.adnotacjęToolStripMenuItem, "adnotacjęToolStripMenuItem");
            this.adnotacjęToolStripMenuItem.Click += new System.EventHandler(this.adnotacjęToolStripMenuItem_Click);
            // 
            // narzędziaToolStripMenuItem
            // 
            this.narzędziaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kompilacjaToolStripMenuItem,
            this.ładowanieToolStripMenuItem,
            this.toolStripSeparator12,
            this.opcjeToolStripMenuItem});
            this.narzędziaToolStripMenuItem.Name = "narzędziaToolStripMenuItem";
            resources.ApplyResources(this.narzędziaToolStripMenuItem, "narzędziaToolStripMenuItem");
            // 
            // kompilacjaToolStripMenuItem
            // 
            this.kompilacjaToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconKompilacja;
            this.kompilacjaToolStripMenuItem.Name = "kompilacjaToolStripMenuItem";
            resources.ApplyResources(this.kompilacjaToolStripMenuItem, "kompilacjaToolStripMenuItem");
            this.kompilacjaToolStripMenuItem.Click += new System.EventHandler(this.kompilacjaToolStripMenuItem_Click);
            // 
            // ładowanieToolStripMenuItem
            // 
            this.ładowanieToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconLaduj;
            this.ładowanieToolStripMenuItem.Name = "ładowanieToolStripMenuItem";
            resources.ApplyResources(this.ładowanieToolStripMenuItem, "ładowanieToolStripMenuItem");
            this.ładowanieToolStripMenuItem.Click += new System.EventHandler(this.ładowanieToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // opcjeToolStripMenuItem
            // 
            this.opcjeToolStripMenuItem.Name = "opcjeToolStripMenuItem";
            resources.ApplyResources(this.opcjeToolStripMenuItem, "opcjeToolStripMenuItem");
            this.opcjeToolStripMenuItem.Click += new System.EventHandler(this.opcjeToolStripMenuItem_Click);
            // 
            // widokToolStripMenuItem
            // 
            this.widokToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.roboczyToolStripMenuItem,
            this.powiększToolStripMenuItem,
            this.pomniejszToolStripMenuItem});
            this.widokToolStripMenuItem.Name = "widokToolStripMenuItem";
            resources.ApplyResources(this.widokToolStripMenuItem, "widokToolStripMenuItem");
            // 
            // roboczyToolStripMenuItem
            // 
            this.roboczyToolStripMenuItem.Name = "roboczyToolStripMenuItem";
            resources.ApplyResources(this.roboczyToolStripMenuItem, "roboczyToolStripMenuItem");
            this.roboczyToolStripMenuItem.Click += new System.EventHandler(this.roboczyToolStripMenuItem_Click);
            // 
            // powiększToolStripMenuItem
            // 
            this.powiększToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconPowieksz;
            this.powiększToolStripMenuItem.Name = "powiększToolStripMenuItem";
            resources.ApplyResources(this.powiększToolStripMenuItem, "powiększToolStripMenuItem");
            this.powiększToolStripMenuItem.Click += new System.EventHandler(this.powiększToolStripMenuItem_Click);
            // 
            // pomniejszToolStripMenuItem
            // 
            this.pomniejszToolStripMenuItem.Image = global::Brivalin.Properties.Resources.IconPomniejsz;
            this.pomniejszToolStripMenuItem.Name = "pomniejszToolStripMenuItem";
            resources.ApplyResources(this.pomniejszToolStripMenuItem, "pomniejszToolStripMenuItem");
            this.pomniejszToolStripMenuItem.Click += new System.EventHandler(this.pomniejszToolStripMenuItem_Click);
            // 
            // pomocToolStripMenuItem
            // 
            this.pomocToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zawartośćPomocyToolStripMenuItem,
            this.toolStripSeparator20,
            this.oProgramieToolStripMenuItem});
            this.pomocToolStripMenuItem.Name = "pomocToolStripMenuItem";
            resources.ApplyResources(this.pomocToolStripMenuItem, "pomocToolStripMenuItem");
            // 
            // zawartośćPomocyToolStripMenuItem
            // 
            this.zawartośćPomocyToolStripMenuItem.Name = "zawartośćPomocyToolStripMenuItem";
            resources.ApplyResources(this.zawartośćPomocyToolStripMenuItem, "zawartośćPomocyToolStripMenuItem");
            this.zawartośćPomocyToolStripMenuItem.Click += new System.EventHandler(this.zawartośćPomocyToolStripMenuItem_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // oProgramieToolStripMenuItem
            // 
            this.oProgramieToolStripMenuItem.Name = "oProgramieToolStripMenuItem";
            resources.ApplyResources(this.oProgramieToolStripMenuItem, "oProgramieToolStripMenuItem");
            this.oProgramieToolStripMenuItem.Click += new System.EventHandler(this.oProgramieToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonNew,
            this.toolButtonOpen,
            this.toolButtonSave,
            this.toolStripSeparator15,
            this.toolStripNowaStrona,
            this.toolStripPageRead,
            this.toolStripZapiszStronę,
            this.toolStripSeparator5,
            this.toolButtonPrint,
            this.toolStripSeparator6,
            this.toolButtonCut,
            this.toolButtonCopy,
            this.toolButtonPaste,
            this.toolStripDelete,
            this.toolStripSeparator9,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripSeparator22,
            this.toolStripButtonUnDo,
            this.toolStripButtonReDo,
            this.toolStripSeparator17,
            this.toolButtonBlok,
            this.toolButtonPunkt,
            this.toolButtonDrut,
            this.toolStripButtonAdnotacje,
            this.toolStripSeparator10,
            this.toolStripButtonDrug,
            this.toolStripSeparator8,
            this.toolStripButtonKompilacja,
            this.toolStripButtonLaduj,
            this.toolStripSeparator18});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolButtonNew
            // 
            this.toolButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonNew.Image = global::Brivalin.Properties.Resources.IconNew;
            resources.ApplyResources(this.toolButtonNew, "toolButtonNew");
            this.toolButtonNew.Name = "toolButtonNew";
            this.toolButtonNew.Click += new System.EventHandler(this.toolButtonNew_Click);
            // 
            // toolButtonOpen
            // 
            this.toolButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonOpen.Image = global::Brivalin.Properties.Resources.IconOpen;
            resources.ApplyResources(this.toolButtonOpen, "toolButtonOpen");
            this.toolButtonOpen.Name = "toolButtonOpen";
            this.toolButtonOpen.Click += new System.EventHandler(this.toolButtonOpen_Click);
            // 
            // toolButtonSave
            // 
            this.toolButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonSave.Image = global::Brivalin.Properties.Resources.IconSave;
            resources.ApplyResources(this.toolButtonSave, "toolButtonSave");
            this.toolButtonSave.Name = "toolButtonSave";
            this.toolButtonSave.Click += new System.EventHandler(this.toolButtonSave_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // toolStripNowaStrona
            // 
            this.toolStripNowaStrona.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripNowaStrona, "toolStripNowaStrona");
            this.toolStripNowaStrona.Name = "toolStripNowaStrona";
            this.toolStripNowaStrona.Click += new System.EventHandler(this.toolStripNowaStrona_Click);
            // 
            // toolStripPageRead
            // 
            this.toolStripPageRead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripPageRead, "toolStripPageRead");
            this.toolStripPageRead.Name = "toolStripPageRead";
            this.toolStripPageRead.Click += new System.EventHandler(this.toolStripPageRead_Click);
            // 
            // toolStripZapiszStronę
            // 
            this.toolStripZapiszStronę.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripZapiszStronę.Image = global::Brivalin.Properties.Resources.IconWritePage;
            resources.ApplyResources(this.toolStripZapiszStronę, "toolStripZapiszStronę");
            this.toolStripZapiszStronę.Name = "toolStripZapiszStronę";
            this.toolStripZapiszStronę.Click += new System.EventHandler(this.toolStripZapiszStronę_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolButtonPrint
            // 
            this.toolButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonPrint.Image = global::Brivalin.Properties.Resources.IconPrint;
            resources.ApplyResources(this.toolButtonPrint, "toolButtonPrint");
            this.toolButtonPrint.Name = "toolButtonPrint";
            this.toolButtonPrint.Click += new System.EventHandler(this.toolButtonPrint_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // toolButtonCut
            // 
            this.toolButtonCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolButtonCut, "toolButtonCut");
            this.toolButtonCut.Image = global::Brivalin.Properties.Resources.IconCut;
            this.toolButtonCut.Name = "toolButtonCut";
            this.toolButtonCut.Click += new System.EventHandler(this.toolButtonCut_Click);
            // 
            // toolButtonCopy
            // 
            this.toolButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolButtonCopy, "toolButtonCopy");
            this.toolButtonCopy.Image = global::Brivalin.Properties.Resources.IconCopy;
            this.toolButtonCopy.Name = "toolButtonCopy";
            this.toolButtonCopy.Click += new System.EventHandler(this.toolButtonCopy_Click);
            // 
            // toolButtonPaste
            // 
            this.toolButtonPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolButtonPaste, "toolButtonPaste");
            this.toolButtonPaste.Image = global::Brivalin.Properties.Resources.IconPaste;
            this.toolButtonPaste.Name = "toolButtonPaste";
            this.toolButtonPaste.Click += new System.EventHandler(this.toolButtonPaste_Click);
            // 
            // toolStripDelete
            // 
            this.toolStripDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripDelete, "toolStripDelete");
            this.toolStripDelete.Name = "toolStripDelete";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Image = global::Brivalin.Properties.Resources.IconPowieksz;
            resources.ApplyResources(this.toolStripButtonZoomIn, "toolStripButtonZoomIn");
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = global::Brivalin.Properties.Resources.IconPomniejsz;
            resources.ApplyResources(this.toolStripButtonZoomOut, "toolStripButtonZoomOut");
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            // 
            // toolStripButtonUnDo
            // 
            this.toolStripButtonUnDo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonUnDo, "toolStripButtonUnDo");
            this.toolStripButtonUnDo.Name = "toolStripButtonUnDo";
            this.toolStripButtonUnDo.Click += new System.EventHandler(this.toolStripButtonUnDo_Click);
            // 
            // toolStripButtonReDo
            // 
            this.toolStripButtonReDo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonReDo, "toolStripButtonReDo");
            this.toolStripButtonReDo.Name = "toolStripButtonReDo";
            this.toolStripButtonReDo.Click += new System.EventHandler(this.toolStripButtonReDo_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // toolButtonBlok
            // 
            this.toolButtonBlok.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonBlok.Image = global::Brivalin.Properties.Resources.TreeBlok;
            resources.ApplyResources(this.toolButtonBlok, "toolButtonBlok");
            this.toolButtonBlok.Name = "toolButtonBlok";
            this.toolButtonBlok.Click += new System.EventHandler(this.toolButtonBlok_Click);
            // 
            // toolButtonPunkt
            // 
            this.toolButtonPunkt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonPunkt.Image = global::Brivalin.Properties.Resources.TreePunkt;
            resources.ApplyResources(this.toolButtonPunkt, "toolButtonPunkt");
            this.toolButtonPunkt.Name = "toolButtonPunkt";
            this.toolButtonPunkt.Click += new System.EventHandler(this.toolButtonPunkt_Click);
            // 
            // toolButtonDrut
            // 
            this.toolButtonDrut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonDrut.Image = global::Brivalin.Properties.Resources.TreeDrut;
            resources.ApplyResources(this.toolButtonDrut, "toolButtonDrut");
            this.toolButtonDrut.Name = "toolButtonDrut";
            this.toolButtonDrut.Click += new System.EventHandler(this.toolButtonDrut_Click);
            // 
            // toolStripButtonAdnotacje
            // 
            this.toolStripButtonAdnotacje.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAdnotacje.Image = global::Brivalin.Properties.Resources.IconAdnotacja;
            resources.ApplyResources(this.toolStripButtonAdnotacje, "toolStripButtonAdnotacje");
            this.toolStripButtonAdnotacje.Name = "toolStripButtonAdnotacje";
            this.toolStripButtonAdnotacje.Click += new System.EventHandler(this.toolStripButtonAdnotacje_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // toolStripButtonDrug
            // 
            this.toolStripButtonDrug.CheckOnClick = true;
            this.toolStripButtonDrug.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDrug.Image = global::Brivalin.Properties.Resources.IconDrug;
            resources.ApplyResources(this.toolStripButtonDrug, "toolStripButtonDrug");
            this.toolStripButtonDrug.Name = "toolStripButtonDrug";
            this.toolStripButtonDrug.Click += new System.EventHandler(this.toolStripButtonDrug_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // toolStripButtonKompilacja
            // 
            this.toolStripButtonKompilacja.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonKompilacja, "toolStripButtonKompilacja");
            this.toolStripButtonKompilacja.Name = "toolStripButtonKompilacja";
            this.toolStripButtonKompilacja.Click += new System.EventHandler(this.toolStripButtonKompilacja_Click);
            // 
            // toolStripButtonLaduj
            // 
            this.toolStripButtonLaduj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonLaduj, "toolStripButtonLaduj");
            this.toolStripButtonLaduj.Name = "toolStripButtonLaduj";
            this.toolStripButtonLaduj.Click += new System.EventHandler(this.toolStripButtonLaduj_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabelStrona,
            this.toolStripStatusLabelDrug});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // StatusLabelStrona
            // 
            this.StatusLabelStrona.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.StatusLabelStrona.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.StatusLabelStrona.Name = "StatusLabelStrona";
            resources.ApplyResources(this.StatusLabelStrona, "StatusLabelStrona");
            this.StatusLabelStrona.Spring = true;
            // 
            // toolStripStatusLabelDrug
            // 
            this.toolStripStatusLabelDrug.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabelDrug.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.toolStripStatusLabelDrug.ForeColor = System.Drawing.Color.Blue;
            this.toolStripStatusLabelDrug.Name = "toolStripStatusLabelDrug";
            resources.ApplyResources(this.toolStripStatusLabelDrug, "toolStripStatusLabelDrug");
            this.toolStripStatusLabelDrug.Spring = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "str";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "str";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printPreviewDialog1
            // 
            resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuEdit.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem nowyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem czytajToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zapiszToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zapiszJakoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem koniecToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem wstawToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blokMenuItem;
        private System.Windows.Forms.ToolStripMenuItem punktMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drutItem;
        private System.Windows.Forms.ToolStripButton toolButtonNew;
        private System.Windows.Forms.ToolStripButton toolButtonOpen;
        private System.Windows.Forms.ToolStripButton toolButtonSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolButtonPrint;
        private System.Windows.Forms.ToolStripMenuItem drukujToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolButtonCut;
        private System.Windows.Forms.ToolStripButton toolButtonCopy;
        private System.Windows.Forms.ToolStripMenuItem narzędziaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kompilacjaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ładowanieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pomocToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolButtonPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton toolButtonBlok;
        private System.Windows.Forms.ToolStripButton toolButtonPunkt;
        private System.Windows.Forms.ToolStripButton toolButtonDrut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem edycjaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cofnijToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem przywrócToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem wytnijToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kopiujToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wklejToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usuńToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zaznaczWszystkoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem szukajToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonDrug;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolStripZapiszStronę;
        private System.Windows.Forms.ToolStripMenuItem programyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zapiszStronęProgramuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zapiszStronęJakoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otwórzStronęPrToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabelStrona;
        private System.Windows.Forms.ContextMenuStrip contextMenuTree;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem opcjeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem dodajPortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem odejmijPortToolStripMenuItem;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem eksportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nowaStronaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripButton toolStripPageRead;
        private System.Windows.Forms.ToolStripButton toolStripDelete;
        private System.Windows.Forms.ToolStripButton toolStripNowaStrona;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem DrugToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonReDo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripButton toolStripButtonUnDo;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelDrug;
        private System.Windows.Forms.ToolStripButton toolStripButtonKompilacja;
        private System.Windows.Forms.ToolStripButton toolStripButtonLaduj;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ContextMenuStrip contextMenuEdit;
        private System.Windows.Forms.ToolStripMenuItem usuńToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem zmieńToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem zawartośćPomocyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem oProgramieToolStripMenuItem;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.ToolStripMenuItem ustawieniaStronyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem podgladWydrukuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem widokToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem roboczyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem powiększToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pomniejszToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem adnotacjeToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonAdnotacje;
        private System.Windows.Forms.ToolStripMenuItem adnotacjęToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem znajdźKolejnyToolStripMenuItem;
    }
}
