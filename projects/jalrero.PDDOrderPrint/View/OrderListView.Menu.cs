// OrderListView (right-click and tool-bar jobs, see OrderListView.cs and .Jobs.cs): the rest of the Mengtui tool's first-commit list view's
// items (part 232, a copy of this tool's that calls the same OrderListPresenter), each with its handler's checks and calls there
// (OrderListView.SearchAndContextMenu.cs, .BatchEdit.cs, .WaybillAndPaging.cs, .ExpressCheck.cs, .MenuEvents.cs): the print and ship states, 批量发货提醒, 批量更新订单状态, 回收拼多多/菜鸟运单号, 创建百世供应链订单,
// the choosing and copying items, 重新下载选中订单, 清理打单缓存, 删除并导出订单, 作废订单 and 恢复订单; the tool bar's 发货 as part 232's 批量发货 and
// 删除 as its 删除订单; a right-click on a chosen row keeps the rows chosen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.View
{
    public partial class OrderListView
    {
        private ToolStripItem tsAbandonOrder, tsRecoveryOrder;
        private string _searchPropertyValue = string.Empty;
        private List<DataGridViewRow> _rightClickRows;

        /// <summary>
        /// The last groups of part 232's menu; a right-click shows 作废订单 and 恢复订单 by the state box (已作废订单: 恢复 only, 所有订单: both,
        /// others: 作废 only) and keeps the chosen rows chosen when it falls on one of them.
        /// </summary>
        private void AddMenuJobs()
        {
            contextMenuOrder.Items.Add(new ToolStripSeparator());
            contextMenuOrder.Items.Add("全选", null, delegate { grdOrders.SelectAll(); });
            contextMenuOrder.Items.Add("反选", null, delegate
            {
                List<DataGridViewRow> others = grdOrders.Rows.Cast<DataGridViewRow>().Where(r => !r.Selected).ToList();
                grdOrders.ClearSelection();
                others.ForEach(r => r.Selected = true);
            });
            contextMenuOrder.Items.Add("全不选", null, delegate { grdOrders.ClearSelection(); });
            contextMenuOrder.Items.Add("查询该销售属性所有订单", null, delegate { SearchBySellProperty(); });
            contextMenuOrder.Items.Add("选中该买家所有订单", null, delegate { SelectBuyersOrders(); });
            contextMenuOrder.Items.Add(new ToolStripSeparator());
            contextMenuOrder.Items.Add("复制订单编号", null, delegate { CopySelected(o => o.Ordercode); });
            contextMenuOrder.Items.Add("复制销售属性", null, delegate { CopySelected(o => o.ProductSellPropertys); });
            contextMenuOrder.Items.Add("复制运单号", null, delegate { CopySelected(o => o.Logisticsno); });
            contextMenuOrder.Items.Add("复制快递公司名称", null, delegate { CopySelected(o => o.Logisticscompany); });
            contextMenuOrder.Items.Add("重新下载选中订单", null, delegate { ReDownloadSelected(); });
            contextMenuOrder.Items.Add("清理打单缓存", null, delegate { OrderListPresenter.DeleteSplitRecordAll(); });
            contextMenuOrder.Items.Add(new ToolStripSeparator());
            contextMenuOrder.Items.Add("删除并导出订单", null, delegate { DeleteAndExport(); });
            tsAbandonOrder = contextMenuOrder.Items.Add("作废订单（可在已作废订单列表中找回）", null, delegate { AbandonOrders(); });
            tsRecoveryOrder = contextMenuOrder.Items.Add("恢复订单", null, delegate { RecoverOrders(); });

            grdOrders.MouseDown += delegate (object sender, MouseEventArgs e)
            {
                int state = ValueOf(cmbOrderState, 0);
                tsRecoveryOrder.Visible = state == 5 || state == -1;
                tsAbandonOrder.Visible = state != 5;
                int row = grdOrders.HitTest(e.X, e.Y).RowIndex;
                _rightClickRows = e.Button == MouseButtons.Right && row >= 0 && grdOrders.Rows[row].Selected ? grdOrders.SelectedRows.Cast<DataGridViewRow>().ToList() : null;
            };
            // Mono's grid chooses the clicked row alone on any button: the rows chosen before come back as the menu opens
            contextMenuOrder.Opening += delegate
            {
                if (_rightClickRows != null)
                {
                    _rightClickRows.ForEach(r => r.Selected = true);
                    _rightClickRows = null;
                }
            };
            // 已作废订单 can be neither printed as express slips nor shipped
            cmbOrderState.SelectedIndexChanged += delegate
            {
                foreach (Control button in Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).Where(c => c.Text == "打印快递单" || c.Text == "发货"))
                {
                    button.Enabled = ValueOf(cmbOrderState, 0) != 5;
                }
            };
        }

        /// <summary>
        /// False (with part 232's message) when an abandoned order is among the orders.
        /// </summary>
        private static bool NoAbandoned(IEnumerable<Bill_order> orders, string job)
        {
            if (orders.Any(o => o.Isdelete == 1))
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单" + job + "。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The chosen orders' ids in the list's order; none: 请先选择操作的订单! and null.
        /// </summary>
        private IList<int> GetSelectCode()
        {
            IList<int> ids = grdOrders.Rows.Cast<DataGridViewRow>().Where(r => r.Selected && r.Tag is Bill_order).Select(r => ((Bill_order)r.Tag).Id).ToList();
            if (ids.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return ids;
        }

        /// <summary>
        /// 发货 (part 232's 批量发货): the chosen orders' print mark and state as stored, then as the platform has them; waiting orders whose
        /// express slip is printed ship, those not printed too if the user agrees (DeliveryMessage), orders in after-sale are left out; the
        /// orders not waiting and those left out are counted.
        /// </summary>
        private void BatchSendGoods()
        {
            IList<Bill_order> chosen = SelectedOrders();
            if (!HasSelection() || !NoAbandoned(chosen, "发货"))
            {
                return;
            }
            int stateCount = 0;
            List<Bill_order> printed = new List<Bill_order>();
            List<Bill_order> notPrinted = new List<Bill_order>();
            ExcuteUseProgessBar.Excute("加载数据", delegate (object[] parms)
            {
                foreach (Bill_order order in chosen)
                {
                    Bill_order stored = OrderListPresenter.GetBillOrderById(order.Id);
                    order.Islogisticsprinted = stored.Islogisticsprinted;
                    order.State = stored.State;
                    if (order.State != 1)
                    {
                        stateCount++;
                    }
                    else
                    {
                        (order.Islogisticsprinted == 0 ? notPrinted : printed).Add(order);
                    }
                }
                OrderListPresenter.GetOrderStatus(notPrinted);
                OrderListPresenter.GetOrderStatus(printed);
                return null;
            });
            if (notPrinted.Count > 0 && OrderListPresenter.DeliveryMessage() == DialogResult.OK)
            {
                printed.AddRange(notPrinted);
            }
            IList<Bill_order> afterSale = OrderListPresenter.GetAfterSaleOrders(printed);
            if (afterSale != null && afterSale.Count > 0)
            {
                stateCount += printed.RemoveAll(o => afterSale.Contains(o));
                XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            OrderListPresenter.OnBatchSendItem(stateCount, printed, false);
        }

        /// <summary>
        /// 删除 (part 232's 删除订单): printed but not shipped orders lose their waybill number, so their deletion is asked first.
        /// </summary>
        private void DeleteOrders()
        {
            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }
            string printed = string.Join(",", OrderListPresenter.GetOrderListByIds(ids).Where(o => o.State == 1 && o.Islogisticsprinted == 1).Select(o => o.Ordercode));
            if (printed.Length > 0)
            {
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                {
                    return;
                }
                OrderListPresenter.OnBatchDeleteOrder(ids);
                Log.WriteLog("拼多多平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + printed);
                return;
            }
            OrderListPresenter.OnBatchDeleteOrder(ids);
            Log.WriteLog("拼多多平台：手动删除订单，删除数量为" + ids.Count + "单，操作时间：" + DateTime.Now);
        }

        private void DeleteAndExport()
        {
            if (grdOrders.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OrderListPresenter.ShowExportView(GetSelectCode(), true);
        }

        /// <summary>
        /// 批量修改 → 设置快递单/发货单已打印/未打印: under 全部打印状态 the result is told.
        /// </summary>
        private void SetPrintState(bool isPrinted, bool isLogistisc)
        {
            if (!NoAbandoned(SelectedOrders(), isLogistisc ? "修改快递单打印状态" : "修改发货单打印状态"))
            {
                return;
            }
            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }
            bool done = OrderListPresenter.SetLogistiscOrDeliveryPrintState(ids, isPrinted, isLogistisc);
            if (ValueOf(cmbPrintState, -1) == -1)
            {
                XtraMessageBox.Show(done ? "设置订单打印状态成功！" : "设置订单打印状态失败！");
            }
        }

        /// <summary>
        /// 批量修改 → 设置订单已发货: the orders are marked shipped here (not on the platform) and the list is searched again.
        /// </summary>
        private void SetDelivered()
        {
            if (!NoAbandoned(SelectedOrders(), "修改订单发货状态"))
            {
                return;
            }
            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }
            if (OrderListPresenter.SetDeliveryState(ids, true))
            {
                XtraMessageBox.Show("设置订单发货状态成功！");
                SearchData();
            }
            else
            {
                XtraMessageBox.Show("设置订单发货状态失败！");
            }
        }

        /// <summary>
        /// 批量发货提醒: the chosen orders as stored get the ship reminder text message.
        /// </summary>
        private void SendSms()
        {
            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }
            IList<Bill_order> orders = ids.Select(id => OrderListPresenter.GetBillOrderById(id)).Where(o => o != null).ToList();
            if (orders.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }
            OrderListPresenter.SendSmsMessage(orders);
        }

        /// <summary>
        /// 批量更新订单状态: the chosen orders' code, shop and state, as the platform has them now.
        /// </summary>
        private void CheckOrderStatus()
        {
            List<Bill_order> orders = SelectedOrders().Select(o => new Bill_order { Ordercode = o.Ordercode, Shopid = o.Shopid, State = o.State }).ToList();
            if (orders.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }
            OrderListPresenter.OnCheckOrderStatus(orders);
        }

        /// <summary>
        /// 回收拼多多运单号 (by the print settings' e-waybill kind, 非拼多多 or 拼多多) and 回收菜鸟运单号 (店铺: cainiao, 账号: TMS, others refused): the
        /// chosen orders must all hold a waybill, none of a branch account (网点账号, which 取消电子面单 takes back).
        /// </summary>
        private void CancelWaybill(bool isPdd)
        {
            if (!HasSelection())
            {
                return;
            }
            IList<Bill_order> orders = SelectedOrders();
            if (orders.Any(o => string.IsNullOrEmpty(o.Logisticsno)))
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            if (orders.Any(o => o.Logisticsprinttmpname != null && o.Logisticsprinttmpname.Contains("网点账号")))
            {
                XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (isPdd)
            {
                OrderListPresenter.PddWaybillDisCard(orders, printType == "ByNotPDD");
                return;
            }
            if (XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            if (printType == "ByShop")
            {
                OrderListPresenter.Cancel(orders);
            }
            else if (printType == "ByAccount")
            {
                OrderListPresenter.TMSDisCard(orders);
            }
            else
            {
                XtraMessageBox.Show("非菜鸟电子面单，不支持回收！", "操作提示");
            }
        }

        /// <summary>
        /// 创建百世供应链订单 of chosen 百世汇通 orders that hold a waybill.
        /// </summary>
        private void CreateBSOrder()
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string error = orders.Any(o => string.IsNullOrEmpty(o.Logisticsno)) ? "当前订单没有运单号，无法创建百世供应链订单！"
                : orders.Any(o => o.Logisticscompany == null || !o.Logisticscompany.Contains("汇通")) ? "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！" : string.Empty;
            if (error.Length > 0)
            {
                XtraMessageBox.Show(error, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string result = OrderListPresenter.CreateBSOrder(orders.Select(o => o.Id).ToList());
            XtraMessageBox.Show(string.IsNullOrEmpty(result) ? "创建百世供应链订单成功" : result, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 查询该销售属性所有订单: one search by the current order's sale properties.
        /// </summary>
        private void SearchBySellProperty()
        {
            Bill_order current = grdOrders.CurrentRow == null ? null : grdOrders.CurrentRow.Tag as Bill_order;
            if (current != null && !string.IsNullOrEmpty(current.ProductSellPropertys))
            {
                _searchPropertyValue = current.ProductSellPropertys;
                SearchData();
            }
            _searchPropertyValue = string.Empty;
        }

        private void SelectBuyersOrders()
        {
            Bill_order current = grdOrders.CurrentRow == null ? null : grdOrders.CurrentRow.Tag as Bill_order;
            if (current == null)
            {
                return;
            }
            foreach (DataGridViewRow row in grdOrders.Rows.Cast<DataGridViewRow>().Where(r => r.Tag is Bill_order && ((Bill_order)r.Tag).Buyernick == current.Buyernick))
            {
                row.Selected = true;
            }
        }

        /// <summary>
        /// The chosen orders' values joined by ';' to the clipboard (none: the clipboard is left).
        /// </summary>
        private void CopySelected(Func<Bill_order, string> value)
        {
            string text = string.Join(";", SelectedOrders().Select(value).Where(v => !string.IsNullOrEmpty(v)));
            if (text.Length > 0)
            {
                Clipboard.SetText(text);
            }
        }

        /// <summary>
        /// 重新下载选中订单: the chosen orders of one shop are downloaded again.
        /// </summary>
        private void ReDownloadSelected()
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders.Select(o => o.Shopid).Distinct().Count() > 1)
            {
                XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                return;
            }
            if (orders.Count > 0)
            {
                OrderListPresenter.DownloadOrder(string.Join(";", orders.Select(o => o.Ordercode)), orders[0].Shopid, true);
            }
        }

        private void AbandonOrders()
        {
            if (!SelectedOrders().Any(o => o.Isdelete == 0))
            {
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> ids = GetSelectCode();
            if (ids != null && XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？",
                "操作提示", MessageBoxButtons.OKCancel) != DialogResult.Cancel)
            {
                OrderListPresenter.AbandonOrder(ids);
            }
        }

        private void RecoverOrders()
        {
            if (!SelectedOrders().Any(o => o.Isdelete == 1))
            {
                XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> ids = GetSelectCode();
            if (ids != null && XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" + Environment.NewLine + "确定要恢复已作废的订单？",
                "操作提示", MessageBoxButtons.OKCancel) != DialogResult.Cancel)
            {
                OrderListPresenter.RecoveryOrder(ids);
            }
        }
    }
}
