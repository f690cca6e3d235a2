/*
 * Menu-click handlers for the order grid, part of the OrderListView partial class. Most forward
 * straight to OrderListPresenter to open a settings or info view. Others copy values from selected
 * rows to the clipboard, or set the private _searchPropertyValue filter around a SearchData call.
 * The waybill handlers fetch the selected orders through GetSelectedOrderWithSort and test every
 * order against each rule in turn. They stop with a message at the first rule any order fails and
 * reach the presenter only if all pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using Jalrero.Print;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Other;
using jalrero.Common.Common;
using jalrero.MTOrderPrint.View.TopClass;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Consignee;
using Jalrero.OrderCommon.Common;
using jalrero.MTOrderPrint.Common.Common;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

namespace jalrero.MTOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        #region 菜单事件
        /// <summary>
        /// 复制属性
        /// </summary>
        private void tsCopyProperty_Click(object sender, EventArgs e)
        {
            // Non-empty cell values are joined with semicolons in SelectedRows order. Example:
            // "Red", "", "Blue" builds "Red;Blue;", and the trailing separator is trimmed to
            // "Red;Blue".
            string property = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dgvr in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dgvr.Cells["productSellPropertys"].Value)))
                    {
                        property +=dgvr.Cells["productSellPropertys"].Value+";";
                    }                   
                }
            }
            // If no row had a value, the clipboard is left untouched.
            if (!string.IsNullOrEmpty(property.TrimEnd(';')))
            {
                Clipboard.SetText(property.TrimEnd(';'));
            }
        }

        /// <summary>
        /// 查询物流信息
        /// </summary>
        private void tsSearchWaybillCodeInfo_Click(object sender, EventArgs e)
        {
            // Opens a fixed external lookup page in the default browser. No order data is passed
            // to it.
            UrlUtil.OpenUrlUseDefaultBrowser(@"https://waybill.wuliu.taobao.com/waybillsQuery.htm?spm=a1z3x.7846489.0.0.3ecb215dsq44Yx");
        }

        /// <summary>
        /// 查看相同属性订单
        /// </summary>
        private void tsSelectOrderBySellerProperty_Click(object sender, EventArgs e)
        {
            // Reads the focused row rather than the selection.
            string propertyValue = DataConvert.ToString(dgvOrderList.CurrentRow.Cells["productSellPropertys"].Value);
            if (!string.IsNullOrEmpty(propertyValue))
            {
                _searchPropertyValue = propertyValue;
                SearchData();
            }
            // The filter is cleared right after SearchData, so it applies to that one search only.
            _searchPropertyValue = string.Empty;
        }

        /// <summary>
        /// 触发加载TMS信息设置事件
        /// </summary>
        private void tsTMSInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowTMSSetView();
        }

        /// <summary>
        /// 删除并导出订单
        /// </summary>
        private void ToolsDeleteAndExPort_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<int> OrderIdList = new List<int>();
            // IDs are collected in grid display order by scanning every row, not in SelectedRows
            // order.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    OrderIdList.Add(DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value));
                }
            }
            OrderListPresenter.ShowExportView(OrderIdList,true);
        }

        /// <summary>
        /// 打印退货单
        /// </summary>
        private void tsPrintRefundOrder_Click(object sender, EventArgs e)
        {
            // The shared _isPringRefund field is set before calling BatchPrintLogistics, which is
            // in the same class.
            _isPringRefund = true;
            BatchPrintLogistics();
        }

        /// <summary>
        /// 复制快递公司
        /// </summary>
        private void tsCopyShipcompanyName_Click(object sender, EventArgs e)
        {
            string logisticsCompany = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dgvr in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dgvr.Cells["logisticsCompany"].Value)))
                    {
                        // Same joining rule as the property copy: empty cells are skipped and the
                        // trailing semicolon is trimmed.
                        logisticsCompany += dgvr.Cells["logisticsCompany"].Value + ";";
                    }                   
                }
            }
            if (!string.IsNullOrEmpty(logisticsCompany.TrimEnd(';')))
            {
                Clipboard.SetText(logisticsCompany.TrimEnd(';'));
            }
        }

        /// <summary>
        /// 触发加载京东青龙编码设置事件 
        /// </summary>
        private void tsSetJDCode_Click(object sender, EventArgs e)
        {      
            OrderListPresenter.ShowJDCodeView();
        }

        /// <summary>
        /// 打印底单
        /// </summary>
        private void tsPrintBottomSheet_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.CurrentRow == null)
            {
                return;
            }
            // The user config value is "true" only while the bottom-sheet view is shown, and is
            // set back to "false" once the call returns.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "true");
            // The cell value is converted with ToString before DataConvert.ToInt, so the cell must
            // hold a value.
            int orderId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderId"].Value.ToString());
            Bill_order order = OrderListPresenter.GetOrder(orderId);
            OrderListPresenter.ShowPrintBottomSheetView(order);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
        }

        /// <summary>
        /// 触发加载配置京东超区打印事件
        /// </summary>
        private void tsPrintSuperZoneOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowJDSuperZoneSet();
        }

        /// <summary>
        /// 获取新的京东青龙编码
        /// </summary>
        private void tsGetJDNewCode_Click(object sender, EventArgs e)
        {
            bool isHasLogisticno = true;
            bool isHasShop = false;
            bool isJDWaybillShip = true;
            IList<Bill_order> orders = new List<Bill_order>();
            // A null result means there is nothing to act on, so the handler returns without a
            // message.
            var ordersWithSort = GetSelectedOrderWithSort(false,true,false,ref orders);
            if (ordersWithSort == null) return;
            foreach (var item in ordersWithSort)
            {
                // First rule: every order's print template name must contain the fixed marker
                // text; one mismatch rejects the whole selection.
                if (!item.Logisticsprinttmpname.Contains("京东"))
                {
                    isJDWaybillShip = false;
                    break;
                }
            }
            if (!isJDWaybillShip)
            {
                XtraMessageBox.Show("已选中订单中包含非京东快递的订单，请重新选择！");
                return;
            }
            // Second rule: every order must already have a Logisticsno.
            foreach (var item in ordersWithSort)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    isHasLogisticno = false;
                    break;
                }
                isHasLogisticno = true;
            }
            if (!isHasLogisticno)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }
            // Third rule: every order must have a non-empty PrintedShopId text.
            foreach (var item in ordersWithSort)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    isHasShop = true;
                    break;
                }
                isHasShop = false;
            }
            if (isHasShop)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }
            // Only after all three rules pass is the user asked to confirm before the presenter
            // fetches new codes.
            DialogResult dir = XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel);
            if (dir == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.GetNewJDCode(ordersWithSort);
        }

        /// <summary>
        /// 触发手机端列表数量设置提示事件
        /// </summary>
        private void tsNumsCountTip_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowNumsCountTip();
        }

        /// <summary>
        /// 触发加载快递鸟接口服务设置事件
        /// </summary>
        private void tsKdnServiceSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowKdnServiceView();
        }

        /// <summary>
        /// 触发清除所有打印记录事件
        /// </summary>
        private void tsCleanPrintData_Click(object sender, EventArgs e)
        {
            OrderListPresenter.DeleteSplitRecordAll();
        }

        /// <summary>
        /// 触发加载快递鸟电子面单余额对账事件
        /// </summary>
        private void tsKdnCount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowKdnCountView();
        }

        /// <summary>
        /// 触发取消拼多多电子面单事件
        /// </summary>
        private void tsCancelPddWaybillCode_Click(object sender, EventArgs e)
        {
            bool isHasLogisticno = true;
            bool isHasShop = false;
            bool isPddShopWaybill = false;
            IList<Bill_order> orders = new List<Bill_order>();
            // Same selection fetch as the code-renewal handler. Cancellation checks Logisticsno
            // and PrintedShopId in that order, then its own template-name rule.
            var ordersWithSort = GetSelectedOrderWithSort(false, true, false, ref orders);
            if (ordersWithSort == null) return;
            foreach (var item in ordersWithSort)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    isHasLogisticno = false;
                    break;
                }
                isHasLogisticno = true;
            }
            if (!isHasLogisticno)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            foreach (var item in ordersWithSort)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    isHasShop = true;
                    break;
                }
                isHasShop = false;
            }
            if (isHasShop)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }
            // Orders whose template name contains this marker must use a separate cancel command,
            // so any one of them rejects the whole batch.
            foreach (var item in ordersWithSort)
            {
                if (item.Logisticsprinttmpname.Contains("网点账号"))
                {
                    isPddShopWaybill = true;
                    break;
                }
            }
            if (isPddShopWaybill)
            {
                XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }
            // Unlike the code-renewal handler, no confirmation prompt is shown before the
            // presenter call.
            OrderListPresenter.PddWaybillDisCard(ordersWithSort);
        }

        /// <summary>
        /// 触发加载打印前提示设置事件
        /// </summary>
        private void tsPrintSetTip_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowPrintTipSet();
        }

        /// <summary>
        /// 触发分享事件
        /// </summary>
        private void tsWaybillShare_Click(object sender, EventArgs e)
        {
            int flag = OrderListPresenter.ShowShareView();
            // A return of 0 opens the share list view; any other value opens the shared-with-me
            // view.
            if (flag==0)
            {
                OrderListPresenter.ShowShareListView();
            }
            else
            {
                OrderListPresenter.ShowBeSharedView();
            }            
        }
        #endregion
    }
}
