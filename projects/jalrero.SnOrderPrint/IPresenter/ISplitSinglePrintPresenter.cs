// ISplitSinglePrintPresenter: the presenter of the split-print dialog, as the order list calls it (SplitSinglePrint); no part holds it or its implementation.
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface ISplitSinglePrintPresenter
    {
        void Start(IList<Bill_orderProduct> billOrders);
    }
}
