// IBatchTradeRateService: the service interface of BatchTradeRateService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using jalrero.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace jalrero.TalvoVia.IService
{
    public interface IBatchTradeRateService
    {
        IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        void Stop();
        event TradeRateProgressChanged TradeRateProgressChanged;
        event TradeRateFinished TradeRateFinished;
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        IList<Bill_order> GetBillOrder(IList<int> orderIdList);
    }
}
