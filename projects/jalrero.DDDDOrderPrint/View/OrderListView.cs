/*
 * Handles the order grid's menu items and toolbar buttons: each handler reads the selected or
 * focused rows of dgvOrderList, validates them, and passes order ids or orders on to
 * OrderListPresenter, which opens views or carries out the work. Several handlers share
 * GetSelectedOrderWithSort and treat a null result as a silent stop. Two fields carry one-shot
 * state into shared routines: _searchPropertyValue is set just around SearchData, and
 * _isPringRefund is set before BatchPrintLogistics. The bottom-sheet handler toggles a user config
 * flag and resets it in a finally block.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors.Repository;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.View
{
    /// <summary>
    /// 订单列表
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 鼠标经过时快递分拣策略的提示
        /// <summary>
        /// 鼠标经过时快递分拣策略的提示
        /// </summary>
        private void btnShipSorting_MouseEnter(object sender, EventArgs e)
        {
            // A new ToolTip is created on every mouse enter and attached to the button; ShowAlways
            // lets it appear even when the containing form is not active.
            ToolTip ktoolTip = new ToolTip { ShowAlways = true };
            ktoolTip.SetToolTip(this.btnShipSorting, "快递分拣策略，即可设置快递公司对应的省市区，通过设置的策略，用户可查询每个快递公司对应的订单，从而减少盲区或异常地区的订单打印。");
        }
        #endregion

        #region 复制商品属性
        /// <summary>
        /// [菜单入口] 复制商品属性
        /// </summary>
        private void tsCopyProperty_Click(object sender, EventArgs e)
        {
            // Each non-empty cell value is appended with a trailing comma; for example, cells "红色"
            // and "蓝色" build "红色,蓝色," and TrimEnd leaves "红色,蓝色". Rows with a null or empty cell
            // are skipped, so they add no empty entries.
            string copyProperty = string.Empty;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in this.dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["productSellPropertys"].Value)))
                    {
                        copyProperty += dr.Cells["productSellPropertys"].Value + ",";
                    }
                }
            }

            // Clipboard.SetText rejects an empty string, so the copy is skipped when no selected
            // row had a value.
            if (!string.IsNullOrEmpty(copyProperty.TrimEnd(',')))
            {
                Clipboard.SetText(copyProperty.TrimEnd(','));
            }
        }
        #endregion

        #region 电子面单查询回传结果
        /// <summary>
        /// [菜单入口] 电子面单查询回传结果
        /// </summary>
        private void tsSearchWaybillCodeInfo_Click(object sender, EventArgs e)
        {
            // Opens a fixed query page in the default browser; nothing from the grid or the
            // selected orders is passed to it.
            UrlUtil.OpenUrlUseDefaultBrowser("https://waybill.wuliu.taobao.com/waybillsQuery.htm?spm=a1z3x.7846489.0.0.3ecb215dsq44Yx");
        }
        #endregion

        #region 根据商品属性搜索
        /// <summary>
        /// [菜单入口] 根据商品属性搜索
        /// </summary>
        private void tsSelectOrderBySellerProperty_Click(object sender, EventArgs e)
        {
            // CurrentRow is the row with the focus cell, which can differ from the selected rows;
            // no row or an empty cell searches nothing.
            string searchProperty = this.dgvOrderList.CurrentRow == null ? string.Empty : DataConvert.ToString(this.dgvOrderList.CurrentRow.Cells["productSellPropertys"].Value);
            // An empty property leaves the current list untouched instead of running an unfiltered
            // search.
            if (!string.IsNullOrEmpty(searchProperty))
            {
                // The field holds the search value only for the duration of SearchData.
                _searchPropertyValue = searchProperty;
                SearchData();
            }
            // Cleared on every path so later searches from other controls run without the property
            // filter.
            _searchPropertyValue = string.Empty;
        }
        #endregion

        #region 集团版必备信息设置
        /// <summary>
        /// [菜单入口] 集团版卖家发货地址信息设置
        /// </summary>
        private void tsTMSInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowTMSSetView();
        }
        #endregion

        #region 导出
        /// <summary>
        /// [菜单入口] 导出Excel
        /// </summary>
        private void ToolsDeleteAndExPort_Click(object sender, EventArgs e)
        {
            // At least one selected row is required before anything is exported.
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            //获取选中明细的订单编号
            IList<int> orderIds = new List<int>();
            // Walking all rows by index, not SelectedRows, keeps the ids in grid order; selecting
            // row 3 and then row 1 still gives row 1's id first.
            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
            {
                if (this.dgvOrderList.Rows[i].Selected)
                {
                    orderIds.Add(DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value));
                }
            }

            OrderListPresenter.ShowExportView(orderIds, true);
        }
        #endregion

        #region 批量打印退款打单记录
        /// <summary>
        /// [菜单入口] 批量打印退款打单记录
        /// </summary>
        private void tsPrintRefundOrder_Click(object sender, EventArgs e)
        {
            // The flag is set here and not reset in this handler; ordinary printing reaches the
            // same BatchPrintLogistics routine.
            _isPringRefund = true;
            BatchPrintLogistics();
        }
        #endregion

        #region 复制物流公司名称
        /// <summary>
        /// [菜单入口] 复制物流公司名称
        /// </summary>
        private void tsCopyShipcompanyName_Click(object sender, EventArgs e)
        {
            // Same join-and-trim steps as the property copy, reading the logisticsCompany column
            // instead.
            string copyProperty = string.Empty;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in this.dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["logisticsCompany"].Value)))
                    {
                        copyProperty += dr.Cells["logisticsCompany"].Value + ",";
                    }
                }
            }

            if (!string.IsNullOrEmpty(copyProperty.TrimEnd(',')))
            {
                Clipboard.SetText(copyProperty.TrimEnd(','));
            }
        }
        #endregion

        #region 设置京东取号信息
        /// <summary>
        /// [菜单入口] 设置京东取号信息
        /// </summary>
        private void tsSetJDCode_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowJDCodeView();
        }
        #endregion

        #region 京东商家自助打印底单
        /// <summary>
        /// [菜单入口] 京东商家自助打印底单
        /// </summary>
        private void tsPrintBottomSheet_Click(object sender, EventArgs e)
        {
            // The BottomSheetValue flag is set to true only around the bottom-sheet dialog and
            // reset to false after it; every return path, including the early return for orders
            // with EncryptedData, resets the flag.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "true");
            try
            {
                // Both this early return and the one below still run the finally block, so the
                // config flag never stays "true".
                if (this.dgvOrderList.CurrentRow == null || string.IsNullOrEmpty(DataConvert.ToString(this.dgvOrderList.CurrentRow.Cells["colOrderId"].Value)))
                {
                    return;
                }
                int orderId = DataConvert.ToInt(this.dgvOrderList.CurrentRow.Cells["colOrderId"].Value);

                // The order is loaded again by id, so the check below uses the stored
                // EncryptedData rather than the grid's cells.
                var order = OrderListPresenter.GetOrder(orderId);
                // An order with any EncryptedData value is refused, and the bottom-sheet view is
                // never opened.
                if (!string.IsNullOrEmpty(order.EncryptedData))
                {
                    XtraMessageBox.Show("菜鸟单号不支持打印底单，可选择“打印快递单”功能进行重新打印！ ");
                    return;
                }
                
                OrderListPresenter.ShowPrintBottomSheetView(order);
            }
            finally
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
            }
        }
        #endregion

        #region 京东商家自助打印超区件
        /// <summary>
        /// [菜单入口] 京东商家自助打印超区件
        /// </summary>
        private void tsPrintSuperZoneOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowJDSuperZoneSet();
        }
        #endregion

        #region 京东获取一个新的电子面单号
        /// <summary>
        /// [菜单入口] 京东获取一个新的电子面单号
        /// </summary>
        private void tsGetJDNewCode_Click(object sender, EventArgs e)
        {
            // Three flags drive three checks that run in order: template name, printed waybill
            // number, then shop id. Each loop stops at the first order that fails, and only that
            // check's message is shown.
            bool hasPrintedLogNo = true;
            bool hasShopId = false;
            bool hasNotJDSender = true;

            IList<Bill_order> orders = new List<Bill_order>();
            // A null result ends the handler with no message from here.
            IList<Bill_order> selectOrders = GetSelectedOrderWithSort(false, true,false, ref orders);
            if (selectOrders == null)
            {
                return;
            }

            // hasNotJDSender stays true only if every selected template name contains the marker
            // text, so true means all orders passed this check.
            foreach (var order in selectOrders)
            {
                if (!order.Logisticsprinttmpname.Contains("京东"))
                {
                    hasNotJDSender = false;
                    break;
                }
            }

            if (!hasNotJDSender)
            {
                XtraMessageBox.Show("已选中订单中包含非京东快递的订单，请重新选择！");
                return;
            }

            // hasPrintedLogNo turns false as soon as any order has an empty Logisticsno. For
            // example, with numbers "A", "", "B" the loop stops at the second order.
            foreach (var order in selectOrders)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    hasPrintedLogNo = false;
                    break;
                }
                hasPrintedLogNo = true;
            }

            if (!hasPrintedLogNo)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }

            foreach (var order in selectOrders)
            {
                // hasShopId turns true as soon as an order's PrintedShopId converts to an empty
                // string, which blocks the request.
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    hasShopId = true;
                    break;
                }
                hasShopId = false;
            }

            if (hasShopId)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }

            // The request only goes out after the user confirms; Cancel returns without changes.
            DialogResult result = XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示",
                                                                  MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }
            // Reached only when every selected order has passed all three checks.
            OrderListPresenter.GetNewJDCode(selectOrders);
        }
        #endregion

        /// <summary>
        /// [菜单入口] 查看电子面单数量详细示意
        /// </summary>
        private void tsNumsCountTip_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowNumsCountTip();
        }

        #region 快递鸟电子面单配置信息设置
        /// <summary>
        /// [菜单入口] 快递鸟电子面单配置信息设置
        /// </summary>
        private void tsKdnServiceSet_Click(object sender, EventArgs e)
        {
           OrderListPresenter.ShowKdnServiceView();
        }

        /// <summary>
        /// [菜单入口]合并拆分订单信息
        /// </summary>
        private void tsCleanPrintData_Click(object sender, EventArgs e)
        {
            // 删除合并拆分订单信息
            OrderListPresenter.DeleteSplitRecordAll();
        }
        #endregion

        #region 取消拼多多电子面单
        /// <summary>
        /// [菜单入口] 取消拼多多电子面单
        /// </summary>
        private void tsCancelPddWaybillCode_Click(object sender, EventArgs e)
        {
            // The checks mirror the new-code handler: printed number, then shop id, then a refusal
            // for orders whose template names an outlet account.
            bool hasPrintedLogNo = true;
            bool hasShopId = false;
            bool hasDataCloud = false;

            IList<Bill_order> orders = new List<Bill_order>();
            IList<Bill_order> selectOrders = GetSelectedOrderWithSort(false, true,false, ref orders);

            if (selectOrders == null)
            {
                return;
            }

            foreach (var order in selectOrders)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    hasPrintedLogNo = false;
                    break;
                }
                hasPrintedLogNo = true;
            }

            if (!hasPrintedLogNo)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }

            foreach (var order in selectOrders)
            {
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    hasShopId = true;
                    break;
                }
                hasShopId = false;
            }

            if (hasShopId)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }
            
            foreach (var order in selectOrders)
            {
                // One such order blocks the whole batch and points the user to the separate
                // outlet-account cancel action.
                if (order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    hasDataCloud = true;
                    break;
                }
            }

            if (hasDataCloud)
            {
                XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }

            // The setting defaults to "ByShop". Only "ByPDD" and "ByNotPDD" call the discard, with
            // false and true respectively. The default or any other value does nothing and shows
            // no message.
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (printType == "ByPDD")
            {
                OrderListPresenter.PddWaybillDisCard(selectOrders, false);
            }
            else if (printType == "ByNotPDD")
            {
                OrderListPresenter.PddWaybillDisCard(selectOrders, true);
            }
        }
        #endregion

        #region 菜鸟电子面单分点发货提示设置
        /// <summary>
        /// 菜鸟电子面单分点发货提示设置
        /// </summary>
        private void tsPrintSetTip_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowPrintTipSet();
            
        }
        #endregion

        #region 授权网点筛选设置
        /// <summary>
        /// 授权网点筛选设置
        /// </summary>
        private void tsKdWdFilter_Click(object sender, EventArgs e)
        {
            // This dialog is created and shown directly rather than through the presenter.
            KDWDFilterView view = new KDWDFilterView();
            view.ShowDialog();
        }
        #endregion

        #region 非拼多多账号授权设置
        private void tsNotPddInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowNotPddSetView();
        }
        #endregion

        #region 淘宝、拼多多订单迁移
        /// <summary>
        /// 淘宝、拼多多订单迁移
        /// </summary>
        private void tsMigration_Click(object sender, EventArgs e)
        {
            // The shop id comes from the shop combo box's SelectedValue, converted with
            // DataConvert.ToInt.
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            OrderListPresenter.BatchMigrationOrderList(shopId);
        }
        #endregion

        #region 电子面单共享
        /// <summary>
        /// 电子面单共享
        /// </summary>
        private void tsdWaybillCodeShare_Click(object sender, EventArgs e)
        {
            // A return value of 0 opens the share list view; any other value opens the
            // shared-with-me view.
            var isOpen = OrderListPresenter.ShowShareView();
            if (isOpen == 0)
            {
                OrderListPresenter.ShowShareListView();
            }
            else
            {
                OrderListPresenter.ShowBeSharedView();
            }
        }
        #endregion

        private void tstipSet_Click(object sender, EventArgs e)
        {
            // Load is called before ShowDialog so the view's settings are in place when it
            // appears.
            AllSetView view = new AllSetView();
            view.Load();

            view.ShowDialog();
        }

        #region 电子面单取消回传
        /// <summary>
        /// 电子面单取消回传
        /// </summary>
        private void tswaybillcancel_Click(object sender, EventArgs e)
        {
            // Two checks run in order: every order must have a Logisticsno, and no order may have
            // State 1.
            bool hasPrintedLogNo = true;
            bool isAllDoing = true;

            IList<Bill_order> orders = new List<Bill_order>();
            IList<Bill_order> selectOrders = GetSelectedOrderWithSort(false, true, false, ref orders);
            if (selectOrders == null)
            {
                return;
            }

            // The loop stops at the first order without a number, and the message for that check
            // is shown.
            foreach (var order in selectOrders)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    hasPrintedLogNo = false;
                    break;
                }
                hasPrintedLogNo = true;
            }

            if (!hasPrintedLogNo)
            {
                XtraMessageBox.Show("已选中订单中有部分订单未打印电子面单，不能进行电子面单取消回传操作！");
                return;
            }

            foreach (var order in selectOrders)
            {
                // A single order with State 1 blocks the whole batch. The message treats State 1
                // as a waybill not yet sent back.
                if (order.State == 1)
                {
                    isAllDoing = false;
                    break;
                }
                isAllDoing = true;
            }

            if (isAllDoing == false)
            {
                XtraMessageBox.Show("已选中订单中有部分未回传的电子面单，不能进行电子面单取消回传操作！");
                return;
            }
            // Reached only when every selected order has a number and none has State 1.
            OrderListPresenter.CJDDWaybillCancel(selectOrders);
        }
        #endregion

        #region 解决DataGridView加载照片铺满显示不下的问题
        /// <summary>
        /// 解决DataGridView加载照片铺满显示不下的问题
        /// </summary>
        private void dgvOrderProduct_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Negative indexes belong to header cells, which have no cell value to replace.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }

            // A fallback image from ToolServer replaces the value that failed to display. If no
            // image is returned, the cell is left as it is.
            Image img = ToolServer.GetSysImg(57, false);
            if (img != null)
            {
                // The image is written into the grid that raised the event.
                ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = img;
            }
        }
        #endregion
    }
}
