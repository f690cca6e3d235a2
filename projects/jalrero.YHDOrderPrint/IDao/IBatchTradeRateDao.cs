// IBatchTradeRateDao: the interface of BatchTradeRateDao (projects/jalrero.YHDOrderPrint/Dao/BatchTradeRateDao.cs), written from that implementer; no part holds it.
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.YHDOrderPrint.DbEntity;
using Renrafen.CommonUtil;


namespace jalrero.YHDOrderPrint.IDao
{
    public interface IBatchTradeRateDao
    {
        Bill_order GetOrderById(int orderId);
        void UpdateOrder(Bill_order order);
        System.Collections.Generic.IList<jalrero.YHDOrderPrint.DbEntity.Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
    }
}
