using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataBaseTemplate
{
    /// <summary>
    /// A picker over a table's rows; its columns are captioned, shown and sized by the DataGUI
    /// attributes of the type's properties. On OK, guid holds the chosen row's guid.
    /// </summary>
    public class FrmSelect : XtraForm
    {
        public Guid guid;
        readonly DataGridView GrdSelect = new DataGridView { Name = "GrdSelect", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false };

        public FrmSelect(string title, Type type, DataTable table)
        {
            Text = title;
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterParent;
            Width = 600;
            Height = 400;
            SimpleButton BtnOK = new SimpleButton { Text = "موافق", Dock = DockStyle.Bottom };
            Controls.Add(GrdSelect);
            Controls.Add(BtnOK);
            GrdSelect.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn col in GrdSelect.Columns)
                {
                    PropertyInfo pi = type.GetProperty(col.DataPropertyName);
                    DataGUIAttribute gui = pi == null ? null : (DataGUIAttribute)Attribute.GetCustomAttribute(pi, typeof(DataGUIAttribute));
                    if (gui == null) { col.Visible = false; continue; }
                    col.HeaderText = gui.GUIName;
                    col.Visible = gui.Visibility;
                    col.Width = gui.Width;
                }
            };
            GrdSelect.DataSource = table;
            GrdSelect.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };
            GrdSelect.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) { e.Handled = true; Choose(); } };
            BtnOK.Click += (s, e) => Choose();
            Load += (s, e) => FrmMain.Translate(this);
        }

        void Choose()
        {
            if (GrdSelect.CurrentRow == null) return;
            guid = new Guid(((DataRowView)GrdSelect.CurrentRow.DataBoundItem)["guid"].ToString());
            DialogResult = DialogResult.OK;
        }
    }
}
