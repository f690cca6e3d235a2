/*
 * Serves ship templates, their labels, printer-to-template bindings, logistics-number records and
 * invoice templates from the ship-template data access object. Most methods forward one call
 * unchanged. GetShipTemplate assembles each template with its label list. SaveShipTemplate saves a
 * list one entity at a time. GetReducationData loads a prototype's template and labels and
 * re-targets them to another template id.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.IService;
using Jalrero.OrderCommon.Common.PrintInfo;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.IDao;


namespace jalrero.PDDOrderPrint.Service
{
    public class ShipTemplateService : IService.IShipTemplateService, IServiceBase
    {
        private IShipTemplateDao _dao;

        public ShipTemplateService(IShipTemplateDao dao)
        {
            this._dao = dao;
        }
        #region IShipTemplateService 成员

        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return _dao.GetAllBillLogisticsNo();
        }

        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return _dao.GetInvoiceTmp();
        }

        /// <summary>
        /// Makes one label query per template. Templates whose label list is null or empty are left
        /// out of the map, and no templates at all gives an empty map. Entries are written through
        /// the indexer, so a later template equal to an earlier key replaces its labels.
        /// </summary>
        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> _dic = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();
            IList<Sys_shipTemplate> _listShipTmp = _dao.GetShipTemplate();
            if (_listShipTmp != null && _listShipTmp.Count > 0)
            {
                foreach (Sys_shipTemplate tempTmp in _listShipTmp)
                {
                    IList<Sys_shipTemplateLable> _listLabel = _dao.GetSysShipTemplateLable(tempTmp.Id);
                    if (_listLabel != null && _listLabel.Count > 0)
                    {
                        _dic[tempTmp] = _listLabel;
                    }
                }
            }
            return _dic;
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _dao.GetAllPrinterToTmp();
        }

        /// <summary>
        /// The optional show flag is passed unchanged as the dao's filter, and the result comes
        /// from the dao's template-entity query.
        /// </summary>
        public IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show)
        {
            return _dao.GetShipTemplateEntity(show);
        }

        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _dao.GetAllShipTemplate(show);
        }

        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return _dao.GetPrinterToTem();
        }

        /// <summary>
        /// A null or empty list does nothing. Each entity is saved by its own dao call with no
        /// enclosing transaction here, so an exception part-way leaves the earlier entities saved.
        /// </summary>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                return;
            }
            foreach (Sys_shipTemplate entity in listShipTemplate)
            {
                _dao.SaveShipTemplate(entity);
            }
        }

        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return _dao.SaveShipTemplateAndLables(entity);
        }

        public void DeleteShipTemplateById(int templateId)
        {
            _dao.DeleteShipTemplateById(templateId);
        }

        /// <summary>
        /// Copies the prototype's data onto templateId and marks the template and every label as
        /// non-base. For example, templateId 7 and prototypeId 2 give prototype 2's labels with
        /// Sys_shiptemplate_id 7 and Prototypeid 2. The dao must return an entity with a non-null
        /// ShipTemplate and label list, or this throws.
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

        public DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }

        /// <summary>
        /// The printer name is part of the lookup, so the same template can have a different
        /// logistics-number record per printer.
        /// </summary>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _dao.GetLogisticsNoByTemplateId(templateId, printer);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);
        }

        /// <summary>
        /// The orders' logistics numbers are written by the dao. UpdateOrderLogisticNoByCancel
        /// below goes through a separate dao method.
        /// </summary>
        public void UpdateOrderLogisticNo(IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNo(listOrder);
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
            return _dao.GetAllPrinterToTmps();
        }

        public bool IsDzmd(string shipCompanyname)
        {
            return _dao.IsDzmd(shipCompanyname);
        }

        public void UpdateOrderLogisticNoByCancel(IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNoByCancel(listOrder);
        }

        public Sys_shipTemplate GetTemplateByName(string shipTemplateName)
        {
            return _dao.GetTemplateByName(shipTemplateName);
        }


        /// <summary>
        /// Matches the template by name, not id, so every template with that name is updated in
        /// whatever way the dao's query applies.
        /// </summary>
        public void UpdateShiptemplatePrintInfo(string printInfo, string shiptemplatename)
        {
            _dao.UpdateShiptemplatePrintInfo(printInfo, shiptemplatename);
        }
        #endregion
    }
}
