// IExportOrderDao: the dao interface that ExportOrderService takes, with the members it calls, in the form it calls them (no part holds it, nor its implementer).
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.SelveFenOrderPrint.DbEntity.Enum;
using jalrero.Common;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IExportOrderDao
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
