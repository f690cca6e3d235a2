// IBatchDeleteOrderListPresenter: the presenter interface of BatchDeleteOrderListPresenter, written from it, OrderListPresenter's and BatchDeleteOrderListView's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        void Start(int shopid);
        void Stop();
        void OnDeleteOrderList(string deadLineTime);
    }
}
