// OrdersPrintDeliveryService: the print of delivery notes (发货单), after the Mengtui tool's service of the same name and the Kuaishou tool's
// PrintDeleverBaseService that it hands the report to (no part of this tool holds them): for each delivery-note number its orders' products,
// one row each with the order's buyer, receiver, note, shop, courier and waybill and the product's name, numbers and price, repeated for each
// copy of the user's setting (Logistics/PrintCopies), printed on the delivery-note template of that name on the given printer.
using System.Collections.Generic;
using System.Data;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.BRINERENOrderPrint.Service
{
    public class OrdersPrintDeliveryService : IOrdersPrintDeliveryService, IServiceBase
    {
        private readonly IOrderListDao _orderListDao;
        private readonly IManageDeleveryDao _manageDeleveryDao;

        public OrdersPrintDeliveryService(IOrderListDao orderListDao, IManageDeleveryDao manageDeleveryDao)
        {
            _orderListDao = orderListDao;
            _manageDeleveryDao = manageDeleveryDao;
        }

        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string printerName, string templateName)
        {
            DataTable table = new DataTable
            {
                Columns = { "rowNumber", "saleCheckCode", "createTime", "customer", "buyerPhone", "buyerAddress", "receiverName", "buyerMemo", "ordernos",
                            "nums", "price", "itemName", "amount", "shortTitle", "itemSkuCode", "shopName", "shipCompany", "logisticNo", "saleName", "salePhone",
                            "saleAddress", "saleMemo", "postFee", "totalFee", "tradeTime", "payTime", "orderId", "copy", "memoBox" }
            };
            Bill_deliveryAddress sender = GetSender();
            int copies = System.Math.Min(4, System.Math.Max(1, DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"))));
            for (int copy = 1; copy <= copies; copy++)
            {
                string memoBox = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle" + copy, "第" + copy + "联");
                foreach (KeyValuePair<string, IList<Bill_order>> printNo in dicPrintNoAndOrderList)
                {
                    int rowNumber = 0;
                    foreach (Bill_order order in printNo.Value)
                    {
                        Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                        foreach (Bill_orderProduct product in _orderListDao.GetOrderProducts(order.Id))
                        {
                            rowNumber++;
                            table.Rows.Add(rowNumber, printNo.Key, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"), order.Buyernick, order.Receivermobile,
                                order.Receiverdistrict + " " + order.Receiverstreetaddress, order.Receivername, order.Buyermessage, order.Ordercode,
                                product.Nums, product.Price, string.IsNullOrEmpty(product.Productsellproperty) || product.Productsellproperty == product.Productname ? product.Productname : product.Productname + "(" + product.Productsellproperty + ")",
                                product.Totalprice, product.Shorttitle, product.Outercode, shop == null ? string.Empty : shop.Name, order.Logisticscompany, order.Logisticsno,
                                sender == null ? string.Empty : sender.Contact, sender == null ? string.Empty : sender.Mobile,
                                sender == null ? string.Empty : sender.Province + sender.City + sender.District + sender.Streetaddress, order.Orderremark,
                                order.Postfee, order.Payment, order.Tradetime.ToString("yyyy-MM-dd HH:mm"), order.Paytime.ToString("yyyy-MM-dd HH:mm"), order.Id, copy, memoBox);
                        }
                    }
                }
            }
            ReportPrint.Print(templateName, printerName, table);
        }

        /// <summary>
        /// 默认发货人（没有默认时为第一个）
        /// </summary>
        private Bill_deliveryAddress GetSender()
        {
            IList<Bill_deliveryAddress> senders = _manageDeleveryDao.GetBillDeliveryAddressesList();
            foreach (Bill_deliveryAddress sender in senders)
            {
                if (sender.Isdefault)
                {
                    return sender;
                }
            }
            return senders.Count > 0 ? senders[0] : null;
        }
    }
}
