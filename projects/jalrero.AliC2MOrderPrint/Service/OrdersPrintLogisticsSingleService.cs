// OrdersPrintLogisticsSingleService: no part of this tool holds it; written after the Taobao order tool's OrdersPrintLogisticsSingleService (projects/jalrero.OrderPrint/Service/OrdersPrintLogisticsSingleService.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using System.Drawing;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using grproLib;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.Common;
using jalrero.AliC2MOrderPrint.Common;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;

namespace jalrero.AliC2MOrderPrint.Service
{
    /// <summary>
    /// Prints or previews courier waybills for one batch, choosing between the cloud printing
    /// service and the local report template.
    /// </summary>
    public class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, IServiceBase
    {
        protected GridppReport Report = null; //报表组件
        private Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList;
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
            Report.FetchRecord += Report_FetchRecord;
        }

        /// <summary>
        /// Uses the order map and template stored by the last print or preview call.
        /// </summary>
        private void Report_FetchRecord()
        {
            //循环遍历报表数据，逐行遍历生成
            _printLogisticsBaseService.ReportFetchRecord(Report, dicPrintNoAndOrderList, _shipTemp);
        }
        /// <summary>
        /// 物流打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="shipTemp"></param>
        /// <param name="isCaiNiaoPrint"></param>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool istaobao = false;
            bool isNewtaobao = false;
            bool isFixPrint = false;
            bool isFixPrintByKdn = false;
            string sysPritName = string.Empty;
            // The loop always breaks after one pass, so it only reads the first entry; an empty
            // dictionary leaves the printer name empty and all flags false.
            foreach (var op in dicPrintNoAndOrderList.Keys)
            {
                // Throws if the first list is empty or its template name is null.
                sysPritName = dicPrintNoAndOrderList[op][0].Logisticsprinter;
                // A template named as a branch account is printed as a fixed-account waybill, and
                // the courier checks below are skipped.
                if (dicPrintNoAndOrderList[op][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    isFixPrint = true;
                }
                else if (dicPrintNoAndOrderList[op][0].Logisticsprinttmpname.IndexOf("中通") >= 0 || dicPrintNoAndOrderList[op][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    // For these couriers the user setting decides whether numbers come by Kdn or
                    // by shop; only "ByKdn" changes the route.
                    var isCaiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "");
                    // An empty setting is read once more; anything other than "ByKdn" or "ByShop"
                    // is written back as "ByShop", so later runs see a valid value.
                    if (string.IsNullOrEmpty(isCaiNiaoPrintType))
                    {
                        isCaiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "");
                        if (!string.IsNullOrEmpty(isCaiNiaoPrintType))
                        {
                            if (isCaiNiaoPrintType == "ByKdn" || isCaiNiaoPrintType == "ByShop")
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", isCaiNiaoPrintType);
                            }
                            else
                            {
                                isCaiNiaoPrintType = "ByShop";
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
                            }
                        }
                        else
                        {
                            isCaiNiaoPrintType = "ByShop";
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
                        }

                    }
                    if (isCaiNiaoPrintType == "ByKdn")
                    {
                        isFixPrintByKdn = true;
                    }
                }
                // "京东快递" also matches the newer template name, so istaobao is set for both and
                // isNewtaobao only for the newer one.
                if (dicPrintNoAndOrderList[op][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    istaobao = true;
                    if (dicPrintNoAndOrderList[op][0].Logisticsprinttmpname.Contains("新京东快递"))
                    {
                        isNewtaobao = true;
                    }
                }
                break;
            }
            // Stored before any print call, since the report's record fetch reads these fields.
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            // Cloud printing is used unless the setting is exactly "true"; a missing setting
            // defaults to "true".
            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao","true");
            // Cloud printing applies only when no branch account, no Kdn route and no JD template
            // is involved; JD templates never take this branch.
            if (isCaiNiaoPrint && (!isFixPrint) && (!isFixPrintByKdn) && (!istaobao))
            {
                if (useYunCaiNiao == "true")
                {
                    // The true argument prints directly; the preview method passes false for the
                    // same call.
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, sysPritName, 1, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, true, sysPritName, 1);
                }
            }
            else if (isFixPrint | isFixPrintByKdn | isNewtaobao)
            {
                if (useYunCaiNiao == "true" & isCaiNiaoPrint)
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, sysPritName, 1, ref message);
                }
                else
                {
                    _printLogisticsBaseService.Print(Report, sysPritName, shipTemp);
                }
            }
            else
            {
                _printLogisticsBaseService.Print(Report, sysPritName, shipTemp);
            }
        }

        /// <summary>
        /// 物流预览
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="shipTemp"></param>
        /// <param name="isCaiNiaoPrint"></param>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool istaobao = false;
            bool isNewtaobao = false;
            bool isFixPrint = false;
            bool isFixPrintByKdn = false;
            string sysPritName = string.Empty;
            // Only the first entry is read, as in printing.
            foreach (var op in dicPrintNoAndOrderList.Keys)
            {
                sysPritName = dicPrintNoAndOrderList[op][0].Logisticsprinter;
                if (dicPrintNoAndOrderList[op][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    isFixPrint = true;
                }
                else if (dicPrintNoAndOrderList[op][0].Logisticsprinttmpname.IndexOf("中通") >= 0 || dicPrintNoAndOrderList[op][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    var isCaiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "");
                    if (string.IsNullOrEmpty(isCaiNiaoPrintType))
                    {
                        isCaiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "");
                        if (!string.IsNullOrEmpty(isCaiNiaoPrintType))
                        {
                            if (isCaiNiaoPrintType == "ByKdn" || isCaiNiaoPrintType == "ByShop")
                            {
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", isCaiNiaoPrintType);
                            }
                            else
                            {
                                isCaiNiaoPrintType = "ByShop";
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
                            }
                        }
                        else
                        {
                            isCaiNiaoPrintType = "ByShop";
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
                        }

                    }
                    if (isCaiNiaoPrintType == "ByKdn")
                    {
                        isFixPrintByKdn = true;
                    }
                }

                if (dicPrintNoAndOrderList[op][0].Logisticsprinttmpname.Contains("京东快递"))
                {
                    istaobao = true;
                    if (dicPrintNoAndOrderList[op][0].Logisticsprinttmpname.Contains("新京东快递"))
                    {
                        isNewtaobao = true;
                    }
                }
                break;
            }
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // Same routing conditions as printing, with preview in place of direct print.
            if (isCaiNiaoPrint && (!isFixPrint) && (!isFixPrintByKdn) && (!istaobao))
            {
                if (useYunCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, sysPritName, 1, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, false, sysPritName, 1);
                }
            }
            else if (isFixPrint | isFixPrintByKdn | isNewtaobao)
            {
                if (useYunCaiNiao == "true" & isCaiNiaoPrint)
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, sysPritName, 1, ref message);
                }
                else
                {
                    _printLogisticsBaseService.PrintView(Report, sysPritName, shipTemp);
                }
            }
            else
            {
                _printLogisticsBaseService.PrintView(Report, sysPritName, shipTemp);
            }
        }
        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 系统图片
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

        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            return _ordersPrintDao.GetBillOrderProducts(orderId);
        }

        //根据onlienkey获取商品简称
        public string GetShortTitleByOnlineKey(string onlineKey)
        {
            return _ordersPrintDao.GetShortTitleByOnlineKey(onlineKey);
        }

        /// <summary>
        /// 修改获取单号的订单数量
        /// </summary>
        /// <param name="bill_LogisticsNoCount"></param>
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            _ordersPrintDao.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCount);
        }

        /// <summary>
        /// 根据订单号获取获取单号的订单数量
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return _ordersPrintDao.GetLogisticsNoCount(orderCode);
        }

        /// <summary>
        /// 获取当天获取单号数量记录
        /// </summary>
        /// <returns></returns>
        public IList<Bill_LogisticsNoCount> GetLogisticsNoCountList()
        {
            return _ordersPrintDao.GetLogisticsNoCountList();
        }
        /// <summary>
        /// 获取当天该订单的获取单号数量
        /// </summary>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _ordersPrintDao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        #region 获取快递单登记次数
        /// <summary>
        /// 保存快递单登记次数
        /// </summary>
        /// <param name="waybillCount"></param>
        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            _ordersPrintDao.SaveWaybillCount(waybillCount);
        }

        /// <summary>
        /// Returns the registration record for a waybill number and operation type.
        /// </summary>
        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="time"></param>
        public void DeleteCount(string time)
        {
            _ordersPrintDao.DeleteCount(time);
        }

        /// <summary>
        /// 获取登记次数是否大于0
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <param name="operationType"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType, str);
        }

        /// <summary>
        /// 清空登记记录
        /// </summary>
        public void Delete()
        {
            _ordersPrintDao.Delete();
        }
        #endregion
    }
}
