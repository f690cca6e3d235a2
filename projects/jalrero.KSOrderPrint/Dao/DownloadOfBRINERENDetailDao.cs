// DownloadOfBRINERENDetailDao: converts one Kuaishou order (open.order.detail's data; the cursor list's entry when there is no detail) into the
// tool's bill_order row and its bill_orderProduct row and saves them (a known order code is updated); no part holds it, written from its
// callers (the download, order list and ship services) and the entities. Kuaishou amounts are in fen, times in ms since 1970 (UTC).
using System;
using System.Collections.Generic;
using KSSDK.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.Dao
{
    public class DownloadOfBRINERENDetailDao : CommonBaseDao, IDownloadOfBRINERENDetailDao
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; set; }

        public bool SaveOrderDetail(OrderDetailData detail, Sys_shop shop, OrderDetailData listOrder)
        {
            OrderDetailData data = detail ?? listOrder;
            if (data == null || data.orderBaseInfo == null || shop == null)
            {
                return false;
            }
            OrderBaseInfo info = data.orderBaseInfo;
            var session = Session;
            Bill_order order = session.GetFristEntityByWhere<Bill_order>("orderCode={0}", new object[] { info.oid });
            bool isNew = order == null;
            if (isNew)
            {
                order = new Bill_order();
                order.Isdelete = 0;
                order.ExpressState = -1;
            }
            order.Ordercode = info.oid;
            order.Shopid = shop.Id;
            order.State = DataConvert.ToInt(info.status);
            order.Buyernick = info.buyerNick;
            order.Buyermessage = info.remark;
            order.Tradetime = FromMs(info.createTime);
            order.Paytime = FromMs(info.payTime);
            if (DataConvert.ToLong(info.sendTime) > 0)
            {
                order.Deliverytime = FromMs(info.sendTime);
            }
            order.Modifytime = DateTime.Now;
            order.Postfee = Yuan(info.expressFee);
            order.Discountfee = Yuan(info.discountFee);
            order.Totalfee = Yuan(info.totalFee);
            order.Payment = Yuan(info.totalFee);
            order.Refundstate = -1;
            if (data.orderRefundList != null && data.orderRefundList.Count > 0)
            {
                order.Refundstate = DataConvert.ToInt(data.orderRefundList[0].refundStatus);
            }
            if (data.orderNote != null && data.orderNote.sellerNote != null)
            {
                order.Orderremark = string.Join(";", data.orderNote.sellerNote);
            }
            if (data.orderLogisticsInfo != null && data.orderLogisticsInfo.Count > 0)
            {
                order.Logisticsno = data.orderLogisticsInfo[0].expressNo;
            }
            OrderAddressInfo address = data.orderAddress;
            if (address != null)
            {
                order.Receivername = address.consignee ?? address.desensitiseConsignee;
                order.Receivermobile = address.mobile ?? address.desensitiseMobile;
                order.Receiverdistrict = (address.province + " " + address.city + " " + address.district).Trim();
                order.Receiverstreetaddress = address.address ?? address.desensitiseAddress;
                order.Buyeraddress = order.Receiverdistrict + " " + order.Receiverstreetaddress;
                order.EncryptReceiverName = address.encryptedConsignee;
                order.EncryptReceiverPhone = address.encryptedMobile;
                order.EncryptReceiverAddress = address.encryptedAddress;
            }
            OrderItemInfo item = data.orderItemInfo;
            if (item != null)
            {
                order.Productname = item.itemTitle;
                order.Nums = DataConvert.ToInt(item.num);
                order.Outercode = item.goodsCode;
                order.ProductSellPropertys = item.skuDesc;
            }
            order = isNew ? session.Insert(order) : session.UpdateByKey(order);
            session.DeleteByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id);
            if (item != null)
            {
                Bill_orderProduct product = new Bill_orderProduct();
                product.Bill_order_id = order.Id;
                product.Ordercode = order.Ordercode;
                product.Shopid = shop.Id;
                product.Ids = item.orderItemId;
                product.Productname = item.itemTitle;
                product.Productonlinekey = item.itemId;
                product.Productsellproperty = item.skuDesc;
                product.Photo = item.itemPicUrl;
                product.Price = Yuan(item.price);
                product.Nums = DataConvert.ToInt(item.num);
                product.Totalprice = product.Price * product.Nums;
                product.Outercode = item.goodsCode;
                product.Skuoutercode = item.skuNick;
                product.Refundstate = order.Refundstate;
                product.Modifytime = DateTime.Now;
                session.Insert(product);
            }
            return true;
        }

        private static DateTime FromMs(string ms)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(DataConvert.ToLong(ms)).ToLocalTime();
        }

        private static decimal Yuan(string fen)
        {
            return DataConvert.ToDecimal(fen) / 100;
        }
    }
}
