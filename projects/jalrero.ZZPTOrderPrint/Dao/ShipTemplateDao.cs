// ShipTemplateDao: this tool's copy of the Kuaishou tool's (after the Taobao order tool's, part 174) with the members its service uses (no part of this tool holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IDao;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using TmpShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;


namespace jalrero.ZZPTOrderPrint.Dao
{
    /// <summary>
    /// Mostly forwards to the shared template DAO, creating a new instance on each call.
    /// </summary>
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
        /// 查询所有物流模板
        /// </summary>
        /// <returns>所有物流模板信息</returns>
        public IList<Sys_shipTemplate> GetShipTemplate()
        {
            // Both branches require isBase=0; together they select non-base templates with
            // isSystemTemplate null, 0 or 1.
            return this.Session.GetEntityListByWhere<Sys_shipTemplate>("(isBase=0 and (isSystemTemplate is null or isSystemTemplate=0)) or (isBase=0 and isSystemTemplate=1)");
        }

        /// <summary>
        /// 查询物流模板标签
        /// </summary>
        /// <param name="shipTemplateId">模板Id</param>
        /// <returns>物流模板标签</returns>
        public IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId)
        {
            return this.Session.GetEntityListByWhere<Sys_shipTemplateLable>("sys_shipTemplate_id={0}", shipTemplateId);
        }
        /// <summary>
        /// 查询所有打印机跟模板的关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return this.Session.GetAllEntity<Bill_printerToTemplate>();
        }

        /// <summary>
        /// 获取发货物流单列表完整字段实体List
        /// </summary>
        /// <param name="show"></param>
        /// <returns></returns>
        public List<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();

            return shipTemplateDao.GetAllShipTemplate(show);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            TmpShipTemplateDao dao = new TmpShipTemplateDao();
            return dao.GetShipTemplateById(id);
        }



        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {

            foreach (Bill_order order in listOrder)
            {
                // An order without a waybill number takes the one already stored for the same
                // order code, so a number saved earlier is not blanked.
                if (string.IsNullOrEmpty(order.Logisticsno))
                {

                    Bill_order noOrder = Session.GetFristEntityByWhere<Bill_order>("Ordercode = {0}", order.Ordercode);
                    if (noOrder != null && !string.IsNullOrEmpty(noOrder.Logisticsno))
                    {
                        order.Logisticsno = noOrder.Logisticsno;
                    }
                }

                // Every order is written back by key, whether or not a number was filled in.
                Session.UpdateByKey<Bill_order>(order);

            }
        }
    }
}
