/*
 * Backs batch rating of orders. It reads and updates orders by key and manages appraise templates:
 * list all, save, and delete by id. It also lists an order's product rows by order code.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity;

namespace jalrero.OrderPrint.Dao
{
    /// <summary>
    /// 批量去评价
    /// </summary>
    public class BatchTradeRateDao : CommonBaseDao, IBatchTradeRateDao
    {
        /// <summary>
        /// 通过id查询订单表
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }
        /// <summary>
        /// 更新订单表
        /// </summary>
        /// <param name="order"></param>
        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }
        /// <summary>
        /// 获取评价模板
        /// </summary>
        /// <returns></returns>
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return Session.GetAllEntity<Bill_appraiseTemplate>();
        }
        /// <summary>
        /// 保存评价模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            // Stamps the modify time with local time before saving, so every save refreshes it.
            template.Modifytime = DateTime.Now;
            // The same call is used for both new and edited templates.
            Session.InsertOrUpdateByKey<Bill_appraiseTemplate>(template);
        }
        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            // Deletes by key alone, without loading the template first.
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
        /// <summary>
        /// 查询货品属性
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetProductOnLineKey(string orderCode)
        {
            // Returns full product rows, unlike the productName-only lookups in the edit DAOs.
            return Session.GetEntityListByWhere<Bill_orderProduct>("orderCode={0}", orderCode);
        }
    }
}
