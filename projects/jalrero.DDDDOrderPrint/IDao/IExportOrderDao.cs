// IExportOrderDao: the interface of ExportOrderDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.DbEntity.Enum;
using jalrero.Common;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IExportOrderDao
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
        DataTable GetWaitSendOrderTable(IList<int> orderIdList);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
    }
}
