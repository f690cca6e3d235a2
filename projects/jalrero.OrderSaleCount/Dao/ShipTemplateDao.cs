/*
 * Handles data access for logistics print templates, waybill numbers and printer-to-template
 * bindings. Some methods query Session directly: waybill numbers, invoice templates, template
 * lists and labels, printer bindings, and order updates. Most others create a new
 * Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao on every call and return its result
 * unchanged. The two order-update methods differ in how they treat an empty Logisticsno:
 * UpdateOrderLogisticNo falls back to the stored number, while UpdateOrderLogisticNoByCancel
 * passes the order on as given.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleCount.DbEntity;
using System.Data;

namespace jalrero.OrderSaleCount.Dao
{
    public partial class ShipTemplateDao:CommonBaseDao,IShipTemplateDao
    {
        private int prototypeId;
        private int shipTemplateID;


        /// <summary>
        /// 获取物流单号
        /// </summary>
        /// <returns></returns>
        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            // Returns every stored waybill number row with no filter.
            return Session.GetAllEntity<Bill_logisticsNo>();
        }
        /// <summary>
        /// 获取发票信息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            // The condition is built by concatenation and reads "isSystemTmp=0", so only invoice
            // templates with isSystemTmp 0 are returned.
            return Session.GetEntityListByWhere<Sys_invoiceTmp>("isSystemTmp="+0);
        }

        /// <summary>
        /// 获取打印模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetShipTemplate()
        {
            // Both branches require isBase=0, so the condition selects every non-base template
            // whose isSystemTemplate is null, 0 or 1. A row with isBase=1 is never returned.
            return Session.GetEntityListByWhere<Sys_shipTemplate>("(isBase=0 and (isSystemTemplate is null or isSystemTemplate=0)) or (isBase=0 and isSystemTemplate=1)");

        }
        /// <summary>
        /// 获取某一物理单模板中的信息
        /// </summary>
        /// <param name="shipTemplateId"></param>
        /// <returns></returns>
        public IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId)
        {
            // Returns the label rows whose sys_shipTemplate_id equals the given template id.
            return Session.GetEntityListByWhere<Sys_shipTemplateLable>("sys_shipTemplate_id={0}",shipTemplateId);
        }
        /// <summary>
        /// 获取打印机信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            // Reads the printer-to-template table straight from Session, whereas
            // GetAllPrinterToTmps and GetPrinterToTem get it through the shared DAO's
            // GetPrinterToTem.
            return Session.GetAllEntity<Bill_printerToTemplate>();
        }

        /// <summary>
        /// 获取打印机信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            // Makes the same delegated call as GetPrinterToTem below.
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            return dao.GetPrinterToTem();
        }
        /// <summary>
        /// 得到运送模板
        /// </summary>
        /// <param name="show">是否显示为true</param>
        /// <returns></returns>
        public List<ShipTemplateEntity> GetShipTemplateEntity(bool? show)
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The nullable show flag is passed through unchanged, so how null differs from true or
            // false depends on the shared DAO.
            return dao.GetShipTemplateEntity(show);
        }

        /// <summary>
        /// 获取简化的运送模板（根据筛选条件）
        /// </summary>
        /// <param name="show"></param>
        /// <returns></returns>
        public List<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // Like GetShipTemplateEntity, but it returns plain Sys_shipTemplate rows from the
            // shared DAO's GetAllShipTemplate.
            return dao.GetAllShipTemplate(show);
        }
        /// <summary>
        /// 四个默认原型是否被修改过，如果修改过则初始化到最初的状态
        /// </summary>
        /// <param name="prototypeId"></param>
        /// <returns></returns>
        public ShipTemplateEntity GetReducationData(int prototypeId)
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The parameter hides the prototypeId field of the same name. Only the parameter is
            // passed on, and the field is not read or written here.
            return dao.GetReducationData(prototypeId);
        }
        /// <summary>
        /// 获取物流单号
        /// </summary>
        /// <param name="templateId">模板信息</param>
        /// <param name="printer">打印机</param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // Both the template id and the printer name are forwarded, and the shared DAO's
            // Bill_logisticsNo result is returned as is.
            return dao.GetLogisticsNoByTemplateId(templateId, printer);
        }
        /// <summary>
        /// 得到非系统模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetShipTemplateNoSystem()
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            return dao.GetShipTemplateNoSystem();
        }
        /// <summary>
        /// /获取打印机打印到模板对应表信息（此表中包括了保存物流单号的Id，即bill_logisticsNo_IdCount）
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            return dao.GetPrinterToTem();
        }
        /// <summary>
        /// 保存运送模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The template is saved by the shared DAO, so nothing here sets fields on it first.
            dao.SaveShipTemplate(template);
        }

        /// <summary>
        /// 保存运送模板同时保存模板属性
        /// </summary>
        /// <param name="entity">数据实体</param>
        /// <returns>返回值</returns>
        public string SaveShipTemplateAndLables(Jalrero.OrderCommon.Common.DbEntity.ShipTemplateEntity entity)
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao template = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // Returns whatever string the shared DAO's SaveShipTemplateAndLables returns for the
            // template and its labels.
            return  template.SaveShipTemplateAndLables(entity);
        }

        /// <summary>
        /// 删除模板信息
        /// </summary>
        /// <param name="templateId">模板编号</param>
        public void DeleteShipTemplateById(int templateId)
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The deletion is done entirely by the shared DAO, given only the template id.
            dao.DeleteShipTemplateById(templateId);
        }

        /// <summary>
        /// 查询右击表中的物流方式
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // Returns the shared DAO's DataTable unchanged.
            return dao.GetShowShipCompnay();
        }

        /// <summary>
        /// 获取指定物流模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            return dao.GetShipTemplateById(id);
        }

        /// <summary>
        /// 批量修改物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Bill_order p;
            // For each order with an empty Logisticsno, the stored order with the same Ordercode
            // is read, and its number is copied in when it is not empty. For example, an incoming
            // order with "" whose stored row holds a number is updated with that number, while an
            // incoming order with its own number keeps it.
            foreach (Bill_order item in listOrder)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    p = Session.GetFristEntityByWhere<Bill_order>("Ordercode = {0}", item.Ordercode);
                    if (p != null && !string.IsNullOrEmpty(p.Logisticsno))
                    {
                        item.Logisticsno = p.Logisticsno;
                    }
                }
                // Every order is updated, including those whose number stays empty because no
                // stored order or stored number was found.
                Session.UpdateByKey<Bill_order>(item);
            }
        }
        /// <summary>
        /// 批量取消物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            foreach (Bill_order item in listOrder)
            {
                // No lookup happens here. Each order is passed to UpdateByKey as given, so an
                // empty Logisticsno is not replaced by the stored one.
                Session.UpdateByKey<Bill_order>(item);
            }
        }

        /// <summary>
        /// 保存物流模板
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The waybill number entity is saved by the shared DAO.
            dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }
        /// <summary>
        /// 保存打印机对应模板的关系
        /// </summary>
        /// <param name="listPrinterToTmp"></param>
        /// <returns></returns>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The whole list is handed to the shared DAO in one call rather than saved row by row
            // here.
            dao.SavePrinterToTmp(listPrinterToTmp);
        }
        /// <summary>
        /// 判断物流是否为当子没
        /// </summary>
        /// <param name="shipCompanyname">物流模板名称</param>
        /// <returns></returns>
        public bool IsDzmd(string shipCompanyname)
        {
            Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // Returns the shared DAO's answer for the given ship company name.
            return dao.IsDzmd(shipCompanyname);
        }
        
    }
}
