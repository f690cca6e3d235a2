// ShipTemplateDao: this tool's express-template dao; no part of this tool holds it. The templates are the order module's
// (Jalrero.OrderCommon.LogisticsTmp's ShipTemplateDao, which it extends); the orders' waybill fields are this tool's Bill_order, in its own database, the rest read
// as the Kuaishou tool's ShipTemplateDao does; GetCompanyIds reads the companies of the express sorting through the e-waybill module's
// ShipSortingDao, as the Taobao tool's ShipTemplateDao (part 174) does.
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Dao
{
    public class ShipTemplateDao : Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao, IShipTemplateDao, IDaoBase
    {
        /// <summary>
        /// 本工具的订单库（订单在这里，模板在订单公共库）
        /// </summary>
        private static SessionToSqlite OrderSession
        {
            get { return new SessionToSqlite(SysHelper.DbType, CommonData.ConnString); }
        }

        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return Session.GetAllEntity<Bill_logisticsNo>();
        }

        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return Session.GetEntityListByWhere<Sys_invoiceTmp>("isSystemTmp=0");
        }

        public IList<Sys_shipTemplate> GetShipTemplate()
        {
            return Session.GetEntityListByWhere<Sys_shipTemplate>("isBase=0 and (isSystemTemplate is null or isSystemTemplate=0 or isSystemTemplate=1)");
        }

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
            return GetPrinterToTem();
        }

        /// <summary>
        /// 保存订单的物流信息；没有运单号的订单取同一订单编号已存的运单号
        /// </summary>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            SessionToSqlite Session = OrderSession;
            foreach (Bill_order order in listOrder)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    Bill_order noOrder = Session.GetFristEntityByWhere<Bill_order>("Ordercode = {0}", order.Ordercode);
                    if (noOrder != null && !string.IsNullOrEmpty(noOrder.Logisticsno))
                    {
                        order.Logisticsno = noOrder.Logisticsno;
                    }
                }
                Session.UpdateByKey<Bill_order>(order);
            }
        }

        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            SessionToSqlite Session = OrderSession;
            foreach (Bill_order order in listOrder)
            {
                Session.UpdateByKey<Bill_order>(order);
            }
        }

        public DataTable GetCompanyIds()
        {
            ShipSortingDao shipSortingDao = new ShipSortingDao();
            shipSortingDao.SysId = 1;
            return shipSortingDao.GetCompanyIds();
        }
    }
}
