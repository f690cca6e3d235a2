// The Daos of the tool's order download, short titles and ship jobs that its services take (DownloadOfOrderDetailService,
// BatchSendItemService) and no part of this tool holds: written from those callers, on the tool's order tables, as the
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
        /// 更新订单，并新增调用方给出的商品（旧商品由调用方先删除）
        /// </summary>
        public void UpdateBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct)
        {
            Session.UpdateByKey<Bill_order>(order);
            foreach (Bill_orderProduct product in listProduct)
            {
                product.Bill_order_id = order.Id;
                Session.Insert<Bill_orderProduct>(product);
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
    /// 批量修改打印信息：批量发货服务持有它，但不调用它的成员
    /// </summary>
    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao
    {
    }
}
