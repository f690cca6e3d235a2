/*
 * Reads the data needed to print orders and records waybill counts. It covers which product
 * columns a waybill template shows, the template's direct-print static labels, delivery addresses,
 * an order's products, product short titles and waybill-count records. Most methods either query
 * the inherited Session with a parameterized where clause or create a new DAO from the shared
 * order-common library on each call and return its result unchanged. Apart from the inherited
 * Session, the only state is ToolCode, which none of these methods read. Where callers null-check
 * the results, a query that finds nothing gives a null entity, and the short-title lookups turn
 * that into an empty string.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IDao;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using LogisticsShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;

namespace jalrero.PDDOrderPrint.Dao
{
    /// <summary>
    /// 订单打印类
    /// </summary>
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
        #region 获取商品需要显示的或是不显示的

        /// <summary>
        /// 获取商品需要显示的或是不显示的
        /// </summary>
        /// <param name="shipTemplateId">运单模板id</param>
        /// <returns>返回运单模板中 需要显示的或是不显示的</returns>
        public LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
        {
            // The entity starts with its default flags. Each of the five lookups below overwrites
            // its flag only when a matching label row exists, so a template without one of these
            // labels leaves that flag at the entity's default.
            var loginsiticsLabelShowEntity = new LoginsiticsLabelShowEntity();
            // One shared-library ship template DAO is reused for all five label queries.
            var sysShipTemplateLable = new LogisticsShipTemplateDao();
            // Each lookup takes the first label row that has this template id and the fixed label
            // name. The name must match the stored label name exactly, or the flag it controls is
            // not set.
            var templateLable = sysShipTemplateLable.GetFirstSysShipTemplateLableByWhere(
                "sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商家编码");
            if (templateLable != null)
            {
                loginsiticsLabelShowEntity.ProCodeIsShow = templateLable.Show;
            }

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

        #endregion

        #region 获取模版中的静态数据字段

        /// <summary>
        /// 获取模版中的静态数据字段
        /// </summary>
        /// <param name="shipTemplateId">运单模板id</param>
        /// <returns>返回模版中的静态数据字段集合</returns>
        public IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId)
        {
            // Only this template's labels whose name begins with the fixed direct-print prefix are
            // returned; all its other labels are left out.
            var shipTemplateLable = new LogisticsShipTemplateDao();
            return
                shipTemplateLable.GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}",
                    shipTemplateId);
        }

        #endregion

        #region 根据Id获取订单发货地址

        /// <summary>
        ///  根据Id获取订单发货地址
        /// </summary>
        /// <param name="deliveryAddressId">发货地址Id</param>
        /// <returns>返回订单发货地址实体</returns>
        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {
            // This is a primary-key lookup with no null check, so callers receive whatever the
            // session returns for an id that has no row.
            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }

        #endregion

        #region 根据订单id获取该订单下的商品列表

        /// <summary>
        /// 根据订单id获取该订单下的商品列表
        /// </summary>
        /// <param name="orderId">订单id</param>
        /// <returns>返回该订单下的商品列表</returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            // Sorting by outer code and then by sell property keeps rows of the same product
            // together, with their variants next to each other.
            return
                Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0} order by outerCode,productSellProperty",
                    orderId);
        }
        #endregion

        #region 获取商品的简称

        /// <summary>
        /// 获取商品的简称
        /// </summary>
        /// <param name="onlineKey">商品线上的唯一标识</param>
        /// <returns>该商品的简称</returns>
        public string GetShortTitleByOnlineKey(string onlineKey)
        {
            // The short name comes from the first row with this online key. With no row, an empty
            // string is returned, so callers can concatenate the result without checking for null.
            var itemShortName = Session.GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", onlineKey);
            if (itemShortName != null)
            {
                return itemShortName.Itemshortname;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取商品的简称
        /// </summary>
        /// <param name="billProductEnt">商品实体</param>
        /// <returns>该商品的简称</returns>
        public string GetShortTitleByOnlineKey(Bill_orderProduct billProductEnt)
        {
            // The order code is the lookup key when it is present; otherwise the product name is
            // used. In both branches a found row whose short title is empty counts as no match,
            // and the method falls through to the empty string.
            if (!string.IsNullOrEmpty(billProductEnt.Ordercode))
            {
                // The first row with this order code supplies the short title; if no row exists
                // the result is null and an empty string is returned.
                Bill_orderProduct itemShortName =Session.GetFristEntityByWhere<Bill_orderProduct>("orderCode = {0}", billProductEnt.Ordercode);
                if (itemShortName != null && !string.IsNullOrEmpty(itemShortName.Shorttitle))
                {
                    return itemShortName.Shorttitle;
                }
            }
            else
            {
                // For example, a product with an empty order code and name "X" takes the short
                // title of the first order product named "X" in the table. That row need not
                // belong to the same order.
                Bill_orderProduct itemShortName = Session.GetFristEntityByWhere<Bill_orderProduct>("Productname = {0}",billProductEnt.Productname);
                if (itemShortName != null && !string.IsNullOrEmpty(itemShortName.Shorttitle))
                {
                    return itemShortName.Shorttitle;
                }
            }
            return string.Empty;
        }

        #endregion

        #region 获取所有商品简称

        /// <summary>
        /// 获取所有商品简称
        /// </summary>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetAllShortName()
        {
            // The where clause "0=0" is always true, so every short-name row is returned while
            // still using the session's where-based query method.
            return Session.GetEntityListByWhere<Bill_itemShortName>("0={0}", 0);
        }
        #endregion
        #region 物流工具

        /// <summary>
        /// 物流工具编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 获取物流工具打印内容
        /// </summary>
        /// <param name="id">打电子面单获取的面单Id</param>
        /// <returns>返回物流工具信息</returns>
        public string SelectDzmdPrdInfo(string id)
        {
            // The content string for the given electronic waybill id comes straight from the
            // shared electronic waybill content DAO.
            var dao = new DzmdSetPrintContentDao();
            return dao.SelectDzmdPrdInfo(id);
        }

        #endregion

        #region 获取运单模版

        /// <summary>
        /// 获取订单使用的运单模版
        /// </summary>
        /// <param name="dicPrinterNameAndSinglePrint">网点
        ///  订单List</param>
        /// <returns>返回订单使用的运单模版</returns>
        public Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint)
        {
            var dao = new LogisticsShipTemplateDao();
            Sys_shipTemplate shipTemplate = null;
            // Only the first key of the dictionary is used. The loop breaks after one pass and
            // takes the template id of the first order in that key's list, so the other groups are
            // never checked. An empty dictionary returns null, and an empty list under the first
            // key throws on index 0.
            foreach (string printerName in dicPrinterNameAndSinglePrint.Keys)
            {
                shipTemplate =
                    dao.GetShipTemplateById(dicPrinterNameAndSinglePrint[printerName][0].Logisticsprinttmpid);
                break;
            }
            return shipTemplate;
        }

        #endregion


        #region 订单物流单号计数功能参数

        #region 更新物流单号残次计数设置
        /// <summary>
        /// 更新物流单号残次计数设置
        /// </summary>
        /// <param name="bill_LogisticsNoCount"></param>
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            // An Id above zero is treated as an existing row and updated by key. An Id of zero or
            // below is inserted as a new row.
            if (bill_LogisticsNoCount.Id > 0)
            {

                Session.UpdateByKey(bill_LogisticsNoCount);
            }
            else
            {

                Session.Insert(bill_LogisticsNoCount);
            }
        }
        #endregion

        #region 根据订单号获取该类物流单
        /// <summary>
        /// 根据订单号获取该类物流单
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            var sql = "ordercode={0}";
            // The result is the first count record whose ordercode matches; callers get what the
            // session returns when there is no match.
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>(sql, orderCode);
        }
        #endregion

        #region 保存物流单单号(计数模式)
        /// <summary>
        /// 保存物流单单号(计数模式)
        /// </summary>
        /// <param name="waybillCount"></param>
        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            // Each waybill-count method below creates a new WaybillCountDao and passes its
            // arguments through unchanged. Their filtering, deletion scope and error handling all
            // come from that DAO.
            new WaybillCountDao().SaveWaybillCount(waybillCount);
        }

        #endregion

        #region 根据物流商id获取该物流单
        /// <summary>
        /// 根据物流商id获取该物流单
        /// </summary>
        /// <param name="logisticsNo">运单号</param>
        /// <param name="operationType">进行操作的物流商id</param>
        /// <returns></returns>
        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return new WaybillCountDao().GetWaybillCount(logisticsNo, operationType);
        }

        #endregion

        #region 删除残次计数

        /// <summary>
        /// 删除残次计数
        /// </summary>
        /// <param name="time"></param>
        public void DeleteCount(string time)
        {
            new WaybillCountDao().DeleteCount(time);
        }

        #endregion

        #region 根据物流商id和时间判断是否存在

        /// <summary>
        /// 根据物流商id和时间判断是否存在
        /// </summary>
        /// <param name="logisticsNo">运单号</param>
        /// <param name="operationType">进行操作的物流商id</param>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            // This overload takes an extra string argument. It returns only whether a matching
            // record exists, not the record itself.
            return new WaybillCountDao().GetWaybillCount(logisticsNo, operationType, str);
        }

        #endregion

        #region 删除物流单
        /// <summary>
        /// 删除物流单
        /// </summary>
        public void Delete()
        {
            new WaybillCountDao().Delete();
        }

        #endregion

        #endregion
    }
}
