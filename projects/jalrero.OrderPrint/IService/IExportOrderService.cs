// IExportOrderService: the service interface of ExportOrderService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;

namespace jalrero.OrderPrint.IService
{
    public interface IExportOrderService
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
