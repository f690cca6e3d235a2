// IColumnShowsSetPresenter: the interface of a dialog presenter that OrderListPresenter opens (列表显示设置) and whose saved widths the list reads;
// no part of this tool holds it, written from those callers.
using System.Collections.Generic;
using System.Windows.Forms;

namespace jalrero.CaiGouDan.IPresenter
{
    public interface IColumnShowsSetPresenter
    {
        DialogResult Start();
        Dictionary<string, int> GetColumnWidths();
        void Dispose();
    }
}
