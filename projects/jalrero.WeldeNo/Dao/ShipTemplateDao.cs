// ShipTemplateDao: no part of this tool holds it; taken from the order query tool's (projects/jalrero.OrderSaleQuery/Dao/ShipTemplateDao.cs), the same class of this tool's family, in this tool's namespace.
using System.Collections.Generic;
using System.Text;
using Open.Paipai.Util;
using System.Data.SqlClient;
using System.Data;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.Common;
using System.Net.Sockets;
using Renrafen.CommonUtil;
using Open.Paipai.Item;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.DataUtil;
using jalrero.Tool;
using System.Data;
using Jalrero.OrderCommon.DzmdInfo;
using LogisticsShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;

namespace jalrero.WeldeNo.Dao
{
    /// <summary>
    /// Order-tool data access for ship templates, logistics numbers and printer links. Most methods
    /// delegate to the shared LogisticsShipTemplateDao, with a new instance per call. A few methods
    /// query Session directly.
    /// </summary>
    public class ShipTemplateDao : CommonBaseDao, IShipTemplateDao
    {
        private int shipTemplateID;
        private int prototypeId;

        /// <summary>
        ///  更新物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder, int sysId)
        {
            Session session = SessionHelper.GetSessionBySysId(sysId);
            StringBuilder sbr = new StringBuilder();
            // Every order in the list is written back, whether or not a logistics number was found
            // for it.
            foreach (Bill_order item in listOrder)
            {
                // An empty logistics number is first filled from the stored order with the same
                // order code. An order sent without a number therefore does not blank one that is
                // already saved.
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    // Only the first order with this code is read. If there is none, or its number
                    // is also empty, the item keeps its empty value.
                    Bill_order bill_order = Session.GetFristEntityByWhere<Bill_order>("Ordercode = {0}", item.Ordercode);
                    if (bill_order != null && !string.IsNullOrEmpty(bill_order.Logisticsno))
                    {
                        item.Logisticsno = bill_order.Logisticsno;

                    }
                }
                Session.UpdateByKey<Bill_order>(item);
            }
        }
        /// <summary>
        /// 取消物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            StringBuilder sbr = new StringBuilder();
            // Each order is saved exactly as passed in. The caller must already have cleared or
            // changed the logistics fields.
            foreach (Bill_order item in listOrder)
            {
                
                Session.UpdateByKey<Bill_order>(item);
            }
        }

        /// <summary>
        /// 通过模板ID获得模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            return dao.GetShipTemplateById(id);
        }

        /// <summary>
        /// 返回所有物流单号
        /// </summary>
        /// <returns></returns>
        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return Session.GetAllEntity<Bill_logisticsNo>();
        }

        /// <summary>
        /// 返回所有打印机和物流单的打印机
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            // This reads the printer-to-template table through this class's Session.
            // GetAllPrinterToTmps below reads the same data through the shared dao instead.
            return Session.GetAllEntity<Bill_printerToTemplate>();
        }

        /// <summary>
        /// 获取所有打印机匹配信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            return dao.GetPrinterToTem();
        }

        /// <summary>
        /// 获得物流公司显示或者所有的物流公司
        /// </summary>
        /// <param name="show">true获得所有物流公司 false获得显示的物流公司 null获得系统物流公司</param>
        /// <returns></returns>
        public List<ShipTemplateEntity> GetShipTemplateEntity(bool? show)
        {
            IList<ShipTemplateEntity> list = new List<ShipTemplateEntity>();
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            return dao.GetShipTemplateEntity(show);
        }

        /// <summary>
        /// 获得所有物流公司
        /// </summary>
        /// <param name="show">true获得所有物流公司 false获得显示的物流公司 null获得系统物流公司</param>
        /// <returns></returns>
        public List<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            return dao.GetAllShipTemplate(show);
        }

        /// <summary>
        /// 还原物流公司信息
        /// </summary>
        /// <param name="prototypeId">系统物流公司ID</param>
        /// <returns></returns>
        public ShipTemplateEntity GetReducationData(int prototypeId)
        {
            // The returned entity comes only from the shared dao. This local instance is not used
            // for the result.
            ShipTemplateEntity shipTemplateEntity = new ShipTemplateEntity();
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            return dao.GetReducationData(prototypeId);
        }

        /// <summary>
        /// 通过模板ID获得物流单号
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            return dao.GetLogisticsNoByTemplateId(templateId, printer);
        }

        public IList<Sys_shipTemplate> GetShipTemplateNoSystem()
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            return dao.GetShipTemplateNoSystem();
        }

        /// <summary>
        /// 返回平台打印机和物流模板匹配信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            return dao.GetPrinterToTem();
        }

        /// <summary>
        /// 保存物流公司信息
        /// </summary>
        /// <param name="template"></param>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            dao.SaveShipTemplate(template);
        }

        /// <summary>
        /// 保存物流公司信息和打印机信息
        /// </summary>
        /// <param name="entity"></param>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            return dao.SaveShipTemplateAndLables(entity);
        }

        /// <summary>
        /// 删除物流公司
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteShipTemplateById(int templateId)
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            dao.DeleteShipTemplateById(templateId);
        }

        /// <summary>
        /// 获得显示的物流公司
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            return dao.GetShowShipCompnay();
        }

        /// <summary>
        /// 获得物流模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetShipTemplate()
        {
            // Both branches require isBase=0. Together they accept isSystemTemplate of null, 0 or
            // 1, and any other value is left out.
            string where = "(isBase=0 and (isSystemTemplate is null or isSystemTemplate=0)) or (isBase=0 and isSystemTemplate=1)";
            return Session.GetEntityListByWhere<Sys_shipTemplate>(where);
        }

        /// <summary>
        /// 获得发货单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            // Only templates with isSystemTmp=0 are returned.
            string where = "isSystemTmp=0";
            return Session.GetEntityListByWhere<Sys_invoiceTmp>(where);
        }

        /// <summary>
        /// 获得物流公司label
        /// </summary>
        /// <param name="shipTemplateId"></param>
        /// <returns></returns>
        public IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId)
        {
            string where = "sys_shipTemplate_id={0}";
            return Session.GetEntityListByWhere<Sys_shipTemplateLable>(where, shipTemplateId);
        }

        /// <summary>
        /// 判断物流公司是否是电子面单
        /// </summary>
        /// <param name="shipCompanyname"></param>
        /// <returns></returns>
        public bool IsDzmd(string shipCompanyname)
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            return dao.IsDzmd(shipCompanyname);
        }

        /// <summary>
        /// 保存物流单号
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            dao.SaveShipTmpLogisticNo(bill_logisticsNo);

        }

        /// <summary>
        /// 保存打印机和物流模板的对应信息
        /// </summary>
        /// <param name="listPrinterToTmp">对应信息列表</param>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            LogisticsShipTemplateDao dao = new LogisticsShipTemplateDao();
            dao.SavePrinterToTmp(listPrinterToTmp);
        }
    }
}
