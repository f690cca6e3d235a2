// DownloadOfVPHOrderDetailDao: saves a downloaded Vipshop order into the tool's bill_order (no part holds it); written after the other order
// tools' download daos (e.g. the Mengtui tool's, part 153): a new order is inserted, a downloaded one updated, each with its goods (the order's
// detail lines, asked through the shell's Vipshop API, getOrderDetail) as its bill_orderProduct rows; Vipshop's status codes are those of the
// download dialog's boxes (0 待付款, 10 待发货, 22 已发货, 25/60 交易完成, 97 交易关闭, 49 已退款).
using System;
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using vipapis.delivery;

namespace jalrero.VPHOrderPrint.Dao
{
    public class DownloadOfVPHOrderDetailDao : CommonBaseDao, IDownloadOfVPHDetailDao
    {
        private static readonly object _lockSave = new object();

        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 唯品会订单状态码对应的本地订单状态
        /// </summary>
        public static int GetOrderState(int? vphStatus)
        {
            switch (vphStatus)
            {
                case 0:
                    return (int)OrderStateEnum.等待付款;
                case 10:
                    return (int)OrderStateEnum.等待发货;
                case 22:
                    return (int)OrderStateEnum.等待确认收货;
                case 25:
                case 60:
                    return (int)OrderStateEnum.交易成功;
                case 97:
                    return (int)OrderStateEnum.交易关闭;
                case 49:
                    return (int)OrderStateEnum.InRefund;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 保存一个唯品会订单：没有下载过的新增，下载过的更新（isCover 为 false 时只更新订单状态）
        /// </summary>
        public void SaveOrderDetail(vipapis.delivery.DvdOrder order, Sys_shop shop, bool isCover)
        {
            lock (_lockSave)
            {
                Session session = Session;
                Bill_order find = session.GetFristEntityByWhere<Bill_order>("orderCode={0}", order.GetOrder_id());
                if (find != null && !isCover)
                {
                    find.State = GetOrderState(order.GetOrder_status());
                    find.Modifytime = DateTime.Now;
                    session.UpdateByKey(find);
                    return;
                }
                Bill_order bill = find ?? new Bill_order { Isdelete = 0, Billtype = 0 };
                bill.Shopid = shop.Id;
                bill.Ordercode = order.GetOrder_id();
                bill.State = GetOrderState(order.GetOrder_status());
                bill.Tradetime = DataConvert.ToDateTime(order.GetAdd_time());
                bill.Paytime = bill.Tradetime;
                bill.Buyernick = order.GetBuyer();
                bill.Receivername = order.GetBuyer();
                bill.Receivermobile = order.GetMobile();
                bill.Receiverphone = order.GetTel();
                bill.Receiverdistrict = (order.GetState() + " " + order.GetCity() + " " + order.GetCounty()).Trim();
                bill.Receiverstreetaddress = order.GetAddress();
                bill.Receiverzip = order.GetPostcode();
                bill.Payment = DataConvert.ToDecimal(order.GetAmount());
                bill.Postfee = DataConvert.ToDecimal(order.GetCarriage());
                bill.Totalfee = bill.Payment;
                bill.Buyermessage = order.GetRemark();
                bill.Downloadtime = DateTime.Now;
                bill.Modifytime = DateTime.Now;
                IList<DvdOrderDetail> goods = GetGoods(order.GetOrder_id(), shop.Id);
                List<string> names = new List<string>();
                string sellProperties = string.Empty;
                bill.Nums = 0;
                foreach (DvdOrderDetail good in goods)
                {
                    names.Add(good.GetGood_name());
                    sellProperties = sellProperties + good.GetSize() + ",";
                    bill.Nums += DataConvert.ToInt(good.GetAmount());
                }
                bill.Productname = string.Join(";", names.ToArray());
                bill.ProductSellPropertys = sellProperties.Trim(',');
                if (find == null)
                {
                    session.Insert(bill);
                    bill = session.GetFristEntityByWhere<Bill_order>("orderCode={0}", order.GetOrder_id());
                }
                else
                {
                    session.UpdateByKey(bill);
                    session.ExecuteNonQuery("delete from bill_orderProduct where bill_order_id=" + bill.Id);
                }
                foreach (DvdOrderDetail good in goods)
                {
                    Bill_orderProduct product = new Bill_orderProduct();
                    product.Bill_order_id = bill.Id;
                    product.Ordercode = bill.Ordercode;
                    product.Productname = good.GetGood_name();
                    product.Productsellproperty = good.GetSize();
                    product.Outercode = good.GetBarcode();
                    product.Nums = DataConvert.ToInt(good.GetAmount());
                    product.Price = DataConvert.ToDecimal(good.GetPrice());
                    product.Totalprice = product.Price * product.Nums;
                    product.Modifytime = DateTime.Now;
                    session.Insert(product);
                }
            }
        }

        /// <summary>
        /// 订单的商品行（唯品会订单明细，按页取完）；取不到时为空
        /// </summary>
        private static IList<DvdOrderDetail> GetGoods(string orderId, int shopId)
        {
            List<DvdOrderDetail> goods = new List<DvdOrderDetail>();
            DvdDeliveryServiceHelper.getOrderDetail_args request = new DvdDeliveryServiceHelper.getOrderDetail_args();
            request.SetOrder_id(orderId);
            request.SetLimit(50);
            for (int page = 1; ; page++)
            {
                request.SetPage(page);
                GetOrderDetailResponse response = ToolServer.VPH.Order.GetOrderListByCode(request, shopId);
                if (response == null || response.GetOrders_detail() == null || response.GetOrders_detail().Count == 0)
                {
                    return goods;
                }
                goods.AddRange(response.GetOrders_detail());
                if (goods.Count >= DataConvert.ToInt(response.GetTotal()))
                {
                    return goods;
                }
            }
        }
    }
}
