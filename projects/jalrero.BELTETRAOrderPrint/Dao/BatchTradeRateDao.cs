/*
 * Gives access to orders and review templates. It loads and updates a Bill_order by key, lists
 * every template, saves a template and deletes a template by key, all through the inherited
 * Session.
 */
using System;
using System.Collections.Generic;
using jalrero.BELTETRAOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.BELTETRAOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.BELTETRAOrderPrint.Dao
{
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

        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return Session.GetAllEntity<Bill_appraiseTemplate>();
        }

        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            // Every save overwrites Modifytime with the local current time, for new and existing
            // templates alike, before the insert-or-update call.
            template.Modifytime = DateTime.Now;
            Session.InsertOrUpdateByKey<Bill_appraiseTemplate>(template);
        }

        public void DeleteTemplateById(int templateId)
        {
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }
}
