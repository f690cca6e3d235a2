/*
 * Prints or previews logistics waybills for one batch of orders, grouped by logistics number, and
 * picks a route from the first order's template name, the isCaiNiaoPrint flag and two user config
 * values. The route is CaiNiaoPrintNew, the older CaiNiaoPrint, or a local Grid++ report through
 * the shared logistics print service. Both print methods store the map and template in fields
 * before branching, so the report's FetchRecord handler can fill records during Print or
 * PrintView. The other methods pass calls straight through to the DAO or to ToolServer for shop
 * data, system images, delivery addresses and waybill and logistics-number count records.
 */
using System;
using System.Collections.Generic;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using grproLib;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;

namespace jalrero.KSOrderPrint.Service
{
    public class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, IServiceBase
    {
        #region 成员

        /// <summary>
        /// One report per instance, created in the constructor; the FetchRecord handler attached
        /// there reads the two fields below.
        /// </summary>
        protected GridppReport Report;
        /// <summary>
        /// Set by LogisticsPrinted and LogisticsPrintedView before any printing; Report_FetchRecord
        /// reads it.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// Cached template for Report_FetchRecord, set together with the order map on each print
        /// call.
        /// </summary>
        private Sys_shipTemplate _shipTemp;
        private IPrintLogisticsBaseService _printLogisticsBaseService; //物流打印基类
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        #endregion

        public OrdersPrintLogisticsSingleService(IOrdersPrintDao ordersPrintDao, IPrintLogisticsBaseService printLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printLogisticsBaseService = printLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }

        /// <summary>
        /// Relies on the two fields having been set by the print method that started the report.
        /// </summary>
        private void Report_FetchRecord()
        {
            _printLogisticsBaseService.ReportFetchRecord(Report, dicPrintNoAndOrderList, _shipTemp);
        }

        /// <summary>
        /// 物流直接打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">物流单号订单</param>
        /// <param name="shipTemp"></param>
        /// <returns></returns>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList,
            Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList,
            ref string message)
        {
            // Route flags; all stay false and printerName stays empty when the map has no keys.
            bool isNetworkAccount = false;
            bool isJdExpress = false;
            bool isKdnPrint = false;
            string printerName = string.Empty;
            // The loop breaks after the first key, so only the first order of the first entry
            // decides the printer and the route for the whole batch. That list must hold at least
            // one order, since index 0 is read.
            foreach (var printNo in dicPrintNoAndOrderList.Keys)
            {
                Bill_order firstOrder = dicPrintNoAndOrderList[printNo][0];
                printerName = firstOrder.Logisticsprinter;
                // A network-account template skips the else-if below, so such a template never
                // sets isKdnPrint.
                if (firstOrder.Logisticsprinttmpname.Contains("网点账号") || firstOrder.Logisticsprinttmpname.Contains("供应链"))
                {
                    isNetworkAccount = true;
                }
                else if (firstOrder.Logisticsprinttmpname.IndexOf("中通") >= 0 || firstOrder.Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    // The config default is "ByShop"; only an exact "ByKdn" sets isKdnPrint, and
                    // only when the template name contains one of the two courier substrings.
                    if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop") == "ByKdn")
                    {
                        isKdnPrint = true;
                    }
                }
                // Checked separately from the if/else above, so a template can set both
                // isNetworkAccount and isJdExpress.
                if (firstOrder.Logisticsprinttmpname.Contains("京东快递"))
                {
                    isJdExpress = true;
                }
                break;
            }
            // Defaults to "true"; later checks use exact string equality, so any other text, such
            // as "True", counts as off.
            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // Stored before branching, so the fields are set even when a cloud route returns early
            // and the local report never runs.
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;

            // Cloud route for ordinary templates. For example, isCaiNiaoPrint true with a plain
            // template and UseYunCaiNiao "true" calls CaiNiaoPrintNew; with "false" it calls
            // CaiNiaoPrint, which takes no message. The second argument true is what separates
            // this from the preview path, which passes false.
            if (isCaiNiaoPrint && !isNetworkAccount && !isKdnPrint)
            {
                if (useYunCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printerName, SysHelper.CurrSysId, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, true, printerName, SysHelper.CurrSysId);
                }
                return;
            }
            // Network-account, ByKdn or JD-express templates use CaiNiaoPrintNew only while
            // UseYunCaiNiao is "true". Otherwise they fall through to the local report, even when
            // isCaiNiaoPrint is true. For example, isCaiNiaoPrint true, a network-account template
            // and "false" skip both branches and reach Print.
            if ((isNetworkAccount || isKdnPrint || isJdExpress) && useYunCaiNiao == "true")
            {
                _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printerName, SysHelper.CurrSysId, ref message);
                return;
            }
            //打印
            _printLogisticsBaseService.Print(Report, printerName, shipTemp);
        }

        /// <summary>
        /// 物流预览打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="shipTemp"></param>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint,
            Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            // Preview mirrors LogisticsPrinted step for step; the only differences are that the
            // print services get false instead of true, and the local fallback is PrintView.
            bool isNetworkAccount = false;
            bool isJdExpress = false;
            bool isKdnPrint = false;
            string printerName = string.Empty;
            foreach (string printNo in dicPrintNoAndOrderList.Keys)
            {
                // Same precondition as direct printing: the first list must hold at least one
                // order.
                Bill_order firstOrder = dicPrintNoAndOrderList[printNo][0];
                printerName = firstOrder.Logisticsprinter;
                // Like direct printing, preview also counts "供应链" templates as network-account,
                // so the same order takes the same route in print and preview.
                if (firstOrder.Logisticsprinttmpname.Contains("网点账号") || firstOrder.Logisticsprinttmpname.Contains("供应链"))
                {
                    isNetworkAccount = true;
                }
                else if (firstOrder.Logisticsprinttmpname.IndexOf("中通") >= 0 || firstOrder.Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop") == "ByKdn")
                    {
                        isKdnPrint = true;
                    }
                }
                if (firstOrder.Logisticsprinttmpname.Contains("京东快递"))
                {
                    isJdExpress = true;
                }
                break;
            }
            // Set before branching so Report_FetchRecord has data when PrintView runs.
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");

            // Cloud route for ordinary templates, in preview mode (false); only CaiNiaoPrintNew
            // reports back through message.
            if (isCaiNiaoPrint && !isNetworkAccount && !isKdnPrint)
            {
                if (useYunCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printerName, SysHelper.CurrSysId, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, false, printerName, SysHelper.CurrSysId);
                }
                return;
            }
            // Same fallthrough rule as direct printing: if UseYunCaiNiao is not exactly "true",
            // these templates go to the local PrintView.
            if ((isNetworkAccount || isKdnPrint || isJdExpress) && useYunCaiNiao == "true")
            {
                _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printerName, SysHelper.CurrSysId, ref message);
                return;
            }
            //打印
            _printLogisticsBaseService.PrintView(Report, printerName, shipTemp);
        }

        /// <summary>
        /// 根据店铺Id获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            // Passes straight to ToolServer's shop data; no DAO is involved.
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 根据系统Id获取系统图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public System.Drawing.Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        ///  根据收件id获取原收件地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            // Looks up the stored delivery address record by its id through the DAO.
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
        /// Overload that returns a bool and takes an extra string; every argument is handed to the
        /// DAO unchanged.
        /// </summary>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType, str);
        }
    }
}
