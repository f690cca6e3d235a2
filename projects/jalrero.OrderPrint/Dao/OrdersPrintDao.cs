/*
 * Supplies the order-printing screens with data: which product columns a logistics template shows,
 * a template's direct-print labels, the delivery address, order products, item short names,
 * per-order logistics-number counts, waybill counts and the template to print with. Queries on
 * this project's tables go through the inherited Session, using where clauses with {0}-style
 * placeholders. Template, waybill-count and Dzmd print-content lookups go to the shared dao
 * classes, and each call creates a new instance of them. TmpShipTemplateDao is an alias for the
 * common ShipTemplateDao, which keeps it apart from this project's class of the same name.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.IDao;
using System.Collections.Generic;
using TmpShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;
namespace jalrero.OrderPrint.Dao
{
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {

        /// <summary>
        /// 获取所有物流模板界面物流信息显示列
        /// </summary>
        /// <returns></returns>
        public LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
        {
            LoginsiticsLabelShowEntity model = new LoginsiticsLabelShowEntity();
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            // Each flag is filled from the template label that has the matching fixed name. If
            // that label does not exist, the flag keeps the default it has in a new
            // LoginsiticsLabelShowEntity.
            Sys_shipTemplateLable temp = shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商家编码");
            if (temp != null)
            {
                model.ProCodeIsShow = temp.Show;
            }
            temp = shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品名称");
            if (temp != null)
            {
                model.ProNameIsShow = temp.Show;
            }
            temp = shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "数量/总计");
            if (temp != null)
            {
                model.ProNumsIsShow = temp.Show;
            }
            temp = shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "销售属性（仅显示值）");
            if (temp != null)
            {
                model.ProSellPropertyIsShow = temp.Show;
            }
            temp = shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品简称");
            if (temp != null)
            {
                model.ProShortNameIsShow = temp.Show;
            }

            return model;
        }
        public IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId)
        {
            TmpShipTemplateDao dao = new TmpShipTemplateDao();
            // Returns this template's labels whose names start with a fixed prefix, using a LIKE
            // pattern that ends in the % wildcard.
            return dao.GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}", shipTemplateId);
        }

        /// <summary>
        /// 获取发货仓库
        /// </summary>
        /// <param name="deliveryAddressId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {

            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }
        /// <summary>
        /// 根据订单编号获取订单商品列表
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            // Products come back sorted by productName, so printed lines appear in name order.
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0} order by productName", orderId);
        }
        /// <summary>
        /// 查找商品简称
        /// </summary>
        /// <param name="onlineKey"></param>
        /// <returns></returns>
        public string GetShortTitleByOnlineKey(string onlineKey)
        {

            // If no short-name row matches the online key, the method returns string.Empty instead
            // of null.
            Bill_itemShortName itemShortName = Session.GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", onlineKey);
            if (itemShortName != null)
            {
                return itemShortName.Itemshortname;
            }
            else
            {
                return string.Empty;
            }

        }

        public IList<Bill_itemShortName> GetAllShortName()
        {
            // The condition 0=0 always holds, so every short-name row is returned.
            return Session.GetEntityListByWhere<Bill_itemShortName>("0={0}", 0);
        }


        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {

            // A positive Id means the row is already stored, so it is updated by key; an Id of
            // zero or below inserts a new row.
            if (bill_LogisticsNoCount.Id > 0)
            {
                Session.UpdateByKey<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
            }
            else
            {
                Session.Insert<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
            }
        }
        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {

            // Runs the same query as GetLogisticsNoCountByOrderCode: the first count row whose
            // ordercode matches.
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);

        }

        public IList<Bill_LogisticsNoCount> GetLogisticsNoCountList()
        {
            return Session.GetEntityListByWhere<Bill_LogisticsNoCount>("logisticsno <> null or logisticsno <> ''");
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
        }

        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            // Each waybill-count method below creates a new WaybillCountDao and passes its
            // arguments on unchanged.
            WaybillCountDao dao = new WaybillCountDao();
            dao.SaveWaybillCount(waybillCount);
        }

        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            WaybillCountDao dao = new WaybillCountDao();
            return dao.GetWaybillCount(logisticsNo, operationType);
        }

        public void DeleteCount(string time)
        {
            WaybillCountDao dao = new WaybillCountDao();
            dao.DeleteCount(time);
        }

        /// <summary>
        /// This overload takes an extra string and returns the bool from the shared dao instead of
        /// the entity.
        /// </summary>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            WaybillCountDao dao = new WaybillCountDao();
            return dao.GetWaybillCount(logisticsNo, operationType, str);
        }

        public void Delete()
        {
            WaybillCountDao dao = new WaybillCountDao();
            dao.Delete();
        }

        public string ToolCode { get; set; }

        /// <summary>
        /// 得到打印放入打印商品信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string SelectDzmdPrdInfo(string id)
        {
            // Passes the id to a new DzmdSetPrintContentDao and returns its string unchanged.
            DzmdSetPrintContentDao dao = new DzmdSetPrintContentDao();
            return dao.SelectDzmdPrdInfo(id);
        }

        /// <summary>
        /// 根据打印机得到相应的打印模板
        /// </summary>
        /// <param name="dicPrinterNameAndSinglePrint"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint)
        {
            TmpShipTemplateDao shipTemplateDao = new TmpShipTemplateDao();
            Sys_shipTemplate shipTemplate = null;
            // Only the first key in the dictionary's enumeration order is used: the
            // Logisticsprinttmpid of that printer's first order picks the template, and the loop
            // ends after one pass. An empty dictionary returns null. The order list under the
            // first key must hold at least one order.
            foreach (string printerName in dicPrinterNameAndSinglePrint.Keys)
            {
                shipTemplate = shipTemplateDao.GetShipTemplateById(dicPrinterNameAndSinglePrint[printerName][0].Logisticsprinttmpid);
                break;
            }
            return shipTemplate;

        }
    }
}
