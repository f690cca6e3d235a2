// IBatchTradeRateService: the interface of BatchTradeRateService (no part holds it), written from its implementer's public members.
using Ixvonex.Api.Domain;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Threading;
using System;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
{
    public interface IBatchTradeRateService
    {
        event jalrero.WeldeNo.IService.TradeRateProgressChanged TradeRateProgressChanged;
        event jalrero.WeldeNo.IService.TradeRateFinished TradeRateFinished;
        IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId);
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        string TradeRate(Sys_shop shop, jalrero.WeldeNo.DbEntity.Bill_order order, jalrero.WeldeNo.DbEntity.AppraiseLevelEnum level, string content);
        void Stop();
    }
}
