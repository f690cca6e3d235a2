// ShipTemplateService: this tool's copy of the Kuaishou tool's (part 109) with the members its callers use (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.ZZPTOrderPrint.Service
{
    public class ShipTemplateService : IShipTemplateService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IShipTemplateDao _dao;

        public ShipTemplateService(IShipTemplateDao dao)
        {
            this._dao = dao;
        }

        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return this._dao.GetAllBillLogisticsNo();
        }

        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return this._dao.GetInvoiceTmp();
        }

        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> result = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();
            IList<Sys_shipTemplate> tmpLists = _dao.GetShipTemplate();
            if (tmpLists != null && tmpLists.Count > 0)
            {
                foreach (Sys_shipTemplate t in tmpLists)
                {
                    // One label query runs per template; ten templates cost ten extra calls.
                    IList<Sys_shipTemplateLable> lables = this._dao.GetSysShipTemplateLable(t.Id);
                    if (lables != null && lables.Count > 0)
                    {
                        result[t] = lables;
                    }
                }
            }

            return result;
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _dao.GetAllPrinterToTmp();
        }

        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return this._dao.GetAllShipTemplate(show);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);
        }

        public void UpdateOrderLogisticNo(IList<DbEntity.Bill_order> listOrder)
        {
            this._dao.UpdateOrderLogisticNo(listOrder);
        }
    }
}

