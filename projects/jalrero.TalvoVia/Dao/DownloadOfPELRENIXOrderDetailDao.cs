// DownloadOfPELRENIXOrderDetailDao: saves one downloaded Fanli order as a bill_order row with its bill_orderProduct rows; no part of this
// tool holds it. Written from its caller (DownloadOfPELRENIXOrderDetailService) after the other order tools' download Daos (parts 016, 249).
using System;
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using Pelrenix.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.TalvoVia.Dao
{
    public class DownloadOfPELRENIXOrderDetailDao : CommonBaseDao, IDownloadOfPELRENIXDetailDao
    {
        public string ToolCode { get; set; }

        /// <summary>
        /// 保存订单详情：已下载过的订单（按订单编号）只在 isCover 时以新数据覆盖，商品行随之重写
        /// </summary>
        public void SaveOrderDetail(Order order, Sys_shop shop, bool isCover)
        {
            if (order == null)
            {
                return;
            }
            Bill_order billOrder = Session.GetFristEntityByWhere<Bill_order>("orderCode={0}", new object[] { order.OrderCode });
            if (billOrder != null && !isCover)
            {
                return;
            }
            if (billOrder == null)
            {
                billOrder = new Bill_order();
                billOrder.Isdelete = 0;
            }
            billOrder.Billtype = (int)BillType.ArticleOrder;
            billOrder.Shopid = shop.Id;
            billOrder.Ordercode = order.OrderCode;
            billOrder.State = OrderStateConvert(order.OrderStatus);
            billOrder.Tradetime = DataConvert.ToDateTime(order.OrderTime);
            billOrder.Paytime = DataConvert.ToDateTime(order.PaySuccessTime);
            billOrder.Deliverytime = DataConvert.ToDateTime(order.DeliverTime);
            billOrder.Payment = DataConvert.ToDecimal(order.OrderPayment);
            billOrder.Postfee = DataConvert.ToDecimal(order.ExpressFee);
            billOrder.Discountfee = DataConvert.ToDecimal(order.CouponAmount) + DataConvert.ToDecimal(order.PlatformCoupon);
            billOrder.Buyernick = order.BuyerId;
            billOrder.Buyermessage = order.OrderRemark;
            billOrder.Orderremark = order.SellerRemark;
            billOrder.Logisticscompany = order.expressCompany;
            billOrder.Logisticsno = order.ExpressNo;
            billOrder.Invoicename = order.InvoiceTitle;
            billOrder.Modifytime = DateTime.Now;
            billOrder.Buyername = order.ReceiverName;
            billOrder.Receivername = order.ReceiverName;
            billOrder.Receivermobile = order.ReceiverMoblie;
            billOrder.Receiverphone = order.ReceiverMoblie;
            billOrder.Receiverzip = order.ReceiverPostCode;
            billOrder.Receiverdistrict = (order.ReceiverProvince + " " + order.ReceiverCity + " " + order.ReceiverDistrict).Trim();
            billOrder.Receiverstreetaddress = string.IsNullOrEmpty(order.ReceiverStreet) ? order.ReceiverAddress : order.ReceiverStreet + order.ReceiverAddress;
            billOrder.Buyeraddress = order.ReceiverProvince + order.ReceiverCity + order.ReceiverDistrict + billOrder.Receiverstreetaddress;

            List<Bill_orderProduct> lines = new List<Bill_orderProduct>();
            List<string> names = new List<string>(), outerCodes = new List<string>(), properties = new List<string>();
            decimal totalPrice = 0;
            int nums = 0;
            foreach (OrderItem item in order.OrderItems ?? new List<OrderItem>())
            {
                Bill_orderProduct line = new Bill_orderProduct();
                line.Productname = item.ProductName;
                line.Productonlinekey = item.SkuId;
                line.Productsellproperty = item.SkuName;
                line.Outercode = item.ProductCode;
                line.Nums = item.quantity;
                line.Price = (decimal)item.OriginPrice;
                line.Totalprice = (decimal)item.PayAmount;
                line.Modifytime = DateTime.Now;
                lines.Add(line);
                totalPrice += line.Totalprice;
                nums += line.Nums;
                names.Add(line.Productname);
                outerCodes.Add(line.Outercode);
                properties.Add(line.Productsellproperty);
            }
            billOrder.Totalfee = totalPrice;
            billOrder.Nums = nums;
            billOrder.Productname = lines.Count > 1 ? "【多件】" + string.Join(",", names) : string.Join(",", names);
            billOrder.Outercode = string.Join(",", outerCodes);
            billOrder.ProductSellPropertys = string.Join(",", properties);

            if (billOrder.Id > 0)
            {
                Session.UpdateByKey<Bill_order>(billOrder);
                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id={0}", new object[] { billOrder.Id });
            }
            else
            {
                Session.Insert<Bill_order>(billOrder);
            }
            foreach (Bill_orderProduct line in lines)
            {
                line.Bill_order_id = billOrder.Id;
                line.Ordercode = billOrder.Ordercode;
                Session.Insert<Bill_orderProduct>(line);
            }
        }

        /// <summary>
        /// 返利网订单状态（0 待支付，5 已支付，17 部分发货，18 全部发货，20 已关闭，25 已取消，27、28 售后，30 已完成，35 部分完成，40 全部收货）
        /// 转为本工具的订单状态（OrderState）；其他为待付款
        /// </summary>
        private static int OrderStateConvert(int status)
        {
            switch (status)
            {
                case 5:
                case 17: return OrderState.POST_TRADE_WAITSELLERSENDGOODS;
                case 18: return OrderState.POST_TRADE_WAITBUYERRECEIVEGOODS;
                case 30:
                case 35:
                case 40: return OrderState.POST_TRADE_WAITSELLERAGREEAGREEMENT;
                case 27:
                case 28: return OrderState.POST_TRADE_WAITGOODRETURN_PROCEED_WITH_RETURN_GOODS;
                case 20:
                case 25: return OrderState.POST_TRADE_CLOSED;
                default: return OrderState.POST_TRADE_WAITBUYERCONFIRM;
            }
        }
    }
}
