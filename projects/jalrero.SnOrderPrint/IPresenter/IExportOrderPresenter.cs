// IExportOrderPresenter: the Suning tool's copy of the Vipshop tool's (projects/jalrero.VPHOrderPrint/IPresenter/IExportOrderPresenter.cs); no Suning part holds it.
// IExportOrderPresenter: written from its implementer (ExportOrderPresenter.cs): its public members.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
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
