/*
 * Drives the bill screen, FrmBill, as a user would, for quotations (Open(0)) and supply contracts
 * (Open(1)), reaching its controls and handlers by name through Get and Call. NewQuotation is the
 * start most tests share: it builds on Open by picking a customer and an agent by name prefix and
 * adding one item line. Results are read from the grid's cells and the totals boxes, and from the
 * database through Count, which runs SQL with TestDatabase. Modal confirmations and messages are
 * answered by a Dialogs instance, and its Seen list is checked for the screen's Arabic messages.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataBaseTemplate;
using DataBaseTemplate.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Tests
{
    /// <summary>The bill screen's jobs through its own handlers, on SampleData.</summary>
    public class BillTests
    {
        /// <summary>
        /// xUnit makes a new instance of this class for each test, so each test builds its own
        /// SampleData; the tests take the seeded quotation's guid from it.
        /// </summary>
        readonly SampleData data = new SampleData();

        static FrmBill Open(int billtype)
        {
            // Shows the form so its Load handling runs before the test touches it. "Doors" is the
            // offername that the saved headers are later looked up by.
            var form = new FrmBill(Guid.Empty, true, "Doors", billtype);
            form.Show();
            return form;
        }

        static GridView Grid(FrmBill form) { return form.Get<GridView>("gridView1"); }
        static GridColumn Col(FrmBill form, string name) { return form.Get<GridColumn>(name); }
        /// <summary>
        /// Convert.ToDecimal throws on the DBNull of an empty row, so this reads filled cells only;
        /// the drag test checks for DBNull before calling it.
        /// </summary>
        static decimal Cell(FrmBill form, int row, string column) { return Convert.ToDecimal(Grid(form).GetRowCellValue(row, Col(form, column))); }

        /// <summary>Types into a picker box and presses Enter, as the user does.</summary>
        static void Pick(FrmBill form, string box, string text, string handler)
        {
            var edit = form.Get<ButtonEdit>(box);
            edit.Text = text;
            form.Call(handler, edit, new KeyEventArgs(Keys.Return));
        }

        static void AddLine(FrmBill form, string keyword)
        {
            // Focuses the last row before raising the item picker's Enter, so the chosen item goes
            // into that row; a new ButtonEdit carries the keyword as the sender's text.
            Grid(form).FocusedRowHandle = Grid(form).RowCount - 1;
            form.Get<RepositoryItemButtonEdit>("BtnSelectMat").RaiseKeyDown(new ButtonEdit { Text = keyword }, new KeyEventArgs(Keys.Return));
        }

        static FrmBill NewQuotation()
        {
            FrmBill form = Open(0);
            // The prefixes "Al", "Sa" and "oak" are expected to resolve to the sample customer
            // Ali, agent Sami and item 101-Oak door.
            Pick(form, "TxtSelectCustomer", "Al", "BtnSelectCustomer_KeyDown");
            Pick(form, "TxtSelectAgent", "Sa", "BtnSelectAgent_KeyDown");
            AddLine(form, "oak");
            return form;
        }

        static int Count(string sql)
        {
            // Reads the single scalar the query returns, whether a COUNT, a MAX or a stored
            // quantity.
            return Convert.ToInt32(TestDatabase.Execute(sql));
        }

        [Fact]
        public void NewBillPicksCustomerAgentAndAnItemLineWithItsTotals()
        {
            using (FrmBill form = NewQuotation())
            {
                Assert.Equal("Ali", form.Get<ButtonEdit>("TxtSelectCustomer").Text);
                Assert.Equal("Sami", form.Get<ButtonEdit>("TxtSelectAgent").Text);
                Assert.Equal(2, Grid(form).RowCount);
                Assert.Equal("101-Oak door", Grid(form).GetRowCellValue(0, Col(form, "colmat")));
                // The oak door is priced 100 with 15% VAT: 1 × 100 = 100, VAT 15, net 115, which
                // the footer shows as "115.00".
                Assert.Equal(new[] { 1m, 100m, 15m, 15m, 115m }, new[] { "colqty", "colprice", "colvatpercent", "colvat", "coltotalnet" }.Select(c => Cell(form, 0, c)));
                Assert.Equal("115.00", form.Get<TextEdit>("TxtTotalNet").Text);
                // Delete on the customer picker clears it.
                form.Call("BtnSelectCustomer_KeyDown", form.Get<ButtonEdit>("TxtSelectCustomer"), new KeyEventArgs(Keys.Delete));
                Assert.Equal("", form.Get<ButtonEdit>("TxtSelectCustomer").Text);
            }
        }

        [Fact]
        public void LineArithmeticFollowsTheExamplesOfItsComments()
        {
            using (FrmBill form = NewQuotation())
            {
                GridView grid = Grid(form);
                grid.FocusedRowHandle = 0;
                grid.SetRowCellValue(0, Col(form, "colprice"), 25m);
                grid.SetRowCellValue(0, Col(form, "colqty"), 4m);
                // Price 25 × quantity 4 gives a total of 100, VAT 15 and a net of 115;
                // colpricewithvat is expected to hold 115 too.
                Assert.Equal(new[] { 15m, 115m, 100m, 115m }, new[] { "colvat", "colpricewithvat", "coltotal", "coltotalnet" }.Select(c => Cell(form, 0, c)));
                grid.SetRowCellValue(0, Col(form, "colprice"), 50m);
                grid.SetRowCellValue(0, Col(form, "colqty"), 2m);
                grid.SetRowCellValue(0, Col(form, "coldiscount"), 10m);
                // Price 50 × 2 = 100, less a discount of 10 gives 90. VAT at 15% of 90 is 13.5 and
                // the net 103.5, and the discount also shows as 10% of 100.
                Assert.Equal(new[] { 13.5m, 90m, 103.5m, 10m }, new[] { "colvat", "coltotal", "coltotalnet", "coldiscountpercent" }.Select(c => Cell(form, 0, c)));
                grid.SetRowCellValue(0, Col(form, "coldiscountpercent"), 20m);
                // Setting the percent works back to the amount: 20% of 100 is 20, leaving 80 with
                // VAT 12.
                Assert.Equal(new[] { 20m, 12m, 80m }, new[] { "coldiscount", "colvat", "coltotal" }.Select(c => Cell(form, 0, c)));
                grid.SetRowCellValue(0, Col(form, "colisfree"), true);
                // Marking the line free and totalling the bill puts its pre-discount value, 100,
                // in the free-items box and zeroes VAT and net, while the total still shows 80.
                form.Call("CalcBillTotal");
                Assert.Equal(new[] { "80.00", "0.00", "100.00", "0.00" }, new[] { "TxtTotal", "TxtVat", "TxtFreeItems", "TxtTotalNet" }.Select(t => form.Get<TextEdit>(t).Text));
                grid.SetRowCellValue(0, Col(form, "colprice"), 60m);
                // A new price clears the line's discount: 60 × 2 = 120, and adding 15% gives 138.
                Assert.Equal(new[] { 0m, 120m, 138m }, new[] { "coldiscount", "coltotal", "coltotalnet" }.Select(c => Cell(form, 0, c)));
            }
        }

        [Fact]
        public void EditorRefusesBadQuantitiesPricesAndDiscounts()
        {
            using (FrmBill form = NewQuotation())
            {
                Grid(form).FocusedRowHandle = 0;
                // Runs the grid's validating handler on one value for one column and returns its
                // error text, or null when the value passes. The focused oak line holds quantity 1
                // and total 100.
                Func<string, object, string> refusal = (column, value) =>
                {
                    var e = new EditFormValidateEditorEventArgs(Col(form, column), value);
                    form.Call("GridView1_ValidatingEditor", Grid(form), e);
                    return e.Valid ? null : e.ErrorText;
                };
                Assert.Equal("يجب أن تكون الكمية أكبر من الصفر", refusal("colqty", "0"));
                Assert.Equal("لا يمكن أن يكون السعر بقيمة سالبة", refusal("colprice", "-1"));
                Assert.Equal("يجب أن تكون نسبة الخصم بين 0 و 100", refusal("coldiscountpercent", "101"));
                // A discount of 101 exceeds the line total of 100, and a supplied quantity of 2
                // exceeds the ordered 1.
                Assert.Equal("لا يمكن أن تكون قيمة الخصم أكبر من الإجمالي", refusal("coldiscount", "101"));
                Assert.Equal("لا يمكن أن تكون كمية التوريد أكبر من الكمية المطلوبة", refusal("colqtyout", "2"));
                Assert.Null(refusal("colqty", "3"));
            }
        }

        [Fact]
        public void BillDiscountPercentRecomputesVatAndNet()
        {
            using (FrmBill form = NewQuotation())
            {
                Grid(form).FocusedRowHandle = 0;
                Grid(form).SetRowCellValue(0, Col(form, "colqty"), 2m);
                var percent = form.Get<TextEdit>("TxtDiscountPercent");
                // The box is made visible and focused, and the focus is asserted before typing, so
                // the text change arrives as a user's typing would.
                percent.Visible = true;
                form.Activate();
                percent.Focus();
                Application.DoEvents();
                Assert.True(percent.ContainsFocus);
                percent.Text = "10";
                // Quantity 2 makes the total 200. Ten percent off is 20, VAT at 15% of the
                // remaining 180 is 27, and the net is 207.
                Assert.Equal(new[] { "20.00", "27.00", "207.00" }, new[] { "TxtDiscount", "TxtVat", "TxtTotalNet" }.Select(t => form.Get<TextEdit>(t).Text));
            }
        }

        [Fact]
        public void LinesAreInsertedDeletedAndRenumbered()
        {
            using (FrmBill form = NewQuotation())
            {
                GridView grid = Grid(form);
                grid.FocusedRowHandle = 0;
                // Inserting above the oak line pushes it to row 1, and colnumber is renumbered
                // from 1.
                form.Call("MenuAddNewRowUp_ItemClick", null, null);
                Assert.Equal(3, grid.RowCount);
                Assert.Equal(new[] { 1m, 2m, 3m }, Enumerable.Range(0, 3).Select(i => Cell(form, i, "colnumber")));
                Assert.Equal("101-Oak door", grid.GetRowCellValue(1, Col(form, "colmat")));
                grid.FocusedRowHandle = 1;
                grid.FocusedColumn = Col(form, "colmat");
                // Delete with colmat focused removes the focused line. Of the two further deletes
                // from the top, only one removes a row, so one row always remains.
                form.Call("gridControl1_ProcessGridKey", null, new KeyEventArgs(Keys.Delete));
                Assert.Equal(2, grid.RowCount);
                for (int i = 0; i < 2; i++)
                {
                    grid.FocusedRowHandle = 0;
                    grid.FocusedColumn = Col(form, "colmat");
                    form.Call("gridControl1_ProcessGridKey", null, new KeyEventArgs(Keys.Delete));
                }
                Assert.Equal(1, grid.RowCount);
            }
            using (FrmBill form = Open(0))
            {
                // On the saved sample quotation, Delete on its only line clears the item and
                // leaves colmatguid as Guid.Empty. The Down key afterwards has no assertion: it
                // must only not throw.
                form.Get<BindingSource>("bs").Position = 0;
                Grid(form).FocusedRowHandle = 0;
                Grid(form).FocusedColumn = Col(form, "colmat");
                form.Call("gridControl1_ProcessGridKey", null, new KeyEventArgs(Keys.Delete));
                Assert.Equal(Guid.Empty, Grid(form).GetRowCellValue(0, Col(form, "colmatguid")));
                form.Call("gridControl1_ProcessGridKey", null, new KeyEventArgs(Keys.Down));
            }
        }

        /// <summary>Drops a dragged row on the upper or lower half of another, through the grid as a user's drag does.</summary>
        static void Drop(FrmBill form, int row, int target, bool below)
        {
            // The rows are the grid control's first child, a DataGridView, which receives the drag
            // events.
            var rows = (DataGridView)form.Get<DevExpress.XtraGrid.GridControl>("gridControl1").Controls[0];
            System.Drawing.Rectangle bounds = rows.GetRowDisplayRectangle(target, false);
            // The point is 30 pixels in and 3 pixels inside the target row's top or bottom edge,
            // which selects its upper or lower half.
            System.Drawing.Point at = rows.PointToScreen(new System.Drawing.Point(bounds.X + 30, below ? bounds.Bottom - 3 : bounds.Top + 3));
            // The cursor is moved to the same point, so it agrees with the event's coordinates.
            Cursor.Position = at;
            // The dragged row's index travels as an int array, and OnDragOver runs before
            // OnDragDrop, as in a real drag.
            var drag = new DragEventArgs(new DataObject(new[] { row }), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.None);
            rows.Call("OnDragOver", drag);
            rows.Call("OnDragDrop", drag);
        }

        [Fact]
        public void DraggingALineBelowOrAboveAnotherMovesItAndRenumbers()
        {
            using (FrmBill form = NewQuotation())
            {
                GridView grid = Grid(form);
                grid.FocusedRowHandle = 0;
                grid.SetRowCellValue(0, Col(form, "colqty"), 7m);
                // The trailing empty row has a DBNull quantity, which is read as 0.
                Func<decimal[]> quantities = () => new[] { 0, 1 }.Select(i => grid.GetRowCellValue(i, Col(form, "colqty")) is DBNull ? 0m : Cell(form, i, "colqty")).ToArray();
                // Dropping row 0 (quantity 7) below row 1 swaps the two. Dropping it back above
                // row 0 restores the order, and the numbers stay 1 and 2.
                Drop(form, 0, 1, true);
                Assert.Equal(new[] { 0m, 7m }, quantities());
                Drop(form, 1, 0, false);
                Assert.Equal(new[] { 7m, 0m }, quantities());
                Assert.Equal(new[] { 1m, 2m }, new[] { 0, 1 }.Select(i => Cell(form, i, "colnumber")));
            }
        }

        [Fact]
        public void AddSavesWithTheNextNumberAndRefusesDuplicatesAndMissingChoices()
        {
            using (FrmBill form = NewQuotation())
            using (var dialogs = Dialogs.Answer(DialogResult.Yes, DialogResult.OK))
            {
                // Yes answers the confirmation and OK the success message; any later boxes are
                // answered OK by default.
                form.Call("BtnAdd_Click", null, EventArgs.Empty);
                // The new quotation is saved as number 2 under Doors, with its one line.
                Assert.Equal(2, Count("SELECT MAX(number) FROM tbBillHeader WHERE billtype = 0 AND offername = 'Doors'"));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tbBillBody b JOIN tbBillHeader h ON h.guid = b.parentguid WHERE h.number = 2 AND h.offername = 'Doors'"));
                form.Call("BtnNew_Click", null, EventArgs.Empty);
                // After New, number 1 is refused as a duplicate. With the number blank, the next
                // refusal is for the missing customer.
                form.Get<TextEdit>("TxtNumber").Text = "1";
                form.Call("BtnAdd_Click", null, EventArgs.Empty);
                form.Get<TextEdit>("TxtNumber").Text = "";
                form.Call("BtnAdd_Click", null, EventArgs.Empty);
                // A message recorded as the product name stands for the success box, so it is
                // mapped to the success text before comparing.
                Assert.Equal(new[] { "هل أنت متأكد من الإضافة ؟", "تمت العملية بنجاح", "رقم العرض مكرر", "لم يتم إختيار الزبون" }, dialogs.Seen.Select(s => s == Application.ProductName ? "تمت العملية بنجاح" : s).Take(4));
            }
        }

        [Fact]
        public void EditReplacesTheLinesAndDeleteRemovesTheBillAndItsLines()
        {
            using (FrmBill form = Open(0))
            using (var dialogs = Dialogs.Answer(DialogResult.Yes, DialogResult.OK, DialogResult.Yes, DialogResult.OK))
            {
                BindingSource bs = form.Get<BindingSource>("bs");
                // Position 0 loads the sample quotation, number 1.
                bs.Position = 0;
                Assert.Equal("1", form.Get<TextEdit>("TxtNumber").Text);
                Grid(form).FocusedRowHandle = 0;
                Grid(form).SetRowCellValue(0, Col(form, "colqty"), 5m);
                // Edit takes Yes then OK, and Delete the second Yes and OK. The stored quantity
                // becomes 5, then Delete removes the header and its lines.
                form.Call("BtnEdit_Click", null, EventArgs.Empty);
                Assert.Equal(5, Count("SELECT qty FROM tbBillBody WHERE parentguid = '" + data.Quotation.guid + "'"));
                form.Call("BtnDelete_Click", null, EventArgs.Empty);
                Assert.Equal(0, Count("SELECT COUNT(*) FROM tbBillHeader WHERE guid = '" + data.Quotation.guid + "'"));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM tbBillBody WHERE parentguid = '" + data.Quotation.guid + "'"));
            }
        }

        /// <summary>Makes the commit of a header written with the statement fail, as a lost connection would.</summary>
        static void FailCommitOf(string statement)
        {
            using (var cmd = DBConnect.DBConnection.Inner.CreateCommand())
            {
                // Turns on SQLite foreign keys and adds a trigger on tbBillHeader that inserts a
                // row pointing at a missing key. The constraint is deferred, so the statement
                // itself succeeds and only COMMIT fails, rolling the transaction back. The trigger
                // is named after the statement and has no IF NOT EXISTS, so each of INSERT and
                // UPDATE can be set only once per database.
                cmd.CommandText = "PRAGMA foreign_keys = ON; CREATE TABLE IF NOT EXISTS missing (id INTEGER PRIMARY KEY); CREATE TABLE IF NOT EXISTS dangling (id INTEGER REFERENCES missing (id) DEFERRABLE INITIALLY DEFERRED);"
                    + "CREATE TRIGGER fail" + statement + " AFTER " + statement + " ON tbBillHeader BEGIN INSERT INTO dangling VALUES (1); END";
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void AFailedCommitKeepsTheBillUnsavedWithItsLines()
        {
            using (FrmBill form = NewQuotation())
            using (Dialogs.Answer(DialogResult.Yes, DialogResult.OK))
            {
                FailCommitOf("INSERT");
                // Add returns false, the form stays in new mode and it keeps its line for another
                // try.
                Assert.False((bool)form.Call("Add"));
                Assert.True(form.Get<bool>("isNew"));
                Assert.Equal("101-Oak door", Grid(form).GetRowCellValue(0, Col(form, "colmat")));
            }
            using (FrmBill form = Open(0))
            using (Dialogs.Answer(DialogResult.Yes, DialogResult.OK))
            {
                form.Get<BindingSource>("bs").Position = 0;
                Grid(form).FocusedRowHandle = 0;
                Grid(form).SetRowCellValue(0, Col(form, "colqty"), 5m);
                FailCommitOf("UPDATE");
                // The failed edit leaves the grid's 5 in place, while the stored line keeps the
                // sample quantity 2.
                Assert.False((bool)form.Call("Edit"));
                Assert.Equal(5m, Cell(form, 0, "colqty"));
                Assert.Equal(2, Count("SELECT qty FROM tbBillBody WHERE parentguid = '" + data.Quotation.guid + "'"));
            }
        }

        [Fact]
        public void ConvertCopiesAQuotationToASupplyContractOnce()
        {
            using (FrmBill form = Open(0))
            using (var dialogs = Dialogs.Answer(DialogResult.OK, DialogResult.OK))
            {
                form.Get<BindingSource>("bs").Position = 0;
                // Converting the sample quotation makes a bill of type 1 that points back to it
                // through refguid. It is numbered 2, dated today, in state بدء التوريد, and has a
                // copy of the one line.
                form.Call("BtnConvertToSupplyOffer_Click", null, EventArgs.Empty);
                tbBillHeader contract = tbBillHeader.FindBy("refguid", data.Quotation.guid, 1);
                Assert.Equal(new object[] { 2, DateTime.Today, "بدء التوريد" }, new object[] { contract.number, contract.regdate, contract.offerstate });
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tbBillBody WHERE parentguid = '" + contract.guid + "'"));
                // A second convert shows the already-converted message and adds nothing: the two
                // type-1 bills are the earlier one and the new one.
                form.Call("BtnConvertToSupplyOffer_Click", null, EventArgs.Empty);
                Assert.Equal("عرض السعر محوّل مسبقا إلى عرض توريد", dialogs.Seen.Last());
                Assert.Equal(2, Count("SELECT COUNT(*) FROM tbBillHeader WHERE billtype = 1"));
            }
        }

        [Fact]
        public void NavigatorMovesBetweenTheSavedBillsAndClosingAsksAboutChanges()
        {
            using (FrmBill form = Open(0))
            {
                form.Get<BindingSource>("bs").MoveFirst();
                Assert.Equal("Ali", form.Get<ButtonEdit>("TxtSelectCustomer").Text);
                Assert.Equal(1, Grid(form).RowCount);
                // The first saved bill shows customer Ali with one line; editing the address makes
                // closing ask about changes.
                form.Get<TextEdit>("TxtAddress").Text = "changed";
                using (var dialogs = Dialogs.Answer(DialogResult.Cancel))
                {
                    // Cancel on the save-changes question keeps the form open; No then closes it
                    // without saving and disposes it.
                    form.Close();
                    Assert.Equal("هل تريد حفظ التغيرات ؟", dialogs.Seen.Single());
                    Assert.True(form.Visible);
                }
                using (Dialogs.Answer(DialogResult.No))
                    form.Close();
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void SupplyContractScreenHasItsOwnFieldsColumnAndStates()
        {
            using (FrmBill form = Open(1))
            {
                // The contract screen is titled عقد توريد, hides the end date, shows the
                // supplied-quantity column and offers three states.
                Assert.Equal("عقد توريد", form.Text);
                Assert.False(form.Get<DateEdit>("dtEndDate").Visible);
                Assert.True(Col(form, "colqtyout").Visible);
                var states = form.Get<ComboBoxEdit>("CmbOfferState").Properties.Items;
                Assert.Equal(new[] { "قيد التنفيذ", "بدء التوريد", "تم التوريد" }, Enumerable.Range(0, states.Count).Select(i => (string)states[i]));
            }
        }

        [Fact]
        public void WithoutTheRightAddEditAndDeleteDoNothing()
        {
            using (FrmBill form = NewQuotation())
            using (var dialogs = Dialogs.Answer(DialogResult.OK))
            {
                // currentuser is static and shared by every test, so the full rights are restored
                // in finally, even when a call throws.
                FrmMain.currentuser = new UserRights { CanAdd = false, CanEdit = false, CanDelete = false };
                try
                {
                    form.Call("BtnAdd_Click", null, EventArgs.Empty);
                    form.Call("BtnEdit_Click", null, EventArgs.Empty);
                    form.Call("BtnDelete_Click", null, EventArgs.Empty);
                }
                finally
                {
                    FrmMain.currentuser = new UserRights();
                }
                // Each of the three actions shows the no-permission message and nothing is saved:
                // the header count stays at 3.
                Assert.Equal(3, dialogs.Seen.Count(s => s == "لا تملك صلاحية للقيام بهذا العمل"));
                Assert.Equal(3, Count("SELECT COUNT(*) FROM tbBillHeader"));
            }
        }

        [Fact]
        public void CustomerCardAddsAnAgentThatTheBillsPickerFinds()
        {
            using (var card = new FrmCustomer())
            using (Dialogs.Answer(DialogResult.OK))
            {
                card.Show();
                Control delete = card.Controls.Find("BtnDelete", true)[0];
                // The delete button must lie wholly inside the card's client area.
                Assert.True(card.ClientRectangle.Contains(card.RectangleToClient(delete.RectangleToScreen(delete.ClientRectangle))));
                // The card proposes number 4 for the new customer.
                Assert.Equal("4", card.Controls.Find("Txtnumber", true)[0].Text);
                card.Controls.Find("Txtname", true)[0].Text = "Omar";
                // Type مندوب saves the person as an agent, whom the bill's agent picker then finds
                // by "Om".
                card.Controls.Find("CmbType", true)[0].Text = "مندوب";
                ((Button)card.Controls.Find("BtnSave", true)[0]).PerformClick();
            }
            using (FrmBill form = Open(0))
            {
                Pick(form, "TxtSelectAgent", "Om", "BtnSelectAgent_KeyDown");
                Assert.Equal("Omar", form.Get<ButtonEdit>("TxtSelectAgent").Text);
            }
            new tbCustomer { guid = Guid.NewGuid(), number = 5, name = "Nour" }.Insert();
            // The lowercase "nou" must find only Nour, number 5.
            tbCustomer.Fill("name", "nou", "");
            Assert.Equal(5, tbCustomer.lstData.Single().number);
        }
    }
}
