// IExportOrderService: the service interface of ExportOrderService, written from its caller ExportOrderPresenter (no part holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IService
{
    public interface IExportOrderService
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
