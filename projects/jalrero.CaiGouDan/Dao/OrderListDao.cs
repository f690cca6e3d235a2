// OrderListDao: the purchase-order list's queries on the tool's database (bill_order, bill_orderProduct, bill_gridColumn, bill_column); no part of this tool holds it,
// written after the Taobao tool's OrderListDao (part 174) for this tool's tables, in its plainest form. Values go in as parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.DbEntity.Enum;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao, ICommonDaoBase
    {
        public string ToolCode { get; set; }

        /// <summary>
        /// 删除已删除网店的采购单
        /// </summary>
        public void DelOrder(IList<int> shopIds)
        {
            foreach (Bill_order order in Session.GetEntityListByWhere<Bill_order>("1=1 group by shopid", null, new string[] { "shopid" }))
            {
                if (!shopIds.Contains(order.Shopid))
                {
                    Session.ExecuteNonQuery("delete from bill_orderProduct where bill_order_id in (select id from bill_order where shopid={0})", order.Shopid);
                    Session.ExecuteNonQuery("delete from bill_order where shopid={0}", order.Shopid);
                }
            }
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            OrderAndProductDetailEntity entity = new OrderAndProductDetailEntity();
            entity.billOrder = Session.GetEntityByKey<Bill_order>(orderId);
            entity.billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            return entity;
        }

        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return Session.UpdateByKey(billOrder);
        }

        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            totalCount = Session.ExecuteScalarToInt("select count(id) from bill_order");
            monthCount = Session.ExecuteScalarToInt("select count(id) from bill_order where tradetime < {0}", DateTime.Now.AddMonths(-3));
        }

        /// <summary>
        /// 商品简称：一个商品编码一条（打印按商品编码取简称），并写到该商品的订单商品上；没有商品编码（空或 0）的商品按名称一条，不记编码
        /// </summary>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            bool byName = ByName(orderProductShrtName);
            orderProductShrtName.Onlinekey = byName ? "" : orderProductShrtName.Onlinekey;
            Bill_itemShortName saved = Session.GetFristEntityByWhere<Bill_itemShortName>(byName ? "ifnull(onlinekey,'')='' and itemname={0}" : "onlinekey={0}", byName ? orderProductShrtName.Itemname : orderProductShrtName.Onlinekey);
            orderProductShrtName.Id = saved == null ? 0 : saved.Id;
            orderProductShrtName.Modifytime = DateTime.Now;
            SetOrderProductsShortTitle(orderProductShrtName, orderProductShrtName.Itemshortname);
            return (saved == null ? Session.Insert(orderProductShrtName) : Session.UpdateByKey(orderProductShrtName)) != null;
        }

        protected static bool ByName(Bill_itemShortName item)
        {
            return string.IsNullOrEmpty(item.Onlinekey) || item.Onlinekey == "0";
        }

        protected void SetOrderProductsShortTitle(Bill_itemShortName item, string shortTitle)
        {
            Session.ExecuteNonQuery("update bill_orderProduct set shorttitle={0} where " + (ByName(item) ? "ifnull(productonlinekey,'') in ('','0') and productname={1}" : "productonlinekey={1}"),
                shortTitle, ByName(item) ? item.Itemname : item.Onlinekey);
        }

        /// <summary>
        /// 列表的列（待发货采购单列表 DFH，其余 SY）与按条件查出的采购单
        /// </summary>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState)
        {
            OrderGridColumnAndDataEntity entity = new OrderGridColumnAndDataEntity();
            string gridCode = orderState == (int)OrderStateEnum.WaitForBuyerAccepte ? "DFH" : "SY";
            entity.billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>("gridcode = {0} order by sortindex", gridCode);
            entity.billColumnList = Session.GetEntityListByWhere<Bill_column>();

            // 所有采购单 lists the abandoned (作废) ones too, as the Taobao tool's list does, so that they can be recovered
            List<string> where = new List<string> { orderState == -1 ? "1=1" : "ifnull(isdelete,0) = 0" };
            List<object> parms = new List<object>();
            if (shopId > 0)
            {
                where.Add("shopid = {" + parms.Count + "}");
                parms.Add(shopId);
            }
            if (orderState >= 0)
            {
                where.Add("state = {" + parms.Count + "}");
                parms.Add(OrderStateGetter.GetStoredState((OrderStateEnum)orderState));
            }
            if (printState >= 0)
            {
                // 0 都未打印, 1 仅快递单已打印, 2 仅发货单已打印, 3 都已打印
                where.Add("ifnull(islogisticsprinted,0) = {" + parms.Count + "} and ifnull(isdeliveryprinted,0) = {" + (parms.Count + 1) + "}");
                parms.Add(printState == (int)PrintStateEnum.Printed || printState == (int)PrintStateEnum.ExpressAndDelivery ? 1 : 0);
                parms.Add(printState == (int)PrintStateEnum.Delivery || printState == (int)PrintStateEnum.ExpressAndDelivery ? 1 : 0);
            }
            if (!string.IsNullOrEmpty(keyWord))
            {
                where.Add("(ordercode like {0} or buyernick like {0} or receivername like {0} or productname like {0})".Replace("{0}", "{" + parms.Count + "}"));
                parms.Add("%" + keyWord + "%");
            }
            if (orderTimeValue > 0)
            {
                where.Add("tradetime >= {" + parms.Count + "}");
                parms.Add(DateTime.Now.AddDays(-orderTimeValue));
            }
            entity.billOrderList = Session.GetEntityListByWhere<Bill_order>(string.Join(" and ", where) + " order by " + SortColumns() + "tradetime desc", parms.ToArray());
            return entity;
        }

        /// <summary>
        /// 排序设置（BillOrderSortSettingService）选的列，只取列表的列
        /// </summary>
        private string SortColumns()
        {
            string sortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiGouDan", "SortType", "") == "desc" ? " desc, " : " asc, ";
            IList<string> codes = Session.GetEntityListByWhere<Bill_column>().Select(c => c.Columncode).ToList();
            return string.Concat(ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiGouDan", "SortColumn", "").Split(',').Where(codes.Contains).Select(c => c + sortType));
        }

        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity condition)
        {
            List<string> where = new List<string> { "ifnull(isdelete,0) = 0" };
            List<object> parms = new List<object>();
            Action<string, object> add = (sql, value) => { where.Add(sql.Replace("{0}", "{" + parms.Count + "}")); parms.Add(value); };
            if (condition.shopId > 0) add("shopid = {0}", condition.shopId);
            if (condition.orderState >= 0) add("state = {0}", OrderStateGetter.GetStoredState((OrderStateEnum)condition.orderState));
            if (!string.IsNullOrEmpty(condition.orderCode)) add("ordercode like {0}", "%" + condition.orderCode + "%");
            if (!string.IsNullOrEmpty(condition.buyerNick)) add("buyernick like {0}", "%" + condition.buyerNick + "%");
            if (!string.IsNullOrEmpty(condition.receiverName)) add("receivername like {0}", "%" + condition.receiverName + "%");
            if (!string.IsNullOrEmpty(condition.productName)) add("productname like {0}", "%" + condition.productName + "%");
            return Session.GetEntityListByWhere<Bill_order>(string.Join(" and ", where) + " order by tradetime desc", parms.ToArray());
        }

        /// <summary>
        /// 遗漏包裹：按打印批次与页码（"3"、"1,4,7" 或 "2-5"）
        /// </summary>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            IList<Bill_order> orders = Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime is not null" + (string.IsNullOrEmpty(printTime) ? "" : " and printBatchTime={0}"), printTime);
            if (string.IsNullOrEmpty(printIndex))
            {
                return orders;
            }
            IList<int> pages = new List<int>();
            foreach (string part in printIndex.Split(','))
            {
                string[] range = part.Split('-');
                for (int i = Renrafen.CommonUtil.DataConvert.ToInt(range[0]); i <= Renrafen.CommonUtil.DataConvert.ToInt(range[range.Length - 1]); i++)
                {
                    pages.Add(i);
                }
            }
            return orders.Where(o => pages.Contains(o.PrintPageIndex)).ToList();
        }

        public IList<Bill_order> GetOrdersByState()
        {
            return Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime is not null group by printBatchTime order by printBatchTime desc", null, new string[] { "printBatchTime" });
        }

        public void SetIsdelete(IList<int> orderIds, int isdelete)
        {
            foreach (int id in orderIds)
            {
                Session.ExecuteNonQuery("update bill_order set isdelete = {0} where id = {1}", isdelete, id);
            }
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            foreach (int id in orderIdList)
            {
                Session.ExecuteNonQuery("update bill_order set " + (isLogistisc ? "islogisticsprinted" : "isdeliveryprinted") + " = {0} where id = {1}", isPrinted ? 1 : 0, id);
            }
            return true;
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            Session.UpdateByKey(product);
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return orderCodes.SelectMany(code => Session.GetEntityListByWhere<Bill_order>("ordercode = {0}", code)).ToList();
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return ids.Select(id => Session.GetEntityByKey<Bill_order>(id)).Where(o => o != null).ToList();
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode = {0}", orderCode);
        }
    }
}
