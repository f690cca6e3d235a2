// IExportOrderDao: written from its implementer ExportOrderDao.cs (no part holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IExportOrderDao
    {
        string ToolCode { get; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(int searchType, object data);
    }
}
