/*
 * Runs the order list's batch toolbar actions and fills the order detail panel. Batch send reads
 * the selected grid rows under a progress bar and keeps the orders in state 1. It passes them
 * through the after-sale and send filters, then compares each order's recommended courier with the
 * courier it will ship with, and lets the user drop the orders that differ before
 * OrderListPresenter gets the list. Batch rating, print-info, remark and sender edits each stop
 * when DecideOrderContainsAbandonOrder reports an abandoned order; otherwise they hand the
 * selected ids to the presenter. Each row's Tag holds its Bill_order, which these methods read and
 * replace. LoadOrderAndProductDetails shows masked receiver data and records the shown entity for
 * getPreOrderEntity.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.DbEntity.Enum;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using LogisticsCompanyGetter = Jalrero.OrderCommon.Common.DbEntity.Enum.LogisticsCompanyGetter;
using grproLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.View
{
	public partial class OrderListView : XtraUserControl
	{
		/// <summary>
		/// Builds the send list in stages: selected state-1 rows, the optional after-sale pass, the
		/// send-order pass, then an optional removal of orders whose recommended courier differs
		/// from the printed one.
		/// </summary>
		private void BatchSendGoods()
		{
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			int skippedCount = 0;
			IList<Bill_order> ordersToSend = new List<Bill_order>();
			// GetSendGoods runs under the progress helper and returns a dictionary with one entry,
			// keyed by the number of selected orders not in state 1. A null result ends the send
			// without any message.
			Dictionary<int, IList<Bill_order>> dictionary = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(this.GetSendGoods), new object[0]) as Dictionary<int, IList<Bill_order>>;
			if (dictionary == null)
			{
				return;
			}
			// The loop unpacks that single entry into skippedCount and ordersToSend.
			foreach (KeyValuePair<int, IList<Bill_order>> entry in dictionary)
			{
				skippedCount = entry.Key;
				ordersToSend = entry.Value;
			}
			if (this._isSendRefund)
			{
				// Both ref arguments name the same variable, so whichever list either parameter
				// ends up holding becomes ordersToSend.
				this.GetAfterSaleOrders(ref ordersToSend, ref ordersToSend, false);
			}
			// Runs on every send, after the optional after-sale pass, again with the same variable
			// in both ref positions.
			this.GetSendGoodsOrders(ref ordersToSend, ref ordersToSend);
			IList<Bill_order> mismatchedOrders = new List<Bill_order>();
			// These two codes are searched for in AsdpAds on orders that have no courier mapping.
			// They also drive the labels in the prompt below.
			List<string> serviceCodes = new List<string>
			{
				"201",
				"202"
			};
			string shipType = "";
			// SFKDNShipTypeValue holds a key. If a ServiceTitle entry "key_value" matches it, shipType
			// becomes the value part. With no match, shipType keeps the raw config value and is
			// compared as is.
			shipType = ConfigData.GetUserConfig("AppConfig", "KDNShipType", "SFKDNShipTypeValue", "");
			if (!string.IsNullOrEmpty(shipType))
			{
				// Entries are separated by ';', empty entries are skipped and the first matching
				// key wins. Example: key "K" with "J_1;K_2" gives shipType "2".
				string[] serviceTitles = ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "ServiceTitle", "").Split(new char[]
				{
					';'
				});
				for (int i = 0; i < serviceTitles.Length; i++)
				{
					string serviceTitle = serviceTitles[i];
					if (!string.IsNullOrEmpty(serviceTitle))
					{
						string[] serviceTitleParts = serviceTitle.Split(new char[]
						{
							'_'
						});
						// An entry without '_' gives a one-element array. If its first part
						// matches, serviceTitleParts[1] throws.
						if (shipType == serviceTitleParts[0])
						{
							shipType = serviceTitleParts[1];
							break;
						}
					}
				}
			}
			using (IEnumerator<Bill_order> orderEnumerator = ordersToSend.GetEnumerator())
			{
				while (orderEnumerator.MoveNext())
				{
					Bill_order order = orderEnumerator.Current;
					// A code of "s" in any letter case is cleared, so companyCode counts as absent
					// in the code checks below.
					string companyCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
					if (companyCode.ToLower() == "s")
					{
						companyCode = "";
					}
					// The display name comes from the code lookup when one exists. Otherwise the
					// stored company text is used with "系统", "-" and "电子面单" stripped.
					string companyName = (!string.IsNullOrEmpty(LogisticsCompanyGetter.GetLogisticsCompanyName(companyCode))) ? LogisticsCompanyGetter.GetLogisticsCompanyName(companyCode) : order.Logisticscompany.Replace("系统", "").Replace("-", "").Replace("电子面单", "");
					// Only orders with a recommended courier (Delivery_cps) can be flagged. mismatchedOrders
					// collects the orders whose recommendation disagrees with the courier they are
					// being shipped with.
					if (!string.IsNullOrEmpty(order.Delivery_cps))
					{
						// Looks up the mapping for the recommended courier text. A null result
						// sends the order to the service-code test in the else branch.
						User_deliveryMapping deliveryInfoByShipNameAndShipType = OrderListPresenter.GetDeliveryInfoByShipNameAndShipType(order.Delivery_cps);
						if (deliveryInfoByShipNameAndShipType != null)
						{
							if (string.IsNullOrEmpty(deliveryInfoByShipNameAndShipType.ChildType))
							{
								// Without a ChildType, the order is flagged when the mapping's
								// company name lacks Delivery_cps, or when Delivery_cps lacks the
								// first one or two characters of the printed company name.
								// Example: the name "ABC" gives the prefix "AB", and the name "A"
								// gives "A".
								if (!deliveryInfoByShipNameAndShipType.ShipCompanyName.Contains(order.Delivery_cps))
								{
									mismatchedOrders.Add(order);
								}
								else
								{
									if (!order.Delivery_cps.Contains(companyName.Substring(0, Math.Min(2, companyName.Length))))
									{
										mismatchedOrders.Add(order);
									}
								}
							}
							else
							{
								// With a ChildType, Delivery_cps is expected as
								// "company-childType", for example "X-Y" splits into ["X", "Y"].
								// The order is flagged unless both parts match the mapping, the
								// company part contains the printed name prefix, and the child
								// type equals the resolved shipType.
								string[] deliveryCpsParts = order.Delivery_cps.Split(new char[]
								{
									'-'
								});
								if (deliveryCpsParts.Length < 2 || !deliveryInfoByShipNameAndShipType.ShipCompanyName.Contains(deliveryCpsParts[0]) || deliveryInfoByShipNameAndShipType.ChildType != deliveryCpsParts[1])
								{
									mismatchedOrders.Add(order);
								}
								else
								{
									if (!deliveryCpsParts[0].Contains(companyName.Substring(0, Math.Min(2, companyName.Length))) || deliveryCpsParts[1] != shipType)
									{
										mismatchedOrders.Add(order);
									}
								}
							}
						}
						else
						{
							// With no mapping, the order is flagged only when all of these hold:
							// it has a logistics_upgrade business type, its AsdpAds contains 201
							// or 202, and Delivery_cps contains neither the company code nor the
							// first two characters of the company name.
							if (!string.IsNullOrEmpty(order.AsdpBizType_Ads) && order.AsdpBizType_Ads.Contains("logistics_upgrade") && serviceCodes.Exists((string a) => order.AsdpAds.Contains(a)) && !string.IsNullOrEmpty(order.Delivery_cps) && !string.IsNullOrEmpty(companyCode) && !order.Delivery_cps.Contains(companyCode) && !string.IsNullOrEmpty(companyName) && !order.Delivery_cps.Contains(companyName.Substring(0, 2)))
							{
								mismatchedOrders.Add(order);
							}
						}
					}
				}
			}
			if (mismatchedOrders.Count > 0)
			{
				StringBuilder stringBuilder = new StringBuilder();
				// Both labels are always appended because serviceCodes is fixed. The prompt names both
				// services, whichever one the flagged orders carry.
				foreach (string serviceCode in serviceCodes)
				{
					switch (serviceCode)
					{
					case "201":
						stringBuilder.Append("【送货上门】");
						break;
					case "202":
						stringBuilder.Append("【顺丰配送】");
						break;
					}
				}
				// Yes removes the flagged orders from the send list. No ships every order. skippedCount
				// still counts only the orders skipped earlier.
				if (XtraMessageBox.Show("选择的数据中存在" + stringBuilder.ToString() + "订单且推荐快递与当前打印的快递不一致,可能会影响" + stringBuilder.ToString() + "服务，是否过滤这部分订单？ \r\n\r\n 是: 过滤这部分订单  \r\n\r\n 否: 继续打印不过滤订单 ", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					foreach (Bill_order mismatchedOrder in mismatchedOrders)
					{
						ordersToSend.Remove(mismatchedOrder);
					}
				}
			}
			// Receives the skipped count from GetSendGoods and the list left after every filter
			// and the optional removal.
			OrderListPresenter.OnBatchSendItem(skippedCount, ordersToSend);
		}
		/// <summary>
		/// Progress-bar callback that ignores parms. It walks every grid row, and for each selected
		/// row whose Tag is a Bill_order it keeps the order when the state is 1 and counts it
		/// otherwise. Rows without a Bill_order Tag are neither kept nor counted. Example: five
		/// selected rows, three of them in state 1, give {2: [three orders]}.
		/// </summary>
		private object GetSendGoods(params object[] parms)
		{
			int num = 0;
			IList<Bill_order> list = new List<Bill_order>();
			Dictionary<int, IList<Bill_order>> dictionary = new Dictionary<int, IList<Bill_order>>();
			Bill_order bill_order = null;
			for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
			{
				if (this.dgvOrderList.Rows[i].Selected)
				{
					DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value);
					DataConvert.ToString(this.dgvOrderList.Rows[i].Cells["orderCode"].Value);
					bill_order = (this.dgvOrderList.Rows[i].Tag as Bill_order);
					if (bill_order != null)
					{
						// The colSate cell is written into the Tag object itself, so the grid's
						// state value replaces the State the order held.
						bill_order.State = DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colSate"].Value);
						if (bill_order.State != 1)
						{
							num++;
						}
						else
						{
							list.Add(bill_order);
						}
					}
				}
			}
			if (list != null)
			{
				// The dictionary always gets this one entry, even when the list is empty.
				dictionary.Add(num, list);
			}
			return dictionary;
		}
		private void tsbBatchEovalute_Click(object sender, EventArgs e)
		{
			this.BatchEovalute();
		}
		/// <summary>
		/// Only orders in state 3 whose appraise state is 0 or 1 are sent for rating. The rest are
		/// counted in skippedCount and passed along as the skipped count.
		/// </summary>
		private void BatchEovalute()
		{
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			int appraiseState = 0;
			int orderState = 0;
			int orderId = 0;
			IList<int> orderIds = new List<int>();
			int skippedCount = 0;
			if (this.dgvOrderList.SelectedRows.Count <= 0)
			{
				XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
			{
				orderState = DataConvert.ToInt(dataGridViewRow.Cells["colSate"].Value);
				appraiseState = DataConvert.ToInt(dataGridViewRow.Cells["colAppraiseState"].Value);
				if (orderState == 3 && (appraiseState == 0 || appraiseState == 1))
				{
					orderId = DataConvert.ToInt(dataGridViewRow.Cells["colOrderId"].Value);
					orderIds.Add(orderId);
				}
				else
				{
					skippedCount++;
				}
			}
			// Reached when every selected row was skipped; the presenter is not called.
			if (orderIds.Count == 0)
			{
				XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
				return;
			}
			OrderListPresenter.OnBatchTradeRateItem(skippedCount, orderIds);
		}
		private void tsPrintSetting_Click(object sender, EventArgs e)
		{
			OrderListPresenter.OnPrintSet();
		}
		private void tsManageLogistics_Click(object sender, EventArgs e)
		{
			OrderListPresenter.OnShipTemplateManage();
		}
		private void tsManagerDelivery_Click(object sender, EventArgs e)
		{
			OrderListPresenter.OnInvoiceTmpManage();
		}
		private void tsManagerSender_Click(object sender, EventArgs e)
		{
			OrderListPresenter.OnManageDelevery();
		}
		private void tsProductShortName_Click(object sender, EventArgs e)
		{
			OrderListPresenter.OnManageShortTitle();
		}
		private void tsColumnVisableSetting_Click(object sender, EventArgs e)
		{
			OrderListPresenter.OnColumnShowSetting();
		}
		private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
		{
			// Runs on every paint and pins the lower panel to 250 px, when the control is tall
			// enough for that.
			if (this.splitContainerForAll.Height - 250 >= this.splitContainerForAll.Panel1MinSize)
			{
				this.splitContainerForAll.SplitterDistance = this.splitContainerForAll.Height - 250;
			}
		}
		private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
		{
			// Clears the box only while it still shows the full hint text. Any other text,
			// including the user's input, stays.
			if (this.txtSearchCondition.Text == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
			{
				this.txtSearchCondition.Text = string.Empty;
			}
		}
		private void tsCopyProductName_Click(object sender, EventArgs e)
		{
			// With no current product row or an empty name there is nothing to copy.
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
		private void tsPrintInfo_Click(object sender, EventArgs e)
		{
			this.BatchEditPrintInfo();
		}
		/// <summary>
		/// Sends the selected ids to the presenter for editing, then reloads those orders and
		/// writes their logistics fields back into the matching grid rows. With an abandoned order
		/// in the selection, list stays null and the refresh is skipped. A null from GetSelectCode
		/// returns at once.
		/// </summary>
		private void BatchEditPrintInfo()
		{
			IList<int> list = null;
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				list = this.GetSelectCode();
				if (list == null)
				{
					return;
				}
				OrderListPresenter.OnBatchEditPrintInfo(list);
			}
			if (list != null && list.Count > 0)
			{
				IList<Bill_order> orderListByIds = OrderListPresenter.GetOrderListByIds(list);
				// Each grid row is compared by colOrderId with every reloaded order. The break
				// stops at the first match, so each row is updated at most once.
				for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
				{
					foreach (Bill_order current in orderListByIds)
					{
						if (DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value) == current.Id)
						{
							// Each cell is written only when its column name is in _allColumns,
							// because indexing Cells by a name the grid lacks throws.
							if (this._allColumns.Contains("logisticsCompany"))
							{
								this.dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = current.Logisticscompany;
							}
							if (this._allColumns.Contains("logisticsNo"))
							{
								this.dgvOrderList.Rows[i].Cells["logisticsNo"].Value = current.Logisticsno;
							}
							if (this._allColumns.Contains("isLogisticsPrinted"))
							{
								this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = ((current.Islogisticsprinted == 0) ? "未打印" : "已打印");
							}
							if (this._allColumns.Contains("logisticsPrintTime"))
							{
								// A default DateTime formats with the year 0001, so it is shown as
								// blank rather than as a time.
								this.dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = ((current.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : current.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss"));
							}
							if (this._allColumns.Contains("printCount"))
							{
								this.dgvOrderList.Rows[i].Cells["printCount"].Value = current.PrintCount;
							}
							// Colours are refreshed only while the state filter's value is 0. The
							// DGVBackColor setting picks the target: ALL or an empty value colours
							// the whole row, SingleFirst colours the first cell, and SinglePrint
							// colours the isLogisticsPrinted cell when that column exists.
							// Unprinted orders get light red and printed orders light green. Any
							// other setting leaves the colours as they are.
							if (DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 0)
							{
								string userConfig = ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
								if (userConfig == "ALL" || string.IsNullOrEmpty(userConfig))
								{
									if (current.Islogisticsprinted == 0)
									{
										this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
									}
									else
									{
										this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
									}
								}
								else
								{
									if (userConfig == "SingleFirst")
									{
										if (current.Islogisticsprinted == 0)
										{
											this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
										}
										else
										{
											this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
										}
									}
									else
									{
										if (userConfig == "SinglePrint" && this._allColumns.Contains("isLogisticsPrinted"))
										{
											if (current.Islogisticsprinted == 0)
											{
												this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
											}
											else
											{
												this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
											}
										}
									}
								}
							}
							// The reloaded order replaces the row's Tag, so later reads such as
							// GetSendGoods see the edited data.
							this.dgvOrderList.Rows[i].Tag = current;
							break;
						}
					}
				}
			}
		}
		private void tsSellerRemark_Click(object sender, EventArgs e)
		{
			this.BatchEditSellerRemark();
		}
		private void BatchEditSellerRemark()
		{
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			IList<int> list = this.GetSelectCode();
			if (list == null)
			{
				return;
			}
			OrderListPresenter.OnBatchEditSellerNote(list);
		}
		private void tsSellerInfo_Click(object sender, EventArgs e)
		{
			this.BatchEditSenderInfo();
		}
		private void BatchEditSenderInfo()
		{
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有废弃订单，请选择未废弃的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			IList<int> list = this.GetSelectCode();
			if (list == null)
			{
				return;
			}
			OrderListPresenter.OnBatchEditSalerInfo(list);
		}
		/// <summary>
		/// Sets the isLogisticsPrinted text on every selected row, and does nothing when the column
		/// is absent.
		/// </summary>
		public void UpdateDgvLogisticsPrintState(string StrState)
		{
			for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
			{
				if (this.dgvOrderList.Rows[i].Selected && this._allColumns.Contains("isLogisticsPrinted"))
				{
					this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = StrState;
				}
			}
		}
		/// <summary>
		/// Same pattern for the isDeliveryPrinted column.
		/// </summary>
		public void UpdateDgvDeliveryPrintState(string StrState)
		{
			for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
			{
				if (this.dgvOrderList.Rows[i].Selected && this._allColumns.Contains("isDeliveryPrinted"))
				{
					this.dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = StrState;
				}
			}
		}
		private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
		{
			// Across the four handlers, the first argument is the printed value and the second
			// picks logistics (true) or delivery (false). The grid text changes only when
			// _printStateSaved is true after the call.
			this.UpdateLogistiscNoOrDeliveryState(true, true);
			if (this._printStateSaved)
				this.UpdateDgvLogisticsPrintState("已打印");
		}
		private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e)
		{
			this.UpdateLogistiscNoOrDeliveryState(false, true);
			if (this._printStateSaved)
				this.UpdateDgvLogisticsPrintState("未打印");
		}
		private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e)
		{
			this.UpdateLogistiscNoOrDeliveryState(true, false);
			if (this._printStateSaved)
				this.UpdateDgvDeliveryPrintState("已打印");
		}
		private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e)
		{
			this.UpdateLogistiscNoOrDeliveryState(false, false);
			if (this._printStateSaved)
				this.UpdateDgvDeliveryPrintState("未打印");
		}
		private void tsBatchDelete_Click(object sender, EventArgs e)
		{
			IList<int> selectCode = this.GetSelectCode();
			StringBuilder stringBuilder = new StringBuilder();
			if (selectCode == null)
			{
				return;
			}
			// Reloads the selected orders to find those in state 1 with a printed logistics label.
			// Their codes are joined with commas and the trailing comma is trimmed, so "A,B,"
			// becomes "A,B". A non-empty result needs confirmation before the delete and goes into
			// the log; otherwise the delete runs with no prompt.
			foreach (Bill_order current in OrderListPresenter.GetOrderListByIds(selectCode))
			{
				if (current.State == 1 && current.Islogisticsprinted == 1)
				{
					stringBuilder.Append(current.Ordercode + ",");
				}
			}
			string text = stringBuilder.ToString().Trim(new char[]
			{
				','
			});
			if (!string.IsNullOrEmpty(text))
			{
				if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					OrderListPresenter.OnBatchDeleteOrder(selectCode);
					Log.WriteLog("淘宝天猫平台：手动删除订单，操作时间：" + System.DateTime.Now.ToString() + ",删除的订单编号:" + text);
				}
			}
			else
			{
				OrderListPresenter.OnBatchDeleteOrder(selectCode);
				Log.WriteLog("淘宝天猫平台：手动删除订单，操作时间：" + System.DateTime.Now.ToString());
			}
		}
		private void btnFollowLogistic_Click(object sender, EventArgs e)
		{
			this.TabControl.SelectedTabPage = this.tabExpressQuery;
		}
		/// <summary>
		/// Reads the default value of the HKCR http open command and splits it on double quotes.
		/// For a value such as "\"path\\browser.exe\" \"%1\"", the second piece is the executable,
		/// which is started with url as its argument.
		/// </summary>
		public static void OpenUrlUseDefaultBrowser(string url)
		{
			try
			{
				string name = "http\\shell\\open\\command";
				RegistryKey registryKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(name, false);
				if (registryKey != null)
				{
					object value = registryKey.GetValue(null, null);
					if (value != null)
					{
						string[] array = value.ToString().Split(new char[]
						{
							'"'
						});
						string text = string.Empty;
						if (array.Length >= 2)
						{
							text = array[1];
							Process.Start(text, url);
							return;
						}
					}
				}
				// Reached when the key or value is missing, or when the value has no quoted part.
				Process.Start(new ProcessStartInfo("IEXPLORE.EXE", url));
			}
			catch (System.ComponentModel.Win32Exception)
			{
				// Only a Win32Exception from the first attempt reaches this point; this attempt
				// passes the url straight to Process.Start, and any failure in it is ignored.
				// Other exceptions from the first attempt propagate to the caller.
				try
				{
					Process.Start(url);
				}
				catch (System.Exception)
				{
				}
			}
		}
		/// <summary>
		/// Returns the entity most recently passed to LoadOrderAndProductDetails.
		/// </summary>
		public OrderAndProductDetailEntity getPreOrderEntity()
		{
			return this.preOrderEntity;
		}
		public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
		{
			// Resetting first stops a recommendation from the previous order from lingering.
			// preOrderEntity is replaced even when billOrder is null, in which case nothing else
			// is filled.
			this.cmbRecoDeliveryCps.SelectedIndex = 0;
			this.preOrderEntity = orderAndProductDetailEntity;
			if (orderAndProductDetailEntity.billOrder != null)
			{
				// States 0, 1 and 2 enable the detail controls; any other state disables them.
				if (orderAndProductDetailEntity.billOrder.State == 0 || orderAndProductDetailEntity.billOrder.State == 1 || orderAndProductDetailEntity.billOrder.State == 2)
				{
					this.DisableOrEnableDetailControls(true);
				}
				else
				{
					this.DisableOrEnableDetailControls(false);
				}
				this.txtBuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;
				this.txtBuyerNick.Text = orderAndProductDetailEntity.billOrder.Buyernick;
				// The IM context is stored in pbIM.Tag next to its image, tying the picture to
				// this shop and buyer.
				OrderListView.IMContext iMContext = new OrderListView.IMContext(orderAndProductDetailEntity.billOrder.Shopid, orderAndProductDetailEntity.billOrder.Buyernick);
				this.pbIM.Image = iMContext.GetBitmap();
				this.pbIM.Tag = iMContext;
				this.txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;
				this.txtOrderTime.Text = ((orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
				this.txtSellerRemark.Text = orderAndProductDetailEntity.billOrder.Orderremark;
				this.cmbEvolateImage.SelectedValue = orderAndProductDetailEntity.billOrder.Orderremarkflag.ToString();
				this.txtPayType.Text = PayTypeGetter.GetOrderStateNameByValue(orderAndProductDetailEntity.billOrder.Payacounttype);
				this.txtPaypal.Text = orderAndProductDetailEntity.billOrder.Payacount;
				this.txtPaypalAccount.Text = orderAndProductDetailEntity.billOrder.Tradecode;
				this.txtEmail.Text = orderAndProductDetailEntity.billOrder.Buyeremail;
				this.txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();
				this.txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();
				this.txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();
				this._expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;
				this.cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();
				Sys_shipCompany shipCompanyById = BaseData.GetShipCompanyById(orderAndProductDetailEntity.billOrder.Logisticscompanyid);
				// The search button is enabled, and carries the ship company's Url in its Tag,
				// only when the company record has a Url.
				if (shipCompanyById != null && !string.IsNullOrEmpty(shipCompanyById.Url))
				{
					this.btnGotoPageSearch.Enabled = true;
					this.btnGotoPageSearch.Tag = shipCompanyById.Url;
				}
				else
				{
					this.btnGotoPageSearch.Enabled = false;
					this.btnGotoPageSearch.Tag = string.Empty;
				}
				this._expressCompanyId = orderAndProductDetailEntity.billOrder.Logisticscompanyid;
				// The refresh and follow buttons are enabled only when there is a logistics
				// number.
				if (!string.IsNullOrEmpty(orderAndProductDetailEntity.billOrder.Logisticsno))
				{
					this.btnRefresh.Enabled = true;
				}
				else
				{
					this.btnRefresh.Enabled = false;
				}
				this.txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;
				if (!string.IsNullOrEmpty(this.txtlogisticsNo.Text))
				{
					this.btnFollowLogistic.Enabled = true;
				}
				else
				{
					this.btnFollowLogistic.Enabled = false;
				}
				// The four show buttons carry the unmasked order, while the text boxes below get
				// masked values.
				this.btnShowPhone.Tag = orderAndProductDetailEntity.billOrder;
				this.btnShowMobile.Tag = orderAndProductDetailEntity.billOrder;
				this.btnShowName.Tag = orderAndProductDetailEntity.billOrder;
				this.btnShowAdress.Tag = orderAndProductDetailEntity.billOrder;
				string receiverName = orderAndProductDetailEntity.billOrder.Receivername;
				// Keeps only the first character of the name. Example: a three-character name
				// shows as its first character followed by "**".
				this.txtReceiver.Text = receiverName.Substring(0, 1) + "**";
				string mobile = orderAndProductDetailEntity.billOrder.Receivermobile;
				if (!string.IsNullOrEmpty(mobile))
				{
					mobile = this.ReplaceWithSpecialChar(mobile, 0, 4, '*');
				}
				this.txtCellPhone.Text = mobile;
				this.txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;
				this.txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;
				string phone = orderAndProductDetailEntity.billOrder.Receiverphone;
				if (!string.IsNullOrEmpty(phone))
				{
					phone = this.ReplaceWithSpecialChar(phone, 0, 4, '*');
				}
				this.txtPhone.Text = phone;
				string streetAddress = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;
				if (!string.IsNullOrEmpty(streetAddress))
				{
					// The loop reads the unmasked copy while streetAddress changes, and each
					// Replace masks every occurrence of that character. Digits, cased letters and
					// the three listed characters become '*'; for example, "A12" becomes "***".
					string originalAddress = streetAddress;
					for (int i = 0; i < originalAddress.Length; i++)
					{
						char c = originalAddress[i];
						if (char.IsNumber(c) || char.IsLower(c) || char.IsUpper(c) || c.ToString() == "村" || c.ToString() == "镇" || c.ToString() == "号")
						{
							streetAddress = streetAddress.Replace(c, '*');
						}
					}
				}
				this.txtStreetAddress.Text = streetAddress;
				this.txtZipCode.Text = orderAndProductDetailEntity.billOrder.Receiverzip;
				this.txtCompany.Text = orderAndProductDetailEntity.billOrder.Sellercompany;
				this.txtInvoiceHead.Text = orderAndProductDetailEntity.billOrder.Invoicename;
				this.txtInvoiceType.Text = orderAndProductDetailEntity.billOrder.Buyerselectedinvoicecategory;
				this.txtRegisterNo.Text = orderAndProductDetailEntity.billOrder.Invoiceinformation;
				this.txtCustomerSecond.Text = orderAndProductDetailEntity.billOrder.Buyercustom2;
				this.txtCustomerThird.Text = orderAndProductDetailEntity.billOrder.Buyercustom3;
				try
				{
					// The Tag is cleared first, so it stays empty unless a match is found below.
					this.cmbRecoDeliveryCps.Tag = string.Empty;
					if (!string.IsNullOrEmpty(orderAndProductDetailEntity.billOrder.Delivery_cps) && this._logisticList.Rows.Count > 0)
					{
						string companyCode = string.Empty;
						string companyName = string.Empty;
						// Starts at row 1, so row 0 of _logisticList is never matched. The first
						// courier whose code (other than S) or first two name characters appear in
						// Delivery_cps is selected, and its name goes into the Tag. Exceptions are
						// swallowed so that the rest of the panel still loads.
						for (int j = 1; j < this._logisticList.Rows.Count; j++)
						{
							companyCode = LogisticsCompanyGetter.GetLogisticsCompany(System.Convert.ToInt32(this._logisticList.Rows[j]["shipCompanyId"].ToString()));
							companyName = LogisticsCompanyGetter.GetLogisticsCompanyName(companyCode);
							if ((companyCode != "S" && orderAndProductDetailEntity.billOrder.Delivery_cps.Contains(companyCode)) || (!string.IsNullOrEmpty(companyName) && orderAndProductDetailEntity.billOrder.Delivery_cps.Contains(companyName.Substring(0, 2))))
							{
								this.cmbRecoDeliveryCps.SelectedValue = this._logisticList.Rows[j]["shipCompanyId"].ToString();
								this.cmbRecoDeliveryCps.Tag = companyName;
								break;
							}
						}
					}
				}
				catch (System.Exception)
				{
				}
				// txtSplitCode shows the LogisticsNo of the count record for this order code, or
				// is blank when there is no record.
				Bill_LogisticsNoCount logisticsNoCountByOrderCode = OrderListPresenter.GetLogisticsNoCountByOrderCode(orderAndProductDetailEntity.billOrder.Ordercode);
				if (logisticsNoCountByOrderCode != null)
				{
					this.txtSplitCode.Text = logisticsNoCountByOrderCode.LogisticsNo;
				}
				else
				{
					this.txtSplitCode.Text = "";
				}
				// Products load only when the entity has a product list, and the order's shop id
				// is passed with them.
				if (orderAndProductDetailEntity.billOrderProductList != null)
				{
					this.LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
				}
			}
		}
	}
}
