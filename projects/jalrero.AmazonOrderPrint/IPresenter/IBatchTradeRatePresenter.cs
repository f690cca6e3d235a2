// IBatchTradeRatePresenter: the presenter interface of BatchTradeRatePresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.IPresenter
{
    public interface IBatchTradeRatePresenter
    {
        void Start(int cannotTradeRateCount, IList<int> listOrderId);
        IList<Bill_appraiseTemplate> GetAllTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        void StopTradeRate();
        void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo);
        void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState);
    }
}
