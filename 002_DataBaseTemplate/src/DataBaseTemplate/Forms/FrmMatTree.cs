/*
 * Builds a tree with a fixed root node. Under it sit every group whose ParentGuid is Guid.Empty,
 * then each group's materials, then its subgroups, recursively. Each node's Tag holds the
 * ParentNode, tbGroups or tbMat object it was built from. A right-click chooses the visible
 * context-menu items from that Tag's type. Those items open, add or delete records through dialog
 * forms and patch the tree in place on success. Pressing Enter in the search box rebuilds the tree
 * and prunes it to matching leaves, while clearing the box or pressing its buttons rebuilds it
 * whole.
 */
using System;
using System.Windows.Forms;

using DataBaseTemplate.DAL;
using System.Collections.Generic;

namespace DataBaseTemplate.Forms
{

    public partial class FrmMatTree : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Text the current match list was collected for; a different text resets both the list and
        /// the cursor.
        /// </summary>
        private string LastSearchText;
        /// <summary>
        /// Nodes whose text contains LastSearchText, in depth-first pre-order.
        /// </summary>
        private List<System.Windows.Forms.TreeNode> CurrentNodeMatches = new List<System.Windows.Forms.TreeNode>();
        /// <summary>
        /// Index of the next match to select; each call advances it, and once it equals the match
        /// count nothing more is selected until the text changes.
        /// </summary>
        private int LastNodeIndex = 0;

        public FrmMatTree()
        {
            InitializeComponent();

            tbGroups.Fill();
            InitTree();
            // Uses the icon associated with the running executable as the form icon.
            this.IconOptions.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// Visits StartNode and each following sibling, testing a case-insensitive substring (both
        /// sides lowered) and recursing into the first child before moving on. Example: root R with
        /// children A (child A1) and B gives matches in the order R, A, A1, B.
        /// </summary>
        private void SearchNodes(string SearchText, TreeNode StartNode)
        {
            while (StartNode != null)
            {
                if (StartNode.Text.ToLower().Contains(SearchText.ToLower()))
                {
                    CurrentNodeMatches.Add(StartNode);
                };
                if (StartNode.Nodes.Count != 0)
                {
                    SearchNodes(SearchText, StartNode.Nodes[0]);//Recursive Search 
                };
                StartNode = StartNode.NextNode;
            };
        }

        private void SearchNodes()
        {
            string SearchText = TxtSearch.Text;
            // Empty text does nothing and leaves the previous matches and cursor as they were.
            if (string.IsNullOrEmpty(SearchText))
                return;
            if (LastSearchText != SearchText)
            {
                CurrentNodeMatches.Clear();
                this.LastSearchText = SearchText;
                this.LastNodeIndex = 0;
                //perform node fetching
                SearchNodes(SearchText, TreeViewItems.Nodes[0]);
            }
            // Example with 3 matches: successive calls select indexes 0, 1 and 2, and a fourth
            // call fails the bound check and selects nothing.
            if (LastNodeIndex >= 0 && CurrentNodeMatches.Count > 0 && LastNodeIndex < CurrentNodeMatches.Count)
            {
                TreeNode tn = CurrentNodeMatches[LastNodeIndex];
                LastNodeIndex++;
                TreeViewItems.SelectedNode = tn;
                // Expanding reveals the match's children, and focusing the tree makes the
                // selection highlight visible.
                TreeViewItems.SelectedNode.Expand();
                TreeViewItems.Select();
            }
        }

        private void InitTree()
        {
            tbGroups.Fill("ParentGuid", Guid.Empty);
            // Clearing first lets refresh and every search start from a freshly built tree rather
            // than appending to the old one.
            TreeViewItems.Nodes.Clear();
            TreeNode ParentNode = TreeViewItems.Nodes.Add("شجرة المواد");
            ParentNode.ImageIndex = 0;
            ParentNode.SelectedImageIndex = 0;
            // The ParentNode tag marks the root so a right-click on it shows only the
            // add-new-group item.
            ParentNode.Tag = new ParentNode();
            foreach (tbGroups g in tbGroups.lstData)
            {
                // Node text is code-name, and both search paths match against this text.
                TreeNode GroupNode = new TreeNode(g.code + "-" + g.name);
                GroupNode.ImageIndex = 0;
                // Indexes refer to imageList1: 0 is the closed folder, 1 the open folder (shown
                // when selected), 2 the material image.
                GroupNode.SelectedImageIndex = 1;
                GroupNode.Tag = g;
                ParentNode.Nodes.Add(GroupNode);
                // Materials are added before subgroups, so within a group its materials come
                // first.
                tbMat.Fill("GroupGuid", g.guid);
                foreach (tbMat m in tbMat.lstData)
                {
                    TreeNode MatNode = new TreeNode(m.code + "-" + m.name);
                    MatNode.ImageIndex = 2;
                    MatNode.SelectedImageIndex = 2;
                    MatNode.Tag = m;
                    GroupNode.Nodes.Add(MatNode);
                }
                PopulateTreeview(GroupNode, g.guid);
            }
            // Shows the whole hierarchy expanded after each rebuild.
            TreeViewItems.ExpandAll();
        }

        /// <summary>
        /// Repeats InitTree's per-group step for the children of parentguid. The recursion ends
        /// when a group has no child groups, so its depth follows the group hierarchy and needs the
        /// ParentGuid links to contain no cycle.
        /// </summary>
        public void PopulateTreeview(TreeNode parentnode, Guid parentguid)
        {
            tbGroups.Fill("ParentGuid", parentguid);
            foreach (tbGroups g in tbGroups.lstData)
            {
                TreeNode GroupNode = new TreeNode(g.code + "-" + g.name);
                GroupNode.ImageIndex = 0;
                GroupNode.SelectedImageIndex = 1;
                GroupNode.Tag = g;
                parentnode.Nodes.Add(GroupNode);
                tbMat.Fill("GroupGuid", g.guid);
                foreach (tbMat m in tbMat.lstData)
                {
                    TreeNode MatNode = new TreeNode(m.code + "-" + m.name);
                    MatNode.ImageIndex = 2;
                    MatNode.SelectedImageIndex = 2;
                    MatNode.Tag = m;
                    GroupNode.Nodes.Add(MatNode);
                }
                PopulateTreeview(GroupNode, g.guid);
            }
        }

        private void TreeViewItems_MouseDown(object sender, MouseEventArgs e)
        {
            // Selects the node under the pointer, or clears the selection on empty space, so the
            // double-click and right-click handlers act on the clicked node.
            if (TreeViewItems.HitTest(e.Location).Node == null)
                TreeViewItems.SelectedNode = null;
            else
                TreeViewItems.SelectedNode = TreeViewItems.HitTest(e.Location).Node;
        }

        private void TreeViewItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click acts: group nodes do nothing, and a material with a
            // non-empty guid opens FrmMat with false as its second argument, unlike the add path,
            // which passes true.
            if (e.Button == MouseButtons.Left)
            {
                if (TreeViewItems.SelectedNode == null || TreeViewItems.SelectedNode.Tag == null)
                    return;
                Type type = TreeViewItems.SelectedNode.Tag.GetType();
                if (type.Equals(typeof(tbGroups)))
                {

                }
                else if (type.Equals(typeof(tbMat)))
                {
                    tbMat m = (tbMat)TreeViewItems.SelectedNode.Tag;
                    if (!m.guid.Equals(Guid.Empty))
                    {
                        FrmMat frm = new FrmMat(m.guid, false, new tbGroups());
                        frm.ShowDialog();
                    }
                }
            }
        }

        private void TreeViewItems_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // MouseDown has already selected the clicked node, so the type read here is that
                // of e.Node.
                Type type = TreeViewItems.SelectedNode.Tag.GetType();
                TreeViewItems.SelectedNode = e.Node;

                if (type.Equals(typeof(ParentNode)))
                {
                    MenuDeleteMatCard.Visible = false;
                    MenuOpenMatCard.Visible = false;
                    MenuAddSubGroup.Visible = false;
                    MenuOpenGroupCard.Visible = false;
                    MenuDeleteGroupCard.Visible = false;
                    MenuAddMat.Visible = false;
                    MenuAddNewGroup.Visible = true;
                    toolStripSeparator1.Visible = false;
                }
                else if (type.Equals(typeof(tbGroups)))
                {
                    MenuDeleteMatCard.Visible = false;
                    MenuOpenMatCard.Visible = false;
                    MenuAddSubGroup.Visible = true;
                    MenuOpenGroupCard.Visible = true;
                    MenuDeleteGroupCard.Visible = true;
                    MenuAddMat.Visible = true;
                    MenuAddNewGroup.Visible = false;
                }
                else if (type.Equals(typeof(tbMat)))
                {
                    MenuDeleteMatCard.Visible = true;
                    MenuOpenMatCard.Visible = true;
                    MenuAddSubGroup.Visible = false;
                    MenuOpenGroupCard.Visible = false;
                    MenuDeleteGroupCard.Visible = false;
                    MenuAddMat.Visible = false;
                    MenuAddNewGroup.Visible = false;
                }
                // Shows the menu at the click point, in tree coordinates.
                MenuTree.Show(TreeViewItems, e.Location);
            }
        }

        /// <summary>
        /// This item is visible only for tbMat nodes, so the cast matches the selected node's Tag.
        /// </summary>
        private void MenuOpenMatCard_Click(object sender, EventArgs e)
        {
            tbMat m = (tbMat)TreeViewItems.SelectedNode.Tag;
            if (!m.guid.Equals(Guid.Empty))
            {
                FrmMat frm = new FrmMat(m.guid, false, new tbGroups());
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// This item is visible only for tbGroups nodes, so the cast matches.
        /// </summary>
        private void MenuOpenGroupCard_Click(object sender, EventArgs e)
        {
            tbGroups g = (tbGroups)TreeViewItems.SelectedNode.Tag;
            if (!g.guid.Equals(Guid.Empty))
            {
                FrmGroups frm = new FrmGroups(g.guid, false, false, new tbGroups());
                frm.ShowDialog();
            }
        }

        private void MenuDeleteMatCard_Click(object sender, EventArgs e)
        {
            tbMat m = (tbMat)TreeViewItems.SelectedNode.Tag;
            if (!m.guid.Equals(Guid.Empty))
            {
                // A material referenced by any bill body row is refused before the user is asked
                // to confirm.
                if (tbBillBody.IsExist("matguid", m.guid))
                {
                    MessageBox.Show("لا يمكن حذف المادة لأنها مستخدمة في الفواتير", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The default button is No, so pressing Enter cancels the delete.
                if (MessageBox.Show("هل أنت متأكد من الحذف ؟", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                    return;

                DBConnect.StartTransAction();
                m.Delete();
                // The node is removed only when the commit reports success, keeping the tree in
                // step with the stored data.
                if (DBConnect.CommitTransAction())
                {
                    FrmConfirm frm = new FrmConfirm();
                    frm.ShowDialog();
                    TreeViewItems.SelectedNode.Remove();
                }
            }
        }

        private void MenuDeleteGroupCard_Click(object sender, EventArgs e)
        {
            tbGroups g = (tbGroups)TreeViewItems.SelectedNode.Tag;
            if (!g.guid.Equals(Guid.Empty))
            {
                // A group is refused while it still has materials or subgroups, so only empty
                // groups reach the delete.
                if (tbMat.IsExist("groupguid", g.guid))
                {
                    MessageBox.Show("لا يمكن حذف المجموعة لأنها مستخدمة في المواد", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (tbGroups.IsExist("parentguid", g.guid))
                {
                    MessageBox.Show("لا يمكن حذف المجموعة لأنها مستخدمة كمجموعة أب", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show("هل أنت متأكد من الحذف ؟", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                    return;

                DBConnect.StartTransAction();
                g.Delete();
                if (DBConnect.CommitTransAction())
                {
                    FrmConfirm frm = new FrmConfirm();
                    frm.ShowDialog();
                    TreeViewItems.SelectedNode.Remove();
                }
            }
        }

        private void MenuAddSubGroup_Click(object sender, EventArgs e)
        {
            // The selected node is captured so the new subgroup is attached under it once the
            // dialog returns OK.
            tbGroups g = (tbGroups)TreeViewItems.SelectedNode.Tag;
            TreeNode tn = TreeViewItems.SelectedNode;
            if (!g.guid.Equals(Guid.Empty))
            {
                // The selected group's guid is passed as the parent of the new group, and the
                // group itself as the last argument.
                FrmGroups frm = new FrmGroups(g.guid, true, false, g);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The dialog exposes the saved record, which becomes a node with the same text
                    // and images InitTree would give it.
                    tbGroups LastAddedGroup = frm.LastAddedGroup;
                    TreeNode GroupNode = new TreeNode(LastAddedGroup.code + "-" + LastAddedGroup.name);
                    GroupNode.ImageIndex = 0;
                    GroupNode.SelectedImageIndex = 1;
                    GroupNode.Tag = LastAddedGroup;
                    tn.Nodes.Add(GroupNode);
                }
            }
        }

        private void MenuAddMat_Click(object sender, EventArgs e)
        {
            tbGroups g = (tbGroups)TreeViewItems.SelectedNode.Tag;
            TreeNode tn = TreeViewItems.SelectedNode;
            if (!g.guid.Equals(Guid.Empty))
            {
                // The new material is created under the selected group; on OK its node is appended
                // to that group.
                FrmMat frm = new FrmMat(g.guid, true, g);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tbMat LastAddedMat = frm.LastAddedMat;
                    TreeNode MatNode = new TreeNode(LastAddedMat.code + "-" + LastAddedMat.name);
                    MatNode.ImageIndex = 2;
                    MatNode.SelectedImageIndex = 2;
                    MatNode.Tag = LastAddedMat;
                    tn.Nodes.Add(MatNode);
                }
            }
        }

        private void MenuAddNewGroup_Click(object sender, EventArgs e)
        {
            TreeNode tn = TreeViewItems.SelectedNode;
            // Guid.Empty as parent makes a top-level group, and its node goes under the selected
            // node, which is the root when this item is visible.
            FrmGroups frm = new FrmGroups(Guid.Empty, true, false, new tbGroups());
            if (frm.ShowDialog() == DialogResult.OK)
            {
                tbGroups LastAddedGroup = frm.LastAddedGroup;
                TreeNode GroupNode = new TreeNode(LastAddedGroup.code + "-" + LastAddedGroup.name);
                GroupNode.ImageIndex = 0;
                GroupNode.SelectedImageIndex = 1;
                GroupNode.Tag = LastAddedGroup;
                tn.Nodes.Add(GroupNode);
            }
        }

        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            InitTree();
        }

        private void TxtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            DevExpress.XtraEditors.ButtonEdit btn = sender as DevExpress.XtraEditors.ButtonEdit;
            if (e.KeyCode == Keys.Return)
            {
                // Rebuilding first means each search filters the full tree, not the result of a
                // previous search.
                InitTree();
                TreeViewItems.BeginUpdate();
                if (TxtSearch.Text.Length > 0)
                {
                    // Walks from the last node to the first because NodeFiltering can remove
                    // nodes, and going backward keeps the indexes of unvisited nodes valid.
                    for (int nodos = TreeViewItems.Nodes.Count; nodos > 0; nodos--)
                    {
                        NodeFiltering(TreeViewItems.Nodes[nodos - 1], TxtSearch.Text);
                    }
                }
                TreeViewItems.EndUpdate();
            }
            else
            {
                if (e.KeyCode == Keys.Delete)
                {
                    btn.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns true when the node survives. A leaf stays if its text contains Texto, compared
        /// upper-cased; otherwise it is removed. An inner node stays only if a child survives, even
        /// when its own text matches. Example: group 10-Tools with materials 11-Hammer and 12-Saw:
        /// searching saw keeps the group and Saw, while searching tools removes all three. A group
        /// with no children counts as a leaf.
        /// </summary>
        bool NodeFiltering(TreeNode Nodo, string Texto)
        {
            bool sw = false;
            if (Nodo.Nodes.Count == 0)
            {
                if (Nodo.Text.ToUpper().Contains(Texto.ToUpper()))
                {
                    sw = true;
                }
                else
                {
                    Nodo.Remove();
                }
            }
            else
            {
                // Same backward walk, since removing a child shifts the indexes of later siblings.
                for (int hijos = Nodo.Nodes.Count; hijos > 0; hijos--)
                {
                    if (NodeFiltering(Nodo.Nodes[hijos - 1], Texto)) sw = true;
                }
                if (!sw) Nodo.Remove();
            }
            return sw;
        }


        private void BtnSelect_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void TxtSearch_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DevExpress.XtraEditors.ButtonEdit btn = (DevExpress.XtraEditors.ButtonEdit)sender;
            // Redo rebuilds the full tree and keeps the text; Undo clears the text and then
            // rebuilds.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)
            {
                InitTree();
            }
            else
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Undo)
            {
                btn.Text = string.Empty;
                InitTree();
            }
        }

        private void TxtSearch_EditValueChanged(object sender, EventArgs e)
        {
            // Once the box is emptied the full tree is rebuilt, undoing any earlier filter.
            if (!(TxtSearch.Text.Length > 0)) InitTree();
        }
    }
}
