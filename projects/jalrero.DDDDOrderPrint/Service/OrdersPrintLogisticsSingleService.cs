/*
 * Prints or previews logistics slips for a set of orders, choosing between the CaiNiao print
 * service and report-based printing through IPrintLogisticsBaseService. One GridppReport is
 * created in the constructor, and its FetchRecord handler hands the report the order groups and
 * template held in _dicPrintNoAndOrderList and _shipTemp. Both print methods therefore store those
 * fields before any report print call. The route depends on the first order's template name, the
 * isCaiNiaoPrint argument and two user config values. The remaining public methods pass straight
 * through to IOrdersPrintDao or ToolServer, and PrintBaseData prints large sets in batches of 100
 * groups.
 */
using System;
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.IService;
using Jalrero.OrderCommon.Common;
using System.Threading;
using System.Drawing;
using Jalrero.OrderCommon.DzmdInfo.IService;
using System.Windows.Forms;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using grproLib;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDDDOrderPrint.Service
{
    public class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, IServiceBase
    {
        #region variables

        /// <summary>
        /// Read by the report callback at print time. LogisticsPrinted and LogisticsPrintedView
        /// store the caller's dictionary here, and PrintBaseData clears and refills it per batch.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList; //待打印订单列表
        private IOrdersPrintDao _ordersPrintDao;
        private Sys_shipTemplate _shipTemp;

        private IPrintLogisticsBaseService _printLogisticsBaseService;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        /// <summary>
        /// Shared by every print call on this instance; FetchRecord is wired once in the
        /// constructor.
        /// </summary>
        protected GridppReport Report;

        #endregion variables

        public OrdersPrintLogisticsSingleService(IOrdersPrintDao ordersPrintDao, IPrintLogisticsBaseService printLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printLogisticsBaseService = printLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }

        /// <summary>
        /// Raised by the report when it asks for records; it uses whatever groups and template the
        /// fields hold at that moment.
        /// </summary>
        void Report_FetchRecord()
        {
            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, _shipTemp);
        }

        #region public method

        /// <summary>
        /// 快递单已打印
        /// </summary>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList,
            Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            // Flags set from the first order group below and used to pick the print route.
            bool isOtherTmp = false, isNeedCaiNiaoTmp = false, isNeedRED = false, isNeedByKdn = false;
            string printer = string.Empty;
            // The loop breaks after one key, so only the first order of the first group decides
            // the printer and the flags. An empty dictionary leaves the printer empty and all
            // flags false; an empty first group throws on [0].
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                printer = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                // A template name containing "网点账号" sets isOtherTmp. Failing that, a name
                // containing "中通" or "顺丰" reads the CaiNiaoPrintType setting, and only "ByKdn"
                // sets isNeedByKdn.
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    isOtherTmp = true;
                }
                else if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("中通") >= 0 ||
                    dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    string caiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                    if (caiNiaoPrintType == "ByKdn")
                    {
                        isNeedByKdn = true;
                    }
                }

                // Tested apart from the chain above, so it can be set together with either of
                // those flags.
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    isNeedRED = true;
                }
                break;
            }
            // Stored before printing because Report_FetchRecord reads these fields during the
            // Print call.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;

            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // With isCaiNiaoPrint and neither isOtherTmp nor isNeedByKdn, CaiNiao printing is
            // used, taking the cloud method when UseYunCaiNiao is exactly "true". Otherwise, if
            // any template flag is set, cloud CaiNiao is used only when that setting and
            // isCaiNiaoPrint both hold, and the report is used if not. Anything left goes to the
            // report. A 京东快递 template with isCaiNiaoPrint true still takes the first branch, since
            // isNeedRED is not part of its test.
            if (isCaiNiaoPrint && !isOtherTmp && !isNeedByKdn && !isNeedCaiNiaoTmp)
            {
                if (useYunCaiNiao == "true")
                {
                    // Passes true here where LogisticsPrintedView passes false, and forwards
                    // message by ref so the CaiNiao service can set it.
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printer, 57, ref message);
                }
                else
                {
                    // The non-cloud call takes no message, so message stays as the caller passed
                    // it.
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, true, printer, 57);
                }
            }
            else if(isOtherTmp || isNeedByKdn || isNeedRED)
            {
                if (useYunCaiNiao == "true" && isCaiNiaoPrint)
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printer, 57, ref message);
                }
                else
                {
                    _printLogisticsBaseService.Print(Report, printer, shipTemp);
                }
            }
            else
            {
                _printLogisticsBaseService.Print(Report, printer, shipTemp);
            }
        }

        /// <summary>
        /// Same routing as LogisticsPrinted, but passes false to the CaiNiao calls and uses
        /// PrintView instead of Print for the report routes.
        /// </summary>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList,
            Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool isOtherTmp = false, isNeedCaiNiaoTmp = false, isNeedRED = false, isNeedByKdn = false;

            string printer = string.Empty;
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                printer = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    isOtherTmp = true;
                }
                else if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("中通") >= 0 ||
                    dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    string caiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                    if (caiNiaoPrintType == "ByKdn")
                    {
                        isNeedByKdn = true;
                    }
                }

                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    isNeedRED = true;
                }
                break;
            }
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;

            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            if (isCaiNiaoPrint && !isOtherTmp && !isNeedByKdn && !isNeedCaiNiaoTmp)
            {
                if (useYunCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printer, 57, ref message);  //云打印时需要使用此方法
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, false, printer, 57);
                }
            }
            else if (isNeedRED || isOtherTmp || isNeedByKdn)
            {
                if (useYunCaiNiao == "true" && isCaiNiaoPrint)
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printer, 57, ref message);
                }
                else
                {
                    _printLogisticsBaseService.PrintView(Report, printer, shipTemp);
                }
            }
            else
            {
                _printLogisticsBaseService.PrintView(Report, printer, shipTemp);
            }
        }
        /// <summary>
        /// 得到店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            // This and GetSysImg read from ToolServer; the methods below forward unchanged to
            // IOrdersPrintDao.
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 得到图标
        /// </summary>
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 根据发货地址Id查询发货地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _ordersPrintDao.GetDeliveryAddress(id);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="bill_LogisticsNoCount"></param>
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            _ordersPrintDao.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCount);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return _ordersPrintDao.GetLogisticsNoCount(orderCode);
        }

        /// <summary>
        /// 保存打印记录或者，发货记录
        /// </summary>
        /// <param name="waybillCount"></param>
        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            _ordersPrintDao.SaveWaybillCount(waybillCount);
        }

        /// <summary>
        /// 获取打印记录或者发货记录
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType);
        }

        /// <summary>
        /// 删除一个月前的
        /// </summary>
        /// <param name="time"></param>
        public void DeleteCount(string time)
        {
            _ordersPrintDao.DeleteCount(time);
        }
        /// <summary>
        /// 根据运单号和时间，判断是否已经插入过
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <param name="operationType"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            // Overload that returns a bool from the DAO instead of the record itself.
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType, str);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            _ordersPrintDao.Delete();
        }

        #endregion public method

        /// <summary>
        /// Unpacks positional arguments: [0] order groups, [1] report, [2] printer via
        /// DataConvert.ToString, [3] template. The casts use as, so a wrong type becomes null, and
        /// a null group dictionary makes the typed overload return at once. Always returns true.
        /// </summary>
        private object PrintBaseData(params object[] parms)
        {
            var dicPrintNoAndOrderList =
                parms[0] as Dictionary<string, IList<Bill_order>>;
            GridppReport report = parms[1] as GridppReport;
            string txtPrinter = DataConvert.ToString(parms[2]);
            Sys_shipTemplate shipTemp = parms[3] as Sys_shipTemplate;
            PrintBaseData(dicPrintNoAndOrderList, report, txtPrinter, shipTemp);
            return true;
        }

        /// <summary>
        /// 打印（首件）
        /// </summary>
        private void PrintBaseData(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, GridppReport report, string txtPrinter, Sys_shipTemplate shipTemp)
        {
            // Null or empty input returns before the shared field is touched.
            if (dicPrintNoAndOrderList == null ||
           dicPrintNoAndOrderList.Count <=
           0)
                return;

            // Refills the shared field one batch at a time, because Report_FetchRecord prints
            // whatever it holds. Each batch is printed with the Report field and the given printer
            // and template.
            _dicPrintNoAndOrderList.Clear();
            int index = 0;
            Log.WriteLog("普通快递单开始打印，共" + dicPrintNoAndOrderList.Keys.Count + "页");
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                index++;
                _dicPrintNoAndOrderList.Add(key, dicPrintNoAndOrderList[key]);
                // A batch prints at every 100th key and at the last key, so 250 keys print as 100,
                // 100 and 50. With exactly 200 keys, key 200 takes this branch, so the closing log
                // line below is not written.
                if (index % 100 == 0)
                {
                    _printLogisticsBaseService.Print(Report, txtPrinter, shipTemp); //打印

                    // Waits one second after each print before the batch is cleared.
                    Thread.Sleep(1000);
                    _dicPrintNoAndOrderList.Clear();
                    Log.WriteLog("已打印" + index + "页");
                }
                else if (index == dicPrintNoAndOrderList.Keys.Count)
                {
                    _printLogisticsBaseService.Print(Report, txtPrinter, shipTemp); //打印

                    Thread.Sleep(1000);
                    _dicPrintNoAndOrderList.Clear();
                    Log.WriteLog("已打印" + index + "页");

                    Log.WriteLog("普通快递单打印结束，共" + index + "页");
                }
            }
        }
    }
}
