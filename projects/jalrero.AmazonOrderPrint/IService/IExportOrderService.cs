// IExportOrderService: the service interface of ExportOrderService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.CommonDialog.Common;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.AmazonOrderPrint.IService
{
    public interface IExportOrderService
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
