// IExportOrderService: the interface that ExportOrderService implements and its callers use (no part holds it); written from ExportOrderService's public members.
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using System.Data;
using Jalrero.OrderCommon.Common;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IExportOrderService
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
