// IBatchTradeRatePresenter: the presenter interface that OrderListPresenter.OnBatchTradeRateItem starts (批量评价), written from that call
// (no part holds it or a presenter of it for this tool; the list's 批量评价 handler is wired to no control).
using System.Collections.Generic;

namespace jalrero.SoldaFen.IPresenter
{
    public interface IBatchTradeRatePresenter
    {
        void Start(int cannotTradeRateCount, IList<int> listOrderId);
    }
}
