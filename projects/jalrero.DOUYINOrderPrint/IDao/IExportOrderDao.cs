// IExportOrderDao: the dao interface of ExportOrderDao, written from it (no part holds it).
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.Dao;
using jalrero.DOUYINOrderPrint.DbEntity.Enum;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IDao;

namespace jalrero.DOUYINOrderPrint.IDao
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
