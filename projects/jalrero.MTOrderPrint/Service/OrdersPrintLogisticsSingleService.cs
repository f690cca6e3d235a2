/*
 * Logistics waybills are printed or previewed, either through the CaiNiao print service or through
 * a GridppReport run by the shared print-logistics base service. LogisticsPrinted and
 * LogisticsPrintedView inspect only the first order of the first entry to classify the template,
 * store the order map and template in fields, then choose a path from that class and user config.
 * The report's FetchRecord handler reads those fields, so they must be set before Print or
 * PrintView runs the report. The remaining methods pass lookups and waybill-count bookkeeping to
 * the dao or ToolServer.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.SmsTmp;
using grproLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.MTOrderPrint.Service
{
    public class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Created once in the constructor and reused by every print; its data comes from the
        /// FetchRecord handler, not from arguments.
        /// </summary>
        protected GridppReport Report = null;

        /// <summary>
        /// The order map the report is filled from; set by the print entry points and, in
        /// PrintBaseData, replaced by one batch at a time.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        private Sys_shipTemplate _shipTemp;
        private IPrintLogisticsBaseService _printLogisticsBaseService;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        public OrdersPrintLogisticsSingleService(IOrdersPrintDao ordersPrintDao, IPrintLogisticsBaseService printLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printLogisticsBaseService = printLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            Report = new GridppReport();
            // Subscribing here ties each report fill to the fields below, which is why callers
            // store them before printing.
            Report.FetchRecord += Report_FetchRecord;
        }

        void Report_FetchRecord()
        {
            // Hands the report the current order map and template through the base service.
            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, _shipTemp);
        }

        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp,
                                     bool isCaiNiaoPrint,
                                    Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool isWyAccount = false;
            bool isJdLogistics = false;
            bool isTtLogistics = false;
            bool isYtoZtoLogistics = false;
            var shipTemplateName = string.Empty;

            // The loop body ends in break, so only the first key's first order decides the flags
            // and the printer name; an empty map leaves all flags false and the printer name
            // empty.
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                shipTemplateName = dicPrintNoAndOrderList[key][0].Logisticsprinter;

                // A template name containing 网点账号 marks a network-point account; otherwise a name
                // containing 中通 or 顺丰 sets isYtoZtoLogistics only when the user's
                // MTCaiNiaoPrintType setting is ByKdn (default ByShop).
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    isWyAccount = true;
                }
                else if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("中通") >= 0 ||
                         dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0
                        )
                {
                    var userModel = ToolServer.ConfigData.GetUserConfig("AppConfig", "MTCaiNiaoPrintType",
                                                           "MTCaiNiaoPrintTypeValue", "ByShop");
                    if (userModel == "ByKdn")
                        isYtoZtoLogistics = true;
                }
                // Checked apart from the chain above, so one template name can set both this flag
                // and one of the others.
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    isJdLogistics = true;
                }
                break;
            }

            // Stored before any printing so the FetchRecord handler sees this call's orders and
            // template.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;

            // Cloud CaiNiao printing is used when this user setting is the exact string true,
            // which is also its default when unset.
            var useCaiNiaoYun = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");

            // CaiNiao printing applies only when requested and the template is neither a
            // network-point account nor a ByKdn 中通/顺丰 template; then the setting above picks
            // CaiNiaoPrintNew, which takes message by ref, or the older CaiNiaoPrint.
            if (isCaiNiaoPrint && (!isWyAccount) && (!isYtoZtoLogistics) && (!isTtLogistics))
            {
                if (useCaiNiaoYun == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, shipTemplateName, 49,ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, true, shipTemplateName, 49);
                }
            }
            else
            {
                // Reached when CaiNiao was not requested or the template was excluded above. For
                // example, a 网点账号 template with CaiNiao requested and the cloud setting true still
                // goes to CaiNiaoPrintNew and returns; with the cloud setting off, or without a
                // CaiNiao request, it prints through the report.
                if (isWyAccount || isYtoZtoLogistics || isJdLogistics)
                {
                    if (useCaiNiaoYun == "true")
                    {
                        if (isCaiNiaoPrint)
                        {
                            _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, shipTemplateName, 49,
                                                         ref message);
                            return;
                        }
                    }
                    // Both branches print the same way through the report; only the
                    // CaiNiaoPrintNew shortcut above differs.
                    _printLogisticsBaseService.Print(Report, shipTemplateName,shipTemp);
                }
                else
                {
                    _printLogisticsBaseService.Print(Report, shipTemplateName, shipTemp);
                }
            }
        }


        /// <summary>
        /// Same classification and routing as LogisticsPrinted, but passes false instead of true to
        /// the CaiNiao calls and uses PrintView instead of Print on the report path.
        /// </summary>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp,
                                         bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool isWyAccount = false;
            bool isJdLogistics = false;
            bool isTtLogistics = false;
            bool isYtoZtoLogistics = false;
            var shipTemplateName = string.Empty;

            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                shipTemplateName = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    isWyAccount = true;
                }
                else if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("中通") >= 0 ||
                         dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0
                        )
                {
                    var userModel = ToolServer.ConfigData.GetUserConfig("AppConfig", "MTCaiNiaoPrintType",
                                                          "MTCaiNiaoPrintTypeValue", "ByShop");
                    if (userModel == "ByKdn")
                        isYtoZtoLogistics = true;
                }
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    isJdLogistics = true;
                }
                break;
            }

            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;

            var useCaiNiaoYun = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");

            if (isCaiNiaoPrint && (!isWyAccount) && (!isYtoZtoLogistics) && (!isTtLogistics))
            {
                if (useCaiNiaoYun == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, shipTemplateName, 49,ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, false, shipTemplateName, 49);
                }
            }
            else
            {
                if (isWyAccount || isYtoZtoLogistics || isJdLogistics)
                {
                    if (useCaiNiaoYun == "true")
                    {
                        if (isCaiNiaoPrint)
                        {
                            _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, shipTemplateName, 49,ref message);
                            return;
                        }
                    }
                    _printLogisticsBaseService.PrintView(Report, shipTemplateName,shipTemp);
                }
                else
                {
                    _printLogisticsBaseService.PrintView(Report, shipTemplateName,shipTemp);
                }
            }
        }

        /// <summary>
        /// Shop and system image lookups come from ToolServer, not from the dao.
        /// </summary>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _ordersPrintDao.GetDeliveryAddress(id);
        }

        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            _ordersPrintDao.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCount);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return _ordersPrintDao.GetLogisticsNoCount(orderCode);
        }



        #region 订单预览统计

        /// <summary>
        /// 保存订单预览信息
        /// </summary>
        /// <param name="waybillCount">预览信息</param>
        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            _ordersPrintDao.SaveWaybillCount(waybillCount);
        }

        /// <summary>
        /// 获取订单预览信息
        /// </summary>
        /// <param name="logisticsNo">物流单号</param>
        /// <param name="operationType">操作类型 1：预览或打印</param>
        /// <returns>预览信息列表</returns>
        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType);
        }

        /// <summary>
        /// 删除预览数据
        /// </summary>
        /// <param name="time">时间</param>
        public void DeleteCount(string time)
        {
            _ordersPrintDao.DeleteCount(time);
        }

        #endregion

        #region 统计发货成功之后单号号是否已经统计,如果统计，就不再记录
        /// <summary>
        /// 统计发货成功之后单号号是否已经统计,如果统计，就不再记录
        /// </summary>
        /// <param name="logisticsNo">物流单号</param>
        /// <param name="operationType">操作类型</param>
        /// <param name="str">天天物流查询过来的那个参数</param>
        /// <returns>true 单号统计 false 单号未统计</returns>
        public bool GetWaybillCount(string logisticsNo, int operationType,string str)
        {
            // Unlike the two-argument overload, which returns the stored record, this one answers
            // only whether the number is already counted.
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType,str);
        }
        #endregion

        #region 删除物流单号统计表信息

        /// <summary>
        ///  删除物流单号统计表信息
        /// </summary>
        public void Delete()
        {
            _ordersPrintDao.Delete();
        }

        #endregion

        #region 打印普通快递单
        /// <summary>
        /// Object-array adapter for the typed overload: expects the order map, report, printer text
        /// and ship template in that order, casts each with as so a wrong type becomes null, and
        /// returns true once the typed call completes.
        /// </summary>
        private object PrintBaseData(params object[] parms)
        {
            var dicPrintNoAndOrderList = parms[0] as Dictionary<string, IList<Bill_order>>;
            var report = parms[1] as GridppReport;
            var txtPrinter = Renrafen.CommonUtil.DataConvert.ToString(parms[2]);
            var shipTemp = parms[3] as Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate;
            PrintBaseData(dicPrintNoAndOrderList, report, txtPrinter, shipTemp);
            return true;

        }

        /// <summary>
        /// 打印普通快递单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">包含订单集合的物流单键值集合</param>
        /// <param name="report">打印插件</param>
        /// <param name="txtPrinter">打印机信息</param>
        private void PrintBaseData(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, GridppReport report, string txtPrinter,
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate shipTemp)
        {
            // A null or empty map prints nothing and leaves the field untouched.
            if (dicPrintNoAndOrderList == null || dicPrintNoAndOrderList.Count <= 0) return;

            // The field is used as the current batch and read by Report_FetchRecord, so it is
            // given a new dictionary first and cleared after each batch.
            _dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();

            int printCount = 0;

            Log.WriteLog("普通快递单开始打印，共" + dicPrintNoAndOrderList.Keys.Count + "页");

            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                printCount++;

                _dicPrintNoAndOrderList.Add(key, dicPrintNoAndOrderList[key]);

                // Orders are sent in batches of 100 keys: with 250 keys, Print runs at 100, 200
                // and 250, each time pausing one second and then clearing the batch.
                if (printCount % 100 == 0)
                {
                    // Prints through the Report field, whose FetchRecord handler reads the batch
                    // just collected in _dicPrintNoAndOrderList.
                    _printLogisticsBaseService.Print(Report, txtPrinter, shipTemp);

                    System.Threading.Thread.Sleep(1000);

                    _dicPrintNoAndOrderList.Clear();

                    Log.WriteLog("已打印" + printCount + "页");
                }
                else if (printCount == dicPrintNoAndOrderList.Keys.Count)
                {
                    _printLogisticsBaseService.Print(Report, txtPrinter, shipTemp);

                    System.Threading.Thread.Sleep(1000);

                    _dicPrintNoAndOrderList.Clear();

                    Log.WriteLog("已打印" + printCount + "页");

                    Log.WriteLog("普通快递单打印结束，共" + printCount + "页");
                }
            }

        }

        #endregion
    }
}
