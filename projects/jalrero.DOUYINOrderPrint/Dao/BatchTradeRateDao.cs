using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using System;
using System.Collections.Generic;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 订单评价
    /// </summary>
    public class BatchTradeRateDao : CommonBaseDao, IBatchTradeRateDao
    {
        /// <summary>
        /// 根据订单ID
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetOrderById(int orderId)
        {
            // Looks up by primary key.
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="order"></param>
        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }

        /// <summary>
        /// 获取所有的模版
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
        /// <returns></returns>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            // The modify time is stamped just before saving, so the caller's value is overwritten.
            template.Modifytime = DateTime.Now;
            // Inserts when the key is new, otherwise updates.
            Session.InsertOrUpdateByKey(template);
        }

        /// <summary>
        /// 根据ID删除一条模版
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public void DeleteTemplateById(int templateId)
        {
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }
}
