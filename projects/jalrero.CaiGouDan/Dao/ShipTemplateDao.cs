// ShipTemplateDao: no part of this tool holds it; written after the FCC tool's ShipTemplateDao (projects/jalrero.SoldaFen, after the Amazon tool's,
// part 003) with the members the tool's ShipTemplateService uses: the tool's own delivery-note and express-slip templates.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CaiGouDan.IDao;

namespace jalrero.CaiGouDan.Dao
{
    public class ShipTemplateDao : CommonBaseDao, IShipTemplateDao
    {
        /// <summary>
        /// 获取发货单模板（非系统模板）
        /// </summary>
        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return Session.GetEntityListByWhere<Sys_invoiceTmp>("isSystemTmp=0");
        }

        /// <summary>
        /// 获取快递单模板（非基础模板）
        /// </summary>
        public IList<Sys_shipTemplate> GetShipTemplate()
        {
            return Session.GetEntityListByWhere<Sys_shipTemplate>("(isBase=0 and (isSystemTemplate is null or isSystemTemplate=0)) or (isBase=0 and isSystemTemplate=1)");
        }

        public IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId)
        {
            return Session.GetEntityListByWhere<Sys_shipTemplateLable>("sys_shipTemplate_id={0}", shipTemplateId);
        }
    }
}
