// OrderListDao: the order list's dao (no part of this tool holds it), after the Kuaishou and Mengtui tools' OrderListDao in its plainest form:
// the tool's orders (bill_order, not deleted) by the list's conditions, a page at a time, newest first; an order, its products, its note and
// flag saved, and orders deleted with their products. The conditions' values go in as parameters.
using System;
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao, IDaoBase
    {
        /// <summary>
        /// 查询条件转为where子句（值作为参数）
        /// </summary>
        private static string GetWhere(OrderListSearchConditionEntity condition, IList<object> parms)
        {
            string where = "ifnull(isdelete,0)=0";
            if (condition.shopId > 0)
            {
                parms.Add(condition.shopId);
                where += " and shopid={" + (parms.Count - 1) + "}";
            }
            if (!string.IsNullOrEmpty(condition.orderState) && condition.orderState != "-1")
            {
                string states = string.Empty;
                foreach (string state in condition.orderState.Split(';'))
                {
                    parms.Add(Renrafen.CommonUtil.DataConvert.ToInt(state));
                    states += (states.Length > 0 ? "," : "") + "{" + (parms.Count - 1) + "}";
                }
                where += " and state in (" + states + ")";
            }
            switch (condition.printState)
            {
                case 0:
                    where += " and ifnull(islogisticsprinted,0)=0 and ifnull(isdeliveryprinted,0)=0";
                    break;
                case 1:
                    where += " and islogisticsprinted=1";
                    break;
                case 2:
                    where += " and isdeliveryprinted=1";
                    break;
            }
            if (condition.orderTimeValue > 0)
            {
                parms.Add(DateTime.Now.AddDays(-condition.orderTimeValue));
                where += " and tradetime>={" + (parms.Count - 1) + "}";
            }
            if (condition.remarkState == 1)
            {
                where += " and ifnull(orderremark,'')<>''";
            }
            else if (condition.remarkState == 2)
            {
                where += " and ifnull(orderremark,'')=''";
            }
            if (!string.IsNullOrEmpty(condition.keyWord))
            {
                parms.Add("%" + condition.keyWord + "%");
                string p = "{" + (parms.Count - 1) + "}";
                switch (condition.infoName)
                {
                    case "OrderCode":
                        where += " and ordercode like " + p;
                        break;
                    case "Receiver":
                        where += " and receivername like " + p;
                        break;
                    case "LogisticsNo":
                        where += " and logisticsno like " + p;
                        break;
                    case "ReceiverPhone":
                        where += " and receivermobile like " + p;
                        break;
                    default:
                        where += " and (ordercode like " + p + " or receivername like " + p + " or buyernick like " + p + " or logisticsno like " + p + " or productname like " + p + ")";
                        break;
                }
            }
            return where;
        }

        public IList<Bill_order> GetOrderList(OrderListSearchConditionEntity condition)
        {
            List<object> parms = new List<object>();
            string where = GetWhere(condition, parms) + " order by tradetime desc, id desc";
            return Session.GetEntityListByWhere<Bill_order>(where, parms.ToArray(), Math.Max(1, condition.pageNum), condition.pageSize);
        }

        public int GetOrderCount(OrderListSearchConditionEntity condition)
        {
            List<object> parms = new List<object>();
            return Session.GetCount<Bill_order>(GetWhere(condition, parms), parms.ToArray());
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> orderIds)
        {
            List<Bill_order> orders = new List<Bill_order>();
            foreach (int id in orderIds)
            {
                Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                if (order != null)
                {
                    orders.Add(order);
                }
            }
            return orders;
        }

        public IList<Bill_orderProduct> GetOrderProducts(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0} order by id", orderId);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsno={0}", logisticNo);
        }

        /// <summary>
        /// 保存订单（只写实体上设置过的列）
        /// </summary>
        public void SaveOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }

        /// <summary>
        /// 删除订单及其商品
        /// </summary>
        public void DeleteOrder(IList<int> orderIds)
        {
            foreach (int id in orderIds)
            {
                Session.DeleteByWhere<Bill_orderProduct>("bill_order_id={0}", id);
                Session.DeleteByKey<Bill_order>(id);
            }
        }
    }
}
