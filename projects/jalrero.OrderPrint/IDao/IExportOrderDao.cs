// IExportOrderDao: the dao interface of ExportOrderDao, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderPrint.DbEntity.Enum;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.IDao
{
    public interface IExportOrderDao
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
