// IExportOrderDao: the interface of ExportOrderDao, written from its caller ExportOrderService (no part holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IExportOrderDao
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
