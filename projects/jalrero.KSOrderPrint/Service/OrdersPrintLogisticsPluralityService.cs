/*
 * Prints logistics waybills for several printers in one pass, with each printer key mapping to a
 * set of orders grouped by logistics number. LogisticsPrinted stores the whole printer map in a
 * field and calls Printed once per printer, passing the same message by reference each time. One
 * Grid++ report lives for the life of the service, and its FetchRecord handler supplies data
 * whenever the report pulls records. That handler reads the current logistics-number map, looks up
 * the ship template from the DAO on every fetch, and hands both to the shared logistics print
 * service. ConvertToCommonOrder copies a Bill_order into a Bill_orders, field by field.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using grproLib;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;

namespace jalrero.KSOrderPrint.Service
{
    public partial class OrdersPrintLogisticsPluralityService : IOrdersPrintLogisticsPluralityService, IServiceBase
    {

        #region 成员
        /// <summary>
        /// Shared logistics print service; Report_FetchRecord passes it the report, the current map
        /// and the template so it can fill the records.
        /// </summary>
        private IPrintLogisticsBaseService _printLogisticsBaseService;//物流打印基类
        /// <summary>
        /// Created once per service instance in the constructor and reused for every print, so any
        /// state it holds carries across calls.
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// Keyed by logistics number; Report_FetchRecord reads whatever this holds at the moment
        /// the report fetches, so it must be set before a print starts.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;//物流单号和订单的对应集合
        /// <summary>
        /// Outer key is the printer name, inner map is logistics number to orders; LogisticsPrinted
        /// replaces it on every call.
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> _dicPrinterNameAndSinglePrint;//打印机名称和物流面单集合的对应集合 
        private IOrdersPrintDao _ordersPrintDao;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        #endregion

        /// <summary>
        /// The FetchRecord handler is attached only here, once per instance, so each record fetch
        /// runs Report_FetchRecord exactly once no matter how many prints follow.
        /// </summary>
        public OrdersPrintLogisticsPluralityService(IOrdersPrintDao OrdersPrintDao,
            IPrintLogisticsBaseService _PrintLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = OrdersPrintDao;
            _printLogisticsBaseService = _PrintLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }
        /// <summary>
        /// 物流打印
        /// </summary>
        /// <param name="dicPrinterNameAndSinglePrint">打印机名称，物流面单集合</param>
        public void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message)
        {
            // Set before the loop, so the field holds this call's full printer map while each
            // printer is processed.
            _dicPrinterNameAndSinglePrint = dicPrinterNameAndSinglePrint;
            // One Printed call per printer key, all sharing the same message; an empty dictionary
            // prints nothing and leaves message unchanged.
            foreach (var printer in dicPrinterNameAndSinglePrint.Keys)
            {
                Printed(printer, ref message);
            }
        }

        /// <summary>
        /// Copies only the listed properties; any Bill_orders property not assigned here keeps its
        /// default value. JDPromiseType on the source feeds JdPromiseType on the result.
        /// </summary>
        public Bill_orders ConvertToCommonOrder(Bill_order bill_order)
        {
            Bill_orders order = new Bill_orders();
            order.Receiverdistrictid = bill_order.Receiverdistrictid;
            order.Deliveryaddressid = bill_order.Deliveryaddressid;
            order.Receivermobile = bill_order.Receivermobile;
            order.Receiverphone = bill_order.Receiverphone;
            order.Logisticscompanyid = bill_order.Logisticscompanyid;
            order.Logisticsno = bill_order.Logisticsno;
            order.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            order.Receivername = bill_order.Receivername;
            order.JoinProvince = bill_order.JoinProvince;
            order.JoinCity = bill_order.JoinCity;
            order.JoinArea = bill_order.JoinArea;
            order.JoinDetailAddress = bill_order.JoinDetailAddress;
            order.CN_ShopID = bill_order.CN_ShopID;
            order.PrintedShopId = bill_order.PrintedShopId;
            order.CN_IsFenxiao = bill_order.CN_IsFenxiao;
            order.CN_IsJoin = bill_order.CN_IsJoin;
            order.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            order.PrintConfig = bill_order.PrintConfig;
            order.ShortAddress = bill_order.ShortAddress;
            order.PackageCenterName = bill_order.PackageCenterName;
            order.PackageCenterCode = bill_order.PackageCenterCode;
            order.ShippingBranchName = bill_order.ShippingBranchName;
            order.ShippingBranchCode = bill_order.ShippingBranchCode;
            order.Id = bill_order.Id;
            order.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.IsvUrl = bill_order.IsvUrl;
            order.RouteCode = bill_order.RouteCode;
            order.Buyernick = bill_order.Buyernick;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.KcSaleCheckInCode = bill_order.KcSaleCheckInCode;
            order.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            order.Tradetime = bill_order.Tradetime;
            order.Shopid = bill_order.Shopid;
            order.Ordercode = bill_order.Ordercode;
            order.Buyernick = bill_order.Buyernick;
            order.EncryptedData = bill_order.EncryptedData;
            order.Signature = bill_order.Signature;
            order.Ver = bill_order.Ver;
            order.Receiverdistrict = bill_order.Receiverdistrict;
            order.originalCrossCodeAndTabletrolleyCode = bill_order.originalCrossCodeAndTabletrolleyCode;
            order.destinationCrossCodeAndTabletrolleyCode = bill_order.destinationCrossCodeAndTabletrolleyCode;
            order.Road = bill_order.Road;
            order.JDPackgeNum = bill_order.JDPackgeNum;
            order.JdLogisticsNo = bill_order.JdLogisticsNo;
            order.StartStation = bill_order.StartStation;
            order.EndStation = bill_order.EndStation;
            order.JdPromiseType = bill_order.JDPromiseType;
            order.SiteName = bill_order.SiteName;
            order.JDTransType = bill_order.JDTransType;
            order.Logisticsprinttime = bill_order.Logisticsprinttime;
            // Payacounttype is turned into text with ToString, because the target holds it as a
            // string.
            order.Payacounttype = bill_order.Payacounttype.ToString();
            return order;
        }

        /// <summary>
        /// The template is fetched from the DAO on every record fetch, based on the current map,
        /// rather than cached in a field.
        /// </summary>
        private void Report_FetchRecord()
        {
            Sys_shipTemplate shipTemp = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, shipTemp);
        }
    }
}
