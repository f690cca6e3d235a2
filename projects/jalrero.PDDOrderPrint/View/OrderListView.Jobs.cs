// OrderListView (jobs): the presenter's jobs that the Mengtui tool's first-commit list view (part 232, a copy of this tool's that calls the same
// OrderListPresenter methods) reaches and the written half (OrderListView.cs) did not, with part 232's texts, places and checks: beside the print
// buttons 套打, 快递分拣策略, 物流批量查询, 虚假发货预防, and 系统设置 → 漏单查询; the list's right-click menu (套打, 打印快递底单, 批量修改 → 打印信息,
// 导出待发货订单, 导入订单(物流单号更新), 打印多个运单号（拆单）, 获取京东快递新的运单号, 获取新的运单号（换货单）, 运单跟踪); the detail's 所在城市 with
// 设置, 网点查询 and 保存; and the notices part 232 shows before a print (合并打印, 商品数量) and before a ship (未打印快递单的订单).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.View
{
    public partial class OrderListView
    {
        private TextBox txtCity;
        private ContextMenuStrip contextMenuOrder;

        /// <summary>
        /// The jobs' buttons, menus and the detail's city row (called at the end of the constructor, with its two rows of buttons).
        /// </summary>
        private void AddJobs(FlowLayoutPanel jobs, FlowLayoutPanel moreJobs)
        {
            InsertButton(jobs, "打印快递单", "套打", delegate { PrintTogether(); });
            InsertButton(moreJobs, "打印提货单", "虚假发货预防", delegate { StartExpressCheck(false); });
            InsertButton(moreJobs, "打印提货单", "物流批量查询", delegate { StartExpressCheck(true); });
            InsertButton(moreJobs, "打印提货单", "快递分拣策略", delegate { OrderListPresenter.ShowShipSorting(26); });

            // part 232's contextMenuOrder in its order, less the jobs that the buttons hold (打印快递单, 打印发货单, 卖家备注, 发货人信息, 批量发货, 批量评价,
            // 导出订单, 回收网点运单号, 删除订单); the items after part 232 in OrderListView.Menu.cs
            contextMenuOrder = new ContextMenuStrip();
            contextMenuOrder.Items.Add("套打", null, delegate { PrintTogether(); });
            contextMenuOrder.Items.Add("打印快递单（不过滤售后订单）", null, delegate { PrintLogistics(true); });
            contextMenuOrder.Items.Add("打印快递底单", null, delegate { PrintBottomSheet(); });
            contextMenuOrder.Items.Add(new ToolStripSeparator());
            ToolStripMenuItem batchEdit = new ToolStripMenuItem("批量修改");
            batchEdit.DropDownItems.Add("打印信息", null, delegate { if (HasSelection() && NoAbandoned(SelectedOrders(), "修改")) { OrderListPresenter.OnBatchEditPrintInfo(SelectedIds()); } });
            batchEdit.DropDownItems.Add(new ToolStripSeparator());
            batchEdit.DropDownItems.Add("设置快递单已打印", null, delegate { SetPrintState(true, true); });
            batchEdit.DropDownItems.Add("设置快递单未打印", null, delegate { SetPrintState(false, true); });
            batchEdit.DropDownItems.Add("设置发货单已打印", null, delegate { SetPrintState(true, false); });
            batchEdit.DropDownItems.Add("设置发货单未打印", null, delegate { SetPrintState(false, false); });
            batchEdit.DropDownItems.Add("设置订单已发货", null, delegate { SetDelivered(); });
            contextMenuOrder.Items.Add(batchEdit);
            contextMenuOrder.Items.Add("批量发货提醒", null, delegate { SendSms(); });
            contextMenuOrder.Items.Add("批量更新订单状态", null, delegate { CheckOrderStatus(); });
            contextMenuOrder.Items.Add("导出待发货订单（对应拼多多后台发货模板）", null, delegate { ExportWaitSendOrder(); });
            contextMenuOrder.Items.Add("导入订单(物流单号更新)", null, delegate { OrderListPresenter.OnStartImportOrders(); });
            contextMenuOrder.Items.Add(new ToolStripSeparator());
            contextMenuOrder.Items.Add("回收拼多多运单号", null, delegate { CancelWaybill(true); });
            contextMenuOrder.Items.Add("回收菜鸟运单号", null, delegate { CancelWaybill(false); });
            contextMenuOrder.Items.Add("打印多个运单号（拆单）", null, delegate { PrintSplitLogistics(); });
            contextMenuOrder.Items.Add("获取京东快递新的运单号", null, delegate { GetNewWaybillCode(true); });
            contextMenuOrder.Items.Add("获取新的运单号（换货单）", null, delegate { GetNewWaybillCode(false); });
            contextMenuOrder.Items.Add("运单跟踪", null, delegate { OrderListPresenter.FollowLogistisc(); });
            contextMenuOrder.Items.Add("创建百世供应链订单", null, delegate { CreateBSOrder(); });
            AddMenuJobs();
            grdOrders.ContextMenuStrip = contextMenuOrder;

            FlowLayoutPanel city = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(3) };
            city.Controls.Add(new Label { Text = "所在城市", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            txtCity = new TextBox { Width = 220, ReadOnly = true };
            city.Controls.Add(txtCity);
            AddButton(city, "设置", delegate { if (_preOrderEntity != null) { OrderListPresenter.SettingLocationCity(26); } });
            AddButton(city, "网点查询", delegate { if (_preOrderEntity != null) { OrderListPresenter.ShowOutletsSearchPage(txtCity.Text.Trim() + _preOrderEntity.billOrder.Receiverstreetaddress, DataConvert.ToInt(cmbExpressCompany.SelectedValue)); } });
            AddButton(city, "保存", delegate { SaveCity(); });
            Controls.Add(city);
            // the detail shows the chosen order's city and district (its text is set whenever the detail is loaded or cleared)
            txtDetail.TextChanged += delegate
            {
                txtCity.Text = _preOrderEntity == null ? string.Empty : _preOrderEntity.billOrder.Receiverdistrict;
                _distinctId = _preOrderEntity == null ? 0 : _preOrderEntity.billOrder.Receiverdistrictid;
            };
        }

        private static void InsertButton(FlowLayoutPanel row, string after, string text, EventHandler click)
        {
            int index = row.Controls.GetChildIndex(row.Controls.Cast<Control>().Single(c => c.Text == after)) + 1;
            AddButton(row, text, click);
            row.Controls.SetChildIndex(row.Controls[row.Controls.Count - 1], index);
        }

        #region 打印
        /// <summary>
        /// 打印快递单 of the chosen orders; 打印快递单（不过滤售后订单） keeps the orders in after-sale.
        /// </summary>
        private void PrintLogistics(bool keepAfterSale)
        {
            if (HasSelection())
            {
                IList<Bill_order> printed = PrintNotices(SelectedOrders(), true, keepAfterSale);
                if (printed.Count > 0)
                {
                    OrderListPresenter.PrintLogistics(printed);
                    BatchEditRefresh(printed);
                }
            }
        }

        /// <summary>
        /// The notices before a print: abandoned orders stop it; other waiting orders of the same receivers (合并打印: 否 leaves them out);
        /// orders in after-sale are left out (unless kept); for express slips, orders of more than one item (全部打印, or 只打印单件订单;
        /// 不再提示 keeps it from asking, AppConfig/PDDShowNumsCountTip). The orders to print.
        /// </summary>
        private IList<Bill_order> PrintNotices(IList<Bill_order> orders, bool isLogistics, bool keepAfterSale = false)
        {
            if (!NoAbandoned(orders, "打印"))
            {
                return new List<Bill_order>();
            }
            List<Bill_order> result = new List<Bill_order>(orders);
            List<Bill_order> unite = new List<Bill_order>();
            foreach (Bill_order order in orders)
            {
                string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                if (!_dicUnite.ContainsKey(key))
                {
                    continue;
                }
                foreach (string code in _dicUnite[key].Split(';').Where(c => c.Length > 0 && !result.Concat(unite).Any(o => o.Ordercode == c)))
                {
                    Bill_order other = OrderListPresenter.GetBillOrder(code);
                    if (other != null && string.IsNullOrEmpty(other.Deliveryprintno))
                    {
                        unite.Add(other);
                    }
                }
            }
            if (unite.Count > 0 && OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false) != DialogResult.No)
            {
                result.AddRange(unite);
            }
            IList<Bill_order> afterSale = keepAfterSale ? null : OrderListPresenter.GetAfterSaleOrders(result);
            if (afterSale != null && afterSale.Count > 0)
            {
                result = result.Where(o => !afterSale.Any(a => a.Id == o.Id)).ToList();
                XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if (isLogistics && ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDShowNumsCountTip", "PDDShowNumsCountTipValue", "true") == "true"
                && result.Any(o => o.Nums > 1) && OrderListPresenter.ShowNumsCountTips() == DialogResult.No)
            {
                result = result.Where(o => o.Nums <= 1).ToList();
            }
            if (result.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return result;
        }

        /// <summary>
        /// 套打: the delivery note and the express slip of each order; orders printed both ways before are printed again only if the user says so.
        /// </summary>
        private void PrintTogether()
        {
            if (!HasSelection())
            {
                return;
            }
            IList<Bill_order> orders = PrintNotices(SelectedOrders(), false);
            IList<Bill_order> notPrinted = orders.Where(o => o.Islogisticsprinted == 0 && o.Isdeliveryprinted == 0).ToList();
            if (notPrinted.Count != orders.Count)
            {
                if (XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    foreach (Bill_order order in orders)
                    {
                        order.Isdeliveryprinted = 0;
                        order.Islogisticsprinted = 0;
                    }
                    OrderListPresenter.PrintDeliveryAndLogistics(orders);
                }
                else if (notPrinted.Count > 0)
                {
                    OrderListPresenter.PrintDeliveryAndLogistics(notPrinted);
                }
            }
            else if (orders.Count > 0)
            {
                OrderListPresenter.PrintDeliveryAndLogistics(orders);
            }
            BatchEditRefresh(orders);
        }

        /// <summary>
        /// 打印多个运单号（拆单）: unpaid orders only when the user agrees, orders in after-sale left out.
        /// </summary>
        private void PrintSplitLogistics()
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
            if (!HasSelection())
            {
                return;
            }
            IList<Bill_order> orders = SelectedOrders();
            if (orders.Any(o => o.State == 0) && XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
            {
                return;
            }
            IList<Bill_order> afterSale = OrderListPresenter.GetAfterSaleOrders(orders);
            if (afterSale != null && afterSale.Count > 0)
            {
                orders = orders.Where(o => !afterSale.Any(a => a.Id == o.Id)).ToList();
                XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            OrderListPresenter.PrintSplitLogistics(orders);
            BatchEditRefresh(orders);
        }

        /// <summary>
        /// 打印快递底单 of the current row's order.
        /// </summary>
        private void PrintBottomSheet()
        {
            if (grdOrders.CurrentRow == null || !(grdOrders.CurrentRow.Tag is Bill_order))
            {
                return;
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "true");
            OrderListPresenter.ShowPrintBottomSheetView(OrderListPresenter.GetOrder(((Bill_order)grdOrders.CurrentRow.Tag).Id));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
        }

        /// <summary>
        /// 获取新的运单号（换货单） (by the e-waybill kind of the print settings) or 获取京东快递新的运单号, for printed e-waybill orders.
        /// </summary>
        private void GetNewWaybillCode(bool isJD)
        {
            if (!HasSelection())
            {
                return;
            }
            IList<Bill_order> orders = SelectedOrders();
            if (isJD && orders.Any(o => o.Logisticsprinttmpname == null || !o.Logisticsprinttmpname.Contains("京东")))
            {
                XtraMessageBox.Show("已选中订单中包含非京东快递的订单，请重新选择！");
                return;
            }
            if (orders.Any(o => string.IsNullOrEmpty(o.Logisticsno)))
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }
            if (XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            if (isJD)
            {
                OrderListPresenter.GetNewJDCode(orders);
                return;
            }
            IList<Bill_order> afterSale = OrderListPresenter.GetAfterSaleOrders(orders);
            if (afterSale != null && afterSale.Count > 0 && XtraMessageBox.Show("选择的订单中包含有售后订单,是否过滤", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                orders = orders.Where(o => !afterSale.Any(a => a.Id == o.Id)).ToList();
            }
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (orders.Count == 0)
            {
                return;
            }
            if (printType == "ByShop" || printType == "ByKdn" || orders.Any(o => o.Logisticsprinttmpname != null && o.Logisticsprinttmpname.Contains("网点账号")))
            {
                OrderListPresenter.GetNewDzmdCode(orders);
            }
            else if (printType == "ByAccount")
            {
                OrderListPresenter.TMSNewWaybillGet(orders);
            }
            else if (printType == "ByPDD" || printType == "ByNotPDD")
            {
                OrderListPresenter.PddWaybillNewGet(orders, printType == "ByNotPDD");
            }
        }
        #endregion

        /// <summary>
        /// 导出待发货订单（对应拼多多后台发货模板）: the chosen orders that hold a waybill number.
        /// </summary>
        private void ExportWaitSendOrder()
        {
            if (grdOrders.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<int> ids = SelectedOrders().Where(o => !string.IsNullOrEmpty(o.Logisticsno)).Select(o => o.Id).ToList();
            if (ids.Count <= 0)
            {
                XtraMessageBox.Show("请确认选择需要导出的订单已打印并且存在运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OrderListPresenter.ShowWaitSendOrderExportView(ids);
        }

        /// <summary>
        /// 虚假发货预防 (预发货检测: waiting orders with a waybill; 异常物流跟踪: other orders with one) and 物流批量查询 (物流单号批量提交, 物流单号批量查询及发货:
        /// orders with a courier and a waybill), at most 500 (10000) orders.
        /// </summary>
        private void StartExpressCheck(bool isZhuzhu)
        {
            OnStartButtonView start = new OnStartButtonView(isZhuzhu);
            if (start.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            bool first = start.BtState == 0;
            IList<Bill_order> orders = SelectedOrders().Where(o => !string.IsNullOrEmpty(o.Logisticsno)
                && (isZhuzhu ? o.Logisticscompanyid > 0 : (o.State == 1) == first)).ToList();
            if (orders.Count == 0)
            {
                XtraMessageBox.Show(isZhuzhu ? (first ? "请先选择需要提交运单号的订单" : "请先选择需要查询物流信息的订单")
                    : (first ? "请先选择需要检测物流的订单（待发货且已打印的订单）" : "请先选择需要追踪物流的订单（已发货且存在运单号的订单）"));
                return;
            }
            if (orders.Count > (isZhuzhu ? 10000 : 500))
            {
                XtraMessageBox.Show(isZhuzhu ? "每次最多只能选择10000条订单,请重新选择！" : "每次最多只能选择500条订单,请重新选择！");
                return;
            }
            if (isZhuzhu && first)
            {
                OrderListPresenter.OnStartZhuzhuExpressCheck(orders);
            }
            else if (isZhuzhu)
            {
                OrderListPresenter.OnStartZhuzhuExpressQurey(orders);
            }
            else if (first)
            {
                OrderListPresenter.UpdateOrderDeliveryMessage(orders);
            }
            else
            {
                OrderListPresenter.OnStartExpressSearch(orders);
            }
        }

        /// <summary>
        /// 保存: the receiver's city and district that 设置 chose, on the order the detail shows.
        /// </summary>
        private void SaveCity()
        {
            if (_preOrderEntity == null)
            {
                return;
            }
            Bill_order order = OrderListPresenter.GetBillOrderById(_preOrderEntity.billOrder.Id);
            order.Receiverdistrict = txtCity.Text.Trim();
            order.PddReceiverDistrict = txtCity.Text.Trim();
            order.Receiverdistrictid = _distinctId;
            if (OrderListPresenter.SaveOrderDetail(order))
            {
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                BatchEditRefresh(new List<Bill_order> { order });
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
