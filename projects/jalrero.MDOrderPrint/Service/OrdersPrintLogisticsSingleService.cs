/*
 * Chooses how to print or preview logistics labels for a batch of orders, then hands off either to
 * a CaiNiao print service or to a GridppReport printed through a base print service.
 * LogisticsPrinted and LogisticsPrintedView share the same selection. They read only the first
 * order of the first dictionary entry to learn the printer and template type, store the dictionary
 * and ship template on the instance for Report_FetchRecord, and branch on user config values. The
 * remaining members pass straight through to the DAO or ToolServer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using grproLib;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.Common;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;

namespace jalrero.MDOrderPrint.Service
{
    /// <summary>
    /// 物流打印：单个订单打印
    /// </summary>
    public partial class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, IServiceBase
    {
        protected GridppReport Report;

        /// <summary>
        /// 物流公司名称+物流公司字典信息：物流公司名称对应的订单信息
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList;

        private IOrdersPrintDao _ordersPrintDao;

        /// <summary>
        /// Template from the last print or preview call, read by Report_FetchRecord.
        /// </summary>
        private Sys_shipTemplate _shipTemp;

        private IPrintLogisticsBaseService _printLogisticsBaseService;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        /// <summary>
        /// 报表打印
        /// </summary>
        private void Report_FetchRecord()
        {
            // Uses whatever dictionary and template the last LogisticsPrinted or
            // LogisticsPrintedView call stored.
            _printLogisticsBaseService.ReportFetchRecord(Report, dicPrintNoAndOrderList, _shipTemp);
        }

        /// <summary>
        /// 物流打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool isJDPrint = false;//是否是京东打印类型订单
            bool isNewJD = false;//京东快递新模版
            bool isCaiNiaoPrintByShop = false;//按网点打印
            bool isByKdnPrint = false;//中通顺丰按快递单打印

            string printer_name = string.Empty;

            // Only the first key is examined because the loop ends with break. That entry's list
            // must hold at least one order, since [0] throws on an empty list. An empty dictionary
            // leaves printer_name empty and all flags false.
            foreach (var printLogisticsName in dicPrintNoAndOrderList.Keys)
            {
                printer_name = dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinter;

                // A template name containing "网点账号" sets by-shop printing and skips the 中通/顺丰
                // check; the 京东快递 check below runs in either case.
                if (dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    //按网点账号打印
                    isCaiNiaoPrintByShop = true;
                }
                else if (dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinttmpname.IndexOf("中通") >= 0 ||
                         dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    // 中通 and 顺丰 templates switch to by-waybill printing only when this config
                    // value equals "ByKdn" exactly.
                    string printType =
                        ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                    if (printType == "ByKdn")
                    {
                        //中通顺丰按快递单打印
                        isByKdnPrint = true;
                    }
                }
                // Since "新京东快递" contains "京东快递", a new JD template always sets both isJDPrint and
                // isNewJD.
                if (dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    isJDPrint = true;

                    if (dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinttmpname.Contains("新京东快递"))
                    {
                        isNewJD = true;
                    }
                }

                break;
            }

            // Stored after the template checks but before any print call, so the report path reads
            // this batch rather than the previous one.
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;

            // Compared with "true" by ordinal string equality, so any other text, "True" included,
            // selects the older print calls.
            string UseYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");

            // Direct CaiNiao printing needs the CaiNiao flag and no special template; any JD
            // template, old or new, is excluded here. Example: template "新京东快递" with
            // isCaiNiaoPrint true and UseYunCaiNiao "true" skips this branch, enters the next one
            // because isNewJD is set, and calls CaiNiaoPrintNew.
            if (isCaiNiaoPrint && !isCaiNiaoPrintByShop && !isByKdnPrint && !isJDPrint)
            {
                if (UseYunCaiNiao == "true")
                {
                    //读取电子面单
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printer_name, 32, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, true, printer_name, 32);
                }
            }
            else if (isCaiNiaoPrintByShop || isByKdnPrint || isNewJD)
            {
                // Reached by by-shop, by-waybill and new JD templates. They use CaiNiaoPrintNew
                // only when UseYunCaiNiao is "true" and isCaiNiaoPrint is set; otherwise they fall
                // back to the report.
                if (UseYunCaiNiao == "true")
                {
                    if (isCaiNiaoPrint)
                    {
                        //读取电子面单
                        _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printer_name, 32, ref message);
                    }
                    else
                    {
                        _printLogisticsBaseService.Print(Report, printer_name, shipTemp);
                    }
                }
                else
                {
                    _printLogisticsBaseService.Print(Report, printer_name, shipTemp);
                }
            }
            else
            {
                // Everything else, an old JD template included, prints through the report with the
                // given template.
                _printLogisticsBaseService.Print(Report, printer_name, shipTemp);
            }
        }

        /// <summary>
        /// Same selection as LogisticsPrinted, but it passes false instead of true to the CaiNiao
        /// calls and previews with PrintView instead of printing.
        /// </summary>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool isJDPrint = false;//是否是京东打印类型订单
            bool isNewJD = false;//京东快递新模版
            bool isCaiNiaoPrintByShop = false;//按网点打印
            bool isByKdnPrint = false;//中通顺丰按快递单打印

            string printer_name = string.Empty;

            foreach (var printLogisticsName in dicPrintNoAndOrderList.Keys)
            {
                printer_name = dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinter;

                if (dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    //按网点账号打印
                    isCaiNiaoPrintByShop = true;
                }
                else if (dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinttmpname.IndexOf("中通") >= 0 ||
                         dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    string printType =
                        ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                    if (printType == "ByKdn")
                    {
                        //中通顺丰按快递单打印
                        isByKdnPrint = true;
                    }
                }
                if (dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    isJDPrint = true;

                    if (dicPrintNoAndOrderList[printLogisticsName][0].Logisticsprinttmpname.Contains("新京东快递"))
                    {
                        isNewJD = true;
                    }
                }

                break;
            }

            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;

            string UseYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");

            if (isCaiNiaoPrint && !isCaiNiaoPrintByShop && !isByKdnPrint && !isJDPrint)
            {
                if (UseYunCaiNiao == "true")
                {
                    //读取电子面单
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printer_name, 32, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, false, printer_name, 32);
                }
            }
            else if (isCaiNiaoPrintByShop || isByKdnPrint || isNewJD)
            {
                if (UseYunCaiNiao == "true")
                {
                    if (isCaiNiaoPrint)
                    {
                        //读取电子面单
                        _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printer_name, 32, ref message);
                    }
                    else
                    {
                        _printLogisticsBaseService.PrintView(Report, printer_name, shipTemp);
                    }
                }
                else
                {
                    _printLogisticsBaseService.PrintView(Report, printer_name, shipTemp);
                }
            }
            else
            {
                _printLogisticsBaseService.PrintView(Report, printer_name, shipTemp);
            }
        }

        /// <summary>
        /// 根据门店号获取门店Sys_shop
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 发货地址获取
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _ordersPrintDao.GetDeliveryAddress(id);
        }

        /// <summary>
        /// 添加订单运单号打印次数
        /// </summary>
        /// <param name="bill_LogisticsNoCount"></param>
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            _ordersPrintDao.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCount);
        }

        /// <summary>
        /// 根据订单号获取订单运单表
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return _ordersPrintDao.GetLogisticsNoCount(orderCode);
        }

        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            _ordersPrintDao.SaveWaybillCount(waybillCount);
        }

        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType);
        }

        public void DeleteCount(string time)
        {
            _ordersPrintDao.DeleteCount(time);
        }

        /// <summary>
        /// Overload that returns a bool for a waybill number and operation type plus an extra
        /// string, answered by the DAO.
        /// </summary>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType, str);
        }
    }
}
