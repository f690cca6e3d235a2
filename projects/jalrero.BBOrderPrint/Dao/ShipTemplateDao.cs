// ShipTemplateDao: the Dao of this tool's ShipTemplate service (no part of this tool holds it), after the Taobao order tool's copy (part 174) in this tool's namespaces.
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using TmpShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;

namespace jalrero.BBOrderPrint.Dao
{
    /// <summary>
    /// Mostly forwards to the shared template DAO, creating a new instance on each call.
    /// </summary>
    public class ShipTemplateDao : CommonBaseDao, IShipTemplateDao
    {

        /// <summary>
        /// 查询所有打印机跟模板的关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return this.Session.GetAllEntity<Bill_printerToTemplate>();
        }

        /// <summary>
        /// 查询所有打印机跟模板的关系(包含打印类型）
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            return shipTemplateDao.GetPrinterToTem();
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

        /// <summary>
        /// 获取物流单号
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="printer"></param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            return shipTemplateDao.GetLogisticsNoByTemplateId(templateId, printer);
        }

        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {

            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            return shipTemplateDao.GetPrinterToTem();
        }

        /// <summary>
        /// 保存物流模板
        /// </summary>
        /// <param name="template">物流模板</param>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            shipTemplateDao.SaveShipTemplate(template);
        }

        /// <summary>
        /// 显示物流公司sortOrder，显示顺序
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            TmpShipTemplateDao dao = new TmpShipTemplateDao();
            return dao.GetShowShipCompnay();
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

        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {

            foreach (Bill_order order in listOrder)
            {

                // Unlike UpdateOrderLogisticNo, the orders are saved as they are, so an emptied
                // number stays empty.
                Session.UpdateByKey<Bill_order>(order);

            }
        }

        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {

            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            shipTemplateDao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        /// <summary>
        /// 是否要打印蛋族面单
        /// </summary>
        /// <param name="shipCompanyname"></param>
        /// <returns></returns>
        public bool IsDzmd(string shipCompanyname)
        {
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            return shipTemplateDao.IsDzmd(shipCompanyname);
        }

    }
}
