/*
 * Toolbar and detail-pane logic for the order list control. Batch actions (rating, editing print
 * info, seller remarks and sender info, deleting, marking print state) read the selected rows of
 * dgvOrderList, apply shared checks such as DecideOrderContainsAbandonOrder and GetSelectCode, and
 * hand order ids to OrderListPresenter. Afterwards several of them rewrite the affected grid cells
 * by column name. They guard each lookup with _allColumns, which LoadOrderListGridColumns fills
 * while it rebuilds the columns, so the columns must be loaded before those refreshes run.
 * Selecting one order fills the detail pane with masked receiver data and a product grid whose
 * images load from disk or download in the background.
 */
using DevExpress.XtraEditors;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.DbEntity.Enum;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.View.Properties;
using jalrero.OrderCommon.Common.PublicControl;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace jalrero.KSOrderPrint.View
{
	public partial class OrderListView : XtraUserControl
	{
		/// <summary>
		/// Returns a dictionary with one entry: its key is the number of selected rows whose order
		/// state is not 30, and its value is the orders whose state is 30. For example, selected
		/// states 30, 20, 30 give {1: [first, third]}. Only rows whose Tag holds a Bill_order are
		/// examined, and each such order's State is overwritten with the value shown in the grid.
		/// </summary>
		private object GetSendGoods(params object[] parms)
		{
			int skippedCount = 0;
			IList<Bill_order> orderList = new List<Bill_order>();
			Dictionary<int, IList<Bill_order>> result = new Dictionary<int, IList<Bill_order>>();
			Bill_order order = null;
			for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
			{
				if (this.dgvOrderList.Rows[i].Selected)
				{
					DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value);
					DataConvert.ToString(this.dgvOrderList.Rows[i].Cells["orderCode"].Value);
					order = (this.dgvOrderList.Rows[i].Tag as Bill_order);
					if (order != null)
					{
						order.State = DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colSate"].Value);
						if (order.State != 30)
						{
							skippedCount++;
						}
						else
						{
							orderList.Add(order);
						}
					}
				}
			}
			if (orderList != null)
			{
				result.Add(skippedCount, orderList);
			}
			return result;
		}
		private void tsbBatchEovalute_Click(object sender, EventArgs e)
		{
			this.BatchEovalute();
		}
		/// <summary>
		/// Checks run in this order: any voided order in the selection, then an empty selection,
		/// then the per-row filter. Any one of them can end the action with a message.
		/// </summary>
		private void BatchEovalute()
		{
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			int appraiseState = 0;
			int state = 0;
			int orderId = 0;
			IList<int> orderIds = new List<int>();
			int skippedCount = 0;
			if (this.dgvOrderList.SelectedRows.Count <= 0)
			{
				XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
			{
				state = DataConvert.ToInt(row.Cells["colSate"].Value);
				appraiseState = DataConvert.ToInt(row.Cells["colAppraiseState"].Value);
				// A row qualifies only when its state is 70 and its rating state is 0 or 1
				// (neither side rated, or only the buyer rated, per GetAppraisestateString). Every
				// other selected row adds to skippedCount.
				if (state == 70 && (appraiseState == 0 || appraiseState == 1))
				{
					orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
					orderIds.Add(orderId);
				}
				else
				{
					skippedCount++;
				}
			}
			if (orderIds.Count == 0)
			{
				XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
				return;
			}
			// The presenter receives the skipped count together with the qualifying ids.
			this.OrderListPresenter.OnBatchTradeRateItem(skippedCount, orderIds);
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
		/// Runs on every paint, so after each resize the bottom panel goes back to about 250
		/// pixels. For example, a height of 800 sets the splitter to 550. The distance is applied
		/// only when the top panel would still meet Panel1MinSize.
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
			// Clears the box only while it still holds the hint text, so anything the user typed
			// stays.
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
		/// If the selection contains a voided order, orderIds stays null and the refresh below is
		/// skipped. If GetSelectCode returns null, the method returns without doing anything.
		/// </summary>
		private void BatchEditPrintInfo()
		{
			IList<int> orderIds = null;
			if (this.DecideOrderContainsAbandonOrder())
			{
				XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				orderIds = this.GetSelectCode();
				if (orderIds == null)
				{
					return;
				}
				this.OrderListPresenter.OnBatchEditPrintInfo(orderIds);
			}
			if (orderIds != null && orderIds.Count > 0)
			{
				// Reloads the edited orders so the grid shows what the presenter saved. Each grid
				// row is compared with every reloaded order until one matches by id.
				IList<Bill_order> orders = this.OrderListPresenter.GetOrderListByIds(orderIds);
				for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
				{
					foreach (Bill_order order in orders)
					{
						if (DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id)
						{
							// Columns exist only for codes listed in _allColumns, and indexing a
							// cell by a missing column name throws, so each update is guarded.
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
								// DateTime.MinValue formats with the year 0001, so an unset print
								// time shows as blank.
								this.dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss"));
							}
							if (this._allColumns.Contains("printCount"))
							{
								this.dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
							}
							// Print-state coloring applies only while the order-state filter combo
							// has the value 3. One color marks unprinted orders and another marks
							// printed ones.
							if (DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 3)
							{
								string userConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
								// The DGVBackColor setting picks where the color goes. "ALL" or
								// empty colors the whole row, "SingleFirst" colors only the first
								// cell, and "SinglePrint" colors only the isLogisticsPrinted cell.
								// Any other value applies no color.
								if (userConfig == "ALL" || string.IsNullOrEmpty(userConfig))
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
							// Replacing the Tag gives later reads of the row the refreshed order.
							this.dgvOrderList.Rows[i].Tag = order;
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
		/// <summary>
		/// Uses the same voided-order check and selection lookup as the other batch edits, then
		/// passes the ids to the presenter.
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
		/// Sets the text only on rows that are currently selected. It does nothing when the
		/// print-state column is not shown.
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
		private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
		{
			// The first argument chooses printed or not printed. The second chooses the waybill
			// (true) or the delivery note (false). Once it is saved, the grid shows the same text for the
			// selected rows.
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
		/// <summary>
		/// Collects the codes of selected orders that have state 1 and a printed waybill. According
		/// to the prompt, deleting those orders loses their waybill numbers, so they need
		/// confirmation.
		/// </summary>
		private void tsBatchDelete_Click(object sender, EventArgs e)
		{
			IList<int> selectCode = this.GetSelectCode();
			StringBuilder stringBuilder = new StringBuilder();
			if (selectCode == null)
			{
				return;
			}
			foreach (Bill_order order in this.OrderListPresenter.GetOrderListByIds(selectCode))
			{
				if (order.State == 1 && order.Islogisticsprinted == 1)
				{
					stringBuilder.Append(order.Ordercode + ",");
				}
			}
			// The Trim drops the trailing comma left by the loop, so "A,B," becomes "A,B".
			string printedOrderCodes = stringBuilder.ToString().Trim(new char[]
			{
				','
			});
			if (!string.IsNullOrEmpty(printedOrderCodes))
			{
				// Answering No cancels the whole deletion, including the orders that were not
				// printed. When the user confirms, the log entry lists the codes of the printed
				// orders.
				if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					this.OrderListPresenter.OnBatchDeleteOrder(selectCode);
					Log.WriteLog("好食期平台：手动删除订单，操作时间：" + DateTime.Now.ToString() + ",删除的订单编号:" + printedOrderCodes);
				}
			}
			else
			{
				this.OrderListPresenter.OnBatchDeleteOrder(selectCode);
				Log.WriteLog("好食期平台：手动删除订单，操作时间：" + DateTime.Now.ToString());
			}
		}
		private void btnFollowLogistic_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Reads the default value of HKCR\http\shell\open\command and splits it on double quotes.
		/// For a value like "C:\b\browser.exe" "%1", element 1 is the executable path, which is
		/// then started with the URL as its argument.
		/// </summary>
		public static void OpenUrlUseDefaultBrowser(string url)
		{
			try
			{
				string keyName = "http\\shell\\open\\command";
				RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(keyName, false);
				if (registryKey != null)
				{
					object value = registryKey.GetValue(null, null);
					if (value != null)
					{
						string[] parts = value.ToString().Split(new char[]
						{
							'"'
						});
						if (parts.Length >= 2)
						{
							Process.Start(parts[1], url);
							return;
						}
					}
				}
				// Reached when the key or value is missing or holds no quoted path.
				Process.Start(new ProcessStartInfo("IEXPLORE.EXE", url));
			}
			catch (Win32Exception)
			{
				// Only a Win32Exception reaches this last attempt, which passes the URL straight
				// to Process.Start. Failures there are ignored.
				try
				{
					Process.Start(url);
				}
				catch (Exception)
				{
				}
			}
		}
		/// <summary>
		/// preOrderEntity is static, so every OrderListView instance shares the last loaded detail
		/// entity.
		/// </summary>
		public OrderAndProductDetailEntity getPreOrderEntity()
		{
			return OrderListView.preOrderEntity;
		}
		public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
		{
			// The entity is stored before the null check, so an entity without a billOrder still
			// becomes the current one.
			OrderListView.preOrderEntity = orderAndProductDetailEntity;
			if (orderAndProductDetailEntity.billOrder != null)
			{
				// Passes true for order states 10, 30 and 40 and false for every other state.
				if (orderAndProductDetailEntity.billOrder.State == 10 || orderAndProductDetailEntity.billOrder.State == 30 || orderAndProductDetailEntity.billOrder.State == 40)
				{
					this.DisableOrEnableDetailControls(true);
				}
				else
				{
					this.DisableOrEnableDetailControls(false);
				}
				this.txtBuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;
				this.txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;
				this.txtSellerRemark.Text = orderAndProductDetailEntity.billOrder.Orderremark;
				this.txtCreatTime.Text = (orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
				this.txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();
				this.txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();
				this.txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();
				this.txtPreferential.Text = orderAndProductDetailEntity.billOrder.Discountfee.ToString();
				this._expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;
				this.cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();
				this.txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;
				string receiverName = orderAndProductDetailEntity.billOrder.Receivername;
				// Each receiver field keeps the unmasked value in its Tag and shows the masked
				// text. Names longer than two characters use different mask counts from shorter
				// names.
				this.txtReceiver.Tag = receiverName;
				if (receiverName.Length > 2)
				{
					receiverName = OrderListView.ReplaceWithSpecialChar(receiverName, 1, 1, '*');
				}
				else
				{
					receiverName = OrderListView.ReplaceWithSpecialChar(receiverName, 1, 0, '*');
				}
				this.txtReceiver.Text = receiverName;
				string receiverMobile = orderAndProductDetailEntity.billOrder.Receivermobile;
				this.txtCellPhone.Tag = receiverMobile;
				receiverMobile = OrderListView.ReplaceWithSpecialChar(receiverMobile, 4, 4, '*');
				this.txtCellPhone.Text = receiverMobile;
				string streetAddress = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;
				this.txtStreetAddress.Tag = streetAddress;
				// Masks every digit, Latin letter and listed Chinese numeral. Replace changes all
				// occurrences of the character at once, so, for example, "3号楼A座" becomes "*号楼*座".
				char[] addressChars = streetAddress.ToCharArray();
				for (int i = 0; i < addressChars.Length; i++)
				{
					char c = addressChars[i];
					if (char.IsNumber(c) || char.IsLower(c) || char.IsUpper(c) || c == '一' || c == '二' || c == '三' || c == '四' || c == '五' || c == '六' || c == '七' || c == '八' || c == '九' || c == '十' || c == '零')
					{
						streetAddress = streetAddress.Replace(c, '*');
					}
				}
				this.txtStreetAddress.Text = streetAddress;
				this.txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;
				this.txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;
				if (orderAndProductDetailEntity.billOrderProductList != null)
				{
					// Product rows are loaded only when the entity carries a product list.
					this.LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
				}
			}
		}
		private bool IsWebImage(string url)
		{
			return !string.IsNullOrEmpty(url) && (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0);
		}
		/// <summary>
		/// UserState is the product row passed to DownloadDataAsync; a row no longer in the grid
		/// (reloaded before the download ends) is skipped. Errors are ignored.
		/// </summary>
		private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
		{
			if (e.Error == null && !e.Cancelled)
			{
				try
				{
					DataGridViewRow row = e.UserState as DataGridViewRow;
					if (row != null && row.DataGridView == this.dgvOrderProduct)
					{
						row.Cells["lblImage"].Value = e.Result;
					}
				}
				catch (Exception)
				{
				}
			}
		}
		/// <summary>
		/// Rebuilds the product grid. Web photos load asynchronously into the image cell of their
		/// row, and local photos load at once.
		/// </summary>
		private void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
		{
			int index = -1;
			this.dgvOrderProduct.Rows.Clear();
			foreach (Bill_orderProduct product in orderProductList)
			{
				// Rows.Add returns the index of the new empty row, and the cells are then filled
				// through that row.
				index = this.dgvOrderProduct.Rows.Add();
				DataGridViewRow row = this.dgvOrderProduct.Rows[index];
				row.Height = 40;
				row.Cells["colId"].Value = product.Id;
				row.Cells["colShopId"].Value = shopId;
				row.Cells["colOnlineKey"].Value = product.Productonlinekey;
				row.Cells["bill_orderId"].Value = product.Bill_order_id;
				if (!string.IsNullOrEmpty(product.Photo))
				{
					if (this.IsWebImage(product.Photo))
					{
						using (WebClient webClient = new WebClient())
						{
							webClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(this.wc_DownloadDataCompleted);
							// The row is passed as the user state, so the completion handler can
							// put the bytes into that row's image cell.
							webClient.DownloadDataAsync(new Uri(product.Photo), row);
						}
					}
					else
					{
						// A local Photo can hold several paths separated by '|'. Only the first
						// path is used, relative to the application directory. If the file is
						// missing, the image cell stays empty.
						string[] photoPaths = product.Photo.Split(new char[]
						{
							'|'
						});
						if (photoPaths.Length > 0 && !string.IsNullOrEmpty(photoPaths[0]))
						{
							string path = AppConfig.CurrentDomainDirectory + photoPaths[0];
							if (File.Exists(path))
							{
								row.Cells["lblImage"].Value = File.ReadAllBytes(path);
							}
						}
					}
				}
				row.Cells["colProductName"].Value = product.Productname;
				row.Cells["colProductShortName"].Value = product.Shorttitle;
				row.Cells["colSellProp"].Value = product.Productsellproperty;
				row.Cells["colProductCode"].Value = product.Outercode;
				row.Cells["colPrice"].Value = product.Price;
				row.Cells["colNums"].Value = product.Nums;
				row.Cells["colPreferential"].Value = product.Adjustfee;
				row.Cells["colTotalPrice"].Value = product.Totalprice;
				row.Cells["RefundState"].Value = RefundStateGetter.GetRefundStateNameByState(product.Refundstate);
			}
			// Deselects the first entry of SelectedRows after loading.
			if (this.dgvOrderProduct.SelectedRows.Count > 0)
			{
				this.dgvOrderProduct.SelectedRows[0].Selected = false;
			}
		}
		/// <summary>
		/// Maps 0 to "neither rated", 1 to "buyer rated", 2 to "seller rated" and 3 to "both
		/// rated". Any other value is shown as "neither rated".
		/// </summary>
		private string GetAppraisestateString(int appraiseState)
		{
			string text = string.Empty;
			switch (appraiseState)
			{
			case 0:
				text = "双方未评";
				break;
			case 1:
				text = "买家已评";
				break;
			case 2:
				text = "卖家已评";
				break;
			case 3:
				text = "双方已评";
				break;
			default:
				text = "双方未评";
				break;
			}
			return text;
		}
		/// <summary>
		/// Only 1 ("not shipped") and 2 ("shipped") produce text. The values 0, 3, 4, 5 and any
		/// other value return an empty string.
		/// </summary>
		private string GetSendGoodStateString(int state)
		{
			string text = string.Empty;
			switch (state)
			{
			case 0:
				text = "";
				break;
			case 1:
				text = "未发货";
				break;
			case 2:
				text = "已发货";
				break;
			case 3:
				text = "";
				break;
			case 4:
				text = "";
				break;
			case 5:
				text = "";
				break;
			}
			return text;
		}
		/// <summary>
		/// Maps states 0 to 5 to remark icons. State 2 uses resource 备注_4 and state 4 uses 备注_2,
		/// and any other state returns null.
		/// </summary>
		private Image GetRemarkImageByState(int remarkState)
		{
			Image image = null;
			switch (remarkState)
			{
			case 0:
				image = Resources.备注_0;
				break;
			case 1:
				image = Resources.备注_1;
				break;
			case 2:
				image = Resources.备注_4;
				break;
			case 3:
				image = Resources.备注_3;
				break;
			case 4:
				image = Resources.备注_2;
				break;
			case 5:
				image = Resources.备注_5;
				break;
			}
			return image;
		}
		public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
		{
			this._shopList = this.OrderListPresenter.GetAllShop();
			if (this.dgvOrderList.Rows.Count > 0)
			{
				this.dgvOrderList.Rows.Clear();
				GC.Collect();
			}
			this._allColumns.Clear();
			// Walks backwards so that removing a column does not shift the indexes still to be
			// visited. Frozen columns are kept.
			for (int i = this.dgvOrderList.Columns.Count - 1; i > -1; i--)
			{
				if (!this.dgvOrderList.Columns[i].Frozen)
				{
					this.dgvOrderList.Columns.RemoveAt(i);
				}
			}
			this._allColumns.Clear();
			// Rebuilds one text column per grid-column record, in list order and named by its
			// code. The width comes from the matching Bill_column when it is positive, otherwise
			// the default width is used. With an empty list, only the frozen columns remain and
			// _allColumns stays empty.
			List<Bill_column> columnList = billColumnList as List<Bill_column>;
			Bill_column matchedColumn = null;
			if (billGridColumnList.Count > 0)
			{
				foreach (Bill_gridColumn current in billGridColumnList)
				{
					// Codes are recorded even when no matching Bill_column exists, because other
					// methods check _allColumns before touching a cell.
					this._allColumns.Add(current.Columncode);
					matchedColumn = columnList.Find((Bill_column p) => p.Columncode == current.Columncode);
					if (matchedColumn != null && matchedColumn.Width > 0)
					{
						this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
						{
							Name = current.Columncode,
							HeaderText = current.Columnname,
							Visible = true,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
							Width = matchedColumn.Width,
							SortMode = DataGridViewColumnSortMode.Automatic
						});
					}
					else
					{
						this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
						{
							Name = current.Columncode,
							HeaderText = current.Columnname,
							Visible = true,
							AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
							SortMode = DataGridViewColumnSortMode.Automatic
						});
					}
				}
			}
		}
		public void BatchDeleteRefresh(IList<int> orderIds)
		{
			// Matching rows are collected first and removed afterwards, because removing rows
			// while enumerating dgvOrderList.Rows would break the enumeration.
			List<DataGridViewRow> rowsToRemove = new List<DataGridViewRow>();
			foreach (DataGridViewRow dataGridViewRow in this.dgvOrderList.Rows)
			{
				int orderId = DataConvert.ToInt(dataGridViewRow.Cells["colOrderId"].Value);
				if (orderIds.Contains(orderId))
				{
					rowsToRemove.Add(dataGridViewRow);
				}
			}
			foreach (DataGridViewRow current in rowsToRemove)
			{
				this.dgvOrderList.Rows.Remove(current);
			}
			this.dgvOrderList.SortRowHeaderIndex();
		}
	}
}
