// IBatchTradeRatePresenter: the interface of BatchTradeRatePresenter (part 233), written from it and its callers (OrderListPresenter's 批量评价,
// the rating dialogs); no part holds it.
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IBatchTradeRatePresenter
    {
        void Start(int cannotTradeRateCount, IList<int> listOrderId);
        IList<Bill_appraiseTemplate> GetAllTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        void StopTradeRate();
    }
}
