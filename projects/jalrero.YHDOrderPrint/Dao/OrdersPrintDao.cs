/*
 * Supplies the data needed to print shipping orders. This covers which product labels a logistics
 * template shows, the template's direct-print labels, the sender address, an order's products,
 * product short names, the template of the first printer group, and per-order logistics number
 * records. Template lookups go through a new shared ShipTemplateDao for each call, while the other
 * lookups query Session directly.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.YHDOrderPrint.IDao;
using Renrafen.DataUtil;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.DbEntity.ViewEntity;
using jalrero.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;

// ReSharper disable once CheckNamespace
namespace jalrero.YHDOrderPrint.Dao
{
    /// <summary>
    /// 简短的发货单查询
    /// </summary>    
    public class OrdersPrintDao : CommonBaseDao,YHDOrderPrint.IDao.IOrdersPrintDao
    {
        /// <summary>
        /// 模板标签是否显示
        /// </summary>
        /// <returns></returns>
        public LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
        {
            #region 模板标签查看是否显示

            // Starts from a fresh entity; a flag is overwritten only when its label row exists, so
            // labels missing from the template keep the entity's default value.
            var lableShowEntity = new LoginsiticsLabelShowEntity();
            var templateDao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // This and the four lookups below use the same pattern, keyed by template id and label
            // name: merchant code, product name, quantity/total, sales property (values only) and
            // product short name, reusing one variable.
            Sys_shipTemplateLable sysShipTemplateProNameShow = templateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商家编码");
            if (null != sysShipTemplateProNameShow)
                lableShowEntity.ProCodeIsShow = sysShipTemplateProNameShow.Show;
            sysShipTemplateProNameShow = templateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品名称");
            if (null != sysShipTemplateProNameShow)
                lableShowEntity.ProNameIsShow = sysShipTemplateProNameShow.Show;
            sysShipTemplateProNameShow = templateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "数量/总计");
            if (null != sysShipTemplateProNameShow)
                lableShowEntity.ProNumsIsShow = sysShipTemplateProNameShow.Show;
            sysShipTemplateProNameShow = templateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "销售属性（仅显示值）");
            if (null != sysShipTemplateProNameShow)
                lableShowEntity.ProSellPropertyIsShow = sysShipTemplateProNameShow.Show;
            sysShipTemplateProNameShow = templateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品简称");
            if (null != sysShipTemplateProNameShow)
                lableShowEntity.ProShortNameIsShow = sysShipTemplateProNameShow.Show;

            #endregion
            return lableShowEntity;
        }

        /// <summary>
        /// 查询模板静态标签数据集
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // The like pattern matches every label of the template whose name starts with "直接打印".
            return dao.GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}", shipTemplateId);
        }

        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {
            // This is a primary-key lookup, unlike ChooseSalerDao.GetDeliveryAddress, which uses a
            // where clause.
            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }



        #region Implementation of ICommonDaoBase

        /// <summary>
        /// 获取订单下的产品
        /// </summary>
        /// <param name="orderId">订单id</param>
        /// <returns>根据订单id查询的订单产品</returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            // Products are sorted by outerCode and then productSellProperty, the same order
            // BillOfLoadingDao uses.
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0} order by outerCode,productSellProperty", orderId);
        }

        #endregion


        #region 根据产品上线时获取简称
        // 根据产品上线时获取简称
        public string GetShortTitleByOnlineKey(string onlineKey)
        {
            // Reads the user-defined short name for the online key; if there is no row, an empty
            // string is returned.
            Bill_itemShortName billItemShortName = Session.GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", onlineKey);
            if (null != billItemShortName) return billItemShortName.Itemshortname;
            return string.Empty;
        }

        // 根据产品上线时获取简称
        public string GetShortTitleByOnlineKey(Bill_orderProduct billProductEnt)
        {
            // If the product has an order code, the first product row with that code supplies the
            // short title; otherwise the first row with the same product name does. A null
            // argument throws here.
            if (!string.IsNullOrEmpty(billProductEnt.Ordercode))
            {
                Bill_orderProduct billOrderProductEntity = Session.GetFristEntityByWhere<Bill_orderProduct>("Ordercode = {0}", billProductEnt.Ordercode);
                // No matching row yields an empty string.
                if (null != billOrderProductEntity && !string.IsNullOrEmpty(billOrderProductEntity.Shorttitle))
                {
                    return billOrderProductEntity.Shorttitle;
                }
                return string.Empty;
            }
            else
            {
                // The name match can return a row from any order, so the short title comes from
                // whichever row with that name is found first.
                Bill_orderProduct billOrderProductEntity = Session.GetFristEntityByWhere<Bill_orderProduct>("Productname = {0}", billProductEnt.Productname);
                if (null != billOrderProductEntity && !string.IsNullOrEmpty(billOrderProductEntity.Shorttitle))
                {
                    return billOrderProductEntity.Shorttitle;
                }
                return string.Empty;
            }
            
        }

        #endregion

        #region 获取所有用户自定义的简称
        // 获取所有用户自定义的简称
        public IList<Bill_itemShortName> GetAllShortName()
        {
            // The condition 0=0 is always true, so every short name row is returned.
            return Session.GetEntityListByWhere<Bill_itemShortName>("0={0}", 0);
        }
        #endregion


        public string ToolCode { get; set; }

        #region 电子面单查询打印设置
        public string SelectDzmdPrdInfo(string id)
        {
            // The id is passed straight to DzmdSetPrintContentDao, which returns the stored print
            // settings string.
            var dzmdPrintSetDao = new DzmdSetPrintContentDao();
            //获取电子面单数据库参数
            return dzmdPrintSetDao.SelectDzmdPrdInfo(id);
        }

        #endregion

        //获取物流模板
        public Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint)
        {
            // The loop breaks after the first key, so only the first printer group in the
            // dictionary's enumeration order sets the template. Within that group, the first
            // order's Logisticsprinttmpid is used.
            var billInvoiceEntity =
                    new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            Sys_shipTemplate sysShipTemplateEntity = null; ;
            //取第一个打印机的模板
            foreach (string keyPrinter in dicPrinterNameAndSinglePrint.Keys)
            {
                //获取实例
                sysShipTemplateEntity = billInvoiceEntity.GetShipTemplateById((dicPrinterNameAndSinglePrint[keyPrinter])[0].Logisticsprinttmpid);
                break;
            }
            // An empty dictionary returns null. If the first group's order list is empty, the [0]
            // index throws instead.
            return sysShipTemplateEntity;
        }

        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            // An Id above 0 marks a row that is already stored and is updated; an Id of 0 or less
            // is inserted as a new row.
            if (bill_LogisticsNoCount.Id > 0)
            {
                Session.UpdateByKey<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
            }
            else
            {
                Session.Insert<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
            }
            
        }
        //获取订单物流编号信息
        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            // Returns the first record for the order code; together with
            // InsertOrUpdateLogisticNoCount this gives a read-then-save sequence.
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}",orderCode);

        }

    }
}
