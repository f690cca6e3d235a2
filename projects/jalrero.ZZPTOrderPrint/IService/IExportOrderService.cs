// IExportOrderService: the service interface that ExportOrderPresenter calls, written from that caller after the Kuaishou tool's copy (no ZZPT part holds it or an implementer).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IDao;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IExportOrderService
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
