// The constructors of the print services of part 255 (OrdersPrintLogisticsSingleService, OrdersPrintDeliveryService), which no part of this tool
// holds: their dao, report-filling base services and report, as the Kuaishou tool's (109_jalreroKSOrderPrintService).
using grproLib;
using Jalrero.OrderCommon.DzmdInfo.IService;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.Service
{
    public partial class OrdersPrintLogisticsSingleService
    {
        public OrdersPrintLogisticsSingleService(IOrdersPrintDao ordersPrintDao, IPrintLogisticsBaseService printLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printLogisticsBaseService = printLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }
    }
}

namespace jalrero.WeldeNo.Service
{
    // OrdersPrintDeliveryService (constructor): the dao, report-filling base service and report that the delivery-note print service (part 255)
    // uses and no part of this tool sets, as the Kuaishou tool's (109_jalreroKSOrderPrintService).
    public partial class OrdersPrintDeliveryService
    {
        public OrdersPrintDeliveryService(IOrdersPrintDao ordersPrintDao, IPrintDeleverBaseService printDeleverBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printDeleverBaseService = printDeleverBaseService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }
    }
}
