/*
 * Sends a batch of logistics orders to print or to preview, routing it to the CaiNiao print
 * service's CaiNiaoPrintNew or CaiNiaoPrint call, or to the report-based base print service.
 * LogisticsPrinted and LogisticsPrintedView share the same routing. They differ only in passing
 * true or false as the second CaiNiao argument and in calling Print or PrintView. Both store the
 * order dictionary and ship template in fields before dispatching, and Report_FetchRecord reads
 * those fields. The remaining public methods forward lookups and count bookkeeping to the DAO or
 * to ToolServer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Jalrero.OrderCommon.Common.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.IDao;
using jalrero.Zhe800OrderPrint.IService;
using jalrero.Zhe800OrderPrint.Service.Common;
using grproLib;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
namespace jalrero.Zhe800OrderPrint.Service
{
    public partial class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, IServiceBase
    {
        #region 成员数据

        /// <summary>
        /// Report object handed to the base service for printing, previewing and record fetching.
        /// </summary>
        protected GridppReport Report = null;
        /// <summary>
        /// 快递单号与对应订单集合
        /// </summary>
        Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList;

        /// <summary>
        /// DAO that the address, logistics-number count and waybill count methods below forward to
        /// unchanged.
        /// </summary>
        IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// 物流公司样式
        /// </summary>
        Sys_shipTemplate _shipTemp;

        /// <summary>
        /// 物流单通用组件
        /// </summary>
        IPrintLogisticsBaseService _printLogisticsBaseService;

        /// <summary>
        /// Used for CaiNiao routing: CaiNiaoPrintNew when the UseYunCaiNiao setting is "true",
        /// otherwise CaiNiaoPrint.
        /// </summary>
        ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        #endregion

        #region 私有方法

        /// <summary>
        /// Hands Report to the base service together with the batch and template saved by the
        /// latest LogisticsPrinted or LogisticsPrintedView call, so one of those must have run
        /// first or the fields are still unset.
        /// </summary>
        void Report_FetchRecord()
        {
            this._printLogisticsBaseService.ReportFetchRecord(Report, this.dicPrintNoAndOrderList, _shipTemp);
        }

        #endregion

        #region 对外方法

        /// <summary>
        /// 打印物流
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">物流单号与订单集合键值对</param>
        /// <param name="shipTemp">物流类型模板</param>
        /// <param name="isCaiNiaoPrint"></param>
        /// <param name="dicCaiNiaoPrintOrderList"></param>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            #region 判断是否为网点账号、中通、顺丰 打印
            //判断是否网点账号或者中通或者顺丰
            bool isOutletAccount = false;
            // Set only when the template name contains 中通 or 顺丰 and CaiNiaoPrintType is "ByKdn";
            // despite the name it also covers 顺丰.
            bool iszto = false;
            // Stays empty if the dictionary has no keys, and the empty name is then passed on as
            // the printer.
            string printer = string.Empty;
            //设置本地默认打印机
            foreach (string str in dicPrintNoAndOrderList.Keys)
            {
                // Every branch below ends in break, so only the first key's first order decides
                // the printer and both flags; that key's list must hold at least one order.
                printer = dicPrintNoAndOrderList[str][0].Logisticsprinter;
                // The outlet-account check comes first, so a 网点账号 template wins even if the name
                // also contains a carrier.
                if (dicPrintNoAndOrderList[str][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    isOutletAccount = true;
                    break;
                }
                else
                {
                    if (dicPrintNoAndOrderList[str][0].Logisticsprinttmpname.IndexOf("中通") >= 0 || dicPrintNoAndOrderList[str][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                    {
                        // An unset value falls back to "ByShop", and only the exact string "ByKdn"
                        // sets iszto.
                        string type = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                        if (type == "ByKdn")
                        {
                            iszto = true;
                        }
                        break;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            #endregion

            //获取物流类型模板
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            this._shipTemp = shipTemp;
            // Compared as an exact string, so an unset value counts as "true" while "True" or
            // "yes" count as false.
            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // Example: isCaiNiaoPrint true with a 中通 template under "ByShop" takes this branch
            // (CaiNiao). Under "ByKdn" with UseYunCaiNiao "false", the same batch takes the second
            // branch and falls back to report printing.
            if (isCaiNiaoPrint && !isOutletAccount && !iszto)
            {
                if (useYunCaiNiao == "true")
                {
                    // true marks printing, where the preview method passes false; only this newer
                    // call receives message, the older CaiNiaoPrint does not.
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printer, (int)PrintServer.PrintObjectType.物流单打印, ref message);
                }
                else
                {
                    this._caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, true, printer, (int)PrintServer.PrintObjectType.物流单打印);
                }
            }
            else if (isOutletAccount || iszto)
            {
                // Outlet-account and ByKdn batches use CaiNiao even when isCaiNiaoPrint is false,
                // but only through the newer call.
                if (useYunCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printer, (int)PrintServer.PrintObjectType.物流单打印, ref message);
                }
                else
                {
                    // Without the newer CaiNiao call these batches print through the report with
                    // the template, and dicCaiNiaoPrintOrderList is not used.
                    _printLogisticsBaseService.Print(this.Report, printer, shipTemp);
                }
            }
            else
            {
                // Neither the CaiNiao flag nor a special template applies, so the report prints
                // with the stored batch and template.
                this._printLogisticsBaseService.Print(this.Report, printer, shipTemp);
            }

        }

        /// <summary>
        /// 预览物流
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">物流单号与订单集合键值对</param>
        /// <param name="shipTemp">物流类型模板</param>
        /// <param name="isCaiNiaoPrint"></param>
        /// <param name="dicCaiNiaoPrintOrderList"></param>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            #region 判断是否为网点账号、中通、顺丰 打印
            //判断是否网点账号或者中通或者顺丰
            bool isOutletAccount = false;
            bool iszto = false;
            string printer = string.Empty;
            //設置本地默認打印機
            foreach (string str in dicPrintNoAndOrderList.Keys)
            {
                // The same first-key selection as LogisticsPrinted; keep the two in step when
                // changing either one.
                printer = dicPrintNoAndOrderList[str][0].Logisticsprinter;
                if (dicPrintNoAndOrderList[str][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    isOutletAccount = true;
                    break;
                }
                else
                {
                    if (dicPrintNoAndOrderList[str][0].Logisticsprinttmpname.IndexOf("中通") >= 0 || dicPrintNoAndOrderList[str][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                    {
                        string type = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                        if (type == "ByKdn")
                        {
                            iszto = true;
                        }
                        break;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            #endregion

            //获取物流类型模板
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            this._shipTemp = shipTemp;
            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            if (isCaiNiaoPrint && !isOutletAccount && !iszto)
            {
                if (useYunCaiNiao == "true")
                {
                    // false marks preview; otherwise this routing matches LogisticsPrinted.
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printer, (int)PrintServer.PrintObjectType.物流单打印, ref message);
                }
                else
                {
                    this._caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, false, printer, (int)PrintServer.PrintObjectType.物流单打印);
                }
            }
            else if (isOutletAccount || iszto)
            {
                if (useYunCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printer, (int)PrintServer.PrintObjectType.物流单打印, ref message);
                }
                else
                {
                    // PrintView takes the place of Print for the report fallback.
                    _printLogisticsBaseService.PrintView(Report, printer, shipTemp);
                }
            }
            else
            {
                this._printLogisticsBaseService.PrintView(Report, printer, shipTemp);
            }
        }
        /// <summary>
        /// 根据店铺id查询店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 根据图片ID查询图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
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
        /// An overload of GetWaybillCount that returns a bool rather than a count record; str goes
        /// to the DAO unchanged.
        /// </summary>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType, str);
        }
        #endregion
    }
}
