/*
 * Loads and saves single orders by key and keeps the appraisal reply templates: listing all of
 * them, saving one and deleting one by id. Every call goes through the inherited Session.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.DbEntity;
using Open.Paipai.Util;

namespace jalrero.OrderSaleQuery.Dao
{
    public class BatchTradeRateDao : CommonBaseDao, IBatchTradeRateDao
    {

        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>订单信息</returns>
        public Bill_order GetOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }


        /// <summary>
        /// 修改订单信息
        /// </summary>
        /// <param name="order">订单模型</param>
        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }

        /// <summary>
        /// 获取旺旺回评模板列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            // Returns every template row; no deleted flag or other filter is applied.
            return Session.GetAllEntity<Bill_appraiseTemplate>();
        }

        /// <summary>
        /// 保存回评模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            // The modification time is set before the insert-or-update, so both new and existing
            // templates carry the current time.
            template.Modifytime = DateTime.Now;
            Session.InsertOrUpdateByKey<Bill_appraiseTemplate>(template);
        }
        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            // Deletion needs only the primary key, not a loaded template.
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }
}
