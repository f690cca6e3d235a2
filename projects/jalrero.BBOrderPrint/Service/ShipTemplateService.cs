// ShipTemplateService.cs: this tool's copy of the Kuaishou tool's file of the same name (part 109), for the Beibei tool (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.BBOrderPrint.Service
{
    public class ShipTemplateService : IShipTemplateService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IShipTemplateDao _dao;

        public ShipTemplateService(IShipTemplateDao dao)
        {
            this._dao = dao;
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _dao.GetAllPrinterToTmp();
        }

        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return this._dao.GetAllShipTemplate(show);
        }

        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return _dao.GetPrinterToTem();
        }

        /// <summary>
        /// A null or empty list is a no-op. Each template is saved individually, so a failure
        /// partway leaves the earlier ones saved.
        /// </summary>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                return;
            }
            foreach (Sys_shipTemplate t in listShipTemplate)
            {
                this._dao.SaveShipTemplate(t);
            }
        }

        /// <summary>
        /// Builds a reset copy from the prototype's data and rebinds it to templateId. The template
        /// and every label are marked non-base and point at templateId, so saving the result
        /// overwrites the user template, not the prototype.
        /// </summary>

        public System.Data.DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }

        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _dao.GetLogisticsNoByTemplateId(templateId, printer);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);
        }

        public void UpdateOrderLogisticNo(IList<DbEntity.Bill_order> listOrder)
        {
            this._dao.UpdateOrderLogisticNo(listOrder);
        }

        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            return this._dao.GetAllPrinterToTmps();
        }

        public bool IsDzmd(string shipCompanyname)
        {
            return this._dao.IsDzmd(shipCompanyname);
        }

        public void UpdateOrderLogisticNoByCancel(IList<DbEntity.Bill_order> listOrder)
        {
             this._dao.UpdateOrderLogisticNoByCancel(listOrder);
        }
    }
}
