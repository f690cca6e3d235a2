// IBatchTradeRateService: the interface of BatchTradeRateService (part 022), written from it with its public members (no part of this tool holds it).
using System;
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.CommonUtil;
using System.Drawing;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IBatchTradeRateService
    {
        IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content);
        void Stop();
        event TradeRateProgressChanged TradeRateProgressChanged;
        event TradeRateFinished TradeRateFinished;
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
    }
}
