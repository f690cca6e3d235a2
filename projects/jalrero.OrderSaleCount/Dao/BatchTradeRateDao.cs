/*
 * Handles data for trade rating. It reads and updates a single order by key, and lists, saves and
 * deletes appraise templates. Each method makes one Session call, except SaveTemplate, which first
 * stamps the modification time on the template.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Dao
{
    public class BatchTradeRateDao:CommonBaseDao,IBatchTradeRateDao
    {
        /// <summary>
        /// 通过订单编号获取Bill_order信息
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public Bill_order GetOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }
        /// <summary>
        /// 更新订单信息
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }
        /// <summary>
        /// 获取收货模板信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            // Returns every stored template with no filter.
            return Session.GetAllEntity<Bill_appraiseTemplate>();
        }
        /// <summary>
        /// 保存收货模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            // Modifytime is overwritten with the local clock on every save, so any value the
            // caller set is replaced. This happens whether the save ends up inserting or updating.
            template.Modifytime = DateTime.Now;
            Session.InsertOrUpdateByKey<Bill_appraiseTemplate>(template);
        }
        /// <summary>
        /// 通过ID删除模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            // Deletes by the integer key alone, without loading the template first.
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }
}
