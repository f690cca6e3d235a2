// OrderListView (rest): the handlers that the designer half of the order list wires and the helpers its other halves call, which no part of
// this tool holds; written after the Amazon tool's halves (part 220: OrderListView.6/.7) and the JD tool's (part 105: the *_1 menu handlers),
// with this tool's own controls (no express-tracking page; 订单详情 and the goods name open the addresses this tool keeps).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.TalvoVia.DbEntity;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.TalvoVia.View
{
    public partial class OrderListView
    {
        #region 判断与刷新

        /// <summary>
        /// 判断选择订单是否包含废弃订单
        /// </summary>
        public bool DecideOrderContainsAbandonOrder()
        {
            foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断选择订单是否包含正常订单
        /// </summary>
        public bool DecideOrderContainsNormalOrder()
        {
            foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据订单状态启用或者禁用详细信息的编辑
        /// </summary>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            this.cmbExpressCompany.Enabled = enbale;
            this.btnSettingCity.Enabled = enbale;
            this.txtlogisticsNo.Properties.ReadOnly = !enbale;
            this.txtReceiver.Properties.ReadOnly = !enbale;
            this.txtFXPhone.Properties.ReadOnly = !enbale;
            this.txtStreetAddress.Properties.ReadOnly = !enbale;
            this.txtPayTotalPrice.Properties.ReadOnly = !enbale;
            this.txtSplitCode.Properties.ReadOnly = !enbale;
        }

        /// <summary>
        /// 刷新有效订单列表：作废后的订单从非“所有订单”的列表中移除
        /// </summary>
        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                BatchDeleteRefresh(codeList);
            }
        }

        /// <summary>
        /// 刷新作废订单列表：恢复后的订单从“已作废订单”的列表中移除
        /// </summary>
        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                BatchDeleteRefresh(codeList);
            }
        }

        public void ShowErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 按网店排序（合并显示时不排）
        /// </summary>
        public void sortingByShop()
        {
            if (dgvOrderList.Columns["colShop"] == null || _isUnite)
            {
                return;
            }
            dgvOrderList.Sort(dgvOrderList.Columns["colShop"], ListSortDirection.Ascending);
        }

        /// <summary>
        /// 返回选择订单中未打印提货单的订单
        /// </summary>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            IList<Bill_order> notPrinted = new List<Bill_order>();
            foreach (Bill_order order in selectList)
            {
                if (order.IsBillOfLoadingPrinted == 0)
                {
                    notPrinted.Add(order);
                }
            }
            return notPrinted;
        }

        /// <summary>
        /// 获取当前选择的订单和可与其合并的订单（同一收货人、手机与地址的待打印订单）
        /// </summary>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            List<Bill_order> candidates = new List<Bill_order>();
            Dictionary<string, string> selectedCodes = new Dictionary<string, string>();
            foreach (Bill_order order in selectedOrdersNotPrented)
            {
                selectedCodes[order.Ordercode] = order.Ordercode;
            }
            foreach (Bill_order order in selectedOrdersNotPrented)
            {
                string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                if (!_dicUnite.ContainsKey(key))
                {
                    continue;
                }
                foreach (Bill_order other in GetUniteBillOrderList(_dicUnite[key], order.Ordercode))
                {
                    if (!selectedCodes.ContainsKey(other.Ordercode) && candidates.Find(p => p.Id == other.Id) == null)
                    {
                        candidates.Add(other);
                    }
                }
            }
            if (candidates.Count == 0)
            {
                return;
            }
            DialogResult result = OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
            if (result != DialogResult.OK && result != DialogResult.Yes)
            {
                return;
            }
            foreach (Bill_order order in candidates)
            {
                selectedOrdersNotPrented.Add(order);
                if (((List<Bill_order>)selectedOrders).Find(p => p.Id == order.Id) == null)
                {
                    selectedOrders.Add(order);
                }
            }
        }

        #endregion

        #region 列表事件

        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] sortColumns = { "TradeTime", "payTime", "payAcountType", "receiverDistrict", "logisticsCompany", "isLogisticsPrinted", "isDeliveryPrinted" };
            int index = cmbSorting.SelectedIndex;
            if (index < 0 || index >= sortColumns.Length || dgvOrderList.Columns[sortColumns[index]] == null)
            {
                return;
            }
            dgvOrderList.Sort(dgvOrderList.Columns[sortColumns[index]], ListSortDirection.Ascending);
        }

        /// <summary>
        /// 选择页签刷新物流信息
        /// </summary>
        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                return;
            }
            string logisticsNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
            string sendGoodsTime = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value);
            if (!string.IsNullOrEmpty(logisticsNo))
            {
                LoadPackageOpreationInfo(logisticsNo, sendGoodsTime);
            }
            else
            {
                ClearPackageOperationInfo();
            }
        }

        /// <summary>
        /// 订单详情：打开平台的订单页（系统设置 Url/PELRENIX/OrderUrl，{0} 为订单号）
        /// </summary>
        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
            {
                string url = ConfigData.GetSysConfig("Url", "PELRENIX", "OrderUrl", "");
                if (!string.IsNullOrEmpty(url))
                {
                    UrlUtil.OpenUrlUseDefaultBrowser(string.Format(url, DataConvert.ToString(dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value)));
                }
            }
        }

        /// <summary>
        /// 商品名称：打开下载时记下的商品页
        /// </summary>
        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvOrderProduct.Columns[e.ColumnIndex].Name == "colProductName")
            {
                string url = DataConvert.ToString(dgvOrderProduct.Rows[e.RowIndex].Cells["DetailUrl"].Value);
                if (!string.IsNullOrEmpty(url))
                {
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
            }
        }

        /// <summary>
        /// 列宽保存（按列标题）
        /// </summary>
        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Bill_column column = new Bill_column();
            column.Columnname = e.Column.HeaderText;
            column.Width = e.Column.Width;
            OrderListPresenter.UpdateBillColumn(column);
        }

        private void cmbSearchCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        private void cmbUnite_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        #endregion

        #region 菜单

        private void tsLogisticsNoFollow_Click(object sender, EventArgs e)
        {
            OrderListPresenter.FollowLogistisc();
        }

        private void tsPrintLogistics_Click_1(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        private void tsPrintDelivery_Click_1(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        private void tsPrintTogher_Click_1(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        private void tsBatchEditSellerRemark_Click_1(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        private void tsBatchEditPrintInfo_Click_1(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        private void tsBatchSenderInfo_Click_1(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        private void tsBatchSendGoods_Click_1(object sender, EventArgs e)
        {
            BatchSendGoods();
        }

        private void tsSetLogisticsPrinted_Click_1(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        private void tsSetLogisticsNotPrinted_Click_1(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        private void tsSetDeliveryPrinted_Click_1(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }

        private void tsDeliveryNotPrints_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }

        /// <summary>
        /// 作废已选中的订单
        /// </summary>
        private void tsAbandonOrder_Click_1(object sender, EventArgs e)
        {
            if (!DecideOrderContainsNormalOrder())
            {
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> codeList = GetSelectCode();
            if (codeList == null)
            {
                return;
            }
            if (XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？",
                    "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.AbandonOrder(codeList);
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                Bill_order order = row.Tag as Bill_order;
                order.Isdelete = 1;
                row.Cells["isDelete"].Value = order.Isdelete;
                row.DefaultCellStyle.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// 恢复已选中的作废订单
        /// </summary>
        private void tsRecoveryOrder_Click_1(object sender, EventArgs e)
        {
            if (!DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> codeList = GetSelectCode();
            if (codeList == null)
            {
                return;
            }
            if (XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" + Environment.NewLine + "确定要恢复已作废的订单？",
                    "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.RecoveryOrder(codeList);
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                Bill_order order = row.Tag as Bill_order;
                order.Isdelete = 0;
                row.Cells["isDelete"].Value = order.Isdelete;
                row.DefaultCellStyle.BackColor = dgvOrderList.Rows.IndexOf(row) % 2 == 0 ? defaultColorForFirst : defaultColorForSecond;
            }
        }

        /// <summary>
        /// 删除订单（已打印未发货的订单先确认）
        /// </summary>
        private void toolStripSplitBtDelete_ButtonClick(object sender, EventArgs e)
        {
            IList<int> selectIds = GetSelectCode();
            if (selectIds == null)
            {
                return;
            }
            StringBuilder printedCodes = new StringBuilder();
            foreach (Bill_order order in OrderListPresenter.GetOrderListByIds(selectIds))
            {
                if (order.State == 1 && order.Islogisticsprinted == 1)
                {
                    printedCodes.Append(order.Ordercode + ",");
                }
            }
            string codes = printedCodes.ToString().Trim(',');
            if (!string.IsNullOrEmpty(codes) && XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
            {
                return;
            }
            OrderListPresenter.OnBatchDeleteOrder(selectIds);
            Log.WriteLog("返利网平台：手动删除订单，操作时间：" + DateTime.Now + (string.IsNullOrEmpty(codes) ? "" : ",删除的订单编号:" + codes));
        }

        /// <summary>
        /// 删除历史订单（当前网店）
        /// </summary>
        private void ToolStripMenuItemDeleteOrders_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnBatchDeleteOrderList(DataConvert.ToInt(cmbShop.SelectedValue));
        }

        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            SetDGVBackColorView dlg = new SetDGVBackColorView();
            dlg.setRdb();
            if (dlg.ShowDialog() == DialogResult.OK && DataConvert.ToInt(cmbOrderState.SelectedValue) == 1)
            {
                SearchData();
            }
        }

        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowLogisticsNoCount(_sysId);
        }

        #endregion

        #region 电子面单

        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CanDzmdManage();
        }

        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }

        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        /// <summary>
        /// The selected orders, or null after the tool's message when one of them has no waybill number yet
        /// (the Amazon tool's handlers, part 220 .7; their printed-shop test, on an int's text, never stops one).
        /// </summary>
        private IList<Bill_order> GetSelectedDzmdOrders(string action)
        {
            IList<Bill_order> notPrinted = new List<Bill_order>();
            IList<Bill_order> orders = GetSelectedOrderWithSort(false, true, false, ref notPrinted);
            foreach (Bill_order order in orders)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单" + action + "操作！");
                    return null;
                }
            }
            return orders;
        }

        /// <summary>
        /// 取消电子面单号：branch-account numbers go through 回收网点运单号
        /// </summary>
        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedDzmdOrders("取消");
            if (orders == null)
            {
                return;
            }
            foreach (Bill_order order in orders)
            {
                if (order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                    return;
                }
            }
            if (XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop") == "ByShop")
            {
                OrderListPresenter.Cancel(orders);
            }
            else
            {
                OrderListPresenter.TMSDisCard(orders);
            }
        }

        /// <summary>
        /// 重新获取电子面单号
        /// </summary>
        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedDzmdOrders("重新获取单号");
            if (orders == null)
            {
                return;
            }
            bool isWd = false;
            foreach (Bill_order order in orders)
            {
                if (order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    isWd = true;
                    break;
                }
            }
            if (XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            string shopType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (shopType == "ByShop" || shopType == "ByKdn" || isWd)
            {
                OrderListPresenter.GetNewDzmdCode(orders);
            }
            else
            {
                OrderListPresenter.TMSNewWaybillGet(orders);
            }
        }

        /// <summary>
        /// 取消网点账号电子面单号
        /// </summary>
        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedDzmdOrders("取消");
            if (orders == null)
            {
                return;
            }
            if (XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.CancelMailNo(orders);
        }

        #endregion
    }
}
