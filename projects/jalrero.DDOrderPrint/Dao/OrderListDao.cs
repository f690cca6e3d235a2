// OrderListDao: the order list's dao (no part of this tool holds it), after the other order tools' OrderListDao with the members this tool's
// OrderListService calls: the list by its conditions (shop, state box, print states, order/payment time, courier, keyword, orders of one
// receiver, 高级查询's fields) with the columns of its layout, an order with its products, the print and void flags, deleting orders (with
// their products, also all orders before a time), the column layouts, the export fields, the senders and the print batches. Values go in as
// parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.Enum;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.IDao;

namespace jalrero.DDOrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// 排序可用的字段（排序设置只取这些）
        /// </summary>
        public static readonly string[] SortFields = { "tradetime", "paytime", "receiverdistrict", "receivername", "productname", "outercode", "payment", "logisticscompany", "ordercode" };

        /// <summary>
        /// 订单列表对应的列表布局：待发货DFH、待付款DFK、已发货YFH，其余SY
        /// </summary>
        public static string GetGridCode(int orderState)
        {
            switch ((OrderListStateEnum)orderState)
            {
                case OrderListStateEnum.WaitSend: return "DFH";
                case OrderListStateEnum.WaitPay: return "DFK";
                case OrderListStateEnum.Sent: return "YFH";
                default: return "SY";
            }
        }

        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchCondition)
        {
            OrderGridColumnAndDataEntity entity = new OrderGridColumnAndDataEntity();
            IList<Bill_gridColumn> gridColumns;
            GetColumns(GetGridCode(searchCondition.orderState), out gridColumns);
            entity.billGridColumnList = gridColumns;
            entity.billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1");
            List<object> parms = new List<object>();
            string where = BuildWhere(searchCondition, parms) + " order by " + BuildSort(searchCondition.combinationSort);
            entity.billOrderList = Session.GetEntityListByWhere<Bill_order>(where, parms.ToArray());
            return entity;
        }

        private static string Parm(List<object> parms, object value)
        {
            parms.Add(value);
            return "{" + (parms.Count - 1) + "}";
        }

        /// <summary>
        /// 查询条件：各个条件以 and 连接，值作为参数
        /// </summary>
        private static string BuildWhere(OrderListSearchConditionEntity c, List<object> parms)
        {
            string where = "1=1";
            if (c.shopId > 0)
            {
                where += " and shopid=" + Parm(parms, c.shopId);
            }
            switch ((OrderListStateEnum)c.orderState)
            {
                case OrderListStateEnum.Abandon:
                    where += " and isdelete=1";
                    break;
                case OrderListStateEnum.WaitSend:
                    where += " and ifnull(isdelete,0)<>1 and state=" + Parm(parms, (int)OrderStateEnum.WaitSend);
                    break;
                case OrderListStateEnum.WaitPay:
                    where += " and ifnull(isdelete,0)<>1 and state=" + Parm(parms, (int)OrderStateEnum.WaitPay);
                    break;
                case OrderListStateEnum.Sent:
                    where += " and ifnull(isdelete,0)<>1 and state in (" + Parm(parms, (int)OrderStateEnum.Sent) + "," + Parm(parms, (int)OrderStateEnum.Arrived) + ")";
                    break;
                case OrderListStateEnum.Success:
                    where += " and ifnull(isdelete,0)<>1 and state=" + Parm(parms, (int)OrderStateEnum.Success);
                    break;
                case OrderListStateEnum.Cancel:
                    where += " and ifnull(isdelete,0)<>1 and state=" + Parm(parms, (int)OrderStateEnum.Cancel);
                    break;
            }
            switch (c.printState)
            {
                case 0: where += " and ifnull(islogisticsprinted,0)=0 and ifnull(isdeliveryprinted,0)=0"; break;
                case 1: where += " and islogisticsprinted=1 and ifnull(isdeliveryprinted,0)=0"; break;
                case 2: where += " and ifnull(islogisticsprinted,0)=0 and isdeliveryprinted=1"; break;
                case 3: where += " and islogisticsprinted=1 and isdeliveryprinted=1"; break;
            }
            if (c.orderTimeValue > 0)
            {
                // 1..99: 近n天下单；100以上：近(n-100)天付款
                bool byPay = c.orderTimeValue > 100;
                int days = byPay ? c.orderTimeValue - 100 : c.orderTimeValue;
                where += (byPay ? " and paytime>=" : " and tradetime>=") + Parm(parms, DateTime.Now.AddDays(-days));
            }
            if (c.shipCompanyId > 0)
            {
                where += " and logisticscompanyid=" + Parm(parms, c.shipCompanyId);
            }
            if (c.unite >= 0)
            {
                // 可合并：与其他未作废的待发货订单收货人、手机、地址都相同
                where += (c.unite == 1 ? " and " : " and not ") + "exists (select 1 from bill_order o where o.id<>bill_order.id and ifnull(o.isdelete,0)<>1 and o.state="
                    + Parm(parms, (int)OrderStateEnum.WaitSend) + " and o.receivername=bill_order.receivername and o.receivermobile=bill_order.receivermobile and o.receiverstreetaddress=bill_order.receiverstreetaddress)";
            }
            if (!string.IsNullOrEmpty(c.keyWord))
            {
                string[] words = c.keyWord.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(w => w.Trim()).Where(w => w.Length > 0).ToArray();
                if (words.Length > 1)
                {
                    string list = string.Join(",", words.Select(w => Parm(parms, w)).ToArray());
                    where += " and (ordercode in (" + list + ") or logisticsno in (" + list + "))";
                }
                else if (words.Length == 1)
                {
                    string like = Parm(parms, "%" + words[0] + "%");
                    where += " and (ordercode like " + like + " or logisticsno like " + like + " or productname like " + like + " or receivername like " + like
                        + " or buyernick like " + like + " or receivermobile like " + like + " or id in (select bill_order_id from bill_orderProduct where outercode like " + like + "))";
                }
            }
            if (c.startTime.HasValue)
            {
                where += " and tradetime>=" + Parm(parms, c.startTime.Value);
            }
            if (c.endTime.HasValue)
            {
                where += " and tradetime<=" + Parm(parms, c.endTime.Value);
            }
            if (!string.IsNullOrEmpty(c.receiverName))
            {
                where += " and receivername like " + Parm(parms, "%" + c.receiverName + "%");
            }
            if (!string.IsNullOrEmpty(c.buyerNick))
            {
                where += " and buyernick like " + Parm(parms, "%" + c.buyerNick + "%");
            }
            if (!string.IsNullOrEmpty(c.receiverDistrict))
            {
                where += " and receiverdistrict like " + Parm(parms, "%" + c.receiverDistrict + "%");
            }
            return where;
        }

        /// <summary>
        /// 排序：排序设置中的字段（"字段 asc|desc"，以,分隔），其他的忽略；没有时按下单时间倒序
        /// </summary>
        public static string BuildSort(string combinationSort)
        {
            List<string> orders = new List<string>();
            foreach (string part in (combinationSort ?? string.Empty).Split(','))
            {
                string[] items = part.Trim().Split(' ');
                if (items.Length > 0 && SortFields.Contains(items[0].ToLower()))
                {
                    orders.Add(items[0].ToLower() + (items.Length > 1 && items[1].ToLower() == "desc" ? " desc" : " asc"));
                }
            }
            return orders.Count > 0 ? string.Join(",", orders.ToArray()) : "tradetime desc";
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            OrderAndProductDetailEntity entity = new OrderAndProductDetailEntity();
            entity.billOrder = GetOrder(orderId);
            entity.billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orderId);
            return entity;
        }

        public Bill_order GetOrder(int id)
        {
            return Session.GetEntityByKey<Bill_order>(id);
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<Bill_order>();
            }
            return Session.GetEntityListByWhere<Bill_order>("id in (" + string.Join(",", ids) + ") order by tradetime desc");
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            if (orderCodes == null || orderCodes.Count == 0)
            {
                return new List<Bill_order>();
            }
            List<object> parms = new List<object>();
            string list = string.Join(",", orderCodes.Select(c => Parm(parms, c)).ToArray());
            return Session.GetEntityListByWhere<Bill_order>("ordercode in (" + list + ")", parms.ToArray());
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        public void UpdateOrders(IList<Bill_order> orders)
        {
            Session session = Session;
            foreach (Bill_order order in orders)
            {
                order.Modifytime = DateTime.Now;
                session.UpdateByKey(order);
            }
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            Session.UpdateByKey(product);
        }

        /// <summary>
        /// 设置快递单（isLogistisc）或发货单的打印状态
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            if (orderIdList == null || orderIdList.Count == 0)
            {
                return false;
            }
            string column = isLogistisc ? "islogisticsprinted" : "isdeliveryprinted";
            Session.ExecuteNonQuery("update bill_order set " + column + "={0} where id in (" + string.Join(",", orderIdList) + ")", isPrinted ? 1 : 0);
            return true;
        }

        /// <summary>
        /// 作废（1）或恢复（0）订单
        /// </summary>
        public void SetIsDelete(IList<int> orderIdList, int isDelete)
        {
            if (orderIdList != null && orderIdList.Count > 0)
            {
                Session.ExecuteNonQuery("update bill_order set isdelete={0} where id in (" + string.Join(",", orderIdList) + ")", isDelete);
            }
        }

        /// <summary>
        /// 删除订单及其商品
        /// </summary>
        public void DeleteOrders(IList<int> orderIdList)
        {
            if (orderIdList == null || orderIdList.Count == 0)
            {
                return;
            }
            string ids = string.Join(",", orderIdList);
            Session session = Session;
            session.DeleteByWhere<Bill_orderProduct>("bill_order_id in (" + ids + ")");
            session.DeleteByWhere<Bill_order>("id in (" + ids + ")");
        }

        /// <summary>
        /// 删除下单时间早于 time 的订单（shopId 为0时所有网店的），返回删除的个数
        /// </summary>
        public int DeleteOrdersBefore(DateTime time, int shopId)
        {
            IList<Bill_order> orders = shopId > 0
                ? Session.GetEntityListByWhere<Bill_order>("tradetime<{0} and shopid={1}", time, shopId)
                : Session.GetEntityListByWhere<Bill_order>("tradetime<{0}", time);
            DeleteOrders(orders.Select(o => o.Id).ToList());
            return orders.Count;
        }

        /// <summary>
        /// 删除已不在外壳程序中的网店的订单
        /// </summary>
        public void DeleteOrdersOfShopsNotIn(IList<int> shopIds)
        {
            string where = shopIds == null || shopIds.Count == 0 ? "1=1" : "shopid not in (" + string.Join(",", shopIds) + ")";
            DeleteOrders(Session.GetEntityListByWhere<Bill_order>(where).Select(o => o.Id).ToList());
        }

        /// <summary>
        /// 已下载的商品（每个商品编号一条），按网店与名称/商家编码关键字
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int shopId, string code)
        {
            List<object> parms = new List<object>();
            string where = "1=1";
            if (shopId > 0)
            {
                where += " and shopid=" + Parm(parms, shopId);
            }
            if (!string.IsNullOrEmpty(code))
            {
                string like = Parm(parms, "%" + code + "%");
                where += " and (productname like " + like + " or outercode like " + like + ")";
            }
            IList<Bill_orderProduct> products = Session.GetEntityListByWhere<Bill_orderProduct>(where + " order by productname", parms.ToArray());
            return products.GroupBy(p => p.Productonlinekey ?? p.Productname).Select(g => g.First()).ToList();
        }

        public IList<Bill_grid> GetBillGrids()
        {
            return Session.GetEntityListByWhere<Bill_grid>("1=1 order by id");
        }

        /// <summary>
        /// 列表不显示的字段；显示的字段（按次序）由 billGridColumns 带回
        /// </summary>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>("gridCode={0} order by sortIndex asc", gridCode);
            return Session.GetEntityListByWhere<Bill_column>("columnCode not in (select columnCode from bill_gridColumn where gridCode={0})", gridCode);
        }

        /// <summary>
        /// 重写一个列表的字段
        /// </summary>
        public void SaveGridColumns(IList<Bill_gridColumn> billGridColumns, string gridCode)
        {
            Session session = Session;
            session.DeleteByWhere<Bill_gridColumn>("gridCode={0}", gridCode);
            foreach (Bill_gridColumn column in billGridColumns ?? new List<Bill_gridColumn>())
            {
                session.Insert(column);
            }
        }

        /// <summary>
        /// 记下列宽（按列名）
        /// </summary>
        public void UpdateBillColumnWidth(string columnName, int width)
        {
            Session.ExecuteNonQuery("update bill_column set width={0} where columnName={1}", width, columnName);
        }

        public IList<Bill_exportField> GetExportFields()
        {
            return Session.GetEntityListByWhere<Bill_exportField>("canExport=1 order by sortIndex");
        }

        public IList<Bill_deliveryAddress> GetDeliveryAddresses()
        {
            return Session.GetEntityListByWhere<Bill_deliveryAddress>("1=1 order by id");
        }

        public void SaveDeliveryAddress(Bill_deliveryAddress address)
        {
            if (address.Id > 0)
            {
                Session.UpdateByKey(address);
            }
            else
            {
                address.Id = Session.Insert(address).Id;
            }
        }

        public void DeleteDeliveryAddress(int id)
        {
            Session.DeleteByWhere<Bill_deliveryAddress>("id={0}", id);
        }

        /// <summary>
        /// 设为默认发货人（只有一个）
        /// </summary>
        public void SetDefaultDeliveryAddress(int id)
        {
            Session session = Session;
            session.ExecuteNonQuery("update bill_deliveryAddress set isdefault=0");
            session.ExecuteNonQuery("update bill_deliveryAddress set isdefault=1 where id={0}", id);
        }

        /// <summary>
        /// 快递单的打印批次（新的在前）
        /// </summary>
        public IList<string> GetPrintBatchTimes()
        {
            return Session.GetEntityListByWhere<Bill_order>("printBatchTime is not null and printBatchTime<>'' order by printBatchTime desc")
                .Select(o => o.PrintBatchTime).Distinct().ToList();
        }

        public IList<Bill_order> GetOrdersByPrintBatch(string printBatchTime)
        {
            return Session.GetEntityListByWhere<Bill_order>("printBatchTime={0} order by printPageIndex", printBatchTime);
        }
    }
}
