/*
 * Wraps Session calls that load and save orders by key and that list, save and delete appraise
 * templates. No state is kept between calls.
 */
namespace jalrero.YHDOrderPrint.Dao
{
    using jalrero.YHDOrderPrint.DbEntity;
    using jalrero.YHDOrderPrint.IDao;
    using System;
    using System.Collections.Generic;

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

        public System.Collections.Generic.IList<jalrero.YHDOrderPrint.DbEntity.Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return Session.GetAllEntity<Bill_appraiseTemplate>();
        }

        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            // The modify time is set on the caller's own object before the insert-or-update, so
            // every save, new or existing, carries the current local time.
            template.Modifytime = DateTime.Now;
            Session.InsertOrUpdateByKey<Bill_appraiseTemplate>(template);
        }

        public void DeleteTemplateById(int templateId)
        {
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }
}
