// IBatchTradeRatePresenter: the interface of BatchTradeRatePresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.View;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IBatchTradeRatePresenter
    {
        void Start(int cannotTradeRateCount, IList<int> listOrderId);
        IList<Bill_appraiseTemplate> GetAllTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        void TradeRate(IList<Bill_order> listOrder, jalrero.DDDDOrderPrint.DbEntity.AppraiseLevelEnum level, string content);
        void StopTradeRate();
        void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo);
        void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState);
    }
}
