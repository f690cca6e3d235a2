// OrderListView (rest): the members of the order list that its part-192 halves call and that no part of this tool holds (paging state,
// the filter boxes' set-up, the grid load, the search and the menu/button handlers), taken from the same view of the Youzan order tool
// (part 104) and, where that has none, of the KS tool (part 127), fitted to this tool's presenter.
using DataRow = System.Data.DataRow;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.Input;
using Jalrero.OrderCommon.Common.Log;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Db;
using Renrafen.LogisticsPrint.LogisticsTemplent;
using Renrafen.LogisticsPrint;
using Renrafen.ToolBox.Alert;
using Renrafen.ToolBox.Common.ExportExcel;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DataStru;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Properties;
using Renrafen.ToolBox.Splash;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System;
using jalrero.Common.SystemEnum;
using jalrero.Common;
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.OrderCommon.Common;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity.Enum;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.View.Properties;
using jalrero.SnOrderPrint.View;
using jalrero.Tool.Sql;
using jalrero.Tool;

namespace jalrero.SnOrderPrint.View
{
    public partial class OrderListView
    {
        /// <summary>
        /// Binds a filter box to its entries (name shown, value handed to the search), as the other tools' boxes are filled.
        /// </summary>
        private static void BindBeans(ComboBox combo, IList<Bean> beans)
        {
            if (beans == null)
            {
                return;
            }
            combo.DisplayMember = "Name";
            combo.ValueMember = "Value";
            combo.DataSource = beans;
        }

        public OrderListView()
        {
            InitializeComponent();
            InitFrozenColumn();
            // the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(splitContainerForAll, splitContainerForAll_Paint, btnSave);
        }

        /// <summary>
        /// 地址打码时一并隐去的中文数字（门牌、楼层等）
        /// </summary>
        private static readonly string[] UpNumArray = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "百", "千" };

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="searchEntity"></param>
        /// <summary>
        /// 按界面上的条件查询（店铺、订单状态、打印状态、关键字、下单时间、排序、排列方式、订单筛选、快递公司）
        /// </summary>
        public void SearchData()
        {
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            int orderState = DataConvert.ToInt(cmbOrderState.SelectedValue);
            int printState = DataConvert.ToInt(cmbPrintState.SelectedValue);
            // The box's hint (its text until the user types) is no keyword.
            string keyWord = txtSearchCondition.Text == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割" ? string.Empty : txtSearchCondition.Text.Trim().Replace("，", ",");
            int orderTimeValue = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            int sortingStyle = cmbSorting.SelectedIndex;
            int unitState = DataConvert.ToInt(cmbSearchCondition.SelectedValue);
            int unite = DataConvert.ToInt(cmbUnite.SelectedValue);
            int shipCompanyId = cmbship.SelectedValue == null ? -1 : DataConvert.ToInt(cmbship.SelectedValue);
            ClearOrderProductDetail();
            if (!_isTurnPage)
            {
                InitPage(true);
                _pageCount = OrderListPresenter.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, out _orderCount, shipCompanyId, unite);
            }
            _isTurnPage = false;
            OrderListPresenter.SearchColumnsAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, _pageNum, "", unite, shipCompanyId);
            ShowPageMessage();
        }

        /// <summary>
        /// 按给定条件查询（工具打开时的第一次查询）
        /// </summary>
        public void SearchData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int unite, int shipCompnayId)
        {
            InitPage(true);
            _pageCount = OrderListPresenter.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, out _orderCount, shipCompnayId, unite);
            OrderListPresenter.SearchColumnsAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, _pageNum, "待发货订单中存在可合并订单，是否优先处理？", unite, shipCompnayId);
            ShowPageMessage();
        }

        private void ShowPageMessage()
        {
            if (_pageCount > 0)
            {
                lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                SetPageEnable(false);
            }
        }
        /// <summary>
        /// 编辑商品简称，商品属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report negative indices and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;
            if (dgv.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                // The lock is taken from the first selected order row. Its products are the ones
                // being edited here.
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1)
                    {
                        // On an abandoned order only a non-empty value is refused and the cell is
                        // reset. Clearing the value is still saved.
                        if (!string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                        {
                            XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                            return;
                        }
                    }
                }
                // The edited text is written back as a string before saving, so the saved value
                // matches what the cell shows.
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                // Short names are saved under the online key, product name, code and shop id
                // rather than the order, so an edit applies to that product, not just this order.
                Bill_itemShortName entity = new Bill_itemShortName();
                entity.Itemshortname = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                entity.Onlinekey = DataConvert.ToString(dgv["colOnlineKey", e.RowIndex].Value);
                entity.Itemname = DataConvert.ToString(dgv["colProductName", e.RowIndex].Value);
                entity.Code = DataConvert.ToString(dgv["colProductCode", e.RowIndex].Value);
                entity.Shopid = DataConvert.ToInt(dgv["colShopId", e.RowIndex].Value);


                OrderListPresenter.SaveProductShortName(entity);
            }
            if (dgv.Columns[e.ColumnIndex].Name == "colSellProp")
            {
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1)
                    {
                        if (!string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                        {
                            XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                            return;
                        }
                    }
                }
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                // Sales properties are saved per order-product row id.
                Bill_orderProduct entity = new Bill_orderProduct();
                entity.Id = DataConvert.ToInt(dgv["colId", e.RowIndex].Value);
                entity.Productsellproperty = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                OrderListPresenter.SaveProductDetail(entity);
            }
        }


        /// <summary>
        /// 存在废弃订单，禁用或可用右键功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            // Filter "5" shows only Restore, "-1" (all orders) shows both Restore and Abandon, and
            // any other state shows only Abandon.
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                tsRecoveryOrder.Visible = true;
                tsAbandonOrder.Visible = false;
            }
            else if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                tsRecoveryOrder.Visible = false;
                tsAbandonOrder.Visible = true;
            }
            else
            {
                tsRecoveryOrder.Visible = true;
                tsAbandonOrder.Visible = true;
            }
            if (e.Button == MouseButtons.Right)
            {
                // The context menu is attached only on a right click, after the item visibility
                // has been set for the current filter.
                dgvOrderList.ContextMenuStrip = contextMenuOrder;
            }
        }
        /// <summary>
        /// 右键菜单-全选订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSelectAll_Click(object sender, EventArgs e)
        {
            dgvOrderList.SelectAll();
        }
        /// <summary>
        /// 右键菜单-反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsReverseSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ReverseSelect();
        }
        /// <summary>
        /// 右键菜单-取消选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsClearSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ClearSelection();
        }
        /// <summary>
        /// 右键菜单-同一客户全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            // The current row sets the buyer. Matching rows are added to the existing selection,
            // which is not cleared first.
            if (dgvOrderList.Rows.Count > 0 && dgvOrderList.CurrentRow != null)
            {
                string buyerNick = DataConvert.ToString(dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                foreach (DataGridViewRow dr in dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(dr.Cells["colbuyerNick"].Value) == buyerNick)
                    {
                        dr.Selected = true;
                    }
                }
            }
        }
        /// <summary>
        /// 右键菜单-批量修改打印项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }
        /// <summary>
        /// 右键菜单-批量修改网店备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }
        /// <summary>
        /// 右键菜单-批量设置发件人信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }
        /// <summary>
        /// 右键菜单-设置快递单已打印状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The stored state is set first and the grid cell text second. The grid text is set
            // only when the update above saved the state.
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }
        /// <summary>
        /// 右键菜单-设置快递单状态-未打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }
        /// <summary>
        /// 右键菜单-设置发货单状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }
        /// <summary>
        /// 右键菜单-发货单状态-未打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }
        /// <summary>
        /// 打印完成后刷新列表快递单和发货单是否已打印信息
        /// </summary>
        /// <param name="orderIdList">订单ID列表</param>
        /// <param name="isPrinted">打印的状态值true已打印</param>
        /// <param name="isLogistisc">是否是快递单</param>
        public void RefreshPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            //如果快递单为已打印状态，且查询条件选择“未打印”状态则需要刷新列表，订单从列表中删除
            if (isLogistisc)
            {
                // A status change removes rows from the list only when the new state no longer
                // fits the print-state filter. For express sheets, filters "0" and "2" drop newly
                // printed orders and "3" and "1" drop newly unprinted ones. For delivery sheets
                // the pairs are "0"/"1" and "3"/"2". Any other combination, including "-1", keeps
                // the rows.
                if (cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "2")
                {
                    if (isPrinted)
                    {
                        BatchDeleteRefresh(orderIdList);
                        return;
                    }
                }
                if (cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "1")
                {
                    if (!isPrinted)
                    {
                        BatchDeleteRefresh(orderIdList);
                        return;
                    }
                }
            }
            else
            {
                if (cmbPrintState.SelectedValue.ToString() == "0" || cmbPrintState.SelectedValue.ToString() == "1")
                {
                    if (isPrinted)
                    {
                        BatchDeleteRefresh(orderIdList);
                        return;
                    }
                }
                if (cmbPrintState.SelectedValue.ToString() == "3" || cmbPrintState.SelectedValue.ToString() == "2")
                {
                    if (!isPrinted)
                    {
                        BatchDeleteRefresh(orderIdList);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// 右键菜单-批量评价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }
        /// <summary>
        /// 右键菜单-批量打印快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }
        /// <summary>
        /// 右键菜单-批量打印发货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }
        /// <summary>
        /// 右键菜单-批量修改订单备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }
        /// <summary>
        /// 批量导出订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            IList<int> ids = new List<int>();
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                // Export passes order ids taken from colOrderId, in the order the selected rows
                // are listed.
                ids.Add(DataConvert.ToInt(dr.Cells["colOrderId"].Value));
            }
            OrderListPresenter.ShowExportView(ids);
        }
        /// <summary>
        /// 右键菜单-复制订单编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            string orderCode = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
                {
                    // Rows with empty codes are skipped. Codes are joined with ";" and the
                    // trailing separator is removed, for example "A;B;" becomes "A;B".
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["orderCode"].Value)))
                    {
                        orderCode += dr.Cells["orderCode"].Value + ";";
                    }
                }
            }
            // Clipboard.SetText throws on an empty string, so nothing is copied when no row had a
            // value.
            if (!string.IsNullOrEmpty(orderCode.TrimEnd(';')))
            {
                Clipboard.SetText(orderCode.TrimEnd(';'));
            }
        }
        /// <summary>
        /// 右键菜单-复制快递单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            string logisticsNo = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["collogisticsNo"].Value)))
                    {
                        logisticsNo += dr.Cells["collogisticsNo"].Value + ";";
                    }
                }
            }
            if (!string.IsNullOrEmpty(logisticsNo.TrimEnd(';')))
            {
                Clipboard.SetText(logisticsNo.TrimEnd(';'));
            }
        }
        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            string code = string.Empty;
            int shopId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
                {
                    // Every selected row's code is appended, empty ones included. The trailing ";"
                    // is removed below.
                    code += dr.Cells["orderCode"].Value + ";";
                    // The first non-zero shop id becomes the reference. Any later row from another
                    // shop stops the whole download with a message.
                    if (shopId == 0)
                        shopId = DataConvert.ToInt(dr.Cells["colOrderShopId"].Value);
                    else if (shopId != 0 && shopId != DataConvert.ToInt(dr.Cells["colOrderShopId"].Value))
                    {
                        XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                        return;
                    }
                }
                
            }
            code = code.TrimEnd(';');
            if (code.Length > 0)
            {
                // true marks a re-download of the listed codes. The toolbar download passes null,
                // 0 and false instead.
                OrderListPresenter.DownloadOrder(code, shopId,true);
            }
        }
        /// <summary>
        /// 右键菜单-删除订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            IList<int> orderIdList = GetSelectCode();
            StringBuilder strLogistics = new StringBuilder();
            if (orderIdList == null)
            {
                return;
            }
            //验证所选中的订单是否有已打印快递单，但是没发货的订单
            IList<Bill_order> orderListInfo = OrderListPresenter.GetOrderListByIds(orderIdList);
            foreach (Bill_order info in orderListInfo)
            {
                // Only orders in State 1 whose express sheet is printed need confirmation, because
                // deleting them loses the waybill number.
                if (info.State == 1 && info.Islogisticsprinted == 1)
                {
                    strLogistics.Append(info.Ordercode + ",");
                }
            }
            // Trim(',') removes the trailing separator, for example "A,B," becomes "A,B". These
            // codes are also written to the log.
            string strLogisticsError = strLogistics.ToString().Trim(',');
            if (!string.IsNullOrEmpty(strLogisticsError))
            {
                DialogResult dialogResult =
                  XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                // Choosing No deletes nothing, including the orders that did not need
                // confirmation.
                if (dialogResult == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(orderIdList);

                    //订单列表手动删除
                    Renrafen.CommonUtil.Log.WriteLog("有赞平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + strLogisticsError);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(orderIdList);
                Renrafen.CommonUtil.Log.WriteLog("有赞平台：手动删除订单，操作时间：" + DateTime.Now);
            }
        }
        /// <summary>
        /// 右键菜单-作废订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            // Abandon needs at least one non-abandoned order in the selection. Already abandoned
            // rows in it are re-marked along with the rest.
            if (!DecideOrderContainsNormalOrder())
            {
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> orderIdList = GetSelectCode();
            if (orderIdList == null)
            {
                return;
            }
            DialogResult dialogResult =
                XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？",
                    "操作提示", MessageBoxButtons.OKCancel);
            if (dialogResult == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.AbandonOrder(orderIdList);
            Bill_order billOrder = null;
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                // Every selected row's Tag is expected to hold its Bill_order. The grid flag, Tag
                // and grey colour are updated locally instead of reloading the list.
                billOrder = dr.Tag as Bill_order;
                billOrder.Isdelete = 1;
                dr.Cells["isDelete"].Value = billOrder.Isdelete;
                dr.Tag = billOrder;
                dr.DefaultCellStyle.BackColor = Color.LightGray;
            }
        }
        /// <summary>
        /// 右键菜单-恢复已废弃的订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            if (!DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> orderIdList = GetSelectCode();
            if (orderIdList == null)
            {
                return;
            }
            DialogResult dialogResult = XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。"
                + Environment.NewLine + "确定要恢复已作废的订单？", "操作提示", MessageBoxButtons.OKCancel);
            if (dialogResult == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.RecoveryOrder(orderIdList);
            Bill_order billOrder = null;
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                billOrder = dr.Tag as Bill_order;
                billOrder.Isdelete = 0;
                dr.Cells["isDelete"].Value = billOrder.Isdelete;
                dr.Tag = billOrder;
                // The alternating row colour is restored by grid index: even indices take
                // defaultColorForFirst, odd ones defaultColorForSecond.
                if (dgvOrderList.Rows.IndexOf(dr) % 2 == 0)
                {
                    dr.DefaultCellStyle.BackColor = defaultColorForFirst;
                }
                else
                {
                    dr.DefaultCellStyle.BackColor = defaultColorForSecond;
                }
            }
        }
        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            OrderListPresenter.DownloadOrder(null, 0,false);
        }
        /// <summary>
        /// 打印订单(快递单)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            // The flag is cleared so that this print path always runs the after-sale lookup.
            _isPringRefund = false;
            BatchPrintLogistics();
        }


        /// <summary>
        /// 批量套打
        /// </summary>
        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }
        /// <summary>
        /// 打印设置
        /// </summary>
        private void tsPrintSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnPrintSet();
        }
        /// <summary>
        /// 管理物流公司
        /// </summary>
        private void tsManageLogistics_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnShipTemplateManage();
        }
        /// <summary>
        /// 发票模板管理
        /// </summary>
        private void tsManagerDelivery_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnInvoiceTmpManage();
        }
        /// <summary>
        /// 管理发件人
        /// </summary>
        private void tsManagerSender_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageDelevery();
        }
        /// <summary>
        /// 商品简称管理
        /// </summary>
        private void tsProductShortName_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageShortTitle();
        }
        /// <summary>
        /// 设置列的显示方式
        /// </summary>
        private void tsColumnVisableSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnColumnShowSetting();
        }
        /// <summary>
        /// 让分割窗体的titlebar在最底下
        /// </summary>
        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            // This runs on every paint, so after a resize the splitter is put back to leave 250
            // pixels below it.
            if (splitContainerForAll.Height - 250 >= splitContainerForAll.Panel1MinSize)
            {
                splitContainerForAll.SplitterDistance = splitContainerForAll.Height - 250;
            }
        }
        /// <summary>
        /// 鼠标进入搜索框时，如果是初始文字内容，则清空
        /// </summary>
        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
            // The box is cleared only when it still holds the exact hint text, so anything the
            // user typed is kept.
            if (this.txtSearchCondition.Text == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                this.txtSearchCondition.Text = string.Empty;
            }
        }
        /// <summary>
        /// 复制商品名称
        /// </summary>
        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            if (this.dgvOrderProduct.CurrentRow == null)
            {
                return;
            }
            string productName = Convert.ToString(this.dgvOrderProduct.CurrentRow.Cells["colProductName"].Value);
            if (!string.IsNullOrEmpty(productName))
            {
                Clipboard.SetText(productName);
            }
        }
        /// <summary>
        /// 批量修改打印信息
        /// </summary>
        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }
        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        private void tsSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }
        /// <summary>
        /// 批量修改卖家信息
        /// </summary>
        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }
        /// <summary>
        /// 手动设置已打快递单
        /// </summary>
        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The stored state is written first and only then is the grid text changed. Both steps
            // use the current selection, so the selection must not change between them. The first
            // flag means printed and the second chooses the shipping label rather than the
            // delivery note.
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }
        /// <summary>
        /// 手动设置未打快递单
        /// </summary>
        private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }
        /// <summary>
        /// 手动设置已打发货单
        /// </summary>
        private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e)
        {

            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }
        /// <summary>
        /// 手动设置未打发货单
        /// </summary>
        private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }
        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            IList<int> tids = GetSelectCode();
            StringBuilder sb = new StringBuilder();
            if (tids == null)
            {
                return;
            }
            IList<Bill_order> billorderlist = OrderListPresenter.GetOrderListByIds(tids);
            foreach (Bill_order billorder in billorderlist)
            {
                // The warning is raised only for orders that are in state 1 and have a printed
                // shipping label.
                if (billorder.State == 1 && billorder.Islogisticsprinted == 1)
                {
                    sb.Append(billorder.Ordercode + ",");
                }
            }
            // Codes are collected with a trailing comma that is trimmed here, so "A,B," becomes
            // "A,B". An empty result means no order needs the warning and deletion goes ahead
            // without asking.
            string str = sb.ToString().Trim(',');
            if (!string.IsNullOrEmpty(str))
            {
                DialogResult dr = XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                // Answering No deletes nothing. Only the confirmed path logs the affected order
                // codes.
                if (dr == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(tids);
                    Log.WriteLog("有赞平台：手动删除订单，操作时间：" + System.DateTime.Now + ",删除的订单编号:" + str);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(tids);
                Log.WriteLog("有赞平台：手动删除订单，操作时间：" + System.DateTime.Now);
            }
        }
        private void btnFollowLogistic_Click(object sender, EventArgs e)
        {
            this.TabControl.SelectedTabPage = this.tabExpressQuery;
        }
        
        //默认浏览器中打开网页
        public static void OpenUrlUseDefaultBrowser(string url)
        {
            try
            {
                // Reads the default value of HKCR\http\shell\open\command to find the program that
                // opens http links.
                string key = @"http\shell\open\command";
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(key, false);
                if (registryKey != null)
                {
                    object objResult = registryKey.GetValue(null, null);
                    if (objResult != null)
                    {
                        // Splitting on quotes puts a quoted program path at index 1. For example,
                        // "\"C:\\b\\b.exe\" \"%1\"" gives C:\b\b.exe. An unquoted command yields a
                        // single element and falls through to IEXPLORE.EXE. The registry command's
                        // own arguments are dropped and the url is passed as the only argument.
                        string[] commandLine = objResult.ToString().Split('"');
                        string programName = string.Empty;

                        if (commandLine.Length >= 2)
                        {
                            programName = commandLine[1];
                            System.Diagnostics.Process.Start(programName, url);
                            return;
                        }
                    }
                }
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("IEXPLORE.EXE", url));
            }
            catch (System.ComponentModel.Win32Exception)
            {
                try
                {
                    // Starts the url through the shell. Any failure here is swallowed, so the call
                    // gives no sign that nothing opened.
                    System.Diagnostics.Process.Start(url);
                }
                catch (Exception)
                {
                }
            }
        }
        public OrderAndProductDetailEntity getPreOrderEntity()
        {
            return preOrderEntity;
        }
        /// <summary>
        /// Rebuilds the order grid from billOrderList with one row per order, keeping the
        /// Bill_order in row.Tag for the selection methods. Buyer phone, mobile, name and street
        /// address are masked before display.
        /// </summary>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            // A collection is forced only when the grid already had rows to drop.
            if (this.dgvOrderList.Rows.Count > 0)
            {
                this.dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            // Above 3000 orders the remark image column is hidden, and the Visible checks in the
            // loop then skip building its image and tooltip for every row. At 3000 or fewer it is
            // shown again.
            if (billOrderList.Count > 3000)
            {
                if (this.dgvOrderList.Columns["colremark"].Visible)
                {
                    this.dgvOrderList.Columns["colremark"].Visible = false;
                }
            }
            else if (!this.dgvOrderList.Columns["colremark"].Visible)
            {
                this.dgvOrderList.Columns["colremark"].Visible = true;
            }
            // colSysType is hidden before the loop, so the Visible check inside never calls
            // GetSysImg while this method fills rows.
            this.dgvOrderList.Columns["colSysType"].Visible = false;
            int index = 0;
            // With an empty list the grid ends empty, and the buttons and the deletion prompt are
            // left untouched.
            if (billOrderList.Count > 0)
            {
                // _orderCount is refreshed only when cmbUnite has its second entry selected.
                // Otherwise it keeps its earlier value.
                if (this.cmbUnite.SelectedIndex == 1)
                {
                    this._orderCount = billOrderList.Count;
                }
                this.DisableOrEnableDetailControls(true);
                using (IEnumerator<Bill_order> enumerator = billOrderList.GetEnumerator())
                {
                    Bill_order order;
                    while (enumerator.MoveNext())
                    {
                        order = enumerator.Current;
                        index = this.dgvOrderList.Rows.Add();
                        DataGridViewRow row = this.dgvOrderList.Rows[index];
                        row.Tag = order;
                        Sys_shop shop = ((List<Sys_shop>) this._shopList).Find(delegate (Sys_shop p) {
                            return p.Id == order.Shopid;
                        });
                        // Captures the untinted back colour of the first two rows before any
                        // BackColor is changed for them, so it must stay ahead of the grey and
                        // print-status tints below.
                        if (index == 0)
                        {
                            this.defaultColorForFirst = row.DefaultCellStyle.BackColor;
                        }
                        else if (index == 1)
                        {
                            this.defaultColorForSecond = row.DefaultCellStyle.BackColor;
                        }
                        // Deleted orders are greyed only while the order-state filter value is
                        // "-1".
                        if ((order.Isdelete == 1) && (this.cmbOrderState.SelectedValue.ToString() == "-1"))
                        {
                            row.DefaultCellStyle.BackColor = Color.LightGray;
                        }
                        row.Cells["colOrderId"].Value = order.Id;
                        // With no matching shop in _shopList, the sys id and shop name cells stay
                        // empty.
                        if (shop != null)
                        {
                            row.Cells["colSysId"].Value = shop.Sysid;
                            if (this.dgvOrderList.Columns["colSysType"].Visible)
                            {
                                row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                            }
                            row.Cells["colShop"].Value = shop.Name;
                        }
                        row.Cells["colSate"].Value = order.State;
                        row.Cells["isDelete"].Value = order.Isdelete;
                        row.Cells["colAppraiseState"].Value = order.Appraisestate;
                        row.Cells["colbuyerNick"].Value = order.Buyernick;
                        if (this.dgvOrderList.Columns["colremark"].Visible)
                        {
                            row.Cells["colremark"].Value = this.GetRemarkImageByState(order.Orderremarkflag);
                            row.Cells["colremark"].ToolTipText = order.Orderremark;
                        }
                        row.Cells["collogisticsNo"].Value = order.Logisticsno;
                        row.Cells["colOrderShopId"].Value = order.Shopid;
                        // Unset dates are blanked. default(DateTime) formats as "0001-01-01
                        // 00:00:00". Every other field is two digits separated by '-', ' ' or ':',
                        // so only year 1 can produce "0001". The same test is used for every date
                        // column below.
                        row.Cells["colSendGoodsTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                        row.Cells["colZxcl"].Value = "在线处理";
                        // Each optional cell is written only when its column name is in
                        // _allColumns, because indexing row.Cells by a name with no matching
                        // column throws.
                        if (this._allColumns.Contains("buyerNick"))
                        {
                            row.Cells["buyerNick"].Value = order.Buyernick;
                        }
                        if (this._allColumns.Contains("receiverPhone"))
                        {
                            string receiverPhone = order.Receiverphone;
                            // Null or empty numbers skip masking and are shown as they are.
                            if (!string.IsNullOrEmpty(receiverPhone))
                            {
                                receiverPhone = ReplaceWithSpecialChar(receiverPhone, 0, 4, '*');
                            }
                            row.Cells["receiverPhone"].Value = receiverPhone;
                        }
                        if (this._allColumns.Contains("receiverMobile"))
                        {
                            string receiverMobile = order.Receivermobile;
                            if (!string.IsNullOrEmpty(receiverMobile))
                            {
                                receiverMobile = ReplaceWithSpecialChar(receiverMobile, 4, 4, '*');
                            }
                            row.Cells["receiverMobile"].Value = receiverMobile;
                        }
                        if (this._allColumns.Contains("payAcount"))
                        {
                            row.Cells["payAcount"].Value = order.Payacount;
                        }
                        if (this._allColumns.Contains("deliveryPrintTime"))
                        {
                            row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (this._allColumns.Contains("isDeliveryPrinted"))
                        {
                            // Any nonzero flag shows as printed.
                            row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                        }
                        if (this._allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            row.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                        if (this._allColumns.Contains("logisticsPrintTime"))
                        {
                            row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (this._allColumns.Contains("isLogisticsPrinted"))
                        {
                            row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                        }
                        if (this._allColumns.Contains("logisticsPrinter"))
                        {
                            row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                        }
                        if (this._allColumns.Contains("logisticsCompany"))
                        {
                            row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                        }
                        if (this._allColumns.Contains("logisticsNo"))
                        {
                            // Logisticstype 1 shows the fixed no-logistics text instead of a
                            // tracking number.
                            if (order.Logisticstype != 1)
                            {
                                row.Cells["logisticsNo"].Value = order.Logisticsno;
                            }
                            else
                            {
                                row.Cells["logisticsNo"].Value = "无需物流";
                            }
                        }
                        if (this._allColumns.Contains("receiverStreetAddress"))
                        {
                            string receiverStreetAddress = order.Receiverstreetaddress;
                            // foreach reads the string as it was before the loop, so reassigning
                            // receiverStreetAddress inside does not change which characters are
                            // visited. Each Replace turns every copy of one character into '*':
                            // any digit, any cased letter, and the Chinese numerals one to ten
                            // plus zero. For "Room 12" the result is "**** **".
                            // Receiverstreetaddress must not be null, since foreach over null
                            // throws.
                            foreach (char ch in receiverStreetAddress)
                            {
                                if (!char.IsNumber(ch) && !char.IsLower(ch) && !char.IsUpper(ch) && (ch != '一') && (ch != '二') && (ch != '三') && (ch != '四') && (ch != '五') && (ch != '六') && (ch != '七') && (ch != '八') && (ch != '九') && (ch != '十') && (ch != '零'))
                                {
                                    continue;
                                }
                                receiverStreetAddress = receiverStreetAddress.Replace(ch, '*');
                            }
                            row.Cells["receiverStreetAddress"].Value = receiverStreetAddress;
                        }
                        if (this._allColumns.Contains("logisticsType"))
                        {
                            row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                        }
                        if (this._allColumns.Contains("shippingType"))
                        {
                            row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum) order.Shippingtype);
                        }
                        if (this._allColumns.Contains("receiverName"))
                        {
                            string receiverName = order.Receivername;
                            // receiverName must not be null, since its Length is read. Names
                            // longer than two characters are masked with different arguments than
                            // shorter ones.
                            if (receiverName.Length > 2)
                            {
                                receiverName = ReplaceWithSpecialChar(receiverName, 1, 1, '*');
                            }
                            else
                            {
                                receiverName = ReplaceWithSpecialChar(receiverName, 1, 0, '*');
                            }
                            row.Cells["receiverName"].Value = receiverName;
                        }
                        // Whenever a search condition other than the first is chosen, the receiver
                        // name cell, when the column is shown, gets the same green used for printed orders.
                        if (this._allColumns.Contains("receiverName") && this.cmbSearchCondition.SelectedIndex != 0)
                        {
                            row.Cells["receiverName"].Style.BackColor = Color.FromArgb(0xbb, 0xe3, 0x74);
                        }
                        if (this._allColumns.Contains("receiverDistrict"))
                        {
                            row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                        }
                        if (this._allColumns.Contains("receiverZip"))
                        {
                            row.Cells["receiverZip"].Value = order.Receiverzip;
                        }
                        if (this._allColumns.Contains("orderRemark"))
                        {
                            row.Cells["orderRemark"].Value = order.Orderremark;
                        }
                        if (this._allColumns.Contains("buyerMessage"))
                        {
                            row.Cells["buyerMessage"].Value = order.Buyermessage;
                        }
                        if (this._allColumns.Contains("salerCustom1"))
                        {
                            row.Cells["salerCustom1"].Value = order.Salercustom1;
                        }
                        if (this._allColumns.Contains("refundState"))
                        {
                            row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                        }
                        if (this._allColumns.Contains("deliveryState"))
                        {
                            row.Cells["deliveryState"].Value = this.GetSendGoodStateString(order.State);
                        }
                        if (this._allColumns.Contains("appraiseState"))
                        {
                            row.Cells["appraiseState"].Value = this.GetAppraisestateString(order.Appraisestate);
                        }
                        if (this._allColumns.Contains("state"))
                        {
                            row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                        }
                        // Print-status tinting runs only when the order-state filter converts to
                        // 0. The AppConfig DGVBackColor setting picks the scope. "ALL" colours the
                        // whole row and "SingleFirst" only cell 0. "SinglePrint" or an empty value
                        // colours only the isLogisticsPrinted cell, and only when that column
                        // exists. Any other value leaves the row untinted. Light red marks not
                        // printed and green marks printed, with any nonzero flag counted as
                        // printed.
                        if (DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 0)
                        {
                            string userConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            if (userConfig == "ALL")
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    row.DefaultCellStyle.BackColor = Color.FromArgb(0xf1, 0xba, 0xba);
                                }
                                else
                                {
                                    row.DefaultCellStyle.BackColor = Color.FromArgb(0xbb, 0xe3, 0x74);
                                }
                            }
                            else if (userConfig == "SingleFirst")
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    row.Cells[0].Style.BackColor = Color.FromArgb(0xf1, 0xba, 0xba);
                                }
                                else
                                {
                                    row.Cells[0].Style.BackColor = Color.FromArgb(0xbb, 0xe3, 0x74);
                                }
                            }
                            else if ((userConfig == "SinglePrint") || string.IsNullOrEmpty(userConfig))
                            {
                                if (this._allColumns.Contains("isLogisticsPrinted"))
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        row.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(0xf1, 0xba, 0xba);
                                    }
                                    else
                                    {
                                        row.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(0xbb, 0xe3, 0x74);
                                    }
                                }
                            }
                        }
                        if (this._allColumns.Contains("payAcountType"))
                        {
                            row.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                        }
                        if (this._allColumns.Contains("tradeCode"))
                        {
                            row.Cells["tradeCode"].Value = order.Tradecode;
                        }
                        if (this._allColumns.Contains("receiptTime"))
                        {
                            row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (this._allColumns.Contains("payTime"))
                        {
                            row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (this._allColumns.Contains("deliveryTime"))
                        {
                            row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (this._allColumns.Contains("totalFee"))
                        {
                            row.Cells["totalFee"].Value = order.Totalfee;
                        }
                        if (this._allColumns.Contains("postFee"))
                        {
                            row.Cells["postFee"].Value = order.Postfee;
                        }
                        if (this._allColumns.Contains("payment"))
                        {
                            row.Cells["payment"].Value = order.Payment;
                        }
                        // This writes the payAcountType cell a second time in the same row, so the
                        // value from GetPayAccountTypeByTypeValue is the one shown.
                        if (this._allColumns.Contains("payAcountType"))
                        {
                            row.Cells["payAcountType"].Value = PayTypeGetter.GetPayAccountTypeByTypeValue(order.Payacounttype);
                        }
                        if (this._allColumns.Contains("nums"))
                        {
                            row.Cells["nums"].Value = order.Nums;
                        }
                        if (this._allColumns.Contains("orderCode"))
                        {
                            row.Cells["orderCode"].Value = order.Ordercode;
                        }
                        if (this._allColumns.Contains("outerCode"))
                        {
                            row.Cells["outerCode"].Value = order.Outercode;
                        }
                        if (this._allColumns.Contains("productName"))
                        {
                            row.Cells["productName"].Value = order.Productname;
                        }
                        if (this._allColumns.Contains("TradeTime"))
                        {
                            row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (this._allColumns.Contains("ppcod"))
                        {
                            row.Cells["ppcod"].Value = order.PPCod;
                        }
                        if (this._allColumns.Contains("productSellPropertys"))
                        {
                            row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                        }
                    }
                }
                this.dgvOrderList.SortRowHeaderIndex();
                // Rows[0] always exists here because the list was non-empty. The first row is
                // deselected after filling, so the redownload and save buttons stay enabled only
                // if some other row is still selected.
                this.dgvOrderList.Rows[0].Selected = false;
                if (this.dgvOrderList.SelectedRows.Count > 0)
                {
                    this.btnRedownloadOrder.Enabled = true;
                    this.btnSave.Enabled = true;
                }
                else
                {
                    this.btnRedownloadOrder.Enabled = false;
                    this.btnSave.Enabled = false;
                }
                // 0x4e20 is 20000. The prompt appears only when the grid holds at least that many
                // rows after this load, and short-circuit evaluation keeps a smaller grid from
                // ever showing the message box. Answering Yes asks the presenter to batch-delete
                // for the shop picked in cmbShop.
                if ((this.dgvOrderList.Rows.Count >= 0x4e20) && XtraMessageBox.Show("当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除一部分历史数据，是否进行删除处理？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk).Equals(DialogResult.Yes))
                {
                    int shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
                    this.OrderListPresenter.OnBatchDeleteOrderList(shopId);
                }
            }
        }
        public void SettingDistinct(string distinct, int distinctId)
        {
            this.txtCity.Text = distinct;
            this.txtCity.Tag = distinctId;
        }
        /// <summary>
        /// Returns the order ids of selected rows in grid order. When nothing is selected it shows
        /// a message and returns null rather than an empty list, so callers must check for null.
        /// </summary>
        private IList<int> GetSelectCode()
        {
            List<int> list = new List<int>();
            foreach (DataGridViewRow row in (IEnumerable) this.dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    list.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            if (list.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return list;
        }

        /// <summary>
        /// Splits a semicolon-separated list of merged order codes and loads each one except
        /// ordercode itself. Only orders that are found and have no Deliveryprintno are returned.
        /// Input without any ';' yields an empty list, even when it holds a single code. For
        /// "A;B;;C;" with ordercode "B", A and C are looked up. Empty entries are skipped, and a
        /// code listed twice is added twice.
        /// </summary>
        private IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            IList<Bill_order> list = new List<Bill_order>();
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                // Trimming ';' first keeps a leading or trailing separator from producing an empty
                // first or last entry.
                string[] strArray = OrderCodes.Trim(new char[] { ';' }).Split(new char[] { ';' });
                if (strArray.Length > 0)
                {
                    foreach (string code in strArray)
                    {
                        if (!string.IsNullOrEmpty(code) && (ordercode != code))
                        {
                            Bill_order billOrder = this.OrderListPresenter.GetBillOrder(code);
                            if ((billOrder != null) && string.IsNullOrEmpty(billOrder.Deliveryprintno))
                            {
                                list.Add(billOrder);
                            }
                        }
                    }
                }
            }
            return list;
        }
        private readonly List<string> _allColumns = new List<string>();

        string _expressCompany = string.Empty;
        Dictionary<string, string> _dicUnite = new Dictionary<string, string>();

        public IOrderListPresenter OrderListPresenter { get; set; }
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            // An unchanged list is left alone, so the current selection stays and no search is
            // triggered.
            if (!ShopHasChange(shopListImg))
            {
                return;
            }
            string shopId = string.Empty;
            try
            {
                // The handler is detached so that rebinding and restoring the selection below do
                // not each run SearchData. Removing a handler that is not attached has no effect.
                this.cmbShop.SelectedIndexChanged -= new System.EventHandler(this.cmbShop_SelectedIndexChanged);
            }
            catch
            { }

            // The selected shop id is read before rebinding so the same shop can be reselected
            // afterwards.
            if (cmbShop.SelectedIndex != -1)
            {
                shopId = DataConvert.ToString(cmbShop.SelectedValue);
            }
            if (shopListImg != null)
            {

                // An empty list is bound first so that the next assignment rebinds even if
                // shopListImg is the same instance as before.
                cmbShop.DataSource = new List<BeanWithImg>();
                this.cmbShop.DataSource = shopListImg;
                // With no earlier selection the first shop is chosen.
                if (string.IsNullOrEmpty(shopId))
                    this.cmbShop.SelectedIndex = 0;
                else
                    this.cmbShop.SelectedValue = shopId;
            }
            // Reattached exactly once, after the selection has settled.
            this.cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化订单状态筛选下拉框
        /// </summary>
        /// <param name="orderStateList"></param>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            BindBeans(this.cmbOrderState, orderStateList);
            if (orderStateList != null)
            {
                this.cmbOrderState.SelectedValue = "0";
            }
            // Attached after the default is set, so choosing the default does not run a search.
            this.cmbOrderState.SelectedIndexChanged += new System.EventHandler(this.cmbOrderState_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化排序方式
        /// </summary>
        public void InitcmbSorting()
        {
            this.cmbSorting.DataSource = null;
            IList<Bean> dataSource = new List<Bean>();
            // Values run 0..6 in list order, because SearchData sends SelectedIndex rather than
            // Value. Inserting or reordering entries changes the meaning of the sort.
            dataSource.Add(new Bean("按下单时间排序", "0"));
            dataSource.Add(new Bean("按付款时间排序", "1"));
            dataSource.Add(new Bean("按交易类型排序", "2"));
            dataSource.Add(new Bean("按收货人所在地区排序", "3"));
            dataSource.Add(new Bean("按配送方式排序", "4"));
            dataSource.Add(new Bean("按快递单打印状态排序", "5"));
            dataSource.Add(new Bean("按发货单打印状态排序", "6"));
            dataSource.Add(new Bean("按发票名称排序", "7"));
            BindBeans(this.cmbSorting, dataSource);
            this.cmbSorting.SelectedIndexChanged += new System.EventHandler(this.cmbSorting_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化关联查询
        /// </summary>
        public void InitcmbSearchCondition()
        {
            this.cmbSearchCondition.DataSource = null;
            IList<Bean> dataSource = new List<Bean>();
            // Value "0" is the neutral choice. SearchData sends this value as a string.
            dataSource.Add(new Bean("", "0"));
            dataSource.Add(new Bean("相同收件人订单排在一起", "1"));
            dataSource.Add(new Bean("相同商品订单排在一起", "2"));
            dataSource.Add(new Bean("自定义排序", "3"));
            BindBeans(this.cmbSearchCondition, dataSource);
            this.cmbSearchCondition.SelectedIndexChanged += new System.EventHandler(this.cmbSearchCondition_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化合并订单
        /// </summary>
        public void InitcmbUnite()
        {
            this.cmbUnite.DataSource = null;
            IList<Bean> dataSource = new List<Bean>();
            // Value 1 (only mergeable orders) changes paging in SearchData.
            dataSource.Add(new Bean("", "0"));
            dataSource.Add(new Bean("仅显示可合并订单", "1"));
            dataSource.Add(new Bean("仅显示不可合并订单", "2"));
            dataSource.Add(new Bean("仅显示有卖家备注订单", "3"));
            dataSource.Add(new Bean("仅显示无卖家备注订单", "4"));
            dataSource.Add(new Bean("仅显示数量大于1的订单", "5"));
            dataSource.Add(new Bean("仅显示数量等于1订单", "6"));
            BindBeans(this.cmbUnite, dataSource);
            this.cmbUnite.SelectedIndexChanged += new System.EventHandler(this.cmbUnite_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化打印状态筛选下拉框
        /// </summary>
        /// <param name="printStateList"></param>
        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            BindBeans(this.cmbPrintState, printStateList);
            if (printStateList != null)
            {
                this.cmbPrintState.SelectedValue = "-1";
            }
            this.cmbPrintState.SelectedIndexChanged += new System.EventHandler(this.cmbPrintState_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化订单时间下拉框
        /// </summary>
        /// <param name="allOrderTimeList"></param>
        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            BindBeans(this.cmbOrderTime, allOrderTimeList);
            if (allOrderTimeList != null)
            {
                this.cmbOrderTime.SelectedValue = "-1";
            }
            this.cmbOrderTime.SelectedIndexChanged += new System.EventHandler(this.cmbOrderTime_SelectedIndexChanged);
        }
        /// <summary>
        /// 初始化备注图片
        /// </summary>
        public void InitcmbEvolateImage()
        {
            IList<BeanWithImg> lstImage = new List<BeanWithImg>();
            BeanWithImg bnImg = new BeanWithImg();
            bnImg.Img = jalrero.SnOrderPrint.View.Properties.Resources.备注_0;
            bnImg.Value = "0";
            lstImage.Add(bnImg);
            BeanWithImg bnBadImg = new BeanWithImg();
            bnBadImg.Img = jalrero.SnOrderPrint.View.Properties.Resources.备注_1;
            bnBadImg.Value = "1";
            lstImage.Add(bnBadImg);
            BeanWithImg bnNormalImg = new BeanWithImg();
            bnNormalImg.Img = jalrero.SnOrderPrint.View.Properties.Resources.备注_2;
            bnNormalImg.Value = "2";
            lstImage.Add(bnNormalImg);
            BeanWithImg bnGoodImg = new BeanWithImg();
            bnGoodImg.Img = jalrero.SnOrderPrint.View.Properties.Resources.备注_3;
            bnGoodImg.Value = "3";
            lstImage.Add(bnGoodImg);
            BeanWithImg bnOverGoodImg = new BeanWithImg();
            bnOverGoodImg.Img = jalrero.SnOrderPrint.View.Properties.Resources.备注_4;
            bnOverGoodImg.Value = "4";
            lstImage.Add(bnOverGoodImg);
            BeanWithImg bnFirstAddImg = new BeanWithImg();
            bnFirstAddImg.Img = jalrero.SnOrderPrint.View.Properties.Resources.备注_5;
            bnFirstAddImg.Value = "5";
            lstImage.Add(bnFirstAddImg);
        }
        /// <summary>
        /// 初始化快递公司
        /// </summary>
        /// <param name="expressCompanyList"></param>
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            if (expressCompanyList != null)
            {
                // Same rebinding step as the shop list.
                this.cmbExpressCompany.DataSource = new List<Bean>();
                this.cmbExpressCompany.DataSource = expressCompanyList;
                this.cmbExpressCompany.DisplayMember = "Name";
                this.cmbExpressCompany.ValueMember = "Value";
                if (expressCompanyList.Count > 0)
                {
                    this.cmbExpressCompany.SelectedIndex = 0;
                }
            }
        }
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            #region 更新选中个数
            int selectCount = dgvOrderList.SelectedRows.Count;
            lblSelectCount.Text = "当前选中 " + selectCount + " 条订单";
            // Right-aligns the label with the grid's right edge. For a grid at X=10 with width 800
            // and a label 150 wide, the label goes to X=660.
            var loc = dgvOrderList.Location;
            var width = loc.X + dgvOrderList.Width;
            int tXPoint = width - lblSelectCount.Width;
            lblSelectCount.Location = new Point(tXPoint, lblSelectCount.Location.Y);
            #endregion
            // The count label is updated even when the grid suppresses selection handling.
            // Everything below it is skipped in that case.
            if (dgvOrderList.NotCauseSelectionChanged)
            {
                return;
            }
            // Reset first so that no earlier order id stays in use when no row is selected.
            _orderId = 0;


            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                _sysId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);

                OrderListPresenter.LoadOrderDetails(_orderId);
                // 已付款和待发货的订单才能编辑订单备注等
                if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 1
                   || DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 2)
                {
                    int _IsDelete = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value);
                    if (_IsDelete != 1)
                    {
                        DisableOrEnableDetailControls(true);
                    }
                    else
                    {
                        DisableOrEnableDetailControls(false);
                    }
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }

                // Tracking is fetched only while its tab is open.
                if (TabControl.SelectedTabPage == tabExpressQuery)//物流跟踪选项卡
                {
                    var logisticsNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                    var sendGoodsTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
                    if (string.IsNullOrEmpty(logisticsNo))
                    {
                        ClearPackageOperationInfo();
                    }
                    else
                    {
                        LoadPackageOpreationInfo(logisticsNo, sendGoodsTime);
                    }
                }
                // Save and redownload become enabled once a row is selected. They are not disabled
                // here when none is.
                btnSave.Enabled = true;
                btnRedownloadOrder.Enabled = true;

            }
        }
        private void ClearPackageOperationInfo()
        {
            txtExpressCompanyName.Text = string.Empty;
            txtSendGoodsTime.Text = string.Empty;
            txtLogististNumber.Text = string.Empty;
            lblMessage.Text = "物流信息";
            dgvPackageFollowing.Rows.Clear();
        }
        /// <summary>
        /// 加载物流信息
        /// </summary>
        /// <param name="logististNo">物流单号</param>
        private void LoadPackageOpreationInfo(string logististNo, string sendGoodsTime)
        {
            txtExpressCompanyName.Text = _expressCompany;
            txtSendGoodsTime.Text = sendGoodsTime;
            txtLogististNumber.Text = logististNo;

            IList<jalrero.SnOrderPrint.DbEntity.DeliveryDetails> packageDeliveryInfoList = null;

            Dictionary<string, IList<DeliveryDetails>> dic = new Dictionary<string, IList<DeliveryDetails>>();
            // Only "ok" counts as success. The label text is stored as the key so that a cached
            // entry restores the same label.
            if (!expressInfoDic.ContainsKey(logististNo))
            {
                string message = "";
                packageDeliveryInfoList = OrderListPresenter.GetPackageDeliveryInfo(logististNo, _expressCompanyId, ref message);

                if (message != "ok")
                {
                    lblMessage.Text = "查询物流信息失败，建议点击官网查询按钮到官网查询";
                }
                else
                {
                    lblMessage.Text = "物流信息";
                }
                dic.Add(lblMessage.Text, packageDeliveryInfoList);
                expressInfoDic.Add(logististNo, dic);
            }
            else
            {
                dic = expressInfoDic[logististNo];
                // The loop reads the single cached entry.
                foreach (KeyValuePair<string, IList<DeliveryDetails>> kv in dic)
                {
                    packageDeliveryInfoList = kv.Value;
                    lblMessage.Text = kv.Key;
                    break;
                }
            }


            int rowIndex = 0;
            // Rows are cleared before refilling, so a null list leaves the grid empty.
            this.dgvPackageFollowing.Rows.Clear();
            if (packageDeliveryInfoList != null)
            {
                for (int i = 0; i < packageDeliveryInfoList.Count; i++)
                {
                    rowIndex = this.dgvPackageFollowing.Rows.Add();
                    DataGridViewRow dataGridViewRow = this.dgvPackageFollowing.Rows[rowIndex];
                    dataGridViewRow.Cells[colOperation.Name].Value = packageDeliveryInfoList[i].ftime; //上传时间
                    dataGridViewRow.Cells[colOperationAddress.Name].Value = packageDeliveryInfoList[i].context;//操作记录
                }
            }
        }
        #region 搜索按钮
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }
        #endregion

        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SearchData();
            }
        }
        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowHighSearchView();
            // The details are cleared if the advanced search left no row selected.
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                ClearOrderProductDetail();
            }
        }
        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SettingLocationCity(_sysId);
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            // The last selected row's Tag must hold a Bill_order. The cast gives the same object,
            // so the edits below change that Tag object directly.
            Bill_order topOrder = dgvOrderList.SelectedRows[this.dgvOrderList.SelectedRows.Count - 1].Tag as Bill_order;
            topOrder.Id = _orderId;
            topOrder.Orderremark = txtSellerRemark.Text.Trim();

            // Every save resets the remark flag to 0.
            topOrder.Orderremarkflag = 0;
            topOrder.Logisticscompanyid = DataConvert.ToInt(cmbExpressCompany.SelectedValue);
            // The company name is taken only when a company value is selected. Otherwise the
            // earlier name stays.
            if (!string.IsNullOrEmpty(DataConvert.ToString(cmbExpressCompany.SelectedValue)))
            {
                topOrder.Logisticscompany = (cmbExpressCompany.SelectedItem as Bean).Name;
            }
            topOrder.Logisticsno = txtlogisticsNo.Text.Trim();
            topOrder.Receivername = txtReceiver.Text.Trim();
            topOrder.Receivermobile = txtCellPhone.Text.Trim();
            topOrder.Receiverdistrict = txtCity.Text.Trim();
            topOrder.Receiverdistrictid = DataConvert.ToInt(txtCity.Tag);
            topOrder.Receiverstreetaddress = txtStreetAddress.Text.Trim();
            topOrder.Receiverphone = txtPhone.Text.Trim();
            topOrder.Receiverzip = txtZipCode.Text.Trim();
            topOrder.Buyercustom1 = txtCustomer_1.Text.Trim();
            topOrder.Buyercustom2 = txtCustomer_2.Text.Trim();
            topOrder.Buyercustom3 = txtCustomer_3.Text.Trim();
            if (OrderListPresenter.SaveOrderDetail(topOrder))
            {
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                // The grid row is refreshed only after a successful save.
                UpdateListInfo(topOrder);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        private void btnRedownloadOrder_Click(object sender, EventArgs e)//重新下载订单
        {
            int shopId = 0;
            string tid = txtOrderCode.Text.Trim();
            // The shop comes from the current row. A blank order code downloads nothing.
            shopId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
            if (tid.Length > 0)
            {
                OrderListPresenter.DownloadOrder(tid, shopId, true);
            }
        }
        private IList<Sys_shop> _shopList;
        private bool _isUnite;
        private int _pageCount;
        private int _pageNum;
        private bool _isTurnPage = false;
        private int _orderCount;
        private int _pageSize;
        public static OrderAndProductDetailEntity preOrderEntity;
        private bool _isPringRefund;
		/// <summary>
		/// 初始化配送方式下拉框
		/// </summary>
		/// <param name="shipCompanyList"></param>
		public void InitcmbShipCompany(IList<Bean> shipCompanyList)
		{
            BindBeans(this.cmbship, shipCompanyList);
			if (shipCompanyList != null) {
				// "-1" is the default value. It is set before the handler is attached, so no
				// search is triggered.
				this.cmbship.SelectedValue = "-1";
			}
			// Attached outside the null check, the same as the other Init methods. Calling it
			// again subscribes twice.
			this.cmbship.SelectedIndexChanged += cmbship_SelectedIndexChanged;
		}
		/// <summary>
		/// 快递公司id
		/// </summary>
		private int _expressCompanyId;
        /// <summary>
        /// 清除订单商品明细
        /// </summary>
        public void ClearOrderProductDetail()
        {
            dgvOrderProduct.Rows.Clear();
            DisableOrEnableDetailControls(false);
            btnRedownloadOrder.Enabled = false;
            btnSave.Enabled = false;
            txtBuyerMessage.Text = string.Empty;
            txtBuyerNick.Text = string.Empty;
            txtOrderCode.Text = string.Empty;
            txtOrderTime.Text = string.Empty;
            txtSellerRemark.Text = string.Empty;
            txtPayType.Text = string.Empty;
            txtTotalPrice.Text = string.Empty;
            txtPostFee.Text = string.Empty;
            txtPayTotalPrice.Text = string.Empty;
            // "-1" is the express-company value used for no selection.
            cmbExpressCompany.SelectedValue = "-1";
            txtlogisticsNo.Text = string.Empty;
            txtReceiver.Text = string.Empty;
            txtCellPhone.Text = string.Empty;
            txtCity.Text = string.Empty;
            // The city Tag is cleared along with the text so the old city value does not carry
            // over to the next order.
            txtCity.Tag = string.Empty;
            txtStreetAddress.Text = string.Empty;
            txtPhone.Text = string.Empty;
            txtZipCode.Text = string.Empty;
            txtInvoiceHead.Text = string.Empty;
            txtCustomer_1.Text = string.Empty;
            txtCustomer_2.Text = string.Empty;
            txtCustomer_3.Text = string.Empty;
            txtSplitCode.Text = string.Empty;
        }
        private bool _printStateSaved;

        /// <summary>
        /// 右键菜单-设置快递单、发货单状态
        /// </summary>
        /// <param name="isPrinted">要设置的状态，true 已打印，false 未打印</param>
        /// <param name="isLogistisc">是否是设置的快递单，true快递单，false发货单</param>
        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            _printStateSaved = false;
            // Abandoned orders block the change for the whole selection, not just for the
            // abandoned rows.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<int> orderIdList = GetSelectCode();
            // A null list from GetSelectCode ends the action without changing anything.
            if (orderIdList == null)
            {
                return;
            }
            //如果查询状态是全部，则修改选择的订单的状态
            if (cmbPrintState.SelectedValue.ToString() == "-1")
            {
                bool isSuccess = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
                _printStateSaved = isSuccess;
                if (isSuccess)
                {
                    XtraMessageBox.Show("设置订单打印状态成功！");
                }
                else
                {
                    XtraMessageBox.Show("设置订单打印状态失败！");
                }
                return;
            }
            //如果查询状态不是全部，则批量修改选择的订单的状态
            else
            {
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            }
        }
        /// <summary>
        /// 批量套打
        /// </summary>
        private void BatchEditTogher()
        {
            //筛选出作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            //统计已经打印的订单
            IList<Bill_order> isPrintedOrderList = new List<Bill_order>();
            IList<Bill_order> orderList = GetSelectedOrderWithSort(false, false, true, ref isPrintedOrderList);
            if (orderList == null)
            {
                return;
            }
            if (orderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            GetUniteOrders(ref orderList, ref isPrintedOrderList);
            if (isPrintedOrderList.Count != orderList.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    foreach (Bill_order order in orderList)
                    {
                        // Combined printing clears both the delivery flag and the logistics flag
                        // before the orders are handed over.
                        order.Isdeliveryprinted = 0;
                        order.Islogisticsprinted = 0;
                    }
                    OrderListPresenter.PrintDeliveryAndLogistics(orderList);
                }
                else
                {
                    if (isPrintedOrderList.Count > 0)
                        OrderListPresenter.PrintDeliveryAndLogistics(isPrintedOrderList);
                }
            }
            else
            {
                OrderListPresenter.PrintDeliveryAndLogistics(orderList);
            }
            //重新更改dgv中的状态
            IList<string> orderCodes = new List<string>();
            foreach (Bill_order order in orderList)
            {
                orderCodes.Add(order.Ordercode);
            }
            IList<Bill_order> orderBackList = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order order in orderBackList)
                {
                    int OrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    if (OrderId == order.Id)
                    {
                        if (_allColumns.Contains("logisticsCompany"))
                            dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                        if (_allColumns.Contains("logisticsNo"))
                            dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                        if (_allColumns.Contains("logisticsPrintTime"))
                            dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        if (_allColumns.Contains("isLogisticsPrinted"))
                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        if (_allColumns.Contains("isDeliveryPrinted"))
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";

                        if (_allColumns.Contains("logisticsPrintTime"))
                            dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        // Rows are recoloured only when the order-state filter's selected value
                        // converts to 0. Under any other filter only the cell texts change.
                        if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                        {
                            #region 根据设置更改Dgv条码的颜色

                            // The user setting picks what gets coloured: "ALL" or an empty value
                            // colours the whole row, "SingleFirst" only the first cell, and
                            // "SinglePrint" only the isLogisticsPrinted cell. Any other value
                            // leaves the colours as they are.
                            string SetBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            if (SetBackColor == "ALL" || string.IsNullOrEmpty(SetBackColor))
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    // The pinkish tint marks an unprinted shipping label and the
                                    // green tint at the else branch marks a printed one. The same
                                    // pair of colours is used by every refresh in this file.
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (SetBackColor == "SingleFirst")
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (SetBackColor == "SinglePrint")
                            {
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                            }
                            #endregion
                        }

                        //保存对象
                        dgvOrderList.Rows[i].Tag = order;
                        // The Tag is replaced with the freshly read order, and later actions such
                        // as sending goods read that Tag. The break stops the inner loop at the
                        // first order matching this row's id.
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 批量评价
        /// </summary>
        private void BatchEovalute()
        {
            //筛选出作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            int appralseStatus = 0;
            int tradeStatus = 0;
            int orderId = 0;
            IList<int> tidList = new List<int>();
            int unEvaulteNumber = 0;
            // An empty selection is reported before the rows are scanned, so the "only completed
            // trades" message below only appears for non-empty selections.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择待评价的订单", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataGridViewRow dgvRow in dgvOrderList.SelectedRows)
            {
                tradeStatus = DataConvert.ToInt(dgvRow.Cells["colSate"].Value);
                appralseStatus = DataConvert.ToInt(dgvRow.Cells["colAppraiseState"].Value);
                // Only rows whose colSate is 3 and whose appraise state is 0 or 1 are collected,
                // by their colOrderId. Every other selected row adds to unEvaulteNumber, which is
                // passed along with the ids.
                if (tradeStatus == 3)
                {
                    if (appralseStatus == 0 || appralseStatus == 1)
                    {
                        orderId = DataConvert.ToInt(dgvRow.Cells["colOrderId"].Value);
                        tidList.Add(orderId);
                    }
                    else
                    {
                        unEvaulteNumber++;
                    }
                }
                else
                {
                    unEvaulteNumber++;
                }
            }
            // If no selected row qualifies, the action stops here and nothing is sent for rating.
            if (tidList.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
                return;
            }

            OrderListPresenter.OnBatchTradeRateItem(unEvaulteNumber, tidList);
        }
        /// <summary>
        /// 批量修改打印信息
        /// </summary>
        private void BatchEditPrintInfo()
        {
            IList<int> tids = null;
            // Unlike the other batch actions, this branch does not return. tids stays null, so the
            // grid refresh below is skipped as well.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                tids = GetSelectCode();
                if (tids == null)
                {
                    return;
                }

                OrderListPresenter.OnBatchEditPrintInfo(tids);
            }
            if (tids != null && tids.Count > 0)
            {
                // Orders are re-read by id after the edit so that changed logistics company,
                // number and print state reach the grid. Delivery print state is not refreshed
                // here.
                IList<Bill_order> orderList = OrderListPresenter.GetOrderListByIds(tids);
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order order in orderList)
                    {
                        int OrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                        if (OrderId == order.Id)
                        {
                            //更改物流公司什么的
                            if (_allColumns.Contains("logisticsCompany"))
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                            if (_allColumns.Contains("logisticsNo"))
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                            if (_allColumns.Contains("isLogisticsPrinted"))
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            if (_allColumns.Contains("logisticsPrintTime"))
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {
                                #region 根据设置更改Dgv条码的颜色

                                string SetBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (SetBackColor == "ALL" || string.IsNullOrEmpty(SetBackColor))
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (SetBackColor == "SingleFirst")
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (SetBackColor == "SinglePrint")
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                        if (order.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                }
                                #endregion
                            }
                            //保存对象
                            dgvOrderList.Rows[i].Tag = order;
                            break;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        private void BatchEditSellerRemark()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<int> tids = GetSelectCode();
            if (tids == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSellerNote(tids);
        }
        /// <summary>
        /// 批量修改卖家信息
        /// </summary>
        private void BatchEditSenderInfo()
        {
            //筛选出作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有废弃订单，请选择未废弃的订单修改。", "操作提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                return;
            }
            IList<int> tids = GetSelectCode();
            if (tids == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSalerInfo(tids);
        }
        /// <summary>
        /// 更新物流的打印状态
        /// </summary>
        /// <param name="StrState"></param>
        public void UpdateDgvLogisticsPrintState(string StrState)
        {
            // Only the text of selected rows changes. Row colours and the rows' Tag objects are
            // left as they are.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    if (_allColumns.Contains("isLogisticsPrinted"))
                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = StrState;
                }
            }
        }
        /// <summary>
        /// 更新发货单的打印状态
        /// </summary>
        /// <param name="StrState"></param>
        public void UpdateDgvDeliveryPrintState(string StrState)
        {
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    if (_allColumns.Contains("isDeliveryPrinted"))
                        dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = StrState;
                }
            }
        }

        /// <summary>
        /// Tracking cache keyed by logistics number. Each inner dictionary holds exactly one entry,
        /// mapping the status label text to the delivery list. Failed lookups are cached too, so a
        /// number is queried at most once while this control exists.
        /// </summary>
        Dictionary<string, Dictionary<string, IList<DeliveryDetails>>> expressInfoDic = new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();
        Color defaultColorForFirst = Color.White;
        Color defaultColorForSecond = Color.White;



        /// <summary>
        /// Shop lists are compared by Value only, ignoring order, names and images. [A,B] against
        /// [B,A] counts as unchanged, and a different count counts as changed.
        /// </summary>
        private bool ShopHasChange(IList<BeanWithImg> shopListImg)
        {
            if (cmbShop.DataSource == null && shopListImg != null)
            {
                return true;
            }
            IList<BeanWithImg> lstSourceImgBean = (IList<BeanWithImg>)cmbShop.DataSource;
            if ((shopListImg == null && lstSourceImgBean != null) || (shopListImg != null && lstSourceImgBean == null))
            {
                return true;
            }
            if (lstSourceImgBean.Count != shopListImg.Count)
            {
                return true;
            }
            for (int i = 0; i < lstSourceImgBean.Count; i++)
            {
                bool isChildExsite = false;
                for (int j = 0; j < shopListImg.Count; j++)
                {
                    if (lstSourceImgBean[i].Value == shopListImg[j].Value)
                    {
                        isChildExsite = true;
                        break;
                    }
                }
                if (!isChildExsite)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes only the columns listed in _allColumns and targets the current row. It then
        /// stores the order back into the last selected row's Tag.
        /// </summary>
        void UpdateListInfo(Bill_order order)
        {
            dgvOrderList.CurrentRow.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
            dgvOrderList.CurrentRow.Cells["colremark"].ToolTipText = order.Orderremark;
            if (_allColumns.Contains("receiverPhone"))
            {
                dgvOrderList.CurrentRow.Cells["receiverPhone"].Value = order.Receiverphone;
            }
            if (_allColumns.Contains("receiverMobile"))
            {
                dgvOrderList.CurrentRow.Cells["receiverMobile"].Value = order.Receivermobile;
            }
            if (_allColumns.Contains("receiverZip"))
            {
                dgvOrderList.CurrentRow.Cells["receiverZip"].Value = order.Receiverzip;
            }
            if (_allColumns.Contains("logisticsNo"))
            {
                dgvOrderList.CurrentRow.Cells["logisticsNo"].Value = order.Logisticsno;
            }

            if (_allColumns.Contains("logisticsCompany"))
            {
                dgvOrderList.CurrentRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
            }
            if (_allColumns.Contains("receiverStreetAddress"))
            {
                dgvOrderList.CurrentRow.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
            }
            if (_allColumns.Contains("receiverDistrict"))
            {
                dgvOrderList.CurrentRow.Cells["receiverDistrict"].Value = order.Receiverdistrict;
            }
            if (_allColumns.Contains("orderRemark"))
            {
                dgvOrderList.CurrentRow.Cells["orderRemark"].Value = order.Orderremark;
            }
            if (_allColumns.Contains("receiverName"))
            {
                dgvOrderList.CurrentRow.Cells["receiverName"].Value = order.Receivername;
            }
            this.dgvOrderList.SelectedRows[this.dgvOrderList.SelectedRows.Count - 1].Tag = order;
        }
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In order state "5", batch edit, printing and batch sending are disabled. Every other
            // state enables them.
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                tsdBatchEdit.Enabled = false;
                tsdPrintLogistics.Enabled = false;
                tsdPrintDelivery.Enabled = false;
                tsdPrintTogher.Enabled = false;
                tsbBatchSendGoods.Enabled = false;
            }
            else
            {
                tsdBatchEdit.Enabled = true;
                tsdPrintLogistics.Enabled = true;
                tsdPrintDelivery.Enabled = true;
                tsdPrintTogher.Enabled = true;
                tsbBatchSendGoods.Enabled = true;
            }
            SearchData();
        }
        private void cmbPrintState_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        private int _orderId;
        private int _sysId;
    

        private void cmbship_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 更新订单的快递公司
            string isSort = ToolServer.ConfigData.GetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "false");
            // Carrier assignment by district runs only while the user config flag is missing or
            // "false". After one pass the flag is set to "true", and later changes of this box
            // only search.
            if(string.IsNullOrEmpty(isSort) || isSort == "false")
            { 
            DataTable districtIdAndCompanyId = OrderListPresenter.GetDistrictIdAndCompanyId();
            DataTable OrderInfo = OrderListPresenter.GetOrderInfo();
           if (districtIdAndCompanyId != null && districtIdAndCompanyId.Rows.Count > 0 && OrderInfo != null && OrderInfo.Rows.Count > 0)
           {
               foreach (DataRow row in OrderInfo.Rows)
               {
                   if (districtIdAndCompanyId!=null && districtIdAndCompanyId.Rows.Count > 0)
                   {
                       foreach (DataRow drow in districtIdAndCompanyId.Rows)
                       {      
                           // For each order, only the first district row with a matching tid
                           // counts. The break stops the scan whether or not an update was needed.
                           if (DataConvert.ToInt(row["receiverDistrictID"].ToString()) == DataConvert.ToInt(drow["tid"].ToString()))
                           {
                               // If the order's buyerIMType already equals the district's carrier
                               // id, nothing is written.
                               if(DataConvert.ToInt(row["buyerIMType"].ToString())==DataConvert.ToInt(drow["shipcompanyid"].ToString()))
                               {
                                   break;
                               }
                               else
                               {
                                   this.OrderListPresenter.UpdateOrderCompanyId(DataConvert.ToInt(drow["shipcompanyid"].ToString()),row["ordercode"].ToString());
                                   break;
                               }
                              
                           }
                       }
                   }
               }
           }
            // The flag is set even when either table is empty, so the pass is not retried.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "true");
            }
            this.SearchData();
        }
        /// <summary>
        /// 批量打印快递单
        /// </summary>
        private void BatchPrintLogistics()
        {
            #region 获取订单
            // If any selected order is voided, the whole print is refused rather than skipping
            // just that order.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //当前选中的订单列表
            IList<Bill_order> selectedNotPrintedOrders = new List<Bill_order>();
            // The arguments pick which print flag decides what counts as "not printed" (here the
            // logistics flag). The unprinted subset is filled through the ref argument.
            IList<Bill_order> selectedOrders = GetSelectedOrderWithSort(false, true, false, ref selectedNotPrintedOrders);
            #endregion

            #region 验证


            if (selectedOrders == null)
            {
                return;
            }

            if (selectedOrders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //检查买家留言
            foreach (Bill_order itemOrder in selectedOrders)
            {
                // The same setting is read again for every order. The buyer-message prompt is
                // shown at most once, because of the break.
                bool showBuyerMessag = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));

                if ((!string.IsNullOrEmpty(itemOrder.Buyermessage) || !string.IsNullOrEmpty(itemOrder.Orderremark)) && showBuyerMessag)
                {
                    OrderListPresenter.showBuyerMessage();
                    break;
                }
            }

            //检查买家是否已付款
            foreach (Bill_order itemOrder in selectedOrders)
            {
                // State 10 marks an unpaid order. One confirmation covers all of them: No cancels
                // the whole print, and Yes stops checking the rest.
                if (itemOrder.State == 10)
                {
                    if (DialogResult.Yes != XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        return;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            #endregion

            #region 合并订单

            // Merging runs before the after-sale filter, so that orders pulled in by the merge are
            // filtered as well.
            GetUniteOrders(ref selectedOrders, ref selectedNotPrintedOrders);

            #endregion

            #region 处理售后订单
            if (!_isPringRefund)
            {
                IList<IList<Bill_order>> list = GetRefOrders(selectedOrders, selectedNotPrintedOrders);
                selectedOrders = list[0];
                selectedNotPrintedOrders = list[1];
            }
            #endregion

            #region 打印快递单
            // When the counts differ, some orders were already printed, and the user chooses
            // between reprinting everything and printing only the new ones. Even so, the security
            // log and the grid refresh below still use the full selectedOrders list.
            if (selectedNotPrintedOrders.Count != selectedOrders.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    if (selectedOrders.Count <= 0)
                    {
                        XtraMessageBox.Show("没有需要打印的订单!");
                        return;
                    }
                    OrderListPresenter.PrintLogistics(selectedOrders);
                }
                else
                {
                    if (selectedNotPrintedOrders.Count <= 0)
                    {
                        XtraMessageBox.Show("没有需要打印的订单!");
                        return;
                    }
                    OrderListPresenter.PrintLogistics(selectedNotPrintedOrders);
                }
            }
            else
            {
                if (selectedOrders.Count <= 0)
                {
                    XtraMessageBox.Show("没有需要打印的订单!");
                    return;
                }
                OrderListPresenter.PrintLogistics(selectedOrders);
            }

            #endregion

            #region 更新列表
            IList<string> printedOrderCodes = new List<string> { };

            foreach (Bill_order itemOrder in selectedOrders)
            {
                printedOrderCodes.Add(itemOrder.Ordercode);
            }
            // The grid is refreshed from fresh database rows, so the company, the waybill number
            // and the print flags set by printing appear without a full reload.
            if (printedOrderCodes != null && printedOrderCodes.Count > 0)
            {
                IList<Bill_order> printedOrders = OrderListPresenter.GetOrderListByOrderCodes(printedOrderCodes);

                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order itemOrder in printedOrders)
                    {
                        // Rows are matched by order id in nested loops, which takes rows times
                        // orders steps. The break moves on to the next row after the first match.
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == itemOrder.Id)
                        {
                            //物流类型
                            if (_allColumns.Contains("logisticsCompany"))
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = itemOrder.Logisticscompany;

                            //物流单号
                            if (_allColumns.Contains("logisticsNo"))
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = itemOrder.Logisticsno;

                            //是否打印
                            if (_allColumns.Contains("isLogisticsPrinted"))
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = itemOrder.Islogisticsprinted == 0 ? "未打印" : "已打印";

                            //物流打印时间
                            if (_allColumns.Contains("logisticsPrintTime"))
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = !itemOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? itemOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss") : "";

                            //打印次数
                            if (_allColumns.Contains("printCount"))
                                dgvOrderList.Rows[i].Cells["printCount"].Value = itemOrder.PrintCount;

                            // Print-status colours are applied only while the state filter equals
                            // 3. DGVBackColor decides the area: "ALL" or empty colours the whole
                            // row, "SingleFirst" only the first cell, and "SinglePrint" only the
                            // isLogisticsPrinted cell. Red marks unprinted rows and green marks
                            // printed ones.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 3)
                            {
                                string str = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (str == "ALL" || string.IsNullOrEmpty(str))
                                {
                                    if (itemOrder.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (str == "SingleFirst")
                                {
                                    if (itemOrder.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (str == "SinglePrint")
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (itemOrder.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                }
                            }

                            break;
                        }
                    }
                }
            }
            #endregion
        }
        
        /// <summary>
        /// 批量打印发货单
        /// </summary>
        private void BatchPrintDelivery()
        {

            #region 获取订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //当前选中的订单列表
            IList<Bill_order> selectedNotPrintedOrders = new List<Bill_order>();
            // Here the delivery-slip flag decides which orders count as unprinted.
            IList<Bill_order> selectedOrders = GetSelectedOrderWithSort(true, false, false, ref selectedNotPrintedOrders);

            #endregion

            #region 验证


            if (selectedOrders == null)
            {
                return;
            }

            if (selectedOrders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            #endregion

            #region 合并订单

            GetUniteOrders(ref selectedOrders, ref selectedNotPrintedOrders);

            #endregion

            #region 处理售后订单
            // Unlike the logistics path, after-sale orders are always filtered here, whatever
            // _isPringRefund says.
            IList<IList<Bill_order>> list = GetRefOrders(selectedOrders, selectedNotPrintedOrders);
            selectedOrders = list[0];
            selectedNotPrintedOrders = list[1];
            #endregion

            #region 打印发货单
            if (selectedNotPrintedOrders.Count != selectedOrders.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    // Clearing Isdeliveryprinted on the in-memory orders makes them print again as
                    // if new. Declining with no unprinted orders prints nothing and shows no
                    // message.
                    foreach (Bill_order itemBillOrder in selectedOrders)
                    {
                        itemBillOrder.Isdeliveryprinted = 0;
                    }
                    OrderListPresenter.PrintDelivery(selectedOrders);
                }
                else if (selectedNotPrintedOrders.Count > 0)
                {
                    OrderListPresenter.PrintDelivery(selectedNotPrintedOrders);
                }
            }
            else
            {
                // An empty list can reach this call after filtering, because this path has no
                // count check.
                OrderListPresenter.PrintDelivery(selectedOrders);
            }
            #endregion

            #region 更新列表
            IList<string> printedOrderCodes = new List<string> { };

            foreach (Bill_order itemOrder in selectedOrders)
            {
                printedOrderCodes.Add(itemOrder.Ordercode);
            }

            // The refresh runs even when the user declined or nothing printed. It only updates the
            // delivery column, and it does not break after a match or recolour rows.
            IList<Bill_order> printedOrders = OrderListPresenter.GetOrderListByOrderCodes(printedOrderCodes);

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order itemOrder in printedOrders)
                {
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == itemOrder.Id)
                    {
                        //是否打印
                        if (_allColumns.Contains("isDeliveryPrinted"))
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = itemOrder.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                }
            }
            #endregion

        }
        /// <summary>
        /// 获取当前选中的订单并按指定的进行进行排序
        /// </summary>
        /// <param name="isDelivery">发货单是否已经打印</param>
        /// <param name="isLogistics">物流单是否已经打印</param>
        /// <param name="isDelivertAndLogistics">是印否发货单和快递单都都已经打印</param>
        /// <returns></returns>
        private IList<Bill_order> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics, ref IList<Bill_order> billOrderListForNotPrinted)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();

            // Runs the row scan behind a progress bar. The helper returns a dictionary holding one
            // pair: the key is every selected printable order, the value is the subset still
            // unprinted. If the result is null, both lists stay as they were passed in.
            Dictionary<IList<Bill_order>, IList<Bill_order>> dicBillOrder = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSelectedOrderWithsort), new object[] { isDelivery, isLogistics, isDelivertAndLogistics }) as Dictionary<IList<Bill_order>, IList<Bill_order>>;
            if (dicBillOrder != null)
            {
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> keyvalue in dicBillOrder)
                {
                    billOrderList = keyvalue.Key;
                    billOrderListForNotPrinted = keyvalue.Value;
                }
            }
            return billOrderList;
        }
        /// <summary>
        /// 获取当前选中的订单并按指定的进行进行排序
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetSelectedOrderWithsort(params object[] parms)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            IList<Bill_order> billOrderListForNotPrinted = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> dicBillOrder = new Dictionary<IList<Bill_order>, IList<Bill_order>>();
            Bill_order order = null;
            // The three flags are read by position as delivery, logistics, then both. The else-if
            // chain adds an order to the unprinted list at most once, even when several flags
            // apply.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int Id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (order != null)
                    {
                        if (order.Logisticstype != 1)//一号通订单不用打印单子
                        {
                            billOrderList.Add(order);
                            if (DataConvert.ToBoolean(parms[0]) && (!DataConvert.ToBoolean(order.Isdeliveryprinted)))
                            {
                                billOrderListForNotPrinted.Add(order);
                            }
                            else if (DataConvert.ToBoolean(parms[1]) && !DataConvert.ToBoolean(order.Islogisticsprinted))
                            {
                                billOrderListForNotPrinted.Add(order);
                            }
                            else if (DataConvert.ToBoolean(parms[2]) && !DataConvert.ToBoolean(order.Islogisticsprinted) && !DataConvert.ToBoolean(order.Isdeliveryprinted))
                            {
                                billOrderListForNotPrinted.Add(order);
                            }
                        }
                    }
                }
            }
            // Lists are used as dictionary keys by reference, so the caller can only recover them
            // by iterating the entries, not by lookup.
            if (billOrderList != null && billOrderListForNotPrinted != null)
            {
                dicBillOrder.Add(billOrderList, billOrderListForNotPrinted);
            }
            return dicBillOrder;
        }
        /// <summary>
        /// 过滤订单
        /// </summary>
        /// <param name="selectedOrdersNotPrented">未打印订单</param>
        /// <param name="selectedOrders">选中的订单</param>
        /// <returns>过滤后的订单</returns>
        private IList<IList<Bill_order>> GetRefOrders(IList<Bill_order> selectedOrders, IList<Bill_order> selectedOrdersNotPrented)
        {
            IList<string> refCodes = OrderListPresenter.CheckState(GetSelectData());
            IList<Bill_order> used = new List<Bill_order>();
            IList<Bill_order> notUsed = new List<Bill_order>();
            if (selectedOrders != null && selectedOrders.Count > 0)
            {
                for (int i = 0; i < selectedOrders.Count; i++)
                {
                    Bill_order itemOrder = selectedOrders[i];
                    if (!refCodes.Contains(itemOrder.Ordercode))
                    {
                        used.Add(itemOrder);
                    }
                }
            }
            if (selectedOrdersNotPrented != null && selectedOrdersNotPrented.Count > 0)
            {
                for (int i = 0; i < selectedOrdersNotPrented.Count; i++)
                {
                    Bill_order itemOrder = selectedOrdersNotPrented[i];
                    if (!refCodes.Contains(itemOrder.Ordercode))
                    {
                        notUsed.Add(itemOrder);
                    }
                }
            }
            if (refCodes != null && refCodes.Count > 0)
            {
                XtraMessageBox.Show("选择的订单中包含有" + refCodes.Count + "条售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return new List<IList<Bill_order>> { used, notUsed };
        }
        /// <summary>
        /// Adds the checkbox column and the fixed left-hand columns. Hidden columns hold the order
        /// id, shop id, state and other keys that the methods here read by name, so this must run
        /// before any grid load. Every column is frozen, which keeps the block in place when the
        /// grid scrolls horizontally.
        /// </summary>
        private void InitFrozenColumn()
        {
            this.dgvOrderList.AddCheckBoxColumn();
            this.dgvOrderList.CheckBoxColumnVisible = true;
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colOrderId", HeaderText = "colOrderId", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colOrderShopId", HeaderText = "ShopId", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colSate", HeaderText = "OrderSate", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colAppraiseState", HeaderText = "AppraiseState", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colSysId", HeaderText = "sysid", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colbuyerNick", HeaderText = "buyerNick", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colSendGoodsTime", HeaderText = "colSendGoodsTime", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable }); ;
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "collogisticsNo", HeaderText = "logisticsNo", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "isDelete", HeaderText = "isDelete", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewImageColumn { Name = "colremark", HeaderText = "备注", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, Width = 40, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewImageColumn { Name = "colSysType", HeaderText = "平台", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Width = 40, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewLinkColumn { Name = "colZxcl", HeaderText = "", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Width = 70, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colShop", HeaderText = "网店", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
        }
    }
}
