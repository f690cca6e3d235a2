/*
 * Toolbar and menu handlers for the order list that print bills of loading, cancel, re-fetch or
 * recycle waybill numbers, export selected orders grouped by platform, and run a search when Enter
 * is pressed in filter boxes. Most handlers follow the same path: check the grid selection, get
 * the chosen orders from GetSelectedOrderWithSort, reject the batch with a message if any order
 * fails a check, ask for confirmation, then pass the list to OrderListPresenter. Waybill handlers
 * call the presenter method that matches the CaiNiaoPrintType user setting. A nested IMContext
 * class picks an icon and a chat link for a shop from the shop's platform id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using SzMessageBox = System.Windows.Forms.MessageBox;

namespace jalrero.OrderSaleQuery.View
{
    /// <summary>
    /// OrderList
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {
        #region 方法

        /// <summary>
        /// Prints bills of loading without the printed-before prompt or grid refresh used by
        /// tsPrintBillOfLoading_Click. Voided orders and mixed platforms are checked first, because
        /// both checks read the grid selection directly.
        /// </summary>
        private void billToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            // A null result ends the handler with no message. An empty list asks the user to
            // select orders.
            var selectList = GetSelectedOrderWithSort(true, false, false, ref unPrintedList);
            if (selectList != null)
            {
                if (selectList.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                OrderListPresenter.BillOfLoading(selectList);
            }

        }

        private void tsdPrintLogistics_ButtonClick(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        /// <summary>
        /// Returns the orders whose IsBillOfLoadingPrinted flag is 0, in their original order. For
        /// example, flags 0, 1, 0 give a list of two.
        /// </summary>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            IList<Bill_order> printedList = new List<Bill_order>();
            for (int i = 0; i < selectList.Count; i++)
            {
                if (selectList[i].IsBillOfLoadingPrinted == 0)
                {
                    printedList.Add(selectList[i]);
                }
            }
            return printedList;
        }
        /// <summary>
        /// 打印提货单
        /// </summary>       
        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Same voided-order and single-platform checks as billToolStripMenuItem_Click,
            // followed by a warning on reprints and a refresh of the printed-status column.
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            var selectList = GetSelectedOrderWithSort(true, false, false, ref unPrintedList);
            if (selectList != null)
            {
                IList<Bill_order> billOfLoadingNotPrentedList = new List<Bill_order>();
                billOfLoadingNotPrentedList = BillOfLoadingNotPrented(selectList);
                if (selectList.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    // A count mismatch means at least one order was already printed. For example,
                    // 3 selected with 1 printed gives 2 unprinted, so the user must confirm before
                    // all 3 are printed again.
                    if (selectList.Count != billOfLoadingNotPrentedList.Count)
                    {
                        if (DialogResult.No ==
                            XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                        {
                            return;
                        }
                    }
                    OrderListPresenter.BillOfLoading(selectList);
                    // The selected objects still hold their old flags, so the orders are reloaded
                    // by code to read the status the presenter just saved.
                    IList<string> OrderCodesList = new List<string>();
                    foreach (Bill_order item in selectList)
                    {
                        OrderCodesList.Add(item.Ordercode);
                    }
                    var NewSelectList = OrderListPresenter.GetOrderListByOrderCodes(OrderCodesList);
                    // Each grid row is compared with every reloaded order by id. The cell is
                    // written only when the status column is among _allColumns, because the cell
                    // may not exist otherwise.
                    for (int index = 0; index < dgvOrderList.Rows.Count; index++)
                    {
                        foreach (var item in NewSelectList)
                        {
                            var orderId = DataConvert.ToInt(dgvOrderList.Rows[index].Cells["colOrderId"].Value);
                            if ((orderId == item.Id) && _allColumns.Contains("isBillOfLoadingPrinted"))
                            {
                                // A flag of 0 shows the unprinted text. Any other value shows the
                                // printed text.
                                dgvOrderList.Rows[index].Cells["isBillOfLoadingPrinted"].Value = item.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取消电子面单单号
        /// </summary>
        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            bool allHaveLogisticsNo = true;
            bool cancelPrintFalg = false;
            bool selectedKDN = false;
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            // The flag pattern passed here differs from the print handlers and is shared by all
            // three waybill handlers.
            var selectList = GetSelectedOrderWithSort(false, true, false, ref unPrintedList);
            if (selectList == null) return;
            // The first order with an empty Logisticsno stops the loop, and the whole batch is
            // rejected.
            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    allHaveLogisticsNo = false;
                    break;
                }
                else
                {
                    allHaveLogisticsNo = true;
                }
            }
            if (!allHaveLogisticsNo)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }

            // A blank PrintedShopId string marks an order as an ordinary print rather than a
            // waybill print, and cancellation is refused.
            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    cancelPrintFalg = true;
                    break;
                }
                else
                {
                    cancelPrintFalg = false;
                }
            }
            if (cancelPrintFalg)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            // Orders whose template name contains the account marker text have their own cancel
            // action, so this handler refuses them.
            foreach (Bill_order temObj in selectList)
            {
                if (temObj.Logisticsprinttmpname.Contains("网点账号"))
                {
                    selectedKDN = true;
                    break;
                }
            }
            if (selectedKDN)
            {
                XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }

            // The prompt warns that cancellations are limited in number before the user confirms.
            var dialog = XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？",
                "操作提示", MessageBoxButtons.OKCancel);
            if (dialog == DialogResult.Cancel)
            {
                return;
            }

            // The mode comes from user config, with "ByShop" passed as the last argument. Only an
            // exact "ByShop" goes to Cancel. Every other value goes to TMSDisCard.
            var type = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if ("ByShop" == type)
            {
                OrderListPresenter.Cancel(selectList);
            }
            else
            {
                OrderListPresenter.TMSDisCard(selectList);
            }
        }
        /// <summary>
        /// Public entry that shows a plain message box with the given text.
        /// </summary>
        public void ShowErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg);
        }
        /// <summary>
        /// 设置默认省份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }

        /// <summary>
        /// 重新获取电子面单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            bool allHaveLogisticsNo = true;
            bool cancelPrintFalg = false;
            bool selectedKDN = false;
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            // The checks match tsCancelWaybillCode_Click, but an account-marker template is not
            // rejected. Instead, selectedKDN later chooses the presenter call.
            var selectList = GetSelectedOrderWithSort(false, true, false, ref unPrintedList);
            if (selectList == null) return;

            // The first order whose template name contains the marker sets selectedKDN. The flag
            // is read only when the presenter method is chosen.
            foreach (Bill_order temObj in selectList)
            {
                if (temObj.Logisticsprinttmpname.Contains("网点账号"))
                {
                    selectedKDN = true;
                    break;
                }
            }

            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    allHaveLogisticsNo = false;
                    break;
                }
                else
                {
                    allHaveLogisticsNo = true;
                }
            }
            if (!allHaveLogisticsNo)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }

            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    cancelPrintFalg = true;
                    break;
                }
                else
                {
                    cancelPrintFalg = false;
                }
            }
            if (cancelPrintFalg)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }

            var dialog = XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？",
                "操作提示", MessageBoxButtons.OKCancel);
            if (dialog == DialogResult.Cancel)
            {
                return;
            }
            // "ByShop", "ByKdn" or any marker-template order sends the batch to GetNewDzmdCode.
            // "ByAccount" with no marker order goes to TMSNewWaybillGet. Any other mode value does
            // nothing.
            var type = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");

            // 按照店铺模式或网点账号打印进行面单操作
            if ("ByShop" == type || "ByKdn" == type || selectedKDN)
            {
                OrderListPresenter.GetNewDzmdCode(selectList);
            }
            //按照账号模式打印进行面单操作
            else if ("ByAccount" == type)
            {
                OrderListPresenter.TMSNewWaybillGet(selectList);
            }
        }

        /// <summary>
        /// 设置电子面单账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }
        /// <summary>
        /// 回收单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            bool allHaveLogisticsNo = true;
            bool cancelPrintFalg = false;
            // selectedKDN starts true here and is cleared when a template name contains either of
            // the two carrier texts checked below. Its meaning is the reverse of the other
            // handlers.
            bool selectedKDN = true;
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            var selectList = GetSelectedOrderWithSort(false, true, false, ref unPrintedList);
            if (selectList == null) return;
            // Same empty-Logisticsno and PrintedShopId checks as the cancel handler, with the same
            // messages.
            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    allHaveLogisticsNo = false;
                    break;
                }
                else
                {
                    allHaveLogisticsNo = true;
                }
            }
            if (!allHaveLogisticsNo)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }

            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    cancelPrintFalg = true;
                    break;
                }
                else
                {
                    cancelPrintFalg = false;
                }
            }
            if (cancelPrintFalg)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            // One order whose template name contains either carrier text rejects the whole batch,
            // because those templates are not supported for recycling.
            foreach (Bill_order temObj in selectList)
            {
                if (temObj.Logisticsprinttmpname.Contains("中通") || temObj.Logisticsprinttmpname.Contains("顺丰"))
                {
                    selectedKDN = false;
                    break;
                }
            }
            if (!selectedKDN)
            {
                XtraMessageBox.Show("已选订单中包含有中通或顺丰网点打印的订单（中通和顺丰网点暂不支持回收单号操作），请重新选择！");
                return;
            }

            var dialog = XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？",
                               "操作提示", MessageBoxButtons.OKCancel);
            if (dialog == DialogResult.Cancel)
            {
                return;
            }

            // Only reached when every order passed all three checks and the user chose OK.
            OrderListPresenter.CancelMailNo(selectList);
        }

        private void tsdExport_Click(object sender, EventArgs e)
        {
            // Works from the grid's SelectedRows instead of GetSelectedOrderWithSort, so no
            // voided-order or platform checks are made here.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", @"提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button1);
                return;
            }
            IList<int> tList = new List<int>();
            IList<int> sysList = new List<int>();
            IList<DataGridViewRow> dicPList = new List<DataGridViewRow>();
            Dictionary<int, IList<int>> dicList = new Dictionary<int, IList<int>>();
            // First pass: collect each distinct colSysId among the selected rows.
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                int sysid = DataConvert.ToInt(row.Cells["colSysId"].Value);
                if (sysList.Contains(sysid) == false)
                {
                    sysList.Add(sysid);
                }
            }
            // Second pass: for each platform id, gather the colOrderId of its rows. For example,
            // rows (sys 1, id 10), (sys 2, id 11), (sys 1, id 12) give {1: [10, 12], 2: [11]}.
            // Each key is added once, so Add never meets a duplicate.
            foreach (int item in sysList)
            {
                tList = new List<int>();
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    int sysid = DataConvert.ToInt(row.Cells["colSysId"].Value);
                    if (item == sysid)
                    {
                        tList.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                    }
                }

                dicList.Add(item, tList);
            }



            OrderListPresenter.ShowExportView(dicList);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// '\r' is the character KeyPress reports for the Enter key. Each filter box below runs the
        /// same search on Enter.
        /// </summary>
        private void txtNick_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SearchData();
            }
        }

        private void txtBuyerName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SearchData();
            }
        }

        private void txtCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SearchData();
            }
        }

        private void txtLogicNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SearchData();
            }
        }

        private void txtTelPhone_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SearchData();
            }
        }

        /// <summary>
        /// 检查是否包含多个平台的订单
        /// </summary>
        /// <returns></returns>
        private bool CheckMultSys()
        {
            // Scans all grid rows and compares each selected row's colSysId with the previous
            // selected row's. The first selected row sets the starting value, so it always matches
            // itself. For example, platform ids 1, 1, 2 return true at the third row. No
            // selection, or a single row, returns false.
            bool isMultiSys = false;
            var sysId = 0;
            var firstSelected = true;
            for (int index = 0; index < dgvOrderList.Rows.Count; index++)
            {
                if (dgvOrderList.Rows[index].Selected)
                {
                    if (firstSelected)
                    {
                        sysId = DataConvert.ToInt(dgvOrderList.Rows[index].Cells["colSysId"].Value);
                        firstSelected = false;
                    }
                    var temSysId = DataConvert.ToInt(dgvOrderList.Rows[index].Cells["colSysId"].Value);
                    if (sysId != temSysId)
                    {
                        isMultiSys = true;
                        break;
                    }
                    sysId = temSysId;
                }
            }
            return isMultiSys;
        }

        #endregion

        #region IM上下文


        #region Nested type: IMContext

        /// <summary>
        /// Holds an IM account and the platform id of its shop, and uses them to choose an icon and
        /// open a chat link.
        /// </summary>
        public class IMContext
        {
            private readonly string im;
            private readonly int sysId;

            public IMContext(int shopid, string imAccount)
            {
                im = imAccount;
                // When the shop lookup returns null, sysId stays 0. The icon is then a 1x1 bitmap
                // and StartIM returns without doing anything.
                var shop = ToolServer.ShopData.GetShopById(shopid);
                if (shop != null)
                    sysId = shop.Sysid;
            }

            public System.Drawing.Bitmap GetBitmap()
            {
                // Platform ids 1 and 2 have resource icons. Id 3 and any other value get a new
                // empty 1x1 bitmap.
                switch (sysId)
                {
                    case 1:
                        return Properties.Resources.ww;
                    case 2:
                        return Properties.Resources.qq;
                    case 3:
                        return new System.Drawing.Bitmap(1, 1);
                    default:
                        return new System.Drawing.Bitmap(1, 1);
                }
            }

            public void StartIM()
            {
                try
                {
                    string url = null;
                    // Only ids 1 and 2 have URL templates. For id 3 or any other value url stays
                    // null and the method returns silently.
                    switch (sysId)
                    {
                        case 1:
                            url = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                        case 2:
                            url = "tencent://Message/?Uin={u}&websiteName=q-zone.qq.com&Menu=yes";
                            break;
                        case 3:
                            {
                                break;
                            }
                    }
                    if (url == null)
                    {
                        return;
                    }
                    else
                    {
                        // The {u} placeholder in the template is replaced with the IM account
                        // before the link is opened.
                        url = url.Replace("{u}", im);
                        OpenUrlUseDefaultBrowser(url);
                    }
                }
                catch (Exception)
                {
                    // Any exception while opening the link ends here. The message names the IM
                    // tool for ids 1 and 2 and falls back to a general message otherwise.
                    string str05 = "启动IM工具失败，请确认您已经安装了相关IM程序。";
                    if (sysId == 1)
                        str05 = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
                    else if (sysId == 2)
                        str05 = "启动QQ失败，请确认您已经安装了QQ程序。";
                    SzMessageBox.Show(str05, "订单助手提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        #endregion

        #endregion

    }
}
