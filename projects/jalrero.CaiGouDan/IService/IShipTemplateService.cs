// IShipTemplateService: the tool's own template service that ToolPresenter (part 211) reads when it moves the purchase-order templates to the
// order tools' folder; no part of this tool holds it, written from that caller after the FCC tool's copy (projects/jalrero.SoldaFen).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.CaiGouDan.IService
{
    public interface IShipTemplateService
    {
        IList<Sys_invoiceTmp> GetInvoiceTmp();
        IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate();
    }
}
