// IExportOrderPresenter: the presenter interface that OrderListPresenter opens its dialog through, written from its calls and its export views' (no part of this tool holds it or its presenter).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IExportOrderPresenter
    {
        IList<int> ExportOrderIdList { get; set; }
        void Start();
        void SettintExportColumns();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        System.Data.DataTable GetExportOrderTable();
    }
}
