// IExportOrderPresenter: the interface of the tool's ExportOrderPresenter, which the order list presenter and the export views call (no part holds either).
using System.Collections.Generic;
using System.Data;
using jalrero.PelvaRix.DbEntity;

namespace jalrero.PelvaRix.IPresenter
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
