/*
 * Reads and writes order data for a shipping-label printing tool through the inherited Session:
 * orders, their product lines, product short names, grid column layouts and delivery addresses.
 * The list queries build a WHERE fragment from pieces that each end in " and ", so the isDelete
 * clause that closes every chain is always appended last, followed by an optional "order by". User
 * text goes into a shared argument list through AddParameter as positional {n} placeholders, while
 * numeric filters are written into the SQL text directly. GetOrderListColumnAndData and
 * GetUniteBillorderList both refresh the shared billColumnList field before they return it. Orders
 * are soft-deleted through the Isdelete flag, while DelOrder removes rows for good.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.DbEntity.ViewEntity;
using jalrero.YHDOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using static jalrero.YHDOrderPrint.Common.Taobao;

namespace jalrero.YHDOrderPrint.Dao
{
    /// <summary>
    /// 订单列表数据处理
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// Holds every Bill_column row. GetOrderListColumnAndData and GetUniteBillorderList reload
        /// it on each call and return it in their result, so its contents reflect whichever of them
        /// ran last.
        /// </summary>
        private IList<Bill_column> billColumnList;

        /// <summary>
        /// 添加查询参数并返回其占位符
        /// </summary>
        /// <param name="args"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string AddParameter(List<object> args, object value)
        {
            // The placeholder index is the value's position in args. Starting from an empty list,
            // the first call returns "{0}" and the second returns "{1}", so values must be added
            // in the same order their placeholders appear in the text.
            args.Add(value);
            return "{" + (args.Count - 1) + "}";
        }

        /// <summary>
        /// 为排序列名加上分隔符
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        private static string QuoteColumn(string column)
        {
            // Trims the name and doubles any closing bracket before wrapping it in brackets, so a
            // configured name cannot end the quoted identifier early: " pay]Time" becomes
            // "[pay]]Time]".
            return "[" + column.Trim().Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 得到订单详情
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // Combines the order row with its product lines. The product lines are looked up by
            // bill_order_id with the same id whether or not the order row itself was found.
            OrderAndProductDetailEntity orderAndProductDetail = new OrderAndProductDetailEntity();
            Bill_order billOrder = Session.GetEntityByKey<Bill_order>(orderId);
            IList<Bill_orderProduct> billOrderProductList =
                Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            orderAndProductDetail.billOrder = billOrder;
            orderAndProductDetail.billOrderProductList = billOrderProductList;
            return orderAndProductDetail;
        }

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Loads the stored row and copies only the editable fields below onto it, so every
            // other column keeps its stored value instead of being overwritten by whatever the
            // caller's object holds.
            Bill_order bill_order = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (bill_order != null)
            {
                bill_order.Orderremarkflag = billOrder.Orderremarkflag;//客户备注类型
                bill_order.Orderremark = billOrder.Orderremark;//客户备注
                bill_order.Logisticsno = billOrder.Logisticsno;//运单号
                bill_order.Logisticscompanyid = billOrder.Logisticscompanyid;//快递公司代码
                bill_order.Logisticscompany = billOrder.Logisticscompany;//快递公司名称
                bill_order.Receivername = billOrder.Receivername;//收货人姓名
                bill_order.Receivermobile = billOrder.Receivermobile;//收货人手机
                bill_order.Receiverdistrict = billOrder.Receiverdistrict;//收货人所在地
                bill_order.Receiverdistrictid = billOrder.Receiverdistrictid;//收货人所在地区代码
                bill_order.Receiverstreetaddress = billOrder.Receiverstreetaddress;//收货人所在地址
                bill_order.Receiverphone = billOrder.Receiverphone;//收货人电话
                bill_order.Receiverzip = billOrder.Receiverzip;//邮编
                bill_order.Sellercompany = billOrder.Sellercompany;
                bill_order.Invoicename = billOrder.Invoicename;
                bill_order.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;
                bill_order.Buyercustom1 = billOrder.Buyercustom1;
                bill_order.Buyercustom2 = billOrder.Buyercustom2;
                bill_order.Buyercustom3 = billOrder.Buyercustom3;
                bill_order.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                bill_order.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
            }
            // Any failure while writing is replaced by a plain Exception with the message 保存失败,
            // and the original exception is not attached to it.
            try
            {
                Session.UpdateByKey(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
            return bill_order;
        }

        /// <summary>
        /// 保存订单合并
        /// </summary>
        /// <param name="bill_order"></param>
        public void SaveOrder(Bill_order bill_order)
        {
            // Writes back every mapped field of the passed entity by its key. Unlike
            // SaveOrderDetail, it does not reload the row or limit which fields are copied.
            try
            {
                Session.UpdateByKey(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }

        /// <summary>
        /// 保存订单商品
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            try
            {
                // Writes the product line by its key. A failure is rethrown as a generic 保存失败
                // exception, as in the other save methods.
                Session.UpdateByKey(product);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }

        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="orderProductShortName"></param>
        /// <returns></returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            // An empty short name is treated as nothing to save. It returns true without touching
            // either table.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }
            IList<Bill_itemShortName> itemShortNames = new List<Bill_itemShortName>();
            IList<Bill_orderProduct> orderProducts = new List<Bill_orderProduct>();
            // Without a code, rows are matched by name, with a null name searched as the empty
            // string. With a code, short-name rows match on Code and product lines match on
            // outerCode.
            if (string.IsNullOrEmpty(orderProductShortName.Code))
            {
                itemShortNames = Session.GetEntityListByWhere<Bill_itemShortName>("itemName={0}", orderProductShortName.Itemname ?? string.Empty);
                orderProducts = Session.GetEntityListByWhere<Bill_orderProduct>("ProductName={0}", orderProductShortName.Itemname ?? string.Empty);
            }
            else
            {
                itemShortNames = Session.GetEntityListByWhere<Bill_itemShortName>("Code={0}", orderProductShortName.Code);
                orderProducts = Session.GetEntityListByWhere<Bill_orderProduct>("outerCode={0}", orderProductShortName.Code);
            }
            // Every matching product line gets the new short title. These updates have no try
            // block, so a failure here propagates before the short-name table is touched.
            if (orderProducts.Count > 0)
            {
                foreach (Bill_orderProduct product in orderProducts)
                {
                    product.Shorttitle = orderProductShortName.Itemshortname;
                    Session.UpdateByKey(product);
                }
            }
            // When short-name rows already exist, the loop returns after the first one, so only
            // that row is updated and no new row is inserted. A failure is logged and reported as
            // false.
            if (itemShortNames != null && itemShortNames.Count > 0)
            {
                foreach (Bill_itemShortName shortName in itemShortNames)
                {
                    shortName.Itemshortname = orderProductShortName.Itemshortname;
                    shortName.Modifytime = System.DateTime.Now;
                    try
                    {
                        Session.UpdateByKey(shortName);
                        return true;
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(e.Message);
                        return false;
                    }
                }
            }
            // Reached only when no short-name row matched. The passed entity is inserted as a new
            // row with the current time as Modifytime.
            try
            {
                orderProductShortName.Modifytime = System.DateTime.Now;
                Session.Insert(orderProductShortName);
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLog(e.Message);
                return false;
            }
        }


        /// <summary>
        /// 得到日期列表表头和数据
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="orderState"></param>
        /// <param name="printState"></param>
        /// <param name="keyWord"></param>
        /// <param name="orderTimeValue"></param>
        /// <param name="sortingStyle"></param>
        /// <param name="unitState"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState)
        {
            // Despite its name, join holds the WHERE fragment for Bill_order. Each filter piece
            // ends in " and " so the isDelete clause can close the chain.
            string join = string.Empty;
            string where = string.Empty;
            // Chooses which grid layout to load. States -1, 3, 4 and 5 use 'SY', 0 uses 'DFK', 1
            // uses 'DFH' and 2 uses 'YFH'. Any other value, including 6, falls to 'DFH'.
            switch (orderState)
            {
                case -1:
                    where += "gridCode = 'SY'";
                    break;
                case 0:
                    where += "gridCode = 'DFK'";
                    break;
                case 1:
                    where += "gridCode = 'DFH'";
                    break;
                case 2:
                    where += "gridCode = 'YFH'";
                    break;
                case 3:
                    where += "gridCode = 'SY'";
                    break;
                case 4:
                    where += "gridCode = 'SY'";
                    break;
                case 5:
                    where += "gridCode = 'SY'";
                    break;
                default:
                    where += "gridCode = 'DFH'";
                    break;
            }
            where += " order by sortIndex";
            // The grid layout query takes no parameters, and the ordering by sortIndex is appended
            // to the same where text.
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(where);
            // "1=1" selects every column-definition row. The field is refreshed here so the
            // returned entity carries the current definitions.
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1");
            // Zero means all shops. Otherwise the shop id is written into the SQL text directly.
            if (shopId != 0)
            {
                join = join + " shopId = " + shopId + " and ";
            }

            // States 0 to 6 each filter on that exact state. -1 and any other value add no state
            // filter.
            switch (orderState)
            {
                case 0:
                    join = join + " state = 0 and ";
                    break;
                case 1:
                    join = join + " state = 1 and ";
                    break;
                case 2:
                    join = join + " state = 2 and ";
                    break;
                case 6:
                    join = join + " state = 6 and ";
                    break;
                case 3:
                    join = join + " state = 3 and ";
                    break;
                case 4:
                    join = join + " state = 4 and ";
                    break;
                case 5:
                    join = join + " state = 5 and ";
                    break;
                case -1:
                    break;
                default:
                    break;
            }

            // Print flags can be 0 or null when unprinted, so both are treated as not printed.
            // printState 0 to 3 covers the four combinations of logistics and delivery flags, and
            // any other value adds no filter.
            switch (printState)
            {
                //0未打印
                case 0:
                    join = join + "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                //1已打印物流单
                case 1:
                    join = join + "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                //2已打印配货单
                case 2:
                    join = join + "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                //3已打印物流单和配货单
                case 3:
                    join = join + "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                case -1:
                    break;
                default:
                    break;
            }

            // Values 1, 3, 7 and 15 filter on TradeTime, while 2, 6, 14 and 30 filter on payTime
            // with day spans of 1, 3, 7 and 15. Only the date part is written, so the window
            // starts at midnight of that earlier day: at 14:00 on day D, value 1 gives TradeTime >
            // day D-1, covering about 38 hours. Values not listed add nothing.
            switch (orderTimeValue)
            {
                case 1:
                    //24小时内下单
                    join = join + "TradeTime > '" + TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 3:
                    //3天内下单
                    join = join + "TradeTime > '" + TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 7:
                    //一周内下单
                    join = join + "TradeTime > '" + TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 15:
                    //半月内下单
                    join = join + "TradeTime > '" + TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 2:
                    //24小时内付款
                    join = join + "payTime > '" + TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 6:
                    join = join + "payTime > '" + TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 14:
                    join = join + "payTime > '" + TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 30:
                    join = join + "payTime > '" + TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case -2:
                    break;
                case -1:
                    break;
                case 0:
                    break;
                case 4:
                    break;
                case 5:
                    break;
            }

            // Collects the values behind each {n} placeholder. It is passed with the fragment in
            // the final query.
            List<object> args = new List<object>();
            // A keyword without a comma becomes a substring match across several columns. A
            // keyword containing a comma is treated as a list of exact order codes or tracking
            // numbers.
            if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") < 0)
            {
                string pattern = "%" + keyWord + "%";
                // The same pattern is added once for each column, so seven parameters hold
                // identical values, and the group is left open with its ")" added after the
                // optional column below.
                join = join + "(buyerNick like " + AddParameter(args, pattern) + " or receiverName like " + AddParameter(args, pattern) + " or logisticsNo like " + AddParameter(args, pattern) + " or orderCode like " + AddParameter(args, pattern) + " or Productname like " + AddParameter(args, pattern) + " or Outercode like " + AddParameter(args, pattern) + " or receiverMobile like " + AddParameter(args, pattern) + " ";
                // Checks the bill_order schema so that productSellPropertys is searched only when
                // that column exists. Without the check, the query would name a missing column
                // whenever the table lacks it.
                string colSql = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                string isCol = Session.ExecuteScalarToString(colSql);
                if (isCol == "productSellPropertys")
                {
                    join = join + "or productSellPropertys like " + AddParameter(args, pattern);
                }
                join += " ) and ";
            }
            else if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") > 0)
            {
                // The branch needs IndexOf(",") > 0, so a keyword that starts with a comma matches
                // neither branch and adds no keyword filter.
                string orderCodes = "";
                string logisticsNos = "";
                // Empty parts are skipped. Each remaining code is added twice, once for each IN
                // list: "A,,B" gives args A, A, B, B, orderCode in ({0},{2}) and logisticsNo in
                // ({1},{3}).
                string[] keyWords = keyWord.Split(',');
                foreach (string s in keyWords)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        orderCodes += AddParameter(args, s) + ",";
                        logisticsNos += AddParameter(args, s) + ",";
                    }
                }
                orderCodes = orderCodes.Trim(',');
                logisticsNos = logisticsNos.Trim(',');
                // The piece ends in "and" with no trailing space. The isDelete clause that follows
                // starts with a space, which keeps the words apart.
                join = join + "(orderCode in (" + orderCodes + ") or logisticsNo in (" + logisticsNos + ") )" + "and";

            }
            // State -1 shows soft-deleted orders too. Every other state shows only orders whose
            // isDelete is 0.
            if (orderState == -1)
            {
                join += " (isDelete = 0 or isDelete = 1)";
            }
            else
            {
                join += " isDelete = 0 ";
            }

            switch (unitState)
            {
                case (int)SplitType.Receiver:
                    // Unlike the product case there is no leading space, so this relies on the
                    // isDelete clause ending in a space or a bracket, as in "isDelete = 0 order by ...".
                    join += "order by receivername,receivermobile";
                    break;
                // Product grouping sorts by product name and, when the column exists, by
                // productSellPropertys, so lines with the same product and variant sit together.
                case (int)SplitType.Product:
                    join += " order by productName";
                    if (Session.ExecuteScalarToString("select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'") == "productSellPropertys")
                    {
                        join += ",productSellPropertys";
                    }
                    break;
                case (int)SplitType.Order:
                    break;
                default:
                    break;
            }


            // Only when rows are not grouped by receiver or product does the per-user sort
            // configuration or sortingStyle decide the order.
            if (unitState == (int)SplitType.Order)
            {


                string orderSort = string.Empty;
                // The configured direction is normalised to exactly "ASC" or "DESC", with a
                // case-insensitive match. Anything other than DESC, including an empty value,
                // gives ASC, so only these two words reach the SQL.
                string sortType = ConfigData.GetUserConfig("AppConfig", "YHDOrderPrint", "SortType", "");
                if (string.IsNullOrEmpty(sortType))
                {
                    sortType = "ASC";
                }
                sortType = string.Equals(sortType.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
                // When a sort column is configured, it takes precedence over sortingStyle. Several
                // columns can be given, separated by commas, and each one gets the same direction.
                string sortCol = ConfigData.GetUserConfig("AppConfig", "YHDOrderPrint", "SortColumn", "");
                if (!string.IsNullOrEmpty(sortCol))
                {
                    orderSort = "order by ";
                    if (sortCol.Contains(","))
                    {
                        // Outer commas are trimmed and empty entries skipped:
                        // "payTime,,orderCode," gives "order by [payTime] ASC,[orderCode] ASC,",
                        // and the Trim below removes the last comma.
                        string[] cols = sortCol.Trim(',').Split(',');
                        if (cols != null && cols.Length > 0)
                        {
                            foreach (string col in cols)
                            {
                                if (!string.IsNullOrEmpty(col))
                                {
                                    orderSort = orderSort + QuoteColumn(col) + " " + sortType + ",";
                                }
                            }
                        }
                    }
                    else { orderSort = orderSort + QuoteColumn(sortCol) + " " + sortType; }

                    orderSort = orderSort.Trim(',');
                    join += orderSort;

                }
                else
                {
                    // Used only when no sort column is configured. Every style sorts descending.
                    // PrintTime sorts by the isLogisticsPrinted flag and DeliveryTime by the
                    // isDeliveryPrinted flag, not by time columns, and an unknown style adds no
                    // ordering.
                    switch (sortingStyle)
                    {
                        //下单时间
                        case (int)OrderSortType.OrderTime:
                            join += "order by TradeTime DESC";
                            break;
                        //付款时间
                        case (int)OrderSortType.PayTime:
                            join += "order by payTime DESC";
                            break;
                        case (int)OrderSortType.PayType:
                            join += "order by payAcountType DESC";
                            break;
                        //省份
                        case (int)OrderSortType.Province:
                            join += "order by receiverDistrict DESC";
                            break;
                        //物流模板
                        case (int)OrderSortType.DeliveryType:
                            join += "order by shippingType DESC";
                            break;
                        //最后打印时间
                        case (int)OrderSortType.PrintTime:
                            join += "order by isLogisticsPrinted DESC";
                            break;
                        //发货时间
                        case (int)OrderSortType.DeliveryTime:
                            join += "order by isDeliveryPrinted DESC";
                            break;
                        case (int)OrderSortType.OrderByInvoiceName:
                            join += "order by invoiceName DESC";
                            break;
                        default:
                            break;
                    }

                }
            }

            IList<Bill_order> orderList = null;
            // The fragment and the collected placeholder values are passed together. The result is
            // bundled with the grid layout and column definitions for the caller.
            orderList = Session.GetEntityListByWhere<Bill_order>(join, args.ToArray(), 1, 20000);
            OrderGridColumnAndDataEntity orderListEntity = new OrderGridColumnAndDataEntity
                                                               {
                                                                   billGridColumnList = billGridColumnList,
                                                                   billOrderList = orderList,
                                                                   billColumnList = billColumnList
                                                               };
            return orderListEntity;
        }

        /// <summary>
        ///得到订单列表带高级查询条件
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Builds a WHERE fragment for the advanced search in the same way as
            // GetOrderListColumnAndData. Each condition ends in " and ", and the fixed isDelete
            // clause closes the chain.
            string join = string.Empty;
            List<object> args = new List<object>();
            if (highSearchCondition.shopId != 0)
            {
                join = join + " shopId = " + highSearchCondition.shopId + " and ";
            }
            // -1 means any payment type. Otherwise the value is written into the SQL text.
            if (highSearchCondition.payType != -1)
            {
                join = join + " payAcountType = " + highSearchCondition.payType + " and ";
            }

            switch (highSearchCondition.orderState)
            {
                case 0:
                    join = join + " state = 0 and ";
                    break;
                case 1:
                    join = join + " state = 1 and ";
                    break;
                case 2:
                    join = join + " state = 2 and ";
                    break;
                case 6:
                    join = join + " state = 6 and ";
                    break;
                case 5:
                    join = join + " state = 5 and ";
                    break;
                case 3:
                    join = join + " state = 3 and ";
                    break;
                case 4:
                    join = join + " state = 4 and ";
                    break;
                case -1:
                    break;
                default:
                    break;
            }

            // For the three print flags, -1 means no filter and 1 means printed. Any other value
            // means not printed, which matches 0 or null.
            switch (highSearchCondition.expressPrintState)
            {
                case -1:
                    break;
                default:
                    {
                        if (highSearchCondition.expressPrintState == 1)
                        {
                            join = join + "isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ";
                        }
                        else
                        {
                            join += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                        }
                    }
                    break;
            }
            switch (highSearchCondition.billOfLoading)
            {
                case -1:
                    break;
                default:
                    {
                        if (highSearchCondition.billOfLoading == 1)
                        {
                            join = join + "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ";
                        }
                        else
                        {
                            join += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                        }
                    }
                    break;
            }
            switch (highSearchCondition.sendPrintState)
            {
                case -1:
                    break;
                default:
                    {
                        if (highSearchCondition.sendPrintState == 1)
                        {
                            join = join + "isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ";
                        }
                        else
                        {
                            join += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                        }
                    }
                    break;
            }
            // Each non-empty text field becomes a substring LIKE match, and its value, wrapped in
            // %, goes into args.
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                join = join + " orderCode like " + AddParameter(args, "%" + highSearchCondition.orderCode + "%") + " and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                join = join + " buyerNick like " + AddParameter(args, "%" + highSearchCondition.buyerNick + "%") + " and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                join = join + " productName like " + AddParameter(args, "%" + highSearchCondition.productName + "%") + " and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                join = join + " outerCode like " + AddParameter(args, "%" + highSearchCondition.productCode + "%") + " and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                join = join + " receiverName like " + AddParameter(args, "%" + highSearchCondition.receiverName + "%") + " and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                // Both placeholders carry the same phone value and compare it with receiverMobile,
                // so this is an exact match on the mobile column only.
                join = join + " (receiverMobile = " + AddParameter(args, highSearchCondition.receiverPhone) + " or receiverMobile= " + AddParameter(args, highSearchCondition.receiverPhone) + ") and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                join = join + " receiverStreetAddress like " + AddParameter(args, "%" + highSearchCondition.receiverAddress + "%") + " and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                join = join + " buyerMessage like " + AddParameter(args, "%" + highSearchCondition.buyerMessage + "%") + " and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                join = join + " logisticsNo like " + AddParameter(args, "%" + highSearchCondition.logisticsNo + "%") + " and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                join = join + " orderRemark like " + AddParameter(args, "%" + highSearchCondition.sellerRemark + "%") + " and ";
            }
            // Province, city and district filters add up. Province P with city C adds both "%P%"
            // and "%P%C%", so the district text must contain P followed later by C. A city without
            // a province gives "%%C%".
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                join = join + " receiverDistrict like " + AddParameter(args, "%" + highSearchCondition.addressProvince + "%") + " and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                join = join + " receiverDistrict like " + AddParameter(args, "%" + highSearchCondition.addressProvince + "%" + highSearchCondition.addressCity + "%") + " and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                join = join + " receiverDistrict like " + AddParameter(args, "%" + highSearchCondition.addressProvince + "%" + highSearchCondition.addressCity + "%" + highSearchCondition.addressDistrict + "%") + " and ";
            }
            // Any state other than -1 filters with BETWEEN, which includes both ends. The start
            // and end values are passed as they are.
            if (highSearchCondition.orderTimeState != -1)
            {
                join = join + " TradeTime between " + AddParameter(args, highSearchCondition.orderStartTime) + " and " + AddParameter(args, highSearchCondition.orderEndTime) + " and ";
            }
            if (highSearchCondition.sendtTimeState != -1)
            {
                join = join + " deliveryTime between " + AddParameter(args, highSearchCondition.sendStartTime) + " and " + AddParameter(args, highSearchCondition.sendEndTime) + " and ";
            }
            if (highSearchCondition.printTimeState != -1)
            {
                // Print times are passed as formatted strings, not as date values.
                join = join + " logisticsPrintTime between " + AddParameter(args, highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss")) + " and " + AddParameter(args, highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss")) + " and ";
            }

            // A comma-separated province list becomes a group of LIKE tests joined by "or", and
            // empty entries are skipped.
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                join += "(";
                string[] arr = highSearchCondition.Province.Split(',');
                foreach (string province in arr)
                {
                    if (!string.IsNullOrEmpty(province))
                    {
                        join = join + " receiverDistrict like " + AddParameter(args, "%" + province + "%") + " or ";
                    }
                }
                // This strips the trailing "or". After Trim the text ends in "... {n} or",
                // TrimEnd('r') leaves "... {n} o", and TrimEnd('o') leaves "... {n} ", so the
                // group closes cleanly.
                join = join.Trim();
                join = join.TrimEnd('r');
                join = join.TrimEnd('o');
                join += ") and";
            }
            join += " (isDelete = 0 or isDelete = 1)";
            // The closing clause accepts isDelete 0 or 1, so advanced search returns soft-deleted
            // orders as well.
            IList<Bill_order> orderList = null;
            orderList = Session.GetEntityListByWhere<Bill_order>(join, args.ToArray());

            return orderList;
        }



        /// <summary>
        /// 得到或并单列表
        /// </summary>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // Loads the grid layout with code 'DFH', ordered by sortIndex, for the
            // mergeable-orders view.
            string join = string.Empty;
            join += "gridCode = 'DFH'";
            join += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(join, new object[0], true);
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], true);
            string str = string.Empty;
            string sqlFind = string.Empty;
            if (shopId != 0)
            {
                str = str + " shopId = " + shopId + " and ";
            }
            // Only orders in state 1 with no deliveryPrintNo and not soft-deleted can be merged.
            str += " state = 1 and ";
            str += "deliveryPrintNo is null and ";
            str += " isDelete = 0 ";
            IList<Bill_order> billOrders = new List<Bill_order>();
            // Acts as the test for a non-zero shopId. With one shop, orders are grouped by
            // receiver name, mobile, district and street address. Across all shops, shopid is
            // added to the grouping so orders from different shops are never paired.
            if (str.Contains("shopId"))
            {
                // The HAVING clause keeps only receiver groups with more than one order. The
                // column list passed with it names the grouped columns to read.
                sqlFind = str + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                IList<Bill_order> entityListByWhere = Session.GetEntityListByWhere<Bill_order>(sqlFind, new object[0], new[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);
                if (entityListByWhere != null && entityListByWhere.Count > 0)
                {
                    foreach (var order in entityListByWhere)
                    {
                        // str ends in "isDelete = 0 ", so appending " and ..." keeps the syntax
                        // valid. Each group's four values fill {0} to {3} to fetch the full order
                        // rows of that group.
                        sqlFind = str + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        IList<Bill_order> order1 = Session.GetEntityListByWhere<Bill_order>(sqlFind, order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress);
                        foreach (var billOrder in order1)
                        {
                            billOrders.Add(billOrder);
                        }
                    }
                }
            }
            else
            {
                sqlFind = str + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> entityListByWhere = Session.GetEntityListByWhere<Bill_order>(sqlFind, new object[0], new[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress", "shopId" }, true);
                if (entityListByWhere != null && entityListByWhere.Count > 0)
                {
                    foreach (var order in entityListByWhere)
                    {
                        sqlFind = str + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        IList<Bill_order> entityListByWhere1 = Session.GetEntityListByWhere<Bill_order>(sqlFind, order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress, order.Shopid);
                        foreach (var bOr in entityListByWhere1)
                        {
                            billOrders.Add(bOr);
                        }
                    }
                }
            }
            // billOrders was created as a List, so the cast succeeds. Sorting by Receivername
            // ascending keeps each receiver's orders next to each other in the grid.
            if (billOrders != null && billOrders.Count > 0)
            {
                Bill_order bill_order = new Bill_order();
                Type t = bill_order.GetType();
                var cmp = new Reverser<Bill_order>(t, "Receivername", ReverserInfo.Direction.Asc);
                (billOrders as List<Bill_order>).Sort(cmp);
            }
            OrderGridColumnAndDataEntity orderListEntity = new OrderGridColumnAndDataEntity
            {
                billGridColumnList = billGridColumnList,
                billOrderList = billOrders,
                billColumnList = billColumnList
            };
            return orderListEntity;
        }

        /// <summary>
        /// 通过订单号得到订单集合
        /// </summary>
        /// <param name="orderCodes"></param>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            List<object> args = new List<object>();
            // Each code is added as its own parameter, with null sent as the empty string. Two
            // codes give "orderCode in ({0},{1})".
            string where = "orderCode in (";
            for (int i = 0; i < orderCodes.Count; i++)
            {
                where = where + AddParameter(args, orderCodes[i] ?? string.Empty) + ",";
            }
            where = where.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(where, args.ToArray());
        }

        /// <summary>
        /// 得到某个订单的商品列表
        /// </summary>
        /// <param name="orderCode"></param>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            // Matches product lines on their ordercode column. GetOrderDetailInfoByOrderId matches
            // on bill_order_id instead.
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        /// <summary>
        /// 得到订单满足歌曲某种条件的订单对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            // Returns the first row whose id matches. The summary's wording aside, the only
            // condition used is the id.
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        /// <summary>
        /// 通过物流单号得到订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Returns a list because several orders may share one tracking number.
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            // A null list does nothing. Each id is handled on its own, so one failure is logged
            // and the remaining ids are still processed.
            if (codeList == null)
            {
                return;
            }
            foreach (int code in codeList)
            {
                try
                {
                    // Sets Isdelete to 1 as a soft delete. The list queries then hide the order
                    // unless they ask for deleted rows as well.
                    Bill_order order = Session.GetEntityByKey<Bill_order>(code);
                    //废弃订单
                    order.Isdelete = 1;
                    Session.UpdateByKey(order);
                }
                catch (Exception e)
                {
                    Log.WriteLog("废弃订单:" + code + " 失败!" + e.Message);
                }
            }
        }

        /// <summary>
        /// 恢复被废弃的订单
        /// </summary>
        /// <param name="codeList"></param>
        public void RecoveryOrder(IList<int> codeList)
        {
            if (codeList == null)
            {
                return;
            }
            foreach (int code in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(code);
                    // Clears the soft-delete flag so the order shows up again in lists filtered on
                    // isDelete = 0.
                    order.Isdelete = 0;
                    Session.UpdateByKey(order);
                }
                catch (Exception e)
                {
                    Log.WriteLog("废弃订单:" + code + " 失败!" + e.Message);
                }
            }
        }

        /// <summary>
        /// 批量设置物流和配送单打印状态
        /// </summary>
        /// <param name="orderIdList">订单号列表</param>
        /// <param name="isPrinted">是否打印</param>
        /// <param name="isLogistisc">是否为物流，否为配送单</param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Returns false only for a null list. Otherwise it returns true even when some orders
            // failed, because each failure is only logged.
            if (orderIdList == null)
            {
                return false;
            }
            foreach (int orderId in orderIdList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(orderId);
                    // Only one flag changes per call: the logistics flag when isLogistisc is true,
                    // otherwise the delivery flag. The values come from PrintGridType.
                    if (isLogistisc)
                    {
                        order.Islogisticsprinted = isPrinted ? (int)PrintGridType.IsPrinted : (int)PrintGridType.UnPrinted;
                    }
                    else
                    {
                        order.Isdeliveryprinted = isPrinted ? (int)PrintGridType.IsPrinted : (int)PrintGridType.UnPrinted;
                    }
                    Session.UpdateByKey(order);
                }
                catch (Exception e)
                {
                    Log.WriteLog(e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// 通过订单ID得到订单实体
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 得到近3月订单数量
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="monthCount"></param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // totalCount always receives the full order count. monthCount is set only when that
            // count is below 50000, so above that limit the caller's own value is left unchanged.
            string sql = "select count(id) from bill_order";
            totalCount = Session.ExecuteScalarToInt(sql);
            if (totalCount < 50000)
            {
                // Counts orders with a trade time earlier than three months before the current
                // local time.
                sql = "select count(id) from bill_order where tradetime <'" +
                      System.DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = Session.ExecuteScalarToInt(sql);
            }
        }

        public void DelOrder()
        {
            string sql = string.Empty;
            string delSql = string.Empty;

            // Removes orders belonging to shops that are no longer configured. With no shops
            // configured, every product line and every order is deleted.
            var shops = ShopData.GetShops();
            string shopId = string.Empty;
            if (shops != null && shops.Count > 0)
            {
                foreach (var shop in shops)
                {
                    shopId += shop.Id.ToString() + ",";
                }
                // Shop ids are written into a NOT IN list. One query fetches the orders to remove
                // so their ids can be used to find their product lines.
                string sqlWhere = "shopId NOT IN (" + shopId.Trim(',') + ")";
                var billOrders = Session.GetEntityListByWhere<Bill_order>(sqlWhere);

                var deleteOrderIds = string.Empty;
                if (billOrders == null || billOrders.Count == 0)
                {
                    return;
                }
                foreach (var billOrder in billOrders)
                {
                    deleteOrderIds += billOrder.Id + ",";
                }
                if (!string.IsNullOrEmpty(deleteOrderIds))
                {
                    // Product lines are deleted first, by the ids just fetched. Once the orders
                    // are gone, their ids could no longer be read to find those lines.
                    delSql = "delete from bill_orderProduct where bill_order_id  in (" + deleteOrderIds.Trim(',') + ")";
                }
                if (!string.IsNullOrEmpty(delSql))
                {
                    Session.ExecuteNonQuery(delSql);
                }
                sql = "DELETE FROM bill_order WHERE shopId NOT IN (" + shopId.Trim(',') + ")";
                Session.ExecuteNonQuery(sql);
            }
            else
            {
                // With no shops at all, product lines go first and then all orders, in the same
                // order as the branch above.
                delSql = "delete from bill_orderProduct";
                sql = "delete from bill_order";
                Session.ExecuteNonQuery(delSql);
                Session.ExecuteNonQuery(sql);
            }

        }


        /// <summary>
        /// 根据订单ID得到产品编码
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetProductCodeByOrderId(int billId)
        {
            IList<Bill_orderProduct> orderProducts = new List<Bill_orderProduct>();
            // The id is written into the text, and every product line of that order is returned
            // with all its fields.
            string where = " bill_order_id=" + billId;
            orderProducts = Session.GetEntityListByWhere<Bill_orderProduct>(where);
            return orderProducts;
        }

        /// <summary>
        /// 得到配送地址通过商店ID
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Bill_deliveryAddress> GetDeliveryInfoById()
        {
            // The dictionary is keyed by the address's own Id, not by shop. Dictionary.Add throws
            // if two rows share an Id.
            Dictionary<int, Bill_deliveryAddress> deliveryAddresses = new Dictionary<int, Bill_deliveryAddress>();
            IList<Bill_deliveryAddress> deliveryAddresslst = Session.GetEntityListByWhere<Bill_deliveryAddress>("1=1");
            foreach (Bill_deliveryAddress deliveryAddress in deliveryAddresslst)
            {
                deliveryAddresses.Add(deliveryAddress.Id, deliveryAddress);
            }
            return deliveryAddresses;
        }

        /// <summary>
        /// 其据订单ID得到配送发货地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            // Prefers the shop's default address and falls back to the first address of that shop.
            // When the fallback finds nothing as well, its result is returned as is.
            Bill_deliveryAddress deliveryAddress = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", shopId);
            if (deliveryAddress == null)
            {
                deliveryAddress = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);
            }
            return deliveryAddress;
        }

        /// <summary>
        /// 返回所有列名
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private String[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            StringBuilder csv1 = new StringBuilder();
            // Reads the whole bill_order table only to learn its column names.
            DataTable data = Session.GetDataTable("select * from bill_order");
            if (data != null)
            {
                foreach (DataColumn column in data.Columns)
                {
                    csv1.Append(column.ColumnName + ",");
                }
            }
            string[] strOrderColumns = null;
            StringBuilder csv = new StringBuilder();
            string[] cols = null;
            // The fixed list is used only when no column names came back, that is, when the table
            // came back null or with no columns.
            if (csv1 != null && !string.IsNullOrEmpty(csv1.ToString()) && csv1.ToString().IndexOf(',') > 0)
            {
                cols = csv1.ToString().Trim(',').Split(',');
            }
            if (cols == null || cols.Length < 1)
            {
                cols = new string[] {"id", "billType", "shopid", "orderCode", "state", "TradeTime", "buyerAccount", "buyerNick", "buyerName", "buyerAddress", "buyerPhone", "buyerEmail", "buyerIMTyoe", "buyerMessage", "shippingType", "postFee", "totalFee", "payment", "payAcountType", "payAcount", "tradeCode", "payTime", "receiverDistrict", "receiverStreetAddress", "receiverZip", "receiverPhone", "receiverMobile", "logisticsType", "logisticsCompany", "logisticsCompanyid", "logisticsNo", "deliveryAddress", "deliveryAddressid", "logisticsPickupAddress", "logisticsPickupAddressid", "deliveryTime", "expectedArriveTime", "receiptTime", "appraiseState", "complainState", "modifyTime", "orderRemarkFlag", "orderRemark", "isDelete", "datailUrl", "discountFee", "invoiceName", "isLogisticsPrinted", "logisticsPrintTime", "deliveryPrintTime", "invoiceRequirement", "refundState", "downloadTime", "logisticsPrinter", "logisticsPrintTmpid", "logisticsPrintTmpName", "arriveDays", "productName", "nums", "outerCode", "buyerMemo", "dealType", "isBillofLoadingPrinted", "isTmcMessageProductOK", "shortAddress", "printShopid", "isPackage", "productSellPropertys", "receiverName", "isDeliveryPrinted", "orderType" ,"deliveryPrintNo" };
            }
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                // id, shopid and orderRemarkFlag always come first. If the grid also lists one of
                // them, it appears twice in the result.
                csv.Append("id,shopid,orderRemarkFlag,");  //这三个绝对不能没有
                foreach (Bill_gridColumn gf in billGridColumnList)
                {
                    if (gf != null)
                    {
                        foreach (var col in cols)
                        {
                            // Grid codes are matched to table columns without regard to case, and
                            // the table's own spelling is kept. The grid code printCode stands for
                            // the deliveryPrintNo column.
                            if (col.ToLower() == gf.Columncode.ToLower())
                            {
                                csv.Append(col + ",");
                            }
                            else if (gf.Columncode == "printCode")
                            {
                                if (col == "deliveryPrintNo")
                                {
                                    csv.Append(col + ",");
                                }
                            }
                        }
                    }
                }
            }
            // Returns null when nothing was collected, which happens only when the grid list is
            // null or empty.
            if (!string.IsNullOrEmpty(csv.ToString()))
            {
                strOrderColumns = csv.ToString().Trim(',').Split(',');
            }
            return strOrderColumns;
        }


        /// <summary>
        /// 设置收件人简短地址时返回列
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // Always yields nine fixed columns, from orderCode to receiverMobile, in a fixed
            // order. On the first grid entry every missing code is filled at once, using that
            // entry if it matches and a built-in definition otherwise, so later entries add
            // nothing.
            IList<Bill_gridColumn> list = new List<Bill_gridColumn>();
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (Bill_gridColumn gf in billGridColumnList)
                {
                    if (list.ToList().Find(p => p.Columncode == "orderCode") == null)
                    {
                        if (gf.Columncode == "orderCode")
                        {
                            list.Add(gf);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "订单编号", Columncode = "orderCode", Sortindex = 1 });
                        }
                    }
                    if (list.ToList().Find(p => p.Columncode == "buyerNick") == null)
                    {
                        if (gf.Columncode == "buyerNick")
                        {
                            list.Add(gf);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "买家昵称", Columncode = "buyerNick", Sortindex = 2 });
                        }
                    }
                    if (list.ToList().Find(p => p.Columncode == "logisticsCompany") == null)
                    {
                        if (gf.Columncode == "logisticsCompany")
                        {
                            list.Add(gf);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "快递公司", Columncode = "logisticsCompany", Sortindex = 3 });
                        }
                    }
                    if (list.ToList().Find(p => p.Columncode == "logisticsNo") == null)
                    {
                        if (gf.Columncode == "logisticsNo")
                        {
                            list.Add(gf);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "运单号", Columncode = "logisticsNo", Sortindex = 4 });
                        }
                    }
                    if (list.ToList().Find(p => p.Columncode == "receiverName") == null)
                    {
                        if (gf.Columncode == "receiverName")
                        {
                            list.Add(gf);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "收件人", Columncode = "receiverName", Sortindex = 5 });
                        }
                    }
                    if (list.ToList().Find(p => p.Columncode == "receiverDistrict") == null)
                    {
                        if (gf.Columncode == "receiverDistrict")
                        {
                            list.Add(gf);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "收货人所在地区", Columncode = "receiverDistrict", Sortindex = 6 });
                        }
                    }
                    if (list.ToList().Find(p => p.Columncode == "receiverStreetAddress") == null)
                    {
                        if (gf.Columncode == "receiverStreetAddress")
                        {
                            list.Add(gf);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "街道地址", Columncode = "receiverStreetAddress", Sortindex = 7 });
                        }
                    }
                    if (list.ToList().Find(p => p.Columncode == "receiverPhone") == null)
                    {
                        if (gf.Columncode == "receiverPhone")
                        {
                            list.Add(gf);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "电话", Columncode = "receiverPhone", Sortindex = 8 });
                        }
                    }
                    if (list.ToList().Find(p => p.Columncode == "receiverMobile") == null)
                    {
                        if (gf.Columncode == "receiverMobile")
                        {
                            list.Add(gf);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "手机", Columncode = "receiverMobile", Sortindex = 9 });
                        }
                    }
                }
            }
            else
            {
                // A null or empty input is returned as it is, not replaced by the nine defaults.
                list = billGridColumnList;
            }
            return list;
        }

        /// <summary>
        /// 得到打印历史批次
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Grouping by printBatchTime gives one row per print batch, newest first. The column
            // list names the single grouped column to read.
            return
                Session.GetEntityListByWhere<Bill_order>(
                    "(state=1 or state=2) and printBatchTime is not null group by printBatchTime order by printBatchTime desc", new object[0], new[] { "printBatchTime" }, 1, 20);
        }

        /// <summary>
        /// 根据时间和页位号得到订单列表
        /// </summary>
        /// <param name="printTime"></param>
        /// <param name="printIndex"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            string where = "(state=1 or state=2) and printBatchTime is not null";
            // printTime always sits at index 0, even when it is empty and no "{0}" is written.
            // Page-index placeholders therefore start at {1}.
            List<object> args = new List<object> { printTime };
            if (!string.IsNullOrEmpty(printTime))
            {
                where = where + " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                // Commas give an IN list of parameters: "3,5" makes args [printTime, "3", "5"] and
                // "in({1},{2})".
                if (printIndex.Contains(","))
                {
                    string printIndexs = "";
                    string[] indexs = printIndex.Split(',');
                    if (indexs.Length > 0)
                    {
                        for (int j = 0; j < indexs.Length; j++)
                        {
                            printIndexs += AddParameter(args, indexs[j]);
                            if (j != indexs.Length - 1)
                            {
                                printIndexs += ",";
                            }
                        }

                    }
                    if (!string.IsNullOrEmpty(printIndexs))
                    {
                        printIndexs = printIndexs.Trim(',');
                    }
                    where = where + " and printPageIndex in(" + printIndexs + ")";
                }
                else if (printIndex.Contains("-"))
                {
                    string strIndex = string.Empty;
                    int start = 0;
                    int end = 0;
                    // A dash gives a range expanded into literal integers: "2-4" becomes
                    // in(2,3,4).
                    string[] indexs = printIndex.Split('-');
                    if (indexs.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(indexs[0]))
                        {
                            start = indexs[0].ToInt();
                        }
                        if (!string.IsNullOrEmpty(indexs[1]))
                        {
                            end = indexs[1].ToInt();
                        }
                    }
                    // A zero bound, which includes any bound the conversion turns into 0, or a
                    // start not below the end, treats the whole text as one value. So "4-2"
                    // matches printPageIndex equal to "4-2".
                    if (start == 0 || end == 0 || start >= end)
                    {
                        where = where + " and printPageIndex in(" + AddParameter(args, printIndex) + ")";
                    }
                    else
                    {
                        for (int j = start; j <= end; j++)
                        {
                            strIndex = strIndex + j + ",";
                        }
                        if (!string.IsNullOrEmpty(strIndex))
                        {
                            strIndex = strIndex.Trim(',');
                        }
                        where = where + " and printPageIndex in(" + strIndex + ")";
                    }
                }
                else
                {
                    where = where + " and printPageIndex in(" + AddParameter(args, printIndex) + ")";
                }
            }
            where += " order by printBatchTime desc";
            // Results are ordered by printBatchTime, newest first, with args supplying printTime
            // and any page-index values.
            return Session.GetEntityListByWhere<Bill_order>(where, args.ToArray());
        }

        /// <summary>
        /// 通过ID集合得到订单
        /// </summary>
        /// <param name="ids"></param>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            // Each id is written in quotes. For [1, 2] the text grows to "id in ('1','2','",
            // TrimEnd('\'') and TrimEnd(',') remove the trailing "'," and ")" closes it as "id in
            // ('1','2')".
            string where = "id in ('";
            for (int i = 0; i < ids.Count; i++)
            {
                where = where + ids[i] + "','";
            }
            string sql = where.TrimEnd('\'');
            where = sql.TrimEnd(',') + ")";
            // The query takes no parameters because the ids are already in the text.
            return Session.GetEntityListByWhere<Bill_order>(where, new object[0], true);
        }

        /// <summary>
        /// 通过订单号得到订单物流计数结果
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            //是否存在相同的物流单号
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
        }
    }
}
