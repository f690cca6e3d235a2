/*
 * Runs the order list's batch commands and fills its detail panel. Toolbar handlers reject
 * selections that include abandoned orders, collect the selected order ids and pass them to
 * OrderListPresenter; afterwards the view updates the affected grid cells itself. Every write to
 * an optional order-grid column is guarded by _allColumns, which LoadOrderListGridColumns
 * rebuilds, so a column the user has hidden is skipped instead of being looked up. Each grid row's
 * Tag holds its Bill_order, which GetSendGoods and BatchEditPrintInfo both refresh.
 * LoadOrderAndProductDetails fills the detail fields, masks receiver data and keeps the shown
 * entity in the static preOrderEntity, then LoadProductList fills the product grid.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using jalrero.Common;
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using RenrafenCommonUtil;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace jalrero.JdOrderPrint.View
{
	public partial class OrderListView : XtraUserControl
	{
		/// <summary>
		/// Splits the selected rows into orders that may be shipped and a count of those that may
		/// not, returned as a one-entry dictionary keyed by that count. For example, three selected
		/// rows where one has state 2 give {1: [the other two orders]}.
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
					int orderId = Renrafen.CommonUtil.DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value);
					string code = Renrafen.CommonUtil.DataConvert.ToString(this.dgvOrderList.Rows[i].Cells["orderCode"].Value);
					// The state is read again from the database rather than from the grid, so a
					// change made since the grid was loaded is seen, and it is copied onto the
					// row's Tag object.
					Bill_order billOrderById = this.OrderListPresenter.GetBillOrderById(orderId);
					bill_order = (this.dgvOrderList.Rows[i].Tag as Bill_order);
					// A row with no Tag, or whose order is no longer found, is neither counted nor
					// listed.
					if (bill_order != null && billOrderById != null)
					{
						bill_order.State = billOrderById.State;
						// An order is kept only when its state is 1 and its type name is not
						// "京仓订单"; every other order only raises the count.
						if (bill_order.State != 1 || bill_order.OrderTypeName == "京仓订单")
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
				dictionary.Add(num, list);
			}
			return dictionary;
		}

		private void tsbBatchEovalute_Click(object sender, EventArgs e)
		{
			this.BatchEovalute();
		}

		/// <summary>
		/// Collects ids of the selected rows that pass the grid-value test below and sends them to
		/// the presenter together with the number of rows that failed it, so the presenter can
		/// report the rows it skipped.
		/// </summary>
		private void BatchEovalute()
		{
			// The abandoned-order check runs before the empty-selection check, so a selection with
			// an abandoned order gets that message first.
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			int appraiseState = 0;
			int orderState = 0;
			int num = 0;
			IList<int> list = new List<int>();
			int num2 = 0;
			if (this.dgvOrderList.SelectedRows.Count <= 0)
			{
				XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.SelectedRows)
			{
				orderState = Renrafen.CommonUtil.DataConvert.ToInt(dataGridViewRow.Cells["colSate"].Value);
				appraiseState = Renrafen.CommonUtil.DataConvert.ToInt(dataGridViewRow.Cells["colAppraiseState"].Value);
				// A row qualifies only with colSate 3 and colAppraiseState 0 or 1. For example,
				// selecting rows with (3,0), (3,2) and (2,0) sends one id and a skip count of 2.
				if (orderState == 3 && (appraiseState == 0 || appraiseState == 1))
				{
					num = Renrafen.CommonUtil.DataConvert.ToInt(dataGridViewRow.Cells["colOrderId"].Value);
					list.Add(num);
				}
				else
				{
					num2++;
				}
			}
			// When no row qualifies, the presenter is not called at all, even if rows were
			// skipped.
			if (list.Count == 0)
			{
				XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
				return;
			}
			this.OrderListPresenter.OnBatchTradeRateItem(num2, list);
		}

		private void tsPrintSetting_Click(object sender, EventArgs e)
		{
			this.OrderListPresenter.OnPrintSet();
		}

		private void tsManageLogistics_Click(object sender, EventArgs e)
		{
			this.OrderListPresenter.OnShipTemplateManage();
		}

		private void tsManagerDelivery_Click(object sender, EventArgs e)
		{
			this.OrderListPresenter.OnInvoiceTmpManage();
		}

		private void tsManagerSender_Click(object sender, EventArgs e)
		{
			this.OrderListPresenter.OnManageDelevery();
		}

		private void tsProductShortName_Click(object sender, EventArgs e)
		{
			this.OrderListPresenter.OnManageShortTitle();
		}

		private void tsColumnVisableSetting_Click(object sender, EventArgs e)
		{
			this.OrderListPresenter.OnColumnShowSetting();
		}

		/// <summary>
		/// Runs on every paint, so the lower panel is held at 250 pixels whenever the container
		/// resizes. For example, a height of 700 puts the splitter at 450, but only if that is
		/// still at least Panel1MinSize.
		/// </summary>
		private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
		{
			if (this.splitContainerForAll.Height - 250 >= this.splitContainerForAll.Panel1MinSize)
			{
				this.splitContainerForAll.SplitterDistance = this.splitContainerForAll.Height - 250;
			}
		}

		private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
		{
			// Clears the box only while it still holds the exact prompt text; anything the user
			// typed is left alone.
			if (this.txtSearchCondition.Text == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
			{
				this.txtSearchCondition.Text = string.Empty;
			}
		}

		private void tsCopyProductName_Click(object sender, EventArgs e)
		{
			if (this.dgvOrderProduct.CurrentRow == null)
			{
				return;
			}
			string productName = Convert.ToString(this.dgvOrderProduct.CurrentRow.Cells["colProductName"].Value);
			// Clipboard.SetText rejects null or empty text, so an empty product name copies
			// nothing.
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
		/// Opens the presenter's print-info editor for the selected orders and then reloads those
		/// orders to refresh their grid rows, cells and colors.
		/// </summary>
		private void BatchEditPrintInfo()
		{
			// Stays null when the selection holds an abandoned order, which also skips the grid
			// refresh further down.
			IList<int> selectCode = null;
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				selectCode = this.GetSelectCode();
				if (selectCode == null)
				{
					return;
				}
				this.OrderListPresenter.OnBatchEditPrintInfo(selectCode);
			}
			if (selectCode != null && selectCode.Count > 0)
			{
				// The fetched orders are enumerated once for each grid row, and the inner loop
				// stops at the first order whose Id matches the row's colOrderId.
				IEnumerable<Bill_order> orderListByIds = this.OrderListPresenter.GetOrderListByIds(selectCode);
				for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
				{
					using (IEnumerator<Bill_order> enumerator = orderListByIds.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Bill_order order = enumerator.Current;
							if (Renrafen.CommonUtil.DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id)
							{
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
									// A default DateTime formats as "0001-01-01 00:00:00", so a
									// time never set is shown as an empty cell.
									this.dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss"));
								}
								if (this._allColumns.Contains("printCount"))
								{
									this.dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
								}
								// Print-state coloring is reapplied only when the state filter
								// combo has the value 0.
								if (Renrafen.CommonUtil.DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 0)
								{
									// The DGVBackColor setting picks where the color goes: "ALL"
									// or an empty value colors the whole row, "SingleFirst" only
									// the first cell, and "SinglePrint" only the
									// isLogisticsPrinted cell. Any other value leaves the colors
									// unchanged.
									string userConfig = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
									if (userConfig == "ALL" || string.IsNullOrEmpty(userConfig))
									{
										if (order.Islogisticsprinted == 0)
										{
											// Islogisticsprinted 0 takes the first color; any
											// other value takes the second. The same pair is used
											// in all three branches.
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
											if (order.Islogisticsprinted == 0)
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
									}
								}
								// The row's Tag is replaced with the reloaded order so later reads
								// of the Tag see the new print info.
								this.dgvOrderList.Rows[i].Tag = order;
								break;
							}
						}
					}
				}
			}
		}

		private void tsSellerRemark_Click(object sender, EventArgs e)
		{
			this.BatchEditSellerRemark();
		}

		/// <summary>
		/// Same guard order as the other batch editors: abandoned-order check, then GetSelectCode,
		/// whose null result ends the command without calling the presenter.
		/// </summary>
		private void BatchEditSellerRemark()
		{
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			IList<int> selectCode = this.GetSelectCode();
			if (selectCode == null)
			{
				return;
			}
			this.OrderListPresenter.OnBatchEditSellerNote(selectCode);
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
			IList<int> selectCode = this.GetSelectCode();
			if (selectCode == null)
			{
				return;
			}
			this.OrderListPresenter.OnBatchEditSalerInfo(selectCode);
		}

		/// <summary>
		/// Only selected rows are written, so the selection must still be the one the print-state
		/// change was applied to. The _allColumns check keeps the by-name cell lookup from throwing
		/// when the column is not in the grid.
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

		public void UpdateDgvInvoicePrintState(string StrState)
		{
			for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
			{
				if (this.dgvOrderList.Rows[i].Selected && this._allColumns.Contains("isInvoicePrinted"))
				{
					this.dgvOrderList.Rows[i].Cells["isInvoicePrinted"].Value = StrState;
				}
			}
		}

		/// <summary>
		/// The first argument is the new printed flag and the second picks logistics (true) or
		/// delivery (false), as these four handlers pair them. The grid text changes only when
		/// _printStateSaved is true after the call.
		/// </summary>
		private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
		{
			this.UpdateLogistiscNoOrDeliveryState(true, true, false);
			if (this._printStateSaved)
				this.UpdateDgvLogisticsPrintState("已打印");
		}

		private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e)
		{
			this.UpdateLogistiscNoOrDeliveryState(false, true, false);
			if (this._printStateSaved)
				this.UpdateDgvLogisticsPrintState("未打印");
		}

		private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e)
		{
			this.UpdateLogistiscNoOrDeliveryState(true, false, false);
			if (this._printStateSaved)
				this.UpdateDgvDeliveryPrintState("已打印");
		}

		private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e)
		{
			this.UpdateLogistiscNoOrDeliveryState(false, false, false);
			if (this._printStateSaved)
				this.UpdateDgvDeliveryPrintState("未打印");
		}

		/// <summary>
		/// Deletes the selected orders. Orders that have state 1 and Islogisticsprinted 1 require
		/// confirmation first, because deleting them loses their logistics number.
		/// </summary>
		private void tsBatchDelete_Click(object sender, EventArgs e)
		{
			IList<int> selectCode = this.GetSelectCode();
			StringBuilder stringBuilder = new StringBuilder();
			if (selectCode == null)
			{
				return;
			}
			foreach (Bill_order current in this.OrderListPresenter.GetOrderListByIds(selectCode))
			{
				if (current.State == 1 && current.Islogisticsprinted == 1)
				{
					// Order codes are joined with a trailing comma that the Trim below removes.
					// For example, codes A and B give "A,B,", which becomes "A,B".
					stringBuilder.Append(current.Ordercode + ",");
				}
			}
			string text = stringBuilder.ToString().Trim(new char[]
			{
				','
			});
			if (!string.IsNullOrEmpty(text))
			{
				// Answering No cancels the whole batch, not just the listed orders.
				if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					this.OrderListPresenter.OnBatchDeleteOrder(selectCode);
					// Only the confirmed path logs the listed order codes; the direct path logs
					// just the time.
					Renrafen.CommonUtil.Log.WriteLog("京东平台：手动删除订单，操作时间：" + DateTime.Now.ToString() + ",删除的订单编号:" + text);
				}
			}
			else
			{
				this.OrderListPresenter.OnBatchDeleteOrder(selectCode);
				Renrafen.CommonUtil.Log.WriteLog("京东平台：手动删除订单，操作时间：" + DateTime.Now.ToString());
			}
		}

		private void btnFollowLogistic_Click(object sender, EventArgs e)
		{
			this.TabControl.SelectedTabPage = this.tabExpressQuery;
		}

		/// <summary>
		/// preOrderEntity is static, so every OrderListView instance returns the entity last loaded
		/// by any of them.
		/// </summary>
		public OrderAndProductDetailEntity getPreOrderEntity()
		{
			return OrderListView.preOrderEntity;
		}

		public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
		{
			// The entity is stored before the null check, so even an entity without billOrder
			// becomes the one getPreOrderEntity returns, while the fields keep their earlier
			// contents.
			OrderListView.preOrderEntity = orderAndProductDetailEntity;
			if (orderAndProductDetailEntity.billOrder != null)
			{
				// Detail controls are editable only for states 1 and 2.
				if (orderAndProductDetailEntity.billOrder.State == 1 || orderAndProductDetailEntity.billOrder.State == 2)
				{
					this.DisableOrEnableDetailControls(true);
				}
				else
				{
					this.DisableOrEnableDetailControls(false);
				}
				this.txtBuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;
				this.txtBuyerNick.Text = orderAndProductDetailEntity.billOrder.Buyernick;
				this.txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;
				// Same default-date rule as the grid: a time containing "0001" is shown as empty.
				this.txtOrderTime.Text = ((!orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss") : "");
				this.txtSellerRemark.Text = orderAndProductDetailEntity.billOrder.Orderremark;
				this.txtPayType.Text = orderAndProductDetailEntity.billOrder.Payacounttype;
				this.txtDiscountInfo.Text = orderAndProductDetailEntity.billOrder.OtherCouponPrice;
				this.txtOrderType.Text = orderAndProductDetailEntity.billOrder.OrderTypeName;
				this.txtSendTime.Text = orderAndProductDetailEntity.billOrder.DeliveryType;
				this.txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();
				this.txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();
				this.txtCouponPrice.Text = orderAndProductDetailEntity.billOrder.CouponPrice.ToString();
				this.txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();
				this.txt_invoiceCode.Text = orderAndProductDetailEntity.billOrder.invoiceCode.ToString();
				this._expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;
				this.cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();
				// The ship-company record supplies the tracking page address, which is kept in the
				// button's Tag; without a record or address the button is disabled and its Tag
				// cleared.
				Sys_shipCompany shipCompanyById = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyById(orderAndProductDetailEntity.billOrder.Logisticscompanyid);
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
				// Both the refresh button and the follow-logistics button depend only on whether a
				// logistics number is present.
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
				// When _isShowReceiver is false, the name, mobile and phone are shown in masked
				// form instead of raw.
				if (this._isShowReceiver)
				{
					this.txtReceiver.Text = orderAndProductDetailEntity.billOrder.Receivername;
				}
				else
				{
					string receiverName = orderAndProductDetailEntity.billOrder.Receivername;
					if (!string.IsNullOrEmpty(receiverName))
					{
						// Names longer than two characters and names of one or two characters are
						// passed to ReplaceWithSpecialChar with different counts.
						if (receiverName.Length > 2)
						{
							receiverName = TextHelper.ReplaceWithSpecialChar(receiverName, 1, 1, '*');
						}
						else
						{
							receiverName = TextHelper.ReplaceWithSpecialChar(receiverName, 1, 0, '*');
						}
					}
					this.txtReceiver.Text = receiverName;
				}
				if (this._isShowReceiver)
				{
					this.txtCellPhone.Text = orderAndProductDetailEntity.billOrder.Receivermobile;
				}
				else
				{
					string mobile = orderAndProductDetailEntity.billOrder.Receivermobile;
					if (!string.IsNullOrEmpty(mobile))
					{
						mobile = TextHelper.ReplaceWithSpecialChar(mobile, 3, 1, '*');
					}
					this.txtCellPhone.Text = mobile;
				}
				if (this._isShowReceiver)
				{
					this.txtPhone.Text = orderAndProductDetailEntity.billOrder.Receiverphone;
				}
				else
				{
					string phone = orderAndProductDetailEntity.billOrder.Receiverphone;
					if (!string.IsNullOrEmpty(phone))
					{
						phone = TextHelper.ReplaceWithSpecialChar(phone, 3, 1, '*');
					}
					this.txtPhone.Text = phone;
				}
				// The street address is masked whatever _isShowReceiver says. Every digit, Latin
				// letter and each of "村", "镇" and "号" becomes '*', so "Room 12" shows as "****
				// **".
				string streetAddress = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;
				if (!string.IsNullOrEmpty(streetAddress))
				{
					string originalAddress = streetAddress;
					// The loop walks a copy of the string because Replace returns a new string for
					// streetAddress. Each match replaces every occurrence, not just the current position.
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
				this.txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;
				// The district id is kept in the Tag next to the district name.
				this.txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;
				this.txtZipCode.Text = orderAndProductDetailEntity.billOrder.Receiverzip;
				this.txtInvoiceInfo.Text = orderAndProductDetailEntity.billOrder.Buyerselectedinvoicecategory;
				this.txtInvoiceHead.Text = orderAndProductDetailEntity.billOrder.Invoicename;
				this.txtInvoiceContent.Text = orderAndProductDetailEntity.billOrder.Invoiceinformation;
				this.txtCustomer_1.Text = orderAndProductDetailEntity.billOrder.Buyercustom1;
				this.txtCustomer_2.Text = orderAndProductDetailEntity.billOrder.Buyercustom2;
				this.txtCustomer_3.Text = orderAndProductDetailEntity.billOrder.Buyercustom3;
				// The split-code box is cleared when the order has no logistics-number record, so
				// it never keeps the value of the previously shown order.
				Bill_LogisticsNoCount logisticsNoCountByOrderCode = this.OrderListPresenter.GetLogisticsNoCountByOrderCode(orderAndProductDetailEntity.billOrder.Ordercode);
				if (logisticsNoCountByOrderCode != null)
				{
					this.txtSplitCode.Text = logisticsNoCountByOrderCode.LogisticsNo;
				}
				else
				{
					this.txtSplitCode.Text = "";
				}
				// With a null product list, LoadProductList is not called and the product grid
				// keeps whatever rows it already held.
				if (orderAndProductDetailEntity.billOrderProductList != null)
				{
					this.LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
				}
			}
		}

		private bool IsWebImage(string url)
		{
			// The match is case-insensitive and finds the scheme anywhere in the string, not only
			// at its start.
			return !string.IsNullOrEmpty(url) && (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0);
		}

		/// <summary>
		/// UserState is the row passed with the download; a row no longer in the grid (another
		/// order shown meanwhile) is skipped. Any failure is swallowed, which leaves the image cell
		/// empty.
		/// </summary>
		private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
		{
			try
			{
				DataGridViewRow row = e.UserState as DataGridViewRow;
				if (e.Error == null && !e.Cancelled && row != null && row.DataGridView == this.dgvOrderProduct)
				{
					// The downloaded bytes become the image cell's value, the same form the
					// local-file branch stores.
					row.Cells["lblImage"].Value = e.Result;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Images load in one of two ways. Web photos download asynchronously into their row.
		/// Other photos are '|'-separated relative paths, and only the first is read from
		/// the application directory.
		/// </summary>
		private void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
		{
			int index = -1;
			// All rows are cleared first, so a download still running for an earlier order finds
			// its row detached and the completion handler skips it.
			this.dgvOrderProduct.Rows.Clear();
			foreach (Bill_orderProduct current in orderProductList)
			{
				index = this.dgvOrderProduct.Rows.Add();
				DataGridViewRow dataGridViewRow = this.dgvOrderProduct.Rows[index];
				dataGridViewRow.Height = 40;
				dataGridViewRow.Cells["colId"].Value = current.Id;
				dataGridViewRow.Cells["colShopId"].Value = shopId;
				dataGridViewRow.Cells["colOnlineKey"].Value = current.Productonlinekey;
				dataGridViewRow.Cells["bill_orderId"].Value = current.Bill_order_id;
				if (!string.IsNullOrEmpty(current.Photo))
				{
					if (this.IsWebImage(current.Photo))
					{
						using (WebClient webClient = new WebClient())
						{
							webClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(this.wc_DownloadDataCompleted);
							// The row goes with the request as its user state; this is how
							// wc_DownloadDataCompleted knows which cell receives the bytes.
							webClient.DownloadDataAsync(new Uri(current.Photo), dataGridViewRow);
						}
					}
					else
					{
						string[] array = current.Photo.Split(new char[]
						{
							'|'
						});
						if (array.Length != 0 && !string.IsNullOrEmpty(array[0]))
						{
							string path = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + array[0];
							if (File.Exists(path))
							{
								dataGridViewRow.Cells["lblImage"].Value = File.ReadAllBytes(path);
							}
						}
					}
				}
				dataGridViewRow.Cells["colProductName"].Value = current.Productname;
				dataGridViewRow.Cells["colProductShortName"].Value = current.Shorttitle;
				dataGridViewRow.Cells["colSellProp"].Value = current.Productsellproperty;
				// The SKU-level code is preferred; the item-level Outercode fills in when it is
				// null or empty.
				if (!string.IsNullOrEmpty(current.Skuoutercode))
				{
					dataGridViewRow.Cells["colProductCode"].Value = current.Skuoutercode;
				}
				else
				{
					dataGridViewRow.Cells["colProductCode"].Value = current.Outercode;
				}
				dataGridViewRow.Cells["colPrice"].Value = current.Price;
				dataGridViewRow.Cells["colNums"].Value = current.Nums;
				dataGridViewRow.Cells["colPreferential"].Value = current.Adjustfee;
				dataGridViewRow.Cells["colTotalPrice"].Value = current.Totalprice;
				dataGridViewRow.Cells["SkuId"].Value = current.Skuonlinekey;
			}
			// Adding rows can leave the first row selected, so that selection is cleared after
			// loading.
			if (this.dgvOrderProduct.SelectedRows.Count > 0)
			{
				this.dgvOrderProduct.SelectedRows[0].Selected = false;
			}
		}

		/// <summary>
		/// Only states 1 and 2 have texts; 0, 3, 4, 5 and any value not listed give an empty
		/// string.
		/// </summary>
		private string GetSendGoodStateString(int state)
		{
			string result = string.Empty;
			switch (state)
			{
			case 0:
				result = "";
				break;
			case 1:
				result = "未发货";
				break;
			case 2:
				result = "已发货";
				break;
			case 3:
				result = "";
				break;
			case 4:
				result = "";
				break;
			case 5:
				result = "";
				break;
			}
			return result;
		}

		/// <summary>
		/// Rebuilds the order grid's optional columns from the user's column list and refreshes
		/// _allColumns, which every guarded cell write in this view depends on.
		/// </summary>
		public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
		{
			this._shopList = this.OrderListPresenter.GetAllShop();
			this.dgvOrderList.Rows.Clear();
			this._allColumns.Clear();
			// Columns are removed from the last index backwards so RemoveAt does not shift a
			// column that has not been checked yet. Frozen columns stay in place.
			for (int i = this.dgvOrderList.Columns.Count - 1; i > -1; i--)
			{
				if (!this.dgvOrderList.Columns[i].Frozen)
				{
					this.dgvOrderList.Columns.RemoveAt(i);
				}
			}
			this._allColumns.Clear();
			// billColumnList must actually be a List<Bill_column>, since the Find call below needs
			// that type and the as-cast gives null for any other IList.
			List<Bill_column> list = billColumnList as List<Bill_column>;
			Bill_column bill_column = null;
			if (billGridColumnList.Count > 0)
			{
				using (IEnumerator<Bill_gridColumn> enumerator = billGridColumnList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Bill_gridColumn column = enumerator.Current;
						this._allColumns.Add(column.Columncode);
						bill_column = list.Find((Bill_column p) => p.Columncode == column.Columncode);
						// A saved width is used only when it is positive; otherwise the column
						// keeps the grid's default width.
						if (bill_column != null && bill_column.Width > 0)
						{
							this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
							{
								Name = column.Columncode,
								HeaderText = column.Columnname,
								Visible = true,
								AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
								Width = bill_column.Width,
								SortMode = DataGridViewColumnSortMode.Automatic
							});
						}
						else
						{
							this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
							{
								Name = column.Columncode,
								HeaderText = column.Columnname,
								Visible = true,
								AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
								SortMode = DataGridViewColumnSortMode.Automatic
							});
						}
					}
				}
			}
		}

		/// <summary>
		/// Rows are collected first and removed afterwards, because removing rows while enumerating
		/// dgvOrderList.Rows would change the collection being enumerated.
		/// </summary>
		public void BatchDeleteRefresh(IList<int> orderIds)
		{
			List<DataGridViewRow> list = new List<DataGridViewRow>();
			foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.Rows)
			{
				int num = Renrafen.CommonUtil.DataConvert.ToInt(dataGridViewRow.Cells["colOrderId"].Value);
				if (orderIds.Contains(num))
				{
					list.Add(dataGridViewRow);
				}
			}
			foreach (DataGridViewRow current in list)
			{
				this.dgvOrderList.Rows.Remove(current);
			}
			this.dgvOrderList.SortRowHeaderIndex();
		}
	}
}
