/*
 * Prints logistics labels for orders already grouped by printer. LogisticsPrinted keeps the
 * printer-name map in a field and calls Printed once per printer name, passing the same message
 * reference each time so text can accumulate. ConvertToCommonOrder copies an order into the
 * Bill_orders model used for printing. Report_FetchRecord fills the report's records from
 * _dicPrintNoAndOrderList, using the ship template the DAO finds for those orders. That field must
 * therefore hold the current batch before the report asks for records.
 */
using System.Collections.Generic;

using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using ICaiNiaoPrintSetService = Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService;
using grproLib;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Service
{
    public partial class OrdersPrintLogisticsPluralityService : IOrdersPrintLogisticsPluralityService, IServiceBase
    {
        /// <summary>
        /// 报表打印接口
        /// </summary>
        private IPrintLogisticsBaseService _printLogisticsBaseService;

        /// <summary>
        /// Report object that Report_FetchRecord hands to the base service when filling records.
        /// </summary>
        private GridppReport Report = null;
        /// <summary>
        /// 打印单前ID->订单列表
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        /// <summary>
        /// 平台多张打印数量
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> _dicPrinterNameAndSinglePrint;
        /// <summary>
        /// 单据dao
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// 菜鸟接口
        /// </summary>
        ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        public OrdersPrintLogisticsPluralityService(IOrdersPrintDao OrdersPrintDao, IPrintLogisticsBaseService _PrintLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            this._ordersPrintDao = OrdersPrintDao;
            _printLogisticsBaseService = _PrintLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
        }

        /// <summary>
        /// 物流打印
        /// </summary>
        /// <param name="dicPrinterNameAndSinglePrint"></param>
        /// <returns></returns>
        public void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref  string message)
        {
            // The whole map is stored before any printing starts and is replaced on each call.
            _dicPrinterNameAndSinglePrint = dicPrinterNameAndSinglePrint;
            // Printers are handled in the dictionary's enumeration order. An empty map prints
            // nothing and leaves message as it was. A null map throws on the Keys access.
            foreach (var printerName in dicPrinterNameAndSinglePrint.Keys)
            {

                Printed(printerName, ref message);
            }
        }
        /// <summary>
        /// 将发货单信息转化为打印单信息需要的模型
        /// </summary>
        /// <param name="bill_order"></param>
        /// <returns></returns>
        public Bill_orders ConvertToCommonOrder(Bill_order bill_order)
        {
            // Only the properties listed here are carried over; any other Bill_orders property
            // keeps its default value. Reference-typed values are shared with the source order,
            // not cloned. A null argument throws NullReferenceException.
            return new Bill_orders
            {
                Receiverdistrictid = bill_order.Receiverdistrictid,//照着复制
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
                Buyernick = bill_order.Buyernick,
                Buyermessage = bill_order.Buyermessage,
                Orderremark = bill_order.Orderremark,
                KcSaleCheckInCode = bill_order.KcSaleCheckInCode,
                KcSaleCheckCode = bill_order.KcSaleCheckCode,
                Tradetime = bill_order.Tradetime,
                Shopid = bill_order.Shopid,
                Ordercode = bill_order.Ordercode,
                EncryptedData=bill_order.EncryptedData,
                Signature=bill_order.Signature,
                Ver=bill_order.Ver
            };
        }
        /// <summary>
        /// 数据打印
        /// </summary>
        private void Report_FetchRecord()
        {
            // The template is looked up again on every fetch, from the same orders the report is
            // about to read, so the two stay in step.
            var shipTemp = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, shipTemp);
        }
    }
}
