// The print stores of the tool's services (IOrdersPrintDao, IBatchEditPrintInfoDao): no part of this tool holds them. OrdersPrintDao's members
// are those the delivery-note and express-slip print services read, after the Kuaishou tool's copy; the ship service is given
// IBatchEditPrintInfoDao and calls none.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;
using jalrero.ZZPTOrderPrint.IDao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using LogisticsShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;

namespace jalrero.ZZPTOrderPrint.Dao
{
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 发货人信息
        /// </summary>
        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }

        /// <summary>
        /// 订单的商品（按商家编码、销售属性排序）
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0} order by outerCode,productSellProperty", orderId);
        }

        /// <summary>
        /// 所有商品简称
        /// </summary>
        public IList<Bill_itemShortName> GetAllShortName()
        {
            return Session.GetEntityListByWhere<Bill_itemShortName>("0={0}", 0);
        }


        /// <summary>
        /// 获取商品需要显示的或是不显示的
        /// </summary>
        /// <param name="shipTemplateId">运单模板id</param>
        /// <returns>返回运单模板中 需要显示的或是不显示的</returns>
        public LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
        {
            var loginsiticsLabelShowEntity = new LoginsiticsLabelShowEntity();
            var sysShipTemplateLable = new LogisticsShipTemplateDao();
            // Each field is looked up by its display name, so renaming a label in the template
            // breaks the match; when no row is found the flag keeps its default value on the new
            // entity.
            var templateLable = sysShipTemplateLable.GetFirstSysShipTemplateLableByWhere(
                "sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商家编码");
            if (templateLable != null)
            {
                loginsiticsLabelShowEntity.ProCodeIsShow = templateLable.Show;
            }

            // The same variable is reused for every lookup, so the null check must follow each
            // query before the next one overwrites it.
            templateLable = sysShipTemplateLable.GetFirstSysShipTemplateLableByWhere(
                "sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品名称");
            if (templateLable != null)
            {
                loginsiticsLabelShowEntity.ProNameIsShow = templateLable.Show;
            }

            templateLable = sysShipTemplateLable.GetFirstSysShipTemplateLableByWhere(
                "sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "数量/总计");
            if (templateLable != null)
            {
                loginsiticsLabelShowEntity.ProNumsIsShow = templateLable.Show;
            }

            templateLable = sysShipTemplateLable.GetFirstSysShipTemplateLableByWhere(
                "sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "销售属性（仅显示值）");
            if (templateLable != null)
            {
                loginsiticsLabelShowEntity.ProSellPropertyIsShow = templateLable.Show;
            }

            templateLable = sysShipTemplateLable.GetFirstSysShipTemplateLableByWhere(
                "sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品简称");
            if (templateLable != null)
            {
                loginsiticsLabelShowEntity.ProShortNameIsShow = templateLable.Show;
            }
            return loginsiticsLabelShowEntity;
        }


        /// <summary>
        /// 获取模版中的静态数据字段
        /// </summary>
        /// <param name="shipTemplateId">运单模板id</param>
        /// <returns>返回模版中的静态数据字段集合</returns>
        public IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId)
        {
            var shipTemplateLable = new LogisticsShipTemplateDao();
            // Only labels whose name begins with the print-directly prefix count as static fields;
            // the like pattern relies on that naming rule.
            return
                shipTemplateLable.GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}",
                    shipTemplateId);
        }


        /// <summary>
        /// 获取物流工具打印内容
        /// </summary>
        /// <param name="id">打电子面单获取的面单Id</param>
        /// <returns>返回物流工具信息</returns>
        public string SelectDzmdPrdInfo(string id)
        {
            var dao = new DzmdSetPrintContentDao();
            return dao.SelectDzmdPrdInfo(id);
        }
    }

    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao
    {
    }
}
