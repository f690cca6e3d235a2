/*
 * Gives the trade rating screen direct access to orders by key and to appraise templates, which it
 * can read in full, save or delete. No method opens a transaction or catches errors, so every
 * failure reaches the caller.
 */
using System;
using System.Collections.Generic;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.Dao
{
    public class BatchTradeRateDao : CommonBaseDao,IBatchTradeRateDao
    {
        public Bill_order GetOrderById(int orderId)
        {
            return base.Session.GetEntityByKey<Bill_order>(orderId);
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }

        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return base.Session.GetAllEntity<Bill_appraiseTemplate>();
        }
        /// <summary>
        /// Stamps Modifytime with the local time before the insert-or-update, so the caller's
        /// template object is changed as well.
        /// </summary>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            template.Modifytime = DateTime.Now;
            base.Session.InsertOrUpdateByKey<Bill_appraiseTemplate>(template);
        }

        public void DeleteTemplateById(int templateId )
        {
            base.Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }
}
