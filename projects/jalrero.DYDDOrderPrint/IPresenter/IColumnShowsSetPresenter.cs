// IColumnShowsSetPresenter: the interface of ColumnShowsSetPresenter, written from its implementer (its public members).
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.DbEntity;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.IPresenter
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
