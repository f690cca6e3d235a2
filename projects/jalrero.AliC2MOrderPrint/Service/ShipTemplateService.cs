// ShipTemplateService: no part of this tool holds it; written after the Taobao order tool's ShipTemplateService (projects/jalrero.OrderPrint/Service/ShipTemplateService.cs), in this tool's namespace.
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System.Data;

namespace jalrero.AliC2MOrderPrint.Service
{
    /// <summary>
    /// 模版业务逻辑层
    /// </summary>
    public class ShipTemplateService : IShipTemplateService, IServiceBase
    {
        /// <summary>
        /// 模版数据访问层
        /// </summary>
        private IShipTemplateDao _dao;

        /// <summary>
        /// 构建函数
        /// </summary>
        /// <param name="dao"></param>
        public ShipTemplateService(IShipTemplateDao dao)
        {
            // The data access object is stored as given, so a null one only fails on first use.
            this._dao = dao;
        }

        /// <summary>
        /// 获取所有运单号记录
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
        /// 返回模版列表
        /// </summary>
        /// <returns></returns>
        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            // Templates that have no labels are left out of the result, so a caller never gets an
            // empty label list.
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dicShipTemplate = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();
            IList<Sys_shipTemplate> listShipTemplate = _dao.GetShipTemplate();

            // A null or empty template list gives an empty dictionary, never null.
            if (listShipTemplate != null && listShipTemplate.Count > 0)
            {
                foreach (Sys_shipTemplate item in listShipTemplate)
                {
                    // Labels are read with one query per template, so the number of queries grows
                    // with the number of templates.
                    IList<Sys_shipTemplateLable> listShipTemplateLables = _dao.GetSysShipTemplateLable(item.Id);
                    if(listShipTemplateLables !=null && listShipTemplateLables.Count>0)
                    {
                        // The template object is the key, so a template from a separate query will
                        // only match if the entity compares equal.
                        dicShipTemplate[item] = listShipTemplateLables;
                    }
                }
            }
            return dicShipTemplate;
        }

        /// <summary>
        /// 获取所有打印机与模版的映像关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _dao.GetAllPrinterToTmp();
        }

        /// <summary>
        /// 返回使用 开启 的模版列表
        /// </summary>
        /// <returns></returns>
        public IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show)
        {
            return this._dao.GetShipTemplateEntity(show);
        }

        /// <summary>
        /// 获取所有的模版列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show = null)
        {
            return _dao.GetAllShipTemplate(show);
        }

        /// <summary>
        /// 返回打印机与模版的映射关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return _dao.GetPrinterToTem();
        }

        /// <summary>
        /// 保存列表
        /// </summary>
        /// <param name="listShipTemplate"></param>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            // A null or empty list is ignored. Otherwise each template is saved on its own, with
            // no shared transaction across the list.
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                return;
            }

            foreach (Sys_shipTemplate item in listShipTemplate)
            {
                _dao.SaveShipTemplate(item);
            }
        }

        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="entity"></param>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return _dao.SaveShipTemplateAndLables(entity);
        }

        /// <summary>
        /// 根据模版ID删除模版，同时删除对应的模版字段
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteShipTemplateById(int templateId)
        {
            _dao.DeleteShipTemplateById(templateId);
        }

        /// <summary>
        /// 恢复初始化模版
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="prototypeId"></param>
        public ShipTemplateEntity GetReducationData(int templateId,int prototypeId)
        {
            // The prototype's base data is loaded, then given the target template's identity, so a
            // restore overwrites templateId and leaves the prototype as it is.
            ShipTemplateEntity entity = _dao.GetReducationData(prototypeId);

            // This throws if no data exists for prototypeId, because entity is not checked for
            // null.
            entity.ShipTemplate.Id = templateId;
            // Isbase is cleared on the template and on every label, so the restored copy is saved
            // as a user template and not as base data.
            entity.ShipTemplate.Isbase = false;
            entity.ShipTemplate.Prototypeid = prototypeId;
            foreach (Sys_shipTemplateLable lable in entity.listTemplayeLabel)
            {
                lable.Isbase = false;
                // Each label is moved over to the target template id, so saving writes the labels
                // under that template.
                lable.Sys_shiptemplate_id = templateId;
            }

           return entity;
        }

        /// <summary>
        /// 获取用于显示模版快递公司的快递公司
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }

        /// <summary>
        /// 通过模版ID返回运单号
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="printer"></param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _dao.GetLogisticsNoByTemplateId(templateId, printer);
        }

        /// <summary>
        /// 通过模版ID返回模版记录
        /// </summary>
        /// <param name="id"></param>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);
        }

        /// <summary>
        /// 更新订单表中的运单号
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
             _dao.UpdateOrderLogisticNo(listOrder);
        }

        /// <summary>
        /// 取消运单号的占用
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNoByCancel(listOrder);
        }

        /// <summary>
        /// 保存模版运单信息
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        /// <summary>
        /// 保存打印机模版映射关系
        /// </summary>
        /// <param name="listPrinterToTmp"></param>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _dao.SavePrinterToTmp(listPrinterToTmp);
        }


        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            return _dao.GetAllPrinterToTmps();
        }

        /// <summary>
        /// 判断是否第电子面单
        /// </summary>
        /// <param name="shipCompanyname"></param>
        /// <returns></returns>
        public bool IsDzmd(string shipCompanyname)
        {
          return  _dao.IsDzmd(shipCompanyname);
        }
    }
}
