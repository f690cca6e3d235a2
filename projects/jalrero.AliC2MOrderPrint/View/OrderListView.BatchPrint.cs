/*
 * Handles the order grid's toolbar and context-menu commands: export, copying order or tracking
 * numbers, re-downloading, deleting, voiding and restoring orders, and three batch print flows
 * (logistics label, delivery note, and both together). Each handler reads the selected rows of
 * dgvOrderList, checks them, hands the work to OrderListPresenter, and then writes the new state
 * back into the grid rows. The print flows share one pattern: get the selection split into all
 * orders and unprinted orders, filter both lists together, ask whether already-printed orders
 * should be reprinted, print, then reload those orders by code and refresh their cells and colors.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.Common;
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.OrderCommon.Common.PublicControl;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace jalrero.AliC2MOrderPrint.View
{
	public partial class OrderListView : XtraUserControl
	{
		/// <summary>
		/// Result of the last UpdateLogistiscNoOrDeliveryState call. It stays false when that call
		/// stops early.
		/// </summary>
		private bool _printStateSaved;

		private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
		{
			// Cleared first so an early return below never leaves the result of an earlier call in
			// place.
			_printStateSaved = false;
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			IList<int> selectCode = this.GetSelectCode();
			if (selectCode == null)
			{
				return;
			}
			// The presenter is called in both branches. Only the "-1" filter value shows a success
			// or failure message; other values save without telling the user.
			if (this.cmbPrintState.SelectedValue.ToString() == "-1")
			{
				_printStateSaved = this.OrderListPresenter.SetLogistiscOrDeliveryPrintState(selectCode, isPrinted, isLogistisc);
				if (_printStateSaved)
				{
					XtraMessageBox.Show("设置订单打印状态成功！");
				}
				else
				{
					XtraMessageBox.Show("设置订单打印状态失败！");
				}
			}
			else
			{
				_printStateSaved = this.OrderListPresenter.SetLogistiscOrDeliveryPrintState(selectCode, isPrinted, isLogistisc);
			}
		}
		private void tsBatchEovalute_Click(object sender, EventArgs e)
		{
			this.BatchEovalute();
		}
		private void tsPrintLogistics_Click(object sender, EventArgs e)
		{
			// Clearing this flag makes BatchPrintLogistics filter out orders that cannot be sent.
			// The dropdown handler tsdPrintLogistics_Click does not reset it, so that path uses
			// whatever value the flag already holds.
			this._isPringCantSend = false;
			this.BatchPrintLogistics();
		}
		private void tsPrintDelivery_Click(object sender, EventArgs e)
		{
			this.BatchPrintDelivery();
		}
		private void tsPrintTogher_Click(object sender, EventArgs e)
		{
			this.BatchEditTogher();
		}
		private void tsbExport_Click(object sender, EventArgs e)
		{
			if (this.dgvOrderList.SelectedRows.Count <= 0)
			{
				XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return;
			}
			// Ids come from the hidden colOrderId cell of each selected row, in the grid's
			// SelectedRows order.
			IList<int> list = new List<int>();
			foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
			{
				list.Add(DataConvert.ToInt(dataGridViewRow.Cells["colOrderId"].Value));
			}
			this.OrderListPresenter.ShowExportView(list, false);
		}
		private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
		{
			// Builds a ';'-joined list of order codes and skips empty cells, so selected codes
			// "A", "" and "B" give "A;B;" before trimming and "A;B" after it.
			string orderCodes = string.Empty;
			if (this.dgvOrderList.SelectedRows.Count > 0)
			{
				foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
				{
					if (!string.IsNullOrEmpty(DataConvert.ToString(dataGridViewRow.Cells["orderCode"].Value)))
					{
						orderCodes = orderCodes + dataGridViewRow.Cells["orderCode"].Value + ";";
					}
				}
			}
			// Clipboard.SetText throws on an empty string, so the clipboard is only written when
			// at least one code was found.
			if (!string.IsNullOrEmpty(orderCodes.TrimEnd(new char[]
			{
				';'
			})))
			{
				Clipboard.SetText(orderCodes.TrimEnd(new char[]
				{
					';'
				}));
			}
		}
		private void tsCopylogisticsNo_Click(object sender, EventArgs e)
		{
			// Same join-and-trim pattern as the order-code copy, applied to the tracking-number
			// cell collogisticsNo.
			string logisticsNos = string.Empty;
			if (this.dgvOrderList.SelectedRows.Count > 0)
			{
				foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
				{
					if (!string.IsNullOrEmpty(DataConvert.ToString(dataGridViewRow.Cells["collogisticsNo"].Value)))
					{
						logisticsNos = logisticsNos + dataGridViewRow.Cells["collogisticsNo"].Value + ";";
					}
				}
			}
			if (!string.IsNullOrEmpty(logisticsNos.TrimEnd(new char[]
			{
				';'
			})))
			{
				Clipboard.SetText(logisticsNos.TrimEnd(new char[]
				{
					';'
				}));
			}
		}
		private void tsTracklogisticsNo_Click(object sender, EventArgs e)
		{
			this.OrderListPresenter.FollowLogistisc();
		}
		private void tsReDownloadOrder_Click(object sender, EventArgs e)
		{
			// Unlike the copy handlers, every selected code is appended, including empty ones.
			string orderCodes = string.Empty;
			int shopId = 0;
			if (this.dgvOrderList.SelectedRows.Count > 0)
			{
				foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
				{
					orderCodes = orderCodes + dataGridViewRow.Cells["orderCode"].Value + ";";
					// shopId takes the first non-zero shop id it meets. Any later row with a
					// different value, including 0, aborts the whole download, so shops 5, 5, 7
					// stop at the third row.
					if (shopId == 0)
					{
						shopId = DataConvert.ToInt(dataGridViewRow.Cells["colOrderShopId"].Value);
					}
					else if (shopId != 0 && shopId != DataConvert.ToInt(dataGridViewRow.Cells["colOrderShopId"].Value))
					{
						XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
						return;
					}
				}
			}
			orderCodes = orderCodes.TrimEnd(new char[]
			{
				';'
			});
			// No selection leaves an empty string, and then no download is started.
			if (orderCodes.Length > 0)
			{
				this.OrderListPresenter.DownloadOrder(orderCodes, shopId, true);
			}
		}
		private void tsDeleteOrder_Click(object sender, EventArgs e)
		{
			StringBuilder stringBuilder = new StringBuilder();
			IList<int> selectCode = this.GetSelectCode();
			if (selectCode == null)
			{
				return;
			}
			// Collects codes of orders whose State is 1 and whose logistics label is already
			// printed; only these trigger the warning about losing tracking numbers.
			foreach (Bill_order order in this.OrderListPresenter.GetOrderListByIds(selectCode))
			{
				if (order.State == 1 && order.Islogisticsprinted == 1)
				{
					stringBuilder.Append(order.Ordercode + ",");
				}
			}
			string source = stringBuilder.ToString().Trim(new char[]
			{
				','
			});
			if (!string.IsNullOrEmpty(source))
			{
				// Answering No deletes nothing, not even the orders that raised no warning.
				if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					this.OrderListPresenter.OnBatchDeleteOrder(selectCode);
					// The deleted codes appear in the log only on this confirmed path; the path
					// without a warning logs just the time.
					Log.WriteLog("阿里巴巴平台：手动删除订单，操作时间：" + DateTime.Now.ToString() + ",删除的订单编号:" + source);
					return;
				}
			}
			else
			{
				this.OrderListPresenter.OnBatchDeleteOrder(selectCode);
				Log.WriteLog("阿里巴巴平台：手动删除订单，操作时间：" + DateTime.Now.ToString());
			}
		}
		private void tsAbandonOrder_Click(object sender, EventArgs e)
		{
			// Voiding goes ahead if at least one selected order is not yet voided.
			if (!this.DecideOrderContainsNormalOrder())
			{
				XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
				return;
			}
			IList<int> selectCode = this.GetSelectCode();
			if (selectCode == null)
			{
				return;
			}
			if (XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
			{
				return;
			}
			this.OrderListPresenter.AbandonOrder(selectCode);
			// After the presenter call, each selected row's Tag order and isDelete cell are set to
			// 1 and the row is greyed, so the grid matches the data without a reload.
			Bill_order bill_order = null;
			foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
			{
				bill_order = (dataGridViewRow.Tag as Bill_order);
				bill_order.Isdelete = 1;
				dataGridViewRow.Cells["isDelete"].Value = bill_order.Isdelete;
				dataGridViewRow.Tag = bill_order;
				dataGridViewRow.DefaultCellStyle.BackColor = Color.LightGray;
			}
		}
		private void tsRecoveryOrder_Click(object sender, EventArgs e)
		{
			if (!this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
				return;
			}
			IList<int> selectCode = this.GetSelectCode();
			if (selectCode == null)
			{
				return;
			}
			if (XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" + Environment.NewLine + "确定要恢复已作废的订单？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
			{
				return;
			}
			this.OrderListPresenter.RecoveryOrder(selectCode);
			Bill_order bill_order = null;
			foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
			{
				bill_order = (dataGridViewRow.Tag as Bill_order);
				bill_order.Isdelete = 0;
				dataGridViewRow.Cells["isDelete"].Value = bill_order.Isdelete;
				dataGridViewRow.Tag = bill_order;
				// Restores the alternating row colors by the row's position in the grid: even
				// indexes get defaultColorForFirst and odd ones defaultColorForSecond.
				if (this.dgvOrderList.Rows.IndexOf(dataGridViewRow) % 2 == 0)
				{
					dataGridViewRow.DefaultCellStyle.BackColor = this.defaultColorForFirst;
				}
				else
				{
					dataGridViewRow.DefaultCellStyle.BackColor = this.defaultColorForSecond;
				}
			}
		}
		private void tsbDownload_Click(object sender, EventArgs e)
		{
			// Passes no order codes, shop 0 and false, unlike the re-download handler, which
			// passes a code list, one shop id and true.
			this.OrderListPresenter.DownloadOrder(null, 0, false);
		}
		private void tsdPrintLogistics_Click(object sender, EventArgs e)
		{
			this.BatchPrintLogistics();
		}
		private void BatchPrintLogistics()
		{
			// This user setting is written as "false" before any check, so it changes even when
			// printing is later cancelled.
			ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			IList<Bill_order> ordersNotPrinted = new List<Bill_order>();
			IList<Bill_order> selectedOrders = new List<Bill_order>();
			// The flags (false, true, false) select the logistics variant; the delivery and
			// combined flows pass other flag sets.
			Dictionary<IList<Bill_order>, IList<Bill_order>> selectedOrderWithSort = this.GetSelectedOrderWithSort(false, true, false);
			if (selectedOrderWithSort != null)
			{
				IList<string> orderCodes = null;
				// Only the last pair is kept. Its key is used as the full selection and its value
				// as the orders in it that are not yet printed.
				using (Dictionary<IList<Bill_order>, IList<Bill_order>>.Enumerator enumerator = selectedOrderWithSort.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<IList<Bill_order>, IList<Bill_order>> pair = enumerator.Current;
						selectedOrders = pair.Key;
						ordersNotPrinted = pair.Value;
					}
				}
				// Stops when nothing was selected. A null result from GetSelectedOrderWithSort
				// skips the whole method without a message.
				if (selectedOrders.Count == 0)
				{
					XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// Shows the buyer-message notice at most once, for the first order that has a
				// buyer message or remark, and only if the "Show" setting, which defaults to
				// "true", is on.
				using (IEnumerator<Bill_order> enumerator = selectedOrders.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Bill_order order = enumerator.Current;
						bool buyerMessageShown = DataConvert.ToBoolean(ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
						if ((!string.IsNullOrEmpty(order.Buyermessage) || !string.IsNullOrEmpty(order.Orderremark)) & buyerMessageShown)
						{
							this.OrderListPresenter.showBuyerMessage();
							break;
						}
					}
				}
				// The unpaid check (State 0) asks once. Yes stops the scan and printing continues;
				// No cancels the whole print.
				using (IEnumerator<Bill_order> enumerator = selectedOrders.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Bill_order order = enumerator.Current;
						if (order.State == 0)
						{
							if (DialogResult.Yes == XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
							{
								break;
							}
							return;
						}
					}
				}
				// The filters below remove orders from both lists through ref, so the count
				// comparison after them reflects the filtered lists.
				if (!this._isPringCantSend)
				{
					this.RemoveCantSendOrder(ref selectedOrders, ref ordersNotPrinted);
				}
				this.GetUniteOrders(ref selectedOrders, ref ordersNotPrinted);
				if (this._isCheckRefund)
				{
					this.GetAfterSaleOrders(ref selectedOrders, ref ordersNotPrinted);
				}
				// Different counts mean some orders were already printed. With 5 selected and 3
				// unprinted, Yes prints all 5, No prints the 3, and No with 0 unprinted prints
				// nothing. Equal counts print everything without asking.
				if (ordersNotPrinted.Count != selectedOrders.Count)
				{
					if (DialogResult.Yes == XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
					{
						this.OrderListPresenter.PrintLogistics(selectedOrders);
					}
					else if (ordersNotPrinted.Count > 0)
					{
						this.OrderListPresenter.PrintLogistics(ordersNotPrinted);
					}
				}
				else
				{
					this.OrderListPresenter.PrintLogistics(selectedOrders);
				}
				// Codes are taken from the whole filtered selection even when only the unprinted
				// ones were printed, so every selected row is refreshed.
				orderCodes = new List<string>();
				using (IEnumerator<Bill_order> enumerator = selectedOrders.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Bill_order order = enumerator.Current;
						orderCodes.Add(order.Ordercode);
					}
				}
				if (orderCodes != null && orderCodes.Count > 0)
				{
					// Reloads the orders so the grid shows the tracking numbers, print flags and
					// counts saved during printing.
					IList<Bill_order> orderListByOrderCodes = this.OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
					for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
					{
						using (IEnumerator<Bill_order> enumerator = orderListByOrderCodes.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								Bill_order order = enumerator.Current;
								// Rows are matched to reloaded orders by colOrderId against Id.
								// The inner loop breaks at the first match, so each row takes at
								// most one order.
								if (DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id)
								{
									// Each cell is written only if its column is in _allColumns,
									// because hidden or unconfigured columns may not exist in the
									// grid.
									if (this._allColumns.Contains("logisticsCompany"))
									{
										this.dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
									}
									if (this._allColumns.Contains("logisticsNo"))
									{
										this.dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
									}
									if (this._allColumns.Contains("isLogisticsPrinted"))
									{
										this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = ((order.Islogisticsprinted == 0) ? "未打印" : "已打印");
									}
									if (this._allColumns.Contains("logisticsPrintTime"))
									{
										// A DateTime left at its default formats with year 0001
										// and is shown as blank instead.
										this.dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss"));
									}
									if (this._allColumns.Contains("printCount"))
									{
										this.dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
									}
									// Print-state colors are applied only when the order-state
									// filter value is 0.
									if (DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 0)
									{
										string backColorMode = ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
										// The color mode comes from user config: "ALL" colors the
										// whole row, "SingleFirst" only the first cell, and
										// "SinglePrint" or an empty value only the
										// isLogisticsPrinted cell. Unprinted orders get one color
										// and printed orders another.
										if (backColorMode == "ALL")
										{
											if (order.Islogisticsprinted == 0)
											{
												this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
											}
											else
											{
												this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
											}
										}
										else if (backColorMode == "SingleFirst")
										{
											if (order.Islogisticsprinted == 0)
											{
												this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
											}
											else
											{
												this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
											}
										}
										else if ((backColorMode == "SinglePrint" || string.IsNullOrEmpty(backColorMode)) && this._allColumns.Contains("isLogisticsPrinted"))
										{
											if (order.Islogisticsprinted == 0)
											{
												this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
											}
											else
											{
												this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
											}
										}
									}
									// The row's Tag is replaced with the reloaded order so later
									// handlers that read Tag see the new state.
									this.dgvOrderList.Rows[i].Tag = order;
									break;
								}
							}
						}
					}
				}
			}
		}
		private void GetAfterSaleOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
		{
			// Runs the public overload below through a progress-bar wrapper and casts its result.
			// A null result, which the overload returns after an exception, leaves both lists
			// unchanged.
			IList<Bill_order> afterSaleOrders = new List<Bill_order>();
			afterSaleOrders = (ExcuteUseProgessBar.Excute("检测订单状态", new ExcuteDelegate(this.GetAfterSaleOrders), new object[]
			{
				selectedOrders
			}) as IList<Bill_order>);
			if (afterSaleOrders != null && afterSaleOrders.Count > 0)
			{
				using (IEnumerator<Bill_order> enumerator = afterSaleOrders.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Bill_order order = enumerator.Current;
						// Contains and Remove use Bill_order equality, so orders returned by the
						// presenter must compare equal to those in the lists to be removed.
						if (selectedOrders.Contains(order))
						{
							selectedOrders.Remove(order);
						}
						if (selectedOrdersNotPrented.Contains(order))
						{
							selectedOrdersNotPrented.Remove(order);
						}
					}
				}
				// One notice covers all removed orders and is shown only when at least one was
				// found.
				XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		/// <summary>
		/// Delegate target for ExcuteUseProgessBar. It expects the order list as the first
		/// parameter, logs any exception's message and returns null instead of rethrowing.
		/// </summary>
		public object GetAfterSaleOrders(params object[] parms)
		{
			IList<Bill_order> result = null;
			try
			{
				IList<Bill_order> orders = parms[0] as IList<Bill_order>;
				result = this.OrderListPresenter.GetAfterSaleOrders(orders);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex.Message);
			}
			return result;
		}
		private void BatchPrintDelivery()
		{
			// Unlike the logistics flow, this path does not check buyer messages, unpaid orders,
			// orders that cannot be sent or after-sale orders; it only merges orders through
			// GetUniteOrders.
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			IList<Bill_order> ordersNotPrinted = new List<Bill_order>();
			IList<Bill_order> selectedOrders = new List<Bill_order>();
			Dictionary<IList<Bill_order>, IList<Bill_order>> selectedOrderWithSort = this.GetSelectedOrderWithSort(true, false, false);
			if (selectedOrderWithSort != null)
			{
				IList<string> orderCodes = null;
				using (Dictionary<IList<Bill_order>, IList<Bill_order>>.Enumerator enumerator = selectedOrderWithSort.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<IList<Bill_order>, IList<Bill_order>> pair = enumerator.Current;
						selectedOrders = pair.Key;
						ordersNotPrinted = pair.Value;
					}
				}
				if (selectedOrders.Count == 0)
				{
					XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				this.GetUniteOrders(ref selectedOrders, ref ordersNotPrinted);
				if (ordersNotPrinted.Count != selectedOrders.Count)
				{
					if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
					{
						// On a confirmed reprint every order's delivery flag is reset to 0 before
						// printing, so already printed notes are included again.
						using (IEnumerator<Bill_order> enumerator = selectedOrders.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								Bill_order order = enumerator.Current;
								order.Isdeliveryprinted = 0;
							}
						}
						this.OrderListPresenter.PrintDelivery(selectedOrders);
					}
					else if (ordersNotPrinted.Count > 0)
					{
						this.OrderListPresenter.PrintDelivery(ordersNotPrinted);
					}
				}
				else
				{
					this.OrderListPresenter.PrintDelivery(selectedOrders);
				}
				orderCodes = new List<string>();
				using (IEnumerator<Bill_order> enumerator = selectedOrders.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Bill_order order = enumerator.Current;
						orderCodes.Add(order.Ordercode);
					}
				}
				// orderCodes is always a new list here, so no null check is needed before the
				// reload.
				IList<Bill_order> orderListByOrderCodes = this.OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
				for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
				{
					using (IEnumerator<Bill_order> enumerator = orderListByOrderCodes.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Bill_order order = enumerator.Current;
							// Only the isDeliveryPrinted cell is refreshed. The loop does not
							// break on a match and does not replace the row's Tag.
							if (DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id && this._allColumns.Contains("isDeliveryPrinted"))
							{
								this.dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = ((order.Isdeliveryprinted == 0) ? "未打印" : "已打印");
							}
						}
					}
				}
			}
		}
		private void tsdPrintTogher_Click(object sender, EventArgs e)
		{
			this.BatchEditTogher();
		}
		private void BatchEditTogher()
		{
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			IList<Bill_order> ordersNotPrinted = new List<Bill_order>();
			IList<Bill_order> selectedOrders = new List<Bill_order>();
			// The flags (false, false, true) select the combined print variant.
			Dictionary<IList<Bill_order>, IList<Bill_order>> selectedOrderWithSort = this.GetSelectedOrderWithSort(false, false, true);
			if (selectedOrderWithSort != null)
			{
				IList<string> orderCodes = null;
				using (Dictionary<IList<Bill_order>, IList<Bill_order>>.Enumerator enumerator = selectedOrderWithSort.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<IList<Bill_order>, IList<Bill_order>> pair = enumerator.Current;
						selectedOrders = pair.Key;
						ordersNotPrinted = pair.Value;
					}
				}
				if (selectedOrders.Count == 0)
				{
					XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				this.GetUniteOrders(ref selectedOrders, ref ordersNotPrinted);
				if (ordersNotPrinted.Count != selectedOrders.Count)
				{
					if (DialogResult.Yes == XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
					{
						// A confirmed reprint resets both the delivery and the logistics flags,
						// because this print covers both documents.
						using (IEnumerator<Bill_order> enumerator = selectedOrders.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								Bill_order order = enumerator.Current;
								order.Isdeliveryprinted = 0;
								order.Islogisticsprinted = 0;
							}
						}
						this.OrderListPresenter.PrintDeliveryAndLogistics(selectedOrders);
					}
					else if (ordersNotPrinted.Count > 0)
					{
						this.OrderListPresenter.PrintDeliveryAndLogistics(ordersNotPrinted);
					}
				}
				else
				{
					this.OrderListPresenter.PrintDeliveryAndLogistics(selectedOrders);
				}
				orderCodes = new List<string>();
				using (IEnumerator<Bill_order> enumerator = selectedOrders.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Bill_order order = enumerator.Current;
						orderCodes.Add(order.Ordercode);
					}
				}
				// Refreshes more columns than the logistics flow, adding the bill-of-loading and
				// delivery print flags, but does not replace the row's Tag.
				IList<Bill_order> orderListByOrderCodes = this.OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
				for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
				{
					using (IEnumerator<Bill_order> enumerator = orderListByOrderCodes.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Bill_order order = enumerator.Current;
							if (DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id)
							{
								if (this._allColumns.Contains("logisticsCompany"))
								{
									this.dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
								}
								if (this._allColumns.Contains("logisticsNo"))
								{
									this.dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
								}
								if (this._allColumns.Contains("logisticsPrintTime"))
								{
									this.dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss"));
								}
								if (this._allColumns.Contains("isLogisticsPrinted"))
								{
									this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = ((order.Islogisticsprinted == 0) ? "未打印" : "已打印");
								}
								if (this._allColumns.Contains("isBillOfLoadingPrinted"))
								{
									this.dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = ((order.IsBillOfLoadingPrinted == 0) ? "未打印" : "已打印");
								}
								if (this._allColumns.Contains("isDeliveryPrinted"))
								{
									this.dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = ((order.Isdeliveryprinted == 0) ? "未打印" : "已打印");
								}
								if (this._allColumns.Contains("printCount"))
								{
									this.dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
								}
								if (DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 0)
								{
									string backColorMode = ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
									// Differs from the logistics flow: here an empty color mode
									// colors the whole row, like "ALL", instead of only the
									// isLogisticsPrinted cell. Any mode other than "SingleFirst"
									// or "SinglePrint" leaves the colors unchanged.
									if (!(backColorMode == "ALL") && !string.IsNullOrEmpty(backColorMode))
									{
										if (backColorMode == "SingleFirst")
										{
											if (order.Islogisticsprinted == 0)
											{
												this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
											}
											else
											{
												this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
											}
										}
										else if (backColorMode == "SinglePrint" && this._allColumns.Contains("isLogisticsPrinted"))
										{
											if (order.Islogisticsprinted == 0)
											{
												this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
											}
											else
											{
												this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
											}
										}
									}
									else if (order.Islogisticsprinted == 0)
									{
										this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
									}
									else
									{
										this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
									}
								}
								break;
							}
						}
					}
				}
			}
		}
	}
}
