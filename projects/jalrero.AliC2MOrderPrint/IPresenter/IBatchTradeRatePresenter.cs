// IBatchTradeRatePresenter: no part of this tool holds it; written after the Taobao order tool's IBatchTradeRatePresenter (projects/jalrero.OrderPrint/IPresenter/IBatchTradeRatePresenter.cs), in this tool's namespace.
// IBatchTradeRatePresenter: the presenter interface of BatchTradeRatePresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.SmsTmp.IService;
using Jalrero.OrderCommon.SmsTmp;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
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
        string SendSmsMessage(List<TradeRateStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
    }
}
