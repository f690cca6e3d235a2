// IBatchTradeRateService: the service interface of BatchTradeRateService, written from it and BatchTradeRatePresenter's calls, after the Douyin factory tool's (no part holds it).
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IBatchTradeRateService
    {
        event TradeRateProgressChanged TradeRateProgressChanged;
        event TradeRateFinished TradeRateFinished;
        IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        void Stop();
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
    }
}
