// IBatchTradeRatePresenter: the presenter interface of BatchTradeRatePresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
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
