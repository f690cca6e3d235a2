/*
 * Prints or previews courier labels for one set of print-number groups; the caller supplies both
 * the original orders and a Bill_orders copy for the CaiNiao service. LogisticsPrinted and
 * LogisticsPrintedView route the same way, based on the first order's template name and user
 * settings. They differ only in printing versus previewing and in the flag passed to the CaiNiao
 * calls. Both store the groups and template in fields that Report_FetchRecord passes to the
 * logistics base service. The remaining public methods forward to shop data, the tool server or
 * _ordersPrintDao, and PrintBaseData prints large groupings in batches of 100.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Newtonsoft.Json;
using Jalrero.OrderCommon.Common.Model.OrderOptimal;

namespace jalrero.PDDOrderPrint.Service
{
    public partial class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, IServiceBase
    {
        protected grproLib.GridppReport Report;
        /// <summary>
        /// Read by Report_FetchRecord; replaced on every print call and cleared batch by batch in
        /// PrintBaseData.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;

        private Sys_shipTemplate _shipTemp;
        private IPrintLogisticsBaseService _printLogisticsBaseService;

        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        /// <summary>
        /// Reads both fields when called, so it uses the groups and template stored by the most
        /// recent print call.
        /// </summary>
        private void Report_FetchRecord()
        {

            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, _shipTemp);
        }

        /// <summary>
        /// Only the first order of the first enumerated group is inspected, so each list needs at
        /// least one order. CaiNiao printing applies when isCaiNiaoPrint holds and neither the
        /// "网点账号" nor the ByKdn case applies. In the second branch, CaiNiaoPrintNew runs only when
        /// UseYunCaiNiao is exactly "true" and isCaiNiaoPrint holds; everything else prints the
        /// report. For example, take a "中通" template with CaiNiaoPrintTypeValue "ByKdn",
        /// isCaiNiaoPrint true and UseYunCaiNiao "false". It skips the first branch and prints the
        /// report with shipTemp instead of calling CaiNiaoPrint.
        /// </summary>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList
            , Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool flag = false;//是否是网点账号
            bool printDZMD = false;//是否打印菜鸟面单
            bool isCaiNiaoDzmdInfoPrint = false;//判断是否是ByKdn
            bool isMatched = false;//是否为电子面单模板
            string printName = string.Empty;
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                printName = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    flag = true;
                }
                else if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("中通") >= 0 || dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop") == "ByKdn")
                    {
                        isCaiNiaoDzmdInfoPrint = true;//统一改为新打印
                    }
                }
                // Tested independently of the checks above, so one name can set printDZMD together
                // with flag.
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    printDZMD = true;
                }
                break;
            }
            // Stored before printing so that Report_FetchRecord sees this call's groups and
            // template.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;

            string strIsUseCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");


            // The CaiNiao calls take dicCaiNiaoPrintOrderList, while the report paths read the
            // Bill_order groups stored above, so the caller must pass both.
            if (isCaiNiaoPrint && !flag && !isCaiNiaoDzmdInfoPrint && !isMatched)
            {
                if (strIsUseCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printName, 26, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, true, printName, 26);
                }
            }

            else if (flag | isCaiNiaoDzmdInfoPrint | printDZMD)//加上循环判断是为了解析菜鸟电子面单，判断打印机名称
            {
                if (strIsUseCaiNiao == "true" && isCaiNiaoPrint)
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printName, 26, ref message);
                }
                else
                {
                    _printLogisticsBaseService.Print(Report, printName, shipTemp);
                }
            }
            else
            {//普通打印
                _printLogisticsBaseService.Print(Report, printName, shipTemp);
            }
        }

        /// <summary>
        /// Routes the same way as LogisticsPrinted, but passes false to the CaiNiao calls and uses
        /// PrintView in place of Print; an empty dictionary skips the loop and previews with an
        /// empty printer name.
        /// </summary>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp,
            bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool flag = false;//是否是网点账号
            bool printDZMD = false;//是否打印菜鸟面单
            bool isCaiNiaoDzmdInfoPrint = false;//判断是否是ByKdn
            bool isMatched = false;//是否为电子面单模板
            string printName = string.Empty;
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                printName = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    flag = true;
                }
                else if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("中通") >= 0 || dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop") == "ByKdn")
                    {
                        isCaiNiaoDzmdInfoPrint = true;//统一改为新打印
                    }
                }
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    printDZMD = true;
                }
                break;
            }
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;

            string strIsUseCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");

            if (isCaiNiaoPrint && !flag && !isCaiNiaoDzmdInfoPrint && !isMatched)
            {
                if (strIsUseCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printName, 26, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, false, printName, 26);
                }
            }
            else if (flag | isCaiNiaoDzmdInfoPrint | printDZMD)//菜鸟电子面单，判断打印机名称
            {
                if (strIsUseCaiNiao == "true" && isCaiNiaoPrint)
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printName, 26, ref message);
                }
                else
                {
                    _printLogisticsBaseService.PrintView(Report, printName, shipTemp);
                }
            }
            else
            {//普通打印
                _printLogisticsBaseService.PrintView(Report, printName, shipTemp);
            }
        }


        /// <summary>
        /// 获取店铺详细信息
        /// </summary>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取签名图片
        /// </summary>
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 根据地址ID得到发货人信息
        /// </summary>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _ordersPrintDao.GetDeliveryAddress(id);
        }

        //修改打印次数
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            _ordersPrintDao.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCount);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return _ordersPrintDao.GetLogisticsNoCount(orderCode);
        }

        //修改面单号使用次数
        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            _ordersPrintDao.SaveWaybillCount(waybillCount);
        }

        //获取单号使用次数
        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType);
        }


        /// <summary>
        /// Passes the time string through unchanged; its format is whatever _ordersPrintDao
        /// expects.
        /// </summary>
        public void DeleteCount(string time)
        {
            _ordersPrintDao.DeleteCount(time);
        }

        /// <summary>
        /// Overload with an extra string and a bool result; how that string is used is decided by
        /// _ordersPrintDao.
        /// </summary>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType, str);
        }

        /// <summary>
        /// Forwards with no arguments; what it removes is decided by _ordersPrintDao.
        /// </summary>
        public void Delete()
        {
            _ordersPrintDao.Delete();
        }



        #region 普通打印

        /// <summary>
        /// Unpacks groups, report, printer name and template from four positional arguments and
        /// always returns true; a wrongly typed argument becomes null through the as casts.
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
            // be non-null before it is cleared.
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
                // Prints each full batch of 100 groups, plus the remainder at the last key: 130
                // groups print at counts 100 and 130, the second batch holding 30.
                if (count % 100 == 0)
                {
                    _printLogisticsBaseService.Print(Report, txtPrinter, shipTemp);
                    // Pauses one second after each batch before clearing the field for the next.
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
