// OrdersPrintLogisticsSingleService: the print of express slips (快递单); no part of this tool holds it, written after the HSQORDER tool's
// (projects/jalrero.BRINERENOrderPrint) and the Kuaishou tool's PrintLogisticsBaseService:
// one slip for each key of the orders handed (orders printed together share a slip), with the receiver of the first order, the sender (the
// order's sender, else the default one), the orders' codes, products and notes, printed on the express template's layout
// (Tool/ORDERCOMMON/Report/<template name>.grf) on the given printer.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using grproLib;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, IServiceBase
    {
        private readonly IManageDeleveryDao _manageDeleveryDao;

        public OrdersPrintLogisticsSingleService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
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
            PrintReport(shipTemp.ShipTemplateName, printerName, table);
        }

        /// <summary>
        /// 模板（Tool/ORDERCOMMON/Report/<模板名>.grf）载入，行由LogisticsTmp模块的GridReportUtil填入，在给定打印机上打印；模板不存在时记录日志
        /// </summary>
        private static void PrintReport(string templateName, string printerName, DataTable rows)
        {
            string reportFile = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report", templateName + ".grf");
            if (!File.Exists(reportFile))
            {
                Log.WriteLog("打印模版不存在：" + reportFile);
                return;
            }
            GridppReport report = new GridppReport();
            report.LoadFromFile(reportFile);
            report.Printer.PrinterName = printerName;
            report.FetchRecord += () => GridReportUtil.FillRecordToReport(report, rows);
            report.Print(false);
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
    }
}
