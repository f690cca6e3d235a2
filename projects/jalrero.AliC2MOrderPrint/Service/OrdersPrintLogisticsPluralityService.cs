// OrdersPrintLogisticsPluralityService: no part of this tool holds it; written after the Taobao order tool's OrdersPrintLogisticsPluralityService (projects/jalrero.OrderPrint/Service/OrdersPrintLogisticsPluralityService.cs), in this tool's namespace.
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.DbEntity;
using grproLib;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.Service
{
    public partial class OrdersPrintLogisticsPluralityService : IOrdersPrintLogisticsPluralityService, IServiceBase
    {
        private IPrintLogisticsBaseService _printLogisticsBaseService;
        private GridppReport Report = null; //报表组件
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;

        private Dictionary<string, Dictionary<string, IList<Bill_order>>> _dicPrinterNameAndSinglePrint;

        private IOrdersPrintDao _ordersPrintDao;
        private Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        /// <summary>
        /// All three dependencies come in through the constructor; none is checked for null here.
        /// </summary>
        public OrdersPrintLogisticsPluralityService(IOrdersPrintDao OrdersPrintDao, IPrintLogisticsBaseService _PrintLogisticsBaseService, Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService caiNiaoPrintSetService)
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
        /// <param name="dicPrinterNameAndSinglePrint"></param>
        /// <param name="message"></param>
        public void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint,
                                     ref string message)
        {
            // Stored for the whole run so each per-shop print can look up its own printer and
            // order map from the same dictionary.
            _dicPrinterNameAndSinglePrint = dicPrinterNameAndSinglePrint;
            // Each key is printed in turn; a message set by one shop can be overwritten by a later
            // one, since they share the same ref string.
            foreach (string shopName in dicPrinterNameAndSinglePrint.Keys)
            {
                //转入打印
                Printed(shopName, ref message);
            }
        }

        /// <summary>
        /// Copies field by field into the common order type used by the cloud printing service; a
        /// field left out here reaches that service with its default value.
        /// </summary>
        public Jalrero.OrderCommon.Common.DbEntity.Bill_orders ConvertToCommonOrder(Bill_order bill_order)
        {
            Jalrero.OrderCommon.Common.DbEntity.Bill_orders order = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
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
            order.Buyermessage =bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.KcSaleCheckInCode = bill_order.KcSaleCheckInCode;
            order.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            order.Tradetime = bill_order.Tradetime;
            order.Shopid = bill_order.Shopid;
            order.Ordercode = bill_order.Ordercode;
            // Buyernick was already copied above; the repeated assignment gives the same value.
            order.Buyernick = bill_order.Buyernick;
            order.EncryptedData = bill_order.EncryptedData;
            order.Signature = bill_order.Signature;
            order.Ver = bill_order.Ver;
            return order;
        }

        /// <summary>
        /// The shipping template is looked up from the current order map on every fetch, so the map
        /// must be set before the report asks for records.
        /// </summary>
        private void Report_FetchRecord()
        {
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate shipTemp = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, shipTemp);
        }
    }
}
