// IColumnShowsSetPresenter: the presenter interface of ColumnShowsSetPresenter, written from it and its callers (OrderListPresenter, ColumnShowsSetView) (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IColumnShowsSetPresenter
    {
        DialogResult Start();
        void Dispose();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
    }
}
