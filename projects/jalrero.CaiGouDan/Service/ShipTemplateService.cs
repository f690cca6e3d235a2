// ShipTemplateService: no part of this tool holds it; written after the FCC tool's ShipTemplateService (projects/jalrero.SoldaFen, after the Amazon
// tool's, part 004) with the members ToolPresenter uses: the templates with their labels (a template without labels is left out).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Service
{
    public class ShipTemplateService : IShipTemplateService, IServiceBase
    {
        private IShipTemplateDao _dao;
        public ShipTemplateService(IShipTemplateDao dao)
        {
            _dao = dao;
        }

        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return _dao.GetInvoiceTmp();
        }

        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dic = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();
            var shipTemplateList = _dao.GetShipTemplate();
            if (shipTemplateList != null)
            {
                foreach (var template in shipTemplateList)
                {
                    var lables = _dao.GetSysShipTemplateLable(template.Id);
                    if (lables != null && lables.Count > 0)
                    {
                        dic[template] = lables;
                    }
                }
            }
            return dic;
        }
    }
}
