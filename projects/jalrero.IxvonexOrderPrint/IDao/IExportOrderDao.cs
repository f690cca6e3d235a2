// IExportOrderDao: written from its implementer ExportOrderDao (its public members).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.IxvonexOrderPrint.DbEntity;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.IxvonexOrderPrint.Common;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IExportOrderDao
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList,bool isExportOrder);
        void GetData(Bill_order order, Bill_orderProduct billOrderProduct, Bill_LogisticsNoCount billLogisticsNoCount, bool IsEncrypt, ref DataTable resultDt);
    }
}
