// The constructors of the print services of part 070 that no part of this tool holds: OrdersPrintDeliveryService and OrdersPrintLogisticsSingleService
// are handed their dao and base services and make their report, whose records their Report_FetchRecord fills, as the sale statistics tool's
// written ones do (projects/jalrero.OrderSaleCount/Service/PrintServices.Constructors.cs, after the Taobao tool's copies in part 136).
using grproLib;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.Service
{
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
