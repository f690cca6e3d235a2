// OrdersPrintService: the print data and the print of this tool's delivery notes, bills of loading and express slips (no part of this tool holds
// it), written after the Kuaishou tool's PrintDeleverBaseService, BillOfLoadingService and PrintLogisticsBaseService (part 109) with the fields
// their templates read: the report (Grid++Report, grproLib) is loaded from Tool/ORDERCOMMON/Report/<template>.grf and filled with one record a
// goods line (delivery note), a goods kind (bill of loading) or an order (express slip), then printed or previewed.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using grproLib;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.PQDOrderPrint.Common;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.IDao;
using jalrero.PQDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.Service
{
    public class OrdersPrintService : IOrdersPrintService, IServiceBase
    {
        private readonly IOrderListDao _orderListDao;
        private readonly IManageDeleveryDao _manageDeleveryDao;

        public OrdersPrintService(IOrderListDao orderListDao, IManageDeleveryDao manageDeleveryDao)
        {
            _orderListDao = orderListDao;
            _manageDeleveryDao = manageDeleveryDao;
        }

        /// <summary>
        /// 发货单数据：每个打印单号（合并打印时收货人相同的订单同号）的订单，每个商品一行；买家留言、卖家备注、金额按单号合计
        /// </summary>
        public DataTable GetDeliveryPrintData(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            DataTable table = new DataTable
            {
                Columns = { "rowNumber", "saleCheckCode", "title", "createTime", "customer", "buyerPhone", "buyerAddress", "receiverName", "buyerMemo", "ordernos",
                            "nums", "price", "itemName", "saleName", "shopName", "salePhone", "shipCompany", "logisticNo", "saleAddress", "saleMemo", "itemSkuCode",
                            "amount", "postFee", "totalFee", "totalAmount", "shortTitle", "tradeTime", "payTime", "skuProperties", "outerCode", "itemOnlyName", "copy", "memoBox" }
            };
            foreach (KeyValuePair<string, IList<Bill_order>> pair in dicPrintNoAndOrderList)
            {
                string orderNos = string.Empty, buyerMemo = string.Empty, saleMemo = string.Empty;
                decimal payment = 0, postFee = 0;
                foreach (Bill_order order in pair.Value)
                {
                    orderNos += order.Ordercode + ",";
                    if (!string.IsNullOrEmpty(order.Buyermessage))
                    {
                        buyerMemo += (pair.Value.Count > 1 ? order.Ordercode + ":" : string.Empty) + order.Buyermessage + ",";
                    }
                    if (!string.IsNullOrEmpty(order.Orderremark))
                    {
                        saleMemo += (pair.Value.Count > 1 ? order.Ordercode + ":" : string.Empty) + order.Orderremark + ",";
                    }
                    payment += order.Payment;
                    postFee += order.Postfee;
                }
                int rowNumber = 0;
                foreach (Bill_order order in pair.Value)
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                    Bill_deliveryAddress sender = _manageDeleveryDao.GetDeliveryAddress(order.Deliveryaddressid);
                    foreach (Bill_orderProduct product in _orderListDao.GetOrderProductListByOrderIds(new List<int> { order.Id }))
                    {
                        DataRow row = table.Rows.Add();
                        row["rowNumber"] = ++rowNumber;
                        row["saleCheckCode"] = pair.Key;
                        row["title"] = "发货单";
                        row["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        row["customer"] = order.Buyername;
                        row["buyerPhone"] = (order.Receivermobile + " " + order.Receiverphone).Trim();
                        row["buyerAddress"] = order.Receiverdistrict + " " + order.Receiverstreetaddress;
                        row["receiverName"] = order.Receivername;
                        row["buyerMemo"] = buyerMemo.Trim(',');
                        row["ordernos"] = orderNos.Trim(',');
                        row["saleMemo"] = saleMemo.Trim(',');
                        row["nums"] = product.Nums;
                        row["price"] = product.Price;
                        row["itemName"] = string.IsNullOrEmpty(product.Productsellproperty) ? product.Productname : product.Productname + "(" + product.Productsellproperty + ")";
                        row["itemOnlyName"] = product.Productname;
                        row["skuProperties"] = product.Productsellproperty;
                        row["outerCode"] = product.Outercode;
                        row["itemSkuCode"] = string.IsNullOrEmpty(product.Skuoutercode) ? product.Outercode : product.Skuoutercode;
                        row["shortTitle"] = product.Shorttitle;
                        row["amount"] = product.Totalprice;
                        row["shopName"] = shop == null ? string.Empty : shop.Name;
                        row["saleName"] = sender == null ? string.Empty : sender.Contact;
                        row["salePhone"] = sender == null ? string.Empty : (sender.Mobile + " " + sender.Telephone).Trim();
                        row["saleAddress"] = sender == null ? string.Empty : sender.Province + sender.City + sender.District + " " + sender.Streetaddress;
                        row["shipCompany"] = order.Logisticscompany;
                        row["logisticNo"] = order.Logisticsno;
                        row["postFee"] = postFee;
                        row["totalAmount"] = payment;
                        row["totalFee"] = payment - postFee;
                        row["tradeTime"] = OrderFields.FormatTime(order.Tradetime);
                        row["payTime"] = OrderFields.FormatTime(order.Paytime);
                        row["copy"] = 1;
                        row["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// 提货单数据：所选订单的商品按名称与销售属性合计数量，每种一行
        /// </summary>
        public DataTable GetBillOfLoadingPrintData(IList<Bill_order> orders)
        {
            DataTable table = new DataTable { Columns = { "rowNumber", "title", "createTime", "itemName", "skuProperties", "outerCode", "shortTitle", "nums", "ordernos" } };
            Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
            List<int> ids = new List<int>();
            string orderNos = string.Empty;
            foreach (Bill_order order in orders)
            {
                ids.Add(order.Id);
                orderNos += order.Ordercode + ",";
            }
            foreach (Bill_orderProduct product in _orderListDao.GetOrderProductListByOrderIds(ids))
            {
                string key = product.Productname + "|" + product.Productsellproperty;
                DataRow row;
                if (!rows.TryGetValue(key, out row))
                {
                    row = table.Rows.Add();
                    row["rowNumber"] = rows.Count + 1;
                    row["title"] = "提货单";
                    row["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    row["itemName"] = product.Productname;
                    row["skuProperties"] = product.Productsellproperty;
                    row["outerCode"] = product.Outercode;
                    row["shortTitle"] = product.Shorttitle;
                    row["nums"] = 0;
                    rows.Add(key, row);
                }
                row["nums"] = DataConvert.ToInt(row["nums"]) + product.Nums;
            }
            foreach (DataRow row in table.Rows)
            {
                row["ordernos"] = orderNos.Trim(',');
            }
            return table;
        }

        /// <summary>
        /// 快递单数据：每个订单一行，收件人、发件人（给定的发货人，否则订单的发货人）、运单号与商品
        /// </summary>
        public DataTable GetLogisticsPrintData(IList<Bill_order> orders, Bill_deliveryAddress sender)
        {
            DataTable table = new DataTable
            {
                Columns = { "receiverName", "receiverAddress", "receiverPhone", "receiverMobile", "receiverZip", "receiverCity", "receiverProvince", "receiverCityCounty",
                            "senderName", "senderPhone", "senderMobile", "senderCompanyName", "senderAddress", "senderZip", "startCity", "sendDate", "salerMemo",
                            "buyerMemo", "billNo", "itemInfo", "logisticsNo", "shopName", "payment" }
            };
            foreach (Bill_order order in orders)
            {
                Bill_deliveryAddress from = sender ?? _manageDeleveryDao.GetDeliveryAddress(order.Deliveryaddressid);
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                string[] district = (order.Receiverdistrict ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                DataRow row = table.Rows.Add();
                row["receiverName"] = order.Receivername;
                row["receiverAddress"] = order.Receiverdistrict + " " + order.Receiverstreetaddress;
                row["receiverPhone"] = order.Receiverphone;
                row["receiverMobile"] = order.Receivermobile;
                row["receiverZip"] = order.Receiverzip;
                row["receiverProvince"] = district.Length > 0 ? district[0] : string.Empty;
                row["receiverCity"] = district.Length > 1 ? district[1] : string.Empty;
                row["receiverCityCounty"] = district.Length > 1 ? string.Join(" ", district, 1, district.Length - 1) : string.Empty;
                if (from != null)
                {
                    row["senderName"] = from.Contact;
                    row["senderPhone"] = from.Telephone;
                    row["senderMobile"] = from.Mobile;
                    row["senderCompanyName"] = from.Companyname;
                    row["senderAddress"] = from.Province + from.City + from.District + " " + from.Streetaddress;
                    row["senderZip"] = from.Zip;
                    row["startCity"] = from.City;
                }
                row["sendDate"] = DateTime.Now.ToString("yyyy-MM-dd");
                row["salerMemo"] = order.Orderremark;
                row["buyerMemo"] = order.Buyermessage;
                row["billNo"] = order.Ordercode;
                row["itemInfo"] = order.Productname + (order.Nums > 1 ? "×" + order.Nums : string.Empty);
                row["logisticsNo"] = order.Logisticsno;
                row["shopName"] = shop == null ? string.Empty : shop.Name;
                row["payment"] = order.Payment;
            }
            return table;
        }

        private static string TemplateFile(string templateName)
        {
            return Path.Combine(Path.Combine(Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Tool"), "ORDERCOMMON"), "Report"), templateName + ".grf");
        }

        /// <summary>
        /// 打印（或预览）发货单、提货单：模板文件不存在时返回错误
        /// </summary>
        public string PrintDelivery(DataTable data, string printer, string templateName, bool isView)
        {
            string file = TemplateFile(templateName);
            if (!File.Exists(file))
            {
                return "发货单模板“" + templateName + "”的文件不存在";
            }
            GridppReport report = new GridppReport();
            report.LoadFromFile(file);
            report.FetchRecord += () => GridReportUtil.FillRecordToReport(report, data.DefaultView);
            report.Printer.PrinterName = printer;
            report.Printer.PaperSize = report.DesignPaperSize;
            report.Printer.PaperName = report.DesignPaperName;
            report.Printer.PaperOrientation = report.DesignPaperOrientation;
            report.Printer.PaperLength = report.DesignPaperLength;
            report.Printer.PaperWidth = report.DesignPaperWidth;
            Show(report, isView, "deliverPrint");
            return string.Empty;
        }

        /// <summary>
        /// 打印（或预览）快递单：纸张为模板的宽高与偏移（存储值的十分之一）
        /// </summary>
        public string PrintLogistics(DataTable data, string printer, Sys_shipTemplate template, bool isView)
        {
            string file = TemplateFile(template.ShipTemplateName);
            if (!File.Exists(file))
            {
                return "快递单模板“" + template.ShipTemplateName + "”的文件不存在";
            }
            GridppReport report = new GridppReport();
            report.LoadFromFile(file);
            report.FetchRecord += () => GridReportUtil.FillRecordToReport(report, data.DefaultView);
            report.Printer.PrinterName = printer;
            report.Printer.PaperSize = 256;
            report.Printer.PaperLength = template.Height / 10;
            report.Printer.PaperWidth = template.Width / 10;
            report.Printer.PrintOffsetX = template.LeftOffSet / 10;
            report.Printer.PrintOffsetY = template.TopOffSet / 10;
            Show(report, isView, "LogisticsPrint");
            return string.Empty;
        }

        private static void Show(GridppReport report, bool isView, string printName)
        {
            if (!isView)
            {
                report.Print(false);
                return;
            }
            Jalrero.OrderCommon.LogisticsTmp.View.ReportPrintViewer viewer = new Jalrero.OrderCommon.LogisticsTmp.View.ReportPrintViewer();
            viewer.printName = printName;
            viewer.AttachReport(report);
            viewer.ShowDialog();
        }

        /// <summary>
        /// 本机的打印机（默认打印机在前，传真机除外）
        /// </summary>
        public IList<string> GetCurrentPrinters()
        {
            List<string> printers = new List<string>();
            try
            {
                string defaultName = new System.Drawing.Printing.PrinterSettings().PrinterName;
                if (!string.IsNullOrEmpty(defaultName))
                {
                    printers.Add(defaultName);
                }
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    if (!printers.Contains(printer) && printer.IndexOf("fax", StringComparison.OrdinalIgnoreCase) < 0 && !printer.Contains("传真机"))
                    {
                        printers.Add(printer);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return printers;
        }
    }
}
