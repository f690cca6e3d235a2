// The two label reads of this tool's ShipTemplateDao (part 068) that OrdersPrintDao calls and no part of this tool holds: like the dao's other
// template reads, they go to the order module's ShipTemplateDao (Jalrero.OrderCommon.LogisticsTmp), which holds them.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderSaleQuery.Dao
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
