// IBatchTradeRateDao: no KS part holds it; this tool's copy of the AliC2M order tool's class of the same name (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// IBatchTradeRateDao: no part of this tool holds it; written after the Taobao order tool's IBatchTradeRateDao (projects/jalrero.OrderPrint/IDao/IBatchTradeRateDao.cs), in this tool's namespace.
// IBatchTradeRateDao: the dao interface of BatchTradeRateDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IDao
{
    public interface IBatchTradeRateDao
    {
        Bill_order GetOrderById(int orderId);
        void UpdateOrder(Bill_order order);
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        IList<Bill_orderProduct> GetProductOnLineKey(string orderCode);
    }
}
