namespace DataBaseTemplate.Forms
{
    partial class FrmMatTree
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMatTree));
            this.TreeViewItems = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.TxtSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.BtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.MenuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuAddNewGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAddMat = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAddSubGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOpenGroupCard = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOpenMatCard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuDeleteGroupCard = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDeleteMatCard = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.MenuTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeViewItems
            // 
            this.TreeViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewItems.ImageIndex = 0;
            this.TreeViewItems.ImageList = this.imageList1;
            this.TreeViewItems.Location = new System.Drawing.Point(0, 45);
            this.TreeViewItems.Name = "TreeViewItems";
            this.TreeViewItems.RightToLeftLayout = true;
            this.TreeViewItems.SelectedImageIndex = 0;
            this.TreeViewItems.Size = new System.Drawing.Size(800, 367);
            this.TreeViewItems.TabIndex = 0;
            this.TreeViewItems.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeViewItems_NodeMouseClick);
            this.TreeViewItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TreeViewItems_MouseDoubleClick);
            this.TreeViewItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeViewItems_MouseDown);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folderclosed.png");
            this.imageList1.Images.SetKeyName(1, "folderopen.png");
            this.imageList1.Images.SetKeyName(2, "mat.png");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.TxtSearch);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.BtnRefresh);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(800, 45);
            this.panelControl1.TabIndex = 1;
            // 
            // TxtSearch
            // 
            this.TxtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtSearch.Location = new System.Drawing.Point(506, 12);
            this.TxtSearch.Name = "TxtSearch";
            this.TxtSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Undo)});
            this.TxtSearch.Size = new System.Drawing.Size(256, 20);
            this.TxtSearch.TabIndex = 7;
            this.TxtSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtSearch_ButtonClick);
            this.TxtSearch.EditValueChanged += new System.EventHandler(this.TxtSearch_EditValueChanged);
            this.TxtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtSearch_KeyDown);
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Location = new System.Drawing.Point(768, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(20, 13);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "بحث";
            // 
            // BtnRefresh
            // 
            this.BtnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRefresh.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BtnRefresh.ImageOptions.Image")));
            this.BtnRefresh.Location = new System.Drawing.Point(477, 11);
            this.BtnRefresh.Name = "BtnRefresh";
            this.BtnRefresh.Size = new System.Drawing.Size(23, 23);
            this.BtnRefresh.TabIndex = 0;
            this.BtnRefresh.Click += new System.EventHandler(this.BtnRefresh_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 412);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(800, 38);
            this.panelControl2.TabIndex = 1;
            // 
            // MenuTree
            // 
            this.MenuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuAddNewGroup,
            this.MenuAddMat,
            this.MenuAddSubGroup,
            this.MenuOpenGroupCard,
            this.MenuOpenMatCard,
            this.toolStripSeparator1,
            this.MenuDeleteGroupCard,
            this.MenuDeleteMatCard});
            this.MenuTree.Name = "MenuTree";
            this.MenuTree.Size = new System.Drawing.Size(189, 164);
            // 
            // MenuAddNewGroup
            // 
            this.MenuAddNewGroup.Name = "MenuAddNewGroup";
            this.MenuAddNewGroup.Size = new System.Drawing.Size(188, 22);
            this.MenuAddNewGroup.Text = "إضافة مجموعة جديدة...";
            this.MenuAddNewGroup.Click += new System.EventHandler(this.MenuAddNewGroup_Click);
            // 
            // MenuAddMat
            // 
            this.MenuAddMat.Name = "MenuAddMat";
            this.MenuAddMat.Size = new System.Drawing.Size(188, 22);
            this.MenuAddMat.Text = "إضافة مادة جديدة...";
            this.MenuAddMat.Click += new System.EventHandler(this.MenuAddMat_Click);
            // 
            // MenuAddSubGroup
            // 
            this.MenuAddSubGroup.Name = "MenuAddSubGroup";
            this.MenuAddSubGroup.Size = new System.Drawing.Size(188, 22);
            this.MenuAddSubGroup.Text = "إضافة مجموعة فرعية...";
            this.MenuAddSubGroup.Click += new System.EventHandler(this.MenuAddSubGroup_Click);
            // 
            // MenuOpenGroupCard
            // 
            this.MenuOpenGroupCard.Name = "MenuOpenGroupCard";
            this.MenuOpenGroupCard.Size = new System.Drawing.Size(188, 22);
            this.MenuOpenGroupCard.Text = "بطاقة المجموعة";
            this.MenuOpenGroupCard.Click += new System.EventHandler(this.MenuOpenGroupCard_Click);
            // 
            // MenuOpenMatCard
            // 
            this.MenuOpenMatCard.Name = "MenuOpenMatCard";
            this.MenuOpenMatCard.Size = new System.Drawing.Size(188, 22);
            this.MenuOpenMatCard.Text = "بطاقة المادة";
            this.MenuOpenMatCard.Click += new System.EventHandler(this.MenuOpenMatCard_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(185, 6);
            // 
            // MenuDeleteGroupCard
            // 
            this.MenuDeleteGroupCard.Name = "MenuDeleteGroupCard";
            this.MenuDeleteGroupCard.Size = new System.Drawing.Size(188, 22);
            this.MenuDeleteGroupCard.Text = "حذف بطاقة المجموعة";
            this.MenuDeleteGroupCard.Click += new System.EventHandler(this.MenuDeleteGroupCard_Click);
            // 
            // MenuDeleteMatCard
            // 
            this.MenuDeleteMatCard.Name = "MenuDeleteMatCard";
            this.MenuDeleteMatCard.Size = new System.Drawing.Size(188, 22);
            this.MenuDeleteMatCard.Text = "حذف بطاقة المادة";
            this.MenuDeleteMatCard.Click += new System.EventHandler(this.MenuDeleteMatCard_Click);
            // 
            // FrmMatTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.TreeViewItems);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "FrmMatTree";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.Text = "شجرة المواد";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.MenuTree.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TreeView TreeViewItems;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip MenuTree;
        private System.Windows.Forms.ToolStripMenuItem MenuOpenGroupCard;
        private System.Windows.Forms.ToolStripMenuItem MenuOpenMatCard;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuDeleteGroupCard;
        private System.Windows.Forms.ToolStripMenuItem MenuDeleteMatCard;
        private System.Windows.Forms.ToolStripMenuItem MenuAddMat;
        private System.Windows.Forms.ToolStripMenuItem MenuAddSubGroup;
        private System.Windows.Forms.ToolStripMenuItem MenuAddNewGroup;
        private DevExpress.XtraEditors.SimpleButton BtnRefresh;
        private DevExpress.XtraEditors.ButtonEdit TxtSearch;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
