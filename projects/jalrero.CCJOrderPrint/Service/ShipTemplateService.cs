/*
 * Provides ship template, label, printer mapping and logistics number operations, mostly by
 * forwarding to the injected IShipTemplateDao. Only a few methods do their own work.
 * GetShipTemplate assembles templates with their labels by issuing one label query per template.
 * GetReducationData rewrites a prototype's data so that it carries an existing template's
 * identity. SaveShipTemplate saves a list one item at a time. The class holds no state besides the
 * DAO, so the order of calls is set by the caller.
 */
using System.Collections.Generic;

using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using System.Data;
using jalrero.CCJOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
namespace jalrero.CCJOrderPrint.Service
{
    public class ShipTemplateService : IShipTemplateService, IServiceBase
    {
        /// <summary>
        /// Set once in the constructor; every method here goes through it.
        /// </summary>
        private IShipTemplateDao _dao;

        public ShipTemplateService(IShipTemplateDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取所有快递单号记录
        /// </summary>
        /// <returns></returns>
        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return _dao.GetAllBillLogisticsNo();
        }

        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return _dao.GetInvoiceTmp();
        }

        /// <summary>
        /// Templates whose label query returns null or an empty list are left out, so a template
        /// without labels cannot be found through this dictionary. A null or empty template list
        /// gives an empty dictionary, not null. Entries are keyed by the template objects the DAO
        /// returned.
        /// </summary>
        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dicTemplate = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();
            IList<Sys_shipTemplate> templates = _dao.GetShipTemplate();
            if (templates != null && templates.Count > 0)
            {
                foreach (Sys_shipTemplate template in templates)
                {
                    IList<Sys_shipTemplateLable> listLable = _dao.GetSysShipTemplateLable(template.Id);
                    if (listLable != null && listLable.Count > 0)
                    {
                        dicTemplate[template] = listLable;
                    }
                }
            }
            return dicTemplate;
        }

        /// <summary>
        /// 获取所有打印机模板
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _dao.GetAllPrinterToTmp();
        }
        /// <summary>
        /// 获取所有启用运单模板
        /// </summary>
        /// <returns></returns>
        public IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show)
        {
            return _dao.GetShipTemplateEntity(show);
        }
        /// <summary>
        /// 获取所有运单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _dao.GetAllShipTemplate(show);
        }
        /// <summary>
        /// 获取打印机对应的打印模板
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return _dao.GetPrinterToTem();
        }
        /// <summary>
        /// 保存模板
        /// </summary>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            // Nothing is sent to the DAO for a null or empty list.
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                return;
            }
            // Each template is saved by its own DAO call. If one call throws, the templates before
            // it in the list have already been passed on and the ones after it are not.
            foreach (Sys_shipTemplate template in listShipTemplate)
            {
                _dao.SaveShipTemplate(template);
            }
        }

        /// <summary>
        /// 保存运单模板和标签
        /// </summary>
        /// <param name="entity">模板实体</param>
        /// <returns></returns>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return _dao.SaveShipTemplateAndLables(entity);
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteShipTemplateById(int templateId)
        {
            _dao.DeleteShipTemplateById(templateId);
        }

        /// <summary>
        /// 还原模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="prototypeId"></param>
        /// <returns></returns>
        public ShipTemplateEntity GetReducationData(int templateId, int prototypeId)
        {
            // Data is loaded from the prototype and then relabelled as the template being
            // restored. For templateId 7 and prototypeId 2, the entity read for 2 comes back with
            // ShipTemplate.Id 7, Isbase false and Prototypeid 2, and every label has
            // Sys_shiptemplate_id 7 and Isbase false. Nothing is saved here. A null entity from
            // the DAO makes the next line throw NullReferenceException.
            ShipTemplateEntity entity = _dao.GetReducationData(prototypeId);
            entity.ShipTemplate.Id = templateId;
            entity.ShipTemplate.Isbase = false;
            entity.ShipTemplate.Prototypeid = prototypeId;
            foreach (Sys_shipTemplateLable lable in entity.listTemplayeLabel)
            {
                lable.Isbase = false;
                lable.Sys_shiptemplate_id = templateId;
            }
            return entity;
        }

        public DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }

        /// <summary>
        /// 根据运单模板ID和打印机获取Bill_logisticsNo
        /// </summary>
        /// <param name="templateId">运单模板ID</param>
        /// <param name="printer">打印机</param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _dao.GetLogisticsNoByTemplateId(templateId, printer);
        }

        /// <summary>
        /// 根据id,获取模板数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);

        }

        /// <summary>
        /// 更新订单快递单号
        /// </summary>
        /// <param name="listOrder">订单集合</param>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNo(listOrder);
        }

        /// <summary>
        /// 保存模板打印机使用的最大快递单号
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }
        /// <summary>
        /// 保存打印机和运单模板对应关系
        /// </summary>
        /// <param name="listPrinterToTmp"></param>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _dao.SavePrinterToTmp(listPrinterToTmp);
        }
        /// <summary>
        /// 获取所有打印机和运单模板对应关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            return _dao.GetAllPrinterToTmps();
        }

        public bool IsDzmd(string shipCompanyname)
        {
            return _dao.IsDzmd(shipCompanyname);
        }

        /// <summary>
        /// Takes the same order list as UpdateOrderLogisticNo but calls a separate DAO method.
        /// </summary>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNoByCancel(listOrder);
        }
    }
}
