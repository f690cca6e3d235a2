// DownLoadOrderDetailDao: the download's order store, written from its caller DownloadOfOrderDetailService (no part of this tool holds it):
// one platform order becomes the tool's order (bill_order) with its lines (bill_orderProduct), as the other order tools' downloads keep them.
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IDao;
using Renrafen.ToolBox.DbEntity;
using ZZPTSDK.Object.Order;

namespace jalrero.ZZPTOrderPrint.Dao
{
    public class DownLoadOrderDetailDao : CommonBaseDao, IDownLoadOrderDetailDao
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// 保存订单：同一网店的同一订单号覆盖原订单及其商品，未发货的为待发货，已发货的为已发货
        /// </summary>
        public void SaveOrder(Sys_shop shop, Order order)
        {
            lock (_lock)
            {
                Bill_order bill = Session.GetFristEntityByWhere<Bill_order>("ordercode={0} and shopid={1}", order.Sn, shop.Id);
                bool isNew = bill == null;
                if (isNew)
                {
                    bill = new Bill_order();
                    bill.Isdelete = 0;
                }
                IList<OrderItem> items = order.Items ?? new List<OrderItem>();
                bill.Ordercode = order.Sn;
                bill.Shopid = shop.Id;
                bill.State = order.Deliver == 1 ? (int)OrderStateEnum.已发货 : (int)OrderStateEnum.待发货;
                bill.Tradetime = order.CreateTime;
                bill.Paytime = order.PayTime ?? order.CreateTime;
                bill.Payment = order.Amount;
                bill.Postfee = order.ShipFee;
                bill.Totalfee = items.Sum(i => i.Price * i.Num);
                bill.Buyernick = order.BuyerName;
                bill.Buyername = order.BuyerName;
                bill.Receivername = order.ReceiverName;
                bill.Receivermobile = order.ReceiverMobile;
                bill.Receiverdistrict = string.Join(" ", new[] { order.Province, order.City, order.District }.Where(s => !string.IsNullOrEmpty(s)));
                bill.Receiverstreetaddress = order.Address;
                bill.Buyermessage = order.Memo;
                bill.Orderremark = order.SellerMemo;
                bill.Productname = string.Join(",", items.Select(i => i.GoodsName));
                bill.Nums = items.Sum(i => i.Num);
                bill.Outercode = string.Join(",", items.Select(i => i.OuterId).Where(s => !string.IsNullOrEmpty(s)));
                bill.Modifytime = DateTime.Now;
                if (isNew)
                {
                    Session.Insert(bill);
                    bill = Session.GetFristEntityByWhere<Bill_order>("ordercode={0} and shopid={1}", order.Sn, shop.Id);
                }
                else
                {
                    Session.UpdateByKey(bill);
                    Session.DeleteByWhere<Bill_orderProduct>("bill_order_id={0}", bill.Id);
                }
                foreach (OrderItem item in items)
                {
                    Bill_orderProduct product = new Bill_orderProduct();
                    product.Bill_order_id = bill.Id;
                    product.Ordercode = order.Sn;
                    product.Shopid = shop.Id;
                    product.Productonlinekey = item.GoodsId;
                    product.Productname = item.GoodsName;
                    product.Productsellproperty = item.SkuName;
                    product.Nums = item.Num;
                    product.Price = item.Price;
                    product.Totalprice = item.Price * item.Num;
                    product.Outercode = item.OuterId;
                    product.Modifytime = DateTime.Now;
                    Session.Insert(product);
                }
            }
        }
    }
}
