// IShipTemplateDao: the dao of the tool's ShipTemplateService; no part of this tool holds it, written after the FCC tool's copy (projects/jalrero.SoldaFen)
// with the members that service uses.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.CaiGouDan.IDao
{
    public interface IShipTemplateDao
    {
        IList<Sys_invoiceTmp> GetInvoiceTmp();
        IList<Sys_shipTemplate> GetShipTemplate();
        IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId);
    }
}
