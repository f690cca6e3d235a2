/*
 * Fills the order list grid and the order detail panel of OrderListView from Bill_order entities,
 * and fills the product grid for the selected order. LoadOrderListGridData rebuilds one grid row
 * per order: it writes only the columns named in _allColumns, masks receiver data and colours rows
 * by print state and deadline. LoadOrderAndProductDetails stores the chosen entity in
 * preOrderEntity, fills the detail text boxes and hands the product list to LoadProductList.
 * LoadProductList reads local product images at once and fetches web images asynchronously;
 * wc_DownloadDataCompleted writes each downloaded image back to the row it was started for.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using jalrero.Common;
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.Enum;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.IView;
using jalrero.DOUYINOrderPrint.Model;
using jalrero.DOUYINOrderPrint.Service;
using jalrero.DOUYINOrderPrint.Service.Service;
using jalrero.Tool;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DeliveryTmp.DeliveryRectangle;
using Jalrero.OrderCommon.DeliveryTmp.DeliveryRectangle.RulerRuler.JianGe.WaJue;
using Jalrero.OrderCommon.DeliveryTmp.PttEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Tool;
using RenrafenCommonUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Timers;
using System.Windows.Forms;

namespace jalrero.DOUYINOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Rebuilds dgvOrderList from billOrderList and keeps each Bill_order in its row's Tag.
        /// Cells are written by column name, and most optional columns are filled only when
        /// _allColumns lists them. When the list is empty, the grid is only cleared and its columns
        /// hidden; buttons and detail controls are left as they were.
        /// </summary>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            // Old rows go before the new ones are added, so repeated loads never stack rows; a
            // forced collection follows because a cleared grid can hold many rows.
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }

            // These columns are hidden before any row is filled, so the later cell writes that
            // test Visible on colremark and colSysType see them as hidden.
            dgvOrderList.Columns["colremark"].Visible = false;
            dgvOrderList.Columns["colSysType"].Visible = false;
            if (_allColumns.Contains("tradeCode"))
            {
                dgvOrderList.Columns["tradeCode"].Visible = false;
            }
            if (_allColumns.Contains("payAcount"))
            {
                dgvOrderList.Columns["payAcount"].Visible = false;
            }

            int addIndex = 0;
            if (billOrderList.Count > 0)
            {
                // A non-empty list turns the detail controls on before any row exists;
                // LoadOrderAndProductDetails later sets them again per order state.
                DisableOrEnableDetailControls(true);

                foreach (Bill_order order in billOrderList)
                {
                    addIndex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[addIndex];
                    row.Tag = order;
                    // The order's shop is looked up by Shopid in _shopList; when no shop matches,
                    // colSysId, colSysType and colShop stay empty for that row.
                    Sys_shop shopModel = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    // The default back colours of the first two rows are kept in fields before
                    // this method recolours any row, so other code in the class can read them
                    // back.
                    if (addIndex == 0)
                    {
                        defaultColorForFirst = row.DefaultCellStyle.BackColor;
                    }
                    else if (addIndex == 1)
                    {
                        defaultColorForSecond = row.DefaultCellStyle.BackColor;
                    }

                    //如果订单已经被删除，那么在全部订单里删除的订单，需要变成灰色背景
                    if (order.Isdelete == 1 && cmbOrderState.SelectedValue.ToString() == "-1")
                    {
                        row.DefaultCellStyle.BackColor = Color.LightGray;
                    }

                    row.Cells["colOrderId"].Value = order.Id;
                    if (shopModel != null)
                    {
                        row.Cells["colSysId"].Value = shopModel.Sysid;
                        if (dgvOrderList.Columns["colSysType"].Visible)
                        {
                            row.Cells["colSysType"].Value = ToolServer.GetSysImg(shopModel.Sysid);
                        }
                        row.Cells["colShop"].Value = shopModel.Name;
                    }
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;
                    if (dgvOrderList.Columns["colremark"].Visible)
                    {
                        row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                        row.Cells["colremark"].ToolTipText = order.Orderremark;
                    }
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    // A date whose formatted text holds "0001" has year 1 (the default DateTime),
                    // so it is shown as an empty cell. The same test is used for every date column
                    // below.
                    row.Cells["colSendGoodsTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                      ? ""
                                                      : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");

                    row.Cells["colZxcl"].Value = "在线处理";

                    if (_allColumns.Contains("buyerNick"))
                    {
                        row.Cells["buyerNick"].Value = order.Buyernick;
                    }
                    // The receiver name cell, when the column is shown, is highlighted when
                    // searching by anything other than the first condition.
                    if (_allColumns.Contains("receiverName") && cmbSearchCondition.SelectedIndex != 0)
                    {
                        row.Cells["receiverName"].Style.BackColor = Color.FromArgb(187, 227, 116);
                    }
                    // The masked name replaces the real one only in the cell; row.Tag still holds
                    // the unmasked order. Names longer than two characters use mask arguments 1
                    // and 1, shorter ones 1 and 0.
                    if (_allColumns.Contains("receiverName"))
                    {
                        string receiverNameValue = order.Receivername;
                        if (!string.IsNullOrEmpty(receiverNameValue))
                        {
                            if (receiverNameValue.Length > 2)
                            {
                                receiverNameValue = TextHelper.ReplaceWithSpecialChar(receiverNameValue, 1, 1, '*');
                            }
                            else
                            {
                                receiverNameValue = TextHelper.ReplaceWithSpecialChar(receiverNameValue, 1, 0, '*');
                            }
                        }
                        row.Cells["receiverName"].Value = receiverNameValue;
                    }

                    if (_allColumns.Contains("receiverPhone"))
                    {
                        // Phone and mobile numbers are masked with the same arguments, 2 and 2;
                        // null or empty values are written to the cell as they are.
                        string receiverPhoneValue = order.Receiverphone;
                        if (!string.IsNullOrEmpty(receiverPhoneValue))
                        {
                            receiverPhoneValue = TextHelper.ReplaceWithSpecialChar(receiverPhoneValue, 2, 2, '*');
                        }
                        row.Cells["receiverPhone"].Value = receiverPhoneValue;
                    }

                    if (_allColumns.Contains("receiverMobile"))
                    {
                        string receiverMobileValue = order.Receivermobile;
                        if (!string.IsNullOrEmpty(receiverMobileValue))
                        {
                            receiverMobileValue = TextHelper.ReplaceWithSpecialChar(receiverMobileValue, 2, 2, '*');
                        }
                        row.Cells["receiverMobile"].Value = receiverMobileValue;
                    }

                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        string receiverStreetAddressValue = order.Receiverstreetaddress;
                        if (!string.IsNullOrEmpty(receiverStreetAddressValue))
                        {
                            // foreach evaluates the original string once, so reassigning
                            // receiverStreetAddressValue inside the loop does not change what is
                            // enumerated. Each Replace swaps every copy of the matched character
                            // at once. For example, "幸福路12号" becomes "幸福路***".
                            foreach (var item in receiverStreetAddressValue)
                            {
                                // Digits and other Unicode numbers, upper- and lower-case letters,
                                // and the characters 村, 镇 and 号 are masked; every other character
                                // stays readable.
                                if (char.IsNumber(item) || char.IsLower(item) || char.IsUpper(item) || item.ToString() == "村" || item.ToString() == "镇" || item.ToString() == "号")
                                {
                                    receiverStreetAddressValue = receiverStreetAddressValue.Replace(item, '*');
                                }
                            }
                        }
                        row.Cells["receiverStreetAddress"].Value = receiverStreetAddressValue;
                    }
                    if (_allColumns.Contains("payAcount"))
                    {
                        row.Cells["payAcount"].Value = order.Payacount;
                    }

                    #region 加载定制字段值

                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                            ? ""
                            : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // Any print flag other than 0 counts as printed, so 1 and every other
                        // non-zero value both show 已打印.
                        row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                            ? ""
                            : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        // Orders whose logistics type is WuXuWangDan show the text 无需物流 instead of
                        // a tracking number.
                        if (order.Logisticstype != (int)EnumLogisticsType.WuXuWangDan)
                        {
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            row.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }
                    if (_allColumns.Contains("logisticsType"))
                    {
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    if (_allColumns.Contains("shippingType"))
                    {
                        row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);
                    }
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    if (_allColumns.Contains("receiverZip"))
                    {
                        row.Cells["receiverZip"].Value = order.Receiverzip;
                    }
                    if (_allColumns.Contains("orderRemark"))
                    {
                        row.Cells["orderRemark"].Value = order.Orderremark;
                    }
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        row.Cells["buyerMessage"].Value = "";
                        // The message cell joins the buyer message and the seller remark with "/",
                        // or shows whichever of the two is present. For example, "尽快发" and "加急"
                        // give "尽快发/加急"; with no message, only the remark is shown; with neither,
                        // the cell stays "".
                        if (!String.IsNullOrEmpty(order.Buyermessage))
                        {
                            row.Cells["buyerMessage"].Value = order.Buyermessage ;
                            if (!String.IsNullOrEmpty(order.Orderremark ))
                            {
                                row.Cells["buyerMessage"].Value = order.Buyermessage + "/" + order.Orderremark;
                            }
                        }
                        else if (!String.IsNullOrEmpty(order.Orderremark))
                        {
                            row.Cells["buyerMessage"].Value = order.Orderremark; 
                        }
                    }
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        row.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    if (_allColumns.Contains("refundState"))
                    {
                        row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }
                    if (_allColumns.Contains("deliveryState"))
                    {
                        row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    if (_allColumns.Contains("appraiseState"))
                    {
                        row.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);
                    }
                    if (_allColumns.Contains("state"))
                    {
                        row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    // Print-state colouring applies only when the state filter is
                    // WaitingForSendGoods. Unprinted orders get the red tone (241,186,186) and
                    // printed ones the green tone (187,227,116).
                    if (DataConvert.ToInt(cmbOrderState.SelectedValue) == (int)EnumOrderState.WaitingForSendGoods)
                    {
                        // The user setting DGVBackColor selects where the colour goes. "ALL", or
                        // no setting, colours the whole row; "SingleFirst" colours only the first
                        // cell; "SinglePrint" colours only the isLogisticsPrinted cell. Any other
                        // value leaves the row uncoloured.
                        var orderBackgroudColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                        if (orderBackgroudColor == "ALL" || string.IsNullOrEmpty(orderBackgroudColor))
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                row.DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                            }
                        }
                        else if (orderBackgroudColor == "SingleFirst")
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                row.Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                            }
                        }
                        else if (orderBackgroudColor == "SinglePrint")
                        {
                            // In SinglePrint mode, a user layout without the isLogisticsPrinted
                            // column gets no print colouring at all.
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    row.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    row.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                        }
                    }
                    if (_allColumns.Contains("payAcountType"))
                    {
                        row.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    if (_allColumns.Contains("printNo"))
                    {
                        row.Cells["printNo"].Value = order.Deliveryprintno;
                    }
                    if (_allColumns.Contains("printTimeGroup"))
                    {
                        row.Cells["printTimeGroup"].Value = order.PrintBatchTime;
                    }
                    if (_allColumns.Contains("printPage"))
                    {
                        // The page index is shown in the form "第 N 页", for example "第 3 页" for
                        // index 3.
                        row.Cells["printPage"].Value = "第 " + order.PrintPageIndex + " 页";
                    }
                    if (_allColumns.Contains("printCount"))
                    {
                        row.Cells["printCount"].Value = order.PrintCount ;
                    }
                    if (_allColumns.Contains("tradeCode"))
                    {
                        row.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    if (_allColumns.Contains("receiptTime"))
                    {
                        row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                            ? ""
                            : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                            ? ""
                            : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                            ? ""
                            : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("totalFee"))
                    {
                        row.Cells["totalFee"].Value = order.Totalfee;
                    }
                    if (_allColumns.Contains("postFee"))
                    {
                        row.Cells["postFee"].Value = order.Postfee;
                    }
                    if (_allColumns.Contains("payment"))
                    {
                        row.Cells["payment"].Value = order.Payment;
                    }
                    if (_allColumns.Contains("nums"))
                    {
                        row.Cells["nums"].Value = order.Nums;
                    }
                    if (_allColumns.Contains("orderCode"))
                    {
                        row.Cells["orderCode"].Value = order.Ordercode;
                    }
                    if (_allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = order.Outercode;
                    }
                    if (_allColumns.Contains("productName"))
                    {
                        row.Cells["productName"].Value = order.Productname;
                    }
                    if (_allColumns.Contains("TradeTime"))
                    {
                        row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                            ? ""
                            : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    if (_allColumns.Contains("ppcod"))
                    {
                        row.Cells["ppcod"].Value = order.PPCod;
                    }
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }
                    if (_allColumns.Contains("printCount"))
                    {
                        row.Cells["printCount"].Value = order.PrintCount;
                    }
                    if (_allColumns.Contains("ExpShipTime"))
                    {
                        string ExpShipTimeStr = string.Empty;
                        // DateTime.MinValue means the order has no promised ship time, so the cell
                        // stays empty rather than showing year 1.
                        if (order.ExpShipTime != DateTime.MinValue)
                        {
                            ExpShipTimeStr = order.ExpShipTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        row.Cells["ExpShipTime"].Value = ExpShipTimeStr;
                    }
                    if (_allColumns.Contains("CountDown"))
                    {
                        if (order.ExpShipTime != DateTime.MinValue)
                        {
                            // The countdown is the time left until ExpShipTime, taken from the
                            // local clock when the grid is loaded; it is not refreshed afterwards.
                            TimeSpan main = order.ExpShipTime - DateTime.Now;
                            string countDownStr = "剩";
                            // Each unit is appended only when it is positive. For example, about
                            // 26.5 hours left gives Days 1, Hours 2, Minutes 30, and the text "剩1天
                            // 2小时 30分钟". With under a minute left the text is only "剩".
                            if (main.Days > 0)
                            {
                                countDownStr += main.Days + "天 ";
                            }
                            if (main.Hours > 0)
                            {
                                countDownStr += main.Hours + "小时 ";

                            }
                            if (main.Minutes > 0)
                            {
                                countDownStr += main.Minutes + "分钟";
                            }
                            // Once the deadline has passed, TotalHours is negative, and the text
                            // built above is replaced by 已超时.
                            if (main.TotalHours < 0)
                            {
                                countDownStr = "已超时";
                            }
                            row.Cells["CountDown"].Value = countDownStr;
                            // Less than 12 hours left, including an overdue order, marks the cell
                            // orange (255,153,0). At the 26.5-hour example above the cell keeps
                            // its normal colour.
                            if (main.TotalHours < 12)
                            {
                                row.Cells["CountDown"].Style.BackColor = Color.FromArgb(255, 153, 0);
                            }
                        }
                        else
                        {
                            row.Cells["CountDown"].Value = "";
                        }
                    }
                    // For the state filter value "7", these cells are filled after the generic
                    // ones and overwrite them. appraiseState is read through DistrStateGetter, and
                    // refundState shows only whether Refundstate is 2. Moving this block earlier
                    // would let the generic values win.
                    if (cmbOrderState.SelectedValue.ToString() == "7")
                    {
                        if (_allColumns.Contains("parentOrderCode"))
                        {
                            row.Cells["parentOrderCode"].Value = order.ParentOrderCode;
                        }
                        if (_allColumns.Contains("appraiseState"))
                        {
                            row.Cells["appraiseState"].Value = DistrStateGetter.GetDistrStateByState(order.Appraisestate);
                        }
                        if (_allColumns.Contains("expectedArriveTime"))
                        {
                            row.Cells["expectedArriveTime"].Value = order.Expectedarrivetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                ? ""
                                : order.Expectedarrivetime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (_allColumns.Contains("supplierShopName"))
                        {
                            row.Cells["supplierShopName"].Value = order.SupplierShopName;
                        }
                        if (_allColumns.Contains("refundState"))
                        {
                            row.Cells["refundState"].Value = (order.Refundstate == 2) ? "退款处理中" : "无退款";
                        }
                    }

                    #endregion 加载定制字段值
                }
                // Rows are numbered in their headers after all rows are added, so the numbers
                // follow the final row order.
                dgvOrderList.SortRowHeaderIndex();
                // Rows[0] exists here because this branch runs only for a non-empty list. Clearing
                // its selection means no order starts out selected.
                dgvOrderList.Rows[0].Selected = false;

                #region 如果数据量大于20000条，则提示用户删除历史订单

                // The redownload and save buttons follow the selection left after the first row
                // was deselected, so they are normally disabled until the user picks an order.
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    btnRedownloadOrder.Enabled = true;
                    btnSave.Enabled = true;
                }
                else
                {
                    btnRedownloadOrder.Enabled = false;
                    btnSave.Enabled = false;
                }
                // At 20,000 or more rows, the user is offered a batch delete of history orders.
                // Declining keeps all the rows loaded.
                if (dgvOrderList.Rows.Count >= 20000)
                {
                    if (
                        XtraMessageBox.Show("当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除一部分历史数据，是否进行删除处理？", "提示",
                                             MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk).Equals(DialogResult.Yes))
                    {

                        // The shop to clear comes from the shop filter combo box, not from the
                        // loaded orders; DataConvert.ToInt turns its selected value into the id
                        // passed to the presenter.
                        int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                        OrderListPresenter.OnBatchDeleteOrderList(shopId);
                    }
                }

                #endregion 如果数据量大于20000条，则提示用户删除历史订单
            }
        }

        /// <summary>
        /// 加载订单及订单详情
        /// </summary>
        /// <param name="orderAndProductDetailEntity"></param>
        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {
            // The entity is stored before the null check, so preOrderEntity follows the latest
            // call even when it carries no order.
            preOrderEntity = orderAndProductDetailEntity;
            if (orderAndProductDetailEntity.billOrder != null)
            {

                #region 加载订单信息

                // Only orders waiting for shipment, waiting for audit, or paid but not shipped
                // leave the detail controls editable; every other state turns them off.
                if (orderAndProductDetailEntity.billOrder.State == (int)EnumOrderState.WaitingForSendGoods
                    || orderAndProductDetailEntity.billOrder.State == (int)EnumOrderState.WaitingForAudit
                    || orderAndProductDetailEntity.billOrder.State == (int)EnumOrderState.PayOrderNoSendGoods)
                {
                    DisableOrEnableDetailControls(true);
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }

                txtBuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;
                txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;
                txtSellerRemark.Text = orderAndProductDetailEntity.billOrder.Orderremark;

                // A year-1 trade time (the default DateTime) is shown as empty, by the same "0001"
                // test used in the grid.
                if (orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                {
                    txtCreatTime.Text = "";
                }
                else
                {
                    txtCreatTime.Text = orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();
                txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();
                txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();
                txtPreferential.Text = orderAndProductDetailEntity.billOrder.Discountfee.ToString();
                // _expressCompany keeps the company name, while the combo box is matched by the
                // company id as a string. An id with no matching entry leaves no entry selected.
                _expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;
                cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();

                txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;

                // The receiver name is masked with the same length rule as the grid cell, so both
                // views show the same masked text.
                string receiveName = orderAndProductDetailEntity.billOrder.Receivername;
                if (!string.IsNullOrEmpty(receiveName))
                {
                    if (receiveName.Length > 2)
                    {
                        receiveName = TextHelper.ReplaceWithSpecialChar(receiveName, 1, 1, '*');
                    }
                    else
                    {
                        receiveName = TextHelper.ReplaceWithSpecialChar(receiveName, 1, 0, '*');
                    }
                }
                txtReceiver.Text = receiveName;

                // Only the mobile number goes to the detail panel, masked with arguments 2 and 2
                // as in the grid.
                string cellPhone = orderAndProductDetailEntity.billOrder.Receivermobile;
                if (!string.IsNullOrEmpty(cellPhone))
                {
                    cellPhone = TextHelper.ReplaceWithSpecialChar(cellPhone, 2, 2, '*');
                }
                txtCellPhone.Text = cellPhone;

                string StreeName = orderAndProductDetailEntity.billOrder.ReceiverStreeName;
                string StreetAddress = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;
                // When the address contains the street name, only the text after the street name's
                // first occurrence is kept. For example, "幸福街道和平路8号" with the street name "幸福街道"
                // becomes "和平路8号".
                if (!string.IsNullOrEmpty(StreetAddress) && StreeName != null && StreetAddress.Contains(StreeName))
                {
                    StreetAddress = StreetAddress.Substring(StreetAddress.IndexOf(StreeName) + StreeName.Length, StreetAddress.Length - StreetAddress.IndexOf(StreeName) - StreeName.Length);
                }
                if (!string.IsNullOrEmpty(StreetAddress))
                {
                    // Masking follows the grid's rule, so the example above ends as "和平路**".
                    foreach (var item in StreetAddress)
                    {
                        if (char.IsNumber(item) || char.IsLower(item) || char.IsUpper(item) || item.ToString() == "村" || item.ToString() == "镇" || item.ToString() == "号")
                        {
                            StreetAddress = StreetAddress.Replace(item, '*');
                        }
                    }
                }
                txtStreetAddress.Text = StreetAddress;
                // The street name goes to its own box unmasked; only the remaining address text is
                // masked.
                txtStreetName.Text = StreeName;

                txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;
                // The district id rides in the Tag, so code reading the city box gets the id while
                // the user sees the name.
                txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;

                #endregion

                #region 加载商品信息
                // A null product list leaves the product grid untouched, so it still shows the
                // products of the order loaded before.
                if (orderAndProductDetailEntity.billOrderProductList != null)
                {
                    LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid, orderAndProductDetailEntity.billOrder);
                }

                #endregion
            }
        }

        /// <summary>
        /// 将商品CELL
        /// </summary>
        /// <param name="orderProductList"></param>
        private void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId, Bill_order order)
        {
            int addIndex = -1;
            // Downloads still pending from a previous order carry their own row, which leaves the
            // grid with this clear, so they fill no row of the new list.
            dgvOrderProduct.Rows.Clear();
            foreach (Bill_orderProduct product in orderProductList)
            {
                addIndex = dgvOrderProduct.Rows.Add();
                DataGridViewRow row = dgvOrderProduct.Rows[addIndex];

                // Rows are set to 40 pixels high so the product thumbnails in lblImage have room.
                row.Height = 40;

                row.Cells["colId"].Value = product.Id;
                row.Cells["colShopId"].Value = shopId;
                row.Cells["colOnlineKey"].Value = product.Skuonlinekey;
                row.Cells["colProductonlinekey"].Value = product.Productonlinekey;
                row.Cells["bill_orderId"].Value = product.Bill_order_id; 
                // Photo either holds a web address, which is downloaded asynchronously, or a
                // '|'-separated list of local paths, of which only the first is shown. When the
                // photo is empty, or the local file is missing, the image cell stays empty.
                if (!string.IsNullOrEmpty(product.Photo))
                {
                    if (IsWebImage(product.Photo))
                    {
                        using (WebClient wc = new WebClient())
                        {
                            wc.DownloadDataCompleted += wc_DownloadDataCompleted;
                            // The row travels as UserState, so the completion handler can fill
                            // the row the image belongs to.
                            wc.DownloadDataAsync(new Uri(product.Photo), row);
                        }
                    }
                    else
                    {
                        string[] singleImg = product.Photo.Split('|');
                        if (singleImg.Length > 0)
                        {
                            if (!string.IsNullOrEmpty(singleImg[0]))
                            {
                                // Local paths are taken as relative to
                                // AppConfig.CurrentDomainDirectory. The file's raw bytes go into
                                // the image cell, while downloaded images arrive as Image objects.
                                string path = AppConfig.CurrentDomainDirectory + singleImg[0];
                                if (File.Exists(path))
                                {
                                    row.Cells["lblImage"].Value = File.ReadAllBytes(path);
                                }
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
                row.Cells["logisticsName"].Value = product.logistics_company;
                row.Cells["logisticscode"].Value = product.logistics_code;
                // A logistics time equal to DateTime.MinValue means none was recorded, and shows
                // as empty.
                row.Cells["logisticstime"].Value = (product.logistics_time != DateTime.MinValue ? product.logistics_time.ToString("yyyy-MM-dd HH:mm:ss") : "");
                string productState = string.Empty;
                // A product counts as shipped when it has a pack id or its order is in state 2. An
                // order in DuYunAudit that fails that test shows 未发货, and any other order state
                // leaves the cell blank.
                if (!string.IsNullOrEmpty(product.pack_id) || order.State == 2)
                {
                    productState = "已发货";
                }
                else if (order.State == (int)EnumOrderState.DuYunAudit)
                {
                    if (!string.IsNullOrEmpty(product.pack_id))
                    {
                        productState = "已发货";
                    }
                    else
                    {
                        productState = "未发货";
                    }
                }
                else
                {
                    productState = "";
                }
                row.Cells["ProductState"].Value = productState;

            }

            // Clears the selection the grid may place on a row, so no product starts out selected.
            if (dgvOrderProduct.SelectedRows.Count > 0)
            {
                dgvOrderProduct.SelectedRows[0].Selected = false;
            }
        }

        #region 判断是否网络图片地址
        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 异步加载网络图片

        /// <summary>
        /// Writes a downloaded product image into the row given when the download started. When the
        /// download was started on the UI thread, WebClient raises this event through that thread's
        /// synchronization context, so the cell is updated on the UI thread.
        /// </summary>
        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // e.Result may only be read when there is no error and no cancellation. UserState
                // is the row passed when the download started; a row no longer in the grid
                // (another order shown meanwhile) is skipped.
                DataGridViewRow row = e.UserState as DataGridViewRow;
                if (e.Error == null && !e.Cancelled && row != null && row.DataGridView == dgvOrderProduct)
                {
                    try
                    {
                        // Image.FromStream throws on bytes that are not a readable image; this is
                        // caught below and the cell stays empty.
                        row.Cells["lblImage"].Value = Image.FromStream(new MemoryStream(e.Result));
                    }
                    catch (Exception)
                    {
                        // A failed decode is only logged, and the rest of the product grid keeps
                        // loading.
                        Log.WriteLog("加载商品图片失败!");
                        GC.Collect();
                    }
                }
            }
            catch (Exception)
            {
                // Any other failure while handling the completion is swallowed, so a bad download
                // never reaches the UI as an exception.
                GC.Collect();
            }
        }

        #endregion

        #region 根据评价状态获取评价状态描述
        /// <summary>
        /// Maps the appraise state to its description: 0 双方未评, 1 买家已评, 2 卖家已评, 3 双方已评.
        /// </summary>
        private string GetAppraisestateString(int appraiseState)
        {
            string msg = string.Empty;

            switch (appraiseState)
            {
                case 0:
                    msg = "双方未评";
                    break;
                case 1:
                    msg = "买家已评";
                    break;
                case 2:
                    msg = "卖家已评";
                    break;
                case 3:
                    msg = "双方已评";
                    break;
                // Any value outside 0–3 is shown as 双方未评, the same text as 0.
                default:
                    msg = "双方未评";
                    break;
            }
            return msg;
        }
        #endregion

    }
}
