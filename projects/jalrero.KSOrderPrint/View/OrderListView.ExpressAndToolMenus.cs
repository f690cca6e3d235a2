/*
 * Handles the order list's toolbar and menu commands. Most handlers collect the orders selected in
 * dgvOrderList, either through GetSelectedOrderWithSort or by reading each selected row's Tag as a
 * Bill_order. They check that selection and pass it to OrderListPresenter, which does the actual
 * work. Some then write results back into grid cells, matching each row's colOrderId value to an
 * order Id. Shared state touched here is _allColumns, which is checked before writing a column,
 * _timerStartPreferential, which delays opening the preferential view, and _isPringRefund, which
 * is set before BatchPrintLogistics runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using jalrero.DbEntity;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.View.Properties;
using Jalrero.OrderCommon.Common;
using jalrero.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using grproLib;
using NPOI.SS.Formula.UDF;
using grdesLib;

namespace jalrero.KSOrderPrint.View
{
    /// <summary>
    /// 订单列表界面
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 打印提物单
        /// </summary>
        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            // The abandoned-order check runs before anything is gathered; one abandoned order
            // among the selection cancels the whole print.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", @"操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> order = new List<Bill_order>();

            // A null result means there is nothing to print, so the handler returns without a
            // message; an empty list is reported further down.
            var orderList = GetSelectedOrderWithSort(true, false, false, ref order);
            if (orderList == null) return;

            IList<Bill_order> ordersList = new List<Bill_order>();
            // The returned list is only compared by count with orderList below; printing always
            // uses the full orderList.
            ordersList = BillOfLoadingNotPrented(orderList);

            if (orderList.Count == 0)
            {
                XtraMessageBox.Show(@"请选择需要打印的订单", @"提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Example: 5 orders are selected and 3 come back as not yet printed, so 5 != 3 and the
            // user is asked; No stops here, Yes prints all 5 again.
            if (orderList.Count != ordersList.Count)
            {
                if (DialogResult.No == XtraMessageBox.Show(@"所选订单包含已打印过提货单的订单，是否继续？", @"提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    return;
                }
            }

            OrderListPresenter.BillOfLoading(orderList);

            IList<string> code = new List<string>();

            foreach (var item in orderList)
            {
                code.Add(item.Ordercode);
            }
            // The orders are reloaded by order code so the grid shows the IsBillOfLoadingPrinted
            // value as it stands after printing.
            var orders = OrderListPresenter.GetOrderListByOrderCodes(code);

            // Every row is compared with every reloaded order by matching colOrderId to Id, so the
            // cost grows with rows times orders.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (var order2 in orders)
                {
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order2.Id)
                    {
                        // The cell is written only when the column is in _allColumns, because
                        // DataGridViewCellCollection throws on an unknown column name.
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            // A value of 0 shows as "未打印"; any other value shows as "已打印".
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = order2.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This handler and the next two only open a settings view through the presenter.
        /// </summary>
        private void tsTMSInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowTMSSetView();
        }

        private void tsKdnServiceSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowKdnServiceView();
        }

        private void tsNotPddInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowNotPddSetView();
        }

        private void tsCancelPddWaybillCode_Click(object sender, EventArgs e)
        {
            // isRight ends false as soon as one order has no logistics number; isRight2 and
            // isRight3 end true as soon as one order breaks their rule.
            bool isRight = true;
            bool isRight2 = false;
            bool isRight3 = false;
            IList<Bill_order> order = new List<Bill_order>();
            // This call passes different flags to GetSelectedOrderWithSort than the
            // bill-of-loading print does; a null result again returns silently.
            var orderList = GetSelectedOrderWithSort(false, true, false, ref order);
            if (orderList == null) return;
            // Every selected order must already carry a Logisticsno; the first empty one stops the
            // loop and blocks the cancel.
            foreach (var item in orderList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    isRight = false;
                    break;
                }
                isRight = true;
            }
            if (!isRight)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }

            // An order whose PrintedShopId converts to a null or empty string blocks the cancel.
            foreach (var item in orderList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    isRight2 = true;
                    break;
                }
                isRight2 = false;
            }
            if (isRight2)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            // An order whose print template name contains "网点账号" blocks this cancel, and the
            // message points the user to the separate outlet-account cancel command.
            foreach (var item in orderList)
            {
                if (item.Logisticsprinttmpname.Contains("网点账号"))
                {
                    isRight3 = true;
                    break;
                }
            }
            if (isRight3)
            {
                XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }

            // The print type comes from the user config and defaults to "ByShop" when it is not
            // set.
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");

            // "ByPDD" calls PddWaybillDisCard with false and "ByNotPDD" calls it with true; any
            // other value, including the default "ByShop", ends the handler without an action or a
            // message.
            if (printType == "ByPDD")
            {
                OrderListPresenter.PddWaybillDisCard(orderList, false);
                return;
            }

            if (printType == "ByNotPDD")
            {
                OrderListPresenter.PddWaybillDisCard(orderList, true);
                return;
            }
        }

        private void ToolSearchExpress_Click(object sender, EventArgs e)
        {
            XtraMessageBox.Show("功能暂未开放");
        }

        /// <summary>
        /// 检测物流
        /// </summary>
        private void ExpressCheck()
        {
            // Collects selected rows whose Tag is a Bill_order with State equal to 30 and a
            // non-empty Logisticsno; rows that fail this test are skipped silently.
            var checkList = new List<Bill_order>();
            var dicOrderProducts = new Dictionary<int, IList<Bill_order>>();

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order order = dgvOrderList.Rows[i].Tag as Bill_order;

                    if (order != null && order.State == 30 && !string.IsNullOrEmpty(order.Logisticsno))
                    {
                        checkList.Add(order);
                    }
                }
            }

            if (checkList == null || checkList.Count <= 0)
            {
                XtraMessageBox.Show(@"请先选择需要检测物流的订单（待发货且已打印的订单）");
                return;
            }

            // At most 500 orders per run: 500 goes through, 501 is refused with nothing sent.
            if (checkList.Count > 500)
            {
                XtraMessageBox.Show(@"每次最多只能选择500条订单,请重新选择！");
                return;
            }

            OrderListPresenter.UpdateOrderDeliveryMessage(checkList);

            // After the presenter call, every grid row whose colOrderId matches a checked order is
            // set to Selected.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (var item in checkList)
                {
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == item.Id)
                    {
                        dgvOrderList.Rows[i].Selected = true;
                    }
                }
            }
        }


        /// <summary>
        /// 搜索物流
        /// </summary>
        private void ExpressSearch()
        {
            // Mirrors ExpressCheck but keeps orders whose State is not 30, so the two commands
            // never accept the same order.
            var checkList = new List<Bill_order>();
            var dicOrderProducts = new Dictionary<int, IList<Bill_order>>();

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order order = dgvOrderList.Rows[i].Tag as Bill_order;

                    if (order != null && order.State != 30 && !string.IsNullOrEmpty(order.Logisticsno))
                    {
                        checkList.Add(order);
                    }
                }
            }

            if (checkList == null || checkList.Count <= 0)
            {
                XtraMessageBox.Show(@"请先选择需要追踪物流的订单（已发货且存在运单号的订单）");
                return;
            }

            if (checkList.Count > 500)
            {
                XtraMessageBox.Show(@"每次最多只能选择500条订单,请重新选择！");
                return;
            }
            // Unlike ExpressCheck, the selection is not set again after the call.
            OrderListPresenter.OnStartExpressSearch(checkList);
        }



        /// <summary>
        /// 启动优惠活动界面
        /// </summary>
        /// <param name="secondTime"></param>
        public void OnStartPreferetialView(int secondTime)
        {
            // Each call creates a new timer and stores it in _timerStartPreferential; the interval
            // is in milliseconds, so a secondTime of 5 gives 5000.
            _timerStartPreferential = new Timer();
            _timerStartPreferential.Interval = secondTime * 1000;
            _timerStartPreferential.Tick += _timerStartPreferential_Tick;
            _timerStartPreferential.Start();
        }
        private void _timerStartPreferential_Tick(object sender, EventArgs e)
        {
            // The timer is stopped on its first tick, so the preferential view opens once per
            // OnStartPreferetialView call.
            _timerStartPreferential.Stop();
            OrderListPresenter.OnStartPreferentialView();
        }

        /// <summary>
        /// 获取快手显示图片
        /// </summary>
        /// <returns></returns>
        public Image GetPreferentialImage()
        {
            // Returns an image embedded in the project resources.
            return Resources.快手活动;
        }

        private void tsSetJDCode_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowJDCodeView();
        }

        private void tsExpressCheck_Click(object sender, EventArgs e)
        {
            XtraMessageBox.Show("功能暂未开放");
        }
        /// <summary>
        /// 做做物流提交
        /// </summary>
        private void ZhuzhuExpressUpdate()
        {
            // Keeps selected orders that have a Logisticsno and a Logisticscompanyid above 0,
            // whatever their State; up to 10000 orders are allowed in one run.
            var checkList = new List<Bill_order>();
            var dicOrderProducts = new Dictionary<int, IList<Bill_order>>();

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order order = dgvOrderList.Rows[i].Tag as Bill_order;

                    if (order != null && !string.IsNullOrEmpty(order.Logisticsno) && order.Logisticscompanyid > 0)
                    {
                        checkList.Add(order);
                    }
                }
            }

            if (checkList == null || checkList.Count <= 0)
            {
                XtraMessageBox.Show(@"请先选择需要提交运单号的订单");
                return;
            }

            if (checkList.Count > 10000)
            {
                XtraMessageBox.Show(@"每次最多只能选择10000条订单,请重新选择！");
                return;
            }

            OrderListPresenter.OnStartZhuzhuExpressCheck(checkList);
        }


        /// <summary>
        /// 做做查询物流
        /// </summary>
        private void ZhuzhuExpressQuery()
        {
            // Uses the same filter and the same 10000 limit as ZhuzhuExpressUpdate and differs
            // only in the presenter method called.
            var checkList = new List<Bill_order>();
            var dicOrderProducts = new Dictionary<int, IList<Bill_order>>();

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order order = dgvOrderList.Rows[i].Tag as Bill_order;

                    if (order != null && !string.IsNullOrEmpty(order.Logisticsno) && order.Logisticscompanyid > 0)
                    {
                        checkList.Add(order);
                    }
                }
            }

            if (checkList == null || checkList.Count <= 0)
            {
                XtraMessageBox.Show(@"请先选择需要查询物流信息的订单");
                return;
            }

            if (checkList.Count > 10000)
            {
                XtraMessageBox.Show(@"每次最多只能选择10000条订单,请重新选择！");
                return;
            }

            OrderListPresenter.OnStartZhuzhuExpressQurey(checkList);
        }

        private void tsWaybillShare_Click(object sender, EventArgs e)
        {
            // A result of 0 opens the share list; any other value opens the view of waybills
            // shared with this user.
            var res = OrderListPresenter.ShowShareView();
            if (res == 0)
            {
                OrderListPresenter.ShowShareListView();
            }
            else
            {
                OrderListPresenter.ShowBeSharedView();
            }
        }

        private void txtStreetAddress_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the glyph button starts the search. City and street are trimmed and joined with
            // no separator, so "City " and " Road 1" become "CityRoad 1".
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
            {
                var address = txtCity.Text.Trim() + txtStreetAddress.Text.Trim();
                OrderListPresenter.ShowOutletsSearchPage(address, DataConvert.ToInt(cmbExpressCompany.SelectedValue));
            }
        }

        

        private void dgvOrderProduct_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Header cells report a negative row or column index and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }

            // The failing cell's value is replaced by the image from ToolServer.GetSysImg(59,
            // false), but only when that image is available and the grid has rows.
            Image img = ToolServer.GetSysImg(59, false);
            if (img != null && ((DataGridView)sender).Rows.Count > 0)
            {
                ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = img;
            }
        }

        private void tsRefPrintLogistics_Click(object sender, EventArgs e)
        {
            // The flag is set before the shared batch print runs and is not cleared in this
            // handler.
            _isPringRefund = true;
            BatchPrintLogistics();
        }

        private void btnShowReceiverInfo_Click(object sender, EventArgs e)
        {
            Bill_order order = null;
            // Only the first selected row is used, even when several rows are selected.
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                order = dgvOrderList.SelectedRows[0].Tag as Bill_order;
                if (order == null) return;
                // A "*" in the mobile number or the phone number marks the receiver data as
                // masked; a null phone counts as empty.
                if (order.Receivermobile.Contains("*") || (order.Receiverphone ?? string.Empty).Contains("*"))
                {
                    string message = string.Empty;
                    // Decryption works on a copy, so the Bill_order held in the row Tag keeps its
                    // masked fields.
                    var temporder = new Bill_order();
                    temporder.Ordercode = order.Ordercode;
                    temporder.Shopid = order.Shopid;
                    temporder.Receivername = order.Receivername;
                    temporder.Receivermobile = order.Receivermobile;
                    temporder.Receiverphone = order.Receiverphone;
                    temporder.Receiverstreetaddress = order.Receiverstreetaddress;
                    temporder.EncryptReceiverName = order.EncryptReceiverName;
                    temporder.EncryptReceiverPhone = order.EncryptReceiverPhone;
                    temporder.EncryptReceiverAddress = order.EncryptReceiverAddress;
                    bool res = OrderListPresenter.GetOrderListDecrypt(temporder, ref message);
                    // Any message from the decrypt call is shown, whether or not the call
                    // succeeded.
                    if (!string.IsNullOrEmpty(message))
                    {
                        XtraMessageBox.Show(message, "提示");
                    }
                    // On success the decrypted values go into both the Text and the Tag of each
                    // box.
                    if (res)
                    {
                        txtReceiver.Text = temporder.Receivername;
                        txtCellPhone.Text = temporder.Receivermobile;
                        txtStreetAddress.Text = temporder.Receiverstreetaddress;
                        txtReceiver.Tag = temporder.Receivername;
                        txtCellPhone.Tag = temporder.Receivermobile;
                        txtStreetAddress.Tag = temporder.Receiverstreetaddress;
                    }
                }
                else
                {
                    // Unmasked data only fills the Text; the Tags are left as they were.
                    txtReceiver.Text = order.Receivername;
                    txtCellPhone.Text = order.Receivermobile;
                    txtStreetAddress.Text = order.Receiverstreetaddress;
                }
                // The log entry with type "2" is written in both branches, including when
                // decryption failed.
                OrderListPresenter.PrintLog(new List<Bill_order>() { order }, "2");
            }
        }

        private void tsProductSellPropertys_Click(object sender, EventArgs e)
        {
            // Each selected row's Tag is converted to a string and followed by ";"; a Tag that is
            // not a Bill_order adds only the separator.
            var propertys = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow item in dgvOrderList.SelectedRows)
                {
                    var x = item.Tag as Bill_order;
                    propertys += x + ";";
                }
            }
            // Trailing separators are trimmed; if nothing but separators remains, the clipboard is
            // not touched.
            if (!string.IsNullOrEmpty(propertys.TrimEnd(';')))
            {
                // Clipboard errors are swallowed, so a failed copy gives no feedback.
                try
                {
                    Clipboard.SetText(propertys.TrimEnd(';'));
                }
                catch { }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only when disposing is true; base.Dispose
            // always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
