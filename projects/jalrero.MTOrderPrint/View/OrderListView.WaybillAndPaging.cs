/*
 * Adds the order list's waybill, paging and grid event handlers, and hands most work to
 * OrderListPresenter. Waybill commands share one flow: read the sorted selection through
 * GetSelectedOrderWithSort, which returns null to stop. Then they check every order in a fixed
 * order, ask for confirmation, and pick a presenter call from the MTCaiNiaoPrintType user setting.
 * Paging keeps _pageNum, _pageCount, _pageSize and _orderCount in step with the buttons. Each page
 * move sets _isTurnPage before SearchData runs, and the page label is rebuilt only after
 * SearchData returns. InitPage must run before the paging buttons are used, because it loads
 * _pageSize and resets the counters.
 */
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace jalrero.MTOrderPrint.View
{
	public partial class OrderListView : XtraUserControl
	{
		/// <summary>
		/// Clears deleted orders out of the grid, but only while the state combo's selected value
		/// is the string "5". For any other state the list is left unchanged.
		/// </summary>
		public void RefreshAbandonOrderList(IList<int> codeList)
		{
			if (cmbOrderState.SelectedValue.ToString() == "5")
			{
				BatchDeleteRefresh(codeList);
			}
		}
		private void btnSearchOutlets_Click(object sender, EventArgs e)
		{
			// City and street are each trimmed and then joined with no separator. For example, "A
			// " and " B" give "AB".
			string keywords = txtCity.Text.Trim() + txtStreetAddress.Text.Trim();
			OrderListPresenter.ShowOutletsSearchPage(keywords, DataConvert.ToInt(cmbExpressCompany.SelectedValue));
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
			DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
		}

		private void TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
		}

		private void btnGotoPageSearch_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Scans the selected order rows and stops at the first one whose isDelete cell converts to
		/// 1. It returns false when nothing is selected.
		/// </summary>
		public bool DecideOrderContainsAbandonOrder()
		{
			bool result = false;
			foreach (DataGridViewRow selectedRow in dgvOrderList.SelectedRows)
			{
				if (DataConvert.ToInt(selectedRow.Cells["isDelete"].Value) == 1)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Mirrors DecideOrderContainsAbandonOrder but looks for isDelete 0. A mixed selection
		/// makes both methods return true.
		/// </summary>
		public bool DecideOrderContainsNormalOrder()
		{
			bool result = false;
			foreach (DataGridViewRow selectedRow in dgvOrderList.SelectedRows)
			{
				if (DataConvert.ToInt(selectedRow.Cells["isDelete"].Value) == 0)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		private void pbIM_Click(object sender, EventArgs e)
		{
		}

		private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Row and column indexes of -1 mean a header cell, so only a left click on a data cell
			// of the colZxcl column goes on.
			if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
			{
				// The order code comes from the clicked row, and both URL parts use it.
				string orderCode = DataConvert.ToString(dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value);
				// The order's detail page on the merchant back office opens in the default
				// browser.
				UrlUtil.OpenUrlUseDefaultBrowser("https://mms.pinduoduo.com/Pdd.html?sn=" + orderCode + "#Orders/order_detail/index?sn=" + orderCode);
			}
		}

		private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
		}

		public void cmbSearchCondition_SelectedIndexChanged(object sender, EventArgs e)
		{
			SearchData();
		}

		private void cmbUnitestate_SelectedIndexChanged(object sender, EventArgs e)
		{
			SearchData();
		}

		private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each entry sorts ascending by one named grid column, and only if that column exists.
			// A value that matches no entry leaves the current order unchanged.
			string sortType = cmbSorting.SelectedValue.ToString();
			if (sortType == "按交易类型排序")
			{
				if (dgvOrderList.Columns["payAcountType"] != null)
				{
					dgvOrderList.Sort(dgvOrderList.Columns["payAcountType"], ListSortDirection.Ascending);
				}
			}
			else
			{
				if (sortType == "按配送方式排序")
				{
					if (dgvOrderList.Columns["shippingType"] != null)
					{
						dgvOrderList.Sort(dgvOrderList.Columns["shippingType"], ListSortDirection.Ascending);
					}
					return;
				}
				if (sortType == "按快递单打印状态排序")
				{
					if (dgvOrderList.Columns["isLogisticsPrinted"] != null)
					{
						dgvOrderList.Sort(dgvOrderList.Columns["isLogisticsPrinted"], ListSortDirection.Ascending);
					}
				}
				else
				{
					if (sortType == "按发货单打印状态排序")
					{
						if (dgvOrderList.Columns["isDeliveryPrinted"] != null)
						{
							dgvOrderList.Sort(dgvOrderList.Columns["isDeliveryPrinted"], ListSortDirection.Ascending);
						}
						return;
					}
					if (sortType == "按收货人所在地区排序")
					{
						if (dgvOrderList.Columns["receiverDistrict"] != null)
						{
							dgvOrderList.Sort(dgvOrderList.Columns["receiverDistrict"], ListSortDirection.Ascending);
						}
						return;
					}
					if (sortType == "按付款时间排序")
					{
						if (dgvOrderList.Columns["payTime"] != null)
						{
							dgvOrderList.Sort(dgvOrderList.Columns["payTime"], ListSortDirection.Ascending);
						}
						return;
					}
					if (sortType == "按下单时间排序" && dgvOrderList.Columns["TradeTime"] != null)
					{
						dgvOrderList.Sort(dgvOrderList.Columns["TradeTime"], ListSortDirection.Ascending);
					}
				}
			}
		}

		/// <summary>
		/// Sorts by the shop column only when the column exists and the view is not in the _isUnite
		/// mode.
		/// </summary>
		public void sortingByShop()
		{
			if (dgvOrderList.Columns["colShop"] == null)
			{
				return;
			}
			if (!_isUnite)
			{
				dgvOrderList.Sort(dgvOrderList.Columns["colShop"], ListSortDirection.Ascending);
			}
		}

		private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			int width = e.Column.Width;
			string headerText = e.Column.HeaderText;
			// The width is stored under the column's header text, not its Name. Changing a
			// header's text therefore starts a new stored entry.
			DbEntity.Bill_column bill_column = new DbEntity.Bill_column();
			bill_column.Columnname = headerText;
			bill_column.Width = width;
			OrderListPresenter.UpdateBillColumn(bill_column);
		}

		private void tsCanDzmdManage_Click(object sender, EventArgs e)
		{
			OrderListPresenter.CanDzmdManage();
		}

		private void billToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Any abandoned order in the selection blocks the whole print, before the selection is
			// even read.
			if (DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			IList<Bill_order> ordersNotPrinted = new List<Bill_order>();
			// The call fills ordersNotPrinted as well as returning the sorted selection; both are passed by
			// reference to GetAfterSaleOrders, which may change either before printing.
			IList<Bill_order> selectedOrderWithSort = GetSelectedOrderWithSort(true, false, false, ref ordersNotPrinted);
			// A null selection ends the command without a message here. An empty list gets the
			// "select orders" prompt instead.
			if (selectedOrderWithSort == null)
			{
				return;
			}
			if (selectedOrderWithSort.Count == 0)
			{
				XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// The presenter receives whatever list GetAfterSaleOrders leaves behind, not the list
			// as first read.
			GetAfterSaleOrders(ref selectedOrderWithSort, ref ordersNotPrinted);
			OrderListPresenter.BillOfLoading(selectedOrderWithSort);
		}

		private void tsdPrintLogistics_ButtonClick(object sender, EventArgs e)
		{
			BatchPrintLogistics();
		}
		/// <summary>
		/// Keeps, in their original order, the orders whose IsBillOfLoadingPrinted is 0. An empty
		/// input gives an empty list.
		/// </summary>
		private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
		{
			IList<Bill_order> notPrintedOrders = new List<Bill_order>();
			for (int i = 0; i < selectList.Count; i++)
			{
				if (selectList[i].IsBillOfLoadingPrinted == 0)
				{
					notPrintedOrders.Add(selectList[i]);
				}
			}
			return notPrintedOrders;
		}


		private void tsCancelWaybillCode_Click(object sender, EventArgs e)
		{
			bool allHaveLogisticsNo = true;
			bool hasPlainPrintedOrder = false;
			bool noOutletAccountOrder = true;
			IList<Bill_order> ordersNotPrinted = new List<Bill_order>();
			IList<Bill_order> selectedOrderWithSort = GetSelectedOrderWithSort(false, true, false, ref ordersNotPrinted);
			if (selectedOrderWithSort == null)
			{
				return;
			}
			// Every order must carry a logistics number. The first blank one fails the check, and
			// an empty selection passes it.
			foreach (Bill_order item in selectedOrderWithSort)
			{
				if (string.IsNullOrEmpty(item.Logisticsno))
				{
					allHaveLogisticsNo = false;
					break;
				}
				allHaveLogisticsNo = true;
			}
			if (!allHaveLogisticsNo)
			{
				XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
				return;
			}
			// An order counts as plainly printed, not printed as an electronic waybill, when its
			// PrintedShopId renders as empty text.
			foreach (Bill_order item in selectedOrderWithSort)
			{
				if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
				{
					hasPlainPrintedOrder = true;
					break;
				}
				hasPlainPrintedOrder = false;
			}
			if (hasPlainPrintedOrder)
			{
				XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
				return;
			}
			// Template names containing the outlet-account marker need their own cancel command,
			// so they are refused here.
			foreach (Bill_order item in selectedOrderWithSort)
			{
				if (item.Logisticsprinttmpname.Contains("网点账号"))
				{
					noOutletAccountOrder = false;
					break;
				}
			}
			if (!noOutletAccountOrder)
			{
				XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
			}
			else
			{
				if (XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				{
					return;
				}
				// The print-type setting chooses the cancel route: ByShop goes to Cancel and
				// ByAccount goes to TMSDisCard. Any other value only shows a message that
				// cancelling is not supported.
				string userConfig = ConfigData.GetUserConfig("AppConfig", "MTCaiNiaoPrintType", "MTCaiNiaoPrintTypeValue", "ByShop");
				if (userConfig == "ByShop")
				{
					OrderListPresenter.Cancel(selectedOrderWithSort);
				}
				else if (userConfig == "ByAccount")
				{
					OrderListPresenter.TMSDisCard(selectedOrderWithSort);
				}
				else
				{
					XtraMessageBox.Show("非菜鸟电子面单，不支持回收！", "操作提示");
				}
			}
		}

		public void ShowErrorMsg(string msg)
		{
			XtraMessageBox.Show(msg);
		}

		private void tsDefaultProvince_Click(object sender, EventArgs e)
		{
			OrderListPresenter.ShowDefaultProvince();
		}

		private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
		{
			bool allHaveLogisticsNo = true;
			bool hasPlainPrintedOrder = false;
			bool hasOutletAccountOrder = false;
			IList<Bill_order> ordersNotPrinted = new List<Bill_order>();
			// The same arguments as the cancel command, so both commands work on the same sorted
			// selection.
			IList<Bill_order> selectedOrderWithSort = GetSelectedOrderWithSort(false, true, false, ref ordersNotPrinted);
			if (selectedOrderWithSort == null)
			{
				return;
			}
			// The outlet-account flag is gathered before validation but is used only in the
			// routing below. There it sends such orders to GetNewDzmdCode whatever the setting
			// says.
			foreach (Bill_order item in selectedOrderWithSort)
			{
				if (item.Logisticsprinttmpname.Contains("网点账号"))
				{
					hasOutletAccountOrder = true;
					break;
				}
			}
			foreach (Bill_order item in selectedOrderWithSort)
			{
				if (string.IsNullOrEmpty(item.Logisticsno))
				{
					allHaveLogisticsNo = false;
					break;
				}
				allHaveLogisticsNo = true;
			}
			if (!allHaveLogisticsNo)
			{
				XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
				return;
			}
			foreach (Bill_order item in selectedOrderWithSort)
			{
				if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
				{
					hasPlainPrintedOrder = true;
					break;
				}
				hasPlainPrintedOrder = false;
			}
			if (hasPlainPrintedOrder)
			{
				XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
			}
			else
			{
				if (XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				{
					return;
				}
				// GetAfterSaleOrdersNew may shrink the list, so the count is checked again after
				// it. If it reaches 0, nothing is requested.
				GetAfterSaleOrdersNew(ref selectedOrderWithSort, ref ordersNotPrinted);
				string userConfig = ConfigData.GetUserConfig("AppConfig", "MTCaiNiaoPrintType", "MTCaiNiaoPrintTypeValue", "ByShop");
				if (selectedOrderWithSort.Count > 0)
				{
					// ByShop, ByKdn or any outlet-account order goes to GetNewDzmdCode, ByAccount
					// goes to TMSNewWaybillGet, and ByPDD goes to PddWaybillNewGet. Any other
					// setting returns silently.
					if (userConfig == "ByShop" || userConfig == "ByKdn" || hasOutletAccountOrder)
					{
						OrderListPresenter.GetNewDzmdCode(selectedOrderWithSort);
					}
					else if (userConfig == "ByAccount")
					{
						OrderListPresenter.TMSNewWaybillGet(selectedOrderWithSort);
					}
					else if (userConfig == "ByPDD")
					{
						OrderListPresenter.PddWaybillNewGet(selectedOrderWithSort);
					}
				}
			}
		}

		private void tsSetDzmdAccount_Click(object sender, EventArgs e)
		{
			OrderListPresenter.ModifyKdInfo();
		}

		private void tsCancelMailNo_Click(object sender, EventArgs e)
		{
			bool allHaveLogisticsNo = true;
			bool hasPlainPrintedOrder = false;
			bool noZtoOrSfOrder = true;
			IList<Bill_order> ordersNotPrinted = new List<Bill_order>();
			IList<Bill_order> selectedOrderWithSort = GetSelectedOrderWithSort(false, true, false, ref ordersNotPrinted);
			if (selectedOrderWithSort == null)
			{
				return;
			}
			// The logistics-number and plain-print checks match tsCancelWaybillCode's checks and
			// come in the same order.
			foreach (Bill_order item in selectedOrderWithSort)
			{
				if (string.IsNullOrEmpty(item.Logisticsno))
				{
					allHaveLogisticsNo = false;
					break;
				}
				allHaveLogisticsNo = true;
			}
			if (!allHaveLogisticsNo)
			{
				XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
				return;
			}
			foreach (Bill_order item in selectedOrderWithSort)
			{
				if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
				{
					hasPlainPrintedOrder = true;
					break;
				}
				hasPlainPrintedOrder = false;
			}
			if (hasPlainPrintedOrder)
			{
				XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
				return;
			}
			foreach (Bill_order item in selectedOrderWithSort)
			{
				// Orders whose template name contains either of the two carrier names checked here
				// cannot have their number cancelled this way.
				if (item.Logisticsprinttmpname.Contains("中通") || item.Logisticsprinttmpname.Contains("顺丰"))
				{
					noZtoOrSfOrder = false;
					break;
				}
			}
			// Confirmation is asked only when no such carrier order is present. Anything but
			// Cancel goes on to CancelMailNo.
			if (!noZtoOrSfOrder)
            {
                XtraMessageBox.Show("已选订单中包含有中通或顺丰网点打印的订单（中通和顺丰网点暂不支持回收单号操作），请重新选择！");
            }
            else if (XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) != DialogResult.Cancel)
            {
				OrderListPresenter.CancelMailNo(selectedOrderWithSort);
			}
		}

		private void toolStripSplitBtDelete_ButtonClick(object sender, EventArgs e)
		{
			// A null id list ends the command. An empty one still reaches the delete call below.
			IList<int> orderIdList = GetSelectCode();
			StringBuilder stringBuilder = new StringBuilder();
			if (orderIdList == null)
			{
				return;
			}
			foreach (Bill_order order in OrderListPresenter.GetOrderListByIds(orderIdList))
			{
				// Collects the codes of orders with State 1 and Islogisticsprinted 1, which the
				// prompt below calls printed but not shipped. Each code gets a trailing comma.
				if (order.State == 1 && order.Islogisticsprinted == 1)
				{
                    stringBuilder.Append(order.Ordercode + ",");
				}
			}
			// Trim(',') removes the last separator. For example, "A1,B2," becomes "A1,B2".
			string orderCodes = stringBuilder.ToString().Trim(',');
			// Only a selection holding such orders needs confirmation, and its log line names
			// their codes. Otherwise the delete runs at once and the log records only the count.
			if (!string.IsNullOrEmpty(orderCodes))
			{
				if (!(XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes))
				{
					return;
				}
				OrderListPresenter.OnBatchDeleteOrder(orderIdList);
				Log.WriteLog("拼多多平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + orderCodes);
			}
			else
			{
				OrderListPresenter.OnBatchDeleteOrder(orderIdList);
				Log.WriteLog("拼多多平台：手动删除订单，删除数量为" + orderIdList.Count + "单，操作时间：" + DateTime.Now);
			}
		}

		private void ToolStripMenuItemDeleteOrders_Click(object sender, EventArgs e)
		{
			// Deletion is scoped to the shop chosen in cmbShop, not to the selected rows.
			int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
			OrderListPresenter.OnBatchDeleteOrderList(shopId);
		}

		private void tsSetDGVBackColor_Click(object sender, EventArgs e)
		{
			SetDGVBackColorView setDGVBackColorView = new SetDGVBackColorView();
			setDGVBackColorView.setRdb();
			// The list is reloaded only when the dialog returns OK and the order state combo's
			// value converts to 0.
			if (setDGVBackColorView.ShowDialog() == DialogResult.OK && DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
			{
				SearchData();
			}
		}

		private void dgvOrderProduct_CellEndEdit_1(object sender, DataGridViewCellEventArgs e)
		{
			// Negative indexes come from header cells, which hold no product data.
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			DataGridView dataGridView = sender as DataGridView;
			if (dataGridView.Columns[e.ColumnIndex].Name == "colProductShortName")
			{
				// The abandoned check reads the first selected row of the order grid. It fires
				// only when the edited text is not empty, so clearing a cell on an abandoned order
				// still reaches the save below.
				if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
				{
					XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					// The rejected edit is wiped from the cell before returning, so nothing is
					// saved.
					dataGridView[e.ColumnIndex, e.RowIndex].Value = string.Empty;
					return;
				}
				// The edited text is committed into the cell first, so the entity below reads the
				// new value from Value.
				dataGridView[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
				Bill_itemShortName bill_itemShortName = new Bill_itemShortName();
				bill_itemShortName.Itemshortname = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].Value);
				bill_itemShortName.Itemname = DataConvert.ToString(dataGridView["colProductName", e.RowIndex].Value);
				bill_itemShortName.Code = DataConvert.ToString(dataGridView["colProductCode", e.RowIndex].Value);
				bill_itemShortName.Shopid = DataConvert.ToInt(dataGridView["colShopId", e.RowIndex].Value);
				OrderListPresenter.SaveProductShortName(bill_itemShortName);
			}
			if (dataGridView.Columns[e.ColumnIndex].Name == "colWeight")
			{
				if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
				{
					XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					dataGridView[e.ColumnIndex, e.RowIndex].Value = string.Empty;
					return;
				}
				// Weight is saved through the short-name record, together with the row's current
				// short name, product name, code and shop id. SearchData then reloads the list.
				dataGridView[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
				Bill_itemShortName bill_itemShortName2 = new Bill_itemShortName();
				bill_itemShortName2.Itemshortname = DataConvert.ToString(dataGridView["colProductShortName", e.RowIndex].Value);
				bill_itemShortName2.Weight = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].Value);
				bill_itemShortName2.Itemname = DataConvert.ToString(dataGridView["colProductName", e.RowIndex].Value);
				bill_itemShortName2.Code = DataConvert.ToString(dataGridView["colProductCode", e.RowIndex].Value);
				bill_itemShortName2.Shopid = DataConvert.ToInt(dataGridView["colShopId", e.RowIndex].Value);
				OrderListPresenter.SaveProductShortName(bill_itemShortName2);
				SearchData();
			}
			if (dataGridView.Columns[e.ColumnIndex].Name == "colSellProp")
			{
				if (dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
				{
					XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					dataGridView[e.ColumnIndex, e.RowIndex].Value = string.Empty;
					return;
				}
				// A sale-property edit is saved against the product row's own id through
				// SaveProductDetail, not the short-name record.
				dataGridView[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
				Bill_orderProduct bill_orderProduct = new Bill_orderProduct();
				bill_orderProduct.Id = DataConvert.ToInt(dataGridView["colId", e.RowIndex].Value);
				bill_orderProduct.Productsellproperty = DataConvert.ToString(dataGridView[e.ColumnIndex, e.RowIndex].Value);
				OrderListPresenter.SaveProductDetail(bill_orderProduct);
			}
		}

		private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
		{
			OrderListPresenter.ShowLogisticsNoCount(49);
		}

		private void btnSearchMissedOrder_Click(object sender, EventArgs e)
		{
			// Clears the product details only when no order row is selected.
			if (dgvOrderList.SelectedRows.Count <= 0)
			{
				ClearOrderProductDetail();
			}
		}

		private void btnPrev_Click(object sender, EventArgs e)
		{
			// Runs only when there are pages and the current page is above 1. Going back always
			// leaves a later page, so Next is turned on again.
			if (_pageCount > 0 && _pageNum > 1)
			{
				btnNext.Enabled = true;
				_pageNum--;
				_isTurnPage = true;
				SearchData();
				// The label is built after SearchData, so it shows the counters as they stand once
				// the reload is done.
				lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
				// For example, going from page 2 to page 1 turns Prev off.
				if (_pageNum <= 1)
				{
					btnPrev.Enabled = false;
				}
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// Runs only when the current page is below _pageCount. For example, with 5 pages,
			// moving from 4 to 5 turns Next off.
			if (_pageCount > 0 && _pageNum < _pageCount)
			{
				btnPrev.Enabled = true;
				_pageNum++;
				_isTurnPage = true;
				SearchData();
				lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
				if (_pageNum >= _pageCount)
				{
					btnNext.Enabled = false;
				}
			}
		}

		private void btnturn_Click(object sender, EventArgs e)
		{
			string pageText = txtPage.Text.Trim();
			// Nothing happens for blank text, non-numeric text, or the page already shown. The
			// pattern allows a leading sign and digits only.
			if (string.IsNullOrEmpty(pageText) || !Regex.IsMatch(pageText, "^[+-]?\\d*$") || DataConvert.ToInt(pageText) == _pageNum)
			{
				return;
			}
			// The target is clamped into range. For example, with _pageCount 5, "0" or "-3" goes
			// to page 1, "9" goes to page 5, and "3" goes to page 3 with both buttons on.
			if (DataConvert.ToInt(pageText) <= 1)
			{
				_pageNum = 1;
				btnPrev.Enabled = false;
				btnNext.Enabled = true;
			}
			else if (DataConvert.ToInt(pageText) >= _pageCount)
			{
				_pageNum = _pageCount;
				btnNext.Enabled = false;
				btnPrev.Enabled = true;
			}
			else
			{
				_pageNum = DataConvert.ToInt(pageText);
				btnNext.Enabled = true;
				btnPrev.Enabled = true;
			}
			_isTurnPage = true;
			SearchData();
			lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
			// The box is cleared after the jump so the next entry starts empty.
			txtPage.Text = "";
		}

		private void ToolStripMenuItemPageSizeSet_Click(object sender, EventArgs e)
		{
			if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK)
			{
				SearchData();
			}
		}

		public void InitPage(bool endable)
		{
			// The page size comes from the PDDPageCount user setting. When it converts to 0, 2000
			// is written back and used, so later reads find a stored value.
			_pageSize = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "PDDPage", "PDDPageCount", ""));
			if (_pageSize == 0)
			{
				ConfigData.SetUserConfig("AppConfig", "PDDPage", "PDDPageCount", "2000");
				_pageSize = 2000;
			}
			txtPage.Text = "";
			// The counters reset to no pages on page 1, and Prev starts off whatever endable is,
			// because page 1 has no earlier page.
			lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
			_orderCount = 0;
			_pageCount = 0;
			_pageNum = 1;
			btnNext.Enabled = endable;
			btnPrev.Enabled = false;
			btnturn.Enabled = endable;
			txtPage.Enabled = endable;
		}

		/// <summary>
		/// Sets all four paging controls to the same value, unlike InitPage, which keeps Prev off.
		/// </summary>
		public void SetPageEnable(bool enable)
		{
			btnNext.Enabled = enable;
			btnPrev.Enabled = enable;
			btnturn.Enabled = enable;
			txtPage.Enabled = enable;
		}

		private void btnResetPageSize_Click(object sender, EventArgs e)
		{
			if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK)
			{
				SearchData();
			}
		}

		private void txtPage_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only characters that char.IsNumber accepts, and backspace, get through. Pasted text
			// is not filtered here, so btnturn checks it again.
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
		}

		private void toolStripSendSms_Click(object sender, EventArgs e)
		{
			IList<Bill_order> orders = new List<Bill_order>();
			IList<int> selectCode = GetSelectCode();
			if (selectCode == null || selectCode.Count < 1)
			{
				return;
			}
			// Each id is loaded one by one, and ids the presenter cannot resolve (null) are
			// skipped. The messages go only to orders that were found.
			foreach (int item in selectCode)
			{
				Bill_order billOrderById = OrderListPresenter.GetBillOrderById(item);
				if (billOrderById != null)
				{
					orders.Add(billOrderById);
				}
			}
			if (orders == null || orders.Count < 1)
			{
				XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
			}
			else
			{
				OrderListPresenter.SendSmsMessage(orders);
			}
		}
    }
}
