/*
 * Gives the batch trade rating screen data access for orders and appraisal templates, each method
 * being a single call on the Session inherited from CommonBaseDao. Orders are read and written by
 * primary key, while templates are listed in full, saved by insert-or-update with a fresh
 * modification time, and deleted by key.
 */
using System;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.IDao;
using Renrafen.DataBase;
using System.Collections.Generic;
using jalrero.Common;

namespace jalrero.Zhe800OrderPrint.Dao
{
    /// <summary>
    /// 订单-批量评价
    /// </summary>
    public class BatchTradeRateDao : CommonBaseDao, IBatchTradeRateDao
    {
        /// <summary>
        /// 根据ID获取订单信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 更新订单信息
        /// </summary>
        /// <param name="order"></param>
        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }

        /// <summary>
        /// 获取评价模版
        /// </summary>
        /// <returns></returns>
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return Session.GetAllEntity<Bill_appraiseTemplate>();
        }

        /// <summary>
        /// 保存评价模版
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            // Stamp the local time before saving, so new and existing templates both record when
            // they were last written.
            template.Modifytime = DateTime.Now;
            Session.InsertOrUpdateByKey<Bill_appraiseTemplate>(template);
        }

        /// <summary>
        /// 删除评价模版
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            // Deletes by primary key alone, so callers need only the template id and not a loaded
            // entity.
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }
}
