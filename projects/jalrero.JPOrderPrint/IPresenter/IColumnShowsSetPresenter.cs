// IColumnShowsSetPresenter: the presenter interface of ColumnShowsSetPresenter, written from it (no JP part holds it; as the Amazon tool's).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JPOrderPrint.DbEntity;
using jalrero.JPOrderPrint.IService;
using jalrero.JPOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.JPOrderPrint.IPresenter
{
    public interface IColumnShowsSetPresenter
    {
        ColumnShowsSetView View { get; }
        DialogResult Start();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void Dispose();
    }
}
