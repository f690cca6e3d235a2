using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.LogisticsTmp.Dao
{
    /// <summary>
    /// 快递单模板数据访问：模板（sys_shipTemplate）及其打印项（sys_shipTemplateLable）、打印机与模板的关系、模板的当前运单号，
    /// 在订单公共数据库中（CommonBaseDao）。各订单工具的ShipTemplateDao转到这里。
    /// </summary>
    public class ShipTemplateDao : CommonBaseDao, IShipTemplateDao, IDaoBase
    {
        /// <summary>
        /// 模板及其打印项
        /// </summary>
        public List<ShipTemplateEntity> GetShipTemplateEntity(bool? show)
        {
            List<ShipTemplateEntity> list = new List<ShipTemplateEntity>();
            foreach (Sys_shipTemplate template in GetAllShipTemplate(show))
            {
                list.Add(CreateShipTemplateEntity(template));
            }
            return list;
        }

        /// <summary>
        /// 非基础模板，及没有被复制过的基础模板（同拆单打印的模板列表）
        /// </summary>
        public List<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return new LogisticsSplitSinglePrintDao().GetAllShipTemplate(show);
        }

        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return Session.GetAllEntity<Bill_printerToTemplate>();
        }

        /// <summary>
        /// 保存模板信息：已有的按主键更新，新的插入
        /// </summary>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            Session session = Session;
            if (template.Id > 0)
            {
                session.UpdateByKey(template);
            }
            else
            {
                session.Insert(template);
            }
        }

        /// <summary>
        /// 保存电子面单模板信息，返回模板ID
        /// </summary>
        public string SaveShipTemplateDzmd(ShipTemplateEntity entity)
        {
            entity.ShipTemplate.IsDzmd = true;
            return SaveShipTemplateAndLables(entity);
        }

        public void AddDzmd(ShipTemplateEntity entity)
        {
            SaveShipTemplateDzmd(entity);
        }

        /// <summary>
        /// 保存模板和其打印项（模板的打印项换成给出的这些），返回保存后模板ID。基础模板保存时存为它的一个复制
        /// （非基础，原型为该基础模板），列表里由复制替代基础模板；基础模板本身不变，还原时取它的数据。
        /// </summary>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            Sys_shipTemplate template = entity.ShipTemplate;
            Session session = Session;
            session.BeginTransaction();
            try
            {
                if (template.Isbase)
                {
                    template.Prototypeid = template.Id;
                    template.Id = 0;
                    template.Isbase = false;
                }
                if (template.Id > 0)
                {
                    session.UpdateByKey(template);
                    session.DeleteByWhere<Sys_shipTemplateLable>("sys_shiptemplate_id={0}", template.Id);
                }
                else
                {
                    session.Insert(template);
                }
                foreach (Sys_shipTemplateLable lable in entity.listTemplayeLabel)
                {
                    lable.Id = 0;
                    lable.Isbase = false;
                    lable.Sys_shiptemplate_id = template.Id;
                    session.Insert(lable);
                }
                session.Commit();
            }
            catch
            {
                session.Rollback();
                throw;
            }
            return template.Id.ToString();
        }

        /// <summary>
        /// 删除模板及其打印项
        /// </summary>
        public void DeleteShipTemplateById(int templateId)
        {
            Session session = Session;
            session.DeleteByWhere<Sys_shipTemplateLable>("sys_shiptemplate_id={0}", templateId);
            session.DeleteByKey<Sys_shipTemplate>(templateId);
        }

        /// <summary>
        /// 还原数据：原型（基础）模板及其打印项；没有该模板时为null
        /// </summary>
        public ShipTemplateEntity GetReducationData(int prototypeId)
        {
            Sys_shipTemplate template = GetShipTemplateById(prototypeId);
            return template == null ? null : CreateShipTemplateEntity(template);
        }

        public DataTable GetShowShipCompnay()
        {
            return new LogisticsSplitSinglePrintDao().GetShowShipCompnay();
        }

        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return Session.GetFristEntityByWhere<Bill_logisticsNo>("logisticstmpid={0} and printers={1}", templateId, printer);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return Session.GetEntityByKey<Sys_shipTemplate>(id);
        }

        /// <summary>
        /// 保存模板在一台打印机上的当前运单号
        /// </summary>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            Session session = Session;
            if (bill_logisticsNo.Id > 0)
            {
                session.UpdateByKey(bill_logisticsNo);
            }
            else
            {
                session.Insert(bill_logisticsNo);
            }
        }

        /// <summary>
        /// 同步：原工具数据库的打印机与模板关系照原样（ID不变）插入
        /// </summary>
        public void InsertPrintToShipTemplate(IList<Bill_printerToTemplate> listPrinterToTemplate)
        {
            Session.InsertList(listPrinterToTemplate);
        }

        /// <summary>
        /// 保存打印机与模板的关系：已有的按主键更新，新的插入
        /// </summary>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            Session session = Session;
            foreach (Bill_printerToTemplate item in listPrinterToTmp)
            {
                if (item.Id > 0)
                {
                    session.UpdateByKey(item);
                }
                else
                {
                    session.Insert(item);
                }
            }
        }

        /// <summary>
        /// 同步：原工具数据库的运单号照原样（ID不变）插入
        /// </summary>
        public void InsertLogisticNo(IList<Bill_logisticsNo> listLogisticsNo)
        {
            Session.InsertList(listLogisticsNo);
        }

        public IList<Sys_shipTemplate> GetSysShipTemplatesList(string strWhere)
        {
            return Session.GetEntityListByWhere<Sys_shipTemplate>(strWhere);
        }

        public Sys_shipTemplateLable GetFirstSysShipTemplateLableByWhere(string strWhere, params object[] param)
        {
            return Session.GetFristEntityByWhere<Sys_shipTemplateLable>(strWhere, param);
        }

        public IList<Sys_shipTemplateLable> GetTemplateStaticInfos(string strWhere, params object[] param)
        {
            return Session.GetEntityListByWhere<Sys_shipTemplateLable>(strWhere, param);
        }

        /// <summary>
        /// 同步：原工具数据库的模板和其打印项照原样（ID不变）插入
        /// </summary>
        public void InsertShipTemplateAndLabel(Sys_shipTemplate template, IList<Sys_shipTemplateLable> lables)
        {
            Session session = Session;
            session.BeginTransaction();
            try
            {
                session.Insert(template);
                foreach (Sys_shipTemplateLable lable in lables)
                {
                    session.Insert(lable);
                }
                session.Commit();
            }
            catch
            {
                session.Rollback();
                throw;
            }
        }

        /// <summary>
        /// 该名称的模板是否电子面单模板
        /// </summary>
        public bool IsDzmd(string shipCompanyname)
        {
            Sys_shipTemplate template = GetTemplateByName(shipCompanyname);
            return template != null && template.IsDzmd;
        }

        /// <summary>
        /// 该名称的模板；基础模板有复制时取复制（列表里由它替代基础模板）
        /// </summary>
        public Sys_shipTemplate GetTemplateByName(string shipTemplateName)
        {
            IList<Sys_shipTemplate> list = Session.GetEntityListByWhere<Sys_shipTemplate>("shipTemplateName={0}", shipTemplateName);
            foreach (Sys_shipTemplate template in list)
            {
                if (!template.Isbase)
                {
                    return template;
                }
            }
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 模板和它的打印项
        /// </summary>
        public ShipTemplateEntity CreateShipTemplateEntity(Sys_shipTemplate template)
        {
            ShipTemplateEntity entity = new ShipTemplateEntity();
            entity.ShipTemplate = template;
            entity.listTemplayeLabel = Session.GetEntityListByWhere<Sys_shipTemplateLable>("sys_shiptemplate_id={0}", template.Id);
            return entity;
        }

        public IList<Sys_shipTemplate> GetJDandPTtemplate()
        {
            return Session.GetEntityListByWhere<Sys_shipTemplate>("shipTemplateName like {0} or shipTemplateName like {1}", "%京东%", "%拍拍%");
        }

        public DataTable GetShipCompanyIds()
        {
            return Session.GetDataTable("select shipcompanyid from sys_shipTemplate group by shipcompanyid");
        }

        /// <summary>
        /// 按模板名称更新其打印商品信息
        /// </summary>
        public void UpdateShiptemplatePrintInfo(string printInfo, string shiptemplatename)
        {
            Session.ExecuteNonQuery("update sys_shipTemplate set PrdInfo={0} where shipTemplateName={1}", printInfo, shiptemplatename);
        }

        public ShipTemplateEntity GetShipTemplateEntity(string shipTemplateName)
        {
            Sys_shipTemplate template = GetTemplateByName(shipTemplateName);
            return template == null ? null : CreateShipTemplateEntity(template);
        }

        /// <summary>
        /// 非系统模板
        /// </summary>
        public IList<Sys_shipTemplate> GetShipTemplateNoSystem()
        {
            return Session.GetEntityListByWhere<Sys_shipTemplate>("issystemtemplate is null or issystemtemplate=0");
        }
    }
}
