// IBatchTradeRateDao: the interface of BatchTradeRateDao (no part holds it), written from its implementer's public members.
using Open.Paipai.Util;
using System.Collections.Generic;
using System;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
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
