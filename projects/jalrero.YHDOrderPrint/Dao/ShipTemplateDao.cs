/*
 * Logistics template data access for the order printing module. A few methods query Session
 * directly: logistics numbers, invoice templates, templates, template labels, printer mappings and
 * order updates. Most methods create a new shared OrderCommon LogisticsTmp ShipTemplateDao and
 * forward the call, so their results are defined there. The two int fields start at 0.
 */
using System;
using System.Collections.Generic;
using jalrero.YHDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.Common;
using Pop.Dto;
using Renrafen.DataUtil;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.IDao;
using System.Data;
using Renrafen.ToolBox.Common;
using jalrero.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using YhdSdk;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;

namespace jalrero.YHDOrderPrint.Dao
{
    /// <summary>
    /// 查询物流模板
    /// </summary>
    public class ShipTemplateDao : CommonBaseDao, YHDOrderPrint.IDao.IShipTemplateDao
    {
        private Int32 shipTemplateID = 0;
        private Int32 prototypeId = 0;

        #region 物流单号

        //获取所有物流单号
        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            // Returns every logistics number row, with no filter.
            return Session.GetAllEntity<Bill_logisticsNo>();
        }

        #endregion

        #region 获取发货单/配货单/快递单模板

        // 获取发货单/配货单/快递单模板
        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            // Only templates with isSystemTmp=0 are returned.
            return Session.GetEntityListByWhere<Sys_invoiceTmp>("isSystemTmp=0", null);

        }
        #endregion

        #region 查询物流模板

        //查询物流模板
        public IList<Sys_shipTemplate> GetShipTemplate()
        {
            // The two branches together select isBase=0 with isSystemTemplate null, 0 or 1; for
            // example, a row with isBase=1 or with isSystemTemplate=2 is excluded.
            return Session.GetEntityListByWhere<Sys_shipTemplate>("(isBase=0 and (isSystemTemplate is null or isSystemTemplate=0)) or (isBase=0 and isSystemTemplate=1)", null);
        }

        //获取模板的标签
        public IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId)
        {
            // Returns every label of one template, matched by sys_shipTemplate_id.
            return Session.GetEntityListByWhere<Sys_shipTemplateLable>("sys_shipTemplate_id={0}", shipTemplateId);
        }
        #endregion

        #region 打印机所对应的模板

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            // This reads the mapping table directly, while GetAllPrinterToTmps and GetPrinterToTem
            // get the mappings through the shared DAO.
            return Session.GetAllEntity<Bill_printerToTemplate>();
        }
        #endregion

        #region 获取打印机所对应的模板

        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            return dao.GetPrinterToTem();
        }

        #endregion

        #region 物流模板实体对象

        public List<ShipTemplateEntity> GetShipTemplateEntity(bool? show)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The nullable show value is passed on unchanged.
            return dao.GetShipTemplateEntity(show);

        }

        #endregion

        #region 获取模板

        public List<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            return dao.GetAllShipTemplate(show);
        }

        #endregion

        #region 获取标签内容及协议和单位

        /// <summary>
        /// The prototypeId parameter hides the field of the same name inside this method.
        /// </summary>
        public ShipTemplateEntity GetReducationData(int prototypeId)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            return dao.GetReducationData(prototypeId);
        }
        #endregion


        #region 返回物流编码

        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The number is looked up by both template id and printer name.
            return dao.GetLogisticsNoByTemplateId(templateId, printer);
        }
        #endregion

        #region 获取用户模板

        /// <summary>
        /// 获取用户自定义模板
        /// </summary>
        public IList<Sys_shipTemplate> GetShipTemplateNoSystem()
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            return dao.GetShipTemplateNoSystem();
        }

        #endregion

        #region 打印机所对应的模板
        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            var billToTmp = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            return billToTmp.GetPrinterToTem();
        }

        #endregion

        #region 保存模板

        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The save is done entirely by the shared DAO.
            dao.SaveShipTemplate(template);
        }

        #endregion

        #region 保存模板信息和标签对象
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // Returns whatever string the shared DAO gives back after saving the template and its
            // labels together.
            return dao.SaveShipTemplateAndLables(entity);
        }
        #endregion

        #region 删除物流模板

        public void DeleteShipTemplateById(int templateId)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The template is deleted by id through the shared DAO.
            dao.DeleteShipTemplateById(templateId);
        }

        #endregion
        #region 获取物流公司是否显示
        public System.Data.DataTable GetShowShipCompnay()
        {
            var dzmdPrintSetDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The result is a raw DataTable from the shared DAO.
            return dzmdPrintSetDao.GetShowShipCompnay();
        }
        #endregion

        #region 获取模板
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // Looks up a single template by id through the shared DAO.
            return dao.GetShipTemplateById(id);
        }
        #endregion



        /// <summary>
        /// 更新订单物流单号
        /// </summary>
        ///<param name="listOrder"></param>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            // A null list throws here. Each order without a logistics number gets one copied from
            // the first stored order with the same Ordercode, if that row has one.
            foreach (var item in listOrder)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    var fristEntityByWhere = Session.GetFristEntityByWhere<Bill_order>("Ordercode = {0}", item.Ordercode);
                    if (null != fristEntityByWhere && !string.IsNullOrEmpty(fristEntityByWhere.Logisticsno))
                    {
                        // For example, an item with an empty Logisticsno whose stored row holds
                        // "123" is saved with "123" rather than blank.
                        item.Logisticsno = fristEntityByWhere.Logisticsno;
                    }
                }
                // Every item is updated, whether or not a number was filled in.
                Session.UpdateByKey(item);
            }
        }

        /// <summary>
        /// 取消时更新订单
        /// </summary>
        ///<param name="listOrder"></param>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            foreach (var item in listOrder)
            {
                
                    // Unlike UpdateOrderLogisticNo, nothing is filled in from stored rows; each
                    // order is written exactly as given.
                    Session.UpdateByKey(item);
                
            }
        }



        #region 保存模板对应单号

        /// <summary>
        /// 保存模板对应单号
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // Saves the logistics number record for a template through the shared DAO.
            dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }
        #endregion

        #region 保存打印机所对应的模板

        /// <summary>
        /// 保存打印机所对应的模板
        /// </summary>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The whole printer-to-template list is passed in one call.
            dao.SavePrinterToTmp(listPrinterToTmp);
        }
        #endregion

        #region 判断物流公司是否是电子面单

        ///<summary>
        ///判断物流公司是否是电子面单
        /// </summary>
        public bool IsDzmd(string shipCompanyname)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The check is made by company name in the shared DAO.
            return dao.IsDzmd(shipCompanyname);
        }

        #endregion
    }
}
