// The interfaces of the tool's export, sort-setting and print-setting services (Service/), written from them and their caller, the
// ToolPresenter (no part of this tool holds them), as the Kuaishou tool's (part 109) are.
using System.Collections.Generic;
using System.Data;
using jalrero.WMOrderPrint.DbEntity;

namespace jalrero.WMOrderPrint.IService
{
    public interface IExportOrderService
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }

    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }

    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
