// IExportOrderService: the interface of ExportOrderService (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Data;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
{
    public interface IExportOrderService
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
        DataTable GetExportOrderTable(Dictionary<int, IList<int>> sysIdAndOrderIdList);
    }
}
