// IExportOrderPresenter: the interface of ExportOrderPresenter, written from its implementer (its public members).
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.View;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity;
using System.Data;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IExportOrderPresenter
    {
        IList<int> ExportOrderIdList { get; set; }
        IList<Bill_order> _listOrder { get; set; }
        void Start();
        void Start(IList<Bill_order> listOrder);
        void SettintExportColumns();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable();
        DataTable GetExportListOrderTable();
    }
}
