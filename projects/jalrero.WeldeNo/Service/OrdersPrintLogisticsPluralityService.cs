/*
 * Prints logistics waybills for several printers and converts local orders into the shared
 * Bill_orders type. LogisticsPrinted keeps the whole printer-to-batches map in a field and calls
 * Printed once per printer name, sharing one message by reference. Report_FetchRecord looks up the
 * ship template for the current _dicPrintNoAndOrderList through the DAO, then passes the report,
 * orders and template to IPrintLogisticsBaseService, so that field must hold the current batch
 * when records are fetched. SetNewPoint forwards positioning arguments to the same base service.
 */
using System.Collections.Generic;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IDao;
using Renrafen.ToolBox.Common;
using grproLib;
using Renrafen.CommonUtil;
using jalrero.WeldeNo.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
namespace jalrero.WeldeNo.Service
{
    public partial class OrdersPrintLogisticsPluralityService : IOrdersPrintLogisticsPluralityService, IServiceBase
    {
        IPrintLogisticsBaseService _printLogisticsBaseService;
        private GridppReport Report;
        /// <summary>
        /// This is the batch Report_FetchRecord reads, keyed by print number; it has to hold the
        /// current batch before the report fetches records.
        /// </summary>
        Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        /// <summary>
        /// Maps each printer name to that printer's batches, each keyed by print number; every
        /// LogisticsPrinted call replaces it.
        /// </summary>
        Dictionary<string, Dictionary<string, IList<Bill_order>>> _dicPrinterNameAndSinglePrint;
        private IOrdersPrintDao _ordersPrintDao;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        public OrdersPrintLogisticsPluralityService(IOrdersPrintDao OrdersPrintDao, IPrintLogisticsBaseService _PrintLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = OrdersPrintDao;
            _printLogisticsBaseService = _PrintLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
        }

        /// <summary>
        /// 物流单打印
        /// </summary>
        /// <param name="dicPrinterNameAndSinglePrint">打印机和单联物流单的集合</param>
        public void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message)
        {

            // The full map is stored before the loop so per-printer printing can read it from the
            // field. Keys are visited in dictionary order, and message is shared across all
            // printers by reference.
            _dicPrinterNameAndSinglePrint = dicPrinterNameAndSinglePrint;
            foreach (string key in dicPrinterNameAndSinglePrint.Keys)
            {
                Printed(key, ref message);
            }
        }

        /// <summary>
        /// 转换为Common的公共订单
        /// </summary>
        /// <param name="bill_order"></param>
        /// <returns></returns>
        public Bill_orders ConvertToCommonOrder(Bill_order bill_order)
        {
            // Copies receiver, address, logistics, template, cloud-print, buyer, shop and
            // encrypted-data fields one by one. Any Bill_order field not assigned here keeps the
            // Bill_orders default, so a field needed downstream must be added to this list.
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

            // The encrypted receiver data, its signature and its version are copied as they are;
            // nothing here decrypts or checks them.
            order.EncryptedData = bill_order.EncryptedData;
            order.Signature = bill_order.Signature;
            order.Ver = bill_order.Ver;

            order.PddReceiverDistrict = bill_order.PddReceiverDistrict;
            order.PddReceiverdistrictid = bill_order.PddReceiverdistrictid; 
            return order;
        }

        /// <summary>
        /// 报表的FetchRecord
        /// </summary>
        private void Report_FetchRecord()
        {
            // The template is looked up from the current batch on every fetch, before the report,
            // orders and template go to the base service.
            Sys_shipTemplate shipTemplate = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);

            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, shipTemplate);

        }

        /// <summary>
        /// 设置左上角绝对坐标
        /// </summary>
        private void SetNewPoint(string surfaceId, string type, string group, string url, string projectCode)
        {
            _printLogisticsBaseService.SetNewPoint(surfaceId,type,group,url,projectCode);
           
        }
    }
}
