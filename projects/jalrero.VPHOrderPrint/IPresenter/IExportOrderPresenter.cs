// IExportOrderPresenter: written from its implementer (ExportOrderPresenter.cs): its public members.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;

namespace jalrero.VPHOrderPrint.IPresenter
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
