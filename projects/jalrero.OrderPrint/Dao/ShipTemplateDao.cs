/*
 * Serves the logistics template screens: template lists and labels, printer-to-template links,
 * logistics numbers, invoice templates and shipping-company ordering. A few queries run directly
 * on the inherited Session. Most methods create a new shared ShipTemplateDao through the
 * TmpShipTemplateDao alias, which keeps it apart from this class of the same name, and pass their
 * arguments through unchanged. The two order-update methods write orders back one at a time with
 * UpdateByKey; UpdateOrderLogisticNo first fills in a blank logistics number from the stored
 * order.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using TmpShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;


namespace jalrero.OrderPrint.Dao
{
    public class ShipTemplateDao : CommonBaseDao, IShipTemplateDao
    {
        private int shipTemplateID;
        private int prototypeId;
        public IList<Bill_logisticsNo> GetAllBillLogisticsNo()
        {
            return this.Session.GetAllEntity<Bill_logisticsNo>();
        }

        public IList<Sys_invoiceTmp> GetInvoiceTmp()
        {
            // Only invoice templates with isSystemTmp=0 are returned.
            return this.Session.GetEntityListByWhere<Sys_invoiceTmp>("isSystemTmp=0");
        }



        #region 导航到【物流打印模板标签配置界面】

        /// <summary>
        /// 查询所有物流模板
        /// </summary>
        /// <returns>所有物流模板信息</returns>
        public IList<Sys_shipTemplate> GetShipTemplate()
        {
            // Both OR branches require isBase=0, so the result is every non-base template whose
            // isSystemTemplate is null, 0 or 1.
            return this.Session.GetEntityListByWhere<Sys_shipTemplate>("(isBase=0 and (isSystemTemplate is null or isSystemTemplate=0)) or (isBase=0 and isSystemTemplate=1)");
        }

        /// <summary>
        /// 查询物流模板标签
        /// </summary>
        /// <param name="shipTemplateId">模板Id</param>
        /// <returns>物流模板标签</returns>
        public IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId)
        {
            // Returns every label of one template, matched on sys_shipTemplate_id.
            return this.Session.GetEntityListByWhere<Sys_shipTemplateLable>("sys_shipTemplate_id={0}", shipTemplateId);
        }
        #endregion

        #region 导航到【物流模板管理界面】

        /// <summary>
        /// 查询所有打印机跟模板的关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            // Reads every printer-to-template row directly from this session; GetAllPrinterToTmps
            // and GetPrinterToTem get the rows from the shared dao instead.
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
        /// 获取发货物流单列表实体
        /// </summary>
        /// <param name="show"></param>
        /// <returns></returns>
        public List<ShipTemplateEntity> GetShipTemplateEntity(bool? show)
        {
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            List<ShipTemplateEntity> model = new List<ShipTemplateEntity>();
            // The shared dao's result replaces the empty list created above.
            model = shipTemplateDao.GetShipTemplateEntity(show);
            return model;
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
        /// 模板实体还原默认数据
        /// </summary>
        /// <param name="prototypeId"></param>
        /// <returns></returns>
        public ShipTemplateEntity GetReducationData(int prototypeId)
        {
            ShipTemplateEntity model = new ShipTemplateEntity();
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            model = shipTemplateDao.GetReducationData(prototypeId);
            
            return model;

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
            // The shared dao looks up the logistics number by template id and printer name.
            return shipTemplateDao.GetLogisticsNoByTemplateId(templateId, printer);
        }



        public IList<Sys_shipTemplate> GetShipTemplateNoSystem()
        {
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            return shipTemplateDao.GetShipTemplateNoSystem();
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
        /// 保存物流模板和其标签
        /// </summary>
        /// <param name="entity">物流模板</param>
        public string SaveShipTemplateAndLables(ShipTemplateEntity entity)
        {
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            // Saves the template together with its labels through the shared dao and returns the
            // string that dao produces.
            return shipTemplateDao.SaveShipTemplateAndLables(entity);
        }

        public void DeleteShipTemplateById(int templateId)
        {
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            shipTemplateDao.DeleteShipTemplateById(templateId);
        }


        #endregion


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
            // Looks up the template by id through the shared dao, the same call GetShipTemp in
            // OrdersPrintDao makes.
            return dao.GetShipTemplateById(id);
        }



        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {

            foreach (Bill_order order in listOrder)
            {
                // If an order has no logistics number in memory, it takes the number stored for
                // the same Ordercode, if one exists. This keeps the update below from writing a
                // blank over a stored number.
                if (string.IsNullOrEmpty(order.Logisticsno))
                {

                    Bill_order noOrder = Session.GetFristEntityByWhere<Bill_order>("Ordercode = {0}", order.Ordercode);
                    if (noOrder != null && !string.IsNullOrEmpty(noOrder.Logisticsno))
                    {
                        order.Logisticsno = noOrder.Logisticsno;
                    }
                }

                // Each order is updated by key in its own call; no transaction is opened here.
                Session.UpdateByKey<Bill_order>(order);

            }
        }


        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {

            foreach (Bill_order order in listOrder)
            {

                // Unlike UpdateOrderLogisticNo, orders are written as passed, with no blank
                // logistics number filled in from the stored order.
                Session.UpdateByKey<Bill_order>(order);

            }
        }

        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {

            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            shipTemplateDao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }




        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {

            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            // The whole printer-to-template list goes to the shared dao in one call.
            shipTemplateDao.SavePrinterToTmp(listPrinterToTmp);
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

        public DataTable GetCompanyIds()
        {
            ShipSortingDao shipSortingDao = new ShipSortingDao();
            // SysId is set to 1, and the same value 1 is passed to GetCompanyIds.
            shipSortingDao.SysId =1;
            return shipSortingDao.GetCompanyIds(1);
        }
        
    }
}
