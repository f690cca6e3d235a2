/*
 * Thin data access for order rating. It loads and updates orders by key and reads, saves and
 * deletes the appraise templates, and each operation goes through a new Session from the base
 * class.
 */
using System;
using System.Collections.Generic;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.IDao;
using Renrafen.CommonUtil;

namespace jalrero.SoldaFen.Dao
{
    public class BatchTradeRateDao:CommonBaseDao,IBatchTradeRateDao
    {
        public Bill_order GetOrderById(int orderId)
        {
            return this.Session.GetEntityByKey<Bill_order>(orderId);
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }


        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return Session.GetAllEntity<Bill_appraiseTemplate>();
        }

        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            // The modify time is stamped on every save, whether the template ends up inserted or
            // updated.
            template.Modifytime = DateTime.Now;
            Session.InsertOrUpdateByKey(template);
        }

        public void DeleteTemplateById(int templateId)
        {
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }
}
