/*
 * Reads and updates single orders by key, and manages appraisal templates: it lists them all,
 * inserts or updates one, and deletes one by id. SaveTemplate stamps the modification time before
 * the write, so every saved template carries the time of its last save.
 */
using System;
using jalrero.AmazonOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using System.Collections.Generic;

namespace jalrero.AmazonOrderPrint.Dao
{
    public class BatchTradeRateDao : CommonBaseDao, IBatchTradeRateDao
    {

        /// <summary>
        /// 根据订单ID查询订单信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetOrderById(int orderId)
        {
            // Looks the order up by its primary key Id, not by its order code.
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="order"></param>
        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }

        /// <summary>
        /// 获取默认模板信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            // Returns every template row without filtering.
            return Session.GetAllEntity<Bill_appraiseTemplate>();
        }

        /// <summary>
        /// 保存模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            // The timestamp is set on the object that was passed in, so the caller's instance also
            // shows the new time after the call.
            template.Modifytime = DateTime.Now;
            Session.InsertOrUpdateByKey<Bill_appraiseTemplate>(template);

        }

        /// <summary>
        /// 根据模板Id编号删除默认模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }
}
