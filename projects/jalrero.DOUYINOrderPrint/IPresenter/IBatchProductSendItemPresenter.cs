// IBatchProductSendItemPresenter: the presenter interface of BatchProductSendItemPresenter, written from OrderListPresenter's and BatchSendSubItemView's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IBatchProductSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_orderProduct> orderList);
        void SendItem(IList<Bill_orderProduct> listOrder);
        System.Data.DataTable GetShowShipCompnay();
    }
}
