// IExportOrderPresenter: the interface of ExportOrderPresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Data;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IExportOrderPresenter
    {
        void Start();
        void SettintExportColumns();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList,IList<Bill_exportField> choosedFieldList);
        System.Collections.Generic.IList<int> ExportOrderIdList { get; set; }
        System.Data.DataTable GetExportOrderTable();
        Dictionary<int, IList<int>> sysIdAndOrderIdList { get; set; }
        System.Data.DataTable GetExportOrderTableNew();
    }
}
