/*
 * Edits bill headers and their material lines, in two kinds chosen by billtype; kind 1 hides the
 * end-date, notify and state fields and the conversion button. A BindingSource over the loaded
 * headers of one type and offer name drives FillForm, which copies the current header into the
 * controls and reloads its lines from the database into privatebillBody, the grid's table. Add,
 * Edit and BtnDelete_Click write the header and its lines back inside one DBConnect transaction
 * each. Line arithmetic runs in gridView1_CellValueChanged, which writes the derived cells and
 * then refreshes the read-only totals through CalcBillTotal. A blank line whose matguid is
 * Guid.Empty serves as the entry line and is skipped by totals, the count summary and saving.
 * Printing goes through Readyreport, which picks a FastReport design from the first line's
 * material group and applies page and header options stored in tbPageState and tbPrintState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.Utils.Paint;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using WinformsDirtyTracking;
using FastReport;
using FastReport.Export.Pdf;
using System.Drawing;
using DevExpress.Utils.DragDrop;
using System.ComponentModel;
using DevExpress.Utils.Behaviors;
using DevExpress.XtraGrid.Extensions;
using DevExpress.XtraGrid.Localization;
using DevExpress.Utils.Localization;
using Quotation_Manager;

namespace DataBaseTemplate
{
    public partial class FrmBill : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Its position is the header on screen; a change of position raises PositionChanged, which
        /// reloads the controls and the grid through FillForm.
        /// </summary>
        BindingSource bs;
        /// <summary>
        /// Header to open first; Guid.Empty means none, and InitBinding then leaves the binding
        /// source at its starting position.
        /// </summary>
        Guid guid;
        /// <summary>
        /// Read by CancelClosing through IsDirty; loads, saves and deletes call MarkAsClean, so
        /// values the code itself puts into the controls do not count as unsaved changes.
        /// </summary>
        public DirtyTracker dirtytracker;
        /// <summary>
        /// True while the screen holds an unsaved header. BtnNew_Click sets it, and so does
        /// FillForm when no header exists; a successful Add or Edit clears it. The value passed in
        /// decides whether FrmBill_Load starts a new record.
        /// </summary>
        bool isNew;
        /// <summary>
        /// Either 0 or 1. It chooses the title, the visible fields, the state list, the qtyout
        /// column, and which headers are loaded and numbered.
        /// </summary>
        int billtype;
        /// <summary>
        /// The row number and the fields gridView1_CellValueChanged computes;
        /// gridView1_ShowingEditor refuses to open an editor on them, and the Delete key leaves
        /// them unchanged.
        /// </summary>
        private string[] DisableEditColumns = new string[] { "number", "total", "totalnet", "vat", "pricewithvat"
            ,"vatpercent"};
        /// <summary>
        /// Cells in these fields keep the grid's own mouse handling in gridView1_MouseDown, so the
        /// material button and the two check boxes react to the first click instead of needing a
        /// double click.
        /// </summary>
        private string[] FastEditColumns = new string[] { "mat", "isfree", "isinstall" };
        /// <summary>
        /// No field is listed, so the loop in InitGrid marks no column read-only.
        /// </summary>
        private string[] ReadOnlyColumns = new string[] {};
        /// <summary>
        /// Offer name passed in. It filters the headers InitBinding loads, and it is written back
        /// into CmbOfferName after each refill or form-value copy, so that combo keeps showing it.
        /// </summary>
        string offername = string.Empty;
        /// <summary>
        /// DataTable behind the grid. FillGrid replaces it with a new instance on each load, so
        /// code must use the field and not hold an old reference; AddEmptyRow, AddRow and the
        /// Delete key act on it directly.
        /// </summary>
        DataTable privatebillBody = new DataTable();
        /// <summary>
        /// Running count kept between the Start, Calculate and Finalize calls of
        /// gridView1_CustomSummaryCalculate.
        /// </summary>
        int totalCount;
        /// <summary>
        /// Order matters here: billtype is stored before FillCmb and InitGrid, which both read it,
        /// and the grid handlers are attached before InitGrid binds the first line table. The two
        /// print check boxes are set while they have no focus, so their CheckedChanged handlers,
        /// which store only when the box has focus, do not write the loaded values back.
        /// </summary>
        public FrmBill(Guid guid,bool isNew,string offername,int billtype)
        {
            InitializeComponent();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            dirtytracker = new DirtyTracker(this);
            this.guid = guid;
            this.billtype = billtype;
            this.offername = offername;
            this.isNew = isNew;
            FillCmb();            
            gridView1.ShowingEditor += new CancelEventHandler(gridView1_ShowingEditor);
            gridView1.RowUpdated += new RowObjectEventHandler(gridView1_RowUpdated);
            gridView1.CellValueChanged += new CellValueChangedEventHandler(gridView1_CellValueChanged);
            gridView1.MouseDown += new MouseEventHandler(gridView1_MouseDown);
            gridView1.KeyUp += new KeyEventHandler(gridView1_KeyUp);
            gridControl1.ProcessGridKey += new KeyEventHandler(gridControl1_ProcessGridKey);
            gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(GridView1_ValidatingEditor);
            gridView1.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(GridView1_InvalidValueException);
            gridView1.CustomSummaryCalculate += gridView1_CustomSummaryCalculate;
            InitGrid();
            if (billtype == 0)
            {
                this.Text = "عرض سعر";
                BtnConvertToSupplyOffer.Visible = true;
            }
            else if (billtype == 1)
            {
                this.Text = "عقد توريد";
                LblDay.Visible = LblEndDate.Visible = dtEndDate.Visible = false;
                LblNotify.Visible = TxtNotifyBefore.Visible = false;
                LblState.Visible = CmbOfferState.Visible = false;
                LblOfferName.Text = "اسم العقد";
                BtnConvertToSupplyOffer.Visible = false;
            }
            // Fill loads the saved print options into tbPrintState.lstData. A name with no row, or
            // a row with an empty guid, leaves its box unchecked.
            tbPrintState.Fill();
            tbPrintState headerstate = tbPrintState.lstData.Where(x => x.name == "header").FirstOrDefault();
            if (headerstate == null||headerstate.guid.Equals(Guid.Empty))
                ChkHeaderFooter.Checked = false;
            else
                ChkHeaderFooter.Checked = headerstate.printstate;
            // The same lookup, under the name fly, for the option that shows or hides TxtFly in
            // the report.
            tbPrintState flystate = tbPrintState.lstData.Where(x => x.name == "fly").FirstOrDefault();
            if (flystate == null || flystate.guid.Equals(Guid.Empty))
                ChkShowFly.Checked = false;
            else
                ChkShowFly.Checked = flystate.printstate;
            // Attached only for the isfree check box, because that flag changes which amounts the
            // totals include.
            repositoryItemCheckEdit1.CheckedChanged += RepositoryItemCheckEdit1_CheckedChanged;
            // Needs the drag-drop behavior the designer attaches to gridView1;
            // HandleBehaviorDragDropEvents looks it up and subscribes.
            HandleBehaviorDragDropEvents();           
        }

        /// <summary>
        /// Runs while the isfree box is toggled, before the grid commits the cell. PostEditor
        /// writes the new value into the row first; without it CalcBillTotal would read the
        /// previous flag, and the free-items total would lag one click behind.
        /// </summary>
        private void RepositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            gridView1.PostEditor();
            CalcBillTotal();
        }

        /// <summary>
        /// Hotkeys that work anywhere on the form: F8, F7 and F9 press Print, New and Add, and
        /// Ctrl+Right or Ctrl+Left step to the next or previous header. Every key is still passed
        /// on to base.ProcessCmdKey afterwards, and its result is returned.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.F8))
            {
                BtnPrint.PerformClick();
            }
            else if (keyData == (Keys.F7))
            {
                BtnNew.PerformClick();
            }
            else if (keyData == (Keys.F9))
            {
                BtnAdd.PerformClick();
            }
            else if (keyData == (Keys.Control | Keys.Right))
            {
                // Focus moves to the navigator before the move, so an open cell or text editor
                // loses focus before FillForm overwrites the controls for the new record.
                dataNavigator1.Focus();
                bs.MoveNext();
            }
            else if (keyData == (Keys.Control | Keys.Left))
            {
                dataNavigator1.Focus();
                bs.MovePrevious();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Recomputes the derived cells of the focused row after a change to qty, price, discount
        /// or discount percent, then refreshes the totals. Cells are read back with GetRowCellValue
        /// and TryParse, so an empty cell counts as 0. Any other column, including the computed
        /// ones written here, falls through the switch and only refreshes the totals.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The switch keys on the lowered column object Name, not on FieldName, so the case
            // labels must match the designer's column names.
            string colname = e.Column.Name.ToLower();
            switch (colname)
            {
                case "colqty":
                    decimal qty, price, vatpercent, vat;
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colqty).ToString(), out qty);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colprice).ToString(), out price);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colvatpercent).ToString(), out vatpercent);
                    // Example for the qty case: qty 2, price 50 and vatpercent 15 give vat 15,
                    // pricewithvat 115, total 100 and totalnet 115. Each of these SetRowCellValue
                    // calls raises this handler again, and the call falls to the default path.
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, colvat, (qty * price * vatpercent) / 100);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colvat).ToString(), out vat);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, colpricewithvat, qty * price + vat);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coltotal, qty * price);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coltotalnet, ((qty * price) + vat));

                    // The handler is detached while the discount and its percent are zeroed, so
                    // those writes do not run the coldiscount and coldiscountpercent cases, which
                    // would recompute the row from a discount that is being dropped.
                    gridView1.CellValueChanged -= gridView1_CellValueChanged;
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coldiscount, 0);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coldiscountpercent, 0);
                    gridView1.CellValueChanged += gridView1_CellValueChanged;
                    break;
                case "colprice":
                    decimal qty2, price2, discount, vatpercent2;
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colqty).ToString(), out qty2);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colprice).ToString(), out price2);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, coldiscount).ToString(), out discount);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colvatpercent).ToString(), out vatpercent2);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, colvat, ((qty2 * price2) * vatpercent2) / 100);
                    decimal vat2;
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colvat).ToString(), out vat2);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, colpricewithvat, qty2 * price2 + vat2);
                    // The discount is set to zero just below, so the total and the net leave it
                    // out, as the VAT above does.
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coltotal, qty2 * price2);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coltotalnet, (qty2 * price2) + vat2);                    
                    gridView1.CellValueChanged -= gridView1_CellValueChanged;
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coldiscount, 0);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coldiscountpercent, 0);
                    gridView1.CellValueChanged += gridView1_CellValueChanged;
                    break;
                case "coldiscount":
                    decimal qty3, price3, discount3,vatpercent3;
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colqty).ToString(), out qty3);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colprice).ToString(), out price3);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, coldiscount).ToString(), out discount3);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colvatpercent).ToString(), out vatpercent3);
                    // Here VAT is charged on the discounted amount. Qty 2, price 50, discount 10
                    // and vatpercent 15 give vat 13.5, pricewithvat 113.5, total 90 and totalnet
                    // 103.5; pricewithvat keeps the undiscounted gross plus the new VAT.
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, colvat, (((qty3 * price3)-discount3) * vatpercent3) / 100);
                    decimal vat3;
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colvat).ToString(), out vat3);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, colpricewithvat, qty3 * price3 + vat3);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coltotal, (qty3 * price3) - discount3);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coltotalnet, ((qty3 * price3) + vat3) - discount3);
                    gridView1.CellValueChanged -= gridView1_CellValueChanged;
                    // The percent is back-filled with the handler detached, so the
                    // coldiscountpercent case does not recompute the discount from a rounded
                    // percent. A zero gross, such as a line with no price yet, writes 0 instead of
                    // dividing by zero; with the numbers above, 100 × 10 / 100 gives 10.
                    if (qty3 * price3 > 0)
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coldiscountpercent, (100 * discount3) / (qty3 * price3));
                    else
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coldiscountpercent, 0);
                    gridView1.CellValueChanged += gridView1_CellValueChanged;
                    break;
                case "coldiscountpercent":
                    decimal qty4, price4, discountpercent4,vatpercent4;
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colqty).ToString(), out qty4);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colprice).ToString(), out price4);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, coldiscountpercent).ToString(), out discountpercent4);
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colvatpercent).ToString(), out vatpercent4);
                    // The amount is derived first, with the handler detached, so writing
                    // coldiscount does not run that case and back-fill the percent again. 10
                    // percent of qty 2 × price 50 gives discount 10, and then the same vat, total
                    // and net as the discount case.
                    gridView1.CellValueChanged -= gridView1_CellValueChanged;
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coldiscount, (qty4 * price4 * discountpercent4) / 100);
                    gridView1.CellValueChanged += gridView1_CellValueChanged;
                    decimal discount4;
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, coldiscount).ToString(), out discount4);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, colvat, (((qty4 * price4) - discount4) * vatpercent4) / 100);
                    decimal vat4;
                    decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colvat).ToString(), out vat4);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, colpricewithvat, qty4 * price4 + vat4);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coltotal, (qty4 * price4) - discount4);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, coltotalnet, ((qty4 * price4) + vat4) - discount4);
                    break;
            }
            // CalcDiscount clears the hidden extra fields and computes the totals again after
            // CalcBillTotal.
            CalcBillTotal();
            CalcDiscount();
        }
        /// <summary>
        /// Sums the grid into the four read-only totals. Lines with no material are left out, and a
        /// line whose matguid or isfree cell cannot be read as a Guid or a bool throws and is
        /// skipped by the catch. A free line counts in the gross total and in the free-items total
        /// at qty × price, but its VAT and net are taken back out.
        /// </summary>
        private void CalcBillTotal()
        {
            decimal total=0;
            decimal totalnet = 0; decimal totalvat = 0;decimal totalfree=0;
            for (int rowhandle = 0; rowhandle < gridView1.RowCount; rowhandle++)
            {
                try
                {
                    Guid matguid = new Guid(gridView1.GetRowCellValue(rowhandle, colmatguid).ToString());
                    decimal price, qty, vat, vatpercent, rowdiscount, discountpercent, rowtotal, rowtotalnet;bool isfree;
                    int number;
                    decimal.TryParse(gridView1.GetRowCellValue(rowhandle, colprice).ToString(), out price);
                    decimal.TryParse(gridView1.GetRowCellValue(rowhandle, colqty).ToString(), out qty);
                    decimal.TryParse(gridView1.GetRowCellValue(rowhandle, colvat).ToString(), out vat);
                    decimal.TryParse(gridView1.GetRowCellValue(rowhandle, colvatpercent).ToString(),out vatpercent);
                    decimal.TryParse(gridView1.GetRowCellValue(rowhandle, coldiscount).ToString(),out rowdiscount);
                    decimal.TryParse(gridView1.GetRowCellValue(rowhandle, coldiscountpercent).ToString(), out discountpercent);
                    decimal.TryParse(gridView1.GetRowCellValue(rowhandle, coltotal).ToString(),out rowtotal);
                    decimal.TryParse(gridView1.GetRowCellValue(rowhandle, coltotalnet).ToString(), out rowtotalnet);
                    // A direct cast: an isfree cell holding DBNull throws here, which sends the
                    // whole line into the catch. AddEmptyRow and AddRow store false, so their
                    // blank lines pass this cast.
                    isfree = (bool)gridView1.GetRowCellValue(rowhandle, colisfree);
                    int.TryParse(gridView1.GetRowCellValue(rowhandle, colnumber).ToString(), out number);
                    if (!matguid.Equals(Guid.Empty))
                    {
                        total += rowtotal;
                        totalnet += rowtotalnet;
                        totalvat += vat;
                        // Example: a paid line with total 100, vat 15 and net 115, plus a free
                        // line with qty 1, price 40, vat 6 and net 46, gives total 140, vat 15,
                        // net 115 and free items 40.
                        if (isfree)
                        {
                            totalvat = totalvat - vat;
                            totalfree = totalfree + (qty * price);
                            totalnet = totalnet - rowtotalnet;
                        }
                    }
                }
                catch
                {
                    continue;
                }
            }
            decimal discount;decimal Extra;
            // TxtDiscount and TxtExtra are hidden in the layout; an empty or non-numeric value
            // parses to 0 and leaves the net at the sum of the lines.
            decimal.TryParse(TxtDiscount.Text, out discount);decimal.TryParse(TxtExtra.Text, out Extra);
            TxtFreeItems.Text = totalfree.ToString(DataGUIAttribute.CurrencyFormat);
            TxtTotal.Text = total.ToString(DataGUIAttribute.CurrencyFormat);
            // Net is the line nets plus extra minus the header discount; with the example above,
            // extra 0 and discount 15 give 100.
            TxtTotalNet.Text = ((totalnet+Extra)-discount).ToString(DataGUIAttribute.CurrencyFormat);
            TxtVat.Text = totalvat.ToString(DataGUIAttribute.CurrencyFormat);
        }
        private void GridView1_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            
        }

        /// <summary>
        /// Rejects an edited cell before it is stored. Qty must be above 0, qtyout at most the
        /// line's qty, the discount percent from 0 to 100, the discount from 0 to qty × price, and
        /// the price not negative. Text that does not parse counts as 0, so a non-numeric qty is
        /// rejected, while a non-numeric price or discount passes as 0.
        /// </summary>
        private void GridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            ColumnView currentview = (sender as ColumnView);
            // Inline edits do not come with edit-form arguments, so the focused column is used;
            // the edit-form arguments carry their own column.
            GridColumn col = (e as EditFormValidateEditorEventArgs)?.Column ?? currentview.FocusedColumn;
            if (col == colqty)
            {
                decimal qty;
                decimal.TryParse(e.Value.ToString(), out qty);
                if (qty <= 0)
                {
                    e.ErrorText = "يجب أن تكون الكمية أكبر من الصفر";
                    e.Valid = false;
                }
            }
            else if (col == colqtyout)
            {
                decimal qtyin;
                // Compared with the qty already stored in the focused line; for example, qty 5
                // allows a qtyout from 0 to 5.
                decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colqty).ToString(), out qtyin);
                decimal qtyout;
                decimal.TryParse(e.Value.ToString(), out qtyout);
                if (qtyout > qtyin)
                {
                    e.ErrorText = "لا يمكن أن تكون كمية التوريد أكبر من الكمية المطلوبة";
                    e.Valid = false;
                }
            }
            else if (col == coldiscountpercent)
            {
                decimal discountpercent;
                decimal.TryParse(e.Value.ToString(), out discountpercent);
                if (discountpercent > 100 || discountpercent < 0)
                {
                    e.ErrorText = "يجب أن تكون نسبة الخصم بين 0 و 100";
                    e.Valid = false;
                }
            }
            else if (col == coldiscount)
            {
                decimal qty;
                decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colqty).ToString(), out qty);
                decimal price;
                // The discount is bounded by the gross before VAT; for example, qty 2 and price 50
                // allow at most 100.
                decimal.TryParse(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, colprice).ToString(), out price);
                decimal discount;
                decimal.TryParse(e.Value.ToString(), out discount);
                if (discount < 0)
                {
                    e.ErrorText = "لا يمكن أن تكون قيمة الخصم بالسالب";
                    e.Valid = false;
                }
                else if (discount > (qty * price))
                {
                    e.ErrorText = "لا يمكن أن تكون قيمة الخصم أكبر من الإجمالي";
                    e.Valid = false;
                }
            }
            else if (col == colprice)
            {                
                decimal price;
                decimal.TryParse(e.Value.ToString(), out price);
                if (price < 0)
                {
                    e.ErrorText = "لا يمكن أن يكون السعر بقيمة سالبة";
                    e.Valid = false;
                }
            }
        }

        /// <summary>
        /// InitBinding loads the headers and shows the requested one, and a new bill then gets a
        /// fresh placeholder through BtnNew. MarkAsClean comes last, so nothing loaded here counts
        /// as an unsaved change when the form closes.
        /// </summary>
        private void FrmBill_Load(object sender, EventArgs e)
        {
            InitBinding();
            if (isNew)
            {
                BtnNew.PerformClick();               
            }
            dirtytracker.MarkAsClean();
        }
        private void InitBinding()
        {
            // Loads only headers of this billtype and offer name into tbBillHeader.lstData, the
            // static list the binding source wraps.
            tbBillHeader.Fill("billtype", billtype, offername);
            bs = new BindingSource(tbBillHeader.lstData, string.Empty);            
            dataNavigator1.DataSource = bs;
            // The handler is attached before Position is set, so jumping to the requested header
            // loads it through FillForm.
            bs.PositionChanged += new EventHandler(bs_PositionChanged);
            if (!guid.Equals(Guid.Empty))
            {
                // FindIndex gives the header's place in lstData, which is also its position in bs,
                // because bs wraps that list directly.
                bs.Position = tbBillHeader.lstData.FindIndex(delegate (tbBillHeader obj) { return obj.guid == this.guid; });
            }
            // FillForm is also called directly, because PositionChanged does not fire when the
            // requested header is already at the current position, such as index 0.
            if (!isNew&&!guid.Equals(Guid.Empty)) FillForm();
        }
        /// <summary>
        /// Any failure while loading, for example when there is no current item, is swallowed, and
        /// the form is still marked clean.
        /// </summary>
        private void bs_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                var curobj = (tbBillHeader)bs.Current;
                if (curobj.guid.Equals(Guid.Empty))
                {
                    // Only disabled here; FillForm then sets the button for both saved and unsaved
                    // headers.
                    BtnDelete.Enabled = false;                    
                }
                FillForm();
                dirtytracker.MarkAsClean();
            }
            catch { dirtytracker.MarkAsClean(); }
        }
        /// <summary>
        /// Copies the current header into the controls and reloads its lines; with an empty list it
        /// falls back to a blank record and sets isNew. An unsaved header (empty guid) keeps Delete
        /// disabled and gets the first state item.
        /// </summary>
        private void FillForm()
        {
            if (bs.Count > 0)
            {
                tbBillHeader curobj = (tbBillHeader)bs.Current;
                if (curobj == null || curobj.guid.Equals(Guid.Empty))
                {
                    BtnDelete.Enabled = false;
                    CmbOfferState.Text = "قيد التنفيذ";
                    CmbOfferName.Text = offername;
                }
                else
                {
                    BtnDelete.Enabled = true;
                    CmbOfferState.Text = curobj.offerstate;
                    CmbOfferName.Text = offername;
                }                
                // AssignFormValues copies the header fields into the matching controls;
                // CmbOfferName is set again afterwards, so the name passed to the form wins over
                // whatever this copy puts there.
                DataGUIAttribute.AssignFormValues(this, curobj);
                // The customer and agent objects are kept in the button edits' Tag; Add and Edit
                // take the guid from there, not from the displayed name.
                tbCustomer customer = tbCustomer.FindBy("Guid", curobj.customerguid);
                tbCustomer agent = tbCustomer.FindBy("Guid", curobj.agentguid);
                TxtSelectAgent.Text = agent.name;
                TxtSelectAgent.Tag = agent;
                TxtSelectCustomer.Text = customer.name;
                TxtSelectCustomer.Tag = customer;
                CmbOfferName.Text = offername;
                // FillGrid replaces privatebillBody with this header's stored lines, or with a
                // single blank line when there are none.
                FillGrid(curobj.guid);
                CalcDiscount();
            }
            else
            {
                NewFill();
                CmbOfferName.Text = offername;
                CmbOfferState.Text = "قيد التنفيذ";
                BtnDelete.Enabled = false;
                CmbOfferName.Text = offername;
                isNew = true;
            }
        }

        /// <summary>
        /// Resets the controls to a blank header without touching bs: the values, the customer and
        /// agent, the totals, the state and the offer name, then marks the form clean.
        /// </summary>
        private void NewFill()
        {
            DataGUIAttribute.AssignFormValues(this, new tbBillHeader());
            DataGUIAttribute.ClearFormControls(this, new tbBillHeader());
            TxtSelectCustomer.Text = TxtSelectAgent.Text = string.Empty;
            // The button edits always hold a tbCustomer this way; Add, Edit and the select methods
            // cast the Tag and read its guid.
            TxtSelectAgent.Tag = TxtSelectCustomer.Tag = new tbCustomer();
            CalcBillTotal();
            CmbOfferState.Text = "قيد التنفيذ";
            CmbOfferName.Text = offername;
            dirtytracker.MarkAsClean();
        }

        /// <summary>
        /// Takes unsaved placeholder headers (empty guid) back out of bs, so BtnNew, Add and Delete
        /// do not pile up blank records in the navigator.
        /// </summary>
        private void Clear()
        {
            for (int i = 0; i < bs.Count; i++)
            {
                tbBillHeader tb = (tbBillHeader)bs[i];
                if (tb.guid.Equals(Guid.Empty))
                {
                    bs.Remove(tb);
                }
            }
        }
        /// <summary>
        /// Rebuilds both combos. The state list differs by billtype and starts on its first entry;
        /// the offer names are the distinct Name values of tbGroups, and the current offer name is
        /// put back as the text.
        /// </summary>
        private void FillCmb()
        {
            CmbOfferState.Properties.Items.Clear();
            if (billtype == 0)
            {
                CmbOfferState.Properties.Items.Add("قيد التنفيذ");
                CmbOfferState.Properties.Items.Add("تمت الموافقة");
                CmbOfferState.Properties.Items.Add("ملغي");
                CmbOfferState.Text = "قيد التنفيذ";
            }
            else
            {
                CmbOfferState.Properties.Items.Add("قيد التنفيذ");
                CmbOfferState.Properties.Items.Add("بدء التوريد");
                CmbOfferState.Properties.Items.Add("تم التوريد");
                CmbOfferState.Text = "قيد التنفيذ";
            }

            CmbOfferName.Properties.Items.Clear();            
            CmbOfferName.Properties.Items.AddRange(tbGroups.GetUniqueList("Name").ToList());
            CmbOfferName.Text = offername;
        }
        /// <summary>
        /// Starts a blank record. The controls are cleared first, an earlier placeholder is removed
        /// by Clear, and bs.AddNew appends a new header object at the end. Moving to it raises
        /// PositionChanged, whose FillForm shows the blank header and its line table.
        /// </summary>
        private void BtnNew_Click(object sender, EventArgs e)
        {
            isNew = true;            
            BtnDelete.Enabled = false;
            DataGUIAttribute.AssignFormValues(this, new tbBillHeader());            
            FillCmb();
            CmbOfferState.SelectedIndex = 0;
            Clear();
            bs.AddNew();
            // Mono's BindingSource.AddNew leaves the position where it was; .NET's moves it to the new record.
            bs.MoveLast();
        }
        

        /// <summary>
        /// Checks the current user's add right before Add runs; without it nothing is validated or
        /// saved.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (!FrmMain.currentuser.CanAdd)
            {
                MessageBox.Show("لا تملك صلاحية للقيام بهذا العمل", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (Add())
                dirtytracker.MarkAsClean();
        }

        /// <summary>
        /// Saves the form as a new header and its rows. Returns false, saving nothing, when the
        /// number is a duplicate, when no offer name, customer or agent is chosen, when the user
        /// declines, or when the commit fails. A number of zero or less, or one that is not a number, is replaced by the
        /// highest number for this offer name and bill type plus one.
        /// </summary>
        private bool Add()
        {            
            tbBillHeader tb = new tbBillHeader();
            tb.guid = Guid.NewGuid();
            // Control values are copied into the new header before the checks, so the tb.offername
            // used for numbering and the duplicate check already comes from the form.
            DataGUIAttribute.AssignObjectValues(this, tb);
            int num;
            int.TryParse(TxtNumber.Text, out num);
            if (num <= 0)
            {                
                // Example: when the highest stored number for this offer name and type is 41, the
                // new header gets 42.
                tb.number = tbBillHeader.GetMaxNumber("Number",tb.offername,billtype) + 1;
            }
            else
            {
                if (tbBillHeader.IsExist("Number", num,tb.offername,billtype))
                {
                    MessageBox.Show("رقم العرض مكرر", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                tb.number = num;
            }
            if (CmbOfferName.Text.Trim().Equals(string.Empty))
            {
                MessageBox.Show("اسم العرض غير مدخل", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            tb.billtype = billtype;
            // The Tag is cast without a null check; NewFill, FillForm and the select handlers keep
            // a tbCustomer there.
            tbCustomer customer = (tbCustomer)(TxtSelectCustomer.Tag);
            if (customer.guid.Equals(Guid.Empty))
            {
                MessageBox.Show("لم يتم إختيار الزبون", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            tb.customerguid = customer.guid;
            tbCustomer agent = (tbCustomer)(TxtSelectAgent.Tag);
            if (agent.guid.Equals(Guid.Empty))
            {
                MessageBox.Show("لم يتم إختيار المندوب", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            tb.agentguid = agent.guid;
            tb.offerstate = CmbOfferState.Text;
            if (MessageBox.Show("هل أنت متأكد من الإضافة ؟", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return false;
            // The header insert and the line inserts share one transaction; if the commit fails,
            // neither bs nor the controls change, and the method returns false.
            DBConnect.StartTransAction();
            tb.Insert();
            AddBillBody(tb.guid);
            if (DBConnect.CommitTransAction())
            {
                // The header joins bs only after the commit; Clear removes the placeholder BtnNew
                // added, and MoveLast shows the saved header through FillForm.
                bs.Add(tb);
                ShowConfirm();
                Clear();
                bs.MoveLast();
                FillCmb();
            }
            else
                return false;
            // After the commit the grid is reloaded from the database, so it shows what is
            // actually stored. A failed commit keeps the user's lines to save again.
            FillGrid(tb.guid);
            // The controls are set from tb, so a number assigned by GetMaxNumber becomes visible.
            TxtNumber.Text = tb.number.ToString();
            CmbOfferState.Text = tb.offerstate;
            CmbOfferName.Text = tb.offername;
            dirtytracker.MarkAsClean();
            isNew = false;
            return true;
        }

        /// <summary>
        /// Checks the current user's edit right before Edit runs.
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            if (!FrmMain.currentuser.CanEdit)
            {
                MessageBox.Show("لا تملك صلاحية للقيام بهذا العمل", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Edit();
        }

        /// <summary>
        /// Saves changes to the current saved header. It refuses an unsaved record, an empty or
        /// non-positive number, a number used by another header of this offer name and type, a
        /// missing offer name, customer or agent, and a declined confirmation.
        /// </summary>
        private bool Edit()
        {
            tbBillHeader tb = (tbBillHeader)(bs.Current);
            if (tb == null || tb.guid.Equals(Guid.Empty))
            {
                MessageBox.Show(Lang.GetTranslate("يجب حفظ العرض أولا"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            int num;
            int.TryParse(TxtNumber.Text, out num);
            if (TxtNumber.Text.Equals(string.Empty) || num <= 0)
            {
                MessageBox.Show("الرقم غير مدخل", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // IsExist also matches the header itself, so the duplicate error applies only when the
            // typed number differs from the header's current one; typing its own number 7 again
            // passes.
            if (tbBillHeader.IsExist("number", TxtNumber.Text,tb.offername,billtype) && TxtNumber.Text != tb.number.ToString())
            {
                MessageBox.Show("الرقم مكرر", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }            
            if (CmbOfferName.Text.Trim().Equals(string.Empty))
            {
                MessageBox.Show("اسم العرض غير مدخل", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            tb.number = num;
            tbCustomer customer = (tbCustomer)(TxtSelectCustomer.Tag);
            if (customer.guid.Equals(Guid.Empty))
            {
                MessageBox.Show("لم يتم إختيار الزبون", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            tb.customerguid = customer.guid;
            tbCustomer agent = (tbCustomer)(TxtSelectAgent.Tag);
            if (agent.guid.Equals(Guid.Empty))
            {
                MessageBox.Show("لم يتم إختيار المندوب", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            tb.agentguid = agent.guid;
            tb.offerstate = CmbOfferState.Text;
            if (MessageBox.Show("هل أنت متأكد من التعديل ؟", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return false;
            // Form values are copied into tb only after the confirmation, and billtype is set
            // again after the copy, so the form's kind is kept.
            DataGUIAttribute.AssignObjectValues(this, tb);
            tb.billtype = billtype;
            // AddBillBody first deletes all stored lines of this header and then inserts the
            // grid's lines, so an edit replaces the whole line set; the line writes and the header
            // update commit or fail together.
            DBConnect.StartTransAction();
            AddBillBody(tb.guid);
            tb.Update();            
            if (DBConnect.CommitTransAction())
            {
                ShowConfirm();
                dirtytracker.MarkAsClean();
                isNew = false;
            }
            else
                return false;
            // The grid is reloaded from the database after the commit, so privatebillBody holds
            // the stored rows again.
            FillGrid(tb.guid);
            return true;
        }

        /// <summary>
        /// Deletes the current header after the delete-right check and a confirmation that defaults
        /// to No. The lines are deleted by ParentGuid in the same transaction as the header, so a
        /// failed commit leaves both in place and the form unchanged.
        /// </summary>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (!FrmMain.currentuser.CanDelete)
            {
                MessageBox.Show("لا تملك صلاحية للقيام بهذا العمل", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            tbBillHeader selectedobj = (tbBillHeader)bs.Current;
            if (MessageBox.Show("هل أنت متأكد من الحذف ؟", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            tbBillBody tbBody = new tbBillBody();
            DBConnect.StartTransAction();
            tbBody.DeleteBy("ParentGuid", selectedobj.guid);
            selectedobj.Delete();
            if (DBConnect.CommitTransAction())
            {
                // On success the header leaves bs, placeholders are cleared, and BtnNew opens a
                // blank record ready for entry.
                bs.RemoveCurrent();
                bs.MoveLast();
                ShowConfirm();
                Clear();
                BtnNew.PerformClick();
                dirtytracker.MarkAsClean();
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Prepares the grid once: a line table is bound first, so the columns have their data
        /// types, and then the options, formats and editors are set.
        /// </summary>
        private void InitGrid()
        {
            // Binds a line table to the grid; the loop below reads each column's ColumnType from
            // it.
            FillGrid(Guid.Empty);
            GridLocalizer.Active = new MyGridLocalizer();
            TextRendererHelper.UseScriptAnalyse = false;
            this.gridView1.OptionsFind.AllowFindPanel = false;
            this.gridView1.OptionsFind.FindNullPrompt = "أدخل كلمة للبحث";
            this.gridView1.OptionsFind.Behavior = DevExpress.XtraEditors.FindPanelBehavior.Filter;
            this.gridView1.OptionsFind.AlwaysVisible = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            // No new-item row and no grid-added rows: lines are added only by code, through
            // AddEmptyRow, AddRow and AddNewRow.
            this.gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            this.gridView1.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowFooter = false;
            // Each decimal column gets the currency display format and a numeric mask editor, and
            // each int column the quantity format; setting ColumnEdit here replaces any designer
            // editor on a column of those types.
            foreach (GridColumn col in this.gridView1.Columns)
            {
                if (col.ColumnType.Equals(typeof(decimal)))
                {
                    col.DisplayFormat.FormatType = FormatType.Numeric;
                    col.DisplayFormat.FormatString = DataGUIAttribute.CurrencyFormat;
                    col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    RepositoryItemTextEdit rm = new RepositoryItemTextEdit();
                    rm.Mask.MaskType = MaskType.Numeric;
                    rm.Mask.EditMask = DataGUIAttribute.CurrencyFormat;
                    col.ColumnEdit = rm;
                }
                else if (col.ColumnType.Equals(typeof(int)))
                {
                    col.DisplayFormat.FormatType = FormatType.Numeric;
                    col.DisplayFormat.FormatString = DataGUIAttribute.QtyFormat;
                    col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    RepositoryItemTextEdit rm = new RepositoryItemTextEdit();
                    rm.Mask.MaskType = MaskType.Numeric;
                    rm.Mask.EditMask = DataGUIAttribute.QtyFormat;
                    col.ColumnEdit = rm;
                }
                else
                {
                    col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                }
                col.AppearanceHeader.FontStyleDelta = System.Drawing.FontStyle.Bold;
                if (ReadOnlyColumns.Any(col.FieldName.Equals))
                {
                    col.OptionsColumn.ReadOnly = true;
                }
            }
            colnumber.DisplayFormat.FormatType = FormatType.Numeric;
            // Format "#" shows the number without decimals or separators; a value of 0 shows as an
            // empty cell.
            colnumber.DisplayFormat.FormatString = "#";
            colnumber.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            if(billtype==0)
            {
                colqtyout.Visible=false;
            }
            else if (billtype == 1)
            {
                colqtyout.Visible = true;
            }

            // AddSummaryTotals passes an empty list, so no footer summaries are created; the
            // footer is also switched off above.
            AddSummaryTotals();
        }
        /// <summary>
        /// Cells outside FastEditColumns take one click to focus and a left double click to edit;
        /// the event is marked handled, so the grid does not open the editor itself. Cells in
        /// FastEditColumns get the grid's default handling.
        /// </summary>
        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo hi = view.CalcHitInfo(e.Location);
            if (hi.InRowCell && FastEditColumns.Any(hi.Column.FieldName.Equals))
            {

            }
            else if (hi.InRowCell)
            {
                view.FocusedRowHandle = hi.RowHandle;
                view.FocusedColumn = hi.Column;
                DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                if (e.Clicks == 2 && e.Button == MouseButtons.Left)
                {
                    view.ShowEditor();
                }
            }
        }
        /// <summary>
        /// Opens the editor of the focused cell after any key is released; gridView1_ShowingEditor
        /// still cancels it for the computed columns.
        /// </summary>
        private void gridView1_KeyUp(object sender, KeyEventArgs e)
        {
            GridView view = sender as GridView;
            view.ShowEditor();
        }
        /// <summary>
        /// Cancels the editor for each column in DisableEditColumns, in both bill types.
        /// </summary>
        void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;
            if (billtype == 0)
            {
                if (DisableEditColumns.Any(view.FocusedColumn.FieldName.Equals))
                {
                    e.Cancel = true;
                }
            }
            else if (billtype == 1)
            {
                if (view.FocusedColumn.FieldName.Equals("layerscount") || view.FocusedColumn.FieldName.Equals("concount"))
                {
                }
                else if (DisableEditColumns.Any(view.FocusedColumn.FieldName.Equals))
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// BeginInvoke defers the refocus and renumbering until the grid has finished its update of
        /// the new row.
        /// </summary>
        private void gridView1_RowUpdated(object sender, RowObjectEventArgs e)
        {
            if (gridView1.IsNewItemRow(e.RowHandle))
            {
                BeginInvoke(new Action(() =>
                   {
                       gridView1.FocusedColumn = colmat;
                       ReNumberGrid();
                       gridView1.ShowEditor();
                   }));
            }
        }
        /// <summary>
        /// Writes 1-based positions into the number column in the current row order; AddBillBody
        /// saves this number with each line. Each write raises CellValueChanged, which refreshes
        /// the totals.
        /// </summary>
        private void ReNumberGrid()
        {
            for (int i = 0; i <= gridView1.RowCount; i++)
            {
                gridView1.SetRowCellValue(i, colnumber, i + 1);
            }
        }
        private void CalcGridRow()
        {

        }
        /// <summary>
        /// Keyboard flow for line entry. Enter or Tab on the note column starts a new line, on
        /// qtyout moves to the next row, and on discount percent jumps straight to note past the
        /// computed columns; Down on the material column also starts a new line.
        /// </summary>
        private void gridControl1_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                if (gridView1.FocusedColumn == colnote)
                {
                    AddNewRow();
                }
                else if (gridView1.FocusedColumn == colqtyout)
                {
                    gridView1.MoveNext();
                }
                else if (gridView1.FocusedColumn == coldiscountpercent)
                {
                    gridView1.FocusedColumn = colnote;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (gridView1.FocusedColumn == colmat)
                {
                    AddNewRow();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the editor and is marked handled, so the grid does not act on it
                // further.
                gridView1.CloseEditor();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (gridView1.FocusedColumn == colmat)
                {
                    // Delete in the material column removes the selected lines; in other editable
                    // columns it only clears the focused cell.
                    gridView1.DeleteSelectedRows();
                    // A deleted row that was loaded stays in the table until its changes are accepted.
                    privatebillBody.AcceptChanges();
                    ReNumberGrid();
                    CalcDiscount();
                    decimal total;
                    decimal.TryParse(TxtTotal.Text, out total);
                    // When no amount is left, the header discount fields are cleared, so an old
                    // discount is not subtracted from a zero net.
                    if (total == 0)
                    {
                        TxtDiscountPercent.Text = TxtDiscount.Text = string.Empty;
                        CalcBillTotal();
                    }
                    // An empty table gets a blank line back, so there is still a row to type a
                    // material into.
                    if (privatebillBody.Rows.Count == 0)
                    {
                        CalcBillTotal();
                        AddEmptyRow();
                    }
                }
                else if (gridView1.FocusedColumn == colnumber)
                {

                }
                else if (DisableEditColumns.Any(gridView1.FocusedColumn.FieldName.Equals))
                {

                }
                else
                {
                    gridView1.SetFocusedValue(string.Empty);
                }
            }
            else if (e.KeyCode == Keys.F4)
            {
                
            }
        }
        /// <summary>
        /// Adds one blank line only when the last table row already has a material, so repeated
        /// Enter or Down presses do not stack blank lines. The new line is then focused on its
        /// material cell.
        /// </summary>
        private void AddNewRow()
        {
            // Reads the last row of the DataTable, not the focused row, so the check is about the
            // end of the list wherever the cursor is.
            Guid matguid = new Guid(privatebillBody.Rows[privatebillBody.Rows.Count - 1]["matguid"].ToString());
            if (!matguid.Equals(Guid.Empty))
            {
                AddEmptyRow();
                gridView1.UpdateCurrentRow();
                gridView1.MoveNext();
                gridView1.FocusedColumn = colmat;
                ReNumberGrid();
            }
        }
        private void AddSummaryTotals()
        {
            List<ColumnsTotals> lstTotals = new List<ColumnsTotals>();
            CalcTotal(lstTotals);
        }
        /// <summary>
        /// Adds one footer summary item per entry. For example, TotalName "Total" with a Sum type
        /// and a CurrencyFormat of N2 gives the display format "Total {0:N2}"; other summary types
        /// use QtyFormat instead.
        /// </summary>
        private void CalcTotal(List<ColumnsTotals> lstTotals)
        {
            foreach (ColumnsTotals t in lstTotals)
            {
                GridColumnSummaryItem sum = new GridColumnSummaryItem();
                sum.SummaryType = t.summaryType;
                if (t.summaryType == SummaryItemType.Sum)
                    sum.DisplayFormat = string.Format("{0} {1}{2}{3}", t.TotalName, "{0:", DataGUIAttribute.CurrencyFormat, "}");
                else
                    sum.DisplayFormat = string.Format("{0} {1}{2}{3}", t.TotalName, "{0:", DataGUIAttribute.QtyFormat, "}");
                GridColumn col = gridView1.Columns[t.ColumnName];
                col.Summary.Add(sum);
            }
        }
        /// <summary>
        /// Custom count of lines that have a material: reset at Start, incremented per row at
        /// Calculate and reported at Finalize, so blank entry lines are not counted.
        /// </summary>
        private void gridView1_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.SummaryProcess == CustomSummaryProcess.Start)
                totalCount = 0;
            if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                Guid matguid = new Guid(view.GetRowCellValue(e.RowHandle, "matguid").ToString());
                if (!matguid.Equals(Guid.Empty))
                    totalCount++;
            }
            if (e.SummaryProcess == CustomSummaryProcess.Finalize)
                e.TotalValue = totalCount;
        }
        /// <summary>
        /// Rows.Add fills columns by position, so these eighteen values must follow the column
        /// order of the table vwBillBody.Fill builds. matguid Guid.Empty marks the line as blank
        /// for totals and saving, and the two false values let the bool casts in CalcBillTotal and
        /// AddBillBody succeed.
        /// </summary>
        private void AddEmptyRow()
        {
            privatebillBody.Rows.Add(Guid.Empty, Guid.Empty, Guid.Empty, 1, string.Empty, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value,
                DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value,false,false,string.Empty);
        }
        /// <summary>
        /// Loads the lines of the header found by guid into the grid. With no lines, one blank
        /// entry line is added and the material column focused; the totals and column widths are
        /// then refreshed.
        /// </summary>
        private void FillGrid(Guid guid)
        {
            tbBillHeader offer = tbBillHeader.FindBy("guid", guid);           
            // A new table on each call, so rows added to the previous one are dropped, and the
            // grid rebinds to the new table.
            privatebillBody = new DataTable();
            vwBillBody.Fill(offer.guid, privatebillBody);
            gridControl1.DataSource = privatebillBody;
            if (!(privatebillBody.Rows.Count > 0))
            {
                AddEmptyRow();
                gridView1.FocusedColumn = colmat;
            }
            CalcBillTotal();
            CalcDiscount();
            gridView1.BestFitColumns();
        }

        /// <summary>
        /// Writes the grid's lines for a header. It first deletes every stored line of parentguid,
        /// then inserts one new row per grid line that has a material, each with a new guid,
        /// skipping blank lines. It runs inside the caller's transaction in Add and Edit.
        /// </summary>
        private void AddBillBody(Guid parentguid)
        {
            tbBillBody tbbody = new tbBillBody();
            tbbody.DeleteBy("ParentGuid", parentguid);
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                Guid matguid = new Guid(gridView1.GetRowCellValue(i, colmatguid).ToString());
                decimal price, qty, qtyout, vat, vatpercent, discount, discountpercent;
                bool isfree,isinstall; string note;
                int number;
                decimal.TryParse(gridView1.GetRowCellValue(i, colprice).ToString(), out price);
                decimal.TryParse(gridView1.GetRowCellValue(i, colqty).ToString(), out qty);
                decimal.TryParse(gridView1.GetRowCellValue(i, colvat).ToString(), out vat);
                decimal.TryParse(gridView1.GetRowCellValue(i, colqtyout).ToString(), out qtyout);
                decimal.TryParse(gridView1.GetRowCellValue(i, colvatpercent).ToString(), out vatpercent);
                decimal.TryParse(gridView1.GetRowCellValue(i, coldiscount).ToString(), out discount);
                decimal.TryParse(gridView1.GetRowCellValue(i, coldiscountpercent).ToString(), out discountpercent);
                // isfree and isinstall are cast directly, so a line must hold true or false there;
                // the rows built by AddEmptyRow and AddRow do.
                isfree =(bool)gridView1.GetRowCellValue(i, colisfree);
                isinstall =(bool)gridView1.GetRowCellValue(i, colIsInstall);
                note = gridView1.GetRowCellValue(i, colnote).ToString();
                int.TryParse(gridView1.GetRowCellValue(i, colnumber).ToString(), out number);
                if (!matguid.Equals(Guid.Empty))
                {
                    tbBillBody tb = new tbBillBody();
                    tb.guid = Guid.NewGuid();
                    tb.parentguid = parentguid;
                    tb.number = number;
                    tb.matguid = matguid;
                    tb.price = price;
                    tb.qty = qty;
                    tb.qtyout = qtyout;
                    tb.vat = vat;
                    tb.vatpercent = vatpercent;
                    tb.discount = discount;
                    tb.discountpercent = discountpercent;
                    tb.isfree = isfree;
                    tb.isinstall = isinstall;
                    tb.note = note;
                    tb.Insert();
                }
            }
        }
        /// <summary>
        /// Finds a material for the focused line, with the search limited by the offer name in
        /// CmbOfferName. One hit is taken directly; none reloads with a single-space keyword and
        /// opens the picker; several open the picker over the hits. Cancelling the picker leaves
        /// curobj empty.
        /// </summary>
        private void SelectMat(string keyword)
        {
            vwMat curobj = new vwMat();
            // The row handle is taken before any dialog opens, so the chosen material lands on the
            // line that was focused when the search started.
            int rowhandle = gridView1.FocusedRowHandle;
            vwMat.Fill("name",keyword,CmbOfferName.Text);
            if (vwMat.dtData.Rows.Count == 1)
            {
                curobj = vwMat.FindBy("guid", new Guid(vwMat.dtData.Rows[0]["guid"].ToString()));
            }
            else if (vwMat.dtData.Rows.Count <= 0)
            {
                vwMat.Fill("name", " ",CmbOfferName.Text);
                FrmSelect frm = new FrmSelect("إختيار مادة", typeof(vwMat), vwMat.dtData);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    curobj = vwMat.FindBy("guid", frm.guid);
                }
            }
            else
            {
                FrmSelect frm = new FrmSelect("إختيار مادة", typeof(vwMat), vwMat.dtData);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    curobj = vwMat.FindBy("guid", frm.guid);
                }
            }
            if (!curobj.guid.Equals(Guid.Empty))
            {
                gridView1.SetRowCellValue(rowhandle, colmat, curobj.code + "-" + curobj.name);
                gridView1.SetRowCellValue(rowhandle, colmatguid, curobj.guid);
                // Writing qty and price runs the colqty and colprice cases of
                // gridView1_CellValueChanged before vatpercent is set; the writes after them
                // overwrite the vat, totals and discount with the material's own values.
                gridView1.SetRowCellValue(rowhandle, colqty, 1);
                gridView1.SetRowCellValue(rowhandle, colprice, curobj.price);
                gridView1.SetRowCellValue(rowhandle, colvatpercent, curobj.vat);
                // Example: a price of 200 with vat 15 stores vat 30 and total 200, while
                // pricewithvat and totalnet take the material's stored price with VAT as given.
                gridView1.SetRowCellValue(rowhandle, colvat, curobj.price * curobj.vat/100);
                gridView1.SetRowCellValue(rowhandle, colpricewithvat, curobj.pricewithvat);
                gridView1.SetRowCellValue(rowhandle, coldiscount, 0);
                gridView1.SetRowCellValue(rowhandle, coldiscountpercent, 0);
                gridView1.SetRowCellValue(rowhandle, coltotal, curobj.price);
                gridView1.SetRowCellValue(rowhandle, coltotalnet, curobj.pricewithvat);
                gridView1.CloseEditor();
                // A blank line is appended after each selection, even when the edited line was not
                // the last one.
                AddEmptyRow();
                ReNumberGrid();
                CalcDiscount();
                gridView1.FocusedColumn = colmat;                
            }
            else
            {
                // Nothing chosen: the cell text goes back to the code and name of the material the
                // line already holds, so the typed search text does not stay; on a blank line the
                // typed text remains.
                Guid matguid = new Guid(gridView1.GetRowCellValue(rowhandle, colmatguid).ToString());
                if (!matguid.Equals(Guid.Empty))
                {
                    vwMat mat = vwMat.FindBy("Guid", matguid);
                    gridView1.SetRowCellValue(rowhandle, colmat, mat.code + "-" + mat.name);
                }
            }
        }
        /// <summary>
        /// Enter in the material cell editor searches with the text typed so far; the cell's button
        /// does the same.
        /// </summary>
        private void SelectItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ButtonEdit sel = sender as ButtonEdit;
                SelectMat(sel.Text);
            }
        }
        private void SelectItem_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonEdit sel = sender as ButtonEdit;
            SelectMat(sel.Text);
        }
        /// <summary>
        /// Modal confirmation shown after each successful save, delete, conversion or PDF export.
        /// </summary>
        private void ShowConfirm()
        {
            using (FrmConfirm frm = new FrmConfirm())
                frm.ShowDialog();
        }
        /// <summary>
        /// Loads and configures the report for the current saved header, returning false after a
        /// warning when it cannot: no print right, an unsaved header, no material on the first
        /// line, or no design file name in that material's group. Callers use rpt only when it
        /// returns true.
        /// </summary>
        private bool Readyreport(FastReport.Report rpt)
        {
            if (!FrmMain.currentuser.CanPrint)
            {
                MessageBox.Show("لا تملك صلاحية للقيام بهذا العمل", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            tbBillHeader tb = (tbBillHeader)bs.Current;
            if (tb == null || tb.guid.Equals(Guid.Empty))
            {
                MessageBox.Show(Lang.GetTranslate("يجب حفظ العرض أولا"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Only the first line is checked; its material's group decides which .frx design the
            // whole bill uses.
            Guid matguid = new Guid(gridView1.GetRowCellValue(0, colmatguid).ToString());
            if (matguid.Equals(Guid.Empty))
            {
                MessageBox.Show(Lang.GetTranslate("يجب إضافة صنف واحد على الأقل "), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            tbMat mat = tbMat.FindBy("Guid", matguid);
            tbGroups group = tbGroups.FindBy("Guid", mat.groupguid);
            if (group.reportfilename.Trim().Equals(string.Empty))
            {
                MessageBox.Show(Lang.GetTranslate("الصنف الأول المدخل في العرض لا يحتوي على اسم تصميم في بطاقة مجموعته"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            tbPageState.Fill();
            Reports.InitReport(rpt, group.reportfilename.Trim() + ".frx", false);
            // Picture objects whose names contain Header or Footer follow ChkHeaderFooter; other
            // objects keep the visibility the design gives them.
            foreach (FastReport.Base c in rpt.AllObjects)
            {
                if (c.Name.Contains("Header") || c.Name.Contains("Footer"))
                {
                    if (c.GetType().Equals(typeof(FastReport.PictureObject)))
                    {
                        FastReport.PictureObject pc = (FastReport.PictureObject)c;
                        pc.Visible = ChkHeaderFooter.Checked;
                    }
                }
            }

            TextObject textFly = rpt.FindObject("TxtFly") as TextObject;
            if (textFly == null) { }
            else
                textFly.Visible = ChkShowFly.Checked;

            // Each data set is registered under the name the design refers to; the customer and
            // the agent both come from tbCustomer.dtData, filled for the matching guid just before
            // each registration.
            tbBillHeader.Fill(tb.guid);
            rpt.RegisterData(tbBillHeader.dtData, "billheader");
            vwBillBody.Fill("parentguid", tb.guid);
            rpt.RegisterData(vwBillBody.dtData, "vwbillbody");
            tbBillBody.Fill("parentguid", tb.guid);
            rpt.RegisterData(tbBillBody.dtData, "tbbillbody");
            tbCustomer.Fill("guid", tb.customerguid);
            rpt.RegisterData(tbCustomer.dtData, "tbcustomer");
            tbCustomer.Fill("guid", tb.agentguid);
            rpt.RegisterData(tbCustomer.dtData, "tbagent");

            vwBillBodyPrint.Fill("parentguid", tb.guid);
            rpt.RegisterData(vwBillBodyPrint.dtData, "BillBodyPrint");
            decimal freeitems;
            decimal.TryParse(TxtFreeItems.Text, out freeitems);
            // freeitems is passed as a parameter taken from the on-screen total, not from the
            // database.
            rpt.SetParameterValue("freeitems", freeitems);
            // Each page's Tag names its tbPageState row; a page with no saved state, or with an
            // empty guid, is hidden, so a page shows only after it is switched on in the print
            // menu.
            for (int i = 0; i < rpt.Pages.Count; i++)
            {
                tbPageState tbpagestate = tbPageState.lstData.Where(x => x.pagename == rpt.Pages[i].Tag.ToString()).FirstOrDefault();
                if (tbpagestate == null || tbpagestate.guid.Equals(Guid.Empty))
                {
                    rpt.Pages[i].Visible = false;
                }
                else
                {
                    rpt.Pages[i].Visible = tbpagestate.pagestate;
                }
            }
            return true;
        }
        private void MenuDesign_ItemClick(object sender, ItemClickEventArgs e)
        {
            FastReport.Report rpt = new FastReport.Report();            
            if (Readyreport(rpt))
                Reports.DesignReport(rpt);
        }

        private void MenuPreview_ItemClick(object sender, ItemClickEventArgs e)
        {            
            FastReport.Report rpt = new FastReport.Report();
            if (Readyreport(rpt))
                rpt.Show(true);
        }

        /// <summary>
        /// The button's main part shows the report; its drop-down lists preview, design, PDF export
        /// and the page toggles.
        /// </summary>
        private void BtnPrint_Click(object sender, EventArgs e)
        {            
            FastReport.Report rpt = new FastReport.Report();
            if (Readyreport(rpt))
                rpt.Show();
        }
        /// <summary>
        /// Returning true from CancelClosing keeps the form open.
        /// </summary>
        private void FrmBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = CancelClosing();
        }

        /// <summary>
        /// Decides whether to block closing. A clean form closes at once. For a dirty one, Yes
        /// saves through Add for an unsaved header or Edit for a saved one and keeps the form open
        /// if that save fails or is declined, Cancel keeps it open, and No closes without saving.
        /// </summary>
        private bool CancelClosing()
        {
            if (dirtytracker.IsDirty)
            {
                DialogResult res = MessageBox.Show("هل تريد حفظ التغيرات ؟", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (res == DialogResult.Yes)
                {
                    tbBillHeader tb = (tbBillHeader)bs.Current;
                    if (tb == null || tb.guid.Equals(Guid.Empty))
                    {
                        if (!Add())
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (!Edit())
                        {
                            return true;
                        }
                    }

                }
                else if (res == DialogResult.Cancel)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Finds a customer by name for a button edit, restricted to the kind given as the third
        /// argument to tbCustomer.Fill. One hit is taken; none reloads with a single-space keyword
        /// and opens the picker; several open the picker over the hits.
        /// </summary>
        private void SelectCustomer(string keyword, DevExpress.XtraEditors.ButtonEdit buttonedit)
        {
            tbCustomer curobj = new tbCustomer();
            tbCustomer.Fill("name", keyword,"زبون");
            if (tbCustomer.dtData.Rows.Count == 1)
            {
                curobj = tbCustomer.FindBy("guid", new Guid(tbCustomer.dtData.Rows[0]["guid"].ToString()));
            }
            else if (tbCustomer.dtData.Rows.Count <= 0)
            {
                tbCustomer.Fill("name", " ","زبون");
                FrmSelect frm = new FrmSelect("إختيار حساب", typeof(tbCustomer), tbCustomer.dtData);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    curobj = tbCustomer.FindBy("guid", frm.guid);
                }
            }
            else
            {
                FrmSelect frm = new FrmSelect("إختيار حساب", typeof(tbCustomer), tbCustomer.dtData);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    curobj = tbCustomer.FindBy("guid", frm.guid);
                }
            }
            if (!curobj.guid.Equals(Guid.Empty))
            {
                buttonedit.Text = curobj.name;
                buttonedit.Tag = curobj;
            }
            else
            {
                // Nothing chosen: the earlier selection in Tag stays, and the text goes back to
                // its name, or is emptied when there was none, so the text and the Tag agree.
                curobj = (tbCustomer)buttonedit.Tag;
                if (!curobj.guid.Equals(Guid.Empty))
                    buttonedit.Text = curobj.name;
                else
                    buttonedit.Text = string.Empty;
                buttonedit.Tag = curobj;
            }
        }
        /// <summary>
        /// Enter searches with the typed text; Delete drops the selection by emptying both the Tag
        /// and the text.
        /// </summary>
        private void BtnSelectCustomer_KeyDown(object sender, KeyEventArgs e)
        {
            ButtonEdit buttonedit = sender as ButtonEdit;
            if (e.KeyCode == Keys.Return)
            {
                SelectCustomer(buttonedit.Text,buttonedit);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                buttonedit.Tag = new tbCustomer();
                buttonedit.Text = string.Empty;
            }
        }

        /// <summary>
        /// Whenever the text becomes empty, by typing or by the Clear button, the Tag is reset, so
        /// Add and Edit treat the customer as not chosen.
        /// </summary>
        private void BtnSelectCustomer_EditValueChanged(object sender, EventArgs e)
        {
            ButtonEdit buttonedit = sender as ButtonEdit;
            if (buttonedit.Text.Equals(string.Empty))
            {
                buttonedit.Tag = new tbCustomer();
            }
        }

        /// <summary>
        /// The Clear button only empties the text; BtnSelectCustomer_EditValueChanged then resets
        /// the Tag.
        /// </summary>
        private void BtnSelectCustomer_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonEdit buttonedit = (ButtonEdit)sender;
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Search)
            {
                SelectCustomer(buttonedit.Text, buttonedit);
            }
            else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                return;
            }
            else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)
            {
                buttonedit.Text = string.Empty;
            }
        }

        /// <summary>
        /// Same as SelectCustomer, limited to sales agents.
        /// </summary>
        private void SelectAgent(string keyword, DevExpress.XtraEditors.ButtonEdit buttonedit)
        {
            tbCustomer curobj = new tbCustomer();
            tbCustomer.Fill("name", keyword,"مندوب");
            if (tbCustomer.dtData.Rows.Count == 1)
            {
                curobj = tbCustomer.FindBy("guid", new Guid(tbCustomer.dtData.Rows[0]["guid"].ToString()));
            }
            else if (tbCustomer.dtData.Rows.Count <= 0)
            {
                tbCustomer.Fill("name", " ","مندوب");
                FrmSelect frm = new FrmSelect("إختيار مندوب", typeof(tbCustomer), tbCustomer.dtData);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    curobj = tbCustomer.FindBy("guid", frm.guid);
                }
            }
            else
            {
                FrmSelect frm = new FrmSelect("إختيار مندوب", typeof(tbCustomer), tbCustomer.dtData);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    curobj = tbCustomer.FindBy("guid", frm.guid);
                }
            }
            if (!curobj.guid.Equals(Guid.Empty))
            {
                buttonedit.Text = curobj.name;
                buttonedit.Tag = curobj;
            }
            else
            {
                curobj = (tbCustomer)buttonedit.Tag;
                if (!curobj.guid.Equals(Guid.Empty))
                    buttonedit.Text = curobj.name;
                else
                    buttonedit.Text = string.Empty;
                buttonedit.Tag = curobj;
            }
        }
        /// <summary>
        /// Same keys as BtnSelectCustomer_KeyDown, applied to the agent field through SelectAgent.
        /// </summary>
        private void BtnSelectAgent_KeyDown(object sender, KeyEventArgs e)
        {
            ButtonEdit buttonedit = sender as ButtonEdit;
            if (e.KeyCode == Keys.Return)
            {
                SelectAgent(buttonedit.Text, buttonedit);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                buttonedit.Tag = new tbCustomer();
                buttonedit.Text = string.Empty;
            }
        }

        private void BtnSelectAgent_EditValueChanged(object sender, EventArgs e)
        {
            ButtonEdit buttonedit = sender as ButtonEdit;
            if (buttonedit.Text.Equals(string.Empty))
            {
                buttonedit.Tag = new tbCustomer();
            }
        }

        private void BtnSelectAgent_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonEdit buttonedit = (ButtonEdit)sender;
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Search)
            {
                SelectAgent(buttonedit.Text, buttonedit);
            }
            else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                return;
            }
            else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)
            {
                buttonedit.Text = string.Empty;
            }
        }

        /// <summary>
        /// Recalculates only while the box has focus, so text set by code, as in
        /// TxtDiscountPercent_EditValueChanged, does not trigger it.
        /// </summary>
        private void TxtDiscount_EditValueChanged(object sender, EventArgs e)
        {
            if (TxtDiscount.ContainsFocus)
            {
                CalcDiscount();
            }
        }

        /// <summary>
        /// Clears the extra amount fields and recalculates.
        /// </summary>
        private void CalcDiscount()
        {
            TxtExtra.Text = TxtExtraPercent.Text = string.Empty;
            CalcBillTotal();
        }

        /// <summary>
        /// Applies a header discount percent to the gross total and rescales the VAT at the bill's
        /// average rate. Example: total 1000, TxtVat 150 and 10 percent give discount 100, rate 15,
        /// new VAT 135 and net 1035. A zero or negative total empties the net.
        /// </summary>
        private void TxtDiscountPercent_EditValueChanged(object sender, EventArgs e)
        {
            if (TxtDiscountPercent.ContainsFocus)
            {
                decimal discountpercent;
                decimal.TryParse(TxtDiscountPercent.Text, out discountpercent);
                decimal total;
                decimal.TryParse(TxtTotal.Text, out total);
                if (total > 0)
                {
                    TxtExtra.Text = TxtExtraPercent.Text = string.Empty;
                    // CalcBillTotal refreshes TxtVat from the lines first, so the average rate
                    // below is derived from the line VAT.
                    CalcBillTotal();
                    TxtDiscount.Text = (total * discountpercent / 100).ToString(DataGUIAttribute.CurrencyFormat);
                    decimal vat;decimal.TryParse(TxtVat.Text, out vat);
                    decimal vatpercent = (100 * vat) / total;
                    decimal newvat = ((total-((total * discountpercent) / 100))* vatpercent) / 100;
                    TxtVat.Text = newvat.ToString(DataGUIAttribute.CurrencyFormat);
                    TxtTotalNet.Text = ((total + newvat)-((total * discountpercent) / 100)).ToString(DataGUIAttribute.CurrencyFormat);
                }
                else
                {                    
                    TxtTotalNet.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Copies the saved current header into a new type 1 header, with its lines, and keeps the
        /// original. The copy's refguid points to the source, and an existing type 1 header with
        /// that refguid blocks a second conversion.
        /// </summary>
        private void BtnConvertToSupplyOffer_Click(object sender, EventArgs e)
        {
            tbBillHeader selectedoffer = (tbBillHeader)bs.Current;
            if (selectedoffer == null || selectedoffer.guid.Equals(Guid.Empty))
            {
                MessageBox.Show(Lang.GetTranslate("يجب حفظ العرض أولا"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The header is reread from the database, so the object in bs is not changed by the
            // edits below.
            tbBillHeader oldoffer = tbBillHeader.FindBy("Guid", selectedoffer.guid);
            tbBillHeader newoffer = tbBillHeader.FindBy("refguid", oldoffer.guid, 1);
            if (!newoffer.guid.Equals(Guid.Empty)) {
                MessageBox.Show(Lang.GetTranslate("عرض السعر محوّل مسبقا إلى عرض توريد"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            oldoffer.billtype = 1;
            oldoffer.regdate = DateTime.Now.Date;
            // The copy is numbered after the highest type 1 number; this overload takes no offer
            // name, unlike the one Add uses.
            oldoffer.number = tbBillHeader.GetMaxNumber("Number", 1) + 1;
            tbBillBody.Fill("ParentGuid", oldoffer.guid);                
            oldoffer.refguid = oldoffer.guid;
            oldoffer.guid = Guid.NewGuid();
            oldoffer.offerstate = "بدء التوريد";
            // The lines get new guids and the new parent before insertion, and the lines and the
            // header commit together.
            DBConnect.StartTransAction();
            for (int i = 0; i < tbBillBody.lstData.Count; i++)
            {
                tbBillBody.lstData[i].guid = Guid.NewGuid();
                tbBillBody.lstData[i].parentguid = oldoffer.guid;
                tbBillBody.lstData[i].Insert();
            }
            oldoffer.Insert();
            if (DBConnect.CommitTransAction())
            {
                ShowConfirm();
            }
        }

        /// <summary>
        /// Prepares the report, then writes it to a PDF file the user picks; fonts are embedded,
        /// and the author, creator and producer fields are left empty.
        /// </summary>
        private void MenuExportToPDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            tbBillHeader tb = (tbBillHeader)bs.Current;
            if (tb == null || tb.guid.Equals(Guid.Empty))
            {
                MessageBox.Show(Lang.GetTranslate("يجب حفظ العرض أولا"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
           
            FastReport.Report rpt = new FastReport.Report();
            if (Readyreport(rpt))
            {
                tbCustomer customer = tbCustomer.FindBy("Guid", tb.customerguid);
                rpt.Prepare();
                // Create a new PDF export object
                FastReport.Export.Pdf.PDFExport pdfExport = new FastReport.Export.Pdf.PDFExport();
                // Set export properties
                pdfExport.Author = "";
                pdfExport.Creator = "";
                pdfExport.EmbeddingFonts = true;
                pdfExport.HasMultipleFiles = false;
                pdfExport.Producer = string.Empty;
                // Export the report
                SaveFileDialog sf = new SaveFileDialog();
                sf.Title = "حفظ ملف PDF";
                sf.Filter = "PDF File (*.pdf)|*.pdf";
                // Default file name from the form title, number and customer name; for example,
                // number 12 and customer X give "<title> 12(X).pdf".
                sf.FileName = Text + " " + tb.number.ToString() + "(" + customer.name + ")" + ".pdf";
                sf.RestoreDirectory = true;
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    pdfExport.Export(rpt, sf.FileName);
                    ShowConfirm();
                }
            }
            
        }

        /// <summary>
        /// Rebuilds the print drop-down each time it opens: the three fixed commands plus one
        /// toggle per page of the current report, labelled by the page Tag and set from
        /// tbPageState. When Readyreport refuses, its warning shows and no design is loaded, so
        /// only the three commands appear.
        /// </summary>
        private void popupMenu1_BeforePopup(object sender, CancelEventArgs e)
        {
            FastReport.Report rpt = new FastReport.Report();
            Readyreport(rpt);
            popupMenu1.ItemLinks.Clear();
            popupMenu1.AddItem(MenuPreview);
            popupMenu1.AddItem(MenuDesign);
            popupMenu1.AddItem(MenuExportToPDF);
            for (int i = 0; i < rpt.Pages.Count; i++)
            {
                BarToggleSwitchItem chk = new BarToggleSwitchItem() {
                    Caption = rpt.Pages[i].Tag.ToString(),
                    Alignment= BarItemLinkAlignment.Left,
                    Tag = rpt.Pages[i].Tag.ToString(),
                };
                tbPageState pagestate = tbPageState.lstData.Where(x => x.pagename == chk.Tag.ToString()).FirstOrDefault();
                if (pagestate == null || pagestate.guid.Equals(Guid.Empty))
                {
                    chk.Checked = false;
                }
                else
                {
                    chk.Checked = pagestate.pagestate;
                }
                chk.CheckedChanged += Chk_CheckedChanged;
                popupMenu1.AddItem(chk);
            }
        }

        /// <summary>
        /// Stores a page toggle: the saved row for that page name is deleted and inserted again
        /// with the new state and a new guid in one transaction. Readyreport reads this state the
        /// next time a report is prepared.
        /// </summary>
        private void Chk_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarToggleSwitchItem tgl = (BarToggleSwitchItem)sender;
            var pagestate = tbPageState.FindBy("pagename",tgl.Tag.ToString());
            pagestate.pagestate =tgl.Checked;
            pagestate.pagename = tgl.Tag.ToString();
            DBConnect.StartTransAction();
            pagestate.Delete();
            pagestate.guid = Guid.NewGuid();
            pagestate.Insert();
            DBConnect.CommitTransAction();
        }

        /// <summary>
        /// Only user clicks, which give the box focus, store the option; the constructor's restore
        /// does not. DeleteBy removes the old row named fly, and the insert writes the new state in
        /// the same transaction.
        /// </summary>
        private void ChkShowFly_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkShowFly.ContainsFocus)
            {
                tbPrintState prnstate = new tbPrintState();
                prnstate.guid = Guid.NewGuid();
                prnstate.name = "fly";
                prnstate.printstate = ChkShowFly.Checked;
                DBConnect.StartTransAction();
                prnstate.DeleteBy("name", "fly");
                prnstate.Insert();
                DBConnect.CommitTransAction();
            }
        }

        /// <summary>
        /// Same pattern as ChkShowFly_CheckedChanged under the name header; Readyreport uses it to
        /// show or hide the header and footer pictures.
        /// </summary>
        private void ChkHeaderFooter_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkHeaderFooter.ContainsFocus)
            {
                tbPrintState prnstate = new tbPrintState();
                prnstate.guid = Guid.NewGuid();
                prnstate.name = "header";
                prnstate.printstate = ChkHeaderFooter.Checked;
                DBConnect.StartTransAction();
                prnstate.DeleteBy("name", "header");
                prnstate.Insert();
                DBConnect.CommitTransAction();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Inserts a blank line into privatebillBody below the focused row when UpOrDown is true,
        /// and above it when false. The row handle serves as the table index, with sorting and
        /// filtering turned off in InitGrid. Only the flags and guids are set; isfree and isinstall
        /// get false, so the casts in CalcBillTotal and AddBillBody succeed.
        /// </summary>
        private void AddRow(bool UpOrDown,int currentrow)
        {
            DataRow dr = privatebillBody.NewRow();
            dr["isfree"] = false;
            dr["isinstall"] = false;
            dr["matguid"] = Guid.Empty;
            dr["guid"] = Guid.Empty;
            dr["parentguid"] = Guid.Empty;
            if (UpOrDown) privatebillBody.Rows.InsertAt(dr, currentrow + 1);
            else privatebillBody.Rows.InsertAt(dr,currentrow);
            ReNumberGrid();
        }
        /// <summary>
        /// A right-click on a row focuses that row first, so the insert commands act on it.
        /// </summary>
        private void gridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if(e.HitInfo.InRow)
            {
                GridView view = sender as GridView;
                view.FocusedRowHandle = e.HitInfo.RowHandle;
                popupMenu2.ShowPopup(Control.MousePosition);
            }
        }

        private void MenuAddNewRowDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddRow(true, gridView1.FocusedRowHandle);
        }

        private void MenuAddNewRowUp_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddRow(false, gridView1.FocusedRowHandle);
        }
        /// <summary>
        /// Subscribes to the drag-drop behavior the designer attached to gridView1; GetBehavior
        /// returns that instance.
        /// </summary>
        public void HandleBehaviorDragDropEvents()
        {

            DragDropBehavior behavior = behaviorManager1.GetBehavior<DragDropBehavior>(gridView1);
            behavior.DragDrop += Behavior_DragDrop;
            behavior.DragOver += Behavior_DragOver;
        }

        /// <summary>
        /// Uses the grid's own drop position, indicator and cursor, and marks the event handled, so
        /// the default processing does not replace them.
        /// </summary>
        void Behavior_DragOver(object sender, DragOverEventArgs e)
        {
            DragOverGridEventArgs args = DragOverGridEventArgs.GetDragOverGridEventArgs(e);
            e.InsertType = args.InsertType;
            e.InsertIndicatorLocation = args.InsertIndicatorLocation;
            e.Action = args.Action;
            Cursor.Current = args.Cursor;
            args.Handled = true;
        }

        /// <summary>
        /// Moves the dragged lines within the same grid by reordering privatebillBody, then
        /// renumbers and recomputes the totals. Drops from another view, or with no action, are
        /// ignored. The rows are gathered as DataRow objects before any removal, because removals
        /// shift the indexes.
        /// </summary>
        void Behavior_DragDrop(object sender, DragDropEventArgs e)
        {
            GridView target = e.Target as GridView;
            GridView source = e.Source as GridView;
            if (e.Action == DragDropActions.None || target != source) return;
            DataTable dt = source.GridControl.DataSource as DataTable;
            Point pt = target.GridControl.PointToClient(Cursor.Position);
            GridHitInfo info = target.CalcHitInfo(pt);
            int[] sourceHandles = e.GetData<int[]>();
            int targetHandle = info.RowHandle;
            // The comparisons below treat data-source indexes and row handles as the same numbers,
            // as they are while the grid is unsorted and unfiltered.
            int targetDatasourceRowIndex = target.GetDataSourceRowIndex(targetHandle);
            List<DataRow> sourceRows = new List<DataRow>();
            foreach (int sourceHandle in sourceHandles)
            {
                int sourceDatasourceRowIndex = source.GetDataSourceRowIndex(sourceHandle);
                DataRow sourceRow = dt.Rows[sourceDatasourceRowIndex];
                sourceRows.Add(sourceRow);
            }
            int newRowHandle;
            int insertIndex;
            switch (e.InsertType)
            {
                case InsertType.Before:
                    insertIndex = targetDatasourceRowIndex;
                    // Example: with rows 0 to 5 and rows 1 and 2 dragged before row 5, insertIndex
                    // becomes 4; row 2 goes to index 4, then row 1 to index 3, giving 0, 3, 4, 1,
                    // 2, 5.
                    if (targetDatasourceRowIndex > sourceHandles[sourceHandles.Length - 1])
                        insertIndex = targetDatasourceRowIndex - 1;
                    // Going backwards puts each earlier row in front of the later ones, so the
                    // dragged rows keep their order.
                    for (int i = sourceRows.Count - 1; i >= 0; i--)
                    {
                        DataRow oldRow = sourceRows[i];
                        DataRow newRow = dt.NewRow();
                        newRow.ItemArray = oldRow.ItemArray;
                        dt.Rows.Remove(oldRow);
                        // Below the dragged rows, each removal moves the rows already put back up by one.
                        dt.Rows.InsertAt(newRow, targetDatasourceRowIndex > sourceHandles[sourceHandles.Length - 1] ? insertIndex - (sourceRows.Count - 1 - i) : insertIndex);
                    }
                    break;
                case InsertType.After:
                    insertIndex = targetDatasourceRowIndex;
                    // Example: with rows 0 to 5 and rows 3 and 4 dropped after row 0, insertIndex
                    // is 1; row 3 goes to index 1, then row 4 to index 2, giving 0, 3, 4, 1, 2, 5.
                    if (targetDatasourceRowIndex < sourceHandles[0])
                        insertIndex = targetDatasourceRowIndex + 1;
                    for (int i = 0; i < sourceRows.Count; i++)
                    {
                        DataRow oldRow = sourceRows[i];
                        DataRow newRow = dt.NewRow();
                        newRow.ItemArray = oldRow.ItemArray;
                        dt.Rows.Remove(oldRow);
                        // Above the dragged rows, each row goes after the one put back before it.
                        dt.Rows.InsertAt(newRow, targetDatasourceRowIndex < sourceHandles[0] ? insertIndex + i : insertIndex);
                    }
                    break;
                default:
                    insertIndex = -1;
                    break;
            }
            // The row at insertIndex is focused and selected before the numbers and totals are
            // refreshed.
            newRowHandle = target.GetRowHandle(insertIndex);
            target.FocusedRowHandle = newRowHandle;
            target.SelectRow(target.FocusedRowHandle);
            ReNumberGrid();
            CalcBillTotal();

        }

        private void button1_Click_1(object sender, EventArgs e)
        {

        }
    }
}
