using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataBaseTemplate
{
    /// <summary>
    /// Says that a save or a delete is done.
    /// </summary>
    public class FrmConfirm : XtraForm
    {
        public FrmConfirm()
        {
            Text = Application.ProductName;
            RightToLeft = RightToLeft.Yes;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 90);
            SimpleButton BtnOK = new SimpleButton { Text = "موافق", DialogResult = DialogResult.OK, Location = new Point(80, 52) };
            Controls.Add(new LabelControl { Text = Lang.GetTranslate("تمت العملية بنجاح"), Location = new Point(70, 18) });
            Controls.Add(BtnOK);
            AcceptButton = BtnOK;
        }
    }
}
