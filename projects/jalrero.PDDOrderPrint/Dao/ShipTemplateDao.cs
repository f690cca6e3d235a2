/*
 * Data access for waybill and invoice templates, their labels, printer-to-template mappings,
 * logistics numbers and the logistics numbers stored on orders. Several methods query the
 * inherited Session directly. Most create a new shared-library ship template DAO on each call and
 * pass their arguments through, so the rules for those methods live in that class. The two
 * order-update methods write all orders in one transaction, roll back on any exception and log it
 * without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using LogisticsShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;

namespace jalrero.PDDOrderPrint.Dao
{
    /// <summary>
    /// 发货单模版数据库操作类
    /// </summary>
    public class ShipTemplateDao : CommonBaseDao, IShipTemplateDao
    {
        #region 获取系统设置中的物流单号

        /// <summary>
        /// 获取系统设置中的物流单号
        /// </summary>
        /// <returns>返回系统设置中的物流单号集合</returns>
        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            // Returns every logistics-number row with no filter.
            return Session.GetAllEntity<Bill_logisticsNo>();
        }

        #endregion

        #region 获取发票模版

        /// <summary>
        /// 获取发票模版
        /// </summary>
        /// <returns>返回发票模板集合</returns>
        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            // Only invoice templates with isSystemTmp=0 are returned.
            return Session.GetEntityListByWhere<Sys_invoiceTmp>("isSystemTmp=0");
        }

        #endregion

        #region 获取运单模版

        /// <summary>
        /// 获取运单模版
        /// </summary>
        /// <returns>返回获取运单模版</returns>
        public IList<Sys_shipTemplate> GetShipTemplate()
        {
            // Both OR branches require isBase=0, and together they allow isSystemTemplate to be
            // null, 0 or 1. A row with isBase=1 is never returned, and neither is one with
            // isBase=0 and isSystemTemplate=2.
            return
                Session.GetEntityListByWhere<Sys_shipTemplate>(
                    "(isBase=0 and (isSystemTemplate is null or isSystemTemplate=0)) or (isBase=0 and isSystemTemplate=1)");
        }

        #endregion

        #region 根据运单模版Id获取运单模版内控件的信息

        /// <summary>
        /// 根据运单模版Id获取运单模版内控件的信息
        /// </summary>
        /// <param name="shipTemplateId">运单模版Id</param>
        /// <returns>返回运单模版内控件的信息</returns>
        public IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId)
        {
            // All labels of one template are returned with no ordering clause.
            return Session.GetEntityListByWhere<Sys_shipTemplateLable>("sys_shipTemplate_id={0}", shipTemplateId);
        }

        #endregion

        #region 打印管理内容 连接 运单模版内容

        /// <summary>
        /// 获取打印管理内容 连接 运单模版内容
        /// </summary>
        /// <returns>打印管理内容 连接 运单模版内容结合</returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            // This reads the mapping table directly. GetAllPrinterToTmps and GetPrinterToTem both
            // go through the shared DAO's GetPrinterToTem instead, so those two return the same
            // thing.
            return Session.GetAllEntity<Bill_printerToTemplate>();
        }

        /// <summary>
        /// 获取打印管理内容 连接 运单模版内容
        /// </summary>
        /// <returns>打印管理内容 连接 运单模版内容结合</returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            var dao = new LogisticsShipTemplateDao();
            return dao.GetPrinterToTem();
        }

        #endregion

        #region 获取配置模版

        /// <summary>
        /// 获取配置模版
        /// </summary>
        /// <param name="show">是否显示</param>
        /// <returns>返回配置模版集合</returns>
        public List<ShipTemplateEntity> GetShipTemplateEntity(bool? show)
        {
            // The nullable flag is passed through unchanged; the shared DAO decides what null
            // means.
            var dao = new LogisticsShipTemplateDao();
            return dao.GetShipTemplateEntity(show);
        }
        #endregion
        #region
        /// <summary>
        /// 获取配置模版
        /// </summary>
        /// <param name="show">是否显示</param>
        /// <returns>返回配置模版列表</returns>
        public List<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            var dao = new LogisticsShipTemplateDao();
            return dao.GetAllShipTemplate(show);
        }
        #endregion

        #region  根据模板获取设置
        /// <summary>
        /// 获取预览的内容
        /// </summary>
        /// <param name="prototypeId"></param>
        /// <returns></returns>
        public ShipTemplateEntity GetReducationData(int prototypeId)
        {
            var dao = new LogisticsShipTemplateDao();
            return dao.GetReducationData(prototypeId);
        }
        #endregion

        #region 根据运单模版Id获取该运单模版绑定的物流单
        /// <summary>
        /// 根据运单模版Id获取该运单模版绑定的物流单
        /// </summary>
        /// <param name="templateId">运单模版Id</param>
        /// <param name="printer">打印机</param>
        /// <returns>运单模版绑定过的物流单号</returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            var dao = new LogisticsShipTemplateDao();
            return dao.GetLogisticsNoByTemplateId(templateId, printer);
        }

        #endregion

        #region 获取系统模板之外的模板
        /// <summary>
        /// 获取系统模板之外的模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetShipTemplateNoSystem()
        {
            var dao = new LogisticsShipTemplateDao();
            return dao.GetShipTemplateNoSystem();
        }
        #endregion

        #region 获取打印机模板对应
        /// <summary>
        /// 获取打印机模板对应
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            var dao = new LogisticsShipTemplateDao();
            return dao.GetPrinterToTem();
        }
        #endregion

        #region  保存运单模板
        /// <summary>
        /// 保存运单模板
        /// </summary>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            new LogisticsShipTemplateDao().SaveShipTemplate(template);
        }
        #endregion

        #region 修改模板的打印方式
        /// <summary>
        /// 修改模板的打印方式
        /// </summary>
        public void UpdateShiptemplatePrintInfo(string printInfo, string shiptemplatename)
        {
            new LogisticsShipTemplateDao().UpdateShiptemplatePrintInfo(printInfo, shiptemplatename);
        }
        #endregion

        #region 插入并获取instillToolCode
        /// <summary>
        /// 插入并获取instillToolCode
        /// </summary>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            // The string the shared DAO produces while saving the template and its labels is
            // returned unchanged.
            return new LogisticsShipTemplateDao().SaveShipTemplateAndLables(entity);
        }
        #endregion

        #region  根据模板id 删除
        /// <summary>
        /// 根据模板id 删除
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteShipTemplateById(int templateId)
        {
            new LogisticsShipTemplateDao().DeleteShipTemplateById(templateId);
        }
        #endregion

        #region 运单模板 物流公司
        /// <summary>
        /// 运单模板 物流公司
        /// </summary>
        public DataTable GetShowShipCompnay()
        {
            return new LogisticsShipTemplateDao().GetShowShipCompnay();
        }
        #endregion

        #region 通过模板ID获取 运单模板
        /// <summary>
        /// 通过模板ID获取 运单模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return new LogisticsShipTemplateDao().GetShipTemplateById(id);
        }
        #endregion

        #region  读取单条 运单模板
        /// <summary>
        /// 读取单条 运单模板
        /// </summary>
        /// <param name="shipTemplateName"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetTemplateByName(string shipTemplateName)
        {
            return new LogisticsShipTemplateDao().GetTemplateByName(shipTemplateName);
        }
        #endregion

        #region 保存物流单单号并关联订单

        /// <summary>
        /// 保存物流单单号并关联订单
        /// </summary>
        /// <param name="listOrder">订单集合</param>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Session session = Session;

            try
            {
                // All order updates share one transaction, so either every order is written or,
                // after the rollback, none is.
                session.BeginTransaction();
                foreach (Bill_order order in listOrder)
                {
                    // An order without a logistics number takes one from the first stored order
                    // with the same order code, if that stored number is non-empty. For example,
                    // incoming order A with an empty number and a stored order A holding "123" is
                    // saved with "123"; if the stored number is also empty, the order is saved as
                    // given.
                    if (string.IsNullOrEmpty(order.Logisticsno))
                    {
                        Bill_order resultShipOrder = Session.GetFristEntityByWhere<Bill_order>(
                            "Ordercode = {0}",
                            order.Ordercode);
                        if (resultShipOrder != null && !String.IsNullOrEmpty(resultShipOrder.Logisticsno))
                        {
                            order.Logisticsno = resultShipOrder.Logisticsno;
                        }
                    }
                    // Every order is written back by key, whether or not its number changed.
                    session.UpdateByKey(order);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                // After the rollback the exception is only logged, so the caller cannot tell that
                // nothing was saved.
                session.Rollback();
                Log.WriteLog(ex);
            }
        }

        #endregion

        #region 保存物流单单号并关联订单

        /// <summary>
        /// 保存物流单单号并关联订单
        /// </summary>
        /// <param name="listOrder">订单集合</param>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            Session session = Session;

            try
            {
                session.BeginTransaction();
                foreach (Bill_order order in listOrder)
                {
                    // Unlike UpdateOrderLogisticNo, orders are written exactly as given, so an
                    // empty logistics number replaces the stored one.
                    session.UpdateByKey(order);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
            }
        }

        #endregion

        #region 保存运单模版中的物流单号（修改当前物流单号）
        /// <summary>
        /// 保存运单模版中的物流单号（修改当前物流单号）
        /// </summary>
        /// <param name="bill_logisticsNo">物流单</param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            var dao = new LogisticsShipTemplateDao();
            dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }
        #endregion

        #region 保存打印机对应的打印模板
        /// <summary>
        /// 保存打印机对应的打印模板
        /// </summary>
        /// <param name="listPrinterToTmp"></param>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            var dao = new LogisticsShipTemplateDao();
            dao.SavePrinterToTmp(listPrinterToTmp);
        }
        #endregion
        #region 判断是否是物流工具物流商
        /// <summary>
        /// 判断是否是物流工具物流商
        /// </summary>
        /// <param name="shipCompanyname"></param>
        /// <returns></returns>
        public bool IsDzmd(string shipCompanyname)
        {
            var dao = new LogisticsShipTemplateDao();
            return dao.IsDzmd(shipCompanyname);
        }
        #endregion

        #region 获取物流商id的集合
        /// <summary>
        /// 获取物流商id的集合
        /// </summary>
        /// <returns>返回物流商id的集合</returns>
        public DataTable GetCompanyIds()
        {
            // The same system id, 26, is set on the sorting DAO and passed to GetCompanyIds.
            var waybillCount = new ShipSortingDao { SysId = 26 };
            return waybillCount.GetCompanyIds(26);
        }
        #endregion

    }
}
