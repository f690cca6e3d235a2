/*
 * Prints logistics labels for groups of orders, where each dictionary key stands for one printed
 * page and maps to that page's orders. LogisticsPrintedView looks at the first order of the first
 * group and chooses one of two routes. One sends converted Bill_orders to the CaiNiao print
 * service, using either the new or the old call as config decides. The other previews through the
 * template-based print service. The fields Report, _dicPrintNoAndOrderList and _shipTemp are
 * shared state that Report_FetchRecord reads, so they must be set before the report asks for
 * records. PrintBaseData prints large batches in chunks of 100 pages, refilling the shared
 * dictionary for each chunk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using grproLib;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;

namespace jalrero.DDDDOrderPrint.Service
{
    public partial class OrdersPrintLogisticsPluralityService : IOrdersPrintLogisticsPluralityService
    {
        private IPrintLogisticsBaseService _printLogisticsBaseService;

        #region 变量
        private GridppReport Report;
        /// <summary>
        /// Holds the pages currently handed to the report. PrintBaseData clears and refills it per
        /// chunk, so it must already be assigned before that method runs.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;

        private Dictionary<string, Dictionary<string, IList<Bill_order>>> _dicPrinterNameAndSinglePrint;
        /// <summary>
        /// Holds the ship template that Report_FetchRecord passes on. It is set just before each
        /// template-based preview.
        /// </summary>
        Sys_shipTemplate _shipTemp;
        /// <summary>
        /// 订单打印dao实现类
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        #endregion


        #region 打印模版
        /// <summary>
        /// Keeps the whole printer map in a field, then calls Printed once per printer key, with
        /// all calls sharing the same message reference.
        /// </summary>
        public void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message)
        {
            this._dicPrinterNameAndSinglePrint = dicPrinterNameAndSinglePrint;
            foreach (var key in dicPrinterNameAndSinglePrint.Keys)
            {
                Printed(key, ref message);
            }
        }
        /// <summary>
        /// Builds a new Bill_orders by copying the listed fields one by one; fields not listed keep
        /// their defaults.
        /// </summary>
        public Bill_orders ConvertToCommonOrder(Bill_order bill_order)
        {
            var orders = new Bill_orders();
            orders.Receiverdistrictid = bill_order.Receiverdistrictid;
            orders.Deliveryaddressid = bill_order.Deliveryaddressid;
            orders.Receiverdistrict = bill_order.Receiverdistrict;
            orders.Receivermobile = bill_order.Receivermobile;
            orders.Receiverphone = bill_order.Receiverphone;
            orders.Logisticscompanyid = bill_order.Logisticscompanyid;
            orders.Logisticsno = bill_order.Logisticsno;
            orders.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            orders.Receivername = bill_order.Receivername;
            orders.JoinProvince = bill_order.JoinProvince;
            orders.JoinCity = bill_order.JoinCity;
            orders.JoinArea = bill_order.JoinArea;
            orders.JoinDetailAddress = bill_order.JoinDetailAddress;
            orders.CN_ShopID = bill_order.CN_ShopID;
            orders.PrintedShopId = bill_order.PrintedShopId;
            orders.CN_IsFenxiao = bill_order.CN_IsFenxiao;
            orders.CN_IsJoin = bill_order.CN_IsJoin;
            orders.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            orders.PrintConfig = bill_order.PrintConfig;
            orders.ShortAddress = bill_order.ShortAddress;
            orders.PackageCenterName = bill_order.PackageCenterName;
            orders.PackageCenterCode = bill_order.PackageCenterCode;
            orders.ShippingBranchName = bill_order.ShippingBranchName;
            orders.ShippingBranchCode = bill_order.ShippingBranchCode;
            orders.Id = bill_order.Id;
            orders.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            orders.TemplateUrl = bill_order.TemplateUrl;
            orders.IsvUrl = bill_order.IsvUrl;
            orders.RouteCode = bill_order.RouteCode;
            orders.Buyernick = bill_order.Buyernick;
            orders.Buyermessage = bill_order.Buyermessage;
            orders.Orderremark = bill_order.Orderremark;
            orders.KcSaleCheckInCode = bill_order.KcSaleCheckInCode;
            orders.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            orders.Tradetime = bill_order.Tradetime;
            orders.Shopid = bill_order.Shopid;
            orders.Ordercode = bill_order.Ordercode;
            orders.Buyernick = bill_order.Buyernick;
            orders.EncryptedData = bill_order.EncryptedData;
            orders.Signature = bill_order.Signature;
            orders.Ver = bill_order.Ver;
            orders.PddReceiverDistrict = bill_order.PddReceiverDistrict;
            orders.PddReceiverStreetAddress = bill_order.PddReceiverStreetAddress;
            orders.CodingMapping = bill_order.CodingMapping;
            orders.CodingMappingOut = bill_order.CodingMappingOut;
            orders.LimitTypeCode = bill_order.LimitTypeCode;
            orders.PayType = bill_order.PayType;
            orders.PrintIcon = bill_order.PrintIcon;
            orders.ProCode = bill_order.ProCode;
            orders.ProCodeUrl = bill_order.ProCodeUrl;
            orders.SourceTransferCode = bill_order.SourceTransferCode;
            orders.TwoDimensionCode = bill_order.TwoDimensionCode;
            orders.Weight = bill_order.Weight;
            return orders;
        }
        /// <summary>
        /// Passes the current field values, so it uses whichever page set and template were last
        /// stored.
        /// </summary>
        private void Report_FetchRecord()
        {
            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, _shipTemp);
        }
        #endregion

        #region 物流打印预览
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, ref string message)
        {
            bool isSingle = false;
            string printerName = string.Empty;
            bool isOrderCommon = false;
            // Every path through this loop ends in break, so only the first order of the first key
            // is checked. An empty dictionary skips the loop and leaves both flags false, and an
            // empty order list at the first key throws on [0].
            foreach(var key in dicPrintNoAndOrderList.Keys)
            {

                printerName = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                string templateName = dicPrintNoAndOrderList[key][0].Logisticsprinttmpname;
                // A template name without "电子面单" forces the template-based preview.
                if (!templateName.Contains("电子面单"))
                {
                    isOrderCommon = false;
                    break;
                }
                isOrderCommon = dicPrintNoAndOrderList[key][0].IsCaiNiaoPrint;
                // Even when the order is not marked for CaiNiao, an empty pddToolValue, "pddtool"
                // or "sszgtool" still sends it down the CaiNiao route.
                if (!isOrderCommon)
                {
                    var pddtool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
                    if (string.IsNullOrEmpty(pddtool) || pddtool == "pddtool" || pddtool == "sszgtool")
                    {
                        isOrderCommon = true;
                    }
                }
                // A template name containing "网点账号" or "供应链" selects single-waybill mode, which
                // takes priority over the plain CaiNiao branch below.
                if (templateName.Contains("网点账号") || templateName.Contains("供应链"))
                {
                    isSingle = true;
                    break;
                }
                break;
            }
            // Stored before the branch so that Report_FetchRecord sees these pages during a
            // template preview.
            this._dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            Dictionary<string, IList<Bill_orders>> ordersDic = new Dictionary<string, IList<Bill_orders>>();
            foreach (var key in dicPrintNoAndOrderList.Keys)
            {
                IList<Bill_orders> orders = new List<Bill_orders>();
                var billorders = dicPrintNoAndOrderList[key];
                foreach (var billorder in billorders)
                {
                    var ordersModel = ConvertToCommonOrder(billorder);
                    orders.Add(ordersModel);
                }
                // Keys come from a dictionary, so they are unique and Add cannot hit a duplicate
                // here.
                ordersDic.Add(key, orders) ; 
            }
            // The comparisons below are exact and case-sensitive, so any value other than "true",
            // such as "True", selects the older calls.
            var Use = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // Routing: CaiNiao without single mode uses the CaiNiao call with false. Single mode
            // uses the new call with true, or the template preview when UseYunCaiNiao is not
            // "true". Everything else uses the template preview.
            if (isOrderCommon && !isSingle)
            {
                if (Use == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(ordersDic, false, printerName, 57, ref message);
                }
                else
                {
                    // The older call takes no message argument, so message is not updated on this
                    // path.
                    _caiNiaoPrintSetService.CaiNiaoPrint(ordersDic, false, printerName, 57);
                }
                return;
            }
            if (isSingle)
            {
                if (Use == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(ordersDic, true, printerName, 57, ref message); //单面单打印
                    return;
                }
                else
                {
                    var shipTemp_1 = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
                    _shipTemp = shipTemp_1;
                    _printLogisticsBaseService.PrintView(Report, printerName, shipTemp_1);
                    return;
                }
            }
            // Template route: loads the template for these pages and stores it for
            // Report_FetchRecord before the preview opens.
            Sys_shipTemplate shipTemp = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
            _shipTemp = shipTemp;
            _printLogisticsBaseService.PrintView(Report, printerName, shipTemp);
        }
        #endregion


        #region 打印方法
        /// <summary>
        /// Unpacks an argument array in the order dictionary, report, printer name, template, and
        /// always returns true after printing.
        /// </summary>
        object PrintBaseData(params object[] parms)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = parms[0] as Dictionary<string, IList<Bill_order>>;
            GridppReport report = parms[1] as GridppReport;
            string txtPrinter = DataConvert.ToString(parms[2]);
            Sys_shipTemplate shipTemp = parms[3] as Sys_shipTemplate;
            PrintBaseData(dicPrintNoAndOrderList, report, txtPrinter, shipTemp);
            return true;
        }
        void PrintBaseData(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, GridppReport report, string txtPrinter, Sys_shipTemplate shipTemp)
        {
            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // Each chunk reuses the shared field. For example, 250 keys print after keys 100,
                // 200 and 250, and each print sees only the keys added since the last clear.
                _dicPrintNoAndOrderList.Clear();
                int printedCount = 0;
                Log.WriteLog("普通快递单开始打印，共" + dicPrintNoAndOrderList.Keys.Count + "页");
                foreach (var key in dicPrintNoAndOrderList.Keys)
                {
                    printedCount++;
                    _dicPrintNoAndOrderList.Add(key, dicPrintNoAndOrderList[key]);
                    if (printedCount % 100 == 0)
                    {
                        _printLogisticsBaseService.Print(Report, txtPrinter, shipTemp);
                        // Waits one second after each chunk, blocking the calling thread, before
                        // the dictionary is cleared for the next chunk.
                        Thread.Sleep(1000);
                        _dicPrintNoAndOrderList.Clear();
                        Log.WriteLog("已打印" + printedCount + "页");
                    }
                    else if (printedCount == dicPrintNoAndOrderList.Keys.Count)
                    {
                        _printLogisticsBaseService.Print(Report, txtPrinter, shipTemp);
                        Thread.Sleep(1000);
                        _dicPrintNoAndOrderList.Clear();
                        Log.WriteLog("已打印" + printedCount + "页");
                        Log.WriteLog("普通快递单打印结束，共" + printedCount + "页"); 
                    }
                }
            }
        }


        #endregion


    }
}
