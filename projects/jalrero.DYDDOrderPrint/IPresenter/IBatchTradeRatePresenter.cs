// IBatchTradeRatePresenter: the presenter interface of BatchTradeRatePresenter, written from it and its callers (OrderListPresenter and its views) (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBatchTradeRatePresenter
    {
        void Start(int cannotTradeRateCount, IList<int> listOrderId);
        IList<Bill_appraiseTemplate> GetAllTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        void TradeRate(IList<Bill_order> listOrder, jalrero.DYDDOrderPrint.DbEntity.AppraiseLevelEnum level, string content);
        void StopTradeRate();
    }
}
