/*
 * Checks the main program's start-up and the attribute-driven copying between a bill object and
 * the bill screen. One test saves settings and a default database name, moves the connection away,
 * and expects the main window to reconnect and list the offer names. Another starts with no
 * settings and answers the connection dialog. The last copies a quotation header into the bill
 * form and back into a new object, then compares the bound properties.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataBaseTemplate;
using Xunit;

namespace Tests
{
    /// <summary>The quotation manager's start, and DataGUIAttribute's moves between an object and a form.</summary>
    public class StartTests
    {
        [Fact]
        public void StartConnectsToTheDefaultDatabaseWithSavedSettingsAndListsTheOfferNames()
        {
            var data = new SampleData();
            // Saves the current connection settings to the test folder's setting file.
            AppSetting.SaveSetting();
            File.WriteAllText(AppSetting.DefDatabase, "Shop");
            // Moving to master makes the later assertion prove that the main window switched to
            // the default database by itself.
            DBConnect.DBConnection.ChangeDatabase("master");
            using (var form = new FrmMain())
            {
                form.Show();
                Assert.Equal("Shop", DBConnect.DBConnection.Database);
                var offers = form.Get<DevExpress.XtraEditors.ComboBoxEdit>("CmbOfferName");
                // The offer names come from the sample bills; they are sorted because the combo's
                // order is not asserted.
                Assert.Equal(new[] { "Doors", "Windows" }, offers.Items.Cast<string>().OrderBy(n => n));
            }
        }

        [Fact]
        public void StartWithoutSettingsAsksForThemSavesThemAndConnects()
        {
            // A fresh folder with no setting file, so the main window has to ask for settings.
            TestDatabase.NewServer();
            using (var dialogs = Dialogs.Answer(f =>
            {
                f.Controls.Find("TxtDataBase", true)[0].Text = "Fresh";
                f.Controls.Find("CmbServer", true)[0].Text = "(local)";
                ((Button)f.Controls.Find("BtnSave", true)[0]).PerformClick();
                return DialogResult.None;
            }))
            using (var form = new FrmMain())
            {
                form.Show();
                // The connection settings dialog is the only one shown.
                Assert.Equal("إعدادات الإتصال", dialogs.Seen.Single());
            }
            Assert.Equal("Fresh", File.ReadAllText(AppSetting.DefDatabase));
            Assert.Equal("Fresh", DBConnect.DBConnection.Database);
            // Blanking the server name first shows that the value read back comes from the saved
            // file.
            AppSetting.ServerName = "";
            AppSetting.ReadSetting();
            Assert.Equal("(local)", AppSetting.ServerName);
        }

        [Fact]
        public void ABillHeaderMakesARoundTripThroughTheBillScreensControls()
        {
            var data = new SampleData();
            tbBillHeader header = data.Quotation;
            header.address = "Main street";
            // Total and discount are set so the round trip also covers fields the sample data
            // leaves at their defaults.
            header.total = 1234.5m;
            header.discountpercent = 10;
            using (var form = new FrmBill(Guid.Empty, true, "Doors", 0))
            {
                DataGUIAttribute.AssignFormValues(form, header);
                var copy = new tbBillHeader();
                DataGUIAttribute.AssignObjectValues(form, copy);
                foreach (string name in new[] { "regdate", "number", "offername", "address", "enddate", "notifybefore", "total", "discountpercent", "totalnet" })
                {
                    PropertyInfo pi = typeof(tbBillHeader).GetProperty(name);
                    Assert.Equal(pi.GetValue(header, null), pi.GetValue(copy, null));
                }
                // Clearing empties the bound controls, which is checked on the address box.
                DataGUIAttribute.ClearFormControls(form, copy);
                Assert.Equal("", form.Controls.Find("TxtAddress", true)[0].Text);
            }
        }
    }
}
