// IBatchTradeRateDao: the dao interface of this tool's BatchTradeRateDao, written from it (no part holds it).
using System;
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using Renrafen.CommonUtil;

namespace jalrero.TalvoVia.IDao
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
