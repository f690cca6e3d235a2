// ShipTemplateDao: this tool's express-template dao, which no part of this tool holds; as the Taobao tool's (part 174): the tool's own
// old template tables read from its database, the templates themselves through the order module's (LogisticsTmp) ShipTemplateDao.
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using TmpShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;

namespace jalrero.JdOrderPrint.Dao
{
    public class ShipTemplateDao : CommonBaseDao, IShipTemplateDao
    {
        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return this.Session.GetAllEntity<Bill_logisticsNo>();
        }

        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            return this.Session.GetEntityListByWhere<Sys_invoiceTmp>("isSystemTmp=0");
        }

        /// <summary>
        /// 查询所有非基础物流模板
        /// </summary>
        public IList<Sys_shipTemplate> GetShipTemplate()
        {
            return this.Session.GetEntityListByWhere<Sys_shipTemplate>("(isBase=0 and (isSystemTemplate is null or isSystemTemplate=0)) or (isBase=0 and isSystemTemplate=1)");
        }

        public IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId)
        {
            return this.Session.GetEntityListByWhere<Sys_shipTemplateLable>("sys_shipTemplate_id={0}", shipTemplateId);
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return this.Session.GetAllEntity<Bill_printerToTemplate>();
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            return new TmpShipTemplateDao().GetPrinterToTem();
        }

        public List<ShipTemplateEntity> GetShipTemplateEntity(bool? show)
        {
            return new TmpShipTemplateDao().GetShipTemplateEntity(show);
        }

        public List<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return new TmpShipTemplateDao().GetAllShipTemplate(show);
        }

        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return new TmpShipTemplateDao().GetPrinterToTem();
        }

        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            new TmpShipTemplateDao().SaveShipTemplate(template);
        }

        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            return new TmpShipTemplateDao().SaveShipTemplateAndLables(entity);
        }

        public void DeleteShipTemplateById(int templateId)
        {
            new TmpShipTemplateDao().DeleteShipTemplateById(templateId);
        }

        public ShipTemplateEntity GetReducationData(int prototypeId)
        {
            return new TmpShipTemplateDao().GetReducationData(prototypeId);
        }

        public DataTable GetShowShipCompnay()
        {
            return new TmpShipTemplateDao().GetShowShipCompnay();
        }

        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return new TmpShipTemplateDao().GetLogisticsNoByTemplateId(templateId, printer);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return new TmpShipTemplateDao().GetShipTemplateById(id);
        }

        /// <summary>
        /// 保存订单的物流单号：没有单号的订单取同一订单号已存的单号
        /// </summary>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            foreach (Bill_order order in listOrder)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    Bill_order noOrder = Session.GetFristEntityByWhere<Bill_order>("orderCode = {0}", order.Ordercode);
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
            foreach (Bill_order order in listOrder)
            {
                Session.UpdateByKey<Bill_order>(order);
            }
        }

        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            new TmpShipTemplateDao().SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            new TmpShipTemplateDao().SavePrinterToTmp(listPrinterToTmp);
        }

        public bool IsDzmd(string shipCompanyname)
        {
            return new TmpShipTemplateDao().IsDzmd(shipCompanyname);
        }

        public IList<Sys_shipTemplate> GetJDandPTtemplate()
        {
            return new TmpShipTemplateDao().GetJDandPTtemplate();
        }

        public DataTable GetShipCompanyIds()
        {
            return new TmpShipTemplateDao().GetShipCompanyIds();
        }
    }
}
