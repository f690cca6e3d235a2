// BatchTradeRateDao: the rating templates (bill_appraiseTemplate) that the rating dialogs choose, add, edit and delete, after the Kuaishou tool's
// copy of the same name (no part of this tool holds it).
using System;
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Dao
{
    public class BatchTradeRateDao : CommonBaseDao, IBatchTradeRateDao, IDaoBase
    {
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return Session.GetEntityListByWhere<Bill_appraiseTemplate>("1=1 order by id");
        }

        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            template.Modifytime = DateTime.Now;
            if (template.Id > 0)
            {
                Session.UpdateByKey(template);
            }
            else
            {
                Session.Insert(template);
            }
        }

        public void DeleteTemplateById(int templateId)
        {
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }
}
