// IColumnShowsSetPresenter: the interface of ColumnShowsSetPresenter, written from its implementer (its public members).
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.DbEntity;
using System.Windows.Forms;
using jalrero.DDDDOrderPrint.View;

namespace jalrero.DDDDOrderPrint.IPresenter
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
