// IExportOrderPresenter: the presenter interface of ExportOrderPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.IPresenter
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
