/*
 * Prints or previews a single batch of logistics labels, choosing between a CaiNiao print service
 * call and a report printed through the shared base service. LogisticsPrinted and
 * LogisticsPrintedView run the same decision. They inspect the first order of the first batch
 * entry and read two user config switches. They then either hand the CaiNiao order map to the
 * CaiNiao service, or store the orders and template in fields and call Print or PrintView. The
 * report's FetchRecord handler, wired in the constructor, reads those fields, so they must be set
 * before printing starts. The remaining methods pass lookups and counter saves straight to the DAO
 * or ToolServer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using grproLib;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using ICaiNiaoPrintSetService = Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Service
{
    public class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, IServiceBase
    {
        /// <summary>
        /// Created once per service instance and reused by every print and preview call.
        /// </summary>
        protected GridppReport Report = null;
        /// <summary>
        /// 打印单前ID->订单列表
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList;
        /// <summary>
        /// 单据dao
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// 物流模板
        /// </summary>
        private Sys_shipTemplate _shipTemp;
        /// <summary>
        /// 物流公用方法
        /// </summary>
        private IPrintLogisticsBaseService _printLogisticsBaseService;

        public OrdersPrintLogisticsSingleService(IOrdersPrintDao ordersPrintDao, IPrintLogisticsBaseService printLogisticsBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printLogisticsBaseService = printLogisticsBaseService;
            Report = new GridppReport();
            // Subscribed once here. The handler reads dicPrintNoAndOrderList and _shipTemp, so the
            // service holds per-call state in fields between setting them and the report fetching
            // records.
            Report.FetchRecord += Report_FetchRecord;
        }

        /// <summary>
        /// 菜鸟打印
        /// </summary>
        ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        /// <summary>
        /// 数据打印
        /// </summary>
        private void Report_FetchRecord()
        {
            // Passes the batch and template last stored by LogisticsPrinted or
            // LogisticsPrintedView; before either runs, both are null.
            _printLogisticsBaseService.ReportFetchRecord(Report, dicPrintNoAndOrderList, _shipTemp);
        }

        /// <summary>
        /// 物流打印（单张）
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <returns></returns>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint ,Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList,ref string message)
        {

            // Mode flags stay false until the first batch entry's template name sets them. With an
            // empty dictionary they all stay false and fPrinter stays empty.
            var IsJdDelivery = false;
            var IsNewJdDelivery = false;
            var isDzmd = false;
            var isCaiNiaoPrintByKdn = false;
            //判断是否是点众面单 （多个订单的打印机是一样的）添加：判断是网点账号还是模板
            var fPrinter = string.Empty;
            // Only one pass runs because both exits of the body break. The first key's first order
            // alone therefore decides the printer and the mode, which relies on every order in the
            // batch sharing them. That first list must hold at least one order, or the index
            // throws.
            foreach (var key in dicPrintNoAndOrderList.Keys)
            {
                // fPrinter is set before the mode checks and is used by every print path below,
                // CaiNiao or report.
                fPrinter = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                // The network-account marker in the template name selects the isDzmd mode and
                // skips the config lookup below.
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号"))//如果是网点账号群打 则点众
                {
                    isDzmd = true;
                }
                else
                {
                    // For the two carrier markers, the user config decides. Only the exact value
                    // "ByKdn" sets isCaiNiaoPrintByKdn, and an unset setting defaults to "ByShop".
                    if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("中通") >= 0 || dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                    {
                        var cainiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                        if (cainiaoPrintType == "ByKdn")
                        {
                            isCaiNiaoPrintByKdn = true;
                        }
                    }
                    
                }
                 // Checked regardless of the branch above, so isDzmd and IsJdDelivery can both be
                 // true. The longer marker contains the shorter one, so IsNewJdDelivery is only
                 // ever set together with IsJdDelivery.
                 if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("京东快递"))
                    {
                        IsJdDelivery = true;

                        if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("新京东快递"))
                        {
                            IsNewJdDelivery = true;
                        }
                        break;

                    }
                break;
            }

            // Stored before any printing call so the FetchRecord handler sees this batch and
            // template.
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            // Compared with == below, so only the exact lowercase string "true" counts; a missing
            // setting defaults to it.
            var isHasYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // This is the plain CaiNiao case: printing was requested and no special mode applies,
            // including either JD mode. Example: with isCaiNiaoPrint true, a template name
            // containing none of the markers and the setting "true", the call goes to
            // CaiNiaoPrintNew. Any other setting goes to the older CaiNiaoPrint, which takes no
            // message.
            if (isCaiNiaoPrint && !isDzmd && !isCaiNiaoPrintByKdn && !IsJdDelivery)
            {
                if (isHasYunCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, fPrinter, 5, ref message);
                    return;
                }
                _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, true, fPrinter, 5);
                return;
            }

            // Special modes reach CaiNiaoPrintNew only when the cloud setting is "true" and
            // printing was requested; otherwise they fall through to the report. A JD template
            // without the newer marker skips both CaiNiao branches and goes to the else.
            if (isDzmd || isCaiNiaoPrintByKdn || IsNewJdDelivery)
            {
                if (isHasYunCaiNiao == "true")
                {
                    if (isCaiNiaoPrint)
                    {
                        _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, fPrinter, 5, ref message);
                        return;
                    }

                }
                _printLogisticsBaseService.Print(Report, fPrinter, shipTemp);

            }
            else
            {
                _printLogisticsBaseService.Print(Report, fPrinter, shipTemp);
            }
        }

        /// <summary>
        /// 物流打印预览（单张）
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <returns></returns>

        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint,Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList,ref string message)
        {
            // Same decision as LogisticsPrinted, except that false is passed to the CaiNiao calls
            // where printing passes true, and the report path ends in PrintView.
            var IsJdDelivery = false;
            var IsNewJdDelivery = false;
            var isDzmd = false;
            var isCaiNiaoPrintByKdn = false;
            //判断是否是点众面单 （多个订单的打印机是一样的）
            var fPrinter = string.Empty;
            foreach (var key in dicPrintNoAndOrderList.Keys)
            {
                fPrinter = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号"))//如果是网点账号群打 则点众
                {
                    isDzmd = true;
                }
                else
                {
                    if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("中通") >= 0 || dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                    {
                        var cainiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                        if (cainiaoPrintType == "ByKdn")
                        {
                            isCaiNiaoPrintByKdn = true;
                        }
                    }
                    
                }
                if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    IsJdDelivery = true;

                    if (dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("新京东快递"))
                    {
                        IsNewJdDelivery = true;
                    }

                    break;

                }
                break;
            }

            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            var isHasYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            if (isCaiNiaoPrint && !isDzmd && !isCaiNiaoPrintByKdn && !IsJdDelivery)
            {
                if (isHasYunCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, fPrinter, 5, ref message);
                    return;
                }
                _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, false, fPrinter, 5);
                return;
            }

            if (isDzmd || isCaiNiaoPrintByKdn || IsNewJdDelivery)
            {
                if (isHasYunCaiNiao == "true")
                {
                    if (isCaiNiaoPrint)
                    {
                        _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, fPrinter, 5, ref message);
                        return;
                    }

                }
                // Preview falls back to the report in the same cases where printing would call
                // Print.
                _printLogisticsBaseService.PrintView(Report, fPrinter, shipTemp);

            }
            else
            {
                _printLogisticsBaseService.PrintView(Report, fPrinter, shipTemp);
            }
        }

        /// <summary>
        /// 通过店铺ID获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 通过sysId获取sys图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }
        /// <summary>
        /// det收件地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _ordersPrintDao.GetDeliveryAddress(id);
        }
        /// <summary>
        /// 查询单号计数器记录
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return _ordersPrintDao.GetLogisticsNoCount(orderCode);
        }
        /// <summary>
        /// 保存单号计数记录
        /// </summary>
        /// <param name="bill_LogisticsNoCount"></param>
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            _ordersPrintDao.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCount);
        }

        /// <summary>
        /// 保存打印次数
        /// </summary>
        /// <param name="waybillCount"></param>
        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            _ordersPrintDao.SaveWaybillCount(waybillCount);
        }
        /// <summary>
        ///取得计次
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType);
        }
        /// <summary>
        /// 只保留1000条
        /// </summary>
        /// <param name="time"></param>
        public void DeleteCount(string time)
        {
            _ordersPrintDao.DeleteCount(time);
        }
        /// <summary>
        /// 查询是否重复打印
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <param name="operationType"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType, str);
        }
    }
}
