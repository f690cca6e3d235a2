/*
 * Prints or previews logistics slips for one set of orders, taking the printer from the first
 * order. The job goes either to the CaiNiao print service or to the shared report printing. The
 * remaining methods look up shops, images and delivery addresses.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using grproLib;
using jalrero.OrderSaleQuery.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Drawing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderSaleQuery.Service
{
    public partial class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService, IServiceBase
    {

        protected readonly GridppReport Report;

        /// <summary>
        /// 物流单打印页KEY:物流单号 VALUE:订单列表
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        private Sys_shipTemplate _shipTemp;

        private IPrintLogisticsBaseService _printLogisticsBaseService;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        /// <summary>
        /// Reads the map and template stored by the latest LogisticsPrinted or LogisticsPrintedView
        /// call.
        /// </summary>
        private void Report_FetchRecord()
        {
            _printLogisticsBaseService.ReportFetchRecord(Report, dicPrintNoAndOrderList, _shipTemp);
        }

        /// <summary>
        /// 物流打印机
        /// </summary>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint)
        {
            string printerName = string.Empty;
            // Takes the printer from the first order under the first key only. An empty map leaves
            // the name empty, and a key with an empty list would throw.
            foreach (var key in dicPrintNoAndOrderList.Keys)
            {
                printerName = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                break;
            }
            // Both fields are assigned before printing because Report_FetchRecord reads them.
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            this._shipTemp = shipTemp;
            // The CaiNiao path receives true here for printing and false in the preview method;
            // the other path uses Print rather than PrintView.
            if (isCaiNiaoPrint)
                _caiNiaoPrintSetService.CaiNiaoPrint(dicPrintNoAndOrderList, true, printerName); 
            else
            _printLogisticsBaseService.Print(Report, printerName, shipTemp);
        }



        /// <summary>
        /// Same printer choice and field setup as LogisticsPrinted, but previews instead of
        /// printing.
        /// </summary>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint)
        { 
            string printerName = string.Empty;
            foreach (var key in dicPrintNoAndOrderList.Keys)
            {
                printerName = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                break;
            }
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            this._shipTemp = shipTemp;
            if (isCaiNiaoPrint)
            _caiNiaoPrintSetService.CaiNiaoPrint(dicPrintNoAndOrderList, false, printerName);
            else
            _printLogisticsBaseService.PrintView(Report, printerName, shipTemp);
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
    }
}
