/*
 * Exercises the bill screen's report path. Readyreport fills a report object from the open
 * quotation, and when it refuses it returns false after showing a message. The preview, design,
 * export and print-menu handlers are driven directly. Each test builds sample data, points the
 * report folder at the shipped layouts, stores the first page as on, and opens the saved
 * quotation. The prepared report text is searched for captions, and the page toggles and check
 * boxes are read back from the database or from a reopened form.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataBaseTemplate;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests
{
    /// <summary>Printing, preview, design and PDF export of a bill, through Readyreport's callers and the shipped layout.</summary>
    public class PrintTests
    {
        readonly SampleData data = new SampleData();

        public PrintTests()
        {
            // Layouts are looked up under the shipped Reports folder; the sample groups' layout
            // name Bill leads to the Bill.frx that the design test expects.
            Reports.ReportFolder = Path.Combine(TestDatabase.ShippedFiles, "Reports") + Path.DirectorySeparatorChar;
            // Only this page is stored as on; the other page has no stored state and shows as off
            // in the print menu.
            new tbPageState { guid = Guid.NewGuid(), pagename = "العرض", pagestate = true }.Insert();
        }

        /// <summary>The quotation screen on the saved quotation.</summary>
        static FrmBill OpenQuotation()
        {
            var form = new FrmBill(Guid.Empty, true, "Doors", 0);
            form.Show();
            // The binding source's first record is the sample quotation, so the screen holds a
            // saved bill with one line.
            form.Get<BindingSource>("bs").MoveFirst();
            return form;
        }


        static FastReport.Report Ready(FrmBill form)
        {
            var rpt = new FastReport.Report();
            // A true result means the layout and data were loaded; Prepare then renders the pages
            // so their text can be searched.
            Assert.True((bool)form.Call("Readyreport", rpt));
            rpt.Prepare();
            return rpt;
        }

        [Fact]
        public void PreviewShowsTheBillsPagesThatAreOnWithHeaderAndFlyAsTheBoxesSay()
        {
            using (FrmBill form = OpenQuotation())
            {
                string text = Ready(form).PreparedText();
                // Both tables hold one row, so only the quotation's own line is loaded and not the
                // lines of the other two bills.
                Assert.Equal(new[] { 1, 1 }, new[] { Quotation_Manager.vwBillBody.dtData.Rows.Count, tbBillBody.dtData.Rows.Count });
                Assert.Contains("Doors رقم 1", text);
                Assert.Contains("الزبون: Ali 091", text);
                Assert.Contains("المندوب: Sami", text);
                Assert.Contains("1 101 Oak door الكمية 2", text);
                // The net 230 is 2 at 100 plus 30 VAT, the totalnet stored on the header.
                Assert.Contains("الصافي 230", text);
                // With both boxes unchecked, the header, the footer and the fly text stay out.
                Assert.DoesNotContain("الضمان", text);
                Assert.DoesNotContain("[Header]", text);
                Assert.DoesNotContain("الطيران", text);
                // Checking both boxes and preparing again brings the header, the footer and the
                // fly text in.
                form.Get<CheckEdit>("ChkHeaderFooter").Checked = true;
                form.Get<CheckEdit>("ChkShowFly").Checked = true;
                text = Ready(form).PreparedText();
                Assert.Contains("[Header]", text);
                Assert.Contains("[Footer]", text);
                Assert.Contains("الطيران", text);
            }
        }

        [Fact]
        public void PrintMenuTogglesStoreThePageStatesAndTheBoxesStoreTheirs()
        {
            using (FrmBill form = OpenQuotation())
            {
                var menu = form.Get<PopupMenu>("popupMenu1");
                // BeforePopup builds the menu: three fixed actions first, then one toggle per page
                // showing its stored state.
                form.Call("popupMenu1_BeforePopup", menu, new System.ComponentModel.CancelEventArgs());
                Assert.Equal(new[] { "MenuPreview", "MenuDesign", "MenuExportToPDF" }, menu.ItemLinks.Take(3).Select(i => i.Name));
                var toggles = menu.ItemLinks.OfType<BarToggleSwitchItem>().ToList();
                Assert.Equal(new[] { "العرض:True", "الشروط:False" }, toggles.Select(t => t.Caption + ":" + t.Checked));
                // Turning on the second toggle stores its state at once, and refilling from the
                // database confirms it.
                toggles[1].Checked = true;
                tbPageState.Fill();
                Assert.True(tbPageState.lstData.Single(p => p.pagename == "الشروط").pagestate);
                var fly = form.Get<CheckEdit>("ChkShowFly");
                // The form is activated and the box focused, with DoEvents running the pending
                // messages, before the box is checked.
                form.Activate();
                fly.Focus();
                Application.DoEvents();
                fly.Checked = true;
            }
            // A new screen, opened after the first is disposed, reads the fly box as checked, so
            // its state was stored.
            using (FrmBill form = OpenQuotation())
                Assert.True(form.Get<CheckEdit>("ChkShowFly").Checked);
        }

        [Fact]
        public void ExportProposesTitleNumberAndCustomerAndWritesTheReport()
        {
            // This path is typed into the save dialog in place of the proposed name, so the file
            // lands in the test folder.
            string file = Path.Combine(TestDatabase.Folder, "bill.pdf");
            string proposed = null;
            using (FrmBill form = OpenQuotation())
            using (Dialogs.Answer(f =>
            {
                // The file dialog: its name box holds the proposed name; the chosen one is typed over it and saved.
                ComboBox name = f.All().OfType<ComboBox>().First(c => c.Text.EndsWith(".pdf"));
                // Captures the name the handler proposed before it is typed over.
                proposed = name.Text;
                name.Text = file;
                // A caption may carry an ampersand access key, so it is stripped before comparing.
                f.All().OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                return DialogResult.None;
            }, f => DialogResult.OK))
                form.Call("MenuExportToPDF_ItemClick", null, null);
            // The proposed name joins the offer title, bill number 1 and the customer name in
            // brackets.
            Assert.Equal("عرض سعر 1(Ali).pdf", Path.GetFileName(proposed));
            // The written file is read as text and must contain the customer caption.
            Assert.Contains("الزبون: Ali", File.ReadAllText(file));
        }

        [Fact]
        public void DesignOpensTheLayout()
        {
            using (FrmBill form = OpenQuotation())
            using (var dialogs = Dialogs.Answer(DialogResult.OK))
            {
                form.Call("MenuDesign_ItemClick", null, null);
                // Exactly one dialog is recorded, and it ends with Bill.frx, the group's layout
                // name plus its extension.
                Assert.EndsWith("Bill.frx", dialogs.Seen.Single());
            }
        }

        [Fact]
        public void PrintingIsRefusedWithoutASavedBillLinesALayoutOrTheRight()
        {
            using (FrmBill form = OpenQuotation())
            using (var dialogs = Dialogs.Answer(DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.OK))
            {
                // Without the print right Readyreport refuses first; the rights are restored in
                // finally so the later checks reach their own refusals.
                FrmMain.currentuser = new UserRights { CanPrint = false };
                try { Assert.False((bool)form.Call("Readyreport", new FastReport.Report())); }
                finally { FrmMain.currentuser = new UserRights(); }
                // Clearing the group's layout name makes the next refusal come from the missing
                // layout.
                data.Doors.reportfilename = "";
                data.Doors.Update();
                Assert.False((bool)form.Call("Readyreport", new FastReport.Report()));
                // Setting the only line's item to Guid.Empty leaves no usable line, so the refusal
                // asks for at least one item.
                form.Get<DevExpress.XtraGrid.Views.Grid.GridView>("gridView1").SetRowCellValue(0, form.Get<DevExpress.XtraGrid.Columns.GridColumn>("colmatguid"), Guid.Empty);
                Assert.False((bool)form.Call("Readyreport", new FastReport.Report()));
                // A new bill is unsaved, so the last refusal asks for the bill to be saved first.
                form.Call("BtnNew_Click", null, EventArgs.Empty);
                Assert.False((bool)form.Call("Readyreport", new FastReport.Report()));
                // The messages appear in the order the four checks were made, and the four OK
                // answers acknowledge them.
                Assert.Equal(new[] { "لا تملك صلاحية للقيام بهذا العمل", "الصنف الأول المدخل في العرض لا يحتوي على اسم تصميم في بطاقة مجموعته", "يجب إضافة صنف واحد على الأقل", "يجب حفظ العرض أولا" }, dialogs.Seen);
            }
        }
    }
}
