// This tool's copy of the PDD tool's written half (projects/jalrero.PDDOrderPrint/Service). The half of OrdersPrintLogisticsPluralityService (part 146) that no part holds: its constructor (the dao, print base service, cloud print
// service and report it is handed) and Printed, which prints the express slips of one printer's orders with their template through the
// first half's PrintBaseData (in pages of 100); written after the PDD-factory (DDDD) tool's half of the same class.
using System.Collections.Generic;
using grproLib;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.DzmdInfo.IService;

namespace jalrero.MTOrderPrint.Service
{
    public partial class OrdersPrintLogisticsPluralityService
    {
        public OrdersPrintLogisticsPluralityService(IOrdersPrintDao ordersPrintDao, IPrintLogisticsBaseService printLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printLogisticsBaseService = printLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            _dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }

        /// <summary>
        /// 打印一台打印机的快递单（打印编号 -> 订单）
        /// </summary>
        private void Printed(string printerName, ref string message)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = _dicPrinterNameAndSinglePrint[printerName];
            _shipTemp = _ordersPrintDao.GetShipTemp(dicPrintNoAndOrderList);
            ExcuteUseProgessBar.Excute("打印快递单", PrintBaseData, dicPrintNoAndOrderList, Report, printerName, _shipTemp);
        }
    }
}
