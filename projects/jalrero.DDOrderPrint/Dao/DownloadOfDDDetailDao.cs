// DownloadOfDDDetailDao: converts one Dangdang order's details (OrderDetailsGet) into the tool's bill_order row and its bill_orderProduct rows
// and saves them; no part holds it, written from its caller (DownloadOfDDOrderDetailService, part 252) and the entities. The order keeps the
// platform's state code (100 等待到款, 101 等待发货, 300 已发货, 400 已送达, 1000 交易成功, -100 取消); amounts are in yuan, times
// "yyyy-MM-dd HH:mm:ss".
using System;
using DangDangSDK.Domain.Order;
using DangDangSDK.Response.Order;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IDao;

namespace jalrero.DDOrderPrint.Dao
{
    public class DownloadOfDDDetailDao : CommonBaseDao, IDownloadOfDDDetailDao
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 保存一个订单：新订单插入；已有的订单 isCover 为 true 时覆盖，否则保持本地的样子
        /// </summary>
        public bool SaveOrderDetail(OrderDetailsGetResponse detail, Sys_shop shop, bool isCover)
        {
            if (detail == null || shop == null || string.IsNullOrEmpty(detail.OrderId))
            {
                return false;
            }
            var session = Session;
            Bill_order order = session.GetFristEntityByWhere<Bill_order>("orderCode={0}", new object[] { detail.OrderId });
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
            order.Ordercode = detail.OrderId;
            order.Shopid = shop.Id;
            order.State = DataConvert.ToInt(detail.OrderState);
            order.Tradetime = DataConvert.ToDateTime(detail.OrderTime);
            order.Paytime = DataConvert.ToDateTime(detail.PaymentTime);
            order.Modifytime = DateTime.Now;
            order.Buyernick = detail.BuyerNick;
            order.Buyermessage = detail.Message;
            order.Orderremark = detail.Remark;
            order.Payment = detail.RealPaidAmount;
            order.Postfee = detail.PostFee;
            order.Refundstate = -1;
            SendGoodsInfo receiver = detail.SendGoodsInfo;
            if (receiver != null)
            {
                order.Receivername = receiver.ConsigneeName;
                order.Receiverphone = receiver.ConsigneeTel;
                order.Receivermobile = receiver.ConsigneeMobileTel;
                order.Receiverdistrict = (receiver.ConsigneeAddr_Province + " " + receiver.ConsigneeAddr_City + " " + receiver.ConsigneeAddr_Area).Trim();
                order.Receiverstreetaddress = receiver.ConsigneeAddr;
                order.Receiverzip = receiver.ConsigneePostcode;
                order.Buyeraddress = order.Receiverdistrict + " " + order.Receiverstreetaddress;
            }
            int nums = 0;
            string names = string.Empty;
            if (detail.ItemsList != null)
            {
                foreach (ItemInfo item in detail.ItemsList)
                {
                    nums += item.OrderCount;
                    names += (names.Length > 0 ? ";" : "") + item.ItemName;
                }
            }
            order.Productname = names;
            order.Nums = nums;
            order = isNew ? session.Insert(order) : session.UpdateByKey(order);
            session.DeleteByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id);
            if (detail.ItemsList != null)
            {
                foreach (ItemInfo item in detail.ItemsList)
                {
                    Bill_orderProduct product = new Bill_orderProduct();
                    product.Bill_order_id = order.Id;
                    product.Ordercode = order.Ordercode;
                    product.Shopid = shop.Id;
                    product.Productname = item.ItemName;
                    product.Productonlinekey = item.ProductItemId;
                    product.Productsellproperty = item.SpecialAttribute;
                    product.Outercode = item.OuterItemId;
                    // the ship call sends each product's Dangdang item id from here
                    product.Skuoutercode = item.ItemId.ToString();
                    product.Price = item.UnitPrice;
                    product.Nums = item.OrderCount;
                    product.Totalprice = item.UnitPrice * item.OrderCount;
                    product.Refundstate = order.Refundstate;
                    product.Modifytime = DateTime.Now;
                    session.Insert(product);
                }
            }
            return true;
        }
    }
}
