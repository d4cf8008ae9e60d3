// Stand-in for DevExpress.XtraGrid: GridControl shows and edits the bound DataTable through a
// Windows Forms DataGridView, and its GridView raises the events and answers the calls that the
// project's forms use, on the bound rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// GridControl fills itself with a DataGridView. Setting DataSource, or changing a GridColumn's
    /// Visible, makes the GridView rebuild that grid's columns from its visible GridColumns in
    /// VisibleIndex order and rebind the DataTable. When the GridView is given the control, it
    /// turns the DataGridView's edit, validation, mouse and drag events into its own events. Row
    /// handles are positions in the table's DefaultView. Dialog keys and key-downs reach
    /// ProcessGridKey handlers before the DataGridView acts on them.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly GridDataGridView Grid;
        BaseView mainView;
        object dataSource;

        public GridControl()
        {
            Grid = new GridDataGridView(this) { Dock = DockStyle.Fill };
            Controls.Add(Grid);
        }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) value.GridControl = this; }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public event KeyEventHandler ProcessGridKey;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; var view = MainView as GridView; if (view != null) view.Bind(); }
        }

        internal bool RaiseProcessGridKey(Keys keyData)
        {
            var e = new KeyEventArgs(keyData);
            if (ProcessGridKey != null) ProcessGridKey(this, e);
            return e.Handled;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GridColumnSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string DisplayFormat { get; set; }
    }

    /// <summary>The DataGridView inside a GridControl, passing its keys to the grid first.</summary>
    internal class GridDataGridView : DataGridView
    {
        readonly GridControl owner;

        public GridDataGridView(GridControl owner)
        {
            this.owner = owner;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = false;
            RowHeadersWidth = 24;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            AllowDrop = true;
        }

        GridView View { get { return owner.MainView as GridView; } }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if (key == Keys.Enter || key == Keys.Tab || key == Keys.Escape)
            {
                if (View != null && key == Keys.Enter) View.EditorKeyDown(keyData);
                if (owner.RaiseProcessGridKey(keyData)) return true;
                if (View != null && key == Keys.Enter && View.OptionsNavigation.EnterMoveNextColumn)
                {
                    View.MoveNextColumn();
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (owner.RaiseProcessGridKey(e.KeyData)) { e.Handled = true; return; }
            base.OnKeyDown(e);
        }

        internal void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down && owner.RaiseProcessGridKey(e.KeyData)) e.Handled = true;
        }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { FindControlFindButton, FindControlClearButton, FindNullPrompt }

    public class GridLocalizer : DevExpress.Utils.Localization.XtraLocalizer<GridStringId>
    {
        public static GridLocalizer Active { get; set; } = new GridLocalizer();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        /// <summary>
        /// AllowEdit is stored but never read, so setting it false does not stop editing here,
        /// unlike DevExpress, where it keeps the column's editor from opening. In this stub only
        /// ReadOnly cancels an edit.
        /// </summary>
        public bool AllowEdit { get; set; } = true;
    }

    public class GridColumn : Component
    {
        bool visible;
        int visibleIndex = -1;

        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Name { get; set; } = "";
        public int Width { get; set; } = 75;
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        /// <summary>
        /// Summary items are kept but never computed or shown, and CustomSummaryCalculate is never
        /// raised, unlike DevExpress, where they appear in the view footer.
        /// </summary>
        public List<GridColumnSummaryItem> Summary { get; } = new List<GridColumnSummaryItem>();
        public GridView View { get; internal set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value && visibleIndex < 0 && View != null) visibleIndex = View.Columns.Max(c => c.VisibleIndex) + 1;
                if (View != null) View.Bind();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; visible = value >= 0; }
        }

        /// <summary>The type of the bound table's column, or object.</summary>
        public Type ColumnType
        {
            get
            {
                DataTable table = View == null ? null : View.Table;
                return table != null && table.Columns.Contains(FieldName) ? table.Columns[FieldName].DataType : typeof(object);
            }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        readonly GridView view;

        public GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName); }
        }

        public new void AddRange(IEnumerable<GridColumn> columns)
        {
            foreach (GridColumn c in columns) { c.View = view; Add(c); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public virtual GridControl GridControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public abstract class ColumnView : BaseView
    {
        public abstract GridColumn FocusedColumn { get; set; }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        public int RowHandle { get; private set; }
        public object Row { get; private set; }
    }

    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public int RowHandle { get; set; } = int.MinValue;
        public GridColumn Column { get; set; }
        public bool InRow { get; set; }
        public bool InRowCell { get; set; }
    }
}

namespace DevExpress.XtraGrid.Extensions
{
    public class ColumnViewDragDropSource
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Top, Bottom }

    public class OptionsFind
    {
        /// <summary>
        /// Nothing reads these, so no find panel is ever shown here, unlike DevExpress, where
        /// AllowFindPanel and AlwaysVisible show one above the rows.
        /// </summary>
        public bool AllowFindPanel { get; set; }
        public string FindNullPrompt { get; set; }
        public DevExpress.XtraEditors.FindPanelBehavior Behavior { get; set; }
        public bool AlwaysVisible { get; set; }
    }

    public class OptionsView
    {
        /// <summary>
        /// Nothing reads these, so this stub never shows a group panel, a footer or a new-item row,
        /// unlike DevExpress, where these settings show them.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool ShowFooter { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class OptionsCustomization
    {
        /// <summary>
        /// Nothing reads these: every column is built NotSortable and column reordering is off
        /// whatever they hold, unlike DevExpress, where these flags let users filter, sort and move
        /// columns.
        /// </summary>
        public bool AllowFilter { get; set; }
        public bool AllowColumnMoving { get; set; }
        public bool AllowSort { get; set; }
    }

    public class OptionsMenu
    {
        public bool EnableColumnMenu { get; set; }
    }

    public class OptionsNavigation
    {
        public bool EnterMoveNextColumn { get; set; }
    }

    public class OptionsBehavior
    {
        /// <summary>
        /// Never read: the DataGridView is built with AllowUserToAddRows off, so users cannot add
        /// rows through this grid, unlike DevExpress, where this option governs row adding.
        /// </summary>
        public DefaultBoolean AllowAddRows { get; set; }
    }

    public class EditFormValidateEditorEventArgs : BaseContainerValidateEditorEventArgs
    {
        public EditFormValidateEditorEventArgs(GridColumn column, object value) : base(value)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridHitInfo hitInfo)
        {
            HitInfo = hitInfo;
        }

        public GridHitInfo HitInfo { get; private set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class DragOverGridEventArgs : EventArgs
    {
        public DevExpress.Utils.DragDrop.InsertType InsertType { get; set; }
        public object InsertIndicatorLocation { get; set; }
        public DragDropActions Action { get; set; }
        public Cursor Cursor { get; set; }
        public bool Handled { get; set; }

        public static DragOverGridEventArgs GetDragOverGridEventArgs(DragOverEventArgs e)
        {
            bool move = e.InsertType != DevExpress.Utils.DragDrop.InsertType.None && e.Source == e.Target;
            return new DragOverGridEventArgs
            {
                InsertType = e.InsertType,
                InsertIndicatorLocation = e.Location,
                Action = move ? DragDropActions.Move : DragDropActions.None,
                Cursor = move ? Cursors.Default : Cursors.No,
            };
        }
    }

    /// <summary>The rows of the bound DataTable, in its default view's order, shown by the grid's DataGridView.</summary>
    public class GridView : ColumnView, IBehaviorTarget
    {
        int focusedRow;
        GridColumn focusedColumn;
        DragDropBehavior dragDrop;
        Point dragStart;
        int dragRow = -1;
        DevExpress.Utils.DragDrop.InsertType insertType;
        GridControl attached;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; private set; }
        public OptionsFind OptionsFind { get; } = new OptionsFind();
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsCustomization OptionsCustomization { get; } = new OptionsCustomization();
        public OptionsMenu OptionsMenu { get; } = new OptionsMenu();
        public OptionsNavigation OptionsNavigation { get; } = new OptionsNavigation();
        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();

        public event CancelEventHandler ShowingEditor;
        public event RowObjectEventHandler RowUpdated;
        public event CellValueChangedEventHandler CellValueChanged;
        public event MouseEventHandler MouseDown;
        public event KeyEventHandler KeyUp;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        GridDataGridView Grid { get { return GridControl == null ? null : GridControl.Grid; } }
        internal DataTable Table { get { return GridControl == null ? null : GridControl.DataSource as DataTable; } }
        DataView Rows { get { return Table == null ? null : Table.DefaultView; } }
        public int RowCount { get { return Rows == null ? 0 : Rows.Count; } }

        public override GridControl GridControl
        {
            get { return base.GridControl; }
            set
            {
                base.GridControl = value;
                // The designer sets both MainView and GridControl: the grid's handlers are attached once.
                if (value == null || value == attached) return;
                attached = value;
                var g = value.Grid;
                g.CellValueChanged += (s, e) => { if (e.RowIndex >= 0) Raise(e.RowIndex, Column(e.ColumnIndex), g.Rows[e.RowIndex].Cells[e.ColumnIndex].Value); };
                g.CurrentCellDirtyStateChanged += (s, e) => CheckBoxChanged(g);
                g.CellBeginEdit += (s, e) => { var c = new CancelEventArgs(); if (ShowingEditor != null) ShowingEditor(this, c); e.Cancel = c.Cancel || Column(e.ColumnIndex).OptionsColumn.ReadOnly; };
                g.CellValidating += (s, e) => e.Cancel = !Validate(g, e.ColumnIndex, e.FormattedValue);
                g.DataError += (s, e) => { e.ThrowException = false; e.Cancel = true; };
                g.RowValidated += (s, e) => { if (RowUpdated != null && e.RowIndex < RowCount) RowUpdated(this, new RowObjectEventArgs(e.RowIndex, Rows[e.RowIndex])); };
                g.MouseDown += (s, e) => OnMouseDown(g, e);
                g.MouseMove += (s, e) => OnMouseMove(g, e);
                g.MouseUp += (s, e) => OnMouseUp(e);
                g.KeyUp += (s, e) => { if (KeyUp != null) KeyUp(this, e); };
                g.EditingControlShowing += (s, e) => ShowEditingControl(g, e.Control);
                g.DragOver += (s, e) => OnDragOver(g, e);
                g.DragDrop += (s, e) => OnDragDrop(e);
            }
        }

        GridColumn Column(int gridColumnIndex)
        {
            return (GridColumn)Grid.Columns[gridColumnIndex].Tag;
        }

        /// <summary>Builds the grid's columns from the visible GridColumns and binds the table.</summary>
        internal void Bind()
        {
            var g = Grid;
            if (g == null) return;
            g.DataSource = null;
            g.Columns.Clear();
            foreach (GridColumn c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                DataGridViewColumn column = c.ColumnEdit is RepositoryItemCheckEdit || c.ColumnType == typeof(bool)
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                column.Name = c.Name;
                column.DataPropertyName = c.FieldName;
                column.HeaderText = c.Caption;
                column.Width = Math.Max(c.Width, 30);
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Tag = c;
                if (c.DisplayFormat.FormatType != FormatType.None) column.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                if (c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center) column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                g.Columns.Add(column);
            }
            g.DataSource = Table;
            FocusedRowHandle = focusedRow;
        }

        public int FocusedRowHandle
        {
            get { return Grid != null && Grid.CurrentCell != null ? Grid.CurrentCell.RowIndex : focusedRow; }
            set
            {
                focusedRow = value;
                var g = Grid;
                if (g == null || value < 0 || value >= g.Rows.Count || g.Columns.Count == 0) return;
                int column = g.CurrentCell != null ? g.CurrentCell.ColumnIndex : 0;
                try { g.CurrentCell = g.Rows[value].Cells[column]; } catch (InvalidOperationException) { }
            }
        }

        public override GridColumn FocusedColumn
        {
            get
            {
                if (Grid != null && Grid.CurrentCell != null) return Column(Grid.CurrentCell.ColumnIndex);
                return focusedColumn ?? Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault();
            }
            set
            {
                focusedColumn = value;
                var g = Grid;
                int row = FocusedRowHandle;
                if (g == null || value == null || !g.Columns.Contains(value.Name) || row < 0 || row >= g.Rows.Count) return;
                try { g.CurrentCell = g.Rows[row].Cells[value.Name]; } catch (InvalidOperationException) { }
            }
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            if (rowHandle < 0 || rowHandle >= RowCount) return null;
            return Rows[rowHandle].Row[fieldName];
        }

        /// <summary>Sets a cell of the bound row (an editor open on it shows the value) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (rowHandle < 0 || rowHandle >= RowCount) return;
            var g = Grid;
            if (g != null && g.IsCurrentCellInEditMode && g.CurrentCell.RowIndex == rowHandle && Column(g.CurrentCell.ColumnIndex) == column)
                g.EditingControl.Text = Convert.ToString(value);
            Rows[rowHandle].Row[column.FieldName] = value ?? DBNull.Value;
            Raise(rowHandle, column, value);
        }

        public void SetFocusedValue(object value)
        {
            SetRowCellValue(FocusedRowHandle, FocusedColumn, value);
        }

        void Raise(int rowHandle, GridColumn column, object value)
        {
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public void ShowEditor()
        {
            if (Grid != null && Grid.CurrentCell != null && !Grid.IsCurrentCellInEditMode) Grid.BeginEdit(true);
        }

        public void PostEditor()
        {
            if (Grid != null && Grid.IsCurrentCellDirty) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        public void CloseEditor()
        {
            if (Grid != null && Grid.IsCurrentCellInEditMode) Grid.EndEdit();
        }

        public void UpdateCurrentRow()
        {
            CloseEditor();
            if (Table != null) foreach (DataRowView r in Rows) r.EndEdit();
        }

        public void MoveNext()
        {
            if (FocusedRowHandle < RowCount - 1) FocusedRowHandle = FocusedRowHandle + 1;
        }

        internal void MoveNextColumn()
        {
            var g = Grid;
            if (g.CurrentCell == null) return;
            if (!g.EndEdit()) return;
            int column = g.CurrentCell.ColumnIndex, row = g.CurrentCell.RowIndex;
            if (column + 1 < g.Columns.Count) g.CurrentCell = g.Rows[row].Cells[column + 1];
            else if (row + 1 < g.Rows.Count) g.CurrentCell = g.Rows[row + 1].Cells[0];
        }

        /// <summary>
        /// Deletes only the focused row, even when SelectRow marked other rows, unlike DevExpress,
        /// which deletes every selected row.
        /// </summary>
        public void DeleteSelectedRows()
        {
            int row = FocusedRowHandle;
            if (row < 0 || row >= RowCount) return;
            CloseEditor();
            Rows[row].Delete();
        }

        public void BestFitColumns()
        {
            if (Grid != null) Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        /// <summary>
        /// Always false, because this grid has no new-item row; DevExpress returns true for the
        /// new-item row's handle.
        /// </summary>
        public bool IsNewItemRow(int rowHandle)
        {
            return false;
        }

        public void SelectRow(int rowHandle)
        {
            if (Grid != null && rowHandle >= 0 && rowHandle < Grid.Rows.Count) Grid.Rows[rowHandle].Selected = true;
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            return rowHandle < 0 || rowHandle >= RowCount ? -1 : Table.Rows.IndexOf(Rows[rowHandle].Row);
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            if (dataSourceIndex < 0 || dataSourceIndex >= Table.Rows.Count) return int.MinValue;
            DataRow row = Table.Rows[dataSourceIndex];
            for (int i = 0; i < RowCount; i++)
                if (Rows[i].Row == row) return i;
            return int.MinValue;
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            var info = new GridHitInfo();
            if (Grid == null) return info;
            DataGridView.HitTestInfo hit = Grid.HitTest(pt.X, pt.Y);
            info.InRowCell = hit.Type == DataGridViewHitTestType.Cell;
            info.InRow = info.InRowCell || hit.Type == DataGridViewHitTestType.RowHeader;
            if (info.InRow) info.RowHandle = hit.RowIndex;
            if (hit.ColumnIndex >= 0) info.Column = Column(hit.ColumnIndex);
            return info;
        }

        /// <summary>Raises ValidatingEditor for an edited cell; a refusal is shown and keeps the editor open.</summary>
        bool Validate(GridDataGridView g, int columnIndex, object value)
        {
            if (!g.IsCurrentCellDirty || ValidatingEditor == null) return true;
            var args = new EditFormValidateEditorEventArgs(Column(columnIndex), value);
            ValidatingEditor(this, args);
            if (args.Valid) return true;
            var invalid = new InvalidValueExceptionEventArgs(args.ErrorText, value);
            if (InvalidValueException != null) InvalidValueException(this, invalid);
            MessageBox.Show(invalid.ErrorText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        void CheckBoxChanged(GridDataGridView g)
        {
            if (!(g.CurrentCell is DataGridViewCheckBoxCell) || !g.IsCurrentCellDirty) return;
            g.CommitEdit(DataGridViewDataErrorContexts.Commit);
            var check = Column(g.CurrentCell.ColumnIndex).ColumnEdit as RepositoryItemCheckEdit;
            if (check != null) check.RaiseCheckedChanged(this);
        }

        /// <summary>Gives the text editor of a ButtonEdit column its buttons and key handling.</summary>
        void ShowEditingControl(GridDataGridView g, Control editor)
        {
            editor.KeyDown -= g.EditorKeyDown;
            editor.KeyDown += g.EditorKeyDown;
            foreach (Control c in editor.Controls.OfType<Button>().ToList()) editor.Controls.Remove(c);
            var item = FocusedColumn.ColumnEdit as RepositoryItemButtonEdit;
            var box = editor as TextBox;
            if (item != null && box != null)
                EditorButton.AddButtons(box, item.Buttons, b => item.RaiseButtonClick(new DevExpress.XtraEditors.ButtonEdit { Text = box.Text }, b));
        }

        /// <summary>Enter in a ButtonEdit cell reaches its repository item's KeyDown, as typed.</summary>
        internal void EditorKeyDown(Keys keyData)
        {
            var g = Grid;
            var item = FocusedColumn.ColumnEdit as RepositoryItemButtonEdit;
            if (item == null || !g.IsCurrentCellInEditMode) return;
            item.RaiseKeyDown(new DevExpress.XtraEditors.ButtonEdit { Text = g.EditingControl.Text }, new KeyEventArgs(keyData));
        }

        void OnMouseDown(GridDataGridView g, MouseEventArgs e)
        {
            GridHitInfo hit = CalcHitInfo(e.Location);
            dragRow = dragDrop != null && dragDrop.AllowDrag && hit.InRow && hit.Column == null ? hit.RowHandle : -1;
            dragStart = e.Location;
            if (MouseDown != null) MouseDown(this, DXMouseEventArgs.GetMouseArgs(e));
        }

        void OnMouseMove(GridDataGridView g, MouseEventArgs e)
        {
            if (dragRow < 0 || e.Button != MouseButtons.Left) return;
            if (Math.Abs(e.X - dragStart.X) + Math.Abs(e.Y - dragStart.Y) < SystemInformation.DragSize.Height) return;
            int[] rows = { dragRow };
            dragRow = -1;
            g.DoDragDrop(rows, DragDropEffects.Move);
        }

        void OnMouseUp(MouseEventArgs e)
        {
            dragRow = -1;
            if (e.Button == MouseButtons.Right && PopupMenuShowing != null)
                PopupMenuShowing(this, new PopupMenuShowingEventArgs(CalcHitInfo(e.Location)));
        }

        void OnDragOver(GridDataGridView g, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (dragDrop == null || !dragDrop.AllowDrop || !(e.Data.GetData(typeof(int[])) is int[])) return;
            Point pt = g.PointToClient(new Point(e.X, e.Y));
            GridHitInfo hit = CalcHitInfo(pt);
            insertType = DevExpress.Utils.DragDrop.InsertType.None;
            if (hit.InRow)
            {
                Rectangle bounds = g.GetRowDisplayRectangle(hit.RowHandle, false);
                insertType = pt.Y < bounds.Top + bounds.Height / 2 ? DevExpress.Utils.DragDrop.InsertType.Before : DevExpress.Utils.DragDrop.InsertType.After;
            }
            var args = new DragOverEventArgs { Source = this, Target = this, Data = e.Data.GetData(typeof(int[])), Location = pt, InsertType = insertType };
            dragDrop.RaiseDragOver(args);
            insertType = args.InsertType;
            if (args.Action != DragDropActions.None) e.Effect = DragDropEffects.Move;
        }

        void OnDragDrop(DragEventArgs e)
        {
            if (dragDrop == null) return;
            dragDrop.RaiseDragDrop(new DragDropEventArgs { Source = this, Target = this, Data = e.Data.GetData(typeof(int[])), InsertType = insertType, Action = e.Effect == DragDropEffects.Move ? DragDropActions.Move : DragDropActions.None });
        }

        public void Attach(Behavior[] behaviors)
        {
            dragDrop = behaviors.OfType<DragDropBehavior>().FirstOrDefault();
        }
    }
}
