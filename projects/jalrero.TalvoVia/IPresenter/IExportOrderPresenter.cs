// IExportOrderPresenter: the presenter interface of ExportOrderPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IExportOrderPresenter
    {
        IList<int> ExportOrderIdList { get; set; }
        void Start();
        void SettintExportColumns();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable();
    }
}
