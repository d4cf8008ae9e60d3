/*
 * Checks the translation layer against the shipped workbook. With the workbook copied next to the
 * executable, loading the words and selecting language 1 turns messages, the main window, its menu
 * and a group card opened from the materials tree into English. SetLanguage(0) then brings the
 * Arabic texts back. Without the workbook, a lookup returns its input unchanged. Each test
 * restores Lang's static switches in finally, because they would otherwise carry into later tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataBaseTemplate;
using DataBaseTemplate.Forms;
using Xunit;

namespace Tests
{
    /// <summary>Lang with the shipped lang.xlsx beside the program, and without it.</summary>
    public class LangTests
    {
        /// <summary>
        /// The tests put the workbook at this path beside the running executable and remove it
        /// afterwards; the second test relies on its absence.
        /// </summary>
        readonly string besideProgram = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "lang.xlsx");
        readonly string shipped = Path.Combine(TestDatabase.ShippedFiles, "lang.xlsx");

        /// <summary>The first group's card, opened through the tree's own handler: its title and captions as it shows.</summary>
        static string OpenGroupCardFromTheTree()
        {
            // The dialog answer fills this with the card's title and every label's caption joined
            // by commas, then cancels the card.
            string seen = null;
            using (var tree = new FrmMatTree())
            using (Dialogs.Answer(card => { seen = card.Text + ":" + string.Join(",", card.All().OfType<Label>().Select(l => l.Text)); return DialogResult.Cancel; }))
            {
                // Node 0 is the root, so its first child is the first sample group, whose card the
                // handler opens.
                tree.Get<TreeView>("TreeViewItems").SelectedNode = tree.Get<TreeView>("TreeViewItems").Nodes[0].Nodes[0];
                // The card this handler opens goes to the answer installed above, so seen is set
                // by the time the call returns.
                tree.Call("MenuOpenGroupCard_Click", null, EventArgs.Empty);
            }
            return seen;
        }

        [Fact]
        public void EnglishTranslatesTheMainWindowTheScreensAndTheMessagesAndArabicComesBack()
        {
            var data = new SampleData();
            // Passing true overwrites a workbook left behind by an earlier run.
            File.Copy(shipped, besideProgram, true);
            try
            {
                // Words are loaded before the language is switched; GetTranslate then maps the
                // Arabic message to its English entry.
                new Lang().FillWords();
                Lang.CurrentLang = 1;
                Assert.Equal("Save the offer first", Lang.GetTranslate("يجب حفظ العرض أولا"));
                using (var main = new FrmMain())
                {
                    Assert.Equal("Quotation Manager", main.Text);
                    Assert.Equal(new[] { "Materials Tree", "Quotations", "Supply Contracts", "Customers and Agents", "Connection Settings", "Language" }, main.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                    // Forcing layout updates Placement; Main for every item means no translated
                    // caption pushed an item into overflow.
                    main.MainMenuStrip.PerformLayout();
                    Assert.All(main.MainMenuStrip.Items.Cast<ToolStripItem>(), i => Assert.Equal(ToolStripItemPlacement.Main, i.Placement));
                    Assert.Equal("Offer Name", main.Controls.Find("LblOfferName", true)[0].Text);
                    Assert.Equal("Group Card:Code,Name,Notes,Layout File", OpenGroupCardFromTheTree());
                    var menu = new MenuStrip();
                    // The leading separator has no text, so this checks that TranslateMenu passes
                    // over it and still translates the item after it.
                    menu.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), new ToolStripMenuItem("شجرة المواد") });
                    Lang.TranslateMenu(menu);
                    Assert.Equal("Materials Tree", menu.Items[1].Text);
                    // Switching back on the open window must restore the menu and the label, and a
                    // card opened afresh must show Arabic.
                    main.SetLanguage(0);
                    Assert.Equal("شجرة المواد", main.MainMenuStrip.Items[0].Text);
                    Assert.Equal("اسم العرض", main.Controls.Find("LblOfferName", true)[0].Text);
                    Assert.Equal("بطاقة مجموعة:الرمز,الاسم,ملاحظات,اسم ملف التصميم", OpenGroupCardFromTheTree());
                }
            }
            finally
            {
                // Deleting the copy keeps later tests from finding a workbook, and resetting
                // CurrentLang keeps them in Arabic.
                File.Delete(besideProgram);
                Lang.CurrentLang = 0;
            }
        }

        [Fact]
        public void WithoutTheFileTheProgramRunsInArabic()
        {
            // Removes any copy left by an interrupted run, so FillWords finds no workbook.
            File.Delete(besideProgram);
            try
            {
                new Lang().FillWords();
                Lang.CurrentLang = 1;
                // With no workbook loaded, the lookup returns its argument unchanged even though
                // language 1 is selected.
                Assert.Equal("يجب حفظ العرض أولا", Lang.GetTranslate("يجب حفظ العرض أولا"));
                using (var main = new FrmMain())
                    Assert.Equal("شجرة المواد", main.MainMenuStrip.Items[0].Text);
            }
            finally
            {
                Lang.CurrentLang = 0;
                // Both static switches are restored, so later tests start from language 0 with
                // translation on.
                Lang.Translate = true;
            }
        }

    }
}
