/*
 * Serves the courier waybill template features through the injected template DAO. These cover
 * template and label lookups, printer-to-template mappings, waybill numbers, and saving or
 * deleting templates. Most methods are one-line pass-throughs, and three do work of their own.
 * GetShipTemplate joins each template with its labels in a dictionary, and SaveShipTemplate saves
 * a list one entry at a time. GetReducationData loads a prototype's template and labels and
 * re-keys them so the copy belongs to a given existing template.
 */
using System.Collections.Generic;
using System.Data;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;
namespace jalrero.JdOrderPrint.Service
{
    public class ShipTemplateService:IShipTemplateService, IServiceBase
    {
        private IShipTemplateDao _dao;
        public ShipTemplateService(IShipTemplateDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取所有物流单号列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return _dao.GetAllBillLogisticsNo();
        }

        /// <summary>
        /// 获取发货单模版
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return _dao.GetInvoiceTmp();
        }

        /// <summary>
        /// 获取快递单模版
        /// </summary>
        /// <returns></returns>
        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            // Keys are the template objects themselves, so lookups by key only match the same
            // instances unless Sys_shipTemplate defines its own equality.
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> result = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();
            IList<Sys_shipTemplate> listShip = _dao.GetShipTemplate();
            if (listShip != null && listShip.Count > 0)
            {
                foreach (Sys_shipTemplate item in listShip)
                {
                    // This makes one DAO query per template. A template whose label list is null
                    // or empty is left out of the result. For example, three templates where the
                    // second has no labels yield a two-entry dictionary.
                    IList<Sys_shipTemplateLable> listLable = _dao.GetSysShipTemplateLable(item.Id);
                    if (listLable != null && listLable.Count > 0)
                    {
                        // The indexer is used instead of Add, so if the DAO list held the same
                        // instance twice, the later label list would replace the earlier one
                        // rather than throw.
                        result[item] = listLable;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取所有打印机与模版对应关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _dao.GetAllPrinterToTmp();
        }

        /// <summary>
        /// 获取我的快递单
        /// </summary>
        /// <returns></returns>
        public IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show)
        {
            return _dao.GetShipTemplateEntity(show);
        }

        /// <summary>
        /// 获取快递公司模版列表
        /// </summary>
        /// <param name="show"></param>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _dao.GetAllShipTemplate(show);
        }

        /// <summary>
        /// 获取打印机及对应的快递单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return _dao.GetPrinterToTem();
        }

        /// <summary>
        /// 保存快递单模版
        /// </summary>
        /// <param name="listShipTemplate"></param>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            // A null or empty list does nothing. Otherwise each template is saved by its own DAO
            // call, and no transaction is opened here, so a failure midway leaves the earlier
            // templates saved.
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
        /// 保存快递单模版及对应标签
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return _dao.SaveShipTemplateAndLables(entity);
        }

        /// <summary>
        /// 根据ID删除快递单模版
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteShipTemplateById(int templateId)
        {
            _dao.DeleteShipTemplateById(templateId);
        }

        /// <summary>
        /// 根据原型ID获取还原数据
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="prototypeId"></param>
        /// <returns></returns>
        public ShipTemplateEntity GetReducationData(int templateId, int prototypeId)
        {
            // Data is loaded by prototype id alone, and templateId is applied afterwards. The DAO
            // must return an entity whose ShipTemplate and label list are non-null, since both are
            // used below without checks.
            ShipTemplateEntity entity = _dao.GetReducationData(prototypeId);
            // Rewriting Id, Isbase and Prototypeid makes the returned template stand for
            // templateId as a non-base copy that remembers its prototype. For example, templateId
            // 12 with prototypeId 3 returns prototype 3's layout carrying Id 12 and Prototypeid 3.
            entity.ShipTemplate.Id = templateId;
            entity.ShipTemplate.Isbase = false;
            entity.ShipTemplate.Prototypeid = prototypeId;
            foreach (Sys_shipTemplateLable item in entity.listTemplayeLabel)
            {
                item.Isbase = false;
                item.Sys_shiptemplate_id = templateId;
            }
            return entity;
        }

        /// <summary>
        /// 获取预览模版信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }

        /// <summary>
        /// 根据打印机获取快递物流单号
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="printer"></param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _dao.GetLogisticsNoByTemplateId(templateId, printer);
        }

        /// <summary>
        /// 根据ID获取快递单模版
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);
        }

        /// <summary>
        /// 修改订单快递单号
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNo(listOrder);
        }

        /// <summary>
        /// 保存快递单物流单号
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        /// <summary>
        /// 保存打印机对应的快递单
        /// </summary>
        /// <param name="listPrinterToTmp"></param>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            // The whole printer-to-template list goes to the DAO in one call, unlike
            // SaveShipTemplate, which loops over its list here.
            _dao.SavePrinterToTmp(listPrinterToTmp);
        }

        /// <summary>
        /// 获取打印机模版对应
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            // GetAllPrinterToTmps, GetAllPrinterToTmp and GetPrinterToTem call three separate DAO
            // methods with the same return type, and this class does not relate their results.
            return _dao.GetAllPrinterToTmps();
        }

        public bool IsDzmd(string shipCompanyname)
        {
            return _dao.IsDzmd(shipCompanyname);
        }

        /// <summary>
        /// 修改订单取消快递单号
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            // Like UpdateOrderLogisticNo, this passes the whole order list to the DAO in a single
            // call without inspecting it.
            _dao.UpdateOrderLogisticNoByCancel(listOrder);
        }

        public IList<Sys_shipTemplate> GetJDandPTtemplate()
        {
            return _dao.GetJDandPTtemplate();
        }
        /// <summary>
        /// 常用运单(各运输公司是否开通,1为开通，0为未开通)
        /// </summary>
        /// <returns></returns>
        public DataTable GetShipCompanyIds()
        {
            return _dao.GetShipCompanyIds();
        }
    }
}
