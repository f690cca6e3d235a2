// IExportOrderDao: the dao interface of ExportOrderDao, written from it (no part holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IExportOrderDao
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
        DataTable GetExportOrderTable(IList<Bill_order> listOrder);
    }
}
