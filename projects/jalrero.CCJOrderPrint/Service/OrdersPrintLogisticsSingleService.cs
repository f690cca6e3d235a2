/*
 * Routes waybill printing either to a CaiNiao print service or to a GridppReport, and passes
 * record and count lookups through to a DAO. Both print methods read the printer name and template
 * name from the first order of the first batch. They then store the batch dictionary and ship
 * template in fields, and either call the CaiNiao service or let the base print service print or
 * preview Report. Report_FetchRecord hands those stored fields to the base service, so it relies
 * on a print method having set them first. The remaining methods forward to the orders-print DAO
 * or to ToolServer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Tool;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using grproLib;
using jalrero.CCJOrderPrint.Common;

namespace jalrero.CCJOrderPrint.Service
{
    public partial class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, IServiceBase
    {
        /// <summary>
        /// The GridppReport instance that is printed or previewed when a batch is not sent through
        /// the CaiNiao cloud call.
        /// </summary>
        protected GridppReport Report;
        /// <summary>
        /// Set by LogisticsPrinted or LogisticsPrintedView and read by Report_FetchRecord.
        /// </summary>
        Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        private Sys_shipTemplate _shipTemp;
        private IPrintLogisticsBaseService _printLogisticsBaseService;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        void Report_FetchRecord() {
            #region
            // Uses the dictionary and template from the most recent print call; before any such
            // call both are null.
            _printLogisticsBaseService.ReportFetchRecord(Report, dicPrintNoAndOrderList, _shipTemp);
            #endregion
            
        }
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList,
            Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList,
            ref string message)
        {
            #region
            // Separate from the isCaiNiaoPrint parameter despite the near-identical name. This
            // local value comes from the template name, while the parameter comes from the caller.
            bool isCainiaoPrint = false;
            string printDeviceSet = string.Empty;
            //发货地址打印机
            foreach (var key in dicPrintNoAndOrderList.Keys)
            {
                printDeviceSet = dicPrintNoAndOrderList[key][0].Logisticsprinter;//面单设置的打印机名称
                // A template name containing either marker text sets the local CaiNiao flag.
                if (!dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号") &&
                    !dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("供应链"))
                {
                    break;
                }
                else
                {
                    isCainiaoPrint = true;
                }
                break;
            }
            // The user setting defaults to "true". It is compared as an exact string, so any other
            // value selects the non-cloud path.
            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // Stored before printing so Report_FetchRecord can read them while the report fetches
            // its records.
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            // The caller asked for CaiNiao but the template is not marked. The CaiNiao orders go
            // out through the cloud or local CaiNiao call, and the method returns without printing
            // Report.
            if (isCaiNiaoPrint && !isCainiaoPrint)
            {
                // Only the cloud call receives message by ref; the local CaiNiao and Report paths
                // leave it unchanged.
                if (useYunCaiNiao == "true")//调用云打印
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(
                    dicCaiNiaoPrintOrderList, true, printDeviceSet, SysHelper.CurrSysId, ref message);//云打印
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(
                       dicCaiNiaoPrintOrderList, true, printDeviceSet, SysHelper.CurrSysId);
                }
                return;//菜鸟未打印先返回进行热敏打印
            }
            // For a marked template, the setting "true" sends the batch to the cloud CaiNiao
            // print; otherwise the batch prints through Report like an ordinary template.
            if (isCainiaoPrint)
            {
                if (useYunCaiNiao == "true")//调用云打印
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(
                    dicCaiNiaoPrintOrderList, true, printDeviceSet, SysHelper.CurrSysId, ref message);//云打印
                }
                else
                {
                    _printLogisticsBaseService.Print(Report, printDeviceSet, shipTemp);
                }
            }
            else
            {
                _printLogisticsBaseService.Print(Report, printDeviceSet, shipTemp);
            }
            #endregion
        }
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, 
            Sys_shipTemplate shipTemp,bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList,
            ref string message)
        {
            #region
            // Same decision as LogisticsPrinted, but it passes false to the CaiNiao calls and
            // previews Report with PrintView instead of printing it.
            bool isCainiaoPrint = false;
            string printDeviceSet = string.Empty;
            //发货地址打印机
            foreach (var key in dicPrintNoAndOrderList.Keys)
            {
                printDeviceSet = dicPrintNoAndOrderList[key][0].Logisticsprinter;//面单设置的打印机名称
                if (!dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("网点账号") &&
                    !dicPrintNoAndOrderList[key][0].Logisticsprinttmpname.Contains("供应链"))
                {
                    break;
                }
                else
                {
                    isCainiaoPrint = true;
                }
                break;
            }
            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            if (isCaiNiaoPrint && !isCainiaoPrint)
            {
                if (useYunCaiNiao == "true")//调用云打印
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(
                    dicCaiNiaoPrintOrderList, false, printDeviceSet, SysHelper.CurrSysId, ref message);//云打印
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(
                        dicCaiNiaoPrintOrderList, false, printDeviceSet, SysHelper.CurrSysId);
                }
                return;//菜鸟未打印先返回进行热敏打印
            }
            if (isCainiaoPrint)
            {
                if (useYunCaiNiao == "true")//调用云打印
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(
                    dicCaiNiaoPrintOrderList, false, printDeviceSet, SysHelper.CurrSysId, ref message);//云打印
                }
                else
                {
                    _printLogisticsBaseService.PrintView(Report, printDeviceSet, shipTemp);
                }
            }
            else
            {
                _printLogisticsBaseService.PrintView(Report, printDeviceSet, shipTemp);
            }
            #endregion
        }
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }
        /// <summary>
        /// 根据发货地址id获取发货地址信息
        /// </summary>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _ordersPrintDao.GetDeliveryAddress(id);
        }


        #region
        /// <summary>
        /// 添加或更新面单计数
        /// </summary>
        /// <param name="bill_LogisticsNoCount"></param>
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            _ordersPrintDao.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCount);
        }
        /// <summary>
        /// 获取面单号打印次数
        /// </summary>
        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return _ordersPrintDao.GetLogisticsNoCount(orderCode);
        }



        /// <summary>
        /// 保存面单号操作（运单只打印第一次，核对为打印则一直记录，补打记录补打人员和补打时间）
        /// </summary>
        /// <param name="waybillCount"></param>
        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            _ordersPrintDao.SaveWaybillCount(waybillCount);
        }
        /// <summary>
        /// 获取面单号操作
        /// </summary>
        /// <param name="logisticsNo">运单号</param>
        /// <param name="operationType">1：打印；2：补打；3：核对</param>
        /// <returns></returns>
        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType);
        }

        /// <summary>
        /// 删除指定日期之前的记录
        /// </summary>
        /// <param name="time"></param>
        public void DeleteCount(string time)
        {
            // The time string goes to the DAO as is, with no parsing or validation here.
            _ordersPrintDao.DeleteCount(time);
        }
        /// <summary>
        /// 获取打印状态（是否已经打印过）
        /// </summary>
        /// <param name="logisticsNo">运单号</param>
        /// <param name="operationType">1：打印；2：补打；3：核对</param>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool GetWaybillCount(string logisticsNo, int operationType,string str)
        {
            // Forwards str unchanged to the DAO together with the waybill number and operation
            // type, and returns the DAO's flag.
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType,str);
        }
        #endregion
    }
}
