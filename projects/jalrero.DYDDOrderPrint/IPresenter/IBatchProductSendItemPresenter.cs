// IBatchProductSendItemPresenter: the presenter interface of BatchProductSendItemPresenter, written from OrderListPresenter's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBatchProductSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_orderProduct> orderList);
    }
}
