/*
 * Ship-template service that mostly passes calls to an IShipTemplateDao supplied through the
 * constructor. Three methods add logic of their own. GetShipTemplate pairs each template with its
 * labels and leaves out templates that have none. SaveShipTemplate saves a list one template at a
 * time and ignores null or empty input. GetReducationData loads a prototype's template and labels
 * and rewrites their ids and base flags so they belong to a given template.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DDOrderPrint.DbEntity;
using System.Data;

namespace jalrero.DDOrderPrint.Service
{
    public class ShipTemplateService : IShipTemplateService
    {

        /// <summary>
        /// The only collaborator; every method in the class reads through or writes through it.
        /// </summary>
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

        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            // Returned even when the DAO yields nothing, so callers get an empty dictionary rather
            // than null.
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dicLables = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();
            IList<Sys_shipTemplate> listShipTemplate = _dao.GetShipTemplate();
            if (listShipTemplate != null && listShipTemplate.Count > 0)
            {
                IList<Sys_shipTemplateLable> listShipTemplateLables;
                foreach (Sys_shipTemplate shipTemp in listShipTemplate)
                {
                    // One label query per template, so N templates cost N+1 DAO calls.
                    listShipTemplateLables = _dao.GetSysShipTemplateLable(shipTemp.Id);
                    // A template with a null or empty label list gets no entry, so the key count
                    // can be lower than the template count.
                    if (listShipTemplateLables != null && listShipTemplateLables.Count > 0)
                    {
                        // Keys are template objects, so lookups match according to
                        // Sys_shipTemplate's equality.
                        dicLables[shipTemp] = listShipTemplateLables;
                    }
                }
            }
            return dicLables;
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _dao.GetAllPrinterToTmp();
        }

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

        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            // Null or empty input returns without touching the DAO.
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                return;
            }
            foreach (Sys_shipTemplate shipTem in listShipTemplate)
            {
                // Each template is saved by its own DAO call, with no shared transaction visible
                // here.
                _dao.SaveShipTemplate(shipTem);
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

        public ShipTemplateEntity GetReducationData(int templateId ,int prototypeId)
        {
            // Loads data by prototypeId; a null result would make the next line throw.
            ShipTemplateEntity ste = _dao.GetReducationData(prototypeId);
            // Example: templateId 12, prototypeId 3 gives a template with Id 12, Prototypeid 3 and
            // Isbase false, built from prototype 3's stored data.
            ste.ShipTemplate.Id = templateId;
            ste.ShipTemplate.Isbase = false;
            ste.ShipTemplate.Prototypeid = prototypeId;
            // Each label is re-pointed to templateId and marked non-base, matching the template
            // above.
            foreach (Sys_shipTemplateLable lable in ste.listTemplayeLabel)
            {
                lable.Isbase = false;
                lable.Sys_shiptemplate_id = templateId;
            }
            return ste;
        }
        #endregion

        #region IShipTemplateService 成员


        public DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }

        #endregion

        #region IShipTemplateService 成员


        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _dao.GetLogisticsNoByTemplateId(templateId, printer);
        }

        #endregion

        #region IShipTemplateService 成员


        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);
        }

        #endregion

        #region IShipTemplateService 成员


        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNo(listOrder);
        }

        #endregion

        #region IShipTemplateService 成员


        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        #endregion

        #region IShipTemplateService 成员


        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _dao.SavePrinterToTmp(listPrinterToTmp);
        }

        #endregion

        #region IShipTemplateService 成员

        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            return _dao.GetAllPrinterToTmps();
        }

        #endregion

        #region IShipTemplateService 成员


        public bool IsDzmd(string shipCompanyname)
        {
            return _dao.IsDzmd(shipCompanyname);
        }

        #endregion

        #region IShipTemplateService 成员


        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNoByCancel(listOrder);
        }

        #endregion
    }
}
