// ExportOrderService: the order export's service (导出订单), after the Taobao order tool's (136_jalreroOrderPrintService); no part of this tool holds it.
using System.Collections.Generic;
using System.Data;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Service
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
    }
}
