using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DataBaseTemplate.Forms
{
    /// <summary>
    /// The customer card: a customer ("زبون") or an agent ("مندوب"), as the bill screen's pickers
    /// find them. It starts on a new account with the next number; Find loads a saved one to edit or
    /// delete.
    /// </summary>
    public class FrmCustomer : FrmCard
    {
        readonly ComboBoxEdit CmbType;
        tbCustomer customer;

        public FrmCustomer() : base("بطاقة زبون")
        {
            AddFields(typeof(tbCustomer));
            CmbType = AddField("CmbType", "النوع", new ComboBoxEdit());
            CmbType.Properties.Items.AddRange(new[] { "زبون", "مندوب" });
            CmbType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            SimpleButton BtnFind = new SimpleButton { Name = "BtnFind", Text = "بحث" };
            SimpleButton BtnDelete = new SimpleButton { Name = "BtnDelete", Text = "حذف" };
            PnlButtons.Controls.Add(BtnFind);
            PnlButtons.Controls.Add(BtnDelete);
            BtnFind.Click += (s, e) => Find();
            BtnDelete.Click += (s, e) => Delete();
            customer = new tbCustomer { number = tbCustomer.GetMaxNumber("number") + 1, customertype = "زبون" };
            ShowCustomer();
        }

        void ShowCustomer()
        {
            DataGUIAttribute.AssignFormValues(this, customer);
            CmbType.Text = customer.customertype;
        }

        void Find()
        {
            tbCustomer.Fill();
            FrmSelect frm = new FrmSelect("إختيار حساب", typeof(tbCustomer), tbCustomer.dtData);
            if (frm.ShowDialog() != DialogResult.OK) return;
            customer = tbCustomer.FindBy("guid", frm.guid);
            ShowCustomer();
        }

        protected override void Save()
        {
            DataGUIAttribute.AssignObjectValues(this, customer);
            customer.customertype = CmbType.Text;
            if (customer.guid.Equals(Guid.Empty))
            {
                customer.guid = Guid.NewGuid();
                Commit(customer.Insert);
            }
            else
                Commit(customer.Update);
        }

        void Delete()
        {
            if (customer.guid.Equals(Guid.Empty)) return;
            if (MessageBox.Show("هل أنت متأكد من الحذف ؟", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            Commit(customer.Delete);
        }
    }
}
