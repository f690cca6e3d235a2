/*
 * Prints logistics waybills for several printers, with one background thread per printer.
 * LogisticsPrinted stores the whole printer-to-orders map in a field and starts a thread on
 * Printed for each printer name, passing that name as the argument, so each thread can find its
 * own entry. Report_FetchRecord fills the Grid++ report by getting the ship template for the
 * orders in _dicPrintNoAndOrderList and handing the report, the orders and the template to the
 * print base service. That dictionary and Report are per-instance fields, so whatever code fills
 * them decides which orders a fetch uses.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using grproLib;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderSaleCount.Service
{
    public partial class OrdersPrintLogisticsPluralityService : IOrdersPrintLogisticsPluralityService, IServiceBase
    {
        /// <summary>
        /// 物流打印基础层
        /// </summary>
        private IPrintLogisticsBaseService _printLogisticsBaseService;

        /// <summary>
        /// 报表
        /// </summary>
        private GridppReport Report;

        /// <summary>
        /// 订单列表对象
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;

        /// <summary>
        /// 订单集合
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> _dicPrinterNameAndSinglePrint;

        /// <summary>
        /// 订单打印服务层
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;

        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        /// <summary>
        /// 构造传入dao层
        /// </summary>
        /// <param name="OrdersPrintDao">数据层对象</param>
        /// <param name="_PrintLogisticsBaseService">物流打印基础层</param>
        public OrdersPrintLogisticsPluralityService(IOrdersPrintDao OrdersPrintDao, IPrintLogisticsBaseService _PrintLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = OrdersPrintDao;
            _printLogisticsBaseService = _PrintLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
        }

        /// <summary>
        ///打印物流面单
        /// </summary>
        /// <param name="dicPrinterNameAndSinglePrint">打印机名称及需要打印的物流单号，订单列表</param>
        public void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint)
        {
            // Stored before any thread starts, because each thread gets only its printer name and
            // reads its orders from this field.
            _dicPrinterNameAndSinglePrint = dicPrinterNameAndSinglePrint;
            foreach (string item in dicPrinterNameAndSinglePrint.Keys)
            {
                System.Threading.Thread thread = new System.Threading.Thread(Printed);
                thread.IsBackground = true;
                thread.Start(item);
                // The calling thread sleeps 3 seconds after each start. With three printers, the
                // call returns after about 9 seconds.
                System.Threading.Thread.Sleep(3000);//每台打印机间隔3秒
            }
        }

        /// <summary>
        ///打印完成的回调属性
        /// </summary>
        private void Report_FetchRecord()
        {
            // Reads _dicPrintNoAndOrderList at the moment the report asks for records, so it must
            // hold the orders for this report by then.
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate shiptemp = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, shiptemp); //回传打印状态

        }
    }

}
