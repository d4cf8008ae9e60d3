using System;
using System.Windows.Forms;

namespace DataBaseTemplate.Forms
{
    /// <summary>
    /// The item card. In add mode guid is the group's and the card proposes the next free numeric
    /// code of that group; the saved item is kept in LastAddedMat. Otherwise guid is the item shown
    /// and saved.
    /// </summary>
    public class FrmMat : FrmCard
    {
        public tbMat LastAddedMat;
        readonly bool isNew;
        tbMat mat = new tbMat();

        public FrmMat(Guid guid, bool isNew, tbGroups group) : base("بطاقة مادة")
        {
            this.isNew = isNew;
            AddFields(typeof(tbMat));
            if (isNew)
            {
                mat.groupguid = guid;
                DataGUIAttribute.AssignFormValues(this, mat);
                PnlFields.Controls["Txtcode"].Text = (tbMat.GetMaxCode("code", guid) + 1).ToString();
            }
            else
            {
                mat = tbMat.FindBy("guid", guid);
                DataGUIAttribute.AssignFormValues(this, mat);
            }
        }

        protected override void Save()
        {
            DataGUIAttribute.AssignObjectValues(this, mat);
            if (isNew)
            {
                mat.guid = Guid.NewGuid();
                Commit(mat.Insert);
                LastAddedMat = mat;
            }
            else
                Commit(mat.Update);
        }
    }
}
