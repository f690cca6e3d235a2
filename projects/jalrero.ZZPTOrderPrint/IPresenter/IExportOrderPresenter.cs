// IExportOrderPresenter: the presenter interface of ExportOrderPresenter, written from it (no ZZPT part holds it; as the Kuaishou tool's).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.View;

namespace jalrero.ZZPTOrderPrint.IPresenter
{
    public interface IExportOrderPresenter
    {
        void Start();
        void SettintExportColumns();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable();
        IList<int> ExportOrderIdList { get; set; }
    }
}
