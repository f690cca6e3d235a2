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
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.IService
{
    public interface IBatchTradeRateService
    {
        event jalrero.OrderSaleQuery.IService.TradeRateProgressChanged TradeRateProgressChanged;
        event jalrero.OrderSaleQuery.IService.TradeRateFinished TradeRateFinished;
        IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId);
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        string TradeRate(Sys_shop shop, jalrero.OrderSaleQuery.DbEntity.Bill_order order, jalrero.OrderSaleQuery.DbEntity.AppraiseLevelEnum level, string content);
        void Stop();
    }
}
