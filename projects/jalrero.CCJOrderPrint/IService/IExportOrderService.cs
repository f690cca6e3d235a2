// IExportOrderService: the interface of ExportOrderService (part 022), written from it with its public members (no part of this tool holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IService;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IExportOrderService
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
