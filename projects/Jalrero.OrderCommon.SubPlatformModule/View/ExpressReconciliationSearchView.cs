/*
 * Provides a two-tab window for reconciling express fares. The first tab loads this system's fare
 * configuration from the presenter and asks the presenter to calculate fares for a date range, 100
 * rows per page. It shows the rows in a grid and can export the selected rows or every row. The
 * second tab reads the first sheet of an Excel file through OLE DB and maps its columns by header
 * aliases into ExpressReconciliationOrder entries. It checks each waybill number through the
 * presenter and lists the matched or unmatched rows. Present must be assigned and InitalView
 * called before searching, because every query reads _sysId and the paging fields that InitalView
 * sets.
 */
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SubPlatformModule.Common.Enum;
using Jalrero.OrderCommon.SubPlatformModule.IPresenter;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.SubPlatformModule.View
{
    /// <summary>
    /// The search tab and the import tab share no data: the search tab works from
    /// _expressReconciliationList and the grid, and the import tab works from _expressOrderList.
    /// </summary>
    public class ExpressReconciliationSearchView : XtraForm
    {
        /// <summary>
        /// System id passed to every presenter call on both tabs.
        /// </summary>
        private int _sysId;
        /// <summary>
        /// Number of pages, derived from _printCount by GetPageCount; zero when the range has no
        /// orders, which makes SetPageEnable disable every paging control.
        /// </summary>
        private int _pageCount;
        /// <summary>
        /// Current page, counted from 1; btnSearch_Click resets it to 1 and SetPageTurnning moves
        /// or clamps it.
        /// </summary>
        private int _pageNum;
        /// <summary>
        /// Total order count for the date range; SearchData writes it inside the progress-bar call,
        /// and LoadData reads it only afterwards.
        /// </summary>
        private int _printCount;
        /// <summary>
        /// Rows per page, set to 100 by InitalView; GetPageCount divides by it.
        /// </summary>
        private int _pageSize;
        /// <summary>
        /// Name of the ValuationMethodEnum member chosen at the last LoadData; both export paths
        /// compare against it, so their weight or quantity column follows the last query rather
        /// than the radio button's current state.
        /// </summary>
        private string _settingMethodByArea;
        /// <summary>
        /// Presenter that supplies fare configuration, fare calculations, counts and waybill
        /// lookups; it must be set before any search or import.
        /// </summary>
        public IExpressReconciliationPresenter Present { get; set; }
        private IContainer components;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage tabSetFareByArea;
        private DevExpress.XtraTab.XtraTabPage tabImportFile;
        private DateTimePicker dtStartTime;
        private Label label1;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DateTimePicker dtEndTime;
        private TextBox txtFileName;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        private Label lblPageMessage;
        private LinkLabel lklTurn;
        private TextBox txtPage;
        private LinkLabel lklNext;
        private LinkLabel lklLast;
        private Label lbMessage;
        private RadioButton rbtAmortizedFare;
        private RadioButton rbtNotAmortizedFare;
        private Label label2;
        private Label lbStateMessage;
        private Label label7;
        private LinkLabel lkDownLoad;
        private RadioButton rbtInvalid;
        private RadioButton rbtValid;
        private ContextMenuStrip cmsSetFareByArea;
        private ToolStripMenuItem tsCopyLogisticsNo;
        private ToolStripMenuItem tsExportOrder;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvSetFareByImportFile;
        private DataGridViewTextBoxColumn FId;
        private DataGridViewTextBoxColumn FShop;
        private DataGridViewTextBoxColumn FLogisticsNo;
        private DataGridViewTextBoxColumn FReceiverDistrict;
        private DataGridViewTextBoxColumn FFare;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvSetFareByArea;
        private ContextMenuStrip cmsByImportFile;
        private ToolStripMenuItem tsFCopyLogisticsNo;
        private ToolStripMenuItem tsFExportOrder;
        private SimpleButton btnExportAll;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn shopId;
        private DataGridViewTextBoxColumn orderCode;
        private DataGridViewTextBoxColumn logisticsNo;
        private DataGridViewTextBoxColumn state;
        private DataGridViewTextBoxColumn logisticsCompany;
        private DataGridViewTextBoxColumn receiverName;
        private DataGridViewTextBoxColumn receiverDistrict;
        private DataGridViewTextBoxColumn nums;
        private DataGridViewTextBoxColumn weight;
        private DataGridViewTextBoxColumn fare;
        private DataGridViewTextBoxColumn remark;
        private RadioButton rbtByWeight;
        private RadioButton rbtBySpecification;
        private Panel panel1;

        /// <summary>
        /// One data row from an imported reconciliation file, with every value kept as trimmed
        /// text; isValid is true when the presenter finds at least one order for logisticsNo.
        /// </summary>
        public class ExpressReconciliationOrder
        {
            public bool isValid { get; set; }
            public string shop { get; set; }
            public string logisticsNo { get; set; }
            public string receiverDistrict { get; set; }
            public string fare { get; set; }
        }

        /// <summary>
        /// Rows from the last import; btnImport_Click replaces it with a new list before Import
        /// appends to it, and the valid and invalid radio buttons filter it for display.
        /// </summary>
        List<ExpressReconciliationOrder> _expressOrderList = new List<ExpressReconciliationOrder>();
        /// <summary>
        /// Fare configuration loaded by LoadData and handed to both calculation calls;
        /// SearchAllData reuses whatever the last LoadData loaded.
        /// </summary>
        IList<Bill_expressReconciliation> _expressReconciliationList = new List<Bill_expressReconciliation>();

        public ExpressReconciliationSearchView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Resets the paging state for a system; with a page size of 100, a count of 250 later
        /// gives 3 pages.
        /// </summary>
        public void InitalView(int sysId)
        {
            this._sysId = sysId;
            this._pageSize = 100;
            this._printCount = 0;
            this._pageCount = 0;
            this._pageNum = 1;
            lbMessage.Text = "";
            lbMessage.Visible = false;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A new search always starts on the first page, so a shorter date range cannot leave
            // _pageNum past its last page.
            this._pageNum = 1;
            LoadData();
        }

        /// <summary>
        /// Refreshes the search grid for _pageNum: it loads the fare configuration, runs SearchData
        /// under a progress bar, fills the grid, then recomputes the page count and the summary
        /// label; any exception is logged and shown.
        /// </summary>
        public void LoadData()
        {
            try
            {
                decimal summary = 0;
                // The valuation method is read from the radio buttons at each load and stored for
                // the export paths.
                if (rbtBySpecification.Checked)
                    _settingMethodByArea = ValuationMethodEnum.BySpecification.ToString();
                else
                    _settingMethodByArea = ValuationMethodEnum.ByWeight.ToString();
                _expressReconciliationList = Present.GetExpressReconciliationList(_sysId, _settingMethodByArea);
                // Without fare configuration nothing is calculated; the method returns before the
                // grid is cleared, so rows from an earlier query stay visible.
                if (_expressReconciliationList == null || _expressReconciliationList.Count == 0)
                {
                    lbMessage.Text = "请先前往快递对账设置界面配置运费";
                    lbMessage.Visible = true;
                    return;
                }
                #region 【LoadData_使用进度条获取数据】
                // SearchData runs inside the progress bar and returns a DataTable, or null after
                // an error; a null result is handled like an empty one.
                object obj = ExcuteUseProgessBar.Excute("查询运费", SearchData, null);
                DataTable dt = obj as DataTable;
                // Rows are cleared first so each page replaces the previous one instead of being
                // appended.
                this.dgvSetFareByArea.Rows.Clear();
                dgvSetFareByArea.AddCheckBoxColumn();
                // Column 0 is set to a width of 50 after AddCheckBoxColumn runs.
                this.dgvSetFareByArea.Columns[0].Width = 50;
                this.dgvSetFareByArea.CheckBoxColumnVisible = true;
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The shop list is fetched once per load; each row's shopid is matched by Id
                    // and replaced with the shop name, and the cell stays empty when no shop
                    // matches.
                    IList<Sys_shop> shopList = ToolServer.ShopData.GetShops();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int index = dgvSetFareByArea.Rows.Add();
                        DataGridViewRow dataRow = this.dgvSetFareByArea.Rows[index];
                        dataRow.Cells["id"].Value = DataConvert.ToString(dt.Rows[i]["id"]);
                        var shopEntity = shopList.ToList().Find(p => p.Id == DataConvert.ToInt(dt.Rows[i]["shopid"]));
                        if (shopEntity != null)
                        {
                            dataRow.Cells["shopId"].Value = shopEntity.Name;
                        }
                        dataRow.Cells["logisticsNo"].Value = DataConvert.ToString(dt.Rows[i]["logisticsNo"]);
                        dataRow.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(DataConvert.ToInt(dt.Rows[i]["state"]));
                        dataRow.Cells["logisticsCompany"].Value = DataConvert.ToString(dt.Rows[i]["logisticsCompany"]);
                        dataRow.Cells["receiverDistrict"].Value = DataConvert.ToString(dt.Rows[i]["receiverDistrict"]);
                        // Order code and receiver name are shown only in amortized mode; the
                        // visibility is set on every row, but it is the same for all rows of one
                        // load.
                        if (rbtAmortizedFare.Checked)
                        {
                            this.dgvSetFareByArea.Columns["orderCode"].Visible = true;
                            this.dgvSetFareByArea.Columns["receiverName"].Visible = true;
                            dataRow.Cells["orderCode"].Value = DataConvert.ToString(dt.Rows[i]["orderCode"]);
                            dataRow.Cells["receiverName"].Value = DataConvert.ToString(dt.Rows[i]["receiverName"]);
                        }
                        else
                        {
                            this.dgvSetFareByArea.Columns["orderCode"].Visible = false;
                            this.dgvSetFareByArea.Columns["receiverName"].Visible = false;
                            dataRow.Cells["orderCode"].Value = "";
                            dataRow.Cells["receiverName"].Value = "";
                        }
                        // Only one of weight and quantity is shown, chosen by the valuation method
                        // stored above.
                        if (_settingMethodByArea == ValuationMethodEnum.ByWeight.ToString())
                        {
                            this.dgvSetFareByArea.Columns["weight"].Visible = true;
                            this.dgvSetFareByArea.Columns["nums"].Visible = false;
                            // Stripping ".00" shortens whole values, so "3.00" is shown as "3",
                            // while "2.50" is shown unchanged.
                            dataRow.Cells["weight"].Value = DataConvert.ToString(dt.Rows[i]["weight"]).Replace(".00", "");
                        }
                        else
                        {
                            this.dgvSetFareByArea.Columns["weight"].Visible = false;
                            this.dgvSetFareByArea.Columns["nums"].Visible = true;
                            dataRow.Cells["nums"].Value = DataConvert.ToString(dt.Rows[i]["nums"]).Replace(".00", "");
                        }
                        dataRow.Cells["fare"].Value = DataConvert.ToString(dt.Rows[i]["fare"]);
                        dataRow.Cells["remark"].Value = DataConvert.ToString(dt.Rows[i]["remark"]);
                        // A non-empty remark is coloured red so flagged orders stand out.
                        if (!string.IsNullOrEmpty(dataRow.Cells["remark"].Value.ToString()))
                        {
                            dataRow.Cells["remark"].Style.ForeColor = System.Drawing.Color.Red;
                        }
                        // The sum covers only the rows on this page; for example, fares of 5 and
                        // 7.5 add up to 12.5.
                        summary += DataConvert.ToDecimal(dt.Rows[i]["fare"]);
                    }
                    dgvSetFareByArea.SortRowHeaderIndex();
                    lbMessage.Text = "";
                }
                else
                {
                    lbMessage.Text = "该时间段没有合适的订单数据";
                }
                #endregion
                // _printCount was set by SearchData during the progress-bar call above, so the
                // page count is current here.
                _pageCount = GetPageCount(_printCount);
                // lbMessage is made visible only when it holds text, such as the no-data notice.
                if (!string.IsNullOrEmpty(lbMessage.Text.Trim()))
                {
                    lbMessage.Visible = true;
                }
                this.SetPageEnable();
                // With 250 orders, page 2 is reported as 3 pages, 100 per page and 250 orders in
                // total, followed by the fare sum of the current page.
                if (this._pageCount > 0)
                {
                    lblPageMessage.Text = "共" + _pageCount + "页," + "当前第" + _pageNum + "页," +
                                     "每页显示" + _pageSize + "条订单," +
                                     "总共" + _printCount + "条订单。" +
                                     "运费共" + summary + "元";
                }
                else
                {
                    lblPageMessage.Text = "共0页,当前第0页," +
                                        "每页显示" + _pageSize + "条订单,总共0条订单。" +
                                        "运费共0元";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Progress-bar callback for LoadData; parms is not read. The final false argument asks for
        /// one page, while SearchAllData passes true. It also fetches the total count with the same
        /// dates and amortized flag, and it returns null after logging and showing any error.
        /// </summary>
        public object SearchData(params object[] parms)
        {
            try
            {
                // Dates are parsed from the pickers' yyyy-MM-dd text, so the time of day is not
                // part of the range.
                DataTable dt = Present.CalculateExpressReconciliationFare(_sysId, DataConvert.ToDateTime(dtStartTime.Text.Trim()), DataConvert.ToDateTime(dtEndTime.Text.Trim()), _pageNum, _pageSize, _expressReconciliationList, _settingMethodByArea, rbtAmortizedFare.Checked, false);
                _printCount = Present.CalculateExpressReconciliationFareCount(_sysId, DataConvert.ToDateTime(dtStartTime.Text.Trim()), DataConvert.ToDateTime(dtEndTime.Text.Trim()), rbtAmortizedFare.Checked);
                return dt;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                XtraMessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Switching amortization reloads the current page without resetting _pageNum.
        /// </summary>
        private void rbtNotAmortizedFare_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void rbtAmortizedFare_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Rounds up so that a partial last page counts: 250 / 100 = 2.5 gives 3, 200 gives 2, and
        /// 0 gives 0.
        /// </summary>
        public int GetPageCount(int printCount)
        {
            int pageCount = 0;
            pageCount = DataConvert.ToInt(Math.Ceiling(printCount / Convert.ToDecimal(_pageSize)));
            return pageCount;
        }

        /// <summary>
        /// Enables the paging controls from _pageNum and _pageCount: with 0 or 1 page all are off;
        /// on page 1 of 3 only previous is off; on page 2 of 3 all are on; on page 3 of 3 next is
        /// off.
        /// </summary>
        public void SetPageEnable()
        {
            if (this._pageCount <= 1)
            {
                this.lklLast.Enabled = false;
                this.lklNext.Enabled = false;
                this.lklTurn.Enabled = false;
                this.txtPage.Enabled = false;
            }
            else if (this._pageNum <= 1)
            {
                this.lklLast.Enabled = false;
                this.lklNext.Enabled = true;
                this.lklTurn.Enabled = true;
                this.txtPage.Enabled = true;
            }
            else if (this._pageNum < this._pageCount)
            {
                this.lklLast.Enabled = true;
                this.lklNext.Enabled = true;
                this.lklTurn.Enabled = true;
                this.txtPage.Enabled = true;
            }
            else if (this._pageNum >= this._pageCount)
            {
                this.lklLast.Enabled = true;
                this.lklNext.Enabled = false;
                this.lklTurn.Enabled = true;
                this.txtPage.Enabled = true;
            }
        }

        /// <summary>
        /// Moves _pageNum and reloads; nothing happens while _pageCount is 0. "last" means the
        /// previous page, "next" the following one, and any other value jumps to the page typed in
        /// txtPage.
        /// </summary>
        public void SetPageTurnning(string turnPageType)
        {
            if (this._pageCount > 0)
            {
                // At page 1, the previous step leaves the page unchanged but still reloads it.
                if (turnPageType == "last")
                {
                    if (this._pageNum > 1)
                        this._pageNum--;
                }
                else if (turnPageType == "next")
                {
                    if (this._pageNum < this._pageCount)
                        this._pageNum++;
                }
                else
                {
                    string pageNum = this.txtPage.Text.Trim();
                    if (string.IsNullOrEmpty(pageNum))
                        return;
                    // Only an optional sign followed by digits gets past this check; text such as
                    // "2a" is ignored without a reload.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(pageNum, @"^[+-]?\d*$"))
                        return;
                    // Typing the current page number returns without a reload.
                    if (DataConvert.ToInt(pageNum) == this._pageNum)
                        return;
                    // The target is clamped into range: "-4" goes to page 1, and "99" with 3 pages
                    // goes to page 3.
                    if (DataConvert.ToInt(pageNum) <= 1)
                        this._pageNum = 1;
                    else if (DataConvert.ToInt(pageNum) >= this._pageCount)
                        this._pageNum = this._pageCount;
                    else
                        this._pageNum = DataConvert.ToInt(pageNum);
                    // The jump box is cleared after a move so the next jump starts empty.
                    this.txtPage.Text = "";
                }
                this.LoadData();
            }
        }

        private void lklLast_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.SetPageTurnning("last");
        }

        private void lklNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.SetPageTurnning("next");
        }

        private void lklTurn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // "skip" falls through to the typed-page branch of SetPageTurnning.
            this.SetPageTurnning("skip");
        }

        /// <summary>
        /// Joins the waybill numbers of the selected rows with commas, skips empty ones and trims
        /// the trailing comma; the clipboard is left untouched when nothing remains.
        /// </summary>
        private void tsCopyLogisticsNo_Click(object sender, EventArgs e)
        {
            string logisticsNo = String.Empty;
            if (dgvSetFareByArea.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dataRow in dgvSetFareByArea.SelectedRows)
                {
                    if (!String.IsNullOrEmpty(DataConvert.ToString(dataRow.Cells["LogisticsNo"].Value)))
                        logisticsNo += dataRow.Cells["LogisticsNo"].Value + ",";
                }
            }
            if (!String.IsNullOrEmpty(logisticsNo.TrimEnd(',')))
                Clipboard.SetText(logisticsNo.TrimEnd(','));
        }

        /// <summary>
        /// Exports the selected rows of the search grid through Export. Its columns match what the
        /// grid shows: order code and receiver only in amortized mode, and weight or quantity by
        /// the stored valuation method. Failures are only logged.
        /// </summary>
        private void tsExportOrder_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvSetFareByArea.SelectedRows.Count <= 0)
                {
                    XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DataTable dtExport = new DataTable();
                dtExport.Columns.Add("店铺", typeof(string));
                if (rbtAmortizedFare.Checked)
                    dtExport.Columns.Add("订单号", typeof(string));
                dtExport.Columns.Add("运单号", typeof(string));
                dtExport.Columns.Add("订单状态", typeof(string));
                dtExport.Columns.Add("快递公司", typeof(string));
                if (rbtAmortizedFare.Checked)
                    dtExport.Columns.Add("收件人", typeof(string));
                dtExport.Columns.Add("所在地区", typeof(string));
                if (_settingMethodByArea == ValuationMethodEnum.ByWeight.ToString())
                    dtExport.Columns.Add("重量(Kg)", typeof(string));
                else
                    dtExport.Columns.Add("数量(件)", typeof(string));
                dtExport.Columns.Add("运费(元)", typeof(string));
                dtExport.Columns.Add("备注", typeof(string));
                // Rows are scanned in grid order and tested for Selected, so the file follows the
                // display order rather than the order in which rows were selected.
                for (int i = 0; i < dgvSetFareByArea.Rows.Count; i++)
                {
                    if (dgvSetFareByArea.Rows[i].Selected)
                    {
                        DataRow dataRow = dtExport.NewRow();
                        dataRow["店铺"] = DataConvert.ToString(dgvSetFareByArea.Rows[i].Cells["shopId"].Value);
                        dataRow["运单号"] = DataConvert.ToString(dgvSetFareByArea.Rows[i].Cells["logisticsNo"].Value);
                        dataRow["订单状态"] = DataConvert.ToString(dgvSetFareByArea.Rows[i].Cells["state"].Value);
                        dataRow["快递公司"] = DataConvert.ToString(dgvSetFareByArea.Rows[i].Cells["logisticsCompany"].Value);
                        // The optional columns exist only in amortized mode, so they are written
                        // only then; otherwise the column lookup would throw.
                        if (rbtAmortizedFare.Checked)
                        {
                            dataRow["订单号"] = DataConvert.ToString(dgvSetFareByArea.Rows[i].Cells["orderCode"].Value);
                            dataRow["收件人"] = DataConvert.ToString(dgvSetFareByArea.Rows[i].Cells["receiverName"].Value);
                        }
                        dataRow["所在地区"] = DataConvert.ToString(dgvSetFareByArea.Rows[i].Cells["receiverDistrict"].Value);
                        if (_settingMethodByArea == ValuationMethodEnum.ByWeight.ToString())
                            dataRow["重量(Kg)"] = DataConvert.ToString(dgvSetFareByArea.Rows[i].Cells["weight"].Value);
                        else
                            dataRow["数量(件)"] = DataConvert.ToString(dgvSetFareByArea.Rows[i].Cells["nums"].Value);
                        dataRow["运费(元)"] = DataConvert.ToString(dgvSetFareByArea.Rows[i].Cells["fare"].Value);
                        dataRow["备注"] = DataConvert.ToString(dgvSetFareByArea.Rows[i].Cells["remark"].Value);
                        dtExport.Rows.Add(dataRow);
                    }
                }
                if (dtExport != null && dtExport.Rows.Count > 0)
                {
                    Export(dtExport);
                    XtraMessageBox.Show("导出成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("导出订单报错，原因：" + ex.ToString());
            }
        }

        /// <summary>
        /// Exports every order in the range rather than one page. It recalculates through
        /// SearchAllData, rebuilds the same column layout from the raw table, and hands the result
        /// to ExportView instead of Export.
        /// </summary>
        private void btnExportAll_Click(object sender, EventArgs e)
        {
            // An empty grid means no query has run, so _expressReconciliationList and
            // _settingMethodByArea may not be set yet.
            if (dgvSetFareByArea.Rows.Count <= 0)
            {
                XtraMessageBox.Show("请先查询订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            #region   【btnExportAll_Click_使用进度条获取导出全部数据】
            object obj = ExcuteUseProgessBar.Excute("获取全部订单", SearchAllData, null);
            // Null means SearchAllData hit an error and has already reported it.
            if (obj == null)
            {
                return;
            }
            DataTable dt = obj as DataTable;

            DataTable dtExport = new DataTable();
            dtExport.Columns.Add("店铺", typeof(string));
            if (rbtAmortizedFare.Checked)
                dtExport.Columns.Add("订单号", typeof(string));
            dtExport.Columns.Add("运单号", typeof(string));
            dtExport.Columns.Add("订单状态", typeof(string));
            dtExport.Columns.Add("快递公司", typeof(string));
            if (rbtAmortizedFare.Checked)
                dtExport.Columns.Add("收件人", typeof(string));
            dtExport.Columns.Add("所在地区", typeof(string));
            if (_settingMethodByArea == ValuationMethodEnum.ByWeight.ToString())
                dtExport.Columns.Add("重量(Kg)", typeof(string));
            else
                dtExport.Columns.Add("数量(件)", typeof(string));
            dtExport.Columns.Add("运费(元)", typeof(string));
            dtExport.Columns.Add("备注", typeof(string));
            IList<Sys_shop> shopList = ToolServer.ShopData.GetShops();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dataRow = dtExport.NewRow();
                // Shop names are resolved again here because the raw table holds shop ids; an
                // unmatched id leaves the shop cell empty.
                var shopEntity = shopList.ToList().Find(p => p.Id == DataConvert.ToInt(dt.Rows[i]["shopId"]));
                if (shopEntity != null)
                {
                    dataRow["店铺"] = shopEntity.Name;
                }
                dataRow["运单号"] = DataConvert.ToString(dt.Rows[i]["logisticsNo"]);
                dataRow["订单状态"] = OrderStateGetter.GetGetOrderStateByState(DataConvert.ToInt(dt.Rows[i]["state"]));
                dataRow["快递公司"] = DataConvert.ToString(dt.Rows[i]["logisticsCompany"]);
                if (rbtAmortizedFare.Checked)
                {
                    dataRow["订单号"] = DataConvert.ToString(dt.Rows[i]["orderCode"]);
                    dataRow["收件人"] = DataConvert.ToString(dt.Rows[i]["receiverName"]);
                }
                dataRow["所在地区"] = DataConvert.ToString(dt.Rows[i]["receiverDistrict"]);
                if (_settingMethodByArea == ValuationMethodEnum.ByWeight.ToString())
                    dataRow["重量(Kg)"] = DataConvert.ToString(dt.Rows[i]["weight"]).Replace(".00", "");
                else
                    dataRow["数量(件)"] = DataConvert.ToString(dt.Rows[i]["nums"]).Replace(".00", ""); ;
                dataRow["运费(元)"] = DataConvert.ToString(dt.Rows[i]["fare"]);
                dataRow["备注"] = DataConvert.ToString(dt.Rows[i]["remark"]);
                dtExport.Rows.Add(dataRow);
            }
            #endregion

            ExportView exportView = new ExportView() { _dtExport = dtExport };
            exportView.ShowDialog();
        }

        /// <summary>
        /// Progress-bar callback for the full export: the same calculation as SearchData with the
        /// final flag set to true; it does not update _printCount.
        /// </summary>
        public object SearchAllData(params object[] parms)
        {
            try
            {
                DataTable dt = Present.CalculateExpressReconciliationFare(_sysId, DataConvert.ToDateTime(dtStartTime.Text.Trim()), DataConvert.ToDateTime(dtEndTime.Text.Trim()), _pageNum, _pageSize, _expressReconciliationList, _settingMethodByArea, rbtAmortizedFare.Checked, true);
                return dt;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                XtraMessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Lets the user pick an Excel file, runs Import under a progress bar, then shows the valid
        /// or invalid rows according to the radio button and reports the counts.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog opdFile = new OpenFileDialog();
                opdFile.Filter = "Excel文件(*.xls,*.xlsx)|*.xls;*.xlsx|所有文件(*.*)|*.*";
                opdFile.ValidateNames = true;
                opdFile.CheckFileExists = true;
                opdFile.CheckPathExists = true;
                if (opdFile.ShowDialog() == DialogResult.OK)
                {
                    txtFileName.Text = opdFile.FileName;
                    string filePath = DataConvert.ToString(opdFile.FileName).Trim();
                    string fileExtension = Path.GetExtension(filePath);
                    // The file dialog also allows all files, so the extension is checked again
                    // before a connection string is chosen.
                    if (fileExtension != ".xls" && fileExtension != ".xlsx")
                    {
                        XtraMessageBox.Show("选择文件格式错误，请选择.xls或.xlsx格式");
                        return;
                    }
                    // A fresh list is needed because Import appends to _expressOrderList.
                    _expressOrderList = new List<ExpressReconciliationOrder>();
                    #region 【btnImport_Click_使用进度条获取数据】
                    // filePath and fileExtension reach Import through its params array; the result
                    // is an array of the valid count and the invalid count, or null when the file
                    // had no usable data.
                    object[] objCountArr = ExcuteUseProgessBar.Excute("导入数据", Import, filePath, fileExtension) as object[];
                    if (objCountArr == null)
                    {
                        return;
                    }
                    int validCount = DataConvert.ToInt(objCountArr[0]);
                    int notValidCount = DataConvert.ToInt(objCountArr[1]);
                    // The counts rise only for rows that have a recognised waybill column, so two
                    // zeros point to unrecognised headers.
                    if (validCount == 0 && notValidCount == 0)
                    {
                        XtraMessageBox.Show("请确认Excel的列名是否有效");
                    }
                    else
                    {
                        if (_expressOrderList != null && _expressOrderList.Count > 0)
                        {
                            if (rbtValid.Checked)
                                LoadFileData(_expressOrderList.FindAll(p => p.isValid));
                            else
                                LoadFileData(_expressOrderList.FindAll(p => !p.isValid));
                        }
                    }
                    #endregion
                    // This line is skipped when Import returned null, so the counts from the
                    // previous import stay visible.
                    lbStateMessage.Text = string.Format(@"匹配到有效单号{0}条，未匹配到有效单号{1}条，总共{2}条单号", validCount, notValidCount, validCount + notValidCount);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                XtraMessageBox.Show("导入的excel状态异常");
            }
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        public object[] Import(params object[] parms)
        {
            // parms must hold the path first and the extension second, as btnImport_Click passes
            // them.
            string filePath = DataConvert.ToString(parms[0]);
            string fileExtension = DataConvert.ToString(parms[1]);
            int validCount = 0;
            int notValidCount = 0;
            DataTable dt = new DataTable();
            string odbcSource = string.Empty;
            // .xls uses the Jet 4.0 provider and any other extension uses ACE 12.0; in both,
            // HDR=Yes takes the first row as headers and IMEX=1 reads mixed columns as text.
            if (fileExtension == ".xls")
            {
                odbcSource = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filePath + @";Extended Properties='Excel 8.0;IMEX=1;HDR=Yes';";
            }
            else
            {
                odbcSource = @"Provider=Microsoft.ACE.OLEDB.12.0 ;Data Source=" + filePath + @";Extended Properties='Excel 12.0 Xml;IMEX=1;HDR=Yes';";
            }
            OleDbConnection oleDbConnection = new OleDbConnection(odbcSource);
            oleDbConnection.Open();
            // Only the first table that the schema lists is read, so any other sheets are ignored.
            DataTable dtable = oleDbConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
            if (dtable.Rows.Count > 0)
            {
                OleDbCommand cmd = oleDbConnection.CreateCommand();
                cmd.CommandText = String.Format(" select * from [{0}]", dtable.Rows[0]["TABLE_NAME"].ToString());
                OleDbDataReader reader = cmd.ExecuteReader();
                dt = ConvertDataReaderToDataTable(reader);
                // ConvertDataReaderToDataTable returns an empty table when there is at most one
                // column or when reading fails, so this check catches both cases.
                if (dt.Columns.Count <= 1)
                {
                    XtraMessageBox.Show("请确认是否有数据");
                    return null;
                }
                reader.Close();
            }
            oleDbConnection.Close();
            if (dt != null && dt.Rows.Count > 0)
            {
                // Each header is trimmed and looked up with Contains on the comma-joined alias
                // strings, so it is a substring match: "运单" matches the waybill aliases. A header
                // is tested against shop, then waybill, then district, then fare, and the first
                // match wins.
                Dictionary<string, string> columnNameDict = GetColumnName();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ExpressReconciliationOrder entity = new ExpressReconciliationOrder();
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string key = DataConvert.ToString(dt.Columns[j]).Trim();
                        if (columnNameDict["shop"].Contains(key))
                        {
                            entity.shop = DataConvert.ToString(dt.Rows[i][j]).Replace("\t", "").Trim();
                        }
                        else if (columnNameDict["logisticsno"].Contains(key))
                        {
                            entity.logisticsNo = DataConvert.ToString(dt.Rows[i][j]).Replace("\t", "").Trim();
                            // One presenter lookup per row; a waybill with at least one order
                            // counts as valid, and anything else, including a blank cell, counts
                            // as invalid.
                            var list = Present.GetOrderByLogisticNo(_sysId, entity.logisticsNo);
                            if (list != null && list.Count > 0)
                            {
                                validCount++;
                                entity.isValid = true;
                            }
                            else
                            {
                                notValidCount++;
                                entity.isValid = false;
                            }
                        }
                        else if (columnNameDict["receiverdistrict"].Contains(key))
                        {
                            entity.receiverDistrict = DataConvert.ToString(dt.Rows[i][j]).Replace("\t", "").Trim();
                        }
                        else if (columnNameDict["fare"].Contains(key))
                        {
                            entity.fare = DataConvert.ToString(dt.Rows[i][j]).Replace("\t", "").Trim();
                        }
                    }
                    // Every row is added, including rows without a waybill column, which keep
                    // isValid false without being counted.
                    _expressOrderList.Add(entity);
                }
            }
            else
            {
                XtraMessageBox.Show("请确认是否有数据");
                return null;
            }
            return new object[] { validCount, notValidCount };
        }

        /// <summary>
        /// 将datareader转为datatable
        /// </summary>
        public static DataTable ConvertDataReaderToDataTable(OleDbDataReader reader)
        {
            DataTable dt = new DataTable();
            try
            {
                DataTable objtable = new DataTable();
                int columnCount = reader.FieldCount;
                for (int i = 0; i <= columnCount - 1; i++)
                {
                    objtable.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                }
                objtable.BeginLoadData();
                // One buffer is reused for every row; LoadDataRow copies the values out of it
                // before the next Read.
                object[] values = new object[columnCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    objtable.LoadDataRow(values, true);
                }
                reader.Close();
                objtable.EndLoadData();
                if (objtable.Columns.Count > 1)
                {
                    dt = objtable.Copy();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            return dt;
        }

        /// <summary>
        /// 获取列名
        /// </summary>
        public Dictionary<string, string> GetColumnName()
        {
            Dictionary<string, string> columnNameDict = new Dictionary<string, string>()
            {
                {"shop","店铺,网店"},
                {"logisticsno","运单号,运单编号,快递号,快递单号"},
                {"receiverdistrict","收货人所在地区,收货人所在地,收货人所在城市,省区"},
                {"fare","运费,运费(元),运费（元）,邮费,快递费"}
            };
            return columnNameDict;
        }

        /// <summary>
        /// 显示已经导入的文件数据
        /// </summary>
        public void LoadFileData(List<ExpressReconciliationOrder> expressOrderList)
        {
            this.dgvSetFareByImportFile.Rows.Clear();
            dgvSetFareByImportFile.AddCheckBoxColumn();
            this.dgvSetFareByImportFile.Columns[0].Width = 50;
            this.dgvSetFareByImportFile.CheckBoxColumnVisible = true;
            if (expressOrderList != null && expressOrderList.Count > 0)
            {
                foreach (var entity in expressOrderList)
                {
                    int index = dgvSetFareByImportFile.Rows.Add();
                    DataGridViewRow dataRow = this.dgvSetFareByImportFile.Rows[index];
                    dataRow.Cells["FId"].Value = Guid.NewGuid().ToString();
                    dataRow.Cells["FShop"].Value = entity.shop;
                    dataRow.Cells["FLogisticsNo"].Value = entity.logisticsNo;
                    dataRow.Cells["FReceiverDistrict"].Value = entity.receiverDistrict;
                    dataRow.Cells["FFare"].Value = entity.fare;
                }
                dgvSetFareByImportFile.SortRowHeaderIndex();
            }
        }

        /// <summary>
        /// Filters the last import in memory; the file is not read again.
        /// </summary>
        private void rbtValid_Click(object sender, EventArgs e)
        {
            if (_expressOrderList != null && _expressOrderList.Count > 0)
            {
                LoadFileData(_expressOrderList.FindAll(p => p.isValid));
            }
        }

        private void rbtInvalid_Click(object sender, EventArgs e)
        {
            if (_expressOrderList != null && _expressOrderList.Count > 0)
            {
                LoadFileData(_expressOrderList.FindAll(p => !p.isValid));
            }
        }

        /// <summary>
        /// Opens a fixed download page in the default browser for the data-access component that
        /// label7 mentions as needed for .xlsx import.
        /// </summary>
        private void lkDownLoad_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://download.example/tools/AccessDatabaseEngine.rar";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Same joining rule as tsCopyLogisticsNo_Click, applied to the import grid's FLogisticsNo
        /// column.
        /// </summary>
        private void tsFCopyLogisticsNo_Click(object sender, EventArgs e)
        {
            string logisticsNo = String.Empty;
            if (dgvSetFareByImportFile.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dataRow in dgvSetFareByImportFile.SelectedRows)
                {
                    if (!String.IsNullOrEmpty(DataConvert.ToString(dataRow.Cells["FLogisticsNo"].Value)))
                        logisticsNo += dataRow.Cells["FLogisticsNo"].Value + ",";
                }
            }
            if (!String.IsNullOrEmpty(logisticsNo.TrimEnd(',')))
                Clipboard.SetText(logisticsNo.TrimEnd(','));
        }

        /// <summary>
        /// Exports the selected rows of the import grid with its four visible columns, in grid
        /// order, through Export; failures are only logged.
        /// </summary>
        private void tsFExportOrder_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvSetFareByImportFile.SelectedRows.Count <= 0)
                {
                    XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DataTable dtExport = new DataTable();
                dtExport.Columns.Add("店铺", typeof(string));
                dtExport.Columns.Add("运单号", typeof(string));
                dtExport.Columns.Add("所在地区", typeof(string));
                dtExport.Columns.Add("运费(元)", typeof(string));
                for (int i = 0; i < dgvSetFareByImportFile.Rows.Count; i++)
                {
                    if (dgvSetFareByImportFile.Rows[i].Selected)
                    {
                        DataRow dataRow = dtExport.NewRow();
                        dataRow["店铺"] = DataConvert.ToString(dgvSetFareByImportFile.Rows[i].Cells["FShop"].Value);
                        dataRow["运单号"] = DataConvert.ToString(dgvSetFareByImportFile.Rows[i].Cells["FLogisticsNo"].Value);
                        dataRow["所在地区"] = DataConvert.ToString(dgvSetFareByImportFile.Rows[i].Cells["FReceiverDistrict"].Value);
                        dataRow["运费(元)"] = DataConvert.ToString(dgvSetFareByImportFile.Rows[i].Cells["FFare"].Value);
                        dtExport.Rows.Add(dataRow);
                    }
                }
                if (dtExport != null && dtExport.Rows.Count > 0)
                {
                    Export(dtExport);
                    XtraMessageBox.Show("导出成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("导出订单报错，原因：" + ex.ToString());
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnFClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 导出到excel
        /// </summary>
        public void Export(DataTable dtExport)
        {
            // The suggested name carries a timestamp; hh is the 12-hour clock, so 15:04:09 becomes
            // 030409.
            string fileName = @"快递对账查询信息" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".xls";
            FileStream file = null;
            try
            {
                if (dtExport == null || dtExport.Rows == null || dtExport.Rows.Count <= 0)
                {
                    XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                HSSFWorkbook workbook = new HSSFWorkbook();
                ISheet sheet = workbook.CreateSheet();
                for (int i = 0; i < dtExport.Columns.Count; i++)
                {
                    // Widths are in 1/256ths of a character, so 5120 is 20 characters per column.
                    sheet.SetColumnWidth(i, 5120);
                }
                IRow row0 = sheet.CreateRow(0);
                for (int i = 0; i < dtExport.Columns.Count; i++)
                {
                    row0.CreateCell(i).SetCellValue(dtExport.Columns[i].ColumnName);
                }
                // Freezes the first row so the headers stay visible while scrolling.
                sheet.CreateFreezePane(0, 1, 0, 1);
                // Data rows start at row 1, below the header row created at row 0.
                int RowCount = 1;
                for (int i = 0; i < dtExport.Rows.Count; i++)
                {
                    IRow row = sheet.CreateRow(RowCount++);
                    for (int j = 0; j < dtExport.Columns.Count; j++)
                    {
                        row.CreateCell(j).SetCellValue(dtExport.Rows[i][j].ToString());
                    }
                }
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.DefaultExt = "xls";
                fileDialog.Filter = "Excel文件|*.xls";
                fileDialog.FileName = fileName;
                fileDialog.ShowDialog();
                fileName = fileDialog.FileName;
                // A chosen path contains a drive colon; the bare default file name left after a
                // cancel does not, so the method returns without writing.
                if (fileName.IndexOf(":") < 0) return; //被点了取消
                if (fileName != "")
                {
                    try
                    {
                        // OpenFile opens the chosen path for writing; a failure here, such as a
                        // file locked by another program, is reported instead of logged.
                        file = (FileStream)fileDialog.OpenFile();
                        workbook.Write(file);
                    }
                    catch (Exception ext)
                    {
                        XtraMessageBox.Show("导出文件时出错,文件可能正被打开！\n" + ext.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("调用Export方法报错，原因：" + ex.ToString());
            }
            finally
            {
                // The stream is closed in finally so that it is also released when Write throws.
                if (file != null)
                    file.Close();
                GC.SuppressFinalize(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both tabs and wires their event handlers. rbtByWeight and rbtBySpecification have
        /// no handler, so a change of valuation method takes effect at the next search or page
        /// change. The defaults checked are not-amortized, by-specification and valid waybills.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabSetFareByArea = new DevExpress.XtraTab.XtraTabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtAmortizedFare = new System.Windows.Forms.RadioButton();
            this.rbtNotAmortizedFare = new System.Windows.Forms.RadioButton();
            this.rbtByWeight = new System.Windows.Forms.RadioButton();
            this.rbtBySpecification = new System.Windows.Forms.RadioButton();
            this.btnExportAll = new DevExpress.XtraEditors.SimpleButton();
            this.dgvSetFareByArea = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverDistrict = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsSetFareByArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyLogisticsNo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.lbMessage = new System.Windows.Forms.Label();
            this.lblPageMessage = new System.Windows.Forms.Label();
            this.lklTurn = new System.Windows.Forms.LinkLabel();
            this.txtPage = new System.Windows.Forms.TextBox();
            this.lklNext = new System.Windows.Forms.LinkLabel();
            this.lklLast = new System.Windows.Forms.LinkLabel();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.tabImportFile = new DevExpress.XtraTab.XtraTabPage();
            this.dgvSetFareByImportFile = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.FId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FShop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FLogisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FReceiverDistrict = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FFare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsByImportFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsFCopyLogisticsNo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFExportOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.rbtInvalid = new System.Windows.Forms.RadioButton();
            this.rbtValid = new System.Windows.Forms.RadioButton();
            this.lkDownLoad = new System.Windows.Forms.LinkLabel();
            this.lbStateMessage = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.tabSetFareByArea.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetFareByArea)).BeginInit();
            this.cmsSetFareByArea.SuspendLayout();
            this.tabImportFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetFareByImportFile)).BeginInit();
            this.cmsByImportFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(0, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.tabSetFareByArea;
            this.TabControl.Size = new System.Drawing.Size(978, 656);
            this.TabControl.TabIndex = 41;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabSetFareByArea,
            this.tabImportFile});
            this.TabControl.Text = "快递对账";
            // 
            // tabSetFareByArea
            // 
            this.tabSetFareByArea.Controls.Add(this.panel1);
            this.tabSetFareByArea.Controls.Add(this.rbtByWeight);
            this.tabSetFareByArea.Controls.Add(this.rbtBySpecification);
            this.tabSetFareByArea.Controls.Add(this.btnExportAll);
            this.tabSetFareByArea.Controls.Add(this.dgvSetFareByArea);
            this.tabSetFareByArea.Controls.Add(this.lbMessage);
            this.tabSetFareByArea.Controls.Add(this.lblPageMessage);
            this.tabSetFareByArea.Controls.Add(this.lklTurn);
            this.tabSetFareByArea.Controls.Add(this.txtPage);
            this.tabSetFareByArea.Controls.Add(this.lklNext);
            this.tabSetFareByArea.Controls.Add(this.lklLast);
            this.tabSetFareByArea.Controls.Add(this.btnSearch);
            this.tabSetFareByArea.Controls.Add(this.dtEndTime);
            this.tabSetFareByArea.Controls.Add(this.dtStartTime);
            this.tabSetFareByArea.Controls.Add(this.label1);
            this.tabSetFareByArea.Name = "tabSetFareByArea";
            this.tabSetFareByArea.Size = new System.Drawing.Size(969, 624);
            this.tabSetFareByArea.Text = "按地区配置运费";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbtAmortizedFare);
            this.panel1.Controls.Add(this.rbtNotAmortizedFare);
            this.panel1.Location = new System.Drawing.Point(778, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(165, 33);
            this.panel1.TabIndex = 85;
            // 
            // rbtAmortizedFare
            // 
            this.rbtAmortizedFare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbtAmortizedFare.AutoSize = true;
            this.rbtAmortizedFare.Location = new System.Drawing.Point(92, 8);
            this.rbtAmortizedFare.Name = "rbtAmortizedFare";
            this.rbtAmortizedFare.Size = new System.Drawing.Size(73, 18);
            this.rbtAmortizedFare.TabIndex = 65;
            this.rbtAmortizedFare.Text = "均摊运费";
            this.rbtAmortizedFare.UseVisualStyleBackColor = true;
            this.rbtAmortizedFare.Click += new System.EventHandler(this.rbtAmortizedFare_Click);
            // 
            // rbtNotAmortizedFare
            // 
            this.rbtNotAmortizedFare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbtNotAmortizedFare.AutoSize = true;
            this.rbtNotAmortizedFare.Checked = true;
            this.rbtNotAmortizedFare.Location = new System.Drawing.Point(6, 8);
            this.rbtNotAmortizedFare.Name = "rbtNotAmortizedFare";
            this.rbtNotAmortizedFare.Size = new System.Drawing.Size(85, 18);
            this.rbtNotAmortizedFare.TabIndex = 64;
            this.rbtNotAmortizedFare.TabStop = true;
            this.rbtNotAmortizedFare.Text = "不均摊运费";
            this.rbtNotAmortizedFare.UseVisualStyleBackColor = true;
            this.rbtNotAmortizedFare.Click += new System.EventHandler(this.rbtNotAmortizedFare_Click);
            // 
            // rbtByWeight
            // 
            this.rbtByWeight.AutoSize = true;
            this.rbtByWeight.Location = new System.Drawing.Point(330, 13);
            this.rbtByWeight.Name = "rbtByWeight";
            this.rbtByWeight.Size = new System.Drawing.Size(61, 18);
            this.rbtByWeight.TabIndex = 84;
            this.rbtByWeight.Text = "按重量";
            this.rbtByWeight.UseVisualStyleBackColor = true;
            // 
            // rbtBySpecification
            // 
            this.rbtBySpecification.AutoSize = true;
            this.rbtBySpecification.Checked = true;
            this.rbtBySpecification.Location = new System.Drawing.Point(268, 13);
            this.rbtBySpecification.Name = "rbtBySpecification";
            this.rbtBySpecification.Size = new System.Drawing.Size(61, 18);
            this.rbtBySpecification.TabIndex = 83;
            this.rbtBySpecification.TabStop = true;
            this.rbtBySpecification.Text = "按件数";
            this.rbtBySpecification.UseVisualStyleBackColor = true;
            // 
            // btnExportAll
            // 
            this.btnExportAll.Location = new System.Drawing.Point(473, 9);
            this.btnExportAll.Name = "btnExportAll";
            this.btnExportAll.Size = new System.Drawing.Size(100, 25);
            this.btnExportAll.TabIndex = 82;
            this.btnExportAll.Text = "导出全部订单";
            this.btnExportAll.Click += new System.EventHandler(this.btnExportAll_Click);
            // 
            // dgvSetFareByArea
            // 
            this.dgvSetFareByArea.AllowUserToAddRows = false;
            this.dgvSetFareByArea.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Info;
            this.dgvSetFareByArea.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSetFareByArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSetFareByArea.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSetFareByArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSetFareByArea.CheckBoxColumnVisible = true;
            this.dgvSetFareByArea.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSetFareByArea.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSetFareByArea.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSetFareByArea.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.shopId,
            this.orderCode,
            this.logisticsNo,
            this.state,
            this.logisticsCompany,
            this.receiverName,
            this.receiverDistrict,
            this.nums,
            this.weight,
            this.fare,
            this.remark});
            this.dgvSetFareByArea.ContextMenuStrip = this.cmsSetFareByArea;
            this.dgvSetFareByArea.DispalyTotalInfo = true;
            this.dgvSetFareByArea.Location = new System.Drawing.Point(28, 47);
            this.dgvSetFareByArea.Margin = new System.Windows.Forms.Padding(2);
            this.dgvSetFareByArea.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvSetFareByArea.Name = "dgvSetFareByArea";
            this.dgvSetFareByArea.ReadOnly = true;
            this.dgvSetFareByArea.RowHeadersWidth = 50;
            this.dgvSetFareByArea.RowTemplate.Height = 25;
            this.dgvSetFareByArea.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSetFareByArea.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSetFareByArea.Size = new System.Drawing.Size(915, 527);
            this.dgvSetFareByArea.TabIndex = 81;
            // 
            // id
            // 
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // shopId
            // 
            this.shopId.HeaderText = "店铺";
            this.shopId.Name = "shopId";
            this.shopId.ReadOnly = true;
            this.shopId.Width = 130;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 180;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            this.logisticsNo.Width = 130;
            // 
            // state
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.state.DefaultCellStyle = dataGridViewCellStyle3;
            this.state.HeaderText = "订单状态";
            this.state.Name = "state";
            this.state.ReadOnly = true;
            this.state.Width = 80;
            // 
            // logisticsCompany
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.logisticsCompany.DefaultCellStyle = dataGridViewCellStyle4;
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.ReadOnly = true;
            this.logisticsCompany.Width = 80;
            // 
            // receiverName
            // 
            this.receiverName.HeaderText = "收件人";
            this.receiverName.Name = "receiverName";
            this.receiverName.ReadOnly = true;
            this.receiverName.Width = 90;
            // 
            // receiverDistrict
            // 
            this.receiverDistrict.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.receiverDistrict.HeaderText = "所在地区";
            this.receiverDistrict.MinimumWidth = 180;
            this.receiverDistrict.Name = "receiverDistrict";
            this.receiverDistrict.ReadOnly = true;
            // 
            // nums
            // 
            this.nums.HeaderText = "规格(件)";
            this.nums.Name = "nums";
            this.nums.ReadOnly = true;
            this.nums.Width = 80;
            // 
            // weight
            // 
            this.weight.HeaderText = "重量(kg)";
            this.weight.Name = "weight";
            this.weight.ReadOnly = true;
            this.weight.Width = 80;
            // 
            // fare
            // 
            this.fare.HeaderText = "运费(元)";
            this.fare.Name = "fare";
            this.fare.ReadOnly = true;
            this.fare.Width = 80;
            // 
            // remark
            // 
            this.remark.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.remark.HeaderText = "备注";
            this.remark.MinimumWidth = 250;
            this.remark.Name = "remark";
            this.remark.ReadOnly = true;
            // 
            // cmsSetFareByArea
            // 
            this.cmsSetFareByArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCopyLogisticsNo,
            this.tsExportOrder});
            this.cmsSetFareByArea.Name = "contextMenuStrip1";
            this.cmsSetFareByArea.Size = new System.Drawing.Size(149, 48);
            // 
            // tsCopyLogisticsNo
            // 
            this.tsCopyLogisticsNo.Name = "tsCopyLogisticsNo";
            this.tsCopyLogisticsNo.Size = new System.Drawing.Size(148, 22);
            this.tsCopyLogisticsNo.Text = "复制运单号";
            this.tsCopyLogisticsNo.Click += new System.EventHandler(this.tsCopyLogisticsNo_Click);
            // 
            // tsExportOrder
            // 
            this.tsExportOrder.Name = "tsExportOrder";
            this.tsExportOrder.Size = new System.Drawing.Size(148, 22);
            this.tsExportOrder.Text = "导出选中订单";
            this.tsExportOrder.Click += new System.EventHandler(this.tsExportOrder_Click);
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.ForeColor = System.Drawing.Color.Red;
            this.lbMessage.Location = new System.Drawing.Point(575, 15);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(62, 14);
            this.lbMessage.TabIndex = 63;
            this.lbMessage.Text = "lbMessage";
            this.lbMessage.Visible = false;
            // 
            // lblPageMessage
            // 
            this.lblPageMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPageMessage.AutoSize = true;
            this.lblPageMessage.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblPageMessage.Location = new System.Drawing.Point(216, 588);
            this.lblPageMessage.Name = "lblPageMessage";
            this.lblPageMessage.Size = new System.Drawing.Size(239, 14);
            this.lblPageMessage.TabIndex = 61;
            this.lblPageMessage.Text = "共0页,当前第0页,每页0条订单,总共0条订单";
            // 
            // lklTurn
            // 
            this.lklTurn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lklTurn.AutoSize = true;
            this.lklTurn.Location = new System.Drawing.Point(179, 588);
            this.lklTurn.Name = "lklTurn";
            this.lklTurn.Size = new System.Drawing.Size(31, 14);
            this.lklTurn.TabIndex = 60;
            this.lklTurn.TabStop = true;
            this.lklTurn.Text = "跳转";
            this.lklTurn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklTurn_LinkClicked);
            // 
            // txtPage
            // 
            this.txtPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtPage.Location = new System.Drawing.Point(128, 585);
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new System.Drawing.Size(45, 21);
            this.txtPage.TabIndex = 59;
            // 
            // lklNext
            // 
            this.lklNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lklNext.AutoSize = true;
            this.lklNext.Location = new System.Drawing.Point(79, 588);
            this.lklNext.Name = "lklNext";
            this.lklNext.Size = new System.Drawing.Size(43, 14);
            this.lklNext.TabIndex = 58;
            this.lklNext.TabStop = true;
            this.lklNext.Text = "下一页";
            this.lklNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklNext_LinkClicked);
            // 
            // lklLast
            // 
            this.lklLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lklLast.AutoSize = true;
            this.lklLast.Location = new System.Drawing.Point(30, 588);
            this.lklLast.Name = "lklLast";
            this.lklLast.Size = new System.Drawing.Size(43, 14);
            this.lklLast.TabIndex = 57;
            this.lklLast.TabStop = true;
            this.lklLast.Text = "上一页";
            this.lklLast.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklLast_LinkClicked);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(393, 9);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(74, 25);
            this.btnSearch.TabIndex = 45;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "yyyy-MM-dd";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(159, 11);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.Size = new System.Drawing.Size(100, 21);
            this.dtEndTime.TabIndex = 16;
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "yyyy-MM-dd";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(29, 11);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.Size = new System.Drawing.Size(100, 21);
            this.dtStartTime.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(134, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "至";
            // 
            // tabImportFile
            // 
            this.tabImportFile.Controls.Add(this.dgvSetFareByImportFile);
            this.tabImportFile.Controls.Add(this.rbtInvalid);
            this.tabImportFile.Controls.Add(this.rbtValid);
            this.tabImportFile.Controls.Add(this.lkDownLoad);
            this.tabImportFile.Controls.Add(this.lbStateMessage);
            this.tabImportFile.Controls.Add(this.label7);
            this.tabImportFile.Controls.Add(this.btnImport);
            this.tabImportFile.Controls.Add(this.txtFileName);
            this.tabImportFile.Controls.Add(this.label2);
            this.tabImportFile.Name = "tabImportFile";
            this.tabImportFile.Size = new System.Drawing.Size(969, 624);
            this.tabImportFile.Text = "导入快递公司对账文件";
            // 
            // dgvSetFareByImportFile
            // 
            this.dgvSetFareByImportFile.AllowUserToAddRows = false;
            this.dgvSetFareByImportFile.AllowUserToDeleteRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Info;
            this.dgvSetFareByImportFile.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvSetFareByImportFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSetFareByImportFile.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSetFareByImportFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSetFareByImportFile.CheckBoxColumnVisible = true;
            this.dgvSetFareByImportFile.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSetFareByImportFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvSetFareByImportFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSetFareByImportFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FId,
            this.FShop,
            this.FLogisticsNo,
            this.FReceiverDistrict,
            this.FFare});
            this.dgvSetFareByImportFile.ContextMenuStrip = this.cmsByImportFile;
            this.dgvSetFareByImportFile.DispalyTotalInfo = true;
            this.dgvSetFareByImportFile.Location = new System.Drawing.Point(28, 68);
            this.dgvSetFareByImportFile.Margin = new System.Windows.Forms.Padding(2);
            this.dgvSetFareByImportFile.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvSetFareByImportFile.Name = "dgvSetFareByImportFile";
            this.dgvSetFareByImportFile.ReadOnly = true;
            this.dgvSetFareByImportFile.RowHeadersWidth = 50;
            this.dgvSetFareByImportFile.RowTemplate.Height = 25;
            this.dgvSetFareByImportFile.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSetFareByImportFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSetFareByImportFile.Size = new System.Drawing.Size(915, 503);
            this.dgvSetFareByImportFile.TabIndex = 80;
            // 
            // FId
            // 
            this.FId.HeaderText = "id";
            this.FId.Name = "FId";
            this.FId.ReadOnly = true;
            this.FId.Visible = false;
            // 
            // FShop
            // 
            this.FShop.HeaderText = "店铺";
            this.FShop.Name = "FShop";
            this.FShop.ReadOnly = true;
            this.FShop.Width = 110;
            // 
            // FLogisticsNo
            // 
            this.FLogisticsNo.HeaderText = "运单号";
            this.FLogisticsNo.Name = "FLogisticsNo";
            this.FLogisticsNo.ReadOnly = true;
            this.FLogisticsNo.Width = 150;
            // 
            // FReceiverDistrict
            // 
            this.FReceiverDistrict.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FReceiverDistrict.HeaderText = "所在地区";
            this.FReceiverDistrict.MinimumWidth = 170;
            this.FReceiverDistrict.Name = "FReceiverDistrict";
            this.FReceiverDistrict.ReadOnly = true;
            // 
            // FFare
            // 
            this.FFare.HeaderText = "运费(元)";
            this.FFare.Name = "FFare";
            this.FFare.ReadOnly = true;
            // 
            // cmsByImportFile
            // 
            this.cmsByImportFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsFCopyLogisticsNo,
            this.tsFExportOrder});
            this.cmsByImportFile.Name = "cmsByImportFile";
            this.cmsByImportFile.Size = new System.Drawing.Size(149, 48);
            // 
            // tsFCopyLogisticsNo
            // 
            this.tsFCopyLogisticsNo.Name = "tsFCopyLogisticsNo";
            this.tsFCopyLogisticsNo.Size = new System.Drawing.Size(148, 22);
            this.tsFCopyLogisticsNo.Text = "复制运单号";
            this.tsFCopyLogisticsNo.Click += new System.EventHandler(this.tsFCopyLogisticsNo_Click);
            // 
            // tsFExportOrder
            // 
            this.tsFExportOrder.Name = "tsFExportOrder";
            this.tsFExportOrder.Size = new System.Drawing.Size(148, 22);
            this.tsFExportOrder.Text = "导出选中订单";
            this.tsFExportOrder.Click += new System.EventHandler(this.tsFExportOrder_Click);
            // 
            // rbtInvalid
            // 
            this.rbtInvalid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbtInvalid.AutoSize = true;
            this.rbtInvalid.Location = new System.Drawing.Point(870, 11);
            this.rbtInvalid.Name = "rbtInvalid";
            this.rbtInvalid.Size = new System.Drawing.Size(73, 18);
            this.rbtInvalid.TabIndex = 79;
            this.rbtInvalid.Text = "无效单号";
            this.rbtInvalid.UseVisualStyleBackColor = true;
            this.rbtInvalid.Click += new System.EventHandler(this.rbtInvalid_Click);
            // 
            // rbtValid
            // 
            this.rbtValid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbtValid.AutoSize = true;
            this.rbtValid.Checked = true;
            this.rbtValid.Location = new System.Drawing.Point(788, 11);
            this.rbtValid.Name = "rbtValid";
            this.rbtValid.Size = new System.Drawing.Size(73, 18);
            this.rbtValid.TabIndex = 78;
            this.rbtValid.TabStop = true;
            this.rbtValid.Text = "有效单号";
            this.rbtValid.UseVisualStyleBackColor = true;
            this.rbtValid.Click += new System.EventHandler(this.rbtValid_Click);
            // 
            // lkDownLoad
            // 
            this.lkDownLoad.AutoSize = true;
            this.lkDownLoad.Location = new System.Drawing.Point(441, 45);
            this.lkDownLoad.Name = "lkDownLoad";
            this.lkDownLoad.Size = new System.Drawing.Size(55, 14);
            this.lkDownLoad.TabIndex = 77;
            this.lkDownLoad.TabStop = true;
            this.lkDownLoad.Text = "点击下载";
            this.lkDownLoad.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkDownLoad_LinkClicked);
            // 
            // lbStateMessage
            // 
            this.lbStateMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbStateMessage.AutoSize = true;
            this.lbStateMessage.ForeColor = System.Drawing.Color.DarkViolet;
            this.lbStateMessage.Location = new System.Drawing.Point(28, 592);
            this.lbStateMessage.Name = "lbStateMessage";
            this.lbStateMessage.Size = new System.Drawing.Size(316, 14);
            this.lbStateMessage.TabIndex = 65;
            this.lbStateMessage.Text = "匹配到有效单号0条，未匹配到有效单号0条，总共0条单号";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DarkViolet;
            this.label7.Location = new System.Drawing.Point(26, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(417, 14);
            this.label7.TabIndex = 76;
            this.label7.Text = "提示：请选择XLS或XLSX文件，如导入XLSX失败，请点击下载安装微软组件：";
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(695, 8);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(74, 25);
            this.btnImport.TabIndex = 62;
            this.btnImport.Text = "导入";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(123, 10);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(557, 21);
            this.txtFileName.TabIndex = 59;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 14);
            this.label2.TabIndex = 58;
            this.label2.Text = "请选择导入文件";
            // 
            // ExpressReconciliationSearchView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(978, 656);
            this.Controls.Add(this.TabControl);
            this.Name = "ExpressReconciliationSearchView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = @"快递对账查询";
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.tabSetFareByArea.ResumeLayout(false);
            this.tabSetFareByArea.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetFareByArea)).EndInit();
            this.cmsSetFareByArea.ResumeLayout(false);
            this.tabImportFile.ResumeLayout(false);
            this.tabImportFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetFareByImportFile)).EndInit();
            this.cmsByImportFile.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
