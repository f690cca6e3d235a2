// OrdersPrintLogisticsSingleService: the print of express slips (快递单) and the orders' waybill-number records, after the Mengtui tool's service
// of the same name (part 133) and the Kuaishou tool's PrintLogisticsBaseService that it hands the report to (no part of this tool holds them):
// one slip for each key of the orders handed (orders printed together share a slip), with the receiver of the first order, the sender (the
// order's sender, else the default one), the orders' codes, products and notes, printed on the express template's layout
// (Tool/ORDERCOMMON/Report/<template name>.grf) on the given printer.
using System;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Service
{
    public class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, IServiceBase
    {
        private readonly IManageDeleveryDao _manageDeleveryDao;
        private readonly IBatchSendItemDao _batchSendItemDao;

        public OrdersPrintLogisticsSingleService(IManageDeleveryDao manageDeleveryDao, IBatchSendItemDao batchSendItemDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
            _batchSendItemDao = batchSendItemDao;
        }

        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, string printerName)
        {
            DataTable table = new DataTable
            {
                Columns = { "billId", "billNo", "receiverName", "receiverAddress", "receiverPhone", "receiverMobile", "receiverZip", "receiverCity", "receiverProvince",
                            "buyerAccount", "senderName", "senderPhone", "senderMobile", "senderCompanyName", "senderAddress", "senderZip", "startCity", "sendDate",
                            "itemInfo", "buyerMemo", "salerMemo", "logisticsNo" }
            };
            IList<Bill_deliveryAddress> senders = _manageDeleveryDao.GetBillDeliveryAddressesList();
            int billId = 0;
            foreach (KeyValuePair<string, IList<Bill_order>> printNo in dicPrintNoAndOrderList)
            {
                if (printNo.Value.Count == 0)
                {
                    continue;
                }
                Bill_order first = printNo.Value[0];
                Bill_deliveryAddress sender = GetSender(senders, first.Deliveryaddressid);
                string codes = string.Empty, items = string.Empty, buyerMemo = string.Empty, salerMemo = string.Empty;
                foreach (Bill_order order in printNo.Value)
                {
                    codes += (codes.Length > 0 ? "," : "") + order.Ordercode;
                    items += (items.Length > 0 ? ";" : "") + order.Productname + "*" + order.Nums;
                    buyerMemo += order.Buyermessage;
                    salerMemo += order.Orderremark;
                }
                string[] district = (first.Receiverdistrict ?? string.Empty).Split(' ');
                billId++;
                table.Rows.Add(billId, codes, first.Receivername, first.Receiverdistrict + " " + first.Receiverstreetaddress, first.Receiverphone, first.Receivermobile,
                    first.Receiverzip, district.Length > 1 ? district[1] : district[0], district[0], first.Buyernick,
                    sender == null ? string.Empty : sender.Contact, sender == null ? string.Empty : sender.Telephone, sender == null ? string.Empty : sender.Mobile,
                    sender == null ? string.Empty : sender.Companyname, sender == null ? string.Empty : sender.Province + sender.City + sender.District + sender.Streetaddress,
                    sender == null ? string.Empty : sender.Zip, sender == null ? string.Empty : sender.City, DateTime.Now.ToString("yyyy-MM-dd"),
                    items, buyerMemo, salerMemo, first.Logisticsno);
            }
            ReportPrint.Print(shipTemp.ShipTemplateName, printerName, table);
        }

        private static Bill_deliveryAddress GetSender(IList<Bill_deliveryAddress> senders, int deliveryAddressId)
        {
            Bill_deliveryAddress chosen = null;
            foreach (Bill_deliveryAddress sender in senders)
            {
                if (sender.Id == deliveryAddressId)
                {
                    return sender;
                }
                if (chosen == null || (sender.Isdefault && !chosen.Isdefault))
                {
                    chosen = sender;
                }
            }
            return chosen;
        }

        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return _batchSendItemDao.GetLogisticsNoCount(orderCode);
        }

        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount logisticsNoCount)
        {
            _batchSendItemDao.SaveLogisticsNoCount(logisticsNoCount);
        }
    }
}
