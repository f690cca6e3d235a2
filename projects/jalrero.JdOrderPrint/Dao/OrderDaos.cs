// The Daos of the tool's order download, short titles, ship jobs and print info that its services take (DownloadOfOrderDetailService,
// BatchSendItemService, BatchEditPrintInfoService) and no part of this tool holds: written from those callers, on the tool's order tables, as the
// other order tools' Daos of the same names do it (parts 161, 046, 174).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.Dao
{
    /// <summary>
    /// 下载订单的保存：按网店与订单号取出已有订单，新增或更新订单及其商品
    /// </summary>
    public class DownLoadOrderDetailDao : CommonBaseDao, IDownLoadOrderDetailDao
    {
        public void GetBillOrderAndProductByOrderCode(int shopId, string orderCode, ref Bill_order order, ref IList<Bill_orderProduct> listProduct)
        {
            order = Session.GetFristEntityByWhere<Bill_order>("shopId={0} and orderCode={1}", new object[] { shopId, orderCode }, true);
            if (order != null)
            {
                listProduct = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", new object[] { order.Id }, true);
            }
        }

        /// <summary>
        /// 新增订单，再以新订单的id新增其商品
        /// </summary>
        public void InsertBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct)
        {
            order = Session.Insert<Bill_order>(order);
            if (order != null)
            {
                foreach (Bill_orderProduct product in listProduct)
                {
                    product.Bill_order_id = order.Id;
                    Session.Insert<Bill_orderProduct>(product);
                }
            }
        }

        /// <summary>
        /// 更新订单；调用方按SKU给已有商品带上其id：带id的商品按主键更新，其余新增
        /// </summary>
        public void UpdateBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct)
        {
            Session.UpdateByKey<Bill_order>(order);
            foreach (Bill_orderProduct product in listProduct)
            {
                product.Bill_order_id = order.Id;
                Session.InsertOrUpdateByKey<Bill_orderProduct>(product);
            }
        }

        /// <summary>
        /// 地区与物流公司的对应（面单模块的分拣设置，本系统的）
        /// </summary>
        public DataTable GetDistrictIdAndCompanyId()
        {
            Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao shipDao = new Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao();
            shipDao.SysId = SysHelper.CurrSysId;
            return shipDao.GetDistrictIdAndCompanyId(SysHelper.CurrSysId);
        }
    }

    /// <summary>
    /// 订单打印用到的商品简称
    /// </summary>
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
        public string ToolCode { get; set; }

        /// <summary>
        /// 订单的商品，按商家编码、销售属性排列（发货单上同款相邻）
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0} order by outerCode,productSellProperty", orderId);
        }

        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }

        public IList<Bill_itemShortName> GetAllShortName()
        {
            return Session.GetAllEntity<Bill_itemShortName>();
        }

        /// <summary>
        /// 商品（及 SKU）的简称：先按 SKU，再按商品；没有时为空串
        /// </summary>
        public string GetShortTitleByOnlineKey(string onlineKey, string skuOnlineKey)
        {
            if (!string.IsNullOrEmpty(skuOnlineKey))
            {
                Bill_skuShortName sku = Session.GetFristEntityByWhere<Bill_skuShortName>("skuId={0}", skuOnlineKey);
                if (sku != null && !string.IsNullOrEmpty(sku.ItemShortName))
                {
                    return sku.ItemShortName;
                }
            }
            Bill_itemShortName item = Session.GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", onlineKey);
            return item != null ? item.Itemshortname : string.Empty;
        }

        // The print-label, waybill-count and e-waybill product reads of the express-slip print (after the DYDD tool's OrdersPrintDao).
        /// <summary>
        /// 获取商品需要显示的或是不显示的
        /// </summary>
        /// <param name="shipTemplateId">运单模板id</param>
        /// <returns>返回运单模板中 需要显示的或是不显示的</returns>
        public jalrero.JdOrderPrint.DbEntity.ViewEntity.LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
        {
            var loginsiticsLabelShowEntity = new jalrero.JdOrderPrint.DbEntity.ViewEntity.LoginsiticsLabelShowEntity();
            var sysShipTemplateLable = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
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
        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId)
        {
            var shipTemplateLable = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao();
            // Only labels whose name begins with the print-directly prefix count as static fields;
            // the like pattern relies on that naming rule.
            return
                shipTemplateLable.GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}",
                    shipTemplateId);
        }

        /// <summary>
        /// 更新物流单号残次计数设置
        /// </summary>
        /// <param name="bill_LogisticsNoCount"></param>
        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            // An Id above zero marks a stored row; zero or a negative Id is treated as new and
            // inserted.
            if (bill_LogisticsNoCount.Id > 0)
            {

                Session.UpdateByKey(bill_LogisticsNoCount);
            }
            else
            {

                Session.Insert(bill_LogisticsNoCount);
            }
        }

        /// <summary>
        /// 根据订单号获取该类物流单
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            var sql = "ordercode={0}";
            // Returns the first match for the order code, or whatever the session yields when none
            // exists.
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>(sql, orderCode);
        }

        /// <summary>
        /// 保存物流单单号(计数模式)
        /// </summary>
        /// <param name="waybillCount"></param>
        public void SaveWaybillCount(Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount waybillCount)
        {
            new Jalrero.OrderCommon.DzmdInfo.Dao.WaybillCountDao().SaveWaybillCount(waybillCount);
        }

        /// <summary>
        /// 根据物流商id获取该物流单
        /// </summary>
        /// <param name="logisticsNo">运单号</param>
        /// <param name="operationType">进行操作的物流商id</param>
        /// <returns></returns>
        public Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return new Jalrero.OrderCommon.DzmdInfo.Dao.WaybillCountDao().GetWaybillCount(logisticsNo, operationType);
        }

        /// <summary>
        /// 根据物流商id和时间判断是否存在
        /// </summary>
        /// <param name="logisticsNo">运单号</param>
        /// <param name="operationType">进行操作的物流商id</param>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return new Jalrero.OrderCommon.DzmdInfo.Dao.WaybillCountDao().GetWaybillCount(logisticsNo, operationType, str);
        }

        /// <summary>
        /// 删除残次计数
        /// </summary>
        /// <param name="time"></param>
        public void DeleteCount(string time)
        {
            new Jalrero.OrderCommon.DzmdInfo.Dao.WaybillCountDao().DeleteCount(time);
        }

        /// <summary>
        /// 获取物流工具打印内容
        /// </summary>
        /// <param name="id">打电子面单获取的面单Id</param>
        /// <returns>返回物流工具信息</returns>
        public string SelectDzmdPrdInfo(string id)
        {
            var dao = new Jalrero.OrderCommon.LogisticsTmp.Dao.DzmdSetPrintContentDao();
            return dao.SelectDzmdPrdInfo(id);
        }

        /// <summary>
        /// 获取订单使用的运单模版: the template of the first order of the first printer's list.
        /// </summary>
        public Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint)
        {
            foreach (string printerName in dicPrinterNameAndSinglePrint.Keys)
            {
                return new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao().GetShipTemplateById(dicPrinterNameAndSinglePrint[printerName][0].Logisticsprinttmpid);
            }
            return null;
        }
    }

    /// <summary>
    /// 批量发货：待发订单、物流信息的保存、发货地址
    /// </summary>
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao
    {
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return new List<Bill_order>();
            }
            return Session.GetEntityListByWhere<Bill_order>("id in(" + string.Join(",", listOrderId.Select(id => id.ToString()).ToArray()) + ")");
        }

        /// <summary>
        /// 只更新物流公司与运单号（运单号为空时保留原运单号）
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            foreach (Bill_order order in billOrders)
            {
                if (!string.IsNullOrEmpty(order.Logisticsno))
                {
                    Session.ExecuteNonQuery("update bill_order set logisticsCompany={0}, logisticsCompanyId={1}, logisticsNo={2} where id={3}", order.Logisticscompany, order.Logisticscompanyid, order.Logisticsno, order.Id);
                }
                else
                {
                    Session.ExecuteNonQuery("update bill_order set logisticsCompany={0}, logisticsCompanyId={1} where id={2}", order.Logisticscompany, order.Logisticscompanyid, order.Id);
                }
            }
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsno={0} and isdelete=0", logisticNo);
        }

        /// <summary>
        /// 所有发货地址，按id
        /// </summary>
        public Dictionary<int, Bill_deliveryAddress> GetDeliveryInfoById()
        {
            return Session.GetEntityListByWhere<Bill_deliveryAddress>("1=1").ToDictionary(a => a.Id);
        }

        /// <summary>
        /// 网店的默认发货地址（没有默认时取第一个）
        /// </summary>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            IList<Bill_deliveryAddress> list = Session.GetEntityListByWhere<Bill_deliveryAddress>("shopid={0}", shopId);
            return list.FirstOrDefault(a => a.Isdefault) ?? list.FirstOrDefault();
        }
    }

    /// <summary>
    /// 批量修改打印信息：所选的待发货订单及其商品，保存改过的订单（批量发货服务也持有它，但不调用它的成员）；
    /// 成员照抖音订单工具的同名Dao（part 114）
    /// </summary>
    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao
    {
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            if (orderCode == null || orderCode.Count < 1)
            {
                return null;
            }
            string strWhere = " id in (";
            foreach (var item in orderCode)
            {
                strWhere += item + ",";
            }
            strWhere = strWhere.TrimEnd(',') + ") and state={0} ";
            return Session.GetEntityListByWhere<Bill_order>(strWhere, (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS);
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        public void UpdateBill(IList<Bill_order> billOrders)
        {
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            foreach (Bill_order item in billOrders)
            {
                Session.UpdateByKey<Bill_order>(item);
            }
        }
    }
}
