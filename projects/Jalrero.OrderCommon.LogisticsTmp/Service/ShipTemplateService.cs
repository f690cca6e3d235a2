using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.LogisticsTmp.Service
{
    /// <summary>
    /// 快递单模板业务逻辑层
    /// </summary>
    public class ShipTemplateService : IShipTemplateService, IServiceBase
    {
        private IShipTemplateDao _dao;

        /// <summary>
        /// DzmdSetPrintContentPresenter creates the service itself; it then uses the module's own Dao.
        /// </summary>
        public ShipTemplateService()
            : this(new ShipTemplateDao())
        {
        }

        public ShipTemplateService(IShipTemplateDao dao)
        {
            this._dao = dao;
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
        /// 保存模板列表（逐个保存）；null或空列表不做任何事
        /// </summary>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                return;
            }
            foreach (Sys_shipTemplate item in listShipTemplate)
            {
                _dao.SaveShipTemplate(item);
            }
        }

        public string SaveShipTemplateDzmd(ShipTemplateEntity entity)
        {
            return _dao.SaveShipTemplateDzmd(entity);
        }

        public void AddDzmd(ShipTemplateEntity shipTemplateEntity)
        {
            _dao.AddDzmd(shipTemplateEntity);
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
        /// 还原模板：原型模板的数据，作为模板templateId（非基础模板）的数据，保存时覆盖该模板；没有原型数据时为null
        /// </summary>
        public ShipTemplateEntity GetReducationData(int templateId, int prototypeId)
        {
            ShipTemplateEntity entity = _dao.GetReducationData(prototypeId);
            if (entity == null)
            {
                return null;
            }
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

        /// <summary>
        /// 把原工具数据库的模板和各自的打印项同步到订单公共数据库
        /// </summary>
        public void SynchSysShipTemplate(IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dicShipTemplateAndLabels)
        {
            foreach (KeyValuePair<Sys_shipTemplate, IList<Sys_shipTemplateLable>> item in dicShipTemplateAndLabels)
            {
                _dao.InsertShipTemplateAndLabel(item.Key, item.Value);
            }
        }

        public void SynchPrinterToTemplate(IList<Bill_printerToTemplate> listBillPrinterToTemplate)
        {
            _dao.InsertPrintToShipTemplate(listBillPrinterToTemplate);
        }

        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _dao.SavePrinterToTmp(listPrinterToTmp);
        }

        public void SynchBillLogisticsNo(IList<Bill_logisticsNo> listLogisticsNo)
        {
            _dao.InsertLogisticNo(listLogisticsNo);
        }

        public Sys_shipTemplate GetTemplateByName(string shipTemplateName)
        {
            return _dao.GetTemplateByName(shipTemplateName);
        }

        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            _dao.SaveShipTemplate(template);
        }

        public ShipTemplateEntity CreateShipTemplateEntity(Sys_shipTemplate template)
        {
            return _dao.CreateShipTemplateEntity(template);
        }

        public ShipTemplateEntity GetShipTemplateEntity(string shipTemplateName)
        {
            return _dao.GetShipTemplateEntity(shipTemplateName);
        }
    }
}
