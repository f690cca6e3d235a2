// ExportOrderService: the order export's service (导出订单), after the Taobao order tool's (136_jalreroOrderPrintService), for this tool's
// ExportOrderDao: the export table has a row per order line (the export fields hold the products' columns), the unshipped-order table its own.
using System.Collections.Generic;
using System.Data;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.VPHOrderPrint.Service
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
            return _dao.GetExportOrderTable(orderIdList, false);
        }

        public DataTable GetWaitSendOrderTable(IList<int> orderIdList)
        {
            return _dao.GetWaitSendOrderTable(orderIdList);
        }
    }
}
