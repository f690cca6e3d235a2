/*
 * Prints logistics labels for orders grouped first by printer name and then by logistics template
 * name. LogisticsPrinted keeps the whole grouping on the instance and calls Printed once per
 * printer, sharing one message string. ConvertToCommonOrder copies an order into the common
 * Bill_orders entity. Report_FetchRecord serves the report's record request from the order lists
 * in _dicPrintNoAndOrderList and the ship template they resolve to.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using grproLib;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.Tool.PrinterTool;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IDao;
using jalrero.DDOrderPrint.IService;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDOrderPrint.Service
{
    public partial class OrdersPrintLogisticsPluralityService : IOrdersPrintLogisticsPluralityService, IServiceBase
    {
        private IPrintLogisticsBaseService _printLogisticsBaseService;
        /// <summary>
        /// Report object passed to the base service when records are fetched.
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// Order lists for the print currently in progress; Report_FetchRecord reads them.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        //key为打印机名称 value的key 为物流模版名称
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> _dicPrinterNameAndSinglePrint;
        private IOrdersPrintDao _ordersPrintDao;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        public OrdersPrintLogisticsPluralityService(IOrdersPrintDao OrdersPrintDao, IPrintLogisticsBaseService _PrintLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = OrdersPrintDao;
            _printLogisticsBaseService = _PrintLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
        }

        public void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message)
        {
            // Printed receives only the printer name and the message, so the full grouping is
            // stored on the instance first.
            _dicPrinterNameAndSinglePrint = dicPrinterNameAndSinglePrint;
            foreach (string printerName in dicPrinterNameAndSinglePrint.Keys)
            {
                // The same message variable is passed by ref to each printer's call in turn.
                Printed(printerName, ref message);
            }
        }

        /// <summary>
        /// Field-by-field copy; any Bill_orders property not assigned here keeps its default.
        /// Buyernick is assigned twice with the same value.
        /// </summary>
        public Bill_orders ConvertToCommonOrder(Bill_order bill_order)
        {
            Bill_orders newOrders = new Bill_orders();
            newOrders.Receiverdistrictid = bill_order.Receiverdistrictid;
            newOrders.Deliveryaddressid = bill_order.Deliveryaddressid;
            newOrders.Receivermobile = bill_order.Receivermobile;
            newOrders.Receiverphone = bill_order.Receiverphone;
            newOrders.Logisticscompanyid = bill_order.Logisticscompanyid;
            newOrders.Logisticsno = bill_order.Logisticsno;
            newOrders.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            newOrders.Receivername = bill_order.Receivername;
            newOrders.JoinProvince = bill_order.JoinProvince;
            newOrders.JoinCity = bill_order.JoinCity;
            newOrders.JoinArea = bill_order.JoinArea;
            newOrders.JoinDetailAddress = bill_order.JoinDetailAddress;
            newOrders.CN_ShopID = bill_order.CN_ShopID;
            newOrders.PrintedShopId = bill_order.PrintedShopId;
            newOrders.CN_IsFenxiao = bill_order.CN_IsFenxiao;
            newOrders.CN_IsJoin = bill_order.CN_IsJoin;
            newOrders.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            newOrders.PrintConfig = bill_order.PrintConfig;
            newOrders.ShortAddress = bill_order.ShortAddress;
            newOrders.PackageCenterName = bill_order.PackageCenterName;
            newOrders.PackageCenterCode = bill_order.PackageCenterCode;
            newOrders.ShippingBranchName = bill_order.ShippingBranchName;
            newOrders.ShippingBranchCode = bill_order.ShippingBranchCode;
            newOrders.Id = bill_order.Id;
            newOrders.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            newOrders.TemplateUrl = bill_order.TemplateUrl; 
            newOrders.IsvUrl = bill_order.IsvUrl;
            newOrders.RouteCode = bill_order.RouteCode;
            newOrders.Buyernick = bill_order.Buyernick;
            newOrders.Buyermessage = bill_order.Buyermessage;
            newOrders.Orderremark = bill_order.Orderremark;
            newOrders.KcSaleCheckInCode = bill_order.KcSaleCheckInCode;
            newOrders.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            newOrders.Tradetime = bill_order.Tradetime;
            newOrders.Shopid = bill_order.Shopid;
            newOrders.Ordercode = bill_order.Ordercode;
            newOrders.Buyernick = bill_order.Buyernick;
            newOrders.EncryptedData = bill_order.EncryptedData;
            newOrders.Signature = bill_order.Signature;
            newOrders.Ver = bill_order.Ver;
            return newOrders;
        }

        /// <summary>
        /// Uses whatever _dicPrintNoAndOrderList holds when the report asks, so that field has to
        /// hold the current batch at that point.
        /// </summary>
        private void Report_FetchRecord()
        {

            Sys_shipTemplate template = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, template);

        }

    }

}
