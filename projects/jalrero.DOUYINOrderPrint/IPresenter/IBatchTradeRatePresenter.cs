// IBatchTradeRatePresenter: the presenter interface of BatchTradeRatePresenter, written from OrderListPresenter's calls and its views', as the Taobao tool's (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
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
