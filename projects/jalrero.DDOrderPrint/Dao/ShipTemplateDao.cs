// ShipTemplateDao: the express-slip template dao of this tool's ShipTemplateService and PrintSetService (no part of this tool holds it), after
// the Pinduoduo tool's dao of the same name (part 124, as the Mengtui tool's copy holds it): the templates, their labels, printers and
// waybill numbers are the LogisticsTmp module's (its ShipTemplateDao), the orders' waybill numbers this tool's.
using System;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IDao;
using LogisticsShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;

namespace jalrero.DDOrderPrint.Dao
{
    /// <summary>
    /// 运单模版数据库操作类
    /// </summary>
    public class ShipTemplateDao : CommonBaseDao, IShipTemplateDao
    {
        /// <summary>
        /// 获取系统设置中的物流单号
        /// </summary>
        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return Session.GetAllEntity<Bill_logisticsNo>();
        }

        /// <summary>
        /// 获取发货单模版（非系统模版）
        /// </summary>
        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return Session.GetEntityListByWhere<Sys_invoiceTmp>("isSystemTmp=0");
        }

        /// <summary>
        /// 获取运单模版（非基础模版）
        /// </summary>
        public IList<Sys_shipTemplate> GetShipTemplate()
        {
            return Session.GetEntityListByWhere<Sys_shipTemplate>("(isBase=0 and (isSystemTemplate is null or isSystemTemplate=0)) or (isBase=0 and isSystemTemplate=1)");
        }

        /// <summary>
        /// 根据运单模版Id获取运单模版内控件的信息
        /// </summary>
        public IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId)
        {
            return Session.GetEntityListByWhere<Sys_shipTemplateLable>("sys_shipTemplate_id={0}", shipTemplateId);
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return Session.GetAllEntity<Bill_printerToTemplate>();
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            return new LogisticsShipTemplateDao().GetPrinterToTem();
        }

        public List<ShipTemplateEntity> GetShipTemplateEntity(bool? show)
        {
            return new LogisticsShipTemplateDao().GetShipTemplateEntity(show);
        }

        public List<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return new LogisticsShipTemplateDao().GetAllShipTemplate(show);
        }

        public ShipTemplateEntity GetReducationData(int prototypeId)
        {
            return new LogisticsShipTemplateDao().GetReducationData(prototypeId);
        }

        /// <summary>
        /// 根据运单模版Id获取该运单模版绑定的物流单
        /// </summary>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return new LogisticsShipTemplateDao().GetLogisticsNoByTemplateId(templateId, printer);
        }

        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return new LogisticsShipTemplateDao().GetPrinterToTem();
        }

        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            new LogisticsShipTemplateDao().SaveShipTemplate(template);
        }

        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return new LogisticsShipTemplateDao().SaveShipTemplateAndLables(entity);
        }

        public void DeleteShipTemplateById(int templateId)
        {
            new LogisticsShipTemplateDao().DeleteShipTemplateById(templateId);
        }

        /// <summary>
        /// 运单模板 物流公司
        /// </summary>
        public DataTable GetShowShipCompnay()
        {
            return new LogisticsShipTemplateDao().GetShowShipCompnay();
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return new LogisticsShipTemplateDao().GetShipTemplateById(id);
        }

        /// <summary>
        /// 保存物流单单号并关联订单：没有运单号的订单保留已存的运单号；一起提交，出错时一起回滚
        /// </summary>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                foreach (Bill_order order in listOrder)
                {
                    if (string.IsNullOrEmpty(order.Logisticsno))
                    {
                        Bill_order saved = session.GetFristEntityByWhere<Bill_order>("Ordercode = {0}", order.Ordercode);
                        if (saved != null && !string.IsNullOrEmpty(saved.Logisticsno))
                        {
                            order.Logisticsno = saved.Logisticsno;
                        }
                    }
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

        /// <summary>
        /// 回收运单号后保存订单（空运单号照样写入）
        /// </summary>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                foreach (Bill_order order in listOrder)
                {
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

        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            new LogisticsShipTemplateDao().SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            new LogisticsShipTemplateDao().SavePrinterToTmp(listPrinterToTmp);
        }

        /// <summary>
        /// 判断是否是电子面单的物流商
        /// </summary>
        public bool IsDzmd(string shipCompanyname)
        {
            return new LogisticsShipTemplateDao().IsDzmd(shipCompanyname);
        }
    }
}
