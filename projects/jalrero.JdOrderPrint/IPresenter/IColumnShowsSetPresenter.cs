// IColumnShowsSetPresenter: the presenter interface that OrderListPresenter opens its dialog through, written from its calls and those of
// its dialog ColumnShowsSetView (no part of this tool holds it or its presenter).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IColumnShowsSetPresenter
    {
        DialogResult Start();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void Dispose();
    }
}
