/*
 * Supplies the data a logistics label print run reads. This covers which product fields a ship
 * template shows, its static labels, the sender address, order products and their short titles,
 * and the template itself. Template data comes through ShipTemplateDao, and SelectDzmdPrdInfo goes
 * through DzmdSetPrintContentDao. Everything else is read through the shared Session.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleCount.IDao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleCount.DbEntity;
using Jalrero.OrderCommon.Common.Dao;
using Jalrero.OrderCommon.Common.ViewEntity;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using System;

namespace jalrero.OrderSaleCount.Dao
{
    public partial class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
        public LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
        {
            // Labels are matched by their exact display names, and each label found copies its
            // Show value into its flag. A flag whose label is not found keeps the default of
            // LoginsiticsLabelShowEntity.
            LoginsiticsLabelShowEntity entity = new LoginsiticsLabelShowEntity();
            ShipTemplateDao dao = new ShipTemplateDao();
            //取得物流面单商家编码是否显示
            Sys_shipTemplateLable lable= dao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}",
                shipTemplateId, "商家编码");
            if (lable != null)
            {
                entity.ProCodeIsShow = lable.Show;
            }
            //取得物流面单商品名称是否显示
            lable = dao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}",
                shipTemplateId, "商品名称");
            if (lable != null)
            {
                entity.ProNameIsShow = lable.Show;
            }
            //取得物流面单数量字段是否显示
            lable = dao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}",
                shipTemplateId, "数量/总计");
            if (lable != null)
            {
                entity.ProNumsIsShow = lable.Show;
            }
            //取得物流面单销售属性是否显示(仅显示值)
            lable = dao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}",
                shipTemplateId, "销售属性（仅显示值）");
            if (lable != null)
            {
                entity.ProSellPropertyIsShow = lable.Show;
            }
            //取得物流面单商品简称是否显示
            lable = dao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}",
                shipTemplateId, "商品简称");
            if (lable != null)
            {
                entity.ProShortNameIsShow = lable.Show;
            }

            return entity;
        }

        #region 物流面单打印可打印的静态内容列表
        /// <summary>
        /// 根据物流面单模板Id取得物流面单模板静态信息列表
        /// </summary>
        /// <param name="shipTemplateId">物流面单打印模板Id</param>
        /// <returns>物流面单打印板静态信息列表</returns>
        public IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId)
        {
            ShipTemplateDao dao = new ShipTemplateDao();
            // Static labels are those whose name starts with the 直接打印 prefix. The prefix is
            // written into the SQL text, and only the template id is a placeholder.
            return dao.GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}", shipTemplateId);
        }
        #endregion

        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }

        /// <summary>
        /// 取得订单商品
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            // The ordering is appended inside the where text. An order's products come back sorted
            // by outer code and then by sell property, which keeps a product's variants next to
            // each other.
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0} order by outerCode,productSellProperty", orderId);
        }

        /// <summary>
        /// 物流本打印时 根据平台编号取得物流简称
        /// </summary>
        /// <param name="onlineKey">平台编号</param>
        /// <returns></returns>
        public string GetShortTitleByOnlineKey(string onlineKey)
        {
            // Only the first short-name record for a platform key is used. No match gives an empty
            // string rather than null.
            Bill_itemShortName entityShortName = Session.GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", onlineKey);
            if (entityShortName != null)
            {
                return entityShortName.Itemshortname;
            }
            return string.Empty;
        }

        /// <summary>
        /// 物流本打印时 根据商品编号取得物流简称
        /// </summary>
        /// <param name="billProductEnt"></param>
        /// <returns></returns>
        public string GetShortTitleByOnlineKey(Bill_orderProduct billProductEnt)
        {
            // With an order code, the short title comes from the product row with that order code
            // and product name. Without one, it comes from the first product row anywhere with
            // that name. A missing row or an empty title gives an empty string in both cases.
            if (!string.IsNullOrEmpty(billProductEnt.Ordercode))
            {
                //根据外部编号查找
                Bill_orderProduct entShortName = Session.GetFristEntityByWhere<Bill_orderProduct>("orderCode = {0} and Productname = {1}", billProductEnt.Ordercode, billProductEnt.Productname);
                if (entShortName != null && !string.IsNullOrEmpty(entShortName.Shorttitle))
                {
                    return entShortName.Shorttitle;
                }
                return string.Empty;
            }
            else
            {
                //根据商品名称查找
                Bill_orderProduct entShortName = Session.GetFristEntityByWhere<Bill_orderProduct>("Productname = {0}", billProductEnt.Productname);
                if (entShortName != null && !string.IsNullOrEmpty(entShortName.Shorttitle))
                {
                    return entShortName.Shorttitle;
                }
                return string.Empty;
            }

        }

        public IList<Bill_itemShortName> GetAllShortName()
        {
            // The always-true "0={0}" filter with 0 returns every short-name record.
            return Session.GetEntityListByWhere<Bill_itemShortName>("0={0}", 0);
        }

        public String SelectDzmdPrdInfo(string id)
        {
            DzmdSetPrintContentDao dao = new DzmdSetPrintContentDao();
            return dao.SelectDzmdPrdInfo(id);
        }

        /// <summary>
        /// Orders are grouped under printer names. Only the first key in enumeration order is read,
        /// and the logistics print template id of its first order picks the template. The other
        /// groups are not consulted. An empty dictionary yields null.
        /// </summary>
        public Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint)
        {
            ShipTemplateDao dao = new ShipTemplateDao();
            Sys_shipTemplate ent = null;
            foreach (string printName in dicPrinterNameAndSinglePrint.Keys)
            {
                ent = dao.GetShipTemplateById(dicPrinterNameAndSinglePrint[printName][0].Logisticsprinttmpid);
                break;
            }
            return ent;
        }

    }
}
