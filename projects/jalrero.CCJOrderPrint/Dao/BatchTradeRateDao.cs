// BatchTradeRateDao.cs: this tool's copy of the Pinduoduo tool's file of the same name (part 124), for the Chuchujie tool (no part of this tool holds it).
using System;
using System.Collections.Generic;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.DbEntity;

namespace jalrero.CCJOrderPrint.Dao
{
    public class BatchTradeRateDao : CommonBaseDao,IBatchTradeRateDao
    {
        public Bill_order GetOrderById(int orderId)
        {
            return base.Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// Writes without a transaction or exception handling, so failures reach the caller.
        /// </summary>
        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }

        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return base.Session.GetAllEntity<Bill_appraiseTemplate>();
        }
        /// <summary>
        /// Stamps the modify time before saving, overwriting any value the caller set.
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
