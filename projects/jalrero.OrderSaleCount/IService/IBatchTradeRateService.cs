// IBatchTradeRateService: the interface of the order query tool's BatchTradeRateService (no part holds it), written from its implementer's public members.
using Ixvonex.Api.Domain;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Threading;
using System;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IBatchTradeRateService
    {
        event jalrero.OrderSaleCount.IService.TradeRateProgressChanged TradeRateProgressChanged;
        event jalrero.OrderSaleCount.IService.TradeRateFinished TradeRateFinished;
        IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId);
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        string TradeRate(Sys_shop shop, jalrero.OrderSaleCount.DbEntity.Bill_order order, jalrero.OrderSaleCount.DbEntity.AppraiseLevelEnum level, string content);
        void Stop();
    }
}
