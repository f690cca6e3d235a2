/*
 * Shows the print records of one share in a grid, one page at a time, and exports them.
 * InitialData must be called first: it stores the share id and runs the first search. Every search
 * goes through a progress-bar runner. When a search is not a page turn, it first fetches a one-row
 * page only to read the total count, then derives the page count and fetches the current page. The
 * paging links set _isTurnPage so that Search keeps the chosen page instead of resetting to page
 * 1. Both export buttons pass a waybill-to-print-time dictionary, plus the share info loaded
 * during binding, to an export dialog.
 */
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.RenrafenData;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using LogisticsCompanyGetter = Jalrero.OrderCommon.DzmdInfo.Common.Enum.LogisticsCompanyGetter;
using PddLogisticsCompanyGetter = Jalrero.OrderCommon.DzmdInfo.Common.Enum.PddLogisticsCompanyGetter;
using Jalrero.OrderCommon.DzmdInfo.Util;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public partial class SharePrintDetailView : XtraForm
    {
        /// <summary>
        /// 分享ID
        /// </summary>
        int _shareId;
        /// <summary>
        /// 总页数
        /// </summary>
        int _pageCount;
        /// <summary>
        /// 当前页数
        /// </summary>
        int _pageNum;
        /// <summary>
        /// 每页显示订单数量
        /// </summary>
        int _num = 1000;
        /// <summary>
        /// Total record count reported by the server for the current filter; shown in the status
        /// label and reset to 0 by InitPage.
        /// </summary>
        int _orderCount;

        /// <summary>
        /// Set by the paging links just before calling Search, so it skips the recount and the
        /// reset to page 1; Search clears it again on each run.
        /// </summary>
        bool _isTurnPage;

        /// <summary>
        /// Share details reloaded on every bind; both exports hand this to the export dialog, so it
        /// stays null until a search has bound data.
        /// </summary>
        DZMDShareInfo _shareInfo;
        /// <summary>
        /// The icon is set before InitializeComponent, so the designer code runs after it and may
        /// override it.
        /// </summary>
        public SharePrintDetailView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        public void InitialData(int shareId)
        {
            // The end picker is not set here, so it keeps the value it had when the form was
            // created; the default range is the month up to that moment.
            _shareId = shareId;
            var startTime = DateTime.Now.AddMonths(-1);
            this.comStartTime.Value = startTime;
            Search("", this.comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), this.comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
        }


        private void Search(string waybillCode, string sTime, string eTime)
        {
            // Runs the object-array overload below under the progress-bar runner, passing the
            // three filter values in the order that overload reads them.
            ExcuteUseProgessBar.Excute("查询打印详情", Search, new object[] { waybillCode, sTime, eTime });
        }

        /// <summary>
        /// Returns true whether or not rows were found; a null page result is shown as an empty
        /// grid.
        /// </summary>
        public object Search(params object[] parms)
        {
            string waybillCode = DataConvert.ToString(parms[0]);
            string stime = DataConvert.ToString(parms[1]);
            string etime = DataConvert.ToString(parms[2]);
            IList<SharePrintInfo> countList = null;
            int totalNum = 0;

            if (!_isTurnPage)//为是否翻页操作过
            {
                InitPage(true);
                // Page 1 with size 1 is requested only to fill totalNum through ref; the single
                // row it returns is overwritten by the next query.
                countList = GetResponse.GetSharePrintDetail(_shareId, 1, 1, waybillCode, stime, etime, ref totalNum);
                _orderCount = totalNum;//订单总数
                // Page count is the total divided by the page size, rounded up: 2500 records with
                // 1000 per page give 2 remainder 500, so 3 pages.
                _pageCount = totalNum / _num;
                if (totalNum % _num > 0)
                {
                    _pageCount++;//获取总页数
                }
            }

            // Cleared before the fetch, so the next call from the search button counts again
            // unless a paging link sets the flag once more.
            _isTurnPage = false;
            countList = GetResponse.GetSharePrintDetail(_shareId, _pageNum, _num, waybillCode, stime, etime, ref totalNum);
            if (countList == null) countList = new List<SharePrintInfo>();

            // A page count of 0 or 1 disables every paging control; with 2 or more pages the
            // states set by InitPage or by the link handlers are kept.
            if (_pageCount > 0)
            {
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else { SetPageEnable(false); }


            SetData(countList);

            return true;
        }

        delegate void SetDataGridData(IList<SharePrintInfo> countList);
        /// <summary>
        /// Marshals to the grid's UI thread through Invoke when called from another thread, and
        /// binds directly otherwise.
        /// </summary>
        public void SetData(IList<SharePrintInfo> countList)
        {
            if (dgvDzmdInfo.InvokeRequired)
            {
                SetDataGridData setdata = new SetDataGridData(BindData);
                this.Invoke(setdata, new object[] { countList });
            }
            else
            {
                BindData(countList);
            }
        }

        private void BindData(IList<SharePrintInfo> countList)
        {
            // Loaded again on each bind; the account, phone and courier columns come from this one
            // share record, so every row shows the same values for them.
            var shareInfo = GetResponse.GetShareById(_shareId, 0);
            _shareInfo = shareInfo;

            if (dgvDzmdInfo.Rows.Count > 0)
            {
                dgvDzmdInfo.Rows.Clear();
            }

            lblinfo.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" +
                    _num.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";

            foreach (var item in countList)
            {

                int i = dgvDzmdInfo.Rows.Add();
                DataGridViewRow row = dgvDzmdInfo.Rows[i];

                row.Cells["waybillCode"].Value = item.DzmdExpressBillNo;
                row.Cells["renrafenUserName"].Value = shareInfo.Sszgusername;
                row.Cells["phone"].Value = shareInfo.PhoneNum;
                string kdContent = string.Empty;
                // The courier name lookup is chosen by the share's SysId: 1, 26 and 50 each use
                // their own getter, and any other value leaves the column empty.
                if (shareInfo.SysId == 1)
                {
                    kdContent = LogisticsCompanyGetter.GetLogisticsCompanyName(shareInfo.Kdcode);
                }
                else if (shareInfo.SysId == 26)
                {
                    kdContent = PddLogisticsCompanyGetter.GetLogisticsCompanyName(shareInfo.Kdcode);
                }
                else if (shareInfo.SysId == 50)
                {
                    kdContent = MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyName(shareInfo.Kdcode);
                }
                row.Cells["shipcompany"].Value = kdContent;
                row.Cells["printTime"].Value = item.PrintTimeStr;
                row.Tag = shareInfo;
            }

            
        }

        /// <summary>
        /// The menu is attached only on a right click, and stays attached after that.
        /// </summary>
        private void dgvDzmdInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                dgvDzmdInfo.ContextMenuStrip = contextMenuOrder;
            }
        }

        private void tsCopyWaybillCode_Click(object sender, EventArgs e)
        {
            if (dgvDzmdInfo.CurrentRow != null)
            {
                // Copies the code from the current row, which full-row selection makes the
                // selected record.
                string txt = dgvDzmdInfo.CurrentRow.Cells["waybillCode"].Value.ToString();

                try
                {
                    System.Windows.Forms.Clipboard.SetText(txt);
                }
                catch (Exception)
                {
                    // After a clipboard failure the clipboard is cleared and set once more; an
                    // error on that second try is not caught here.
                    System.Windows.Forms.Clipboard.Clear();
                    System.Windows.Forms.Clipboard.SetText(txt);
                }
            }
        }

        /// <summary>
        /// A new search with _isTurnPage false recounts and restarts at page 1 with the current
        /// code and time range.
        /// </summary>
        private void btnSearchByOrdercode_Click(object sender, EventArgs e)
        {
            Search(this.txtlogisticsno.Text.Trim(), this.comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), this.comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ShareInfoExportOrderView view = new ShareInfoExportOrderView();
            var dic = new Dictionary<string, string>();
            // Exports only the rows on the current page; if a waybill code appears twice, the
            // later row's print time replaces the earlier one.
            foreach (DataGridViewRow row in dgvDzmdInfo.Rows)
            {
                dic[DataConvert.ToString(row.Cells["waybillCode"].Value)] = DataConvert.ToString(row.Cells["printTime"].Value);
            }
            view.exportIdDic = dic;
            view.shareInfo = this._shareInfo;
            view.ShowDialog();
        }

        private void btnAllExport_Click(object sender, EventArgs e)
        {
            ShareInfoExportOrderView view = new ShareInfoExportOrderView();
            // The result is cast with "as", so anything other than a dictionary reaches the dialog
            // as null.
            var dic = ExcuteUseProgessBar.Excute("查询所有打印详情", GetServerAllData, new object[] { txtlogisticsno.Text.Trim(), comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss") }) as Dictionary<string, string>;
            
            view.exportIdDic = dic;
            view.shareInfo = this._shareInfo;
            view.ShowDialog();
        }

        /// <summary>
        /// Gathers every page for the filter into one waybill-to-print-time dictionary without
        /// touching the form's paging state.
        /// </summary>
        private object GetServerAllData(params object[] para)
        {
            var dic = new Dictionary<string, string>();
            string waybillCode = para[0].ToString();
            string stime = para[1].ToString();
            string etime = para[2].ToString();
            int totalNum = 0;

            // These locals hide the fields of the same names, so an export-all does not change the
            // page the grid is showing.
            int _num = 1000;
            int _pageCount = 0;

            // Same count-only request as in Search: page 1 of size 1, read just for totalNum.
            GetResponse.GetSharePrintDetail(_shareId, 1, 1, waybillCode, stime, etime, ref totalNum);
            _pageCount = totalNum / 1000;
            if (totalNum % 1000 > 0)
            {
                _pageCount++;//获取总页数
            }
            if (_pageCount > 0)
            {
                for (int i = 1; i <= _pageCount; i++)
                {
                    var list = GetResponse.GetSharePrintDetail(_shareId, i, _num, waybillCode, stime, etime, ref totalNum);
                    foreach (var item in list)
                    {
                        // When a waybill code repeats across rows or pages, the latest print time
                        // wins: entries at 10:00 and then 09:00 keep 10:00.
                        if (!dic.ContainsKey(item.DzmdExpressBillNo))
                        {
                            dic.Add(item.DzmdExpressBillNo, item.PrintTimeStr);
                        }
                        else
                        {
                            DateTime dt = DataConvert.ToDateTime(dic[item.DzmdExpressBillNo]);
                            if (DataConvert.ToDateTime(item.PrintTimeStr) > dt)
                            {
                                dic[item.DzmdExpressBillNo] = item.PrintTimeStr;
                            }
                        }
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Resets the paging state to page 1; the previous link is disabled whatever the argument,
        /// since there is no earlier page.
        /// </summary>
        public void InitPage(bool endable)
        {
            txtTurnPage.Text = "";
            _orderCount = 0;
            _pageCount = 0;
            _pageNum = 1;
            lkNextPage.Enabled = endable;
            lkLastPage.Enabled = false;
            lkTurn.Enabled = endable;
            txtTurnPage.Enabled = endable;
        }

        public void SetPageEnable(bool enable)
        {
            lkNextPage.Enabled = enable;
            lkLastPage.Enabled = enable;
            lkTurn.Enabled = enable;
            txtTurnPage.Enabled = enable;
        }

        private void lkLastPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Steps back only when a page exists before the current one; _isTurnPage makes Search
            // fetch the decremented page instead of restarting.
            if (_pageCount > 0 && _pageNum > 1)
            {
                lkNextPage.Enabled = true;
                _pageNum--;
                _isTurnPage = true;
                Search(this.txtlogisticsno.Text.Trim(), this.comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), this.comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                // Refreshes the status text after Search with the updated page number.
                lblinfo.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" +
                    _num.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                if (_pageNum <= 1)
                {
                    lkLastPage.Enabled = false;
                }
            }
        }

        private void lkNextPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Steps forward only while pages remain, then disables the link on reaching the last
            // page.
            if (_pageCount > 0 && _pageNum < _pageCount)
            {
                lkLastPage.Enabled = true;
                _pageNum++;
                _isTurnPage = true;
                Search(this.txtlogisticsno.Text.Trim(), this.comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), this.comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                lblinfo.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" +
                    _num.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                if (_pageNum >= _pageCount)
                {
                    lkNextPage.Enabled = false;
                }
            }
        }

        private void txtTurnPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 如果不是数字键 则不允许输入
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void lkTurn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string txt = txtTurnPage.Text.Trim();
            // Accepts an optional sign followed by digits; any other text ends the jump with
            // nothing changed.
            if (string.IsNullOrEmpty(txt) || !Regex.IsMatch(txt, @"^[+-]?\d*$"))
            {
                return;
            }
            if (DataConvert.ToInt(txt) == _pageNum)
            {
                return;
            }
            // Out-of-range input is clamped: 0 or a negative number goes to page 1, and with 3
            // pages an input of 7 goes to page 3.
            if (DataConvert.ToInt(txt) <= 1)
            {
                _pageNum = 1;
                lkLastPage.Enabled = false;
                lkNextPage.Enabled = true;
            }
            else if (DataConvert.ToInt(txt) >= _pageCount)
            {
                _pageNum = _pageCount;
                lkNextPage.Enabled = false;
                lkLastPage.Enabled = true;
            }
            else
            {
                _pageNum = DataConvert.ToInt(txt);
                lkNextPage.Enabled = true;
                lkLastPage.Enabled = true;
            }

            _isTurnPage = true;
            Search(this.txtlogisticsno.Text.Trim(), this.comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), this.comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            lblinfo.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" +
                _num.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
            // The box is cleared after each jump, so the same number can be entered again.
            this.txtTurnPage.Text = "";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
