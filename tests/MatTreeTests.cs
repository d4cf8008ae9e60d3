/*
 * Drives the materials tree form by calling its private handlers with hand-built event arguments,
 * then reads the result back from the TreeView and the data classes. Each test gets fresh sample
 * data plus a subgroup under the first group holding one item, which gives the tree three levels.
 * Outline flattens the tree into text like name[child,child] so a whole tree can be compared in
 * one assertion. Fill builds a dialog answer that types into a card's fields and clicks its save
 * button.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataBaseTemplate.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Xunit;

namespace Tests
{
    /// <summary>The materials tree and its group and item cards, through the tree's own handlers.</summary>
    public class MatTreeTests
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the sample database already
        /// exists when the subgroup is inserted.
        /// </summary>
        readonly SampleData data = new SampleData();
        readonly tbGroups inner;

        public MatTreeTests()
        {
            // The subgroup has code 3 under the first group; the expected outlines show it after
            // that group's own item.
            inner = new tbGroups { guid = Guid.NewGuid(), parentguid = data.Doors.guid, code = "3", name = "Inner", note = "", reportfilename = "" };
            inner.Insert();
            new tbMat { guid = Guid.NewGuid(), groupguid = inner.guid, code = "301", name = "Pine", typearabic = "", typeenglish = "", note = "" }.Insert();
        }

        static TreeView Tree(FrmMatTree form) { return form.Get<TreeView>("TreeViewItems"); }

        static string Outline(TreeNodeCollection nodes)
        {
            // A leaf prints as its text, and any other node as text[children]. For example, the
            // first group with item 101-Oak door and subgroup 3-Inner prints as 1-Doors[101-Oak
            // door,3-Inner[301-Pine]].
            return string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Nodes.Count == 0 ? n.Text : n.Text + "[" + Outline(n.Nodes) + "]"));
        }

        static TreeNode Node(FrmMatTree form, string text)
        {
            // Searches the whole tree depth-first and returns the first node with that text; no
            // match throws.
            return All(Tree(form).Nodes).First(n => n.Text == text);
        }

        static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode d in All(n.Nodes)) yield return d;
            }
        }

        static void Select(FrmMatTree form, string text)
        {
            Tree(form).SelectedNode = Node(form, text);
        }

        /// <summary>A card answer: fills the named fields and saves.</summary>
        static Func<Form, DialogResult> Fill(params string[] fields)
        {
            return card =>
            {
                // Fields come as name/value pairs, for example Txtcode then 4. Find searches at
                // any depth, and an absent name leaves an empty array, so [0] throws.
                for (int i = 0; i < fields.Length; i += 2) card.Controls.Find(fields[i], true)[0].Text = fields[i + 1];
                ((Button)card.Controls.Find("BtnSave", true)[0]).PerformClick();
                return DialogResult.None;
            };
        }

        [Fact]
        public void TreeShowsGroupsWithTheirItemsAheadOfSubgroupsToAnyDepth()
        {
            // Within each group, its items come first and its subgroups after them, nested in
            // brackets under the root caption.
            using (var form = new FrmMatTree())
                Assert.Equal("شجرة المواد[1-Doors[101-Oak door,3-Inner[301-Pine]],2-Windows[201-Glass]]", Outline(Tree(form).Nodes));
        }

        [Fact]
        public void RightClickShowsTheMenuThatFitsTheNode()
        {
            using (var form = new FrmMatTree())
            {
                // The form is shown so the context menu can open against a visible tree.
                form.Show();
                Func<string, string> menu = text =>
                {
                    Select(form, text);
                    // The node is selected first, as a real right-click on it would leave it, and
                    // then the handler receives a right-button click on that node.
                    form.Call("TreeViewItems_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(Node(form, text), MouseButtons.Right, 1, 0, 0));
                    // Available, unlike Visible, does not depend on the menu being open, so the
                    // check still holds after closing it for the next call.
                    form.Get<ContextMenuStrip>("MenuTree").Close();
                    return string.Join(",", new[] { "MenuAddNewGroup", "MenuAddSubGroup", "MenuAddMat", "MenuOpenGroupCard", "MenuDeleteGroupCard", "MenuOpenMatCard", "MenuDeleteMatCard" }.Where(m => form.Get<ToolStripMenuItem>(m).Available));
                };
                // The root offers only a new top-level group, a group offers children and its own
                // card actions, and an item offers only its card actions.
                Assert.Equal("MenuAddNewGroup", menu("شجرة المواد"));
                Assert.Equal("MenuAddSubGroup,MenuAddMat,MenuOpenGroupCard,MenuDeleteGroupCard", menu("2-Windows"));
                Assert.Equal("MenuOpenMatCard,MenuDeleteMatCard", menu("201-Glass"));
            }
        }

        [Fact]
        public void AddingAGroupASubgroupAndAnItemPutsTheirNodesUnderTheRightNode()
        {
            using (var form = new FrmMatTree())
            {
                Select(form, "شجرة المواد");
                // The answer types a code and a name and saves; because the root is selected, the
                // group lands at top level.
                using (Dialogs.Answer(Fill("Txtcode", "4", "Txtname", "Frames")))
                    form.Call("MenuAddNewGroup_Click", null, EventArgs.Empty);
                Select(form, "4-Frames");
                using (Dialogs.Answer(Fill("Txtcode", "41", "Txtname", "Steel")))
                    form.Call("MenuAddSubGroup_Click", null, EventArgs.Empty);
                Select(form, "41-Steel");
                // The item card gets a name and a price but no code; the expected outline 1-Beam
                // shows that code 1 is given when none is typed.
                using (var dialogs = Dialogs.Answer(Fill("Txtname", "Beam", "Txtprice", "12.5")))
                    form.Call("MenuAddMat_Click", null, EventArgs.Empty);
                // The final bracket closes the root, so the new group is the root's last child.
                Assert.Contains(",4-Frames[41-Steel[1-Beam]]]", Outline(Tree(form).Nodes));
                tbMat beam = tbMat.FindBy("name", "Beam");
                Assert.Equal(12.5m, beam.price);
                Assert.Equal(tbGroups.FindBy("name", "Steel").guid, beam.groupguid);
                // A parent guid of Guid.Empty marks a top-level group.
                Assert.Equal(Guid.Empty, tbGroups.FindBy("name", "Frames").parentguid);
                // Inserting the same saved object a second time must throw.
                Assert.ThrowsAny<Exception>(() => beam.Insert());
                new tbMat { guid = Guid.NewGuid(), groupguid = beam.groupguid, code = "2", name = "Rail", typearabic = "", typeenglish = "", note = "" }.Insert();
                // The count of 5 is the two sample items, the constructor's item, Beam and Rail.
                Assert.Equal(5, tbMat.GetCount());
            }
        }

        [Fact]
        public void CardsOpenedFromTheTreeSaveChangesThatRefreshShows()
        {
            using (var form = new FrmMatTree())
            {
                Select(form, "2-Windows");
                using (Dialogs.Answer(Fill("Txtname", "Panes")))
                    form.Call("MenuOpenGroupCard_Click", null, EventArgs.Empty);
                Select(form, "201-Glass");
                // The item card opens from a double-click on the selected node, rather than from
                // the menu.
                using (Dialogs.Answer(Fill("Txtcode", "202")))
                    form.Call("TreeViewItems_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                // Refresh rebuilds the tree from the database, so the outline shows both saved
                // edits: the renamed group and the recoded item.
                form.Call("BtnRefresh_Click", null, EventArgs.Empty);
                Assert.Equal("Panes", tbGroups.FindBy("guid", data.Windows.guid).name);
                Assert.Contains("2-Panes[202-Glass]", Outline(Tree(form).Nodes));
            }
        }

        [Fact]
        public void DeletesAreRefusedForItemsOnBillsAndGroupsWithItemsOrSubgroups()
        {
            // A top-level group whose only child is an empty subgroup: deleting the parent is
            // refused, and deleting the empty child is allowed.
            var parent = new tbGroups { guid = Guid.NewGuid(), parentguid = Guid.Empty, code = "5", name = "Parent", note = "", reportfilename = "" };
            parent.Insert();
            new tbGroups { guid = Guid.NewGuid(), parentguid = parent.guid, code = "51", name = "Empty", note = "", reportfilename = "" }.Insert();
            // The first three answers acknowledge the refusals asserted below; Yes and the last OK
            // are left for deleting the empty subgroup.
            using (var form = new FrmMatTree())
            using (var dialogs = Dialogs.Answer(DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.Yes, DialogResult.OK))
            {
                Select(form, "101-Oak door");
                form.Call("MenuDeleteMatCard_Click", null, EventArgs.Empty);
                Select(form, "2-Windows");
                form.Call("MenuDeleteGroupCard_Click", null, EventArgs.Empty);
                Select(form, "5-Parent");
                form.Call("MenuDeleteGroupCard_Click", null, EventArgs.Empty);
                // In order, the refusals are for an item used on a bill line, a group that holds
                // items and a group that is a parent.
                Assert.Equal(new[] { "لا يمكن حذف المادة لأنها مستخدمة في الفواتير", "لا يمكن حذف المجموعة لأنها مستخدمة في المواد", "لا يمكن حذف المجموعة لأنها مستخدمة كمجموعة أب" }, dialogs.Seen);
                // Three items remain (the two sample items and the constructor's), so none of the
                // refused deletes removed anything.
                Assert.Equal(3, tbMat.GetCount());
                Select(form, "51-Empty");
                form.Call("MenuDeleteGroupCard_Click", null, EventArgs.Empty);
                Assert.False(tbGroups.IsExist("name", "Empty"));
                Assert.Equal("5-Parent", Node(form, "5-Parent").Text);
                // The parent node survives with no child nodes left.
                Assert.Empty(Node(form, "5-Parent").Nodes);
            }
        }

        [Fact]
        public void SearchKeepsTheMatchesWithTheirGroupsAndUndoRestoresTheTree()
        {
            using (var form = new FrmMatTree())
            {
                var search = form.Get<ButtonEdit>("TxtSearch");
                search.Text = "pine";
                // Return runs the search, which ignores case here (pine finds Pine). The tree
                // keeps each match under its ancestor groups and drops the siblings that do not
                // match.
                form.Call("TxtSearch_KeyDown", search, new KeyEventArgs(Keys.Return));
                Assert.Equal("شجرة المواد[1-Doors[3-Inner[301-Pine]]]", Outline(Tree(form).Nodes));
                // Filtering by the first group as parent and the text inn yields only the
                // constructor's subgroup.
                tbGroups.Fill("parentguid", data.Doors.guid, "inn");
                Assert.Equal(inner.guid, tbGroups.lstData.Single().guid);
                // The Undo button clears the box and restores the full tree.
                form.Call("TxtSearch_ButtonClick", search, new ButtonPressedEventArgs(new EditorButton(ButtonPredefines.Undo)));
                Assert.Equal("", search.Text);
                Assert.Equal("شجرة المواد[1-Doors[101-Oak door,3-Inner[301-Pine]],2-Windows[201-Glass]]", Outline(Tree(form).Nodes));
            }
        }
    }
}
