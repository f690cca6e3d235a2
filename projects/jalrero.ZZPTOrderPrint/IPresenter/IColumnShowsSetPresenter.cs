// IColumnShowsSetPresenter: the interface of ColumnShowsSetPresenter, written from its implementer (its public members).
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.DbEntity;
using System.Windows.Forms;
using jalrero.ZZPTOrderPrint.View;

namespace jalrero.ZZPTOrderPrint.IPresenter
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
