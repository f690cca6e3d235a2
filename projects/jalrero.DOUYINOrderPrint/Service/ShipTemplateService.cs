/*
 * A service layer for shipping-label templates, their label widgets, printer-to-template
 * assignments and pre-fetched tracking numbers, which mostly passes calls straight to
 * IShipTemplateDao. Two methods add their own logic. GetShipTemplate assembles each template with
 * its widgets into one dictionary. GetReducationData loads a prototype template and rebinds it and
 * its widgets to another template id, so the prototype's layout can be saved over that template.
 * The other methods return or save exactly what the DAO gives or takes.
 */
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Data;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class ShipTemplateService : IShipTemplateService, IServiceBase
    {
        
        private IShipTemplateDao _dao;

        public ShipTemplateService(IShipTemplateDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// 获取快递单运单号
        /// </summary>
        /// <returns></returns>
        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return _dao.GetAllBillLogisticsNo();
        }


        /// <summary>
        /// 获取发票信息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return _dao.GetInvoiceTmp();
        }


        /// <summary>
        /// 获取系统打印模版
        /// </summary>
        /// <returns></returns>
        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            //存放模版和模版下小组件的字段
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dic = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();
            //先获取模版
           IList<Sys_shipTemplate> listSysShipTemplate = _dao.GetShipTemplate();
           // A null or empty template list yields an empty dictionary rather than null.
           if (listSysShipTemplate != null && listSysShipTemplate.Count>0)
           {
               foreach (Sys_shipTemplate template in listSysShipTemplate)
               {
                   //根据模版获取小组件
                   IList<Sys_shipTemplateLable> templateLable = _dao.GetSysShipTemplateLable(template.Id);
                   // Templates that have no widgets are left out of the result entirely.
                   if (templateLable != null && templateLable.Count>0)
                   {
                       // Uses indexer assignment rather than Add, so the same template key seen
                       // twice overwrites its entry instead of throwing.
                       dic[template] = templateLable;
                   }
               }
           }
           return dic;
        }

        /// <summary>
        /// 打印机和模版信息
        /// </summary>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _dao.GetAllPrinterToTmp();
        }

        /// <summary>
        /// 根据是否显示获取所有免费升级快递单模版
        /// </summary>
        public IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show)
        {
            return _dao.GetShipTemplateEntity(show);
            
        }

        /// <summary>
        /// 根据是否显示获取所有免费升级快递单模版
        /// </summary>
        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _dao.GetAllShipTemplate(show);

        }

        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return _dao.GetPrinterToTem();
        }

        /// <summary>
        /// 保存快递单模版
        /// </summary>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            // A null or empty list does nothing; otherwise each template is saved through its own
            // DAO call, in list order.
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                return;
            }
            foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
            {
                _dao.SaveShipTemplate(shipTemplate); 
            }
        }
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return _dao.SaveShipTemplateAndLables(entity);
        }

        /// <summary>
        /// 根据模版id删除当前模版
        /// </summary>
        public void DeleteShipTemplateById(int templateId)
        {
            _dao.DeleteShipTemplateById(templateId);
        }

        //根据模板id获取还原之后的模板和小组件
        public ShipTemplateEntity GetReducationData(int templateId, int prototypeId)
        {
            // Given templateId 12 and prototypeId 3, the result is prototype 3's layout carrying
            // Id 12, Prototypeid 3 and Isbase false. The DAO must return an entity with a non-null
            // ShipTemplate and label list, because both are dereferenced below.
            ShipTemplateEntity templateEntity = _dao.GetReducationData(prototypeId);
            templateEntity.ShipTemplate.Id = templateId;
            templateEntity.ShipTemplate.Isbase = false;
            templateEntity.ShipTemplate.Prototypeid = prototypeId;

            // Every widget is marked non-base and re-pointed at templateId, so the widgets belong
            // to the target template rather than the prototype.
            foreach (Sys_shipTemplateLable label in templateEntity.listTemplayeLabel)
            {
                label.Isbase = false;
                label.Sys_shiptemplate_id = templateId;
            }
            return templateEntity;
        }

        /// <summary>
        /// 获取显示的物流公司
        /// </summary>
        public DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }

        /// <summary>
        /// 根据快递单id和打印机名称获取一条符合条件的运单号
        /// </summary>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            // Matches on both the template id and the printer name and returns a single
            // tracking-number record.
            return _dao.GetLogisticsNoByTemplateId(templateId, printer);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);
           
        }

        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            // The whole list is handed to the DAO in one call.
            _dao.UpdateOrderLogisticNo(listOrder);
        }

        //保存快递单批量打印时的运绑单号
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        //保存打印机和模版
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _dao.SavePrinterToTmp(listPrinterToTmp);
        }


           //获取所有打印机和模版
        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            return _dao.GetAllPrinterToTmps();
        }
           /// <summary>
           /// 是否是电子面单
           /// </summary>
           /// <param name="shipCompanyname"></param>
           /// <returns></returns>
        public bool IsDzmd(string shipCompanyname)
        {
            return _dao.IsDzmd(shipCompanyname);
        }


             public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            // Takes the same list shape as UpdateOrderLogisticNo but calls the DAO's cancel
            // variant.
            _dao.UpdateOrderLogisticNoByCancel(listOrder);
        }
    }
}
