/*
 * Prints or previews courier labels for orders grouped by print number, either through the CaiNiao
 * print service or as a report with a shipping template. LogisticsPrintedView checks the first
 * order of the first group to choose a route. It converts every order with ConvertToCommonOrder
 * for the CaiNiao calls and keeps the grouping and template in fields. Report_FetchRecord passes
 * those fields to the logistics base service, so they must be assigned before Report prints.
 * PrintBaseData splits a large grouping into batches of 100 that pass through the same field one
 * after another.
 */
using System;
using System.Collections.Generic;
using jalrero.PDDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.Common.Model.OrderOptimal;
using Newtonsoft.Json;

namespace jalrero.PDDOrderPrint.Service
{
    public partial class OrdersPrintLogisticsPluralityService : IOrdersPrintLogisticsPluralityService, IServiceBase
    {
        private IPrintLogisticsBaseService _printLogisticsBaseService;
        private grproLib.GridppReport Report;
        /// <summary>
        /// Groups currently handed to the report; PrintBaseData refills it batch by batch, so it is
        /// replaced or cleared between prints.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        /// <summary>
        /// Keyed by printer name, each value being a print-number grouping; LogisticsPrinted stores
        /// it here before printing each printer's groups.
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> _dicPrinterNameAndSinglePrint;
        /// <summary>
        /// Set just before each report preview so that Report_FetchRecord receives the template
        /// that preview used.
        /// </summary>
        private Sys_shipTemplate _shipTemp;



        private IOrdersPrintDao _ordersPrintDao;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        /// <summary>
        /// Calls Printed once per printer name, in the dictionary's key order, passing the same
        /// message reference to every call.
        /// </summary>
        public void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message)
        {
            this._dicPrinterNameAndSinglePrint = dicPrinterNameAndSinglePrint;
            foreach (string key in dicPrinterNameAndSinglePrint.Keys)
            {
                Printed(key, ref message);
            }
        }

        /// <summary>
        /// Builds a Bill_orders copy of a Bill_order, because the CaiNiao service calls take
        /// Bill_orders; only the properties assigned here carry over, and every other property of
        /// the new object keeps its default.
        /// </summary>
        public Bill_orders ConvertToCommonOrder(Bill_order bill_order)
        {
            Bill_orders bill_orders = new Bill_orders();
            bill_orders.Receiverdistrictid = bill_order.Receiverdistrictid;
            bill_orders.Deliveryaddressid = bill_order.Deliveryaddressid;
            bill_orders.Receiverdistrict = bill_order.Receiverdistrict;
            bill_orders.Receivermobile = bill_order.Receivermobile;
            bill_orders.Receiverphone = bill_order.Receiverphone;
            bill_orders.Logisticscompanyid = bill_order.Logisticscompanyid;
            bill_orders.Logisticsno = bill_order.Logisticsno;
            bill_orders.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            bill_orders.Receivername = bill_order.Receivername;
            bill_orders.JoinProvince = bill_order.JoinProvince;
            bill_orders.JoinCity = bill_order.JoinCity;
            bill_orders.JoinArea = bill_order.JoinArea;
            bill_orders.JoinDetailAddress = bill_order.JoinDetailAddress;
            bill_orders.CN_ShopID = bill_order.CN_ShopID;
            bill_orders.PrintedShopId = bill_order.PrintedShopId;
            bill_orders.CN_IsFenxiao = bill_order.CN_IsFenxiao;
            bill_orders.CN_IsJoin = bill_order.CN_IsJoin;
            bill_orders.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            bill_orders.PrintConfig = bill_order.PrintConfig;
            bill_orders.ShortAddress = bill_order.ShortAddress;

            bill_orders.PackageCenterName = bill_order.PackageCenterName;
            bill_orders.PackageCenterCode = bill_order.PackageCenterCode;
            bill_orders.ShippingBranchName = bill_order.ShippingBranchName;
            bill_orders.ShippingBranchCode = bill_order.ShippingBranchCode;
            bill_orders.Id = bill_order.Id;


            bill_orders.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            bill_orders.TemplateUrl = bill_order.TemplateUrl;
            bill_orders.IsvUrl = bill_order.IsvUrl;
            bill_orders.RouteCode = bill_order.RouteCode;

            bill_orders.Buyernick = bill_order.Buyernick;
            bill_orders.Buyermessage = bill_order.Buyermessage;
            bill_orders.Orderremark = bill_order.Orderremark;
            bill_orders.KcSaleCheckInCode = bill_order.KcSaleCheckInCode;
            bill_orders.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            bill_orders.Tradetime = bill_order.Tradetime;
            bill_orders.Shopid = bill_order.Shopid;
            bill_orders.Ordercode = bill_order.Ordercode;
            bill_orders.Buyernick = bill_order.Buyernick;
            bill_orders.EncryptedData = bill_order.EncryptedData;
            bill_orders.Signature = bill_order.Signature;
            bill_orders.Ver = bill_order.Ver;
            bill_orders.PddReceiverDistrict = bill_order.PddReceiverDistrict;
            bill_orders.PddReceiverStreetAddress = bill_order.PddReceiverStreetAddress;
            bill_orders.CodingMapping = bill_order.CodingMapping;
            bill_orders.CodingMappingOut = bill_order.CodingMappingOut;
            bill_orders.LimitTypeCode = bill_order.LimitTypeCode;
            bill_orders.PayType = bill_order.PayType;
            bill_orders.PrintIcon = bill_order.PrintIcon;
            bill_orders.ProCode = bill_order.ProCode;
            bill_orders.ProCodeUrl = bill_order.ProCodeUrl;
            bill_orders.SourceTransferCode = bill_order.SourceTransferCode;
            bill_orders.TwoDimensionCode = bill_order.TwoDimensionCode;
            bill_orders.Weight = bill_order.Weight;
            return bill_orders;
        }

        /// <summary>
        /// Hands Report, the current groups and the current template to the logistics base service;
        /// it reads the fields when called, so it sees whatever the last print call stored.
        /// </summary>
        private void Report_FetchRecord()
        {

            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, _shipTemp);
        }

        /// <summary>
        /// Only the first order of the first enumerated group decides the route, so each list must
        /// hold at least one order or the [0] index throws. For example, take a template name with
        /// "电子面单" and "网点账号", an order with IsCaiNiaoPrint false and no pddTool setting. It ends
        /// with isCaiNiaoPrint and flag both true, and with UseYunCaiNiao at its default "true" it
        /// goes to CaiNiaoPrintNew with true as second argument. An empty dictionary skips the loop
        /// and previews the report with an empty printer name.
        /// </summary>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, ref string message)
        {
            bool flag = false;
            string printName = string.Empty;
            bool isCaiNiaoPrint = false;


            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                printName = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                string strLogisticTmpName = dicPrintNoAndOrderList[key][0].Logisticsprinttmpname;
                // A template name without "电子面单" stops here with both values false, which leads to
                // the plain report preview at the end.
                if (!strLogisticTmpName.Contains("电子面单"))
                {
                    isCaiNiaoPrint = false;
                    break;
                }

                isCaiNiaoPrint = dicPrintNoAndOrderList[key][0].IsCaiNiaoPrint;
                if (!isCaiNiaoPrint)
                {
                    // The pddTool setting matters only when the order itself is not marked for
                    // CaiNiao printing: empty, "pddtool" or "sszgtool" turn CaiNiao printing on,
                    // and any other value leaves it off.
                    string strtmptype = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
                    if (string.IsNullOrEmpty(strtmptype) || strtmptype == "pddtool" || strtmptype == "sszgtool")
                    {//如果没有设置默认的，那么此处赋值具体的，以便于后续送货单的打印
                        isCaiNiaoPrint = true;
                    }
                }
                // Checked only after the name has passed the "电子面单" test; when set, it takes
                // precedence over the plain CaiNiao branch below.
                if (strLogisticTmpName.Contains("网点账号") || (strLogisticTmpName.Contains("供应链")))
                {
                    flag = true;
                }
                // Exits after the first group, so later groups never affect the choice of route.
                break;
            }
            // Stored before the branches below, since GetShipTemp takes this field and
            // Report_FetchRecord reads it.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;

            // Same keys and grouping, but with each order converted to Bill_orders for the CaiNiao
            // calls; no duplicate key can occur because the keys come from an existing dictionary.
            Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrders =
                new Dictionary<string, IList<Bill_orders>>();
            foreach (string strPrintNo in dicPrintNoAndOrderList.Keys)
            {
                IList<Bill_orders> listOrders = new List<Bill_orders>();
                foreach (Bill_order bill_order in dicPrintNoAndOrderList[strPrintNo])
                {
                    Bill_orders bill_orders = ConvertToCommonOrder(bill_order);
                    listOrders.Add(bill_orders);
                }
                dicPrintNoAndOrders.Add(strPrintNo, listOrders);
            }

            // Compared exactly with "true", so a value such as "True" selects the older
            // CaiNiaoPrint or the report path.
            string strIsUseCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            if (isCaiNiaoPrint && !flag)
            {
                if (strIsUseCaiNiao == "true")
                {
                    // The fixed 26 is passed unchanged; false here differs from the true passed in
                    // the branch below.
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicPrintNoAndOrders, false, printName, 26, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicPrintNoAndOrders, false, printName, 26);
                }
            }

            else if (flag)
            {
                if (strIsUseCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicPrintNoAndOrders, true, printName, 26, ref message);
                }
                else
                {
                    // Also kept in _shipTemp so that Report_FetchRecord receives the template this
                    // preview uses.
                    Sys_shipTemplate shipTemp = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
                    _shipTemp = shipTemp;
                    _printLogisticsBaseService.PrintView(Report, printName, shipTemp);
                }
            }

            else
            {//普通打印
                Sys_shipTemplate shipTemp = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
                _shipTemp = shipTemp;
                _printLogisticsBaseService.PrintView(Report, printName, shipTemp);
            }
        }

        #region 普通打印

        /// <summary>
        /// Unpacks four positional arguments (groups, report, printer name, template) and always
        /// returns true; an argument of the wrong type becomes null through the as casts.
        /// </summary>
        private object PrintBaseData(params object[] parms)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = parms[0] as Dictionary<string, IList<Bill_order>>;
            grproLib.GridppReport report = parms[1] as grproLib.GridppReport;
            string txtPrinter = DataConvert.ToString(parms[2]);
            Sys_shipTemplate shipTemp = parms[3] as Sys_shipTemplate;
            PrintBaseData(dicPrintNoAndOrderList, report, txtPrinter, shipTemp);

            return true;
        }

        private void PrintBaseData(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, grproLib.GridppReport report, string txtPrinter, Sys_shipTemplate shipTemp)
        {
            // Null or empty input prints nothing; otherwise _dicPrintNoAndOrderList must already
            // be non-null, since it is cleared next.
            if (dicPrintNoAndOrderList == null || dicPrintNoAndOrderList.Count <= 0)
            {
                return;
            }
            _dicPrintNoAndOrderList.Clear();
            int count = 0;
            Log.WriteLog("普通快递单开始打印，共" + dicPrintNoAndOrderList.Keys.Count + "页");
            foreach (var key in dicPrintNoAndOrderList.Keys)
            {
                count++;
                _dicPrintNoAndOrderList.Add(key, dicPrintNoAndOrderList[key]);
                // Prints each full batch of 100 groups, plus the remainder at the last key. With
                // 250 groups, prints happen at counts 100, 200 and 250, the last holding 50
                // groups. With exactly 200 groups, count 200 takes this branch, so no empty batch
                // follows.
                if (count % 100 == 0)
                {
                    _printLogisticsBaseService.Print(Report, txtPrinter, shipTemp);
                    // Waits one second after each batch before the field is cleared for the next
                    // one.
                    System.Threading.Thread.Sleep(1000);
                    _dicPrintNoAndOrderList.Clear();
                    Log.WriteLog("已打印" + count + "页");
                }
                else if (count == dicPrintNoAndOrderList.Keys.Count)
                {
                    _printLogisticsBaseService.Print(Report, txtPrinter, shipTemp);
                    System.Threading.Thread.Sleep(1000);
                    _dicPrintNoAndOrderList.Clear();
                    Log.WriteLog("已打印" + count + "页");
                    Log.WriteLog("普通快递单打印结束，共" + count + "页");
                }
            }
        }
        #endregion
    }
}
