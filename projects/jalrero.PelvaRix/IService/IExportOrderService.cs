// IExportOrderService: the service interface of ExportOrderService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IDao;

namespace jalrero.PelvaRix.IService
{
    public interface IExportOrderService
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
        string ToolCode { get; set; }
    }
}
