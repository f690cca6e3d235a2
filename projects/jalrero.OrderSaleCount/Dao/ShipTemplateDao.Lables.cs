// ShipTemplateDao.GetFirstSysShipTemplateLableByWhere / GetTemplateStaticInfos: the express-slip template labels, as OrdersPrintDao (part 064)
// calls this tool's ShipTemplateDao (part 064 holds no such members); passed through to the order module's dao, as the TalvoVia tool's written one does.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderSaleCount.Dao
{
    public partial class ShipTemplateDao
    {
        public Sys_shipTemplateLable GetFirstSysShipTemplateLableByWhere(string strWhere, params object[] param)
        {
            return new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao().GetFirstSysShipTemplateLableByWhere(strWhere, param);
        }

        public IList<Sys_shipTemplateLable> GetTemplateStaticInfos(string strWhere, params object[] param)
        {
            return new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao().GetTemplateStaticInfos(strWhere, param);
        }
    }
}
