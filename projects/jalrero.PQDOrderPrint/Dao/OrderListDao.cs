// OrderListDao: the order list's queries and updates over the tool's database (no part of this tool holds it), written after the Kuaishou
// tool's (part 254) with the members this tool's services call. Its conditions go to the database as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using jalrero.PQDOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao, IDaoBase
    {
        /// <summary>
        /// 每页订单数（未设置时2000）
        /// </summary>
        public static int PageSize
        {
            get
            {
                int pageCount = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PQDPage", "PQDPageCount", ""));
                return pageCount > 0 ? pageCount : 2000;
            }
        }

        /// <summary>
        /// 订单状态框的值对应的列表布局：所有、待付款、待发货、已发货
        /// </summary>
        private static string GridCode(int orderState)
        {
            switch (orderState)
            {
                case (int)OrderStateEnum.等待付款:
                    return "DFK";
                case (int)OrderStateEnum.等待发货:
                    return "DFH";
                case (int)OrderStateEnum.等待确认收货:
                    return "YFH";
                default:
                    return "SY";
            }
        }

        private static string Arg(List<object> args, object value)
        {
            args.Add(value);
            return "{" + (args.Count - 1) + "}";
        }

        /// <summary>
        /// 列表条件（网店、状态、打印状态、时间、关键字、合并筛选）的 where 子句，值放在 args 中
        /// </summary>
        private string BuildWhere(OrderListSearchConditionEntity searchEntity, List<object> args)
        {
            StringBuilder where = new StringBuilder();
            if (searchEntity.shopId != 0)
            {
                where.Append(" shopId = ").Append(Arg(args, searchEntity.shopId)).Append(" and ");
            }
            // 状态 -1 为所有订单（含已作废），OrderStateGetter.AbandonState 为已作废订单，其余为该状态的未作废订单
            if (searchEntity.orderState == OrderStateGetter.AbandonState)
            {
                where.Append(" isDelete = 1 ");
            }
            else if (searchEntity.orderState >= 0)
            {
                where.Append(" state = ").Append(Arg(args, searchEntity.orderState)).Append(" and (isDelete = 0 or isDelete is null) ");
            }
            else
            {
                where.Append(" 1 = 1 ");
            }
            switch (searchEntity.printState)
            {
                case 0:
                    where.Append(" and (isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted = 0 or isDeliveryPrinted is null) ");
                    break;
                case 1:
                    where.Append(" and isLogisticsPrinted = 1 and (isDeliveryPrinted = 0 or isDeliveryPrinted is null) ");
                    break;
                case 2:
                    where.Append(" and (isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted = 1 ");
                    break;
                case 3:
                    where.Append(" and isLogisticsPrinted = 1 and isDeliveryPrinted = 1 ");
                    break;
            }
            // 时间框：1、3、7、15 为近几天下单，2、6、14、30 为近1、3、7、15天付款
            int days = 0;
            string timeColumn = "tradeTime";
            switch (searchEntity.orderTimeValue)
            {
                case 1: case 3: case 7: case 15:
                    days = searchEntity.orderTimeValue;
                    break;
                case 2: case 6: case 14: case 30:
                    days = searchEntity.orderTimeValue / 2;
                    timeColumn = "payTime";
                    break;
            }
            if (days > 0)
            {
                where.Append(" and ").Append(timeColumn).Append(" > ").Append(Arg(args, DateTime.Now.Date.AddDays(-days)));
            }
            string keyWord = searchEntity.keyWord;
            if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",", StringComparison.Ordinal) < 0)
            {
                string like = Arg(args, "%" + keyWord + "%");
                where.Append(" and (orderCode like " + like + " or receiverName like " + like + " or logisticsNo like " + like + " or productName like " + like
                    + " or outerCode like " + like + " or receiverMobile like " + like + " or buyerNick like " + like + " or productSellPropertys like " + like + ")");
            }
            else if (!string.IsNullOrEmpty(keyWord))
            {
                List<string> codes = new List<string>();
                foreach (string k in keyWord.Split(','))
                {
                    if (!string.IsNullOrEmpty(k.Trim()))
                    {
                        codes.Add(Arg(args, k.Trim()));
                    }
                }
                if (codes.Count > 0)
                {
                    string list = string.Join(",", codes.ToArray());
                    where.Append(" and (orderCode in (" + list + ") or logisticsNo in (" + list + "))");
                }
            }
            // 合并筛选：1 仅可合并、4 仅不可合并、5 有卖家备注、6 无卖家备注、2 数量大于1、3 数量等于1
            switch (searchEntity.unite)
            {
                case 1:
                case 4:
                    List<string> unite = new List<string>();
                    foreach (string code in GetUniteOrderCodes(searchEntity.shopId))
                    {
                        unite.Add(Arg(args, code));
                    }
                    if (unite.Count > 0)
                    {
                        where.Append(" and orderCode " + (searchEntity.unite == 1 ? "in" : "not in") + " (" + string.Join(",", unite.ToArray()) + ")");
                    }
                    else if (searchEntity.unite == 1)
                    {
                        where.Append(" and 1 = 0");
                    }
                    break;
                case 5:
                    where.Append(" and (orderRemark <> '' and orderRemark is not null)");
                    break;
                case 6:
                    where.Append(" and (orderRemark is null or orderRemark = '')");
                    break;
                case 2:
                    where.Append(" and nums > 1");
                    break;
                case 3:
                    where.Append(" and nums = 1");
                    break;
            }
            return where.ToString();
        }

        /// <summary>
        /// 排序：组合条件优先（1 收货人、2 销售属性），其次排序设置中保存的字段（BillOrderSortSettingService 的 SortColumn/SortType），
        /// 再次排序框的选择
        /// </summary>
        private string BuildOrder(OrderListSearchConditionEntity searchEntity)
        {
            switch (searchEntity.combinationSort)
            {
                case "1":
                    return " order by receiverName, receiverMobile";
                case "2":
                    return " order by productName, productSellPropertys";
            }
            string sortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "BELTETRAOrderPrint", "SortType", "");
            sortType = string.Equals(sortType, "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            string sortColumn = ToolServer.ConfigData.GetUserConfig("AppConfig", "BELTETRAOrderPrint", "SortColumn", "");
            List<string> orderBy = new List<string>();
            if (!string.IsNullOrEmpty(sortColumn))
            {
                DataTable tableInfo = Session.GetDataTable("PRAGMA table_info([bill_order])");
                foreach (string column in sortColumn.Trim(',').Split(','))
                {
                    foreach (DataRow row in tableInfo.Rows)
                    {
                        // only the order table's own columns go into the order clause
                        if (string.Equals(DataConvert.ToString(row["name"]), column, StringComparison.OrdinalIgnoreCase))
                        {
                            orderBy.Add(DataConvert.ToString(row["name"]) + " " + sortType);
                            break;
                        }
                    }
                }
            }
            if (orderBy.Count > 0)
            {
                return " order by " + string.Join(",", orderBy.ToArray());
            }
            string[] sortings = { "tradeTime", "payTime", "payAcountType", "receiverDistrict", "shippingType", "isLogisticsPrinted", "isDeliveryPrinted" };
            int sorting = searchEntity.sortingStyle >= 0 && searchEntity.sortingStyle < sortings.Length ? searchEntity.sortingStyle : 0;
            return " order by " + sortings[sorting] + " DESC";
        }

        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchEntity)
        {
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>("gridCode = {0} order by sortIndex", GridCode(searchEntity.orderState));
            IList<Bill_column> billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1");
            List<object> args = new List<object>();
            string where = BuildWhere(searchEntity, args) + BuildOrder(searchEntity);
            IList<Bill_order> billOrderList = Session.GetEntityListByWhere<Bill_order>(where, args.ToArray(), Math.Max(searchEntity.pageNum, 1), PageSize);
            return new OrderGridColumnAndDataEntity { billGridColumnList = billGridColumnList, billColumnList = billColumnList, billOrderList = billOrderList };
        }

        /// <summary>
        /// 符合条件的订单数与页数
        /// </summary>
        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            List<object> args = new List<object>();
            orderCount = Session.GetCount<Bill_order>(BuildWhere(searchEntity, args), args.ToArray());
            return (orderCount + PageSize - 1) / PageSize;
        }

        /// <summary>
        /// 高级查询：各条件为 -1、null 时不限；时间条件为此前该天数至今
        /// </summary>
        public IList<Bill_order> GetOrderListByHighCondition(OrderListHighSearchConditionEntity c)
        {
            List<object> args = new List<object>();
            StringBuilder where = new StringBuilder(" 1 = 1 ");
            if (c.shopId > 0)
            {
                where.Append(" and shopId = ").Append(Arg(args, c.shopId));
            }
            if (c.orderState == OrderStateGetter.AbandonState)
            {
                where.Append(" and isDelete = 1");
            }
            else if (c.orderState >= 0)
            {
                where.Append(" and state = ").Append(Arg(args, c.orderState)).Append(" and (isDelete = 0 or isDelete is null)");
            }
            string[] printColumns = { "isLogisticsPrinted", "isDeliveryPrinted", "isBillOfLoadingPrinted" };
            int[] printStates = { c.expressPrintState, c.sendPrintState, c.billOfLoading };
            for (int i = 0; i < printColumns.Length; i++)
            {
                if (printStates[i] == 1)
                {
                    where.Append(" and " + printColumns[i] + " = 1");
                }
                else if (printStates[i] == 0)
                {
                    where.Append(" and (" + printColumns[i] + " = 0 or " + printColumns[i] + " is null)");
                }
            }
            if (c.orderTimeState > 0)
            {
                where.Append(" and tradeTime > ").Append(Arg(args, c.orderStartTime));
            }
            if (c.payTimeState > 0)
            {
                where.Append(" and payTime > ").Append(Arg(args, c.payStartTime));
            }
            if (c.sendtTimeState > 0)
            {
                where.Append(" and deliveryTime > ").Append(Arg(args, c.sendStartTime));
            }
            string[] likeColumns = { "orderCode", "receiverName", "receiverMobile", "productName", "logisticsNo", "orderRemark" };
            string[] likeValues = { c.orderCode, c.receiverName, c.receiverPhone, c.productName, c.logisticsNo, c.sellerRemark };
            for (int i = 0; i < likeColumns.Length; i++)
            {
                if (!string.IsNullOrEmpty(likeValues[i]))
                {
                    where.Append(" and " + likeColumns[i] + " like ").Append(Arg(args, "%" + likeValues[i] + "%"));
                }
            }
            return Session.GetEntityListByWhere<Bill_order>(where.ToString() + " order by tradeTime DESC", args.ToArray());
        }

        /// <summary>
        /// 漏单查询：某打印批次中的订单（序号为 "1,3" 或 "2-5"，空为整批）
        /// </summary>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            List<object> args = new List<object>();
            StringBuilder where = new StringBuilder(" printBatchTime = " + Arg(args, printTime ?? string.Empty));
            printIndex = (printIndex ?? string.Empty).Trim();
            if (printIndex.Contains("-"))
            {
                string[] span = printIndex.Split('-');
                where.Append(" and printPageIndex >= ").Append(Arg(args, DataConvert.ToInt(span[0]))).Append(" and printPageIndex <= ").Append(Arg(args, DataConvert.ToInt(span[span.Length - 1])));
            }
            else if (printIndex.Length > 0)
            {
                List<string> indexes = new List<string>();
                foreach (string index in printIndex.Split(','))
                {
                    if (!string.IsNullOrEmpty(index.Trim()))
                    {
                        indexes.Add(Arg(args, DataConvert.ToInt(index.Trim())));
                    }
                }
                where.Append(" and printPageIndex in (" + string.Join(",", indexes.ToArray()) + ")");
            }
            return Session.GetEntityListByWhere<Bill_order>(where.ToString() + " order by printPageIndex", args.ToArray());
        }

        /// <summary>
        /// 打印过快递单的批次（最近的在前）
        /// </summary>
        public IList<string> GetPrintBatchTimes()
        {
            IList<string> times = new List<string>();
            foreach (DataRow row in Session.GetDataTable("select distinct printBatchTime from bill_order where printBatchTime is not null and printBatchTime <> '' order by printBatchTime desc").Rows)
            {
                times.Add(DataConvert.ToString(row[0]));
            }
            return times;
        }

        /// <summary>
        /// 可合并的待发货订单：收货人、手机、地址都相同的未作废待发货订单有两个以上
        /// </summary>
        public IList<string> GetUniteOrderCodes(int shopId)
        {
            List<object> args = new List<object>();
            string waiting = "state = 1 and (isDelete = 0 or isDelete is null)";
            string outer = waiting + (shopId != 0 ? " and shopId = " + Arg(args, shopId) : string.Empty);
            string inner = waiting + (shopId != 0 ? " and shopId = " + Arg(args, shopId) : string.Empty);
            string receiver = "ifnull(receiverName, '') || ';' || ifnull(receiverMobile, '') || ';' || ifnull(receiverStreetAddress, '')";
            string sql = "select orderCode from bill_order where " + outer + " and " + receiver + " in (select " + receiver + " from bill_order where " + inner
                + " group by " + receiver + " having count(*) > 1)";
            IList<string> codes = new List<string>();
            foreach (DataRow row in Session.GetDataTable(sql, args.ToArray()).Rows)
            {
                codes.Add(DataConvert.ToString(row[0]));
            }
            return codes;
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            OrderAndProductDetailEntity entity = new OrderAndProductDetailEntity();
            entity.billOrder = Session.GetEntityByKey<Bill_order>(orderId);
            entity.billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            return entity;
        }

        /// <summary>
        /// 保存订单详情中可修改的字段：快递公司、运单号、收货人、手机、地区、街道地址、卖家备注与旗帜
        /// </summary>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            Bill_order update = new Bill_order();
            update.Id = billOrder.Id;
            update.Logisticscompanyid = billOrder.Logisticscompanyid;
            update.Logisticscompany = billOrder.Logisticscompany;
            update.Logisticsno = billOrder.Logisticsno;
            update.Receivername = billOrder.Receivername;
            update.Receivermobile = billOrder.Receivermobile;
            update.Receiverdistrict = billOrder.Receiverdistrict;
            update.Receiverdistrictid = billOrder.Receiverdistrictid;
            update.Receiverstreetaddress = billOrder.Receiverstreetaddress;
            update.Orderremark = billOrder.Orderremark;
            update.Orderremarkflag = billOrder.Orderremarkflag;
            update.Modifytime = DateTime.Now;
            Session.UpdateByKey(update);
            return Session.GetEntityByKey<Bill_order>(billOrder.Id);
        }

        /// <summary>
        /// 整单写回（批量修改、打印、发货改过的订单）
        /// </summary>
        public void UpdateOrders(IList<Bill_order> orders)
        {
            foreach (Bill_order order in orders)
            {
                order.Modifytime = DateTime.Now;
                Session.UpdateByKey(order);
            }
        }

        /// <summary>
        /// 商品简称：按网店与商品编号保存（有则改），并写入该商品的订单商品行
        /// </summary>
        public bool SaveProductShortName(Bill_itemShortName shortName)
        {
            Bill_itemShortName saved = Session.GetFristEntityByWhere<Bill_itemShortName>("onlinekey = {0} and shopid = {1}", shortName.Onlinekey ?? string.Empty, shortName.Shopid);
            shortName.Modifytime = DateTime.Now;
            if (saved != null)
            {
                shortName.Id = saved.Id;
                Session.UpdateByKey(shortName);
            }
            else
            {
                Session.Insert(shortName);
            }
            Session.ExecuteNonQuery("update bill_orderProduct set shorttitle = {0} where productonlinekey = {1} and Shopid = {2}", shortName.Itemshortname ?? string.Empty, shortName.Onlinekey ?? string.Empty, shortName.Shopid);
            return true;
        }

        private static string InList(List<object> args, IEnumerable<object> values)
        {
            List<string> names = new List<string>();
            foreach (object value in values)
            {
                names.Add(Arg(args, value));
            }
            return names.Count > 0 ? "(" + string.Join(",", names.ToArray()) + ")" : "(null)";
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            List<object> args = new List<object>();
            return Session.GetEntityListByWhere<Bill_order>("orderCode in " + InList(args, new List<string>(orderCodes).ConvertAll(c => (object)c)), args.ToArray());
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            List<object> args = new List<object>();
            return Session.GetEntityListByWhere<Bill_order>("id in " + InList(args, new List<int>(ids).ConvertAll(i => (object)i)), args.ToArray());
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderIds(IList<int> orderIds)
        {
            List<object> args = new List<object>();
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id in " + InList(args, new List<int>(orderIds).ConvertAll(i => (object)i)), args.ToArray());
        }

        /// <summary>
        /// 作废（isDelete 1）或恢复（0）订单
        /// </summary>
        public void AbandonOrder(IList<int> ids, bool abandon)
        {
            List<object> args = new List<object> { abandon ? 1 : 0 };
            Session.ExecuteNonQuery("update bill_order set isDelete = {0} where id in " + InList(args, new List<int>(ids).ConvertAll(i => (object)i)), args.ToArray());
        }

        /// <summary>
        /// 设置快递单（isLogistisc）或发货单的打印状态
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            List<object> args = new List<object> { isPrinted ? 1 : 0 };
            string column = isLogistisc ? "isLogisticsPrinted" : "isDeliveryPrinted";
            return Session.ExecuteNonQuery("update bill_order set " + column + " = {0} where id in " + InList(args, new List<int>(orderIdList).ConvertAll(i => (object)i)), args.ToArray()) > 0;
        }

        /// <summary>
        /// 删除订单及其商品
        /// </summary>
        public void DeleteOrders(IList<int> ids)
        {
            List<object> args = new List<object>();
            string list = InList(args, new List<int>(ids).ConvertAll(i => (object)i));
            Session.ExecuteNonQuery("delete from bill_orderProduct where bill_order_id in " + list, args.ToArray());
            Session.ExecuteNonQuery("delete from bill_order where id in " + list, args.ToArray());
        }

        /// <summary>
        /// 删除历史订单：网店（0 为全部）在该时间之前下单的订单及其商品，返回删除的订单数
        /// </summary>
        public int DeleteOrdersBefore(int shopId, DateTime before)
        {
            string where = "tradeTime < {0}" + (shopId != 0 ? " and shopId = {1}" : string.Empty);
            Session.ExecuteNonQuery("delete from bill_orderProduct where bill_order_id in (select id from bill_order where " + where + ")", before, shopId);
            return Session.ExecuteNonQuery("delete from bill_order where " + where, before, shopId);
        }

        /// <summary>
        /// 记下列表列的宽度
        /// </summary>
        public void UpdateBillColumn(string columnCode, int width)
        {
            Session.ExecuteNonQuery("update bill_column set width = {0} where columnCode = {1}", width, columnCode);
        }

        /// <summary>
        /// 记下一个订单打印的多个运单号（已拆单面单号，电子面单模块的 bill_LogisticsNoCount）
        /// </summary>
        public void SaveLogisticsNoCount(Jalrero.OrderCommon.Common.DbEntity.Bill_LogisticsNoCounts count)
        {
            Session.Insert(count);
        }
    }
}
