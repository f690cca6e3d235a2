// ShipTemplateDao: this tool's express-template dao that ShipTemplateService takes; no part of this tool holds it. The templates are the order
// module's (Jalrero.OrderCommon.LogisticsTmp's ShipTemplateDao, as the Douyin factory tool's ShipTemplateDao has them), with the members this
// tool's service calls that the module's dao lacks: the templates' labels and waybill numbers, the delivery-note templates (the DeliveryTmp
// module's), the printers of the templates, and the orders' courier and waybill saved in this tool's database.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Dao
{
    public class ShipTemplateDao : Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao, IShipTemplateDao, IDaoBase
    {
        /// <summary>
        /// 本工具的数据库（订单）
        /// </summary>
        private static Session ToolSession
        {
            get { return new Session(Common.SysHelper.DbType, Common.CommonData.ConnString); }
        }

        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return Session.GetAllEntity<Bill_logisticsNo>();
        }

        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0");
        }

        public IList<Sys_shipTemplate> GetShipTemplate()
        {
            return GetAllShipTemplate(null);
        }

        public IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId)
        {
            return GetTemplateStaticInfos("sys_shipTemplate_id={0}", shipTemplateId);
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return GetPrinterToTem();
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            return GetPrinterToTem();
        }

        /// <summary>
        /// 保存订单的快递公司和运单号
        /// </summary>
        public void UpdateOrderLogisticNo(IList<DbEntity.Bill_order> listOrder)
        {
            Session session = ToolSession;
            foreach (DbEntity.Bill_order order in listOrder)
            {
                session.ExecuteNonQuery("update bill_order set logisticscompanyid={0}, logisticscompany={1}, logisticsno={2} where id={3}",
                    order.Logisticscompanyid, order.Logisticscompany, order.Logisticsno, order.Id);
            }
        }

        /// <summary>
        /// 取消电子面单后：清空订单上的快递公司和运单号
        /// </summary>
        public void UpdateOrderLogisticNoByCancel(IList<DbEntity.Bill_order> listOrder)
        {
            Session session = ToolSession;
            foreach (DbEntity.Bill_order order in listOrder)
            {
                session.ExecuteNonQuery("update bill_order set logisticscompany='', logisticsno='', isPackage=0, deliveryprintno='', islogisticsprinted=0 where id={0}", order.Id);
            }
        }
    }
}
