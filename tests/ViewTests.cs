/*
 * Checks the read side of each view class against the fixed rows that SampleData inserts: each
 * test builds fresh data, calls a view's static Fill or lookup, then reads the static lstData list
 * or a filled DataTable. Because results live in static lists, every Fill replaces the previous
 * result, so each assertion must follow the Fill it checks. One test also checks that a failing
 * read leaves the database usable for the next query.
 */
using System;
using System.Data;
using System.Linq;
using Quotation_Manager;
using Xunit;

namespace Tests
{
    /// <summary>Each view class's main read after the Updater's update, on SampleData.</summary>
    public class ViewTests
    {
        /// <summary>
        /// Bounds of the 2026 range that most date filters below use.
        /// </summary>
        static readonly DateTime Year = new DateTime(2026, 1, 1), YearEnd = new DateTime(2026, 12, 31);

        [Fact]
        public void MatSearchesWithinTheOfferNamesGroupWithThePriceWithVat()
        {
            var data = new SampleData();
            vwMat.Fill("name", "oak", "Doors");
            Assert.Equal(115m, vwMat.lstData.Single().pricewithvat);
            // A blank search value in the second group still narrows to that group's item, so the
            // group filter applies even when the text filter matches nothing.
            vwMat.Fill("name", " ", "Windows");
            Assert.Equal(new[] { "Glass" }, vwMat.lstData.Select(m => m.name));
            // FindBy reads one item by guid independently of the list the last Fill left in
            // lstData.
            Assert.Equal(55m, vwMat.FindBy("guid", data.Glass.guid).pricewithvat);
        }

        [Fact]
        public void BillBodyGivesTheLinesInTheGridsColumnOrderWithTheirTotals()
        {
            var data = new SampleData();
            var table = new DataTable();
            vwBillBody.Fill(data.Contract.guid, table);
            // The DataTable's columns must come back in exactly this order, because the grid
            // relies on the positions.
            Assert.Equal(new[] { "guid", "parentguid", "matguid", "number", "mat", "qty", "qtyout", "price", "vatpercent", "vat", "pricewithvat", "discount", "discountpercent", "total", "totalnet", "isfree", "isinstall", "note" },
                table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            DataRow row = table.Rows.Cast<DataRow>().Single();
            Assert.Equal("201-Glass", row["mat"]);
            Assert.Equal("201-Glass", vwBillBody.lstData.Single().mat);
            // The single contract line comes back with 109 with VAT, 90 total and 99 net.
            Assert.Equal(new[] { 109m, 90m, 99m }, new[] { "pricewithvat", "total", "totalnet" }.Select(c => Convert.ToDecimal(row[c])));
        }

        [Fact]
        public void BillBodyTotalsAreDecimalsForWholeAndFractionalLines()
        {
            var data = new SampleData();
            var whole = new DataTable();
            vwBillBody.Fill(data.Quotation.guid, whole);
            // Net totals are typed decimal even when every line holds whole numbers.
            Assert.Equal(typeof(decimal), whole.Columns["totalnet"].DataType);
            // Adds a fractional line to the contract: 4 × 35.5 = 142, plus 7.1 VAT (5% of 142),
            // which gives a net of 149.1 next to the existing 99.
            new tbBillBody { guid = Guid.NewGuid(), parentguid = data.Contract.guid, matguid = data.Oak.guid, number = 2, qty = 4, price = 35.5m, vatpercent = 5, vat = 7.1m, note = "" }.Insert();
            var table = new DataTable();
            vwBillBody.Fill(data.Contract.guid, table);
            Assert.Equal(new[] { 99m, 149.1m }, table.Rows.Cast<DataRow>().Select(r => (decimal)r["totalnet"]));
        }

        [Fact]
        public void BillBodyPrintGivesOneBillsLinesWithTheItemsFields()
        {
            var data = new SampleData();
            vwBillBodyPrint.Fill("parentguid", data.Quotation.guid);
            vwBillBodyPrint line = vwBillBodyPrint.lstData.Single();
            Assert.Equal("101", line.code);
            Assert.Equal("Oak door", line.name);
            Assert.Equal(200m, line.total);
            Assert.Equal(230m, line.totalnet);
            // The printed line carries an empty data field for this item.
            Assert.Empty(line.data);
        }

        [Fact]
        public void BillsFilterByTypeDatesAndState()
        {
            var data = new SampleData();
            // With null dates no date bound applies, and type 2 yields only the contract.
            vwBills.Fill(2, null, null, "الكل");
            Assert.Equal(new[] { data.Contract.guid }, vwBills.lstData.Select(b => b.guid));
            vwBills.Fill(1, Year, new DateTime(2026, 1, 31), "قيد التنفيذ");
            vwBills bill = vwBills.lstData.Single();
            Assert.Equal(new object[] { "عرض سعر", "Ali", "Sami", 230m }, new object[] { bill.billtypename, bill.customer, bill.agent, bill.totalnet });
            vwBills.Fill(0, null, null, "الكل");
            Assert.Equal(3, vwBills.lstData.Count);
        }

        [Fact]
        public void OffersNotifyHoldsTheBillsInProgressNearTheirEndDate()
        {
            var data = new SampleData();
            vwOffersNotify.Fill();
            vwOffersNotify offer = vwOffersNotify.lstData.Single();
            Assert.Equal(data.Quotation.guid, offer.guid);
            // The one quotation near its end date reports 5 days left.
            Assert.Equal(5, offer.daysleft);
            vwOffersNotify.Fill("عرض سعر", Year, new DateTime(2026, 1, 31));
            Assert.Single(vwOffersNotify.lstData);
            // A range starting at Feb1 no longer includes that quotation.
            vwOffersNotify.Fill("عرض سعر", SampleData.Feb1, YearEnd);
            Assert.Empty(vwOffersNotify.lstData);
        }

        [Fact]
        public void OffersSupplyGivesTheContractLinesBetweenTwoDates()
        {
            var data = new SampleData();
            vwOffersSupply.Fill(new DateTime(2026, 1, 15), new DateTime(2026, 3, 31));
            vwOffersSupply line = vwOffersSupply.lstData.Single();
            // The contract line shows 2 ordered and 1 already out.
            Assert.Equal(new object[] { "201", 2m, 1m, "Ali", "091" }, new object[] { line.code, line.qty, line.qtyout, line.customer, line.phone1 });
            vwOffersSupply.Fill(new DateTime(2026, 2, 2), YearEnd);
            Assert.Empty(vwOffersSupply.lstData);
        }

        [Fact]
        public void PayFiltersByTypeAndDates()
        {
            var data = new SampleData();
            vwPay.Fill(0, Year, YearEnd);
            Assert.Equal(new[] { 40m, 60m }, vwPay.lstData.Select(p => p.amountin).OrderBy(a => a));
            Assert.All(vwPay.lstData, p => Assert.Equal("قبض", p.paytypename));
            // The overload without a type uses only the dates, and from Feb1 on both payments
            // belong to Ali.
            vwPay.Fill(SampleData.Feb1, YearEnd);
            Assert.Equal(new[] { "Ali", "Ali" }, vwPay.lstData.Select(p => p.customer));
            // GetMaxNumber returns the largest payment number, 3.
            Assert.Equal(3, vwPay.GetMaxNumber("number"));
        }

        [Fact]
        public void AccStatementGivesOneCustomersMovementsBetweenTwoDates()
        {
            var data = new SampleData();
            vwAccStatement.Fill(data.Ali.guid, new DateTime(2026, 2, 5), YearEnd);
            // Each movement is joined as type:in:out and sorted, so the check does not depend on
            // the order the query returns rows in.
            Assert.Equal(new[] { "دفع:0:5", "قبض:60:0" }, vwAccStatement.lstData.Select(s => s.paytype + ":" + s.amountin.ToString("0") + ":" + s.amountout.ToString("0")).OrderBy(s => s));
            vwAccStatement.Fill(data.Ali.guid);
            // Without dates, Ali's statement sums to 115 paid out.
            Assert.Equal(115m, vwAccStatement.lstData.Sum(s => s.amountout));
        }

        [Fact]
        public void CustomerBalanceLeavesSettledCustomersOut()
        {
            var data = new SampleData();
            vwCustomerBalance.Fill();
            // Customers whose balance is zero are left out, so only Ali and Huda remain.
            Assert.Equal(new[] { "Ali:-55", "Huda:40" }, vwCustomerBalance.lstData.Select(c => c.customer + ":" + c.balance.ToString("0")).OrderBy(s => s));
            using (var form = new System.Windows.Forms.Form())
            {
                // AssignFormValues matches the controls by the "Txt" prefix plus the field name,
                // and writes the values with two decimals.
                form.Controls.Add(new System.Windows.Forms.TextBox { Name = "Txtamountin" });
                form.Controls.Add(new System.Windows.Forms.TextBox { Name = "Txtbalance" });
                DataGUIAttribute.AssignFormValues(form, vwCustomerBalance.lstData.Single(c => c.customer == "Ali"));
                // Ali's -55 equals the 60 received less the 115 summed in the statement test.
                Assert.Equal(new[] { "60.00", "-55.00" }, form.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text));
            }
            // Limited to January, only Huda has a balance that is not zero.
            vwCustomerBalance.Fill(Year, new DateTime(2026, 1, 31));
            Assert.Equal(new[] { "Huda" }, vwCustomerBalance.lstData.Select(c => c.customer));
        }

        [Fact]
        public void AReadThatFailsOnAValueLeavesTheConnectionFreeForTheNextCommand()
        {
            var data = new SampleData();
            // Each lambda reads a column whose values fail the cast, so that every view's
            // GetUniqueList is driven into the same error path.
            foreach (Func<object> list in new Func<object>[] { () => vwBills.GetUniqueList("number"), () => vwMat.GetUniqueList("price"), () => vwPay.GetUniqueList("number"),
                () => vwBarCode.GetUniqueList("layerscount"), () => vwOffersSupply.GetUniqueList("qty"), () => vwBillBodyPrint.GetUniqueList("qty") })
            {
                Assert.Throws<InvalidCastException>(() => list());
                // A fresh query on the same database must still run after each failure, which
                // shows the failed read let go of the connection.
                Assert.Equal(3, Convert.ToInt32(TestDatabase.Execute("SELECT COUNT(*) FROM tbBillHeader")));
            }
        }

        [Fact]
        public void BarCodeGivesTheLotsWithTheirItem()
        {
            var data = new SampleData();
            // The cast to object selects the Fill overload that takes the value as an object.
            vwBarCode.Fill("barcode", (object)"222");
            vwBarCode lot = vwBarCode.lstData.Single();
            Assert.Equal(new object[] { "201", "Glass", "L-2", 4m }, new object[] { lot.code, lot.name, lot.lotno, lot.netweight });
            // GetCount gives 2 even though the filtered read gave one lot, so it does not depend
            // on the last Fill.
            Assert.Equal(2, vwBarCode.GetCount());
        }
    }
}
