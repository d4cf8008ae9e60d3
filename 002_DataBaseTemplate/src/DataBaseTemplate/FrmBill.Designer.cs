namespace DataBaseTemplate
{
    partial class FrmBill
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
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBill));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.dataNavigator1 = new DevExpress.XtraEditors.DataNavigator();
            this.PnlMain = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colguid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colparentguid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colmatguid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colnumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colmat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BtnSelectMat = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colqty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colqtyout = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colprice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colvatpercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colvat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colpricewithvat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldiscountpercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltotalnet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colisfree = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsInstall = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colnote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BtnRowPrintItem = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.TxtNote = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.PnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.ChkHeaderFooter = new DevExpress.XtraEditors.CheckEdit();
            this.ChkShowFly = new DevExpress.XtraEditors.CheckEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.MenuPreview = new DevExpress.XtraBars.BarButtonItem();
            this.MenuDesign = new DevExpress.XtraBars.BarButtonItem();
            this.MenuExportToPDF = new DevExpress.XtraBars.BarButtonItem();
            this.MenuAddNewRowUp = new DevExpress.XtraBars.BarButtonItem();
            this.MenuAddNewRowDown = new DevExpress.XtraBars.BarButtonItem();
            this.BtnPrint = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.BtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.BtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.BtnConvertToSupplyOffer = new DevExpress.XtraEditors.SimpleButton();
            this.BtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.BtnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.BtnNew = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.TxtTotalNet = new DevExpress.XtraEditors.TextEdit();
            this.TxtFreeItems = new DevExpress.XtraEditors.TextEdit();
            this.TxtVat = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.TxtTotal = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.TxtExtraPercent = new DevExpress.XtraEditors.TextEdit();
            this.TxtDiscountPercent = new DevExpress.XtraEditors.TextEdit();
            this.TxtExtra = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.TxtDiscount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.dtRegDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.TxtNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.PnlTop = new DevExpress.XtraEditors.PanelControl();
            this.TxtPayment = new DevExpress.XtraEditors.MemoEdit();
            this.TxtSelectAgent = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.TxtSelectCustomer = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.CmbOfferName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.CmbOfferState = new DevExpress.XtraEditors.ComboBoxEdit();
            this.LblState = new DevExpress.XtraEditors.LabelControl();
            this.LblEndDate = new DevExpress.XtraEditors.LabelControl();
            this.dtEndDate = new DevExpress.XtraEditors.DateEdit();
            this.LblOfferName = new DevExpress.XtraEditors.LabelControl();
            this.TxtSupplyDays = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.TxtAddress = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.LblAddress = new DevExpress.XtraEditors.LabelControl();
            this.TxtNotifyBefore = new DevExpress.XtraEditors.TextEdit();
            this.LblDay = new DevExpress.XtraEditors.LabelControl();
            this.LblNotify = new DevExpress.XtraEditors.LabelControl();
            this.TxtWarrent = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.TxtLocation = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.dragDropEvents1 = new DevExpress.Utils.DragDrop.DragDropEvents(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.PnlMain)).BeginInit();
            this.PnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnSelectMat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnRowPrintItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PnlBottom)).BeginInit();
            this.PnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChkHeaderFooter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkShowFly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtTotalNet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtFreeItems.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtVat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtExtraPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtDiscountPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtExtra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRegDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRegDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PnlTop)).BeginInit();
            this.PnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSelectAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSelectCustomer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbOfferName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbOfferState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSupplyDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNotifyBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtWarrent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataNavigator1
            // 
            this.dataNavigator1.Buttons.Append.Visible = false;
            this.dataNavigator1.Buttons.CancelEdit.Visible = false;
            this.dataNavigator1.Buttons.EndEdit.Visible = false;
            this.dataNavigator1.Buttons.Remove.Visible = false;
            this.dataNavigator1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dataNavigator1.Location = new System.Drawing.Point(2, 2);
            this.dataNavigator1.Name = "dataNavigator1";
            this.dataNavigator1.Size = new System.Drawing.Size(222, 31);
            this.dataNavigator1.TabIndex = 18;
            this.dataNavigator1.Text = "dataNavigator1";
            this.dataNavigator1.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            this.dataNavigator1.TextStringFormat = "{1} / {0}";
            // 
            // PnlMain
            // 
            this.PnlMain.Controls.Add(this.gridControl1);
            this.PnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlMain.Location = new System.Drawing.Point(0, 174);
            this.PnlMain.Name = "PnlMain";
            this.PnlMain.Size = new System.Drawing.Size(1179, 238);
            this.PnlMain.TabIndex = 0;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(2, 2);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.BtnSelectMat,
            this.BtnRowPrintItem,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2});
            this.gridControl1.Size = new System.Drawing.Size(1175, 234);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.behaviorManager1.SetBehaviors(this.gridView1, new DevExpress.Utils.Behaviors.Behavior[] {
            ((DevExpress.Utils.Behaviors.Behavior)(DevExpress.Utils.DragDrop.DragDropBehavior.Create(typeof(DevExpress.XtraGrid.Extensions.ColumnViewDragDropSource), true, true, true, true, this.dragDropEvents1)))});
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colguid,
            this.colparentguid,
            this.colmatguid,
            this.colnumber,
            this.colmat,
            this.colqty,
            this.colqtyout,
            this.colprice,
            this.colvatpercent,
            this.colvat,
            this.colpricewithvat,
            this.coldiscount,
            this.coldiscountpercent,
            this.coltotal,
            this.coltotalnet,
            this.colisfree,
            this.colIsInstall,
            this.colnote});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
            // 
            // colguid
            // 
            this.colguid.Caption = "guid";
            this.colguid.FieldName = "guid";
            this.colguid.Name = "colguid";
            // 
            // colparentguid
            // 
            this.colparentguid.Caption = "parentguid";
            this.colparentguid.FieldName = "parentguid";
            this.colparentguid.Name = "colparentguid";
            // 
            // colmatguid
            // 
            this.colmatguid.Caption = "matguid";
            this.colmatguid.FieldName = "matguid";
            this.colmatguid.Name = "colmatguid";
            // 
            // colnumber
            // 
            this.colnumber.Caption = "م";
            this.colnumber.FieldName = "number";
            this.colnumber.Name = "colnumber";
            this.colnumber.OptionsColumn.FixedWidth = true;
            this.colnumber.Visible = true;
            this.colnumber.VisibleIndex = 0;
            this.colnumber.Width = 50;
            // 
            // colmat
            // 
            this.colmat.Caption = "المادة";
            this.colmat.ColumnEdit = this.BtnSelectMat;
            this.colmat.FieldName = "mat";
            this.colmat.Name = "colmat";
            this.colmat.Visible = true;
            this.colmat.VisibleIndex = 1;
            this.colmat.Width = 30;
            // 
            // BtnSelectMat
            // 
            this.BtnSelectMat.AutoHeight = false;
            this.BtnSelectMat.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.BtnSelectMat.Name = "BtnSelectMat";
            this.BtnSelectMat.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SelectItem_ButtonClick);
            this.BtnSelectMat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectItem_KeyDown);
            // 
            // colqty
            // 
            this.colqty.Caption = "الكمية";
            this.colqty.FieldName = "qty";
            this.colqty.Name = "colqty";
            this.colqty.OptionsColumn.FixedWidth = true;
            this.colqty.Visible = true;
            this.colqty.VisibleIndex = 2;
            // 
            // colqtyout
            // 
            this.colqtyout.Caption = "كمية التوريد";
            this.colqtyout.FieldName = "qtyout";
            this.colqtyout.Name = "colqtyout";
            this.colqtyout.OptionsColumn.FixedWidth = true;
            this.colqtyout.Visible = true;
            this.colqtyout.VisibleIndex = 3;
            this.colqtyout.Width = 100;
            // 
            // colprice
            // 
            this.colprice.Caption = "السعر";
            this.colprice.FieldName = "price";
            this.colprice.Name = "colprice";
            this.colprice.OptionsColumn.FixedWidth = true;
            this.colprice.Visible = true;
            this.colprice.VisibleIndex = 4;
            this.colprice.Width = 100;
            // 
            // colvatpercent
            // 
            this.colvatpercent.Caption = "نسبة الضريبة";
            this.colvatpercent.FieldName = "vatpercent";
            this.colvatpercent.Name = "colvatpercent";
            this.colvatpercent.OptionsColumn.FixedWidth = true;
            this.colvatpercent.Width = 100;
            // 
            // colvat
            // 
            this.colvat.Caption = "الضريبة";
            this.colvat.FieldName = "vat";
            this.colvat.Name = "colvat";
            this.colvat.OptionsColumn.FixedWidth = true;
            this.colvat.Visible = true;
            this.colvat.VisibleIndex = 5;
            // 
            // colpricewithvat
            // 
            this.colpricewithvat.Caption = "السعر مع الضريبة";
            this.colpricewithvat.FieldName = "pricewithvat";
            this.colpricewithvat.Name = "colpricewithvat";
            this.colpricewithvat.OptionsColumn.FixedWidth = true;
            this.colpricewithvat.Visible = true;
            this.colpricewithvat.VisibleIndex = 6;
            this.colpricewithvat.Width = 100;
            // 
            // coldiscount
            // 
            this.coldiscount.Caption = "الخصم";
            this.coldiscount.FieldName = "discount";
            this.coldiscount.Name = "coldiscount";
            this.coldiscount.OptionsColumn.FixedWidth = true;
            this.coldiscount.Visible = true;
            this.coldiscount.VisibleIndex = 7;
            // 
            // coldiscountpercent
            // 
            this.coldiscountpercent.Caption = "نسبة الخصم";
            this.coldiscountpercent.FieldName = "discountpercent";
            this.coldiscountpercent.Name = "coldiscountpercent";
            this.coldiscountpercent.OptionsColumn.FixedWidth = true;
            this.coldiscountpercent.Visible = true;
            this.coldiscountpercent.VisibleIndex = 8;
            this.coldiscountpercent.Width = 100;
            // 
            // coltotal
            // 
            this.coltotal.Caption = "الإجمالي";
            this.coltotal.FieldName = "total";
            this.coltotal.Name = "coltotal";
            this.coltotal.OptionsColumn.FixedWidth = true;
            this.coltotal.Visible = true;
            this.coltotal.VisibleIndex = 9;
            this.coltotal.Width = 100;
            // 
            // coltotalnet
            // 
            this.coltotalnet.Caption = "الصافي";
            this.coltotalnet.FieldName = "totalnet";
            this.coltotalnet.Name = "coltotalnet";
            this.coltotalnet.OptionsColumn.FixedWidth = true;
            this.coltotalnet.Visible = true;
            this.coltotalnet.VisibleIndex = 10;
            this.coltotalnet.Width = 125;
            // 
            // colisfree
            // 
            this.colisfree.Caption = "مجاني";
            this.colisfree.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colisfree.FieldName = "isfree";
            this.colisfree.Name = "colisfree";
            this.colisfree.OptionsColumn.FixedWidth = true;
            this.colisfree.Visible = true;
            this.colisfree.VisibleIndex = 11;
            this.colisfree.Width = 45;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colIsInstall
            // 
            this.colIsInstall.Caption = "شامل التركيب";
            this.colIsInstall.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colIsInstall.FieldName = "isinstall";
            this.colIsInstall.Name = "colIsInstall";
            this.colIsInstall.OptionsColumn.FixedWidth = true;
            this.colIsInstall.Visible = true;
            this.colIsInstall.VisibleIndex = 12;
            this.colIsInstall.Width = 90;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // colnote
            // 
            this.colnote.Caption = "ملاحظات";
            this.colnote.FieldName = "note";
            this.colnote.Name = "colnote";
            this.colnote.OptionsColumn.FixedWidth = true;
            this.colnote.Visible = true;
            this.colnote.VisibleIndex = 13;
            this.colnote.Width = 100;
            // 
            // BtnRowPrintItem
            // 
            this.BtnRowPrintItem.AutoHeight = false;
            editorButtonImageOptions1.Image = ((System.Drawing.Image)(resources.GetObject("editorButtonImageOptions1.Image")));
            this.BtnRowPrintItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.BtnRowPrintItem.Name = "BtnRowPrintItem";
            this.BtnRowPrintItem.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // TxtNote
            // 
            this.TxtNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtNote.Location = new System.Drawing.Point(530, 110);
            this.TxtNote.Name = "TxtNote";
            this.TxtNote.Size = new System.Drawing.Size(568, 20);
            this.TxtNote.TabIndex = 6;
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Location = new System.Drawing.Point(1104, 113);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(41, 13);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "ملاحظات";
            // 
            // PnlBottom
            // 
            this.PnlBottom.Controls.Add(this.ChkHeaderFooter);
            this.PnlBottom.Controls.Add(this.ChkShowFly);
            this.PnlBottom.Controls.Add(this.BtnPrint);
            this.PnlBottom.Controls.Add(this.BtnCancel);
            this.PnlBottom.Controls.Add(this.BtnDelete);
            this.PnlBottom.Controls.Add(this.BtnConvertToSupplyOffer);
            this.PnlBottom.Controls.Add(this.BtnEdit);
            this.PnlBottom.Controls.Add(this.BtnAdd);
            this.PnlBottom.Controls.Add(this.BtnNew);
            this.PnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PnlBottom.Location = new System.Drawing.Point(0, 477);
            this.PnlBottom.Name = "PnlBottom";
            this.PnlBottom.Size = new System.Drawing.Size(1179, 58);
            this.PnlBottom.TabIndex = 0;
            // 
            // ChkHeaderFooter
            // 
            this.ChkHeaderFooter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkHeaderFooter.Location = new System.Drawing.Point(510, 30);
            this.ChkHeaderFooter.Name = "ChkHeaderFooter";
            this.ChkHeaderFooter.Properties.Caption = "الترويسة و التذييل";
            this.ChkHeaderFooter.Size = new System.Drawing.Size(134, 20);
            this.ChkHeaderFooter.TabIndex = 12;
            this.ChkHeaderFooter.CheckedChanged += new System.EventHandler(this.ChkHeaderFooter_CheckedChanged);
            // 
            // ChkShowFly
            // 
            this.ChkShowFly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkShowFly.Location = new System.Drawing.Point(510, 9);
            this.ChkShowFly.MenuManager = this.barManager1;
            this.ChkShowFly.Name = "ChkShowFly";
            this.ChkShowFly.Properties.Caption = "أجور و تذاكر الطيران";
            this.ChkShowFly.Size = new System.Drawing.Size(134, 20);
            this.ChkShowFly.TabIndex = 12;
            this.ChkShowFly.CheckedChanged += new System.EventHandler(this.ChkShowFly_CheckedChanged);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.MenuPreview,
            this.MenuDesign,
            this.MenuExportToPDF,
            this.MenuAddNewRowUp,
            this.MenuAddNewRowDown});
            this.barManager1.MaxItemId = 9;
            this.barManager1.RightToLeft = DevExpress.Utils.DefaultBoolean.False;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1179, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 535);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1179, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 535);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1179, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 535);
            // 
            // MenuPreview
            // 
            this.MenuPreview.Caption = "معاينة";
            this.MenuPreview.Id = 0;
            this.MenuPreview.Name = "MenuPreview";
            this.MenuPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuPreview_ItemClick);
            // 
            // MenuDesign
            // 
            this.MenuDesign.Caption = "تصميم";
            this.MenuDesign.Id = 1;
            this.MenuDesign.Name = "MenuDesign";
            this.MenuDesign.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuDesign_ItemClick);
            // 
            // MenuExportToPDF
            // 
            this.MenuExportToPDF.Caption = "تصدير إلى PDF";
            this.MenuExportToPDF.Id = 4;
            this.MenuExportToPDF.Name = "MenuExportToPDF";
            this.MenuExportToPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuExportToPDF_ItemClick);
            // 
            // MenuAddNewRowUp
            // 
            this.MenuAddNewRowUp.Caption = "إدراج سطر فارغ للأعلى";
            this.MenuAddNewRowUp.Id = 7;
            this.MenuAddNewRowUp.Name = "MenuAddNewRowUp";
            this.MenuAddNewRowUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuAddNewRowUp_ItemClick);
            // 
            // MenuAddNewRowDown
            // 
            this.MenuAddNewRowDown.Caption = "إدراج سطر فارغ للأسفل";
            this.MenuAddNewRowDown.Id = 8;
            this.MenuAddNewRowDown.Name = "MenuAddNewRowDown";
            this.MenuAddNewRowDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuAddNewRowDown_ItemClick);
            // 
            // BtnPrint
            // 
            this.BtnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnPrint.DropDownControl = this.popupMenu1;
            this.BtnPrint.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BtnPrint.ImageOptions.Image")));
            this.BtnPrint.Location = new System.Drawing.Point(650, 10);
            this.BtnPrint.Name = "BtnPrint";
            this.BtnPrint.Size = new System.Drawing.Size(103, 38);
            this.BtnPrint.TabIndex = 11;
            this.BtnPrint.Text = "طباعة F8";
            this.BtnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuDesign),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuExportToPDF)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu1_BeforePopup);
            // 
            // BtnCancel
            // 
            this.BtnCancel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BtnCancel.ImageOptions.Image")));
            this.BtnCancel.Location = new System.Drawing.Point(12, 10);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(103, 38);
            this.BtnCancel.TabIndex = 6;
            this.BtnCancel.Text = "إلغاء الأمر";
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnDelete
            // 
            this.BtnDelete.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BtnDelete.ImageOptions.Image")));
            this.BtnDelete.Location = new System.Drawing.Point(121, 10);
            this.BtnDelete.Name = "BtnDelete";
            this.BtnDelete.Size = new System.Drawing.Size(103, 38);
            this.BtnDelete.TabIndex = 7;
            this.BtnDelete.Text = "حذف";
            this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // BtnConvertToSupplyOffer
            // 
            this.BtnConvertToSupplyOffer.ImageOptions.Image = global::DataBaseTemplate.Properties.Resources.converttorange_32x32;
            this.BtnConvertToSupplyOffer.Location = new System.Drawing.Point(230, 10);
            this.BtnConvertToSupplyOffer.Name = "BtnConvertToSupplyOffer";
            this.BtnConvertToSupplyOffer.Size = new System.Drawing.Size(172, 38);
            this.BtnConvertToSupplyOffer.TabIndex = 1;
            this.BtnConvertToSupplyOffer.Text = "تحويل إلى عقد توريد";
            this.BtnConvertToSupplyOffer.Click += new System.EventHandler(this.BtnConvertToSupplyOffer_Click);
            // 
            // BtnEdit
            // 
            this.BtnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnEdit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BtnEdit.ImageOptions.Image")));
            this.BtnEdit.Location = new System.Drawing.Point(759, 10);
            this.BtnEdit.Name = "BtnEdit";
            this.BtnEdit.Size = new System.Drawing.Size(103, 38);
            this.BtnEdit.TabIndex = 1;
            this.BtnEdit.Text = "تعديل";
            this.BtnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
            // 
            // BtnAdd
            // 
            this.BtnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnAdd.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BtnAdd.ImageOptions.Image")));
            this.BtnAdd.Location = new System.Drawing.Point(868, 10);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(103, 38);
            this.BtnAdd.TabIndex = 0;
            this.BtnAdd.Text = "إضافة F9";
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // BtnNew
            // 
            this.BtnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnNew.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BtnNew.ImageOptions.Image")));
            this.BtnNew.Location = new System.Drawing.Point(977, 10);
            this.BtnNew.Name = "BtnNew";
            this.BtnNew.Size = new System.Drawing.Size(103, 38);
            this.BtnNew.TabIndex = 10;
            this.BtnNew.Text = "جديد F7";
            this.BtnNew.Click += new System.EventHandler(this.BtnNew_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.dataNavigator1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1179, 35);
            this.panelControl1.TabIndex = 1;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.TxtTotalNet);
            this.panelControl2.Controls.Add(this.TxtFreeItems);
            this.panelControl2.Controls.Add(this.TxtVat);
            this.panelControl2.Controls.Add(this.labelControl4);
            this.panelControl2.Controls.Add(this.TxtTotal);
            this.panelControl2.Controls.Add(this.labelControl16);
            this.panelControl2.Controls.Add(this.labelControl11);
            this.panelControl2.Controls.Add(this.labelControl10);
            this.panelControl2.Controls.Add(this.TxtExtraPercent);
            this.panelControl2.Controls.Add(this.TxtDiscountPercent);
            this.panelControl2.Controls.Add(this.TxtExtra);
            this.panelControl2.Controls.Add(this.labelControl15);
            this.panelControl2.Controls.Add(this.TxtDiscount);
            this.panelControl2.Controls.Add(this.labelControl13);
            this.panelControl2.Controls.Add(this.labelControl14);
            this.panelControl2.Controls.Add(this.labelControl12);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 412);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1179, 65);
            this.panelControl2.TabIndex = 2;
            // 
            // TxtTotalNet
            // 
            this.TxtTotalNet.Location = new System.Drawing.Point(12, 32);
            this.TxtTotalNet.Name = "TxtTotalNet";
            this.TxtTotalNet.Properties.ReadOnly = true;
            this.TxtTotalNet.Size = new System.Drawing.Size(212, 20);
            this.TxtTotalNet.TabIndex = 0;
            this.TxtTotalNet.TabStop = false;
            // 
            // TxtFreeItems
            // 
            this.TxtFreeItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtFreeItems.Location = new System.Drawing.Point(626, 32);
            this.TxtFreeItems.Name = "TxtFreeItems";
            this.TxtFreeItems.Properties.ReadOnly = true;
            this.TxtFreeItems.Size = new System.Drawing.Size(84, 20);
            this.TxtFreeItems.TabIndex = 0;
            this.TxtFreeItems.TabStop = false;
            // 
            // TxtVat
            // 
            this.TxtVat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtVat.Location = new System.Drawing.Point(626, 6);
            this.TxtVat.Name = "TxtVat";
            this.TxtVat.Properties.ReadOnly = true;
            this.TxtVat.Size = new System.Drawing.Size(84, 20);
            this.TxtVat.TabIndex = 0;
            this.TxtVat.TabStop = false;
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl4.Location = new System.Drawing.Point(716, 35);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(100, 13);
            this.labelControl4.TabIndex = 12;
            this.labelControl4.Text = "قيمة الأصناف المجانية";
            // 
            // TxtTotal
            // 
            this.TxtTotal.Location = new System.Drawing.Point(12, 6);
            this.TxtTotal.Name = "TxtTotal";
            this.TxtTotal.Properties.ReadOnly = true;
            this.TxtTotal.Size = new System.Drawing.Size(212, 20);
            this.TxtTotal.TabIndex = 0;
            this.TxtTotal.TabStop = false;
            // 
            // labelControl16
            // 
            this.labelControl16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl16.Location = new System.Drawing.Point(716, 9);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(98, 13);
            this.labelControl16.TabIndex = 12;
            this.labelControl16.Text = "ضريبة القيمة المضافة";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(230, 35);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(34, 13);
            this.labelControl11.TabIndex = 12;
            this.labelControl11.Text = "الصافي";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(230, 9);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(41, 13);
            this.labelControl10.TabIndex = 12;
            this.labelControl10.Text = "الإجمالي";
            // 
            // TxtExtraPercent
            // 
            this.TxtExtraPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtExtraPercent.Location = new System.Drawing.Point(825, 32);
            this.TxtExtraPercent.Name = "TxtExtraPercent";
            this.TxtExtraPercent.Size = new System.Drawing.Size(61, 20);
            this.TxtExtraPercent.TabIndex = 2;
            this.TxtExtraPercent.Visible = false;
            // 
            // TxtDiscountPercent
            // 
            this.TxtDiscountPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtDiscountPercent.Location = new System.Drawing.Point(825, 6);
            this.TxtDiscountPercent.Name = "TxtDiscountPercent";
            this.TxtDiscountPercent.Size = new System.Drawing.Size(61, 20);
            this.TxtDiscountPercent.TabIndex = 2;
            this.TxtDiscountPercent.Visible = false;
            this.TxtDiscountPercent.EditValueChanged += new System.EventHandler(this.TxtDiscountPercent_EditValueChanged);
            // 
            // TxtExtra
            // 
            this.TxtExtra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtExtra.Location = new System.Drawing.Point(910, 32);
            this.TxtExtra.Name = "TxtExtra";
            this.TxtExtra.Size = new System.Drawing.Size(61, 20);
            this.TxtExtra.TabIndex = 2;
            this.TxtExtra.Visible = false;
            // 
            // labelControl15
            // 
            this.labelControl15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl15.Location = new System.Drawing.Point(892, 35);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(11, 13);
            this.labelControl15.TabIndex = 6;
            this.labelControl15.Text = "%";
            this.labelControl15.Visible = false;
            // 
            // TxtDiscount
            // 
            this.TxtDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtDiscount.Location = new System.Drawing.Point(910, 6);
            this.TxtDiscount.Name = "TxtDiscount";
            this.TxtDiscount.Size = new System.Drawing.Size(61, 20);
            this.TxtDiscount.TabIndex = 2;
            this.TxtDiscount.Visible = false;
            this.TxtDiscount.EditValueChanged += new System.EventHandler(this.TxtDiscount_EditValueChanged);
            // 
            // labelControl13
            // 
            this.labelControl13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl13.Location = new System.Drawing.Point(977, 35);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(33, 13);
            this.labelControl13.TabIndex = 6;
            this.labelControl13.Text = "الإضافة";
            this.labelControl13.Visible = false;
            // 
            // labelControl14
            // 
            this.labelControl14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl14.Location = new System.Drawing.Point(892, 9);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(11, 13);
            this.labelControl14.TabIndex = 6;
            this.labelControl14.Text = "%";
            this.labelControl14.Visible = false;
            // 
            // labelControl12
            // 
            this.labelControl12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl12.Location = new System.Drawing.Point(977, 9);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(30, 13);
            this.labelControl12.TabIndex = 6;
            this.labelControl12.Text = "الخصم";
            this.labelControl12.Visible = false;
            // 
            // dtRegDate
            // 
            this.dtRegDate.EditValue = null;
            this.dtRegDate.Location = new System.Drawing.Point(12, 6);
            this.dtRegDate.Name = "dtRegDate";
            this.dtRegDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtRegDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtRegDate.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.dtRegDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtRegDate.Size = new System.Drawing.Size(230, 20);
            this.dtRegDate.TabIndex = 7;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(248, 9);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(28, 13);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "التاريخ";
            // 
            // TxtNumber
            // 
            this.TxtNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtNumber.Location = new System.Drawing.Point(868, 6);
            this.TxtNumber.Name = "TxtNumber";
            this.TxtNumber.Size = new System.Drawing.Size(230, 20);
            this.TxtNumber.TabIndex = 0;
            // 
            // labelControl6
            // 
            this.labelControl6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl6.Location = new System.Drawing.Point(1104, 9);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(24, 13);
            this.labelControl6.TabIndex = 12;
            this.labelControl6.Text = "الرقم";
            // 
            // PnlTop
            // 
            this.PnlTop.Controls.Add(this.TxtPayment);
            this.PnlTop.Controls.Add(this.TxtSelectAgent);
            this.PnlTop.Controls.Add(this.labelControl1);
            this.PnlTop.Controls.Add(this.TxtSelectCustomer);
            this.PnlTop.Controls.Add(this.labelControl2);
            this.PnlTop.Controls.Add(this.CmbOfferName);
            this.PnlTop.Controls.Add(this.CmbOfferState);
            this.PnlTop.Controls.Add(this.LblState);
            this.PnlTop.Controls.Add(this.TxtNumber);
            this.PnlTop.Controls.Add(this.labelControl6);
            this.PnlTop.Controls.Add(this.LblEndDate);
            this.PnlTop.Controls.Add(this.labelControl5);
            this.PnlTop.Controls.Add(this.dtEndDate);
            this.PnlTop.Controls.Add(this.dtRegDate);
            this.PnlTop.Controls.Add(this.LblOfferName);
            this.PnlTop.Controls.Add(this.TxtSupplyDays);
            this.PnlTop.Controls.Add(this.labelControl17);
            this.PnlTop.Controls.Add(this.TxtAddress);
            this.PnlTop.Controls.Add(this.labelControl8);
            this.PnlTop.Controls.Add(this.LblAddress);
            this.PnlTop.Controls.Add(this.TxtNotifyBefore);
            this.PnlTop.Controls.Add(this.LblDay);
            this.PnlTop.Controls.Add(this.LblNotify);
            this.PnlTop.Controls.Add(this.TxtWarrent);
            this.PnlTop.Controls.Add(this.labelControl7);
            this.PnlTop.Controls.Add(this.TxtLocation);
            this.PnlTop.Controls.Add(this.labelControl9);
            this.PnlTop.Controls.Add(this.TxtNote);
            this.PnlTop.Controls.Add(this.labelControl3);
            this.PnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnlTop.Location = new System.Drawing.Point(0, 35);
            this.PnlTop.Name = "PnlTop";
            this.PnlTop.Size = new System.Drawing.Size(1179, 139);
            this.PnlTop.TabIndex = 0;
            // 
            // TxtPayment
            // 
            this.TxtPayment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtPayment.Location = new System.Drawing.Point(328, 33);
            this.TxtPayment.MenuManager = this.barManager1;
            this.TxtPayment.Name = "TxtPayment";
            this.TxtPayment.Size = new System.Drawing.Size(196, 96);
            this.TxtPayment.TabIndex = 17;
            // 
            // TxtSelectAgent
            // 
            this.TxtSelectAgent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtSelectAgent.Location = new System.Drawing.Point(530, 32);
            this.TxtSelectAgent.Name = "TxtSelectAgent";
            this.TxtSelectAgent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.TxtSelectAgent.Size = new System.Drawing.Size(256, 20);
            this.TxtSelectAgent.TabIndex = 5;
            this.TxtSelectAgent.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.BtnSelectAgent_ButtonClick);
            this.TxtSelectAgent.EditValueChanged += new System.EventHandler(this.BtnSelectAgent_EditValueChanged);
            this.TxtSelectAgent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BtnSelectAgent_KeyDown);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Location = new System.Drawing.Point(792, 35);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(37, 13);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "المندوب";
            // 
            // TxtSelectCustomer
            // 
            this.TxtSelectCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtSelectCustomer.Location = new System.Drawing.Point(530, 6);
            this.TxtSelectCustomer.Name = "TxtSelectCustomer";
            this.TxtSelectCustomer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.TxtSelectCustomer.Size = new System.Drawing.Size(256, 20);
            this.TxtSelectCustomer.TabIndex = 4;
            this.TxtSelectCustomer.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.BtnSelectCustomer_ButtonClick);
            this.TxtSelectCustomer.EditValueChanged += new System.EventHandler(this.BtnSelectCustomer_EditValueChanged);
            this.TxtSelectCustomer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BtnSelectCustomer_KeyDown);
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Location = new System.Drawing.Point(792, 9);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(37, 13);
            this.labelControl2.TabIndex = 16;
            this.labelControl2.Text = "الحساب";
            // 
            // CmbOfferName
            // 
            this.CmbOfferName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CmbOfferName.Location = new System.Drawing.Point(869, 32);
            this.CmbOfferName.Name = "CmbOfferName";
            this.CmbOfferName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CmbOfferName.Properties.Items.AddRange(new object[] {
            "قيد التنفيذ",
            "تمت الموافقة",
            "ملغي"});
            this.CmbOfferName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.CmbOfferName.Size = new System.Drawing.Size(230, 20);
            this.CmbOfferName.TabIndex = 1;
            // 
            // CmbOfferState
            // 
            this.CmbOfferState.Location = new System.Drawing.Point(12, 84);
            this.CmbOfferState.Name = "CmbOfferState";
            this.CmbOfferState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CmbOfferState.Properties.Items.AddRange(new object[] {
            "قيد التنفيذ",
            "تمت الموافقة",
            "ملغي"});
            this.CmbOfferState.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.CmbOfferState.Size = new System.Drawing.Size(230, 20);
            this.CmbOfferState.TabIndex = 10;
            // 
            // LblState
            // 
            this.LblState.Location = new System.Drawing.Point(248, 87);
            this.LblState.Name = "LblState";
            this.LblState.Size = new System.Drawing.Size(25, 13);
            this.LblState.TabIndex = 14;
            this.LblState.Text = "الحالة";
            // 
            // LblEndDate
            // 
            this.LblEndDate.Location = new System.Drawing.Point(248, 35);
            this.LblEndDate.Name = "LblEndDate";
            this.LblEndDate.Size = new System.Drawing.Size(54, 13);
            this.LblEndDate.TabIndex = 9;
            this.LblEndDate.Text = "تاريخ الإنتهاء";
            // 
            // dtEndDate
            // 
            this.dtEndDate.EditValue = null;
            this.dtEndDate.Location = new System.Drawing.Point(12, 32);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEndDate.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.dtEndDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtEndDate.Size = new System.Drawing.Size(230, 20);
            this.dtEndDate.TabIndex = 8;
            // 
            // LblOfferName
            // 
            this.LblOfferName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LblOfferName.Location = new System.Drawing.Point(1105, 35);
            this.LblOfferName.Name = "LblOfferName";
            this.LblOfferName.Size = new System.Drawing.Size(55, 13);
            this.LblOfferName.TabIndex = 6;
            this.LblOfferName.Text = "اسم العرض";
            // 
            // TxtSupplyDays
            // 
            this.TxtSupplyDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtSupplyDays.Location = new System.Drawing.Point(530, 58);
            this.TxtSupplyDays.Name = "TxtSupplyDays";
            this.TxtSupplyDays.Size = new System.Drawing.Size(256, 20);
            this.TxtSupplyDays.TabIndex = 2;
            // 
            // labelControl17
            // 
            this.labelControl17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl17.Location = new System.Drawing.Point(470, 9);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(54, 13);
            this.labelControl17.TabIndex = 6;
            this.labelControl17.Text = "شروط الدفع";
            // 
            // TxtAddress
            // 
            this.TxtAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtAddress.Location = new System.Drawing.Point(868, 58);
            this.TxtAddress.Name = "TxtAddress";
            this.TxtAddress.Size = new System.Drawing.Size(230, 20);
            this.TxtAddress.TabIndex = 2;
            // 
            // labelControl8
            // 
            this.labelControl8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl8.Location = new System.Drawing.Point(792, 61);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(68, 13);
            this.labelControl8.TabIndex = 6;
            this.labelControl8.Text = "عدد أيام التوريد";
            // 
            // LblAddress
            // 
            this.LblAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LblAddress.Location = new System.Drawing.Point(1104, 61);
            this.LblAddress.Name = "LblAddress";
            this.LblAddress.Size = new System.Drawing.Size(31, 13);
            this.LblAddress.TabIndex = 6;
            this.LblAddress.Text = "العنوان";
            // 
            // TxtNotifyBefore
            // 
            this.TxtNotifyBefore.Location = new System.Drawing.Point(33, 58);
            this.TxtNotifyBefore.Name = "TxtNotifyBefore";
            this.TxtNotifyBefore.Size = new System.Drawing.Size(209, 20);
            this.TxtNotifyBefore.TabIndex = 9;
            // 
            // LblDay
            // 
            this.LblDay.Location = new System.Drawing.Point(12, 62);
            this.LblDay.Name = "LblDay";
            this.LblDay.Size = new System.Drawing.Size(15, 13);
            this.LblDay.TabIndex = 6;
            this.LblDay.Text = "يوم";
            // 
            // LblNotify
            // 
            this.LblNotify.Location = new System.Drawing.Point(248, 62);
            this.LblNotify.Name = "LblNotify";
            this.LblNotify.Size = new System.Drawing.Size(41, 13);
            this.LblNotify.TabIndex = 6;
            this.LblNotify.Text = "تنبيه قبل";
            // 
            // TxtWarrent
            // 
            this.TxtWarrent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtWarrent.Location = new System.Drawing.Point(530, 84);
            this.TxtWarrent.Name = "TxtWarrent";
            this.TxtWarrent.Size = new System.Drawing.Size(256, 20);
            this.TxtWarrent.TabIndex = 3;
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl7.Location = new System.Drawing.Point(792, 87);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(67, 13);
            this.labelControl7.TabIndex = 6;
            this.labelControl7.Text = "سنوات الضمان";
            // 
            // TxtLocation
            // 
            this.TxtLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtLocation.Location = new System.Drawing.Point(868, 84);
            this.TxtLocation.Name = "TxtLocation";
            this.TxtLocation.Size = new System.Drawing.Size(230, 20);
            this.TxtLocation.TabIndex = 3;
            // 
            // labelControl9
            // 
            this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl9.Location = new System.Drawing.Point(1104, 87);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(29, 13);
            this.labelControl9.TabIndex = 6;
            this.labelControl9.Text = "الموقع";
            // 
            // popupMenu2
            // 
            this.popupMenu2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuAddNewRowUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuAddNewRowDown)});
            this.popupMenu2.Manager = this.barManager1;
            this.popupMenu2.Name = "popupMenu2";
            // 
            // FrmBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1179, 535);
            this.Controls.Add(this.PnlMain);
            this.Controls.Add(this.PnlTop);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.PnlBottom);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmBill";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "عرض سعر";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBill_FormClosing);
            this.Load += new System.EventHandler(this.FrmBill_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PnlMain)).EndInit();
            this.PnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnSelectMat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnRowPrintItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PnlBottom)).EndInit();
            this.PnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChkHeaderFooter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkShowFly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtTotalNet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtFreeItems.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtVat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtExtraPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtDiscountPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtExtra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRegDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRegDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PnlTop)).EndInit();
            this.PnlTop.ResumeLayout(false);
            this.PnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSelectAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSelectCustomer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbOfferName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbOfferState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSupplyDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtNotifyBefore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtWarrent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.PanelControl PnlMain;
        private DevExpress.XtraEditors.PanelControl PnlBottom;
        private DevExpress.XtraEditors.DataNavigator dataNavigator1;
        private DevExpress.XtraEditors.SimpleButton BtnCancel;
        private DevExpress.XtraEditors.SimpleButton BtnDelete;
        private DevExpress.XtraEditors.SimpleButton BtnEdit;
        private DevExpress.XtraEditors.SimpleButton BtnAdd;
        private DevExpress.XtraEditors.SimpleButton BtnNew;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.TextEdit TxtNote;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.DateEdit dtRegDate;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit TxtNumber;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.PanelControl PnlTop;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colguid;
        private DevExpress.XtraGrid.Columns.GridColumn colparentguid;
        private DevExpress.XtraGrid.Columns.GridColumn colnumber;
        private DevExpress.XtraGrid.Columns.GridColumn colmat;
        private DevExpress.XtraGrid.Columns.GridColumn colqty;
        private DevExpress.XtraGrid.Columns.GridColumn colprice;
        private DevExpress.XtraGrid.Columns.GridColumn colvat;
        private DevExpress.XtraGrid.Columns.GridColumn colpricewithvat;
        private DevExpress.XtraGrid.Columns.GridColumn coldiscount;
        private DevExpress.XtraGrid.Columns.GridColumn coldiscountpercent;
        private DevExpress.XtraGrid.Columns.GridColumn colnote;
        private DevExpress.XtraGrid.Columns.GridColumn colmatguid;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit BtnSelectMat;
        private DevExpress.XtraEditors.DropDownButton BtnPrint;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem MenuPreview;
        private DevExpress.XtraBars.BarButtonItem MenuDesign;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.ComboBoxEdit CmbOfferState;
        private DevExpress.XtraEditors.LabelControl LblState;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit BtnRowPrintItem;
        private DevExpress.XtraEditors.TextEdit TxtAddress;
        private DevExpress.XtraEditors.LabelControl LblAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colvatpercent;
        private DevExpress.XtraEditors.LabelControl LblOfferName;
        private DevExpress.XtraEditors.ButtonEdit TxtSelectCustomer;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ButtonEdit TxtSelectAgent;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl LblEndDate;
        private DevExpress.XtraEditors.DateEdit dtEndDate;
        private DevExpress.XtraEditors.TextEdit TxtNotifyBefore;
        private DevExpress.XtraEditors.LabelControl LblDay;
        private DevExpress.XtraEditors.LabelControl LblNotify;
        private DevExpress.XtraEditors.TextEdit TxtLocation;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit TxtTotalNet;
        private DevExpress.XtraEditors.TextEdit TxtTotal;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit TxtExtraPercent;
        private DevExpress.XtraEditors.TextEdit TxtDiscountPercent;
        private DevExpress.XtraEditors.TextEdit TxtExtra;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit TxtDiscount;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit TxtVat;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraGrid.Columns.GridColumn coltotal;
        private DevExpress.XtraGrid.Columns.GridColumn coltotalnet;
        private DevExpress.XtraGrid.Columns.GridColumn colisfree;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.TextEdit TxtFreeItems;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraGrid.Columns.GridColumn colIsInstall;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colqtyout;
        private DevExpress.XtraEditors.SimpleButton BtnConvertToSupplyOffer;
        private DevExpress.XtraBars.BarButtonItem MenuExportToPDF;
        private DevExpress.XtraEditors.ComboBoxEdit CmbOfferName;
        private DevExpress.XtraEditors.CheckEdit ChkHeaderFooter;
        private DevExpress.XtraEditors.CheckEdit ChkShowFly;
        private DevExpress.XtraEditors.TextEdit TxtSupplyDays;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit TxtWarrent;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.MemoEdit TxtPayment;
        private DevExpress.XtraBars.BarButtonItem MenuAddNewRowUp;
        private DevExpress.XtraBars.BarButtonItem MenuAddNewRowDown;
        private DevExpress.XtraBars.PopupMenu popupMenu2;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.Utils.DragDrop.DragDropEvents dragDropEvents1;
    }
}
