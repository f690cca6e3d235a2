// IExportOrderDao: the dao interface of ExportOrderDao, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Text;
using System;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity.Enum;
using jalrero.CCJOrderPrint.DbEntity;

namespace jalrero.CCJOrderPrint.IDao
{
    public interface IExportOrderDao
    {
        IList<Bill_exportField> GetAllExportField();
        DataTable GetExportOrderTable(IList<int> orderIdList);
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        string ToolCode { get; set; }
    }
}
