// IExportOrderPresenter: the interface of the order query tool's ExportOrderPresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Data;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.IPresenter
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
