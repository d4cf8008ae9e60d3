using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataBaseTemplate.Forms;
using DevExpress.XtraEditors;

namespace DataBaseTemplate
{
    /// <summary>What the user may do; this program has no sign-in, so its one user may do everything.</summary>
    public class UserRights
    {
        public bool CanAdd = true;
        public bool CanEdit = true;
        public bool CanDelete = true;
        public bool CanPrint = true;
    }

    /// <summary>
    /// The main window: connects to the default database at start (asking for the connection
    /// settings where it can't), and opens the materials tree, the quotations and the supply
    /// contracts of the chosen offer name, and the connection settings.
    /// </summary>
    public class FrmMain : XtraForm
    {
        public static UserRights currentuser = new UserRights();
        readonly MenuStrip MenuMain = new MenuStrip { Name = "MenuMain", LayoutStyle = ToolStripLayoutStyle.Flow };
        readonly ComboBoxEdit CmbOfferName = new ComboBoxEdit { Name = "CmbOfferName", Width = 250 };
        readonly ToolStripStatusLabel LblStatus = new ToolStripStatusLabel();

        public FrmMain()
        {
            Text = "إدارة عروض الأسعار";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(820, 200);
            MenuMain.Items.Add(new ToolStripMenuItem("شجرة المواد", null, (s, e) => { Open(new FrmMatTree()); FillOfferNames(); }));
            MenuMain.Items.Add(new ToolStripMenuItem("عروض الأسعار", null, (s, e) => OpenBill(0)));
            MenuMain.Items.Add(new ToolStripMenuItem("عقود التوريد", null, (s, e) => OpenBill(1)));
            MenuMain.Items.Add(new ToolStripMenuItem("الزبائن والمندوبين", null, (s, e) => new FrmCustomer().ShowDialog()));
            MenuMain.Items.Add(new ToolStripMenuItem("إعدادات الإتصال", null, (s, e) => { if (new FrmSetting().ShowDialog() == DialogResult.OK) FillOfferNames(); }));
            MenuMain.Items.Add(new ToolStripMenuItem("اللغة", null, new ToolStripMenuItem("العربية", null, (s, e) => SetLanguage(0)), new ToolStripMenuItem("English", null, (s, e) => SetLanguage(1))));
            FlowLayoutPanel PnlOffer = new FlowLayoutPanel { Dock = DockStyle.Top, Padding = new Padding(12), AutoSize = true };
            PnlOffer.Controls.Add(new Label { Name = "LblOfferName", Text = "اسم العرض", AutoSize = true, Margin = new Padding(3, 6, 3, 3) });
            PnlOffer.Controls.Add(CmbOfferName);
            StatusStrip StatusMain = new StatusStrip();
            StatusMain.Items.Add(LblStatus);
            Controls.Add(PnlOffer);
            Controls.Add(MenuMain);
            Controls.Add(StatusMain);
            MainMenuStrip = MenuMain;
            Load += FrmMain_Load;
            SetLanguage(Lang.CurrentLang);
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                AppSetting.ReadSetting();
                if (!Connect()) throw new InvalidOperationException();
            }
            catch (Exception)
            {
                if (new FrmSetting().ShowDialog() != DialogResult.OK) return;
            }
            FillOfferNames();
        }

        /// <summary>Connects the shared DBConnect to the default database with the saved settings; says why where it can't.</summary>
        public static bool Connect()
        {
            try
            {
                string database = File.ReadAllText(AppSetting.DefDatabase).Trim();
                if (AppSetting.SqlAuth)
                    new DBConnect(AppSetting.ServerName, database, AppSetting.UserName, AppSetting.Password);
                else
                    new DBConnect(AppSetting.ServerName, database, "", false, false);
                DBConnect.DBConnection.Open();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Lang.GetTranslate("يرجى ضبط إعدادات الإتصال") + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>The offer names are the groups' names; a database without the schema says so in the status bar.</summary>
        private void FillOfferNames()
        {
            CmbOfferName.Properties.Items.Clear();
            try
            {
                CmbOfferName.Properties.Items.AddRange(tbGroups.GetUniqueList("Name"));
                LblStatus.Text = DBConnect.DBConnection.DataSource + " - " + DBConnect.DBConnection.Database;
            }
            catch (Exception ex)
            {
                LblStatus.Text = ex.Message;
            }
        }

        private void OpenBill(int billtype)
        {
            Open(new FrmBill(Guid.Empty, true, CmbOfferName.Text, billtype));
        }

        /// <summary>Shows a screen in the chosen language.</summary>
        public static DialogResult Open(Form frm)
        {
            Translate(frm);
            return frm.ShowDialog();
        }

        /// <summary>
        /// Puts a screen into the chosen language as it opens; its edit controls keep their data as
        /// it is. The cards and selection lists, which other screens open too, call it as they load.
        /// </summary>
        public static void Translate(Form frm)
        {
            Lang.TranslateAllControls(frm, EditControls(frm).ToArray());
        }

        static System.Collections.Generic.IEnumerable<string> EditControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is TextBoxBase || c is ComboBox || c is DateTimePicker) yield return c.Name;
                foreach (string name in EditControls(c)) yield return name;
            }
        }

        /// <summary>Puts the main window's captions back to the originals, then into the chosen language (0 Arabic, 1 English).</summary>
        public void SetLanguage(int lang)
        {
            foreach (ToolStripMenuItem item in Lang.GetAllMenuStripItems.GetItems(MenuMain)) item.Text = Lang.GetOriginal(item.Text);
            foreach (Control c in Controls.Find("LblOfferName", true)) c.Text = Lang.GetOriginal(c.Text);
            Text = Lang.GetOriginal(Text);
            Lang.CurrentLang = lang;
            Lang.TranslateMenu(MenuMain);
            Lang.TranslateAllControls(this, EditControls(this).ToArray());
        }
    }
}
