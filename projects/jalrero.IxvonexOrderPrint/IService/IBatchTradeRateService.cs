// IBatchTradeRateService: written from its implementer BatchTradeRateService (its public members) and the rating dialog that calls it.
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.DbEntity;

namespace jalrero.IxvonexOrderPrint.IService
{
    public delegate void TradeRateProgressChanged(int curValue, string progressInfo);
    public delegate void TradeRateFinished(List<TradeRateStateEntity> listState);

    public interface IBatchTradeRateService
    {
        IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        void Stop();
        IList<Bill_order> GetBillOrder(IList<int> orderIdList);
        event TradeRateProgressChanged TradeRateProgressChanged;
        event TradeRateFinished TradeRateFinished;
    }
}
