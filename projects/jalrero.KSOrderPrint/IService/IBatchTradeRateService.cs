// IBatchTradeRateService: the service interface of BatchTradeRateService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IService
{
    public interface IBatchTradeRateService
    {
        IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content);
        void Stop();
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        event TradeRateProgressChanged TradeRateProgressChanged;
        event TradeRateFinished TradeRateFinished;
    }
}
