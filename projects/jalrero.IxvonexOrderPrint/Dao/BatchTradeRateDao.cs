// BatchTradeRateDao: the rating dao of BatchTradeRateService (no part of this tool holds it), after the Taobao order tool's copy (part 174) in this tool's namespaces.
using System;
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;

namespace jalrero.IxvonexOrderPrint.Dao
{
    public class BatchTradeRateDao : CommonBaseDao, IBatchTradeRateDao
    {
        public Bill_order GetOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }

        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return Session.GetAllEntity<Bill_appraiseTemplate>();
        }

        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            template.Modifytime = DateTime.Now;
            Session.InsertOrUpdateByKey<Bill_appraiseTemplate>(template);
        }

        public void DeleteTemplateById(int templateId)
        {
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }
}
