/*
 * Prints logistics waybills grouped by printer. LogisticsPrinted stores the whole printer-to-batch
 * map in a field and calls Printed once per printer name, passing the same message reference each
 * time. ConvertToCommonOrder maps a local order onto the Bill_orders type from the OrderCommon
 * library. Report_FetchRecord supplies the report's data by looking up the ship template for the
 * current batch and handing the Report and batch fields to the base print service. It reads Report
 * and _dicPrintNoAndOrderList as they stand when it runs, so both must be assigned before the
 * report fetches its data.
 */
using System.Collections.Generic;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using System.Collections;
using System.Windows.Forms;
using grproLib;
using Pop;
using Pop.Mark.Render;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.HelpService;
using Jalrero.OrderCommon.Common.Service;
using Jalrero.OrderCommon.CaiNiao.HelpService;
using Jalrero.OrderCommon.DzmdInfo.Enum;
using Newtonsoft.Json;
using Renrafen.ApiClient;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DzmdInfo.IService;
using CcjSdk.BizCommon;
using CcjSdk.BizCommon.Model;
using CcjSdk.Services.BaseCommon;
using jalrero.CCJOrderPrint.Entity;
using Jalrero.OrderCommon.DzmdInfo.Enum.Cainiao;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// 物流面单打印实现类
    /// </summary>
    public partial class OrdersPrintLogisticsPluralityService : IOrdersPrintLogisticsPluralityService
    {
        private IPrintLogisticsBaseService _printLogisticsBaseService;//物流面单打印基类
        /// <summary>
        /// Report_FetchRecord fills this object, so it must be the report being printed when that
        /// callback runs.
        /// </summary>
        private GridppReport Report;//物流报表对象
        /// <summary>
        /// Holds the batch currently being printed; Report_FetchRecord passes it to both the DAO
        /// and the base service.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;//面单号和订单列表
        /// <summary>
        /// The outer key is the printer name, and each inner dictionary has the same shape as
        /// _dicPrintNoAndOrderList. LogisticsPrinted replaces it on every call.
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> _dicPrinterNameAndSinglePrint;//打印机名称与单个打印对应关键
        private IOrdersPrintDao _ordersPrintDao;//数据库操作
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;//菜鸟打印助手打印设置

        /// <summary>
        /// Stores the three collaborators; Report and both dictionaries stay null until the
        /// printing code assigns them.
        /// </summary>
        public OrdersPrintLogisticsPluralityService(IOrdersPrintDao OrdersPrintDao,
            IPrintLogisticsBaseService _PrintLogisticsBaseService,
            ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = OrdersPrintDao;
            _printLogisticsBaseService = _PrintLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
        }

        /// <summary>
        /// 物流打印
        /// </summary>
        /// <param name="dicPrinterNameAndSinglePrint">打印服务名单个打印列表</param>
        /// <param name="message">信息</param>
        public void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message)
        {
            // Kept in a field so code reached from Printed can read the whole map. Printed runs
            // once per printer, in the dictionary's enumeration order, and all calls share the one
            // message reference.
            _dicPrinterNameAndSinglePrint = dicPrinterNameAndSinglePrint;
            foreach (var printerName in dicPrinterNameAndSinglePrint.Keys)
            {
                Printed(printerName, ref message);
            }
        }

        /// <summary>
        /// 转换成通用订单类型
        /// </summary>
        /// <param name="bill_order"></param>
        /// <returns></returns>
        public Bill_orders ConvertToCommonOrder(Bill_order bill_order)
        {
            // Only the properties assigned below are copied, one by one; any other property of
            // Bill_orders keeps its default. A new field on Bill_order must therefore be added
            // here to appear on the converted order.
            Bill_orders billOrders = new Bill_orders();
            billOrders.Receiverdistrictid = bill_order.Receiverdistrictid;
            billOrders.Deliveryaddressid = bill_order.Deliveryaddressid;
            billOrders.Receivermobile = bill_order.Receivermobile;
            billOrders.Receiverphone = bill_order.Receiverphone;
            billOrders.Logisticscompanyid = bill_order.Logisticscompanyid;
            billOrders.Logisticsno = bill_order.Logisticsno;
            billOrders.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            billOrders.Receivername = bill_order.Receivername;
            billOrders.JoinProvince = bill_order.JoinProvince;
            billOrders.JoinCity = bill_order.JoinCity;
            billOrders.JoinArea = bill_order.JoinArea;
            billOrders.JoinDetailAddress = bill_order.JoinDetailAddress;
            billOrders.CN_ShopID = bill_order.CN_ShopID;
            billOrders.PrintedShopId = bill_order.PrintedShopId;
            billOrders.CN_IsFenxiao = bill_order.CN_IsFenxiao;
            billOrders.CN_IsJoin = bill_order.CN_IsJoin;
            billOrders.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            billOrders.PrintConfig = bill_order.PrintConfig;
            billOrders.ShortAddress = bill_order.ShortAddress;
            billOrders.PackageCenterName = bill_order.PackageCenterName;
            billOrders.PackageCenterCode = bill_order.PackageCenterCode;
            billOrders.ShippingBranchName = bill_order.ShippingBranchName;
            billOrders.ShippingBranchCode = bill_order.ShippingBranchCode;
            billOrders.Id = bill_order.Id;
            billOrders.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            billOrders.TemplateUrl = bill_order.TemplateUrl;
            billOrders.IsvUrl = bill_order.IsvUrl;
            billOrders.RouteCode = bill_order.RouteCode;
            billOrders.Buyernick = bill_order.Buyernick;
            billOrders.Buyermessage = bill_order.Buyermessage;
            billOrders.Orderremark = bill_order.Orderremark;
            billOrders.KcSaleCheckInCode = bill_order.KcSaleCheckInCode;
            billOrders.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            billOrders.Tradetime = bill_order.Tradetime;
            billOrders.Shopid = bill_order.Shopid;
            billOrders.Ordercode = bill_order.Ordercode;
            billOrders.Buyernick = bill_order.Buyernick;
            billOrders.EncryptedData = bill_order.EncryptedData;
            billOrders.Signature = bill_order.Signature;
            billOrders.Ver = bill_order.Ver;
            return billOrders;

        }
        /// <summary>
        /// 物流报表打印数据提取回调函数
        /// </summary>
        private void Report_FetchRecord()
        {
            // The ship template is looked up from the current batch first, so the base service
            // fills the report using that template together with the batch's orders.
            Sys_shipTemplate template = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, template);
        }
    }
}
