// IBatchTradeRateDao: the dao interface of BatchTradeRateDao, written from it and its callers (no part holds it).
using System;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using System.Collections.Generic;

namespace jalrero.AmazonOrderPrint.IDao
{
    public interface IBatchTradeRateDao
    {
        Bill_order GetOrderById(int orderId);
        void UpdateOrder(Bill_order order);
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
    }
}
