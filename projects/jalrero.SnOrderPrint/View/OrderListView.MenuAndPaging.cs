/*
 * Adds toolbar handlers, paging and receiver-detail display to the order list control. Most
 * handlers read the selected rows of dgvOrderList, pass order ids or codes to OrderListPresenter,
 * then write results back into grid cells or message boxes. Paging state lives in _pageNum,
 * _pageSize, _pageCount and _orderCount. InitPage resets it; the previous, next and jump handlers
 * move _pageNum within 1.._pageCount, set _isTurnPage, call SearchData and then rewrite
 * lblPageMessage. IMContext maps a shop's platform id to an icon and a chat link, and the
 * after-sale helpers drop after-sale orders from a selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using jalrero.Common;
using DevExpress.XtraEditors;
using jalrero.DbEntity;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Alert;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DataStru;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Splash;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 订单列表的IM
        /// </summary>
        public class IMContext
        {
            /// <summary>
            /// im holds the account that is substituted into the chat link. sysId stays 0 when the
            /// shop is not found, which sends every switch below to its default branch.
            /// </summary>
            string im;
            int sysId = 0;
            public IMContext(Int32 shopid, string imAccount)
            {
                this.im = imAccount;
                // Looks up the shop only to learn its platform id; a null result leaves sysId at
                // 0.
                Sys_shop temp = ToolServer.ShopData.GetShopById(shopid);
                if (temp != null)
                {
                    this.sysId = temp.Sysid;
                }
            }

            /// <summary>
            /// 获取图片信息
            /// </summary>
            /// <returns></returns>
            public Bitmap GetBitmap()
            {
                // Platforms without an icon, and any unknown sysId, get a 1×1 bitmap, so callers
                // always receive an image object rather than null.
                switch (this.sysId)
                {
                    case (Int32)EnumPlatform.PlatformTaoBao:
                        return Properties.Resources.ww;
                    case (Int32)EnumPlatform.PlatformQQWang:
                        return Properties.Resources.qq;
                    case (Int32)EnumPlatform.PlatformWeiMaiWang:
                        return new Bitmap(1, 1);
                    case (Int32)EnumPlatform.PlatformShangdianwang://上海微脉和淘宝一样，所有图片都用淘宝的
                        return Properties.Resources.ww;
                    default:
                        return new Bitmap(1, 1);
                }
            }

            /// <summary>
            /// 启动IM工具
            /// </summary>
            public void StartIM()
            {
                try
                {
                    string url = null;
                    // Only three platform ids produce a link template, and two of them share the
                    // same template. Any other sysId leaves url null, and the method returns
                    // without opening anything or showing a message.
                    switch (this.sysId)
                    {
                        case (Int32)EnumPlatform.PlatformTaoBao:
                            url = @"http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                        case (Int32)EnumPlatform.PlatformQQWang:
                            url = @"tencent://Message/?Uin={u}&websiteName=q-zone.qq.com&Menu=yes";
                            break;
                        case (Int32)EnumPlatform.PlatformShangdianwang:
                            url = @"http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";//上海微脉和淘宝一样，所有图片都用淘宝的
                            break;
                    }
                    if (url == null) return;
                    // {u} is the only placeholder, and the account is inserted as it stands.
                    url = url.Replace("{u}", this.im);
                    OpenUrlUseDefaultBrowser(url);
                }
                catch (Exception)
                {
                    // Any exception from building or opening the link ends here. The message names
                    // the chat program for two platform ids and falls back to a generic text
                    // otherwise.
                    string str = "启动IM工具失败，请确认您已经安装了相关IM程序。";
                    if (sysId == (Int32)EnumPlatform.PlatformTaoBao)
                    {
                        str = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
                    }
                    else if (sysId == (Int32)EnumPlatform.PlatformQQWang)
                    {
                        str = "启动QQ失败，请确认您已经安装了QQ程序。";
                    }
                    MessageBox.Show(str, "甩手掌柜提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Every selected row is checked before any order id is sent to CreateBSOrder. A row fails
        /// if the logisticsCompany column exists and its text lacks the required carrier name, or
        /// if its waybill number is empty. Each failing row overwrites result, so only the last
        /// failure's message is shown, and nothing is created if any row fails.
        /// </summary>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            string result = String.Empty;
            IList<int> ilist = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                if (dgvOrderList.Columns.Contains("logisticsCompany")
                    && !(DataConvert.ToString(row.Cells["logisticsCompany"].Value).Contains("汇通")))
                {
                    result = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                if (string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                {
                    result = "当前订单没有运单号，无法创建百世供应链订单！";
                }
                // Ids are collected for every row, including failing ones, but the list is only
                // used when result stays empty.
                ilist.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
            }
            if (!string.IsNullOrEmpty(result))
            {
                XtraMessageBox.Show(result, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // The presenter reports success with an empty string; any other text is shown as the
            // error.
            string message = this.OrderListPresenter.CreateBSOrder(ilist);
            if (String.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show("创建百世供应链订单成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            //是否包含作废的订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<Bill_order> afterSaleOrders = new List<Bill_order>();
            IList<Bill_order> ilist = GetSelectedOrderWithSort(true,false,false, ref afterSaleOrders);

            if (ilist != null)
            {
                IList<Bill_order> tempOrders = new List<Bill_order>();
                // tempOrders holds the selected orders whose bill of loading is not yet printed. A
                // count different from ilist means some were printed before, and the user must
                // confirm reprinting.
                tempOrders = BillOfLoadingNotPrented(ilist);
                if (ilist.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (ilist.Count != tempOrders.Count)
                {
                    if (DialogResult.No == XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                        return;
                }
                // After printing, the orders are reloaded by order code so the grid can show the
                // stored print flag rather than a guessed one.
                OrderListPresenter.BillOfLoading(ilist);
                IList<string> ordercodes = new List<string>();
                foreach (Bill_order order in ilist)
                {
                    ordercodes.Add(order.Ordercode);
                }
                IList<Bill_order> orders = OrderListPresenter.GetOrderListByOrderCodes(ordercodes);
                // Compares every grid row with every reloaded order by id; for example, 200 rows
                // and 10 orders give 2000 comparisons. The cell is written only when
                // isBillOfLoadingPrinted is listed in _allColumns, and the flag value 0 maps to
                // the not-printed text.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order o in orders)
                    {
                        int orderId= DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                        if (orderId == o.Id && _allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = o.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                    }
                }
            }
        }

        private void tsShipSorting_Click(object sender, EventArgs e)
        {
            this.OrderListPresenter.ShowShipSorting((int)EnumFeeType.FeeShip);
        }

        private void tsTMSInfoSet_Click(object sender, EventArgs e)
        {
            this.OrderListPresenter.ShowTMSSetView();
        }

        /// <summary>
        /// 设置京东密钥
        /// </summary>
        private void tsSetJDCode_Click(object sender, EventArgs e)
        {
            this.OrderListPresenter.ShowJDCodeView();
        }

        private void tsPrintBottomSheet_Click(object sender, EventArgs e)
        {
            // Acts only on the current row, not on the whole selection.
            if (dgvOrderList.CurrentRow == null)
                return;
            // The BottomSheetValue user setting is "true" only while ShowPrintBottomSheetView runs
            // and is set back to "false" right after it.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "true");

            int id = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderId"].Value.ToString());
            Bill_order order = this.OrderListPresenter.GetOrder(id);
            this.OrderListPresenter.ShowPrintBottomSheetView(order);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
        }

        private void tsKdnServiceSet_Click(object sender, EventArgs e)
        {
            this.OrderListPresenter.ShowKdnServiceView();
        }

        /// <summary>
        /// 从选中的订单中获取售后订单
        /// </summary>
        /// <param name="selectedOrders"></param>
        /// <param name="selectedOrdersNotPrented"></param>
        private void GetAfterSaleOrders(ref IList<Bill_order> selectedOrders,ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // CheckState receives the selected order codes grouped by shop and returns the codes
            // of the after-sale orders among them.
            IList<string> strs = this.OrderListPresenter.CheckState(this.GetSelectData());
            IList<Bill_order> tempBillOrders = new List<Bill_order>();
            IList<Bill_order> tempNotPrentedBillOrders = new List<Bill_order>();
            // Both lists are rebuilt without those codes. The caller's references are replaced
            // only when at least one code came back. For example, with 5 selected orders and 2
            // codes returned, the message says 2 and selectedOrders becomes the other 3.
            if (selectedOrders != null && selectedOrders.Count > 0)
            {
                for (int i = 0; i < selectedOrders.Count; i++)
                {
                    Bill_order order = selectedOrders[i];
                    if (!strs.Contains(order.Ordercode))
                        tempBillOrders.Add(order);
                }
            }
            if (selectedOrdersNotPrented != null && selectedOrdersNotPrented.Count > 0)
            {
                for (int i = 0; i < selectedOrdersNotPrented.Count; i++)
                {
                    Bill_order order = selectedOrdersNotPrented[i];
                    if (!strs.Contains(order.Ordercode))
                        tempNotPrentedBillOrders.Add(order);
                }
            }
            if ((strs != null) && (strs.Count > 0))
            {
                String strmsg = "";
                strmsg = "选择的订单中包含有" + strs.Count + "条售后订单，将会被自动过滤。";
                XtraMessageBox.Show(strmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                selectedOrders = tempBillOrders;
                selectedOrdersNotPrented = tempNotPrentedBillOrders;
            }
        }
        /// <summary>
        /// 取件单批量打印--获取选中的数据
        /// </summary>
        /// <returns>Dictionary<int, IList<string>></returns>
        private Dictionary<int, IList<string>> GetSelectData()
        {
            // Keys are shop ids from colOrderShopId and values are the order codes of the selected
            // rows, in grid order. For example, rows (3, A), (5, B), (3, C) give {3: [A, C], 5:
            // [B]}. The cast needs that cell to hold a boxed int.
            Dictionary<int, IList<string>> Ditem = new Dictionary<int, IList<string>>();
            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
            {
                if (this.dgvOrderList.Rows[i].Selected)
                {
                    int shopId = (int)this.dgvOrderList.Rows[i].Cells["colOrderShopId"].Value;
                    string strOrderSN = this.dgvOrderList.Rows[i].Cells["orderCode"].Value.ToString();
                    if (!Ditem.ContainsKey(shopId))
                    {
                        Ditem.Add(shopId, new List<string>());
                    }
                    Ditem[shopId].Add(strOrderSN);
                }
            }
            return Ditem;
        }

        /// <summary>
        /// 从选中的订单中获取售后订单
        /// </summary>
        /// <returns></returns>
        private object GetAfterSaleOrders(params object[] obj)
        {
            Dictionary<int, IList<Bill_order>> afterOrder = new Dictionary<int, IList<Bill_order>>();
            // obj[0] must be a dictionary. Only its first entry is read: its key is a counter and
            // its value is the order list.
            Dictionary<int, IList<Bill_order>> selectedOrder = obj[0] as Dictionary<int, IList<Bill_order>>;
            int reqiumentId=0;
            IList<Bill_order> selectedOrderlist = new List<Bill_order>();
            foreach (KeyValuePair<int, IList<Bill_order>> list in selectedOrder)
            {
                reqiumentId = list.Key;
                selectedOrderlist = list.Value;             
                break;
            }
            if (selectedOrderlist.Count > 0)
            {
                IList<Bill_order> orderlist = this.OrderListPresenter.GetAfterSaleOrders(selectedOrderlist);
                // Each after-sale order that is found in the list is removed, and the counter goes
                // up by one. For example, key 0 with 4 orders, one of them after-sale, returns {1:
                // 3 orders}. Contains and Remove depend on how Bill_order compares for equality.
                foreach (Bill_order order in orderlist)
                {
                    if (selectedOrderlist.Contains(order))
                    {
                        reqiumentId++;
                        selectedOrderlist.Remove(order);
                    }
                }
                // The message depends on how many orders the presenter returned, not on how many
                // were removed.
                if (orderlist.Count > 0)
                {
                    XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }                
            }
            // With an empty input list, the key and the list come back unchanged.
            afterOrder.Add(reqiumentId, selectedOrderlist);
            return afterOrder;
        }

        /// <summary>
        /// 订单数据迁移到历史数据库
        /// </summary>
        private void 订单数据迁移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowBackUpHistorySearchView();
        }

        #region "批量打印退货单"
        private void tsPrintRefundOrder_Click(object sender, EventArgs e)
        {
            // The refund flag is set before BatchPrintLogistics is called, so it is already in
            // place when that batch print runs.
            this._isPringRefund = true;
            this.BatchPrintLogistics();
        }
        #endregion

        #region "运单分享"

        private void tsWaybillShare_Click(object sender, EventArgs e)
        {
            // A return value of 0 opens the list of waybills this user shared; any other value
            // opens the view of waybills shared with this user.
            int ret = this.OrderListPresenter.ShowShareView();
            if (ret == 0)
            {   //我分享的运单统计
                OrderListPresenter.ShowShareListView();
            }
            else
            {
                OrderListPresenter.ShowBeSharedView();
            }
        }
        #endregion

        #region "分页处理"
        /// <summary>
        /// 向前翻页
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Pages are 1-based. The guard stops _pageNum from going below 1 and does nothing
            // while _pageCount is still 0, before any search has run.
            if (this._pageCount > 0 && this._pageNum > 1)
            {
                btnNext.Enabled = true;
                this._pageNum--;
                // _isTurnPage is set before SearchData is called, so it is in place when that
                // search runs.
                this._isTurnPage = true;
                this.SearchData();
                lblPageMessage.Text = ("共") + _pageCount.ToString() + ("页,当前第") + _pageNum.ToString() + ("页,每页显示") + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单"; ;
                // Prev is disabled once page 1 is reached. Next was re-enabled above because a
                // later page now exists.
                if (this._pageNum <= 1)
                {
                    btnPrev.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 向后翻页
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this._pageCount > 0 && this._pageNum < this._pageCount)
            {
                // Mirrors btnPrev_Click: Prev is re-enabled, and Next is disabled once the last
                // page is reached.
                btnPrev.Enabled = true;
                this._pageNum++;
                this._isTurnPage = true;
                this.SearchData();

                lblPageMessage.Text = ("共") + _pageCount.ToString() + ("页,当前第") + _pageNum.ToString() + ("页,每页显示") + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                if (this._pageNum >= this._pageCount)
                {
                    btnNext.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 跳转到特定页面
        /// </summary>
        private void btnturn_Click(object sender, EventArgs e)
        {
            string pageStr = txtPage.Text.Trim();
            // The pattern accepts an optional sign followed by digits. KeyPress blocks typed
            // non-digits, but pasted text does not raise KeyPress and still reaches this check.
            if (String.IsNullOrEmpty(pageStr) || !System.Text.RegularExpressions.Regex.IsMatch(pageStr, @"^[+-]?\d*$"))
            {
                return;
            }
            // Jumping to the page already shown does nothing, so no search is repeated.
            if (DataConvert.ToInt(pageStr) == this._pageNum)
            {
                return;
            }
            // Out-of-range values are clamped. With _pageCount 5, an input of 0 goes to page 1 and
            // an input of 9 goes to page 5, and the buttons are set for that end.
            if (DataConvert.ToInt(pageStr) <= 1)
            {
                this._pageNum = 1;
                btnPrev.Enabled = false;
                btnNext.Enabled = true;
            }
            else if (DataConvert.ToInt(pageStr) >= this._pageCount)
            {
                this._pageNum = this._pageCount;
                btnNext.Enabled = false;
                btnPrev.Enabled = true;
            }
            else
            {
                this._pageNum = DataConvert.ToInt(pageStr);
                btnNext.Enabled = true;
                btnPrev.Enabled = true;
            }
            this._isTurnPage = true;
            this.SearchData();
            lblPageMessage.Text = ("共") + _pageCount.ToString() + ("页,当前第") + _pageNum.ToString() + ("页,每页显示") + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
            // The box is cleared after each jump, so the next jump needs a new entry.
            txtPage.Text = "";
        }

        /// <summary>
        /// 重新设置订单获取条数
        /// </summary>
        private void btnResetPageSize_Click(object sender, EventArgs e)
        {
            // Searches again only when the page-size dialog closes with OK.
            if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK)
            {
                this.SearchData();
            }
        }

        /// <summary>
        /// 检查输入是否为数值
        /// </summary>
        private void txtPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            //输入值不为数字或者不为回退
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                //不进行处理
                e.Handled = true;
            }
        }
        #endregion
        #region "OrderList 初始化设置"
        /// <summary>
        /// 初始化Page
        /// </summary>
        public void InitPage(bool endable)
        {
            // Page size comes from a user setting. A value that converts to 0 counts as unset:
            // 2000 is stored back and used.
            this._pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SuningPage", "SuningPageCount", ""));
            if (this._pageSize == 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SuningPage", "SuningPageCount", "2000");
                this._pageSize = 2000;
            }
            txtPage.Text = "";
            // The label shows zero pages and zero orders until a search fills in the real counts.
            lblPageMessage.Text = ("共") + "0页,当前第" + "0页,每页显示" + _pageSize.ToString() + "条订单,总共" + "0条订单";
            this._orderCount = 0;
            this._pageCount = 0;
            this._pageNum = 1;
            // endable controls Next, the jump button and the page box. Prev always starts disabled
            // because _pageNum starts at 1.
            btnNext.Enabled = endable;
            btnPrev.Enabled = false;
            btnturn.Enabled = endable;
            txtPage.Enabled = endable;
        }

        /// <summary>
        /// 设置翻页可用
        /// </summary>
        public void SetPageEnable(bool enable)
        {
            // Unlike InitPage, this also enables Prev, even when the current page is 1.
            btnNext.Enabled = enable;
            btnPrev.Enabled = enable;
            btnturn.Enabled = enable;
            txtPage.Enabled = enable;
        }
        #endregion
        #region "拼图相关"

        #region Gridview控件检查事件(用于解决gridview显示图片时替换表名的情况)

        /// <summary>
        /// gridview显示图片数据异常方法,通过此方法解决gridview显示图片时替换表名的情况
        /// </summary>
        /// <param name="sender">事件处理对象</param>
        /// <param name="e">事件参数</param>
        private void dgvOrderProduct_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Negative indices mean a header cell, so only data cells are replaced.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            // The failing cell in dgvOrderList, at the event's row and column, gets a stock image
            // as its value. If no image is returned, the cell is left as it was.
            Image img = ToolServer.GetSysImg((int)EnumProduceType.TaoBaoPhoto, false);
            if (img != null)
            {
                this.dgvOrderList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = img;
            }
        }

        #endregion

        #region 显示订单中隐藏的数据

        /// <summary>
        /// 显示收件人收件信息
        /// </summary>
        private void btnShowAdress_Click(object sender, EventArgs e)
        {
            // Each show button carries its order in Tag. Without one, the click does nothing.
            if ((btnShowAdress.Tag != null)&&(btnShowAdress.Tag is Bill_order))
            {
                Bill_order order = btnShowAdress.Tag as Bill_order;
                GetOrderDecryptData(order);
            }
        }

        private void GetOrderDecryptData(Bill_order order)
        {
            // Fills all four receiver fields at once, whichever show button was pressed. Each text
            // box's Tag gets the same value as its Text.
            txtReceiver.Text = order.Receivername;
            txtCellPhone.Text = order.Receivermobile;
            txtPhone.Text = order.Receiverphone;
            txtStreetAddress.Text = order.Receiverstreetaddress;

            txtReceiver.Tag = order.Receivername;
            txtCellPhone.Tag = order.Receivermobile;
            txtPhone.Tag = order.Receiverphone;
            txtStreetAddress.Tag = order.Receiverstreetaddress;
        }

        /// <summary>
        /// 显示收件人姓名
        /// </summary>
        private void btnShowName_Click(object sender, EventArgs e)
        {
            // Works like the address button: the name button also fills all four receiver fields,
            // not only the name.
            if ((btnShowName.Tag != null)&&(btnShowName.Tag is Bill_order))
            {
                Bill_order order = btnShowName.Tag as Bill_order;
                GetOrderDecryptData(order);
            }
        }

        /// <summary>
        /// 显示收件人手机信息
        /// </summary>
        private void btnShowMobile_Click(object sender, EventArgs e)
        {
            // The mobile button fills every receiver field too, through the same helper.
            if ((btnShowMobile.Tag != null)&&(btnShowMobile.Tag is Bill_order))
            {
                Bill_order order = btnShowMobile.Tag as Bill_order;
                GetOrderDecryptData(order);
            }
        }

        /// <summary>
        /// 显示收件人电话信息
        /// </summary>
        private void btnShowPhone_Click(object sender, EventArgs e)
        {
            // The phone button likewise fills all four fields from the order held in its Tag.
            if ((btnShowPhone.Tag != null)&&(btnShowPhone.Tag is Bill_order))
            {

                Bill_order order = btnShowPhone.Tag as Bill_order;
                GetOrderDecryptData(order);
            }
        }
        #endregion
        #endregion
    }
}
