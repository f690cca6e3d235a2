// IExportOrderService: written from its implementer (ExportOrderService.cs), the members it offers publicly.
using Jalrero.OrderCommon.Common;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IExportOrderService
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
