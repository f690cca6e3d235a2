/*
 * Prints or previews waybills for orders grouped by template key. It chooses between the CaiNiao
 * print-set service and the report-based logistics print service. Both entry points take the
 * printer and template name from the first order of the first group, and set a flag when that
 * template name contains either of two marker substrings. They store the orders and ship template
 * for Report_FetchRecord, then read the UseYunCaiNiao user setting. The flag, the caller's
 * isCaiNiaoPrint and that setting decide which print path runs. The remaining methods forward
 * shop, image, shipper address and waybill-count calls to ToolServer or the orders DAO.
 */
using System;
using System.Collections.Generic;

using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Drawing;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;

namespace jalrero.VPHOrderPrint.Service
{
    /// <summary>
    /// 订单打印单品Service实现
    /// </summary>
    public partial class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService
    {
        /// <summary>
        /// 报表
        /// </summary>
        protected grproLib.GridppReport Report;

        /// <summary>
        /// 打印模板与订单列表key:模板ID,value:订单列表
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList;

        private IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// Kept for Report_FetchRecord, which passes it to the base service alongside the orders.
        /// </summary>
        private Sys_shipTemplate _shipTemp;//快递打印模板
        private IPrintLogisticsBaseService _printLogisticsBaseService;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        #region 报表事件


        /// <summary>
        /// 报表开始记录集
        /// </summary>
        private void Report_FetchRecord()
        {
            // Reads the dictionary and template stored by the latest LogisticsPrinted or
            // LogisticsPrintedView call.
            _printLogisticsBaseService.ReportFetchRecord(Report, dicPrintNoAndOrderList, _shipTemp);
        }

        #endregion


        #region 物流打印
        /// <summary>
        /// 快递单打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool isCailiaoSWD = false;
            string txtPrinter = string.Empty;
            // Only the first key is inspected, since both branches break on the first pass; an
            // empty dictionary leaves the printer empty and the flag false.
            foreach (var checkOrderCode in dicPrintNoAndOrderList.Keys)
            {
                // The first group must hold at least one order, or indexing [0] throws.
                txtPrinter = dicPrintNoAndOrderList[checkOrderCode][0].Logisticsprinter;
                // A null template name would throw here; a match on either substring sends the
                // print down the flagged branch below.
                if (dicPrintNoAndOrderList[checkOrderCode][0].Logisticsprinttmpname.Contains("网点账号") || dicPrintNoAndOrderList[checkOrderCode][0].Logisticsprinttmpname.Contains("供应链"))
                {
                    isCailiaoSWD = true;
                    break;
                }
                break;
            }
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            // Compared below with the exact string "true"; any other value takes the older paths.
            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // Routing: with isCaiNiaoPrint true and no marker, CaiNiao prints; with a marker,
            // CaiNiaoPrintNew runs when the setting is "true", otherwise the report does; with
            // neither, the report prints.
            if (isCaiNiaoPrint && !isCailiaoSWD)
            {
                if (useYunCaiNiao == "true")
                {
                    // The second argument is true here and false in the preview method, the only
                    // difference between the two CaiNiao calls; 19 is passed as a fixed system id.
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, txtPrinter, 19, ref message);
                }
                else
                {
                    // The older call takes no message, so message keeps the value the caller
                    // passed in.
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, true, txtPrinter, 19);
                }

                // Returning here skips the report path, so Report is not used for this print.
                return;
            }
            if (isCailiaoSWD)
            {
                if (useYunCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, txtPrinter, 19, ref message);
                }
                else
                {
                    // A marker template with the setting off falls back to the report print, not
                    // to the older CaiNiao call.
                    _printLogisticsBaseService.Print(Report, txtPrinter, shipTemp);

                }

                return;
            }
            // Reached only when isCaiNiaoPrint is false and no marker was found; for example, a
            // plain template with isCaiNiaoPrint false prints through Report.
            _printLogisticsBaseService.Print(Report, txtPrinter, shipTemp);
        }
        /// <summary>
        /// 快递单打印预览
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message)
        {
            bool isCailiaoSWD = false;
            string txtPrinter = string.Empty;
            // Same first-group lookup and routing as LogisticsPrinted, with preview calls in place
            // of print calls.
            foreach (var checkOrderCode in dicPrintNoAndOrderList.Keys)
            {
                txtPrinter = dicPrintNoAndOrderList[checkOrderCode][0].Logisticsprinter;
                if (dicPrintNoAndOrderList[checkOrderCode][0].Logisticsprinttmpname.Contains("网点账号") || dicPrintNoAndOrderList[checkOrderCode][0].Logisticsprinttmpname.Contains("供应链"))
                {
                    isCailiaoSWD = true;
                    break;
                }
                break;
            }
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            if (isCaiNiaoPrint && !isCailiaoSWD)
            {
                if (useYunCaiNiao == "true")
                {
                    // The false argument is the only difference from the print path's call.
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, txtPrinter, 19, ref message);
                }
                else
                {
                    _caiNiaoPrintSetService.CaiNiaoPrint(dicCaiNiaoPrintOrderList, false, txtPrinter, 19);

                }
                return;
            }
            if (isCailiaoSWD)
            {
                if (useYunCaiNiao == "true")
                {
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, txtPrinter, 19, ref message);
                }
                else
                {
                    // The marker template with the setting off previews through the report.
                    _printLogisticsBaseService.PrintView(Report, txtPrinter, shipTemp);

                }
                return;
            }
            // Reached only when isCaiNiaoPrint is false and no marker was found.
            _printLogisticsBaseService.PrintView(Report, txtPrinter, shipTemp);
        }
        #endregion

        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            // A straight lookup in ToolServer.ShopData, without going through the DAO.
            return ToolServer.ShopData.GetShopById(shopId);
        }
        /// <summary>
        /// 获取系统图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }
        /// <summary>
        /// 获取发货人信息
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            // The id goes to the orders DAO unchanged.
            return _ordersPrintDao.GetDeliveryAddress(id);
        }

        /// <summary>
        /// 插入或更新运单计数
        /// </summary>
        /// <param name="bill_LogisticsNoCount"></param>
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            // The DAO decides whether to insert or update the count.
            _ordersPrintDao.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCount);
        }
        /// <summary>
        /// 获取运单计数信息
        /// </summary>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return _ordersPrintDao.GetLogisticsNoCount(orderCode);
        }

        #region 保存运单计数
        /// <summary>
        /// 运单计数记录（无面单）
        /// </summary>
        /// <param name="waybillCount"></param>
        public void SaveWaybillCount(Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount waybillCount)
        {
            // The record is saved through the DAO as passed in.
            _ordersPrintDao.SaveWaybillCount(waybillCount);
        }
        /// <summary>
        /// 获取无面单的运单饥寒
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        public Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            // The lookup key is the waybill number plus the operation type.
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType);
        }
        /// <summary>
        /// 清理运单计数表
        /// </summary>
        /// <param name="time"></param>
        public void DeleteCount(string time)
        {
            // The time string is passed through unchanged, so its expected format is set by the
            // DAO.
            _ordersPrintDao.DeleteCount(time);
        }

        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            // Overload that returns a bool and takes an extra string, forwarded to the DAO
            // unchanged.
            return _ordersPrintDao.GetWaybillCount(logisticsNo, operationType, str);
        }
        #endregion
    }
}
