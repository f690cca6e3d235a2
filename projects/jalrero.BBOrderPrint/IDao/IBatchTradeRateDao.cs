// IBatchTradeRateDao: the interface of BatchTradeRateDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using jalrero.BBOrderPrint.IDao;
using jalrero.BBOrderPrint.DbEntity;

namespace jalrero.BBOrderPrint.IDao
{
    public interface IBatchTradeRateDao
    {
        Bill_order GetOrderById(int orderId);
        void UpdateOrder(Bill_order order);
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId );
    }
}
