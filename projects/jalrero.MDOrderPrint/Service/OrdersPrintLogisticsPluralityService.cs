/*
 * Prints logistics labels for orders grouped per printer through a GridppReport. LogisticsPrinted
 * stores the printer-keyed nested dictionary and calls Printed once per printer name. The report,
 * built in the constructor, pulls its rows through Report_FetchRecord, which reads
 * _dicPrintNoAndOrderList and gets the matching ship template from the DAO. ConvertToCommonOrder
 * copies an order into the shared Bill_orders shape.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using grproLib;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.MDOrderPrint.Service
{
    public partial class OrdersPrintLogisticsPluralityService : IOrdersPrintLogisticsPluralityService, IServiceBase
    {
        /// <summary>
        /// 报表文件打印
        /// </summary>
        private IPrintLogisticsBaseService _printLogisticsBaseService;

        /// <summary>
        /// 报表文件
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// 物流公司名称+物流公司字典信息：物流公司名称对应的订单信息
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;

        /// <summary>
        /// 物流公司名称+物流公司字典信息：物流公司名称对应的订单信息
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> _dicPrinterNameAndSinglePrint;

        /// <summary>
        /// Supplies the ship template for the current order dictionary each time the report fetches
        /// records.
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;

        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        #region 构造函数
        public OrdersPrintLogisticsPluralityService(IOrdersPrintDao OrdersPrintDao, IPrintLogisticsBaseService _PrintLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = OrdersPrintDao;
            _printLogisticsBaseService = _PrintLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            // One report per service instance. The FetchRecord handler is attached once here, so
            // every print through this instance uses the same handler.
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }
        #endregion

        /// <summary>
        /// 物流打印
        /// </summary>
        /// <param name="dicPrinterNameAndSinglePrint"></param>
        /// <param name="message"></param>
        public void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message)
        {
            // Stored on the instance before any printer is handled; a later call replaces it.
            _dicPrinterNameAndSinglePrint = dicPrinterNameAndSinglePrint;

            // Printers are handled one after another in the dictionary's key order, all sharing
            // the same message string passed by reference.
            foreach (var printer_name in dicPrinterNameAndSinglePrint.Keys)
            {
                Printed(printer_name, ref message);
            }
        }

        /// <summary>
        /// 将bill_order转换成commonOrder
        /// </summary>
        /// <param name="bill_order"></param>
        /// <returns></returns>
        public Bill_orders ConvertToCommonOrder(Bill_order bill_order)
        {
            // Only the listed fields are copied, and any other Bill_orders property keeps its
            // default. Values are assigned directly, so reference-typed ones point to the same
            // objects as in the source order.
            return new Bill_orders
            {
                Receiverdistrictid = bill_order.Receiverdistrictid,
                Deliveryaddressid = bill_order.Deliveryaddressid,
                Receivermobile = bill_order.Receivermobile,
                Receiverphone = bill_order.Receiverphone,
                Logisticscompanyid = bill_order.Logisticscompanyid,
                Logisticsno = bill_order.Logisticsno,
                Receiverstreetaddress = bill_order.Receiverstreetaddress,
                Receivername = bill_order.Receivername,
                JoinProvince = bill_order.JoinProvince,
                JoinCity = bill_order.JoinCity,
                JoinArea = bill_order.JoinArea,
                JoinDetailAddress = bill_order.JoinDetailAddress,
                CN_ShopID = bill_order.CN_ShopID,
                PrintedShopId = bill_order.PrintedShopId,
                CN_IsFenxiao = bill_order.CN_IsFenxiao,
                CN_IsJoin = bill_order.CN_IsJoin,
                Logisticsprinttmpname = bill_order.Logisticsprinttmpname,
                PrintConfig = bill_order.PrintConfig,
                ShortAddress = bill_order.ShortAddress,
                PackageCenterName = bill_order.PackageCenterName,
                PackageCenterCode = bill_order.PackageCenterCode,
                ShippingBranchName = bill_order.ShippingBranchName,
                ShippingBranchCode = bill_order.ShippingBranchCode,
                Id = bill_order.Id,
                IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint,
                TemplateUrl = bill_order.TemplateUrl,
                IsvUrl = bill_order.IsvUrl,
                RouteCode = bill_order.RouteCode,
                KcSaleCheckInCode = bill_order.KcSaleCheckInCode,
                KcSaleCheckCode = bill_order.KcSaleCheckCode,
                Tradetime = bill_order.Tradetime,
                Shopid = bill_order.Shopid,
                Ordercode = bill_order.Ordercode,
                Buyernick = bill_order.Buyernick,
                EncryptedData = bill_order.EncryptedData,
                Signature = bill_order.Signature,
                Ver = bill_order.Ver
            };
        }

        /// <summary>
        /// 报表打印
        /// </summary>
        private void Report_FetchRecord()
        {
            // The template is looked up from the current dictionary on every fetch, so the
            // dictionary must already be set when the report asks for records.
            var shipTemp = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
            // Filling the report is delegated, passing the report, the order dictionary and the
            // template.
            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, shipTemp);
        }
    }
}
