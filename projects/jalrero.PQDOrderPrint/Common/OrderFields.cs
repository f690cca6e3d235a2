// OrderFields: the value of an order for a list or export field code (bill_column / bill_exportField codes), as the Kuaishou tool's list
// fills its cells (part 127, OrderListView.OrderGrid.cs); no part of this tool holds it. The list and the export read it.
using System;
using jalrero.PQDOrderPrint.DbEntity;

namespace jalrero.PQDOrderPrint.Common
{
    public static class OrderFields
    {
        public static object GetValue(Bill_order order, string code)
        {
            switch (code)
            {
                case "orderCode": return order.Ordercode;
                case "state": return order.Isdelete == 1 ? "已作废" : OrderStateGetter.GetOrderStateName(order.State);
                case "buyerNick": return order.Buyernick;
                case "receiverName": return order.Receivername;
                case "receiverMobile": return order.Receivermobile;
                case "receiverPhone": return order.Receiverphone;
                case "receiverDistrict": return order.Receiverdistrict;
                case "receiverStreetAddress": return order.Receiverstreetaddress;
                case "productName": return order.Productname;
                case "productSellPropertys": return order.ProductSellPropertys;
                case "outerCode": return order.Outercode;
                case "nums": return order.Nums;
                case "payment": return order.Payment;
                case "postFee": return order.Postfee;
                case "totalFee": return order.Totalfee;
                case "tradeTime": return FormatTime(order.Tradetime);
                case "payTime": return FormatTime(order.Paytime);
                case "deliveryTime": return FormatTime(order.Deliverytime);
                case "logisticsCompany": return order.Logisticscompany;
                case "logisticsNo": return order.Logisticsno;
                case "isLogisticsPrinted": return order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                case "isDeliveryPrinted": return order.Isdeliveryprinted == 1 ? "已打印" : "未打印";
                case "isBillOfLoadingPrinted": return order.IsBillOfLoadingPrinted == 1 ? "已打印" : "未打印";
                case "orderRemark": return order.Orderremark;
                case "buyerMessage": return order.Buyermessage;
            }
            return null;
        }

        public static string FormatTime(DateTime time)
        {
            return time.Year <= 1900 ? string.Empty : time.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
