// DownloadOfYZDetailDao: converts one Youzan order (garrerix.trades.sold.get's / garrerix.trade.get's full_order_info) into the tool's bill_order
// row and its bill_orderProduct rows and saves them; no part holds it, written from its caller (DownloadOfYZOrderDetailService, part 189),
// the entities and the order list's states (OrderStateEnum). Amounts are in yuan, times "yyyy-MM-dd HH:mm:ss".
using System;
using System.Collections.Generic;
using System.Linq;
using ObdeBex.Response.Order;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.DbEntity.Enum;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.Dao
{
    public class DownloadOfYZDetailDao : CommonBaseDao, IDownloadOfYZDetailDao
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 保存一个订单：新订单插入；已有的订单 isCover 为 true 时覆盖，否则保持本地的样子
        /// </summary>
        public bool SaveOrderDetail(OrderDetailOrder detail, Sys_shop shop, bool isCover)
        {
            if (detail == null || detail.OrderInfo == null || shop == null || string.IsNullOrEmpty(detail.OrderInfo.Tid))
            {
                return false;
            }
            OrderInfo info = detail.OrderInfo;
            var session = Session;
            Bill_order order = session.GetFristEntityByWhere<Bill_order>("orderCode={0}", new object[] { info.Tid });
            bool isNew = order == null;
            if (!isNew && !isCover)
            {
                return true;
            }
            if (isNew)
            {
                order = new Bill_order();
                order.Isdelete = 0;
                order.ExpressState = -1;
                order.Isdeliveryprinted = 0;
                order.Islogisticsprinted = 0;
            }
            order.Ordercode = info.Tid;
            order.Shopid = shop.Id;
            order.State = ToState(info.Status, info.RefundState);
            order.Refundstate = info.RefundState ?? (int)RefundStateEnum.NO_RREFUND;
            order.Tradetime = DataConvert.ToDateTime(info.Created);
            order.Paytime = DataConvert.ToDateTime(info.PayTime);
            if (!string.IsNullOrEmpty(info.ConsignTime))
            {
                order.Deliverytime = DataConvert.ToDateTime(info.ConsignTime);
            }
            order.Logisticstype = info.ExpressType;
            order.Payacounttype = info.PayType;
            order.Modifytime = DateTime.Now;
            if (detail.BuyerInfo != null)
            {
                order.Buyernick = detail.BuyerInfo.BuyerNick;
                order.Buyerphone = detail.BuyerInfo.BuyerPhone;
            }
            AddressInfo address = detail.AddressInfo;
            if (address != null)
            {
                order.Receivername = address.ReceiverName;
                order.Receivermobile = address.ReceiverTel;
                order.Receiverdistrict = (address.DeliveryProvince + " " + address.DeliveryCity + " " + address.DeliveryDistrict).Trim();
                order.Receiverstreetaddress = address.DeliveryAddress;
                order.Receiverzip = address.DeliveryPostalCode;
                order.Buyeraddress = order.Receiverdistrict + " " + order.Receiverstreetaddress;
                // 区县的地区id（基础数据里该市的下级），快递单的省、市由它查出，如苏宁的下载
                Sys_sysDistrict county = (Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentName(1, address.DeliveryCity) ?? new List<Sys_sysDistrict>()).FirstOrDefault(d => d.District == address.DeliveryDistrict);
                order.Receiverdistrictid = county != null ? county.Id : 0;
            }
            if (detail.RemarkInfo != null)
            {
                order.Buyermessage = detail.RemarkInfo.BuyerMessage;
                order.Orderremark = detail.RemarkInfo.TradeMemo;
                order.Orderremarkflag = detail.RemarkInfo.Star;
            }
            if (detail.PayInfo != null)
            {
                order.Payment = detail.PayInfo.Payment;
                order.Postfee = detail.PayInfo.PostFee;
                order.Totalfee = detail.PayInfo.TotalFee;
            }
            int nums = 0;
            string names = string.Empty;
            if (detail.Orders != null)
            {
                foreach (OrderItem item in detail.Orders)
                {
                    nums += item.Num;
                    names += (names.Length > 0 ? ";" : "") + item.Title;
                }
                if (detail.Orders.Count > 0)
                {
                    order.Outercode = detail.Orders[0].OuterItemId;
                    order.ProductSellPropertys = detail.Orders[0].SkuPropertiesName;
                }
            }
            order.Productname = names;
            order.Nums = nums;
            order = isNew ? session.Insert(order) : session.UpdateByKey(order);
            session.DeleteByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id);
            if (detail.Orders != null)
            {
                foreach (OrderItem item in detail.Orders)
                {
                    Bill_orderProduct product = new Bill_orderProduct();
                    product.Bill_order_id = order.Id;
                    product.Ordercode = order.Ordercode;
                    product.ChildOrderCode = item.Oid;
                    product.Shopid = shop.Id;
                    product.Ids = item.Oid;
                    product.Productname = item.Title;
                    product.Productonlinekey = item.ItemId;
                    product.Productsellproperty = item.SkuPropertiesName;
                    product.Photo = item.PicPath;
                    product.Price = item.Price;
                    product.Nums = item.Num;
                    product.Totalprice = item.Payment;
                    product.Outercode = item.OuterItemId;
                    product.Skuoutercode = item.OuterSkuId;
                    product.Refundstate = order.Refundstate;
                    product.Modifytime = DateTime.Now;
                    session.Insert(product);
                }
            }
            return true;
        }

        /// <summary>
        /// 平台订单状态对应本工具的订单状态（OrderStateEnum）；退款进行中的订单为退款中
        /// </summary>
        public static int ToState(string status, int? refundState)
        {
            if (refundState == (int)RefundStateEnum.退款审核中 || refundState == (int)RefundStateEnum.退款处理中)
            {
                return (int)OrderStateEnum.Refunding;
            }
            switch (status)
            {
                case "WAIT_BUYER_PAY":
                    return (int)OrderStateEnum.WaitPay;
                case "WAIT_SELLER_SEND_GOODS":
                    return (int)OrderStateEnum.WaitingSend;
                case "WAIT_BUYER_CONFIRM_GOODS":
                    return (int)OrderStateEnum.SendOut;
                case "TRADE_SUCCESS":
                    return (int)OrderStateEnum.TradeSuccess;
                default:
                    return (int)OrderStateEnum.Abandon;
            }
        }
    }
}
