// IBatchTradeRateDao: the rating templates' dao (BatchTradeRateDao), written from BatchTradeRateService that calls it, as the Kuaishou
// tool's (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;

namespace jalrero.BRINERENOrderPrint.IDao
{
    public interface IBatchTradeRateDao
    {
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
    }
}
