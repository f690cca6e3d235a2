// IExportOrderDao: the interface of ExportOrderDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;

using Renrafen.ToolBox.Tool;
using jalrero.ELMDDOrderPrint.DbEntity.Enum;
using jalrero.Common;

namespace jalrero.ELMDDOrderPrint.IDao
{
    public interface IExportOrderDao
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList, bool isExportOrder);
        DataTable GetExportOrderTable(IList<Bill_order> listOrder);
        void GetData(Bill_order order, Bill_orderProduct billOrderProduct, ref System.Data.DataTable resultDt);
    }
}
