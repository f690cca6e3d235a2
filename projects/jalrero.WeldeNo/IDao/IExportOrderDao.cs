// IExportOrderDao: the interface of ExportOrderDao (no part holds it), written from its implementer's public members.
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity.Enum;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IExportOrderDao
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
        DataTable GetExportOrderTable(Dictionary<int,IList<int>> sysIdAndOrderIdList);
    }
}
