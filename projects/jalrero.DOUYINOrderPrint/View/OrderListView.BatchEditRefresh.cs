/*
 * Refreshes the order grid in place after a batch edit: each grid row is matched by its order id
 * to an edited Bill_order, and that order's fields are copied into the row's cells. Receiver
 * names, phones and addresses are masked, dates and print flags are turned into display text, and
 * a countdown to the expected ship time is computed. Optional columns are written only when their
 * name is in _allColumns, and an order-state filter value of "7" swaps in alternate values for a
 * few columns. After all rows are updated, the first selected row is reselected. Separately, the
 * file prompts for downloading product short-title data when the presenter reports items without
 * one, and releases designer components on dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jalrero.OrderCommon.Common.PublicControl;
using Renrafen.ToolBox.Controls;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Biz;

using Renrafen.ToolBox.Template;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.Common.MyControl;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
namespace jalrero.DOUYINOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region OrderListView方法
        /// <summary>
        /// 订单列表批量修改后刷新列表
        /// </summary>
        /// <param name="billOrderList"></param>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            // The `as` cast yields null both for a null argument and for any IList that is not a
            // List<Bill_order>, such as an array; in either case the method returns without
            // touching the grid.
            List<Bill_order> orderList = billOrderList as List<Bill_order>;
            if (orderList == null)
            {
                return;
            }
            // Every row is visited and the order list is searched linearly for each, so the cost
            // grows with rows times edited orders; rows whose id has no edited order keep all
            // their current values and their Tag.
            foreach (DataGridViewRow dr in dgvOrderList.Rows)
            {
                int orderId = DataConvert.ToInt(dr.Cells["colOrderId"].Value);
                Bill_order order = orderList.Find(p => p.Id == orderId);
                if (order != null)
                {
                    // The shop is looked up by the order's Shopid so the shop columns follow a
                    // batch change of shop.
                    Renrafen.ToolBox.DbEntity.Sys_shop s = (_shopList as List<Renrafen.ToolBox.DbEntity.Sys_shop>).Find(p => p.Id == order.Shopid);
                    // These base columns are written for every matched row, whether or not
                    // _allColumns lists them.
                    dr.Cells["colSate"].Value = order.State;
                    dr.Cells["isDelete"].Value = order.Isdelete;
                    dr.Cells["colAppraiseState"].Value = order.Appraisestate;
                    dr.Cells["colbuyerNick"].Value = order.Buyernick;
                    // The remark cell shows an image picked from the remark flag, while the full
                    // remark text is shown only as its tooltip.
                    dr.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                    dr.Cells["colremark"].ToolTipText = order.Orderremark;
                    // If no shop matches, colSysId, colSysType and colShop keep the values they
                    // had before the refresh.
                    if (s != null)
                    {
                        dr.Cells["colSysId"].Value = s.Sysid;
                        dr.Cells["colSysType"].Value = ToolServer.GetSysImg(s.Sysid);
                        dr.Cells["colShop"].Value = s.Name;
                    }
                    dr.Cells["collogisticsNo"].Value = order.Logisticsno;
                    dr.Cells["colOrderShopId"].Value = order.Shopid;

                    // Each optional column is guarded by _allColumns because indexing DataGridView
                    // cells by a column name that does not exist throws an ArgumentException.
                    if (_allColumns.Contains("buyerNick"))
                    {
                        dr.Cells["buyerNick"].Value = order.Buyernick;
                    }
                    if (_allColumns.Contains("receiverName"))
                    {
                        // Null or empty names are written unchanged; names longer than two
                        // characters are masked with the arguments (1, 1) and names of one or two
                        // characters with (1, 0).
                        var s1 = order.Receivername;
                        if (!string.IsNullOrEmpty(s1))
                        {
                            if (s1.Length > 2)
                            {
                                s1 = TextHelper.ReplaceWithSpecialChar(s1, 1, 1, '*');
                            }
                            else
                            {
                                s1 = TextHelper.ReplaceWithSpecialChar(s1, 1, 0, '*');
                            }
                        }
                        dr.Cells["receiverName"].Value = s1;
                    }
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        // Non-empty phone numbers are masked with the arguments (3, 1); null or
                        // empty values are written as they are.
                        var s2 = order.Receiverphone;
                        if (!string.IsNullOrEmpty(s2))
                        {
                            s2 = TextHelper.ReplaceWithSpecialChar(s2, 3, 1, '*');
                        }
                        dr.Cells["receiverPhone"].Value = s2;
                    }
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        var s3 = order.Receivermobile;
                        if (!string.IsNullOrEmpty(s3))
                        {
                            s3 = TextHelper.ReplaceWithSpecialChar(s3, 3, 1, '*');
                        }
                        dr.Cells["receiverMobile"].Value = s3;
                    }
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        var s4 = order.Receiverstreetaddress;
                        if (!string.IsNullOrEmpty(s4))
                        {
                            //s4替换数字为星号
                            foreach (var c in s4)
                            {
                                // Every digit, letter, or the characters 村, 镇 or 号 is replaced
                                // with '*'. Reassigning s4 inside the loop is allowed because
                                // foreach keeps enumerating the original string, and each Replace
                                // swaps all occurrences of that character at once. Example:
                                // "A栋12号" becomes "*栋***".
                                if (char.IsNumber(c) || char.IsLower(c) ||
                                    char.IsUpper(c) || c.ToString() == "村" || c.ToString() == "镇" ||
                                    c.ToString() == "号")
                                {
                                    s4 = s4.Replace(c, '*');
                                }
                            }
                        }
                        dr.Cells["receiverStreetAddress"].Value = s4;
                    }
                    if (_allColumns.Contains("payAcount"))
                    {
                        dr.Cells["payAcount"].Value = order.Payacount;
                    }
                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        // A date whose formatted text contains "0001" is shown as empty, which
                        // covers an unset DateTime.MinValue (0001-01-01 00:00:00); the same rule
                        // is used for the other time columns below.
                        dr.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // A print flag of 0 shows 未打印 (not printed); any other value shows 已打印
                        // (printed).
                        dr.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        dr.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        dr.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        dr.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        dr.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        dr.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        // When Logisticstype is 1 the cell shows 无需物流 (no logistics needed)
                        // instead of the tracking number; every other type shows Logisticsno.
                        if (order.Logisticstype != 1)
                        {
                            dr.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            dr.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }
                    if (_allColumns.Contains("logisticsType"))
                    {
                        dr.Cells["logisticsType"].Value =
      DbEntity.LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    if (_allColumns.Contains("shippingType"))
                    {
                        dr.Cells["shippingType"].Value =
      DbEntity.Enum.ShippingTypeGetter.GetShipingTypeByCode(
          (DbEntity.Enum.ShippingTypeEnum)order.Shippingtype);
                    }
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        dr.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    if (_allColumns.Contains("receiverZip"))
                    {
                        dr.Cells["receiverZip"].Value = order.Receiverzip;

                    }
                    if (_allColumns.Contains("orderRemark"))
                    {
                        dr.Cells["orderRemark"].Value = order.Orderremark;
                    }
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        // Buyer message and order remark are combined. With both present the cell
                        // shows "message/remark", for example "快点" and "加急" give "快点/加急". With
                        // only one present, that one is shown. With neither, the cell is not
                        // written and keeps its previous text.
                        if (!string.IsNullOrEmpty(order.Buyermessage))
                        {
                            dr.Cells["buyerMessage"].Value = order.Buyermessage;

                            if (!string.IsNullOrEmpty(order.Orderremark))
                            {
                                dr.Cells["buyerMessage"].Value = order.Buyermessage + "/" +
                                                                 order.Orderremark;
                            }
                        }
                        else if (!string.IsNullOrEmpty(order.Orderremark))
                        {
                            dr.Cells["buyerMessage"].Value = order.Orderremark;
                        }
                    }
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        dr.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    if (_allColumns.Contains("refundState"))
                    {
                        // The numeric refund state is converted to its display name here, but the
                        // filter branch below may overwrite it.
                        dr.Cells["refundState"].Value =
     DbEntity.Enum.RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }
                    if (_allColumns.Contains("deliveryState"))
                    {
                        // The delivery-state text is derived from the order State rather than from
                        // a separate field.
                        dr.Cells["deliveryState"].Value =
     GetSendGoodStateString(order.State);
                    }

                    if (_allColumns.Contains("appraiseState"))
                    {
                        dr.Cells["appraiseState"].Value =
     GetAppraisestateString(order.Appraisestate);
                    }
                    if (_allColumns.Contains("state"))
                    {
                        dr.Cells["state"].Value =
         DbEntity.OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    if (_allColumns.Contains("payAcountType"))
                    {
                        dr.Cells["payAcountType"].Value =
                       DbEntity.Enum.PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    if (_allColumns.Contains("tradeCode"))
                    {
                        dr.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    if (_allColumns.Contains("receiptTime"))
                    {
                        dr.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        dr.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        dr.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("totalFee"))
                    {
                        dr.Cells["totalFee"].Value = order.Totalfee;
                    }
                    if (_allColumns.Contains("postFee"))
                    {
                        dr.Cells["postFee"].Value = order.Postfee;
                    }
                    if (_allColumns.Contains("payment"))
                    {
                        dr.Cells["payment"].Value = order.Payment;
                    }
                    if (_allColumns.Contains("nums"))
                    {
                        dr.Cells["nums"].Value = order.Nums;
                    }
                    if (_allColumns.Contains("orderCode"))
                    {
                        dr.Cells["orderCode"].Value = order.Ordercode;
                    }
                    if (_allColumns.Contains("outerCode"))
                    {
                        dr.Cells["outerCode"].Value = order.Outercode;
                    }
                    if (_allColumns.Contains("productName"))
                    {
                        dr.Cells["productName"].Value = order.Productname;
                    }
                    if (_allColumns.Contains("TradeTime"))
                    {
                        dr.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("ppcod"))
                    {
                        dr.Cells["ppcod"].Value = order.PPCod;
                    }
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        dr.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }
                    if (_allColumns.Contains("printCount"))
                    {
                        dr.Cells["printCount"].Value = order.PrintCount;
                    }
                    if (_allColumns.Contains("ExpShipTime"))
                    {
                        string expShipTime = string.Empty;
                        // This column compares against DateTime.MinValue directly instead of
                        // checking the formatted text for "0001"; an unset time yields an empty
                        // string.
                        if (order.ExpShipTime != DateTime.MinValue)
                        {
                            expShipTime = order.ExpShipTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        dr.Cells["ExpShipTime"].Value = expShipTime;
                    }

                    if (_allColumns.Contains("CountDown"))
                    {
                        if (order.ExpShipTime != DateTime.MinValue)
                        {
                            // ts is the time left until ExpShipTime. Days, hours and minutes are
                            // appended only when positive. For example, 1 day 3 hours 0 minutes
                            // gives "剩1天 3小时 " with minutes omitted, and under one minute left
                            // gives just "剩".
                            TimeSpan ts = order.ExpShipTime - DateTime.Now;
                            string countDown = "剩";
                            if (ts.Days > 0)
                            {
                                countDown = countDown + ts.Days + "天 ";
                            }
                            if (ts.Hours > 0)
                            {
                                countDown = countDown + ts.Hours + "小时 ";
                            }
                            if (ts.Minutes > 0)
                            {
                                countDown = countDown + ts.Minutes + "分钟";
                            }
                            // Any negative remaining time replaces the whole text with 已超时
                            // (overdue), discarding the parts built above.
                            if (ts.TotalHours < 0)
                            {
                                countDown = "已超时";
                            }
                            dr.Cells["CountDown"].Value = countDown;
                            // Rows with less than 12 hours left, including overdue ones, get an
                            // orange background on the countdown cell. The background color is set
                            // only in this branch.
                            if (ts.TotalHours < 12)
                            {
                                dr.Cells["CountDown"].Style.BackColor = System.Drawing.Color.FromArgb(255, 153, 0);
                            }
                        }
                        else
                        {
                            dr.Cells["CountDown"].Value = "";
                        }
                    }
                    // The combo's selected value is read again for each matched row. Under filter
                    // value "7" these writes run after the general ones, so they override
                    // appraiseState and refundState and add columns used only in that view.
                    if (cmbOrderState.SelectedValue.ToString() == "7")
                    {
                        if (_allColumns.Contains("parentOrderCode"))
                        {
                            dr.Cells["parentOrderCode"].Value = order.ParentOrderCode;
                        }
                        if (_allColumns.Contains("appraiseState"))
                        {
                            // In this view appraiseState is reinterpreted through the
                            // distribution-state getter instead of the appraisal-state text set
                            // earlier.
                            dr.Cells["appraiseState"].Value =
       DbEntity.Enum.DistrStateGetter.GetDistrStateByState(order.Appraisestate);
                        }
                        if (_allColumns.Contains("expectedArriveTime"))
                        {
                            dr.Cells["expectedArriveTime"].Value = order.Expectedarrivetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Expectedarrivetime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (_allColumns.Contains("supplierShopName"))
                        {
                            dr.Cells["supplierShopName"].Value = order.SupplierShopName;
                        }
                        if (_allColumns.Contains("refundState"))
                        {
                            // Here a refund state of 2 shows 退款处理中 (refund in progress), and every
                            // other value shows 无退款 (no refund).
                            dr.Cells["refundState"].Value = order.Refundstate == 2 ? "退款处理中" : "无退款";
                        }
                    }
                    // The row's Tag is replaced with the edited order instance, so anything
                    // reading the Tag afterwards sees the refreshed data.
                    dr.Tag = order;
                }
            }
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                //更新所有列后，把当前选择的行更新
                DataGridViewRow dr = dgvOrderList.SelectedRows[0];
                // Clearing and then setting Selected on the first selected row makes the grid
                // report a selection change for it again; any other selected rows are left as they
                // are.
                dr.Selected = false;
                dr.Selected = true;
            }
        }

        /// <summary>
        /// Asks the presenter for products lacking short-title data; a null or empty result
        /// produces no prompt.
        /// </summary>
        public void CheckItemShortName()
        {
            var noInfoItems = OrderListPresenter.OnCheckShortTitle();
            if (noInfoItems != null && noInfoItems.Count > 0)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("当前商品简称信息不全，是否立即下载商品简称数据", "操作提示",
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Asterisk))
                {
                    // Choosing Yes hands off to the presenter's short-title management with true;
                    // choosing No does nothing.
                    OrderListPresenter.OnManageShortTitle(true);
                }
            }
        }

        #endregion


        #region 释放资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose (disposing true); the
            // base class is always called so the control itself is released.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
