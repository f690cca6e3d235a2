// IBatchDeleteOrderPresenter: the presenter interface of BatchDeleteOrderPresenter, written from it and its callers (OrderListPresenter, BatchDeleteOrderView) (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderPresenter
    {
        DialogResult Start(IList<int> orderCode);
        void OnDelete();
        void Dispose();
    }
}
