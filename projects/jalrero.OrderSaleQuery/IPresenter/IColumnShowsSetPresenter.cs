// IColumnShowsSetPresenter: the interface of the order query tool's ColumnShowsSetPresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.IPresenter
{
    public interface IColumnShowsSetPresenter
    {
        DialogResult Start();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void Dispose();
    }
}
