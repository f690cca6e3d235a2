// IBatchTradeRatePresenter: the interface of BatchTradeRatePresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.IPresenter
{
    public interface IBatchTradeRatePresenter
    {
        void Start(int cannotTradeRateCount, IList<int> listOrderId);
        IList<Bill_appraiseTemplate> GetAllTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        void TradeRate(IList<Bill_order> listOrder, jalrero.MTOrderPrint.DbEntity.AppraiseLevelEnum level, string content);
        void StopTradeRate();
        void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo);
        void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState);
    }
}
