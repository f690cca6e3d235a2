/*
 * Service layer over IShipTemplateDao for courier templates, their labels, printer-to-template
 * mappings and logistics-number records. Most members forward straight to the DAO. GetShipTemplate
 * assembles each template with its labels through one DAO query per template. GetReducationData
 * loads a prototype template and rebinds it to another template id so it can be saved over that
 * template.
 */
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.Common;
using jalrero.BRINERENOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Data;
using jalrero.BRINERENOrderPrint.DbEntity;


namespace jalrero.BRINERENOrderPrint.Service
{
    public class ShipTemplateService : IService.IShipTemplateService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IShipTemplateDao _dao;

        public ShipTemplateService(IShipTemplateDao dao)
        {
            _dao = dao;
        }
        #region --IShipTemplateService 成员

        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return _dao.GetAllBillLogisticsNo();
        }

        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return _dao.GetInvoiceTmp();
        }

        /// <summary>
        /// Templates whose label list is null or empty are left out, so the dictionary can hold
        /// fewer templates than the DAO returned. Keys are the template entities themselves, so
        /// lookups use Sys_shipTemplate equality.
        /// </summary>
        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dictionaryShipTemplate
                = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();

            IList<Sys_shipTemplate> listShipTemplate = _dao.GetShipTemplate();
            if (listShipTemplate != null && listShipTemplate.Count > 0)
            {
                foreach (Sys_shipTemplate entityShipTemplate in listShipTemplate)
                {
                    IList<Sys_shipTemplateLable> listShipTemplateLable = 
                        _dao.GetSysShipTemplateLable(entityShipTemplate.Id);
                    if (listShipTemplateLable !=null && listShipTemplateLable.Count > 0)
                    {
                        dictionaryShipTemplate[entityShipTemplate] = listShipTemplateLable;
                    }
                }
            }

            return dictionaryShipTemplate;


        }



        #region 订单打印

        /// <summary>
        /// 获取不同打印机使用的快递模板
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _dao.GetAllPrinterToTmp();
        }

        #endregion

        #region 快递单模板打印
        /// <summary>
        /// 获取当前所有的快递模板
        /// </summary>
        /// <returns></returns>
        public IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show)
        {
            return _dao.GetShipTemplateEntity(show);
        }     
        #endregion

        /// <summary>
        /// 获取所有的快递模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _dao.GetAllShipTemplate(show);
        }

        #region 订单打印机


        /// <summary>
        /// 获取打印机模板id
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return _dao.GetPrinterToTem();
        }


        #endregion

        /// <summary>
        /// 保存快递单模板
        /// </summary>
        /// <param name="listShipTemplate"></param>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            // A null or empty list is ignored without touching the DAO.
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                return;
            }
            // Each template is saved by its own DAO call; if one call throws, the templates saved
            // before it stay saved.
            foreach (Sys_shipTemplate entity in listShipTemplate)
            {
                _dao.SaveShipTemplate(entity);
            }
        }

        /// <summary>
        /// 保存快递模版及标签
        /// </summary>
        /// <param name="entity"></param>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return _dao.SaveShipTemplateAndLables(entity);
        }

        /// <summary>
        /// 删除快递模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteShipTemplateById(int templateId)
        {
            _dao.DeleteShipTemplateById(templateId);
        }

        /// <summary>
        /// 获取还原模板的数据
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="prototypeId"></param>
        /// <returns></returns>
        public ShipTemplateEntity GetReducationData(int templateId, int prototypeId)
        {
            // Loads the prototype's template and labels, then rewrites them to belong to
            // templateId. For example, templateId 12 and prototypeId 3 give a template with Id 12,
            // Isbase false and Prototypeid 3, and labels whose template id is 12.
            ShipTemplateEntity entity = _dao.GetReducationData(prototypeId);
            entity.ShipTemplate.Id = templateId;
            entity.ShipTemplate.Isbase = false;
            entity.ShipTemplate.Prototypeid = prototypeId;
            // Labels are changed in place on the loaded entity, which is then returned.
            foreach(Sys_shipTemplateLable shipTemplateLable in entity.listTemplayeLabel)
            {
                shipTemplateLable.Isbase = false;
                shipTemplateLable.Sys_shiptemplate_id = templateId;
            }
            return entity;
        }

        public DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }

        /// <summary>
        /// The printer name is passed through, so the record looked up depends on both the template
        /// and the printer.
        /// </summary>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId,string printer)
        {
            return _dao.GetLogisticsNoByTemplateId(templateId, printer);

        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);

        }

        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNo(listOrder);
        }

        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        /// <summary>
        /// 保存(批量)
        /// </summary>
        /// <param name="listPrinterToTmp"></param>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _dao.SavePrinterToTmp(listPrinterToTmp);
        }

        /// <summary>
        /// 查询所有打印机与快递模板对应关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            return _dao.GetAllPrinterToTmps();
        }

        #endregion


        public bool IsDzmd(string shipCompanyname)
        {
            return _dao.IsDzmd(shipCompanyname);
        }


        /// <summary>
        /// 取消电子面单时。回写订单上面的物流公司和物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNoByCancel(listOrder);
        }



    }
}
