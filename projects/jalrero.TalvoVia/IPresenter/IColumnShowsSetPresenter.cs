// IColumnShowsSetPresenter: the presenter interface of ColumnShowsSetPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.IPresenter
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
