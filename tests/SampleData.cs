/*
 * Builds the shared sample database: it connects to a fresh server with one database, runs the
 * Updater's schema script, then inserts the groups, items, customers, bills, lines, payments and
 * barcode lots that the tests assert against. Rows that have a data class go through its Insert;
 * payments and lots go through positional INSERT statements on the static DBConnect command.
 * Because the connection is static, each new SampleData moves every later caller onto its own new
 * database.
 */
using System;
using System.Data.SqlClient;

namespace Tests
{
    /// <summary>
    /// A database after the Updater's update, holding two groups with an item each, a customer, a
    /// second customer and an agent, a quotation, a supply contract and a cancelled quotation with
    /// their lines, three payments and two barcode lots; written through the data classes where
    /// they have a writer.
    /// </summary>
    public class SampleData
    {
        /// <summary>
        /// Kept as fields so tests can compare against the saved guids, names and codes.
        /// </summary>
        public tbGroups Doors, Windows;
        public tbMat Oak, Glass;
        public tbCustomer Ali, Huda, Sami;
        public tbBillHeader Quotation, Contract, Cancelled;

        /// <summary>
        /// Fixed dates keep the registration and payment dates the same on every run.
        /// </summary>
        public static readonly DateTime Jan10 = new DateTime(2026, 1, 10), Feb1 = new DateTime(2026, 2, 1), Mar5 = new DateTime(2026, 3, 5);

        public SampleData()
        {
            TestDatabase.Connect("Shop");
            // The schema must exist before any Insert; the script runs on the database just
            // connected.
            Updater.InitSchema.InitUpdateScript("Shop");
            Doors = Group("1", "Doors");
            Windows = Group("2", "Windows");
            Oak = Mat(Doors, "101", "Oak door", 100, 15);
            Glass = Mat(Windows, "201", "Glass", 50, 10);
            Ali = Customer(1, "Ali", "زبون");
            Huda = Customer(2, "Huda", "زبون");
            Sami = Customer(3, "Sami", "مندوب");
            // The end date is counted from today, so it never falls in the past when the tests
            // run.
            Quotation = Bill(0, 1, Jan10, Ali, "Doors", "قيد التنفيذ", DateTime.Today.AddDays(5), 7, 230);
            // One line: 2 at 100 with 15% VAT gives VAT 30, and with no discount the header's net
            // is 230.
            Line(Quotation, Oak, 2, 0, 100, 15, 30, 0);
            // billtype 1 marks the supply contract, which reuses number 1 alongside the
            // quotation's billtype 0.
            Contract = Bill(1, 1, Feb1, Ali, "Doors", "بدء التوريد", new DateTime(2026, 3, 1), 0, 110);
            // VAT 9 is 10% of the line's 100 after its discount of 10.
            Line(Contract, Glass, 2, 1, 50, 10, 9, 10);
            // The second customer's bill is in the cancelled state and carries the second offer
            // name, which the offer list shows.
            Cancelled = Bill(0, 2, Mar5, Huda, "Windows", "ملغي", DateTime.Today.AddDays(2), 5, 55);
            // 1 at 50 with 10% VAT gives VAT 5, matching the header's net of 55.
            Line(Cancelled, Glass, 1, 0, 50, 10, 5, 0);
            // Two payments go to the first customer, one of each paytype, and one goes to the
            // second; each amount sits in amountin or amountout.
            Pay(Ali, 0, new DateTime(2026, 2, 10), 1, 60, 0);
            Pay(Ali, 1, new DateTime(2026, 3, 10), 2, 0, 5);
            Pay(Huda, 0, new DateTime(2026, 1, 20), 3, 40, 0);
            // The trailing decimals fill the layers, cones, gross and net columns in that order.
            Lot(Oak, "L-1", "111", 3, 4, 10.5m, 9.25m);
            Lot(Glass, "L-2", "222", 1, 2, 5, 4);
        }

        static tbGroups Group(string code, string name)
        {
            // Top-level groups with the layout name Bill, which the print tests resolve to
            // Bill.frx.
            var g = new tbGroups { guid = Guid.NewGuid(), parentguid = Guid.Empty, code = code, name = name, note = "", reportfilename = "Bill" };
            g.Insert();
            return g;
        }

        static tbMat Mat(tbGroups group, string code, string name, decimal price, decimal vat)
        {
            // The buy price is derived as half the sale price, so 100 gives 50.
            var m = new tbMat { guid = Guid.NewGuid(), groupguid = group.guid, code = code, name = name, typearabic = "", typeenglish = "", vat = vat, buyprice = price / 2, price = price, note = "" };
            m.Insert();
            return m;
        }

        static tbCustomer Customer(int number, string name, string type)
        {
            // phone1 is 09 followed by the number, so customer 1 gets 091, which the printed bill
            // shows after the name.
            var c = new tbCustomer { guid = Guid.NewGuid(), number = number, name = name, phone1 = "09" + number, phone2 = "", company = "", address = "", customertype = type, note = "" };
            c.Insert();
            return c;
        }

        /// <summary>
        /// Not static, because every bill takes its agent from an instance field; the agent
        /// customer must therefore be created before any bill.
        /// </summary>
        tbBillHeader Bill(int billtype, int number, DateTime regdate, tbCustomer customer, string offername, string state, DateTime enddate, int notifybefore, decimal totalnet)
        {
            var b = new tbBillHeader
            {
                guid = Guid.NewGuid(), customerguid = customer.guid, agentguid = Sami.guid, billtype = billtype, regdate = regdate, number = number,
                offername = offername, address = "", supplydays = "", warrent = "", payment = "", enddate = enddate, notifybefore = notifybefore,
                location = "", offerstate = state, totalnet = totalnet, note = "", refguid = Guid.Empty,
            };
            b.Insert();
            return b;
        }

        static void Line(tbBillHeader bill, tbMat mat, decimal qty, decimal qtyout, decimal price, decimal vatpercent, decimal vat, decimal discount)
        {
            // Each line gets number 1, since every sample bill has a single line.
            new tbBillBody { guid = Guid.NewGuid(), parentguid = bill.guid, matguid = mat.guid, number = 1, qty = qty, qtyout = qtyout, price = price, vatpercent = vatpercent, vat = vat, discount = discount, note = "" }.Insert();
        }

        static void Pay(tbCustomer customer, int paytype, DateTime date, int number, decimal amountin, decimal amountout)
        {
            // The VALUES list is positional, and literals fill the columns without parameters, so
            // it must follow tbPay's column order from the schema script.
            Insert("INSERT INTO tbPay VALUES (@guid, @customerguid, @paytype, @paydate, @number, 'cash', '', @amountin, @amountout, '')",
                "@guid", Guid.NewGuid(), "@customerguid", customer.guid, "@paytype", paytype, "@paydate", date, "@number", number, "@amountin", amountin, "@amountout", amountout);
        }

        static void Lot(tbMat mat, string lotno, string barcode, decimal layers, decimal cones, decimal gross, decimal net)
        {
            Insert("INSERT INTO tbBarCode VALUES (@guid, @matguid, @lotno, 'Mill', '150', @barcode, @layers, @cones, @gross, @net)",
                "@guid", Guid.NewGuid(), "@matguid", mat.guid, "@lotno", lotno, "@barcode", barcode, "@layers", layers, "@cones", cones, "@gross", gross, "@net", net);
        }

        static void Insert(string sql, params object[] parameters)
        {
            // Each call replaces the static command with a new one bound to the shared connection.
            DBConnect.DBCommand = new SqlCommand(sql, DBConnect.DBConnection);
            // Parameters arrive as name/value pairs, for example @guid then its value.
            for (int i = 0; i < parameters.Length; i += 2)
                DBConnect.DBCommand.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
            DBConnect.DBCommand.ExecuteNonQuery();
            // Clearing the parameters leaves the command in DBConnect with none carried into later
            // use.
            DBConnect.DBCommand.Parameters.Clear();
        }
    }
}
