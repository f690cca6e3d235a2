// ShipTemplateService of the order query tool (ServiceRegister registers it; no part of this tool holds it): copied from projects/jalrero.OrderSaleCount/Service/ShipTemplateService.cs (the sibling order statistics tool's copy) and fitted to this tool.
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Data;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.Service
{
    /// <summary>
    /// 快递单模版设置服务类
    /// </summary>
    public class ShipTemplateService : IShipTemplateService
    {
        /// <summary>
        /// Most members pass straight through to the DAO.
        /// </summary>
        private IShipTemplateDao _dao;

        public ShipTemplateService(IShipTemplateDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return _dao.GetAllBillLogisticsNo();
        }

        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return _dao.GetInvoiceTmp();
        }
        /// <summary>
        /// 查询系统的快递单模版
        /// </summary>
        /// <returns>IDictionary 键为快递单模版（Sys_shipTemplate）
        /// 值为快递模版对应的服务码（Sys_shipTemplateLable）列表集合</returns>
        public IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate()
        {
            // Keys are template objects, so lookups depend on Sys_shipTemplate's equality, which
            // is reference equality unless that type overrides it.
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dicShipTemplate = new Dictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>>();
            //查询快递单模块
            IList<Sys_shipTemplate> listShipTemplate = _dao.GetShipTemplate();
            if (listShipTemplate != null && listShipTemplate.Count > 0)
            {
                IList<Sys_shipTemplateLable> listTemplateLabel;
                //遍历快递模版
                foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
                {
                    //根据快递模版id，查询服务码
                    listTemplateLabel = _dao.GetSysShipTemplateLable(shipTemplate.Id);
                    if (listTemplateLabel != null && listTemplateLabel.Count > 0)
                    {
                        //将快递单模版与服务码映射到对应集合
                        dicShipTemplate[shipTemplate] = listTemplateLabel;
                    }
                }
            }

            return dicShipTemplate;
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
        /// <summary>
        /// 保存快递单模版
        /// </summary>
        /// <param name="listShipTemplate">快递单模版</param>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                return ;
            }
            foreach (Sys_shipTemplate sys_shipTemplate in listShipTemplate)
            {
                _dao.SaveShipTemplate(sys_shipTemplate);
            }
        }

        /// <summary>
        /// 保存快递单模版
        /// </summary>
        /// <param name="entity">快递模版及服务码集合</param>
        /// <returns>保存后模版ID</returns>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return _dao.SaveShipTemplateAndLables(entity);
        }

        public void DeleteShipTemplateById(int templateId)
        {
            _dao.DeleteShipTemplateById(templateId);
        }
        /// <summary>
        /// 获取还原数据
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="prototypeId"></param>
        /// <returns></returns>
        public ShipTemplateEntity GetReducationData(int templateId, int prototypeId)
        {
            // The DAO result is used without a null check, so a missing prototype throws here.
            ShipTemplateEntity entity = _dao.GetReducationData(prototypeId);
            entity.ShipTemplate.Id = templateId;
            entity.ShipTemplate.Isbase = false;
            entity.ShipTemplate.Prototypeid = prototypeId;
            foreach (Sys_shipTemplateLable shipTemplateLabel in entity.listTemplayeLabel)
            {
                shipTemplateLabel.Isbase = false;
                shipTemplateLabel.Sys_shiptemplate_id = templateId;
            }

            return entity;
        }

        public DataTable GetShowShipCompnay()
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

        /// <summary>
        /// 更新订单物流信息（写入当前选中订单所在的数据库，见 ShipTemplateDao）
        /// </summary>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNo(listOrder, 1);
        }

        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNoByCancel(listOrder);
        }
    }
}
