// IBatchTradeRateService: the service interface of BatchTradeRateService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IBatchTradeRateService
    {
        event TradeRateProgressChanged TradeRateProgressChanged;
        event TradeRateFinished TradeRateFinished;
        IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        void Stop();
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
    }
}
