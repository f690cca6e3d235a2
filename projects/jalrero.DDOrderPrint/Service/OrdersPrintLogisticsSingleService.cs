/*
 * Sends logistics labels for grouped orders to a printer, either through the cloud print service
 * or through a Grid++ report. LogisticsPrinted and LogisticsPrintedView share the same routing and
 * differ only in the flag passed to the print service and in calling Print or PrintView on the
 * report path. Both store the order groups and ship template in fields before printing, because
 * Report_FetchRecord reads those fields to fill the report. The remaining members pass shop,
 * image, delivery address, logistics-number count and waybill-count requests straight to the shop
 * data, the tool server or the DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.IDao;
using grproLib;
using jalrero.DDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Tool;
using System.Collections;
using Jalrero.Api.Requests.Waybill;
using Jalrero.Api.Responses.Waybill;
using Jalrero.ApiClient.Request.Waybill;
using Jalrero.Api.Requests;
using Renrafen.ApiClient.Response.Waybill;
using Renrafen.ApiClient.Request.Waybill;
using Jalrero.OrderCommon.DzmdInfo.IService;
using jalrero.Common;


namespace jalrero.DDOrderPrint.Service
{
    public partial class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService
    {

        /// <summary>
        /// Grid++ report object passed both to the base print service and to the record-fetch
        /// handler.
        /// </summary>
        protected GridppReport Report;
        /// <summary>
        /// Orders grouped by print number; written by each print call and read by
        /// Report_FetchRecord.
        /// </summary>
        private Dictionary<String, IList<Bill_order>> dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        private Sys_shipTemplate _shipTemp;
        private IPrintLogisticsBaseService _printLogisticsBaseService;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;


        /// <summary>
        /// Fills the report from the groups and ship template stored by the most recent print call,
        /// so it depends on that call having run first.
        /// </summary>
        private void Report_FetchRecord()
        {
            _printLogisticsBaseService.ReportFetchRecord(Report, dicPrintNoAndOrderList, _shipTemp); 
        }

        public void LogisticsPrinted(Dictionary<String, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            string printer = string.Empty;
            bool flag = false;
            bool g = false;
            #region 单独处理网点账号 中通
            // The loop always ends after the first key, so only the first order of the first group
            // decides the printer and the route; with an empty dictionary printer stays empty and
            // both flags stay false.
            foreach (string a in dicPrintNoAndOrderList.Keys)
            {
                // Indexing [0] needs every group to hold at least one order.
                printer = dicPrintNoAndOrderList[a][0].Logisticsprinter;
                // Templates whose name contains the outlet-account marker set flag and skip the
                // courier check below.
                if (dicPrintNoAndOrderList[a][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    flag = true;
                    break;
                }
                //中通或者顺丰走菜鸟打印
                if (dicPrintNoAndOrderList[a][0].Logisticsprinttmpname.IndexOf("中通") >= 0 || dicPrintNoAndOrderList[a][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    // The print-type setting defaults to ByShop; only ByKdn sends these two
                    // couriers down the alternate route.
                    string type = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", CaiNiaoPrintTypeEnum.ByShop.ToString());
                    if (type == CaiNiaoPrintTypeEnum.ByKdn.ToString())
                    {
                        g = true;
                    }                    
                }

                break;
            }
            #endregion 单独处理网点账号


            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            // Setting defaults to "true" when absent; only the exact string "true" selects
            // CaiNiaoPrintNew.
            string isNewCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // Route table: cloud print requested with neither flag uses the cloud service, new or
            // legacy by setting. Either flag set uses CaiNiaoPrintNew when the setting is "true"
            // and the report otherwise. All other cases print the report.
            if (isCaiNiaoPrint && !flag && !g)
            {
                if (isNewCaiNiao == "true")
                {
                    // The second argument is true here, where LogisticsPrintedView passes false.
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printer, (int)EnterpriseAccountBusinessTypeEnum.DangDia, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, true, printer, (int)EnterpriseAccountBusinessTypeEnum.DangDia);
                }
                
            }
            else
            {
                if (flag || g)
                {
                    if (isNewCaiNiao == "true")
                    {
                        _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printer, (int)EnterpriseAccountBusinessTypeEnum.DangDia, ref message);
                    }
                    else
                    {
                        // The legacy CaiNiaoPrint call is not used on this branch; the report is
                        // printed instead.
                        _printLogisticsBaseService.Print(Report, printer, shipTemp);
                    }
                }
                else
                { 
                    _printLogisticsBaseService.Print(Report, printer, shipTemp);
                }
            }            
        }

        public void LogisticsPrintedView(Dictionary<String, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            // Same detection as in LogisticsPrinted: only the first order of the first group is
            // examined.
            bool flag = false;//是否为网点账号
            bool g = false;
            string printer = string.Empty;
            #region 单独处理网点账号 中通
            foreach (string a in dicPrintNoAndOrderList.Keys)
            {
                printer = dicPrintNoAndOrderList[a][0].Logisticsprinter;
                if (dicPrintNoAndOrderList[a][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    flag = true;
                    break;
                }

                if (dicPrintNoAndOrderList[a][0].Logisticsprinttmpname.IndexOf("中通") >= 0 || dicPrintNoAndOrderList[a][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                {
                    #region 根据选项来进行判断
                    string type = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", CaiNiaoPrintTypeEnum.ByShop.ToString());
                    if (type == CaiNiaoPrintTypeEnum.ByKdn.ToString())
                    {
                        g = true;
                    }
                    #endregion                 
                }

                break;
            }
            #endregion 单独处理网点账号
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            string isNewCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // Same routing as LogisticsPrinted, with false passed to the cloud print calls and
            // PrintView used instead of Print on the report path.
            if (isCaiNiaoPrint && !flag && !g)
            {
                if (isNewCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printer, (int)EnterpriseAccountBusinessTypeEnum.DangDia, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, false, printer, (int)EnterpriseAccountBusinessTypeEnum.DangDia);
                }
                
            }
            else
            {
                if (flag || g)
                {
                    if (isNewCaiNiao == "true")
                    {
                        _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printer, (int)EnterpriseAccountBusinessTypeEnum.DangDia, ref message);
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
        }

        public Sys_shop GetShopById(int shopId)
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

        #region 运单剩余量相关
        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            _ordersPrintDao.SaveWaybillCount(waybillCount);
        }

        /// <summary>
        /// Returns the stored count entity for a logistics number and operation type; the overload
        /// below adds shop information and returns only a bool.
        /// </summary>
        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType )
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo,  operationType);
        }

        /// <summary>
        /// The time string is passed through unchanged; how it selects rows is decided by the DAO.
        /// </summary>
        public void DeleteCount(string time)
        {
            _ordersPrintDao.DeleteCount(time);
        }

        public bool GetWaybillCount(string logisticsNo, int operationType,string shopInfo)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType, shopInfo);
        }
        
        #endregion

    }
}
