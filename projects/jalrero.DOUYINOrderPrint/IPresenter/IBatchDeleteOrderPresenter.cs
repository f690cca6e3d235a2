// IBatchDeleteOrderPresenter: the presenter interface of BatchDeleteOrderPresenter, written from it and OrderListPresenter's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderPresenter
    {
        DialogResult Start(IList<int> orderCode);
        void Dispose();
    }
}
