// IExportOrderPresenter: the presenter interface of ExportOrderPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IExportOrderPresenter
    {
        void Start();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable();
        IList<int> ExportOrderIdList { get; set; }
    }
}
