// IExportOrderDao: the dao interface of ExportOrderDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.DbEntity.Enum;
using jalrero.Common;
using RenrafenCommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.IDao
{
    public interface IExportOrderDao
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList,IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }
}
