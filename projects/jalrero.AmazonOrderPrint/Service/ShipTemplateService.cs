/*
 * Manages logistics print templates, their labels, printer-to-template links and tracking-number
 * records, mostly by passing each call unchanged to the injected DAO. Two methods add logic of
 * their own. GetShipTemplate joins each template to its labels and keeps only templates that have
 * labels. GetReducationData loads a prototype template and retargets it and its labels to the
 * given template id.
 */
using System.Collections.Generic;

using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;

using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Service
{
    public class ShipTemplateService : IShipTemplateService, IServiceBase
    {
        private IShipTemplateDao _dao;
        public ShipTemplateService(IShipTemplateDao dao)
        {
            _dao = dao;
        }
        /// <summary>
        /// 查询所有物流单号信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return  _dao.GetAllBillLogisticsNo();
        }
        /// <summary>
        /// 发票模板查询
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return _dao.GetInvoiceTmp();
        }
        /// <summary>
        /// Returns an empty dictionary, never null, when there are no templates. A template whose
        /// label query returns null or an empty list is left out entirely.
        /// </summary>
        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dic = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();
            var shipTemplateList = _dao.GetShipTemplate();
            if (shipTemplateList != null && shipTemplateList.Count > 0)
            {
                IList<Sys_shipTemplateLable> lables;
                foreach (var template in shipTemplateList)
                {
                    // One DAO query runs per template, so the cost grows with the template count.
                    lables = _dao.GetSysShipTemplateLable(template.Id);
                    if (lables != null && lables.Count > 0)
                    {
                        dic[template] = lables;
                    }
                }
            }
            return dic;
        }
        /// <summary>
        /// 得到所有的打印机到单据关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            // Maps to a separate DAO method from GetAllPrinterToTmps and GetPrinterToTem.
            return _dao.GetAllPrinterToTmp();
        }
        /// <summary>
        /// 获取物流模板
        /// </summary>
        /// <param name="show"></param>
        /// <returns></returns>
        public IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show)
        {
            return _dao.GetShipTemplateEntity(show);
        }


        /// <summary>
        /// 获取物流模板
        /// </summary>
        /// <param name="show"></param>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _dao.GetAllShipTemplate(show);
        }
        /// <summary>
        /// 获取物流模板和打印机关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return _dao.GetPrinterToTem();
        }
        /// <summary>
        /// 保存物流模板信息
        /// </summary>
        /// <returns></returns>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            // A null or empty list is a no-op. Otherwise each template is saved with its own DAO
            // call, in list order.
            if (listShipTemplate != null&&listShipTemplate.Count>0)
            {
                foreach (var item in listShipTemplate)
                {
                    _dao.SaveShipTemplate(item);
                }
            }
        }
        /// <summary>
        /// 保存物流模板信息和详细内容
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return _dao.SaveShipTemplateAndLables(entity);
        }
        /// <summary>
        /// 删除本地模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteShipTemplateById(int templateId)
        {
            _dao.DeleteShipTemplateById(templateId);
        }
        /// <summary>
        /// 获取还原模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="prototypeId"></param>
        /// <returns></returns>
        public ShipTemplateEntity GetReducationData(int templateId, int prototypeId)
        {
            // Starts from the prototype's stored data and rewrites its identity. Example:
            // templateId 12 and prototypeId 3 return the prototype's content with Id 12, Isbase
            // false and Prototypeid 3, and every label has Isbase false and Sys_shiptemplate_id
            // 12. A null entity, ShipTemplate or label list from the DAO throws
            // NullReferenceException.
            var entity = _dao.GetReducationData(prototypeId);
            // Id is replaced so the returned entity refers to the existing template rather than
            // the prototype.
            entity.ShipTemplate.Id = templateId;
            entity.ShipTemplate.Isbase = false;
            entity.ShipTemplate.Prototypeid = prototypeId;

            // Labels are changed in place on the DAO's objects, so every returned label belongs to
            // templateId.
            foreach (var item in entity.listTemplayeLabel)
            {
                item.Isbase = false;
                item.Sys_shiptemplate_id = templateId;
            }
            return entity;
        }

        /// <summary>
        /// 查询物流公司
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }

        /// <summary>
        /// 通过模板id和打印机名称查询物流号
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="printer"></param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _dao.GetLogisticsNoByTemplateId(templateId, printer);
        }
        /// <summary>
        /// 查询物流模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);
        }
        /// <summary>
        /// 修改订单物流单号和物流模板信息
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNo(listOrder);
        }
        /// <summary>
        /// 修改物流单号信息
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        /// <summary>
        /// 保存打印机和单据的关系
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

        public bool IsDzmd(string shipCompanyname)
        {
            return _dao.IsDzmd(shipCompanyname);
        }

        /// <summary>
        /// Like UpdateOrderLogisticNo, this passes the whole order list in one DAO call, unlike
        /// SaveShipTemplate, which loops here.
        /// </summary>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNoByCancel(listOrder);
        }
    }
}
