/*
 * Shows the recovered waybill records of one share in a grid, filtered by waybill number and a
 * time range, 5000 rows per page. InitialData stores the share id, sets the start time one month
 * back and runs the first Search. On a fresh search, Search resets paging, asks GetRecoverDetail
 * for the total count, works out the page count, then fetches the current page and hands it to
 * BindData. The paging links set _pageNum and _isTurnPage before calling Search, so the count step
 * is skipped and the page count kept. Export passes the grid's waybill codes and times to a
 * separate dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using LogisticsCompanyGetter = Jalrero.OrderCommon.DzmdInfo.Common.Enum.LogisticsCompanyGetter;
using PddLogisticsCompanyGetter = Jalrero.OrderCommon.DzmdInfo.Common.Enum.PddLogisticsCompanyGetter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using DataConvert=Renrafen.CommonUtil.DataConvert;
using System.Text.RegularExpressions;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public partial class RecoverDetailView : XtraForm
    {
        #region 成员
        /// <summary>
        /// Set only by InitialData and sent with every GetRecoverDetail and GetShareById call.
        /// </summary>
        private int _shareId;
        //分页
        private int _pageCount;                                
        /// <summary>
        /// One-based page index sent to GetRecoverDetail; InitPage resets it to 1.
        /// </summary>
        private int _pageNum;                                  
        /// <summary>
        /// True tells Search to skip the reset and count query; Search sets it back to false each
        /// time it runs.
        /// </summary>
        private bool _isTurnPage;
        private int _orderCount;
        /// <summary>
        /// Set by BindData and handed to the export dialog; it is null until the first BindData.
        /// </summary>
        private DZMDShareInfo _shareInfo;
        #endregion
        #region 构造函数

        public RecoverDetailView()
        {
            Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        /// <summary>
        /// Must be called after construction, since _shareId stays 0 until then; the end picker
        /// keeps its own default value.
        /// </summary>
        public void InitialData(int shareId)
        {
            _shareId = shareId;
            // For example, opened at 2024-05-15 10:00:00 the range starts at 2024-04-15 10:00:00.
            var time=DateTime.Now.AddMonths(-1);
            comStartTime.Value = time;
            Search("", comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        #endregion

        public void BindData(IList<RevocerInfo> countList)
        {
            // Fetched once per bind and used for every row, so all rows show the same account,
            // phone and carrier.
            var share=GetResponse.GetShareById(_shareId,0);
            _shareInfo = share;
            dgvDzmdInfo.Rows.Clear();
            foreach (var mdCount in countList)
            {
                var rowIndex = dgvDzmdInfo.Rows.Add();
                var row = dgvDzmdInfo.Rows[rowIndex];
                row.Cells["waybillCode"].Value = mdCount.DzmdExpressBillNo;
                row.Cells["renrafenUserName"].Value = share.Sszgusername;
                row.Cells["phone"].Value = share.PhoneNum;
                var logisticsCompName=string.Empty;
                // SysId picks which getter turns Kdcode into a carrier name; any other value
                // leaves the column empty.
                if (share.SysId == 1)
                {
                    logisticsCompName = LogisticsCompanyGetter.GetLogisticsCompanyName(share.Kdcode);
                }else if (share.SysId==26)
                {
                    logisticsCompName = PddLogisticsCompanyGetter.GetLogisticsCompanyName(share.Kdcode);
                }
                else if (share.SysId == 50)
                {
                    logisticsCompName = MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyName(share.Kdcode);
                }
                row.Cells["shipcompany"].Value = logisticsCompName;
                row.Cells["recoverTime"].Value = mdCount.RecoverTimeStr;
                // Keeps the whole record on the row for later use.
                row.Tag = mdCount;
            }
        }

        public void Search(string waybillCode,string sTime,string eTime)
        {
            IList<RevocerInfo> countList = null;
            var orderCount = 0;
            // Fresh search: page size 1 on page 1 is used only to get the total count through the
            // ref argument.
            if (!_isTurnPage)
            {
                InitPage(true);
                countList = GetResponse.GetRecoverDetail(_shareId, 1, 1, waybillCode, sTime,
                    eTime, ref orderCount);
                _orderCount = orderCount;
                // Rounds up, e.g. 12001 records give 2 full pages plus a remainder of 2001, so 3
                // pages.
                _pageCount = orderCount / 5000;
                if (orderCount % 5000 > 0)
                {
                    _pageCount += 1;
                }
            }
            _isTurnPage = false;
            countList = GetResponse.GetRecoverDetail(_shareId, _pageNum, 5000, waybillCode,sTime, eTime, ref orderCount);
            // A null result becomes an empty list, so BindData still clears the grid.
            if (countList == null)
            {
                countList=new List<RevocerInfo>();
            }
            // With zero or one page all paging controls are disabled; with more, they keep the
            // states set by InitPage or the link handlers.
            if (_pageCount > 0)
            {
                if (_pageCount< 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                SetPageEnable(false);
            }
            BindData(countList);
        }

        #region 输入框控制
        //右键操作
        private void dgvDzmdInfo_MouseDown(object sender, MouseEventArgs e)
        {
            // The menu is attached on the first right-click and stays attached for later clicks.
            if (e.Button == MouseButtons.Right)
            {
                dgvDzmdInfo.ContextMenuStrip = contextMenuOrder;
            }
        }
        #endregion
        private void tsCopyWaybillCode_Click(object sender, EventArgs e)
        {
            if (dgvDzmdInfo.CurrentRow != null)
            {
                string tidStr = dgvDzmdInfo.CurrentRow.Cells["waybillCode"].Value.ToString();
                // If the first SetText throws, the clipboard is cleared and set once more; a
                // second failure is not caught.
                try
                {
                    Clipboard.SetText(tidStr);
                }
                catch (Exception)
                {
                    Clipboard.Clear();
                    Clipboard.SetText(tidStr);
                }
            }
        }

        /// <summary>
        /// _isTurnPage is false here, so this always restarts at page 1 with a new count.
        /// </summary>
        private void btnSearchByOrdercode_Click(object sender, EventArgs e)
        {
            Search(txtlogisticsno.Text.Trim(), comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss")); 
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            var exportForm = new ShareInfoExportOrderView();
            var dic = new Dictionary<string, string>();
            // Keyed by waybill code, so a repeated code keeps the time of its last row.
            foreach (DataGridViewRow row in dgvDzmdInfo.Rows)
            {
                dic[DataConvert.ToString(row.Cells["waybillCode"].Value)] =
                    DataConvert.ToString(row.Cells["recoverTime"].Value);
            }
            exportForm.exportIdDic = dic;
            exportForm.shareInfo = _shareInfo;
            exportForm.ShowDialog();
        }

        //初始化分页
        public void InitPage( bool endable)
        {
            // Previous is always disabled because the reset lands on page 1.
            txtTurnPage.Text = "";
            _orderCount = 0;
            _pageCount = 0;
            _pageNum =1;
            lkNextPage.Enabled = endable;
            lkLastPage.Enabled = false;
            lkTurn.Enabled = endable;
            txtTurnPage.Enabled = endable;
        }

        //设置分页的可用性
        public void SetPageEnable(bool enable)
        {
            // Turns all four paging controls on or off together.
            lkNextPage.Enabled = enable;
            lkLastPage.Enabled = enable;
            lkTurn.Enabled = enable;
            txtTurnPage.Enabled = enable;
        }

        private void lkLastPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_pageCount > 0)
            {
                // Moves back one page, e.g. from 3 to 2; Next is enabled because a later page now
                // exists.
                if (_pageNum > 1)
                {
                    lkNextPage.Enabled = true;
                    _pageNum = _pageNum - 1;
                    // Keeps Search from resetting _pageNum and _pageCount.
                    _isTurnPage = true;
                    Search(txtlogisticsno.Text.Trim(), comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Checked after the search so Previous is disabled once page 1 is reached.
                    if (_pageNum <= 1)
                    {
                        lkLastPage.Enabled = false;
                    }
                }
            }
        }

        private void lkNextPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_pageCount > 0)
            {
                if (_pageNum < _pageCount)
                {
                    lkLastPage.Enabled = true;
                    _pageNum = _pageNum + 1;
                    _isTurnPage = true;
                    Search(txtlogisticsno.Text.Trim(), comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (_pageNum >= _pageCount)
                    {
                        lkNextPage.Enabled = false;
                    }
                }
            }
        }

        private void txtTurnPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only digits and backspace (char 8).
            if ((!Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }

        private void lkTurn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var pageIndexStr = txtTurnPage.Text.Trim();
            // The regex also accepts a leading sign, since pasted text skips the KeyPress filter.
            if (!string.IsNullOrEmpty(pageIndexStr) && Regex.IsMatch(pageIndexStr, @"^[+-]?\d*$"))
            {
                // Asking for the page already shown does nothing.
                if (DataConvert.ToInt(pageIndexStr) != _pageNum)
                {
                    // Out-of-range input is clamped: 0 or -4 go to page 1, and 9 with 3 pages goes
                    // to page 3.
                    if (DataConvert.ToInt(pageIndexStr) <= 1)
                    {
                        _pageNum = 1;
                        lkLastPage.Enabled = false;
                        lkNextPage.Enabled = true;
                    }
                    else if (DataConvert.ToInt(pageIndexStr) >= _pageCount)
                    {
                        _pageNum = _pageCount;
                        lkNextPage.Enabled = false;
                        lkLastPage.Enabled = true;
                    }
                    else
                    {
                        _pageNum = DataConvert.ToInt(pageIndexStr);
                        lkNextPage.Enabled = true;
                        lkLastPage.Enabled = true;
                    }
                    _isTurnPage = true;
                    Search(txtlogisticsno.Text.Trim(), comStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    comEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Cleared after the jump so the box never shows a stale number.
                    txtTurnPage.Text = "";
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes the form; components are released in Dispose.
            Close();
        }

       
    }
}
