using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataBaseTemplate.Forms
{
    /// <summary>
    /// The group card. In add mode guid is the parent group's (empty for a top-level group) and the
    /// saved group is kept in LastAddedGroup; otherwise guid is the group shown and saved.
    /// </summary>
    public class FrmGroups : FrmCard
    {
        public tbGroups LastAddedGroup;
        readonly bool isNew;
        tbGroups group = new tbGroups();

        public FrmGroups(Guid guid, bool isNew, bool readOnly, tbGroups parent) : base("بطاقة مجموعة")
        {
            this.isNew = isNew;
            AddFields(typeof(tbGroups));
            ComboBoxEdit reports = (ComboBoxEdit)PnlFields.Controls["Cmbreportfilename"];
            if (Directory.Exists(Reports.ReportFolder))
                reports.Properties.Items.AddRange(Directory.GetFiles(Reports.ReportFolder, "*.frx").Select(Path.GetFileNameWithoutExtension).OrderBy(f => f).ToList());
            BtnSave.Visible = !readOnly;
            if (isNew)
            {
                group.parentguid = guid;
                DataGUIAttribute.ClearFormControls(this, group);
            }
            else
            {
                group = tbGroups.FindBy("guid", guid);
                DataGUIAttribute.AssignFormValues(this, group);
            }
        }

        protected override void Save()
        {
            DataGUIAttribute.AssignObjectValues(this, group);
            if (isNew)
            {
                group.guid = Guid.NewGuid();
                Commit(group.Insert);
                LastAddedGroup = group;
            }
            else
                Commit(group.Update);
        }
    }
}
