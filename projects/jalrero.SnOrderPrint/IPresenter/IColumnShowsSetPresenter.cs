// IColumnShowsSetPresenter: the presenter interface of ColumnShowsSetPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IColumnShowsSetPresenter
    {
        DialogResult Start();
        void Dispose();
    }
}
