/*
 * Service layer for shipping label templates, their labels, printer-to-template bindings and
 * tracking-number records. Most methods pass straight through to the ship template DAO.
 * GetShipTemplate joins each template to its label list, GetReducationData takes a prototype's
 * stored data and re-targets it at another template id, and SaveShipTemplate saves a list one item
 * at a time.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.KSOrderPrint.Service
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

        /// <summary>
        /// Runs one label query per template. Templates whose label list is null or empty are left
        /// out, so a key's presence means it has at least one label. The keys are the template
        /// objects returned by the DAO, and a null template list gives an empty dictionary.
        /// </summary>
        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> result = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();
            IList<Sys_shipTemplate> tmpLists = _dao.GetShipTemplate();
            if (tmpLists != null && tmpLists.Count > 0)
            {
                foreach (Sys_shipTemplate t in tmpLists)
                {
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

        public IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show)
        {
            return this._dao.GetShipTemplateEntity(show);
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
        /// A null or empty list is a no-op. Otherwise each template is saved by its own DAO call,
        /// in list order.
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

        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return this._dao.SaveShipTemplateAndLables(entity);
        }

        public void DeleteShipTemplateById(int templateId)
        {
            this._dao.DeleteShipTemplateById(templateId);
        }

        /// <summary>
        /// Loads the prototype's stored data and re-targets it at templateId. The template gets
        /// that id, Isbase false and Prototypeid pointing back to the prototype, and each label is
        /// marked non-base and linked to templateId. For example, templateId 12 with prototypeId 3
        /// returns template 3's layout as template 12 with Prototypeid 3. Nothing is saved by this
        /// method.
        /// </summary>
        public ShipTemplateEntity GetReducationData(int templateId, int prototypeId)
        {
            ShipTemplateEntity entity = _dao.GetReducationData(prototypeId);
            entity.ShipTemplate.Id = templateId;
            entity.ShipTemplate.Isbase = false;
            entity.ShipTemplate.Prototypeid = prototypeId;
            foreach (Sys_shipTemplateLable label in entity.listTemplayeLabel)
            {
                label.Isbase = false;
                label.Sys_shiptemplate_id = templateId;
            }
            return entity;
        }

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

        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _dao.SavePrinterToTmp(listPrinterToTmp);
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
