// IExportOrderService: written from its implementer ExportOrderService.cs (no part holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IExportOrderService
    {
        string ToolCode { get; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, System.Collections.Generic.IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(int searchType, object data);
    }
}
