/*
 * Shows electronic waybill number usage for one system id on two tabs. The statistics tab groups
 * presenter records by shipping company and counts fetch (type 1) and recycle (type 2) operations;
 * each row keeps its group for the export dialog. The log tab runs a paged search, and Search
 * shares _pageNum, _pageCount, _isTurnPage and _isInitial with the page-link handlers. Presenter
 * must be assigned before InitialData or InitialLog, since both query it at once.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class WaybillCountView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Total page count from the presenter for the current log filter; 0 means no results and
        /// keeps the paging links disabled.
        /// </summary>
        private int _pageCount;
        /// <summary>
        /// One-based log page passed to GetWaybillCountLog; InitPage resets it to 1.
        /// </summary>
        private int _pageNum;
        /// <summary>
        /// Set by the page handlers just before they call Search, so Search keeps the current page
        /// count instead of recounting; Search clears it on every call.
        /// </summary>
        private bool _isTurnPage;
        private int _orderCount;
        /// <summary>
        /// When true, Search overwrites the log date pickers with the last seven days before
        /// querying.
        /// </summary>
        private bool _isInitial = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridViewTextBoxColumn log_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn log_orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn log_logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn log_shipcompanyname;
        private System.Windows.Forms.DataGridViewTextBoxColumn log_sourcefrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn log_sys;
        private System.Windows.Forms.DataGridViewTextBoxColumn log_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn log_time;
        private System.Windows.Forms.TextBox txtLogisticsNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dgvLog;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.DateTimePicker comLogStartTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker comLogEndTime;
        private System.Windows.Forms.LinkLabel lkTurn;
        private System.Windows.Forms.TextBox txtTurnPage;
        private System.Windows.Forms.LinkLabel lkNextPage;
        private System.Windows.Forms.LinkLabel lkLastPage;

        /// <summary>
        /// System id used by both the statistics query and the log search; InitialLog relies on
        /// InitialData having set it first.
        /// </summary>
        private int _sysId = 0;
        public WaybillCountView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.InitializeComponent();
        }

        public IWaybillCountPresenter Presenter { get; set; }

        /// <summary>
        /// Sets both statistics pickers to the last seven days and queries with those same
        /// instants, so the pickers and the first result agree. For example, at 2:00 on the 10th
        /// the range runs from 2:00 on the 3rd.
        /// </summary>
        public void InitialData(int sysId)
        {
            this._sysId = sysId;
            DateTime startTime = DateTime.Now.AddDays(-7);
            DateTime endTime = DateTime.Now;
            comStartTime.Value = startTime;
            comEndTime.Value = endTime;
            // Times go to the presenter as "yyyy-MM-dd HH:mm:ss" strings, the same format the
            // pickers display.
            IList<Bill_waybillCount> countList = Presenter.GetWaybillCountBySysId(sysId, startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            BindData(countList);
        }

        /// <summary>
        /// Marks the search as initial, so Search resets the log dates to the last seven days and
        /// starts from page 1.
        /// </summary>
        public void InitialLog(int sysId)
        {
            this._isInitial = true;
            Search();
        }

        /// <summary>
        /// Builds one row per ShipCompanyId. Records are first grouped into lists, then each
        /// group's operation types are counted. For example, records for one company with types 1,
        /// 1, 2 and 3 give "2" fetched and "1" recycled; types other than 1 and 2 count in neither.
        /// An empty list leaves the grid cleared with no rows.
        /// </summary>
        public void BindData(IList<Bill_waybillCount> countList)
        {
            Dictionary<int, IList<Bill_waybillCount>> sourceList = new Dictionary<int, IList<Bill_waybillCount>>();
            foreach (Bill_waybillCount item in countList)
            {
                if (sourceList.ContainsKey(item.ShipCompanyId))
                {
                    sourceList[item.ShipCompanyId].Add(item);
                }
                else
                {
                    // Must stay a List<Bill_waybillCount>: dgvCount_CellMouseDown reads the row
                    // Tag with "as List<Bill_waybillCount>", and another IList type would come
                    // back null.
                    IList<Bill_waybillCount> list = new List<Bill_waybillCount>();
                    list.Add(item);
                    sourceList.Add(item.ShipCompanyId, list);
                }
            }
            // Clearing first makes each recount replace the previous rows instead of appending to
            // them.
            dgvCount.Rows.Clear();
            foreach (int key in sourceList.Keys)
            {
                int getWaybillCount = 0;
                int backWaybillCount = 0;
                IList<Bill_waybillCount> curList = sourceList[key];
                foreach (Bill_waybillCount count in curList)
                {
                    if (count.OperationType == 1)
                    {
                        getWaybillCount++;
                    }
                    else if (count.OperationType == 2)
                    {
                        backWaybillCount++;
                    }
                }
                // Rows.Add() appends a blank row and returns its index; its cells are then filled
                // by column Name.
                int index = dgvCount.Rows.Add();
                DataGridViewRow dgvRow = dgvCount.Rows[index];
                // Id, company name and source come from the group's first record, which always
                // exists because a group is created only when an item is added.
                dgvRow.Cells["id"].Value = curList[0].Id;
                dgvRow.Cells["sort"].Value = "";
                dgvRow.Cells["shipCompanyName"].Value = curList[0].ShipCompanyName;
                dgvRow.Cells["sourceFrom"].Value = curList[0].SourceFrom;
                dgvRow.Cells["waybillCount"].Value = "获取单号数量：" + getWaybillCount.ToString() + "；回收单号数量：" + backWaybillCount.ToString();
                dgvRow.Cells["export"].Value = "导出明细";
                // The whole group is stored on the row so the export link can hand it to the
                // detail dialog.
                dgvRow.Tag = curList;
            }
            // Numbering runs after all rows exist, because it counts visible rows from the top.
            SortGridRowHeaderIndex(dgvCount);
        }

        /// <summary>
        /// Replaces the log grid with one row per record on the current page, storing the record
        /// itself in the row Tag.
        /// </summary>
        public void BindLog(IList<Bill_waybillCount> countList)
        {
            dgvLog.Rows.Clear();
            foreach (Bill_waybillCount item in countList)
            {
                int index = dgvLog.Rows.Add();
                DataGridViewRow dgvRow = dgvLog.Rows[index];
                dgvRow.Cells["log_id"].Value = item.Id;
                dgvRow.Cells["log_ordercode"].Value = item.OrderCode;
                // The "jalrero" text is stripped from the waybill number for display only; Tag
                // keeps the record unchanged.
                dgvRow.Cells["log_logisticsno"].Value = item.LogiscticsNo.Replace("jalrero", "");
                dgvRow.Cells["log_shipcompanyname"].Value = item.ShipCompanyName;
                dgvRow.Cells["log_sourcefrom"].Value = item.SourceFrom;
                // The numeric system and operation codes are turned into display labels by the two
                // lookup methods below.
                dgvRow.Cells["log_sys"].Value = GetSysName(item.SysId);
                dgvRow.Cells["log_type"].Value = GetOperationType(item.OperationType);
                dgvRow.Cells["log_time"].Value = item.OperationTime;
                dgvRow.Tag = item;
            }
        }

        /// <summary>
        /// Compares the id against the SYSSITE values and the literal 11 in turn, and returns the
        /// first matching label. Any id that matches none returns an empty string, so the cell
        /// shows blank.
        /// </summary>
        public string GetSysName(int sysId)
        {
            string name = string.Empty;
            if (sysId == (int)SYSSITE.PDD)
            {
                name = "拼多多打印";
            }
            else if (sysId == (int)SYSSITE.ALI1688)
            {
                name = "阿里巴巴打印";
            }
            else if (sysId == (int)SYSSITE.AMAZON)
            {
                name = "亚马逊打印";
            }
            else if (sysId == 11)
            {
                name = "分销采购打印";
            }
            else if (sysId == (int)SYSSITE.DDIdx)
            {
                name = "当当打印";
            }
            else if (sysId == (int)SYSSITE.FCC)
            {
                name = "FCC打印";
            }
            else if (sysId == (int)SYSSITE.JD)
            {
                name = "京东打印";
            }
            else if (sysId == (int)SYSSITE.MENG)
            {
                name = "萌店打印";
            }
            else if (sysId == (int)SYSSITE.PELBETEC)
            {
                name = "蘑菇街打印";
            }
            else if (sysId == (int)SYSSITE.MLS)
            {
                name = "美丽说打印";
            }
            else if (sysId == (int)SYSSITE.TAOBAO)
            {
                name = "淘宝打印";
            }
            else if (sysId == (int)SYSSITE.SUNING)
            {
                name = "苏宁打印";
            }
            else if (sysId == (int)SYSSITE.VIP)
            {
                name = "唯品会打印";
            }
            else if (sysId == (int)SYSSITE.WX)
            {
                name = "微店打印";
            }
            else if (sysId == (int)SYSSITE.WEIMOB)
            {
                name = "微盟打印";
            }
            else if (sysId == (int)SYSSITE.YHD)
            {
                name = "一号店打印";
            }
            else if (sysId == (int)SYSSITE.GARRERIX)
            {
                name = "有赞打印";
            }
            else if (sysId == (int)SYSSITE.ZZ)
            {
                name = "折800打印";
            }
            else if (sysId == (int)SYSSITE.FREE)
            {
                name = "自由打印";
            }
            return name;
        }

        /// <summary>
        /// Uses the same codes BindData counts: 1 maps to fetch and 2 to recycle. Any other value
        /// yields an empty string.
        /// </summary>
        public string GetOperationType(int type)
        {
            string name = string.Empty;
            if (type == 1)
            {
                name = "单号获取";
            }
            else if (type == 2)
            {
                name = "单号回收";
            }
            return name;
        }


        #region common method
        /// <summary>
        /// 给前面添加序号
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int i = 1;//由于是从0开始的所以重赋值
            // Only visible rows receive a number, so with rows visible, hidden and visible the
            // numbers are 1 and 2, and the hidden row keeps its old value. The grid must have a
            // column named "sort", which only dgvCount defines.
            if (dgvGrid.Rows.Count > 0)
            {
                for (int a = 0; a < dgvGrid.Rows.Count; a++)
                {
                    //显示的字段的序号
                    if (dgvGrid.Rows[a].Visible)
                    {
                        dgvGrid.Rows[a].Cells["sort"].Value = i.ToString();
                        i++;
                    }
                }
            }
        }
        #endregion

        #region DataGridView Event
        /// <summary>
        /// Re-runs the statistics with whatever range the user picked, using the same string format
        /// as InitialData.
        /// </summary>
        private void btnStartCount_Click(object sender, EventArgs e)
        {
            string startTime = comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            string endTime = comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            IList<Bill_waybillCount> countList = Presenter.GetWaybillCountBySysId(_sysId, startTime, endTime);
            BindData(countList);
        }

        //电子面单使用统计明细导出
        private void dgvCount_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores non-left clicks and clicks on headers, where the row or column index is -1.
            if (e.Button != System.Windows.Forms.MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            { return; }
            // Only the export link column opens the detail dialog; clicks on other cells do
            // nothing.
            if (dgvCount.Columns[e.ColumnIndex].Name == "export")
            {
                ExportWaybillCountView _view = new ExportWaybillCountView();
                // The Tag set in BindData is a List<Bill_waybillCount>, so the cast succeeds for
                // rows that BindData built.
                List<Bill_waybillCount> countList = dgvCount.Rows[e.RowIndex].Tag as List<Bill_waybillCount>;
                _view.wayBillCountList = countList;
                _view.ShowDialog();
            }
        }

        /// <summary>
        /// Exports from a separate presenter call that takes neither the pickers nor _sysId, unlike
        /// the per-row export.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportWaybillCountView _view = new ExportWaybillCountView();
            IList<Bill_waybillCount> countList = Presenter.GetWaybillCount();
            _view.wayBillCountList = countList;
            _view.ShowDialog();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Clearing the flag keeps the dates the user chose, instead of the seven-day default.
            this._isInitial = false;
            Search();
        }

        /// <summary>
        /// The order of steps matters. The date range is fixed first, then paging is reset and the
        /// page count fetched for new searches only, and then the page is loaded. Page turns set
        /// _isTurnPage beforehand, so they reuse _pageCount and the _pageNum the handler already
        /// changed.
        /// </summary>
        private void Search()
        {
            if (this._isInitial)
            {
                DateTime _startTime = DateTime.Now.AddDays(-7);
                DateTime _endTime = DateTime.Now;
                comLogStartTime.Value = _startTime;
                comLogEndTime.Value = _endTime;
            }
            string startTime = comLogStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            string endTime = comLogEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            string logisticsNo = txtLogisticsNo.Text.Trim();
            string orderCode = txtOrderCode.Text.Trim();

            if (!_isTurnPage)
            {
                // A new search must reset _pageNum to 1 before the page count is fetched,
                // otherwise a stale page number could be queried.
                InitPage(true);
                _pageCount = this.Presenter.GetLogPageCount(this._sysId,startTime, endTime, logisticsNo, orderCode, out _orderCount);
            }
            // Cleared here, so the next call from the search button counts pages again.
            _isTurnPage = false;
            IList<Bill_waybillCount> logList = Presenter.GetWaybillCountLog(this._sysId, startTime, endTime, logisticsNo, orderCode, _pageNum);

            // With zero pages or one page, all paging controls are disabled. With two or more,
            // they stay as InitPage or the calling handler left them. For example, three pages
            // after a new search leave next enabled and previous disabled.
            if (_pageCount > 0)
            {
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                SetPageEnable(false);
            }
            BindLog(logList);
        }

        private void lkLastPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Moves back one page. Previous is disabled once page 1 is reached, so from page 2 the
            // result is page 1 with previous off.
            if (_pageCount > 0 && _pageNum > 1)
            {
                lkNextPage.Enabled = true;
                _pageNum--;
                _isTurnPage = true;
                this.Search();
                if (_pageNum <= 1)
                {
                    lkLastPage.Enabled = false;
                }
            }
        }

        private void lkNextPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Moves forward one page. Next is disabled at the last page, so page 2 of 3 becomes
            // page 3 with next off.
            if (_pageCount > 0 && _pageNum < _pageCount)
            {
                lkLastPage.Enabled = true;
                _pageNum++;
                _isTurnPage = true;
                this.Search();
                if (_pageNum >= _pageCount)
                {
                    lkNextPage.Enabled = false;
                }
            }
        }

        private void txtTurnPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only numeric characters and backspace (char 8). Pasted text does not
            // pass through KeyPress, so lkTurn_LinkClicked checks the text again.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void lkTurn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string index = txtTurnPage.Text.Trim();
            // Empty text, text failing the pattern, or the page already shown leaves the view
            // unchanged.
            if (string.IsNullOrEmpty(index) || !Regex.IsMatch(index, @"^[+-]?\d*$") || DataConvert.ToInt(index) == _pageNum)
            { return; }

            // Clamps the target page. For example, with _pageCount 5, input 0 goes to page 1 and
            // input 9 goes to page 5. Each branch sets the previous and next links to match the
            // target page.
            if (DataConvert.ToInt(index) <= 1)
            {
                _pageNum = 1;
                lkLastPage.Enabled = false;
                lkNextPage.Enabled = true;
            }
            else if (DataConvert.ToInt(index) >= _pageCount)
            {
                _pageNum = _pageCount;
                lkNextPage.Enabled = false;
                lkLastPage.Enabled = true;
            }
            else
            {
                _pageNum = DataConvert.ToInt(index);
                lkNextPage.Enabled = true;
                lkLastPage.Enabled = true;
            }
            _isTurnPage = true;
            this.Search();
            // The box is cleared after the jump, so the next jump starts empty.
            this.txtTurnPage.Text = "";
        }

        /// <summary>
        /// Resets paging for a new search. Counters return to zero and the page to 1, previous is
        /// always disabled, and the argument enables next, jump and the page box.
        /// </summary>
        public void InitPage(bool endable)
        {
            txtTurnPage.Text = "";
            _orderCount = 0;
            _pageCount = 0;
            _pageNum = 1;
            this.lkNextPage.Enabled = endable;
            this.lkLastPage.Enabled = false;
            this.lkTurn.Enabled = endable;
            this.txtTurnPage.Enabled = endable;
        }

        /// <summary>
        /// Switches all four paging controls together; Search uses it to disable paging when there
        /// is at most one page.
        /// </summary>
        public void SetPageEnable(bool enable)
        {
            this.lkNextPage.Enabled = enable;
            this.lkLastPage.Enabled = enable;
            this.lkTurn.Enabled = enable;
            this.txtTurnPage.Enabled = enable;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing managed resources and only if it exists;
            // the base form then releases its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comStartTime = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comEndTime = new System.Windows.Forms.DateTimePicker();
            this.dgvCount = new System.Windows.Forms.DataGridView();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shipCompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sourceFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.waybillCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.export = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnStartCount = new DevExpress.XtraEditors.SimpleButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtOrderCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comLogStartTime = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comLogEndTime = new System.Windows.Forms.DateTimePicker();
            this.dgvLog = new System.Windows.Forms.DataGridView();
            this.log_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.log_orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.log_logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.log_shipcompanyname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.log_sourcefrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.log_sys = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.log_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.log_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtLogisticsNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lkTurn = new System.Windows.Forms.LinkLabel();
            this.txtTurnPage = new System.Windows.Forms.TextBox();
            this.lkNextPage = new System.Windows.Forms.LinkLabel();
            this.lkLastPage = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCount)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).BeginInit();
            this.SuspendLayout();
            // 
            // comStartTime
            // 
            this.comStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.comStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.comStartTime.Location = new System.Drawing.Point(54, 16);
            this.comStartTime.Name = "comStartTime";
            this.comStartTime.Size = new System.Drawing.Size(172, 21);
            this.comStartTime.TabIndex = 55;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 14);
            this.label1.TabIndex = 56;
            this.label1.Text = "时间：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(234, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 14);
            this.label2.TabIndex = 57;
            this.label2.Text = "至";
            // 
            // comEndTime
            // 
            this.comEndTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.comEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.comEndTime.Location = new System.Drawing.Point(257, 16);
            this.comEndTime.Name = "comEndTime";
            this.comEndTime.Size = new System.Drawing.Size(172, 21);
            this.comEndTime.TabIndex = 58;
            // 
            // dgvCount
            // 
            this.dgvCount.AllowUserToAddRows = false;
            this.dgvCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCount.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCount.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCount.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sort,
            this.id,
            this.shipCompanyName,
            this.sourceFrom,
            this.waybillCount,
            this.export});
            this.dgvCount.Location = new System.Drawing.Point(15, 52);
            this.dgvCount.MultiSelect = false;
            this.dgvCount.Name = "dgvCount";
            this.dgvCount.RowHeadersVisible = false;
            this.dgvCount.RowTemplate.Height = 23;
            this.dgvCount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCount.Size = new System.Drawing.Size(770, 280);
            this.dgvCount.TabIndex = 59;
            this.dgvCount.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCount_CellMouseDown);
            // 
            // sort
            // 
            this.sort.FillWeight = 38.96258F;
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            // 
            // id
            // 
            this.id.FillWeight = 159.5616F;
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // shipCompanyName
            // 
            this.shipCompanyName.HeaderText = "物流公司";
            this.shipCompanyName.Name = "shipCompanyName";
            this.shipCompanyName.ReadOnly = true;
            // 
            // sourceFrom
            // 
            this.sourceFrom.FillWeight = 69.41741F;
            this.sourceFrom.HeaderText = "单号来源";
            this.sourceFrom.Name = "sourceFrom";
            this.sourceFrom.ReadOnly = true;
            // 
            // waybillCount
            // 
            this.waybillCount.FillWeight = 154.8578F;
            this.waybillCount.HeaderText = "单号统计";
            this.waybillCount.Name = "waybillCount";
            this.waybillCount.ReadOnly = true;
            // 
            // export
            // 
            this.export.FillWeight = 91.37057F;
            this.export.HeaderText = "";
            this.export.Name = "export";
            this.export.ReadOnly = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(812, 364);
            this.tabControl1.TabIndex = 62;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnExport);
            this.tabPage1.Controls.Add(this.btnStartCount);
            this.tabPage1.Controls.Add(this.dgvCount);
            this.tabPage1.Controls.Add(this.comStartTime);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.comEndTime);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(804, 338);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "使用统计";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(537, 14);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(88, 23);
            this.btnExport.TabIndex = 63;
            this.btnExport.Text = "全部导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnStartCount
            // 
            this.btnStartCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartCount.Location = new System.Drawing.Point(447, 14);
            this.btnStartCount.Name = "btnStartCount";
            this.btnStartCount.Size = new System.Drawing.Size(74, 23);
            this.btnStartCount.TabIndex = 62;
            this.btnStartCount.Text = "统计";
            this.btnStartCount.Click += new System.EventHandler(this.btnStartCount_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lkTurn);
            this.tabPage2.Controls.Add(this.txtTurnPage);
            this.tabPage2.Controls.Add(this.lkNextPage);
            this.tabPage2.Controls.Add(this.lkLastPage);
            this.tabPage2.Controls.Add(this.txtOrderCode);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.comLogStartTime);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.comLogEndTime);
            this.tabPage2.Controls.Add(this.dgvLog);
            this.tabPage2.Controls.Add(this.btnSearch);
            this.tabPage2.Controls.Add(this.txtLogisticsNo);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(804, 338);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "使用日志";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtOrderCode
            // 
            this.txtOrderCode.Location = new System.Drawing.Point(445, 18);
            this.txtOrderCode.Name = "txtOrderCode";
            this.txtOrderCode.Size = new System.Drawing.Size(124, 21);
            this.txtOrderCode.TabIndex = 68;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(383, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 14);
            this.label6.TabIndex = 67;
            this.label6.Text = "订单编号：";
            // 
            // comLogStartTime
            // 
            this.comLogStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.comLogStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.comLogStartTime.Location = new System.Drawing.Point(57, 17);
            this.comLogStartTime.Name = "comLogStartTime";
            this.comLogStartTime.Size = new System.Drawing.Size(151, 21);
            this.comLogStartTime.TabIndex = 63;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 14);
            this.label4.TabIndex = 64;
            this.label4.Text = "时间：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(211, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(19, 14);
            this.label5.TabIndex = 65;
            this.label5.Text = "至";
            // 
            // comLogEndTime
            // 
            this.comLogEndTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.comLogEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.comLogEndTime.Location = new System.Drawing.Point(230, 18);
            this.comLogEndTime.Name = "comLogEndTime";
            this.comLogEndTime.Size = new System.Drawing.Size(153, 21);
            this.comLogEndTime.TabIndex = 66;
            // 
            // dgvLog
            // 
            this.dgvLog.AllowUserToAddRows = false;
            this.dgvLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLog.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvLog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.log_id,
            this.log_orderCode,
            this.log_logisticsNo,
            this.log_shipcompanyname,
            this.log_sourcefrom,
            this.log_sys,
            this.log_type,
            this.log_time});
            this.dgvLog.Location = new System.Drawing.Point(17, 50);
            this.dgvLog.MultiSelect = false;
            this.dgvLog.Name = "dgvLog";
            this.dgvLog.RowHeadersVisible = false;
            this.dgvLog.RowTemplate.Height = 23;
            this.dgvLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLog.Size = new System.Drawing.Size(770, 261);
            this.dgvLog.TabIndex = 62;
            // 
            // log_id
            // 
            this.log_id.FillWeight = 159.5616F;
            this.log_id.HeaderText = "id";
            this.log_id.Name = "log_id";
            this.log_id.ReadOnly = true;
            this.log_id.Visible = false;
            // 
            // log_orderCode
            // 
            this.log_orderCode.HeaderText = "订单编号";
            this.log_orderCode.Name = "log_orderCode";
            // 
            // log_logisticsNo
            // 
            this.log_logisticsNo.HeaderText = "运单号";
            this.log_logisticsNo.Name = "log_logisticsNo";
            // 
            // log_shipcompanyname
            // 
            this.log_shipcompanyname.HeaderText = "物流公司";
            this.log_shipcompanyname.Name = "log_shipcompanyname";
            this.log_shipcompanyname.ReadOnly = true;
            // 
            // log_sourcefrom
            // 
            this.log_sourcefrom.FillWeight = 69.41741F;
            this.log_sourcefrom.HeaderText = "来源";
            this.log_sourcefrom.Name = "log_sourcefrom";
            this.log_sourcefrom.ReadOnly = true;
            // 
            // log_sys
            // 
            this.log_sys.HeaderText = "操作平台";
            this.log_sys.Name = "log_sys";
            // 
            // log_type
            // 
            this.log_type.HeaderText = "操作方式";
            this.log_type.Name = "log_type";
            // 
            // log_time
            // 
            this.log_time.HeaderText = "操作时间";
            this.log_time.Name = "log_time";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(750, 18);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(48, 23);
            this.btnSearch.TabIndex = 61;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtLogisticsNo
            // 
            this.txtLogisticsNo.Location = new System.Drawing.Point(620, 19);
            this.txtLogisticsNo.Name = "txtLogisticsNo";
            this.txtLogisticsNo.Size = new System.Drawing.Size(124, 21);
            this.txtLogisticsNo.TabIndex = 58;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(573, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 14);
            this.label3.TabIndex = 57;
            this.label3.Text = "运单号：";
            // 
            // lkTurn
            // 
            this.lkTurn.AutoSize = true;
            this.lkTurn.Location = new System.Drawing.Point(161, 317);
            this.lkTurn.Name = "lkTurn";
            this.lkTurn.Size = new System.Drawing.Size(31, 14);
            this.lkTurn.TabIndex = 72;
            this.lkTurn.TabStop = true;
            this.lkTurn.Text = "跳转";
            this.lkTurn.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lkTurn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkTurn_LinkClicked);
            // 
            // txtTurnPage
            // 
            this.txtTurnPage.Location = new System.Drawing.Point(116, 314);
            this.txtTurnPage.Name = "txtTurnPage";
            this.txtTurnPage.Size = new System.Drawing.Size(37, 21);
            this.txtTurnPage.TabIndex = 71;
            this.txtTurnPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTurnPage_KeyPress);
            // 
            // lkNextPage
            // 
            this.lkNextPage.AutoSize = true;
            this.lkNextPage.Location = new System.Drawing.Point(65, 317);
            this.lkNextPage.Name = "lkNextPage";
            this.lkNextPage.Size = new System.Drawing.Size(43, 14);
            this.lkNextPage.TabIndex = 70;
            this.lkNextPage.TabStop = true;
            this.lkNextPage.Text = "下一页";
            this.lkNextPage.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lkNextPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkNextPage_LinkClicked);
            // 
            // lkLastPage
            // 
            this.lkLastPage.AutoSize = true;
            this.lkLastPage.Location = new System.Drawing.Point(16, 317);
            this.lkLastPage.Name = "lkLastPage";
            this.lkLastPage.Size = new System.Drawing.Size(43, 14);
            this.lkLastPage.TabIndex = 69;
            this.lkLastPage.TabStop = true;
            this.lkLastPage.Text = "上一页";
            this.lkLastPage.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lkLastPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkLastPage_LinkClicked);
            // 
            // WaybillCountView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 383);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaybillCountView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "电子面单号使用统计";
            ((System.ComponentModel.ISupportInitialize)(this.dgvCount)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.DateTimePicker comStartTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker comEndTime;
        private System.Windows.Forms.DataGridView dgvCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn shipCompanyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn sourceFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn waybillCount;
        private System.Windows.Forms.DataGridViewLinkColumn export;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnStartCount;
        private System.Windows.Forms.TextBox txtOrderCode;
        private System.Windows.Forms.Label label6;
    }
}
