// IExportOrderDao: the interface of ExportOrderDao (projects/jalrero.YHDOrderPrint/Dao/ExportOrderDao.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IExportOrderDao
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
