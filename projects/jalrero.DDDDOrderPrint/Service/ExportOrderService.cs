// ExportOrderService: the order export's service (导出订单), after the Taobao order tool's (136_jalreroOrderPrintService), as the Mengtui tool's:
// the export table has a row per order line (the export fields hold the products' columns), the unshipped-order table its own.
using System.Collections.Generic;
using System.Data;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.Service
{
    public class ExportOrderService : IExportOrderService, IServiceBase
    {
        private readonly IExportOrderDao _dao;

        public ExportOrderService(IExportOrderDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_exportField> GetAllExportField()
        {
            return _dao.GetAllExportField();
        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            return _dao.GetExportOrderTable(orderIdList);
        }

        public DataTable GetWaitSendOrderTable(IList<int> orderIdList)
        {
            return _dao.GetWaitSendOrderTable(orderIdList);
        }
    }
}
