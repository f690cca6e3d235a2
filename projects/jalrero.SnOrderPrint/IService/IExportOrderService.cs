// IExportOrderService: the interface of ExportOrderService (projects/jalrero.SnOrderPrint/Service/ExportOrderService.cs), written from that implementer; no part holds it.
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IExportOrderService
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
