/*
 * Reads and updates order headers (Bill_order) and their product lines (Bill_orderProduct) through
 * the inherited Session, mostly by building SQL WHERE text as strings. The list queries add one
 * condition per active filter, each ending in "and", and then close the text with an isDelete
 * condition so that the last "and" has a right-hand side. After that they may append an ORDER BY
 * taken from the arguments or from user config. String filter values pass through EscapeSqlValue
 * before they are concatenated. Write methods load a row by key, change fields and store it again
 * with UpdateByKey. Split-record calls are handed to a new SplitRecordDao each time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.DbEntity;
using System.Data;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.Common;

namespace jalrero.AmazonOrderPrint.Dao
{
    /// <summary>
    /// 订单列表接口
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// 打印日志表
        /// </summary>
        private IList<Bill_column> billColumnList;

        /// <summary>
        /// 获取订单主体内容
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // Builds the composite from two separate reads: the header by primary key and the
            // product lines by their bill_order_id foreign key.
            OrderAndProductDetailEntity orderDetail = new OrderAndProductDetailEntity();

            Bill_order order = this.Session.GetEntityByKey<Bill_order>(orderId);
            // The {0} placeholder is filled from the object array rather than pasted into the
            // text.
            IList<Bill_orderProduct> orderProduct = this.Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", new object[] { orderId });

            orderDetail.billOrder = order;
            orderDetail.billOrderProductList = orderProduct;

            return orderDetail;
        }

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Copies only the editable fields below (remark, logistics, receiver, seller, invoice,
            // buyer custom fields and print template) from the argument onto the stored row. Every
            // other column keeps its database value, so callers may pass a partly filled
            // Bill_order as long as Id is set.
            Bill_order order = this.Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (order != null)
            {
                order.Orderremark = billOrder.Orderremark;
                order.Orderremarkflag = billOrder.Orderremarkflag;
                order.Logisticscompanyid = billOrder.Logisticscompanyid;
                order.Logisticscompany = billOrder.Logisticscompany;
                order.Logisticsno = billOrder.Logisticsno;
                order.Receivername = billOrder.Receivername;
                order.Receivermobile = billOrder.Receivermobile;
                order.Receiverdistrict = billOrder.Receiverdistrict;
                order.Receiverdistrictid = billOrder.Receiverdistrictid;
                order.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                order.Receiverphone = billOrder.Receiverphone;
                order.Receiverzip = billOrder.Receiverzip;
                order.Sellercompany = billOrder.Sellercompany;
                order.Invoicename = billOrder.Invoicename;
                order.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;
                order.Buyercustom1 = billOrder.Buyercustom1;
                order.Buyercustom2 = billOrder.Buyercustom2;
                order.Buyercustom3 = billOrder.Buyercustom3;
                order.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                order.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
            }
            // Any exception from the update is replaced by a new exception with a fixed message,
            // so the original cause and stack trace are not passed to the caller.
            try
            {
                //保存当前订单数据
                this.Session.UpdateByKey<Bill_order>(order);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
            // Returns the entity that was loaded and updated, not the argument object.
            return order;
        }

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="bill_order"></param>
        /// <returns></returns>
        public void SaveOrder(Bill_order bill_order)
        {
            try
            {
                // Unlike SaveOrderDetail, this writes the caller's entity as it is, so every
                // column of the row takes the passed values.
                this.Session.UpdateByKey(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
            return;
        }

        /// <summary>
        /// 编辑产品简称。
        /// </summary>
        /// <param name="orderProductShortName"></param>
        /// <returns></returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            // A null or empty short name counts as success and writes nothing, so this method
            // cannot be used to clear a short name.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }

            IList<Bill_itemShortName> itemShortNameList;
            IList<Bill_orderProduct> orderProductList;

            // Without an online key nothing is looked up and the method goes straight to inserting
            // a new short-name row.
            if (!string.IsNullOrEmpty(orderProductShortName.Onlinekey))
            {
                // Both lookups use the same online key: the short-name rows stored for it, and
                // every order product line whose productOnlineKey matches.
                itemShortNameList = this.Session.GetEntityListByWhere<Bill_itemShortName>("onlineKey={0}", new object[] { orderProductShortName.Onlinekey });
                orderProductList = this.Session.GetEntityListByWhere<Bill_orderProduct>("productOnlineKey={0}", new object[] { orderProductShortName.Onlinekey });

                // The product lines are updated first and outside any try block, so an exception
                // here goes to the caller instead of producing a false return.
                if (orderProductList.Count > 0)
                {
                    //先更新原始表的订单详情数据
                    foreach (Bill_orderProduct orderProduct in orderProductList)
                    {
                        orderProduct.Shorttitle = orderProductShortName.Itemshortname;
                        this.Session.UpdateByKey<Bill_orderProduct>(orderProduct);
                    }
                }

                // When short-name rows exist, the return inside the loop ends the method during
                // its first pass, so only the first row found is updated. It returns true on
                // success and false after logging on failure, and no insert follows.
                if (itemShortNameList != null && itemShortNameList.Count > 0)
                {
                    foreach (Bill_itemShortName orderProductShortNameInTable in itemShortNameList)
                    {

                        orderProductShortNameInTable.Itemshortname = orderProductShortName.Itemshortname;
                        orderProductShortNameInTable.Modifytime = DateTime.Now;
                        try
                        {
                            this.Session.UpdateByKey(orderProductShortNameInTable);
                            return true;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex.Message);
                            return false;
                        }
                    }
                }
            }

            // Reached when no online key was given or no short-name row exists for it. The
            // argument itself is inserted with Modifytime set to the current local time.
            try
            {
                orderProductShortName.Modifytime = DateTime.Now;

                this.Session.Insert<Bill_itemShortName>(orderProductShortName);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 获取订单列表的列以及订单列表数据
        /// </summary>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId,int orderState,int printState,string keyWord,int orderTimeValue,int sortingStyle, int unitState)
        {
            // sql_1 collects the bill_order WHERE text and the ORDER BY that follows it. sql_2
            // holds the bill_gridColumn filter that picks which grid layout is shown.
            string sql_1 = string.Empty;
            string sql_2 = string.Empty;

            // orderState picks the grid column set: -1, 4 and 5 use 'SY', 1 uses 'DFK', 3 uses
            // 'YFH', and 0 or any other value, 2 included, falls back to 'DFH'.
            switch (orderState)
            {
                case -1:
                    sql_2 += "gridCode = 'SY'";
                    break;
                case 0:
                    sql_2 += "gridCode = 'DFH'";
                    break;
                case 1:
                    sql_2 += "gridCode = 'DFK'";
                    break;
                case 3:
                    sql_2 += "gridCode = 'YFH'";
                    break;
                case 4://已废弃
                    sql_2 += "gridCode = 'SY'";
                    break;
                case 5://已回收
                    sql_2 += "gridCode = 'SY'";
                    break;
                default:
                    sql_2 += "gridCode = 'DFH'";
                    break;
            }
            // Sorting by sortIndex returns the grid columns in their display order.
            sql_2 += " order by sortIndex";

            IList<Bill_gridColumn> billGridColumnList = this.Session.GetEntityListByWhere<Bill_gridColumn>(sql_2);

            //打印日志表
            billColumnList = this.Session.GetEntityListByWhere<Bill_column>("1=1");

            // A shopId of 0 adds no shop clause, so orders from all shops are listed.
            if (shopId != 0)
            {
                sql_1 += " shopId = " + shopId + " and ";
            }

            // This switch maps orderState to a different state value than its own: 0 filters state
            // = 1 and 1 filters state = 0. For 5 the appraiseState must also be 0 or 1. The values
            // 3, -1 and any unlisted value add no state clause.
            switch (orderState)
            {
                case 0:
                    sql_1 += " state = 1 and ";
                    break;
                case 1:
                    sql_1 += " state = 0 and ";
                    break;
                case 2:
                    sql_1 += " state = 2 and ";
                    break;
                case 4://已废弃
                    sql_1 += " state = 4 and ";
                    break;
                case 5://已回收
                    sql_1 += " state = 3 and (appraiseState = 0 or appraiseState = 1) and ";
                    break;
                case -1:
                    break;
            }

            // Combines the two print flags and counts NULL as not printed: 0 means neither
            // printed, 1 logistics only, 2 delivery only, 3 both. -1 or any other value adds no
            // filter.
            switch (printState)
            {
                case 0:
                    sql_1 += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 1:
                    sql_1 += "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 2:
                    sql_1 += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case 3:
                    sql_1 += "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                case -1:
                    break;
            }

            // Picks the column and the window: 1, 3, 7 and 15 filter TradeTime to the last 1, 3, 7
            // or 15 days, and 2, 6, 14 and 30 filter payTime to the last 1, 3, 7 or 15 days. The
            // cutoff is formatted without a time, so at 14:00 the value 1 reaches back to midnight
            // of the previous day, about 38 hours.
            switch (orderTimeValue)
            {
                case 1:
                    sql_1 += "TradeTime > '" + Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 3:
                    sql_1 += "TradeTime > '" + Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 7:
                    sql_1 += "TradeTime > '" + Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 15:
                    sql_1 += "TradeTime > '" + Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 2:
                    sql_1 += "payTime > '" + Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 6:
                    sql_1 += "payTime > '" + Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 14:
                    sql_1 += "payTime > '" + Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 30:
                    sql_1 += "payTime > '" + Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                // The remaining listed values, and any value not listed, add no time filter.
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

            // Single quotes are doubled before the keyword goes into quoted literals. A null or
            // empty keyword skips both keyword branches.
            keyWord = EscapeSqlValue(keyWord);
            // A keyword without a comma becomes a substring match on seven columns, joined by OR
            // inside one pair of parentheses.
            if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") < 0)
            {
                sql_1 += "(buyerNick like '%" + keyWord + "%' or receiverName like '%" + keyWord + "%' or logisticsNo like '%" + keyWord + "%' or orderCode like '%" + keyWord + "%' or Productname like '%" + keyWord + "%' or Outercode like '%" + keyWord + "%' or receiverMobile like '%" + keyWord + "%' ";

                // productSellPropertys is searched only if bill_order has that column, which is
                // checked in INFORMATION_SCHEMA on every call, so databases without the column
                // still get valid SQL.
                string strSql = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                string productSellPropertys = this.Session.ExecuteScalarToString(strSql);
                if (productSellPropertys == "productSellPropertys")
                {
                    sql_1 += "or productSellPropertys like '%" + keyWord + "%'";
                }

                // Closes the OR group and leaves a trailing "and" for the isDelete clause to
                // follow.
                sql_1 += " ) and ";
            }
            else if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",")>0)
            {
                // A keyword whose first comma comes after position 0 is read as a list of exact
                // order codes or logistics numbers. For example "A1,,B2" gives 'A1','B2' because
                // empty parts are skipped. A keyword that starts with a comma matches neither
                // branch and adds no keyword filter.
                string strValue = "";
                string[] strKeyworArray = keyWord.Split(',');
                foreach (string str in strKeyworArray)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        strValue += "'";
                        strValue += str;
                        strValue += "',";
                    }
                }
                // Removes the comma left after the last quoted item.
                strValue = strValue.Trim(',');
                // The same quoted list is tested against both orderCode and logisticsNo, so one
                // list can mix the two kinds of number.
                sql_1 += "(orderCode in ("+ strValue + ") or logisticsNo in (" + strValue + ") )and";
            }

            // Always closes the WHERE text. 5 keeps only rows with isDelete = 1, -1 keeps rows
            // with isDelete 0 or 1, and every other state keeps isDelete = 0.
            if (orderState == 5)
            {
                sql_1 += " isDelete = 1 ";
            }
            else if (orderState == -1)
            {
                sql_1 += " (isDelete = 0 or isDelete = 1)";
            }
            else
            {
                sql_1 += " isDelete = 0 ";
            }
            // unitState 1 sorts by receiver name and then mobile, so orders for the same person
            // sit together. 2 sorts by product name, then by productSellPropertys when that column
            // exists. The case 1 text has no leading space, which still works because every
            // isDelete clause ends in a space or ")".
            switch (unitState)
            {
                case 1:
                    sql_1 += "order by receivername,receivermobile";
                    break;
                case 2:
                    sql_1 += " order by productName";
                    // Runs the same INFORMATION_SCHEMA column check as the keyword branch again,
                    // so the extra sort key is added only when the column exists.
                    if (this.Session.ExecuteScalarToString("select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'") == "productSellPropertys")
                    {
                        sql_1 += ",productSellPropertys";
                    }
                    break;
                case 0:
                    break;
            }
            // Only unitState 0 applies a configured or style-based sort. Values other than 0, 1
            // and 2 leave the query without an ORDER BY.
            if (unitState == 0)
            {
                string sortColumn = string.Empty;
                // Reads the sort direction from user config. Anything other than "DESC" (trimmed,
                // case-insensitive) becomes "ASC", so only these two literals ever reach the SQL.
                string sortType = ConfigData.GetUserConfig("AppConfig", "AmazonOrderPrint", "SortType", "");
                if (string.IsNullOrEmpty(sortType))
                {
                    sortType = "ASC";
                }
                else if (string.Equals(sortType.Trim(), "DESC", StringComparison.OrdinalIgnoreCase))
                {
                    sortType = "DESC";
                }
                else
                {
                    sortType = "ASC";
                }
                string sortColumns = ConfigData.GetUserConfig("AppConfig", "AmazonOrderPrint", "SortColumn", "");
                // Keeps only configured names that exist in bill_order. For example "payTime, foo
                // ,TradeTime" with DESC gives "order by payTime DESC,TradeTime DESC".
                IList<string> orderColumns = GetSortColumns(sortColumns);
                if (orderColumns.Count > 0)
                {
                    sortColumn = "order by ";

                    foreach (string sqlColumn in orderColumns)
                    {
                        sortColumn += sqlColumn + " " + sortType + ",";
                    }
                    sortColumn=sortColumn.Trim(',');
                    sql_1 += sortColumn;
                }
                else
                {
                    // Used when no valid sort column is configured. sortingStyle picks one
                    // descending column, and values outside 0–6 leave the rows unordered.
                    switch (sortingStyle)
                    {
                        case 0:
                            sql_1 += "order by TradeTime DESC";
                            break;
                        case 1:
                            sql_1 += "order by payTime DESC";
                            break;
                        case 2:
                            sql_1 += "order by payAcountType DESC";
                            break;
                        case 3:
                            sql_1 += "order by receiverDistrict DESC";
                            break;
                        case 4:
                            sql_1 += "order by shippingType DESC";
                            break;
                        case 5:
                            sql_1 += "order by isLogisticsPrinted DESC";
                            break;
                        case 6:
                            sql_1 += "order by isDeliveryPrinted DESC";
                            break;
                    }
                }
            }
            IList<Bill_order> billOrderList = null;

            billOrderList = this.Session.GetEntityListByWhere<Bill_order>(sql_1, new object[0], 1, 20000);

            // Bundles the grid columns, the matching orders and the Bill_column list that was
            // stored in the field above.
            return new OrderGridColumnAndDataEntity()
                {
                    billGridColumnList = billGridColumnList,
                    billOrderList = billOrderList,
                    billColumnList = billColumnList
                };
        }

        /// <summary>
        /// 根据高级搜索获取订单列表的列以及订单列表数据
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Uses the same building pattern: each active condition adds a clause ending in "and",
            // and the final isDelete clause closes the text.
            string sql_1 = string.Empty;

            if (highSearchCondition.shopId != 0)
            {
                sql_1 += " shopId = " + highSearchCondition.shopId + " and ";
            }
            // A payType of -1 means any account type; any other value is compared exactly with
            // payAcountType.
            if (highSearchCondition.payType != -1)
            {
                sql_1 += " payAcountType = " + highSearchCondition.payType + " and ";
            }
            // Unlike GetOrderListColumnAndData, this maps orderState to the same state number. -1
            // and unlisted values add no clause.
            switch (highSearchCondition.orderState)
            {
                case 0:
                    sql_1 += " state = 0 and ";
                    break;
                case 1:
                    sql_1 += " state = 1 and ";
                    break;
                case 2:
                    sql_1 += " state = 2 and ";
                    break;
                case 3:
                    sql_1 += " state = 3 and ";
                    break;
                case 4:
                    sql_1 += " state = 4 and ";
                    break;
                case 5:
                    sql_1 += " state = 5 and ";
                    break;
                case -1:
                    break;
            }

            // For each print flag (logistics, delivery, bill of loading), -1 means no filter, 1
            // needs the flag set, and any other value needs it to be 0 or NULL.
            if (highSearchCondition.expressPrintState != -1)
            {
                if (highSearchCondition.expressPrintState == 1)
                {
                    sql_1 += "isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ";
                }
                else
                {
                    sql_1 += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                }
            }
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    sql_1 += "isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ";
                }
                else
                {
                    sql_1 += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                }
            }
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    sql_1 += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ";
                }
                else
                {
                    sql_1 += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                }
            }
            //评价状态
            if (highSearchCondition.evaluateState == 0)
            {
                // evaluateState 0 keeps appraiseState 0 or 1, and 1 keeps 2 or 3. Any other value
                // adds no filter.
                sql_1 += " (appraiseState = 0 or appraiseState =1) and ";
            }
            else if (highSearchCondition.evaluateState == 1)
            {
                sql_1 += " (appraiseState = 3 or appraiseState=2 ) and ";
            }

            // The string "-1" means no filter. A null value is not equal to it, and because
            // EscapeSqlValue returns null, the clause becomes buyerIMAccount= ''.
            if (highSearchCondition.DistributionService != "-1")
            {
                sql_1 += " buyerIMAccount= '" + EscapeSqlValue(highSearchCondition.DistributionService) + "' and ";
            }

            if (highSearchCondition.DistributionChannels != -1)
            {
                sql_1 += " buyerIMType= " + highSearchCondition.DistributionChannels + " and ";
            }

            // Each text field below adds a substring LIKE condition only when it is not empty, and
            // all of them are combined with AND.
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                sql_1 += " orderCode like '%" + EscapeSqlValue(highSearchCondition.orderCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                sql_1 += " buyerNick like '%" + EscapeSqlValue(highSearchCondition.buyerNick) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                sql_1 += " productName like '%" + EscapeSqlValue(highSearchCondition.productName) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                sql_1 += " outerCode like '%" + EscapeSqlValue(highSearchCondition.productCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                sql_1 += " receiverName like '%" + EscapeSqlValue(highSearchCondition.receiverName) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                // The phone number must match the mobile or the landline column exactly; it is not
                // a substring match.
                sql_1 += " (receiverMobile = '" + EscapeSqlValue(highSearchCondition.receiverPhone) + "' or receiverPhone= '" + EscapeSqlValue(highSearchCondition.receiverPhone) + "') and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                sql_1 += " receiverStreetAddress like '%" + EscapeSqlValue(highSearchCondition.receiverAddress) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                sql_1 += " buyerMessage like '%" + EscapeSqlValue(highSearchCondition.buyerMessage) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.TradeCode))
            {
                sql_1 += " tradeCode like '%" + EscapeSqlValue(highSearchCondition.TradeCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.paypalAccount))
            {
                sql_1 += " payAcount like '%" + EscapeSqlValue(highSearchCondition.paypalAccount) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                sql_1 += " logisticsNo like '%" + EscapeSqlValue(highSearchCondition.logisticsNo) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                sql_1 += " orderRemark like '%" + EscapeSqlValue(highSearchCondition.sellerRemark) + "%' and ";
            }

            // The address parts build nested patterns: the city pattern includes the province, and
            // the district pattern includes both. Province "A" with city "B" adds like '%A%' and
            // like '%A%B%'. An empty province with city "B" gives '%%B%'.
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                sql_1 += " receiverDistrict like '%" + EscapeSqlValue(highSearchCondition.addressProvince) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                sql_1 += " receiverDistrict like '%" + EscapeSqlValue(highSearchCondition.addressProvince) + "%" + EscapeSqlValue(highSearchCondition.addressCity) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                sql_1 += " receiverDistrict like '%" + EscapeSqlValue(highSearchCondition.addressProvince) + "%" + EscapeSqlValue(highSearchCondition.addressCity) + "%" + EscapeSqlValue(highSearchCondition.addressDistrict) + "%' and ";
            }

            // Each date range is used when its state flag is not -1, and BETWEEN includes both
            // bounds. These bounds are turned into text with Convert.ToString, so their form
            // depends on the value's type and the current culture, while the print-time range
            // below uses a fixed format.
            if (highSearchCondition.orderTimeState != -1)
            {
                sql_1 += " TradeTime between '" + EscapeSqlValue(Convert.ToString(highSearchCondition.orderStartTime)) + "' and '" + EscapeSqlValue(Convert.ToString(highSearchCondition.orderEndTime)) + "' and ";
            }
            if (highSearchCondition.payTimeState != -1)
            {
                sql_1 += " payTime between '" + EscapeSqlValue(Convert.ToString(highSearchCondition.payStartTime)) + "' and '" + EscapeSqlValue(Convert.ToString(highSearchCondition.payEndTime)) + "' and ";
            }
            if (highSearchCondition.sendtTimeState != -1)
            {
                sql_1 += " deliveryTime between '" + EscapeSqlValue(Convert.ToString(highSearchCondition.sendStartTime)) + "' and '" + EscapeSqlValue(Convert.ToString(highSearchCondition.sendEndTime)) + "' and ";
            }
            if (highSearchCondition.printTimeState != -1)
            {
                sql_1 += " logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss")
                    + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            // Province holds a comma list. Each non-empty item adds a receiverDistrict LIKE
            // followed by "or", all inside one opening parenthesis.
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                sql_1 += "(";

                string[] provinceArry = highSearchCondition.Province.Split(',');
                foreach (string province in provinceArry)
                {
                    if (!string.IsNullOrEmpty(province))
                    {
                        sql_1 += " receiverDistrict like '%" + EscapeSqlValue(province) + "%' or ";
                    }
                }

                // Trimming spaces, then trailing 'r', then trailing 'o' removes the final "or".
                // For example "( receiverDistrict like '%A%' or" becomes "( receiverDistrict like
                // '%A%' " before ") and" is added.
                sql_1 = sql_1.Trim();
                sql_1 = sql_1.TrimEnd('r');
                sql_1 = sql_1.TrimEnd('o');
                sql_1 += ") and";
            }
            // Includes both deleted and not-deleted rows, and the query has no ORDER BY.
            sql_1 += " (isDelete = 0 or isDelete = 1)";

            IList<Bill_order> billOrderList = this.Session.GetEntityListByWhere<Bill_order>(sql_1);
            return billOrderList;
        }

        /// <summary>
        /// 获取联合配货单的列及数据
        /// </summary>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // Finds orders that can be merged: open orders where at least two share the same
            // receiver name, mobile, district and street address.
            string sql_1 = string.Empty;
            string sql_2 = string.Empty;

            sql_2 += "gridCode = 'DFH'";
            sql_2 += " order by sortIndex";

            // The grid layout here is always the 'DFH' column set, whatever the caller's state.
            IList<Bill_gridColumn> billGridColumnList = this.Session.GetEntityListByWhere<Bill_gridColumn>(sql_2, new object[0], true);

            //打印日志表
            billColumnList = this.Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], true);

            if (shopId != 0)
            {
                sql_1 += " shopId = " + shopId + " and ";
            }
            // Base filter: state = 1, no delivery print number yet, and not deleted.
            sql_1 += " state = 1 and ";
            sql_1 += "deliveryPrintNo is null and ";
            sql_1 += " isDelete = 0 ";
            IList<Bill_order> billOrderReturnList = new List<Bill_order>();
            //指定店铺时根据姓名、地址、电话一致判断是否是同一人来合并订单，属性相同则为同一订单
            if (sql_1.Contains("shopId"))
            {
                // sql_1 contains "shopId" only when shopId is not 0. With one shop fixed, the four
                // receiver fields are enough as the grouping key. GROUP BY with HAVING count(*) >
                // 1 returns one row per repeated receiver, and only the listed columns are
                // selected.
                sql_2 = sql_1 + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                IList<Bill_order> billOrderListWithouShopId = this.Session.GetEntityListByWhere<Bill_order>(sql_2, new object[0], new string[] {"receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress"}, true);
                if (billOrderListWithouShopId != null && billOrderListWithouShopId.Count > 0)
                {
                    foreach (Bill_order billOrder in billOrderListWithouShopId)
                    {
                        // For each repeated receiver, a second parameterized query loads the full
                        // orders. Two groups of 3 and 2 orders cost 1 + 2 queries and give 5 rows.
                        sql_2 = sql_1 + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        IList<Bill_order> billOrderListWithouShopIdTmp = this.Session.GetEntityListByWhere<Bill_order>(sql_2,new object[] {billOrder.Receivername, billOrder.Receivermobile, billOrder.Receiverdistrict, billOrder.Receiverstreetaddress });
                        foreach (Bill_order billOrderTmp in billOrderListWithouShopIdTmp)
                        {
                            billOrderReturnList.Add(billOrderTmp);
                        }
                    }
                }
            }
            else
            {
                //判断哪些订单可以合并，以订单手收件人姓名、电话、地址、店铺ID为条件进行分组，并计数，结果大于1则可以合并
                sql_2 = sql_1 + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                // Across all shops, shopid joins the grouping key, so the same receiver in two
                // shops forms two separate groups, and a receiver with one order per shop is not
                // included.
                IList<Bill_order> billOrderListWithShopId = this.Session.GetEntityListByWhere<Bill_order>(sql_2, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress", "shopId" }, true);
                if (billOrderListWithShopId != null && billOrderListWithShopId.Count > 0)
                {
                    foreach (Bill_order billOrder in billOrderListWithShopId)
                    {
                        sql_2 = sql_1 + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        IList<Bill_order> billOrderListWithShopIdTmp = this.Session.GetEntityListByWhere<Bill_order>(sql_2, new object[] { billOrder.Receivername, billOrder.Receivermobile, billOrder.Receiverdistrict, billOrder.Receiverstreetaddress, billOrder.Shopid });
                        foreach (Bill_order billOrderTmp in billOrderListWithShopIdTmp)
                        {
                            billOrderReturnList.Add(billOrderTmp);
                        }
                    }
                }
            }
            //按照姓名重新排序
            if (billOrderReturnList != null && billOrderReturnList.Count > 0)
            {
                // Sorts the result by Receivername ascending. knowOrder only supplies the type for
                // Reverser. The cast to List works because the list was created as a List above,
                // and List.Sort is not stable, so the order within one name is not fixed.
                Bill_order knowOrder = new Bill_order();
                Reverser<Bill_order> rev = new Reverser<Bill_order>(knowOrder.GetType(), "Receivername", ReverserInfo.Direction.ASC);
                (billOrderReturnList as List<Bill_order>).Sort(rev);
            }
            return new OrderGridColumnAndDataEntity()
            {
                billGridColumnList = billGridColumnList,
                billOrderList = billOrderReturnList,
                billColumnList = billColumnList
            };
        }

        /// <summary>
        /// 根据OrderCode批量获取订单
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Builds an IN list with quoted items. For ["A","B"] the loop gives "orderCode in
            // ('A','B','", and the two TrimEnd calls remove the trailing quote and then the comma,
            // giving "orderCode in ('A','B')".
            string whereSql = "orderCode in ('";
            for (int i = 0; i < orderCodes.Count; i++)
            {
                whereSql = whereSql + EscapeSqlValue(orderCodes[i]) + "','";
            }
            whereSql = whereSql.TrimEnd('\'');
            whereSql = whereSql.TrimEnd(',') + ")";

            IList<Bill_order> billOrderList = this.Session.GetEntityListByWhere<Bill_order>(whereSql);
            return billOrderList;
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            // A null list is a no-op. Each id is handled on its own: any exception while loading
            // or saving one order is logged, and the loop goes on with the next id. Setting
            // Isdelete to 1 moves the order into the rows that orderState 5 lists.
            if (codeList == null)
            {
                return;
            }
            Bill_order billOrder;
            foreach (int orderId in codeList)
            {
                try
                {
                    billOrder = this.Session.GetEntityByKey<Bill_order>(orderId);
                    billOrder.Isdelete = 1;
                    this.Session.UpdateByKey<Bill_order>(billOrder);

                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + orderId + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 回收订单
        /// </summary>
        /// <param name="codeList"></param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Reverses AbandonOrder by setting Isdelete back to 0, so the order shows again in the
            // default lists. Per-id failures are logged and skipped in the same way.
            if (codeList == null)
            {
                return;
            }
            Bill_order billOrder;
            foreach (int orderId in codeList)
            {
                try
                {
                    billOrder = this.Session.GetEntityByKey<Bill_order>(orderId);
                    billOrder.Isdelete = 0;
                    this.Session.UpdateByKey<Bill_order>(billOrder);

                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + orderId + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置打印状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <param name="isPrinted"></param>
        /// <param name="isLogistisc"></param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Returns false only for a null list. Failures for single orders are logged and the
            // method still returns true, so true does not mean that every row was updated.
            // isLogistisc chooses which of the two print flags is written.
            if (orderIdList == null)
            {
                return false;
            }
            Bill_order billOrder;
            foreach (int orderId in orderIdList)
            {
                try
                {
                    billOrder = this.Session.GetEntityByKey<Bill_order>(orderId);
                    if (isLogistisc)
                    {
                        //物流打印
                        billOrder.Islogisticsprinted = isPrinted ? 1 : 0;
                    }
                    else
                    {
                        //手工单打印
                        billOrder.Isdeliveryprinted = isPrinted ? 1 : 0;
                    }
                    this.Session.UpdateByKey<Bill_order>(billOrder);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// 根据运单号去获取订单
        /// </summary>
        /// <param name="logisticNo"></param>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Exact match, passed as a parameter. Several orders can share one logistics number,
            // so a list is returned.
            return this.Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", new object[] { logisticNo });
        }

        /// <summary>
        /// 获取订单总数和历史订单总数
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="monthCount"></param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // totalCount is always set. monthCount is set only when the total is below 50000 and
            // otherwise keeps the value the caller passed by ref. It counts orders whose tradetime
            // is more than three months before the local clock.
            string sql = "select count(id) from bill_order";
            totalCount = this.Session.ExecuteScalarToInt(sql);
            if (totalCount < 50000)
            {
                sql = "select count(id) from bill_order where tradetime <'"
                      + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = this.Session.ExecuteScalarToInt(sql);
            }
        }

        /// <summary>
        /// 删除非授权店铺的订单数据
        /// </summary>
        public void DelOrder()
        {
            // Removes orders of shops that ShopData.GetShops does not return. Product lines are
            // deleted before their orders, so no product rows are left pointing at deleted orders.
            string delSQL = string.Empty;
            string delSQLB = string.Empty;
            IList<Renrafen.ToolBox.DbEntity.Sys_shop> shopList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShops();
            string shopStr = string.Empty;
            if (shopList != null && shopList.Count > 0)
            {
                foreach (Renrafen.ToolBox.DbEntity.Sys_shop shop in shopList)
                {
                    shopStr += shop.Id.ToString() + ",";
                }
                // For example shops 3 and 7 give "shopId NOT IN (3,7)".
                string whereSql = "shopId NOT IN (" + shopStr.Trim(',') + ")";
                IList<Bill_order> billOrderList = this.Session.GetEntityListByWhere<Bill_order>(whereSql);
                string orderIdStr = string.Empty;
                // If no order belongs to another shop, the method returns without running any
                // delete.
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    return;
                }
                else
                {
                    foreach (Bill_order billOrder in billOrderList)
                    {
                        orderIdStr += billOrder.Id.ToString() + ",";
                    }
                    if (!string.IsNullOrEmpty(orderIdStr))
                    {
                        // Product lines are deleted by the collected order ids, then the orders
                        // are deleted again by the shop condition.
                        delSQLB = "delete from bill_orderProduct where bill_order_id  in (" + orderIdStr.Trim(',') + ")";
                    }
                    if (!string.IsNullOrEmpty(delSQLB))
                    {
                        this.Session.ExecuteNonQuery(delSQLB);
                    }
                   
                    delSQL = "DELETE FROM bill_order WHERE shopId NOT IN (" + shopStr.Trim(',') + ")";
                    this.Session.ExecuteNonQuery(delSQL);
                }
            }
            else
            {
                // A null or empty shop list empties both tables completely, product lines first.
                delSQLB = "delete from bill_orderProduct";
                delSQL = "delete from bill_order";
                this.Session.ExecuteNonQuery(delSQLB);
                this.Session.ExecuteNonQuery(delSQL);
            }
        }

        /// <summary>
        /// 返回列数
        /// </summary>
        /// <returns></returns>
        private string[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // Builds a column list for a grid: column names are read from the bill_order table,
            // with the built-in list below used if that read yields none. The result starts with
            // id, shopid and orderRemarkFlag, followed by each grid column that matches a table
            // column.
            StringBuilder sb=new StringBuilder();
            string[] arry = null;
            DataTable billOrderTable = this.Session.GetDataTable("select * from bill_order");
            if (billOrderTable != null)
            {
                foreach (DataColumn column in billOrderTable.Columns)
                {
                    sb.Append(column.ColumnName+",");
                }
            }

            StringBuilder column_array = new StringBuilder();
            string[] orderColumnArry = null;

            // Checks that at least one column name was collected before splitting.
            if (sb != null && !string.IsNullOrEmpty(sb.ToString()) && sb.ToString().IndexOf(',') > 0)
            {
                string str = sb.ToString().Trim(',');
                orderColumnArry= str.Split(',');
            }
            // Fallback list, used when no column names could be read from the table.
            if (orderColumnArry == null || orderColumnArry.Length < 1)
            {
                orderColumnArry = new string[] 
                                  {
                                    "id",
                                    "billType",
                                    "shopid",
                                    "orderCode",
                                    "state",
                                    "TradeTime",
                                    "buyerAccount",
                                    "buyerNick",
                                    "buyerName",
                                    "buyerAddress",
                                    "buyerPhone",
                                    "buyerEmail",
                                    "buyerIMTyoe",
                                    "buyerMessage",
                                    "shippingType",
                                    "postFee",
                                    "totalFee",
                                    "payment",
                                    "payAcountType",
                                    "payAcount",
                                    "tradeCode",
                                    "payTime",
                                    "receiverDistrict",
                                    "receiverStreetAddress",
                                    "receiverZip",
                                    "receiverPhone",
                                    "receiverMobile",
                                    "logisticsType",
                                    "logisticsCompany",
                                    "logisticsCompanyid",
                                    "logisticsNo",
                                    "deliveryAddress",
                                    "deliveryAddressid",
                                    "logisticsPickupAddress",
                                    "logisticsPickupAddressid",
                                    "deliveryTime",
                                    "expectedArriveTime",
                                    "receiptTime",
                                    "appraiseState",
                                    "complainState",
                                    "modifyTime",
                                    "orderRemarkFlag",
                                    "orderRemark",
                                    "isDelete",
                                    "datailUrl",
                                    "discountFee",
                                    "invoiceName",
                                    "isLogisticsPrinted",
                                    "logisticsPrintTime",
                                    "deliveryPrintTime",
                                    "invoiceRequirement",
                                    "refundState",
                                    "downloadTime",
                                    "logisticsPrinter",
                                    "logisticsPrintTmpid",
                                    "logisticsPrintTmpName",
                                    "arriveDays",
                                    "productName",
                                    "nums",
                                    "outerCode",
                                    "buyerMemo",
                                    "dealType",
                                    "isBillofLoadingPrinted",
                                    "isTmcMessageProductOK",
                                    "shortAddress",
                                    "printShopid",
                                    "isPackage",
                                    "productSellPropertys",
                                    "receiverName",
                                    "isDeliveryPrinted",
                                    "orderType",
                                    "deliveryPrintNo"

                                  };
            }

            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                // These three columns come first in every non-null result, ahead of the grid's own
                // columns.
                column_array.Append("id,shopid,orderRemarkFlag,");
                foreach (Bill_gridColumn gridColumn in billGridColumnList)
                {
                    if (gridColumn != null)
                    {
                        foreach (string column in orderColumnArry)
                        {
                            // The match ignores case, and the table's own spelling is what gets
                            // added.
                            if (column.ToLower() == gridColumn.Columncode.ToLower())
                            {
                                column_array.Append(column + ",");
                            }
                            else if (gridColumn.Columncode == "printCode" && column == "deliveryPrintNo")
                            {
                                // The grid code "printCode" has no column of that name and is
                                // mapped to deliveryPrintNo.
                                column_array.Append(column + ",");
                            }
                        }
                    }
                }
            }

            // An empty or null grid list leaves column_array empty, so the method returns null.
            if (!string.IsNullOrEmpty(column_array.ToString()))
            {
                string str = column_array.ToString().Trim(',');
                arry= str.Split(',');
            }
            return arry;
        }

        /// <summary>
        /// 设置手势单字段为必须
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // During the first pass of the loop, each of the nine required codes is missing. Each
            // one is added either as the current input column, if its code matches, or as a
            // default column with sort index 1–9. After that all nine exist, so later input
            // columns add nothing. For example [buyerNick, x] gives a default orderCode, the
            // caller's buyerNick and seven more defaults. A null or empty input is returned as it
            // is.
            IList<Bill_gridColumn> returnbillGridColumnList = new List<Bill_gridColumn>();
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (Bill_gridColumn billColumn in billGridColumnList)
                {
                    if ((returnbillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "orderCode") == null)
                    {
                        if (billColumn.Columncode == "orderCode")
                        {
                            returnbillGridColumnList.Add(billColumn);
                        }
                        else
                        {
                            returnbillGridColumnList.Add(new Bill_gridColumn()
                                {
                                    Columnname = "订单编号",
                                    Columncode = "orderCode",
                                    Sortindex = 1
                                });
                        }
                    }
                    if ((returnbillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "buyerNick") == null)
                    {
                        if (billColumn.Columncode == "buyerNick")
                        {
                            returnbillGridColumnList.Add(billColumn);
                        }
                        else
                        {
                            returnbillGridColumnList.Add(new Bill_gridColumn()
                            {
                                Columnname = "买家昵称",
                                Columncode = "buyerNick",
                                Sortindex = 2
                            });
                        }
                    }
                    if ((returnbillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsCompany") == null)
                    {
                        if (billColumn.Columncode == "logisticsCompany")
                        {
                            returnbillGridColumnList.Add(billColumn);
                        }
                        else
                        {
                            returnbillGridColumnList.Add(new Bill_gridColumn()
                            {
                                Columnname = "快递公司",
                                Columncode = "logisticsCompany",
                                Sortindex = 3
                            });
                        }
                    }
                    if ((returnbillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsNo") == null)
                    {
                        if (billColumn.Columncode == "logisticsNo")
                        {
                            returnbillGridColumnList.Add(billColumn);
                        }
                        else
                        {
                            returnbillGridColumnList.Add(new Bill_gridColumn()
                            {
                                Columnname = "运单号",
                                Columncode = "logisticsNo",
                                Sortindex = 4
                            });
                        }
                    }
                    if ((returnbillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverName") == null)
                    {
                        if (billColumn.Columncode == "receiverName")
                        {
                            returnbillGridColumnList.Add(billColumn);
                        }
                        else
                        {
                            returnbillGridColumnList.Add(new Bill_gridColumn()
                            {
                                Columnname = "收件人",
                                Columncode = "receiverName",
                                Sortindex = 5
                            });
                        }
                    }
                    if ((returnbillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverDistrict") == null)
                    {
                        if (billColumn.Columncode == "receiverDistrict")
                        {
                            returnbillGridColumnList.Add(billColumn);
                        }
                        else
                        {
                            returnbillGridColumnList.Add(new Bill_gridColumn()
                            {
                                Columnname = "收货人所在地区",
                                Columncode = "receiverDistrict",
                                Sortindex = 6
                            });
                        }
                    }
                    if ((returnbillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverStreetAddress") == null)
                    {
                        if (billColumn.Columncode == "receiverStreetAddress")
                        {
                            returnbillGridColumnList.Add(billColumn);
                        }
                        else
                        {
                            returnbillGridColumnList.Add(new Bill_gridColumn()
                            {
                                Columnname = "街道地址",
                                Columncode = "receiverStreetAddress",
                                Sortindex = 7
                            });
                        }
                    }
                    if ((returnbillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverPhone") == null)
                    {
                        if (billColumn.Columncode == "receiverPhone")
                        {
                            returnbillGridColumnList.Add(billColumn);
                        }
                        else
                        {
                            returnbillGridColumnList.Add(new Bill_gridColumn()
                            {
                                Columnname = "电话",
                                Columncode = "receiverPhone",
                                Sortindex = 8
                            });
                        }
                    }
                    if ((returnbillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverMobile") == null)
                    {
                        if (billColumn.Columncode == "receiverMobile")
                        {
                            returnbillGridColumnList.Add(billColumn);
                        }
                        else
                        {
                            returnbillGridColumnList.Add(new Bill_gridColumn()
                            {
                                Columnname = "手机",
                                Columncode = "receiverMobile",
                                Sortindex = 9
                            });
                        }
                    }
                }
            }
            else
            {
                returnbillGridColumnList = billGridColumnList;
            }
            return returnbillGridColumnList;
        }

        /// <summary>
        /// 根据订单Id获取订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return this.Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 根據狀態獲取打印順序訂單信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Groups by printBatchTime and selects only that column, so each row stands for one
            // print batch, newest first.
            return this.Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime is not null group by printBatchTime order by printBatchTime desc", new object[0], new string[] { "printBatchTime" }, 1, 20);
        }

        /// <summary>
        /// 根据打印日期和打印号码获取订单
        /// </summary>
        /// <param name="printTime"></param>
        /// <param name="printIndex"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // Both conditions apply only to orders with state 1 or 2 that have a print batch time.
            // The parameter array always carries printTime, even when the {0} placeholder was not
            // added.
            string sql = string.Empty;
            sql = "(state=1 or state=2) and printBatchTime is not null";
            if (!string.IsNullOrEmpty(printTime))
            {
                sql = sql + " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                printIndex = EscapeSqlValue(printIndex);
                // A comma list becomes quoted items: "3,5" gives in('3','5'). Empty parts are not
                // skipped, so "3,,5" gives '3','','5'.
                if (printIndex.Contains(","))
                {
                    string strPrintIndex = "";
                    string[] arrenPrintIndex = printIndex.Split(',');
                    if (arrenPrintIndex.Length > 0)
                    {
                        for (int i = 0; i < arrenPrintIndex.Length; i++)
                        {
                            strPrintIndex += "'";
                            strPrintIndex += arrenPrintIndex[i];
                            if (i == arrenPrintIndex.Length - 1)
                            {
                                strPrintIndex += "'";
                            }
                            else
                            {
                                strPrintIndex += "',";
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(strPrintIndex))
                    {
                        strPrintIndex = strPrintIndex.Trim(',');
                    }
                    sql = sql + " and printPageIndex in(" + strPrintIndex + ")";
                }
                else if (printIndex.Contains("-"))
                {
                    // A range "a-b" is expanded into unquoted numbers: "3-6" gives in(3,4,5,6). If
                    // a bound is missing or 0, or the start is not below the end, the raw text is
                    // matched as one literal, so "6-3" gives in('6-3').
                    string strPrintIndex = string.Empty;
                    int startIndex = 0;
                    int endIndex = 0;
                    string[] arrenPrintIndex = printIndex.Split('-');
                    if (arrenPrintIndex.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(arrenPrintIndex[0]))
                        {
                            startIndex = DataConvert.ToInt(arrenPrintIndex[0]);
                        }
                        if (!string.IsNullOrEmpty(arrenPrintIndex[1]))
                        {
                            endIndex = DataConvert.ToInt(arrenPrintIndex[1]);
                        }
                    }

                    if (startIndex == 0 || endIndex == 0 || startIndex >= endIndex)
                    {
                        sql = sql + " and printPageIndex in('" + printIndex + "')";
                    }
                    else
                    {
                        for (int i = startIndex; i <= endIndex; i++)
                        {
                            strPrintIndex = strPrintIndex + i + ",";
                        }
                        if (!string.IsNullOrEmpty(strPrintIndex))
                        {
                            strPrintIndex = strPrintIndex.Trim(',');
                        }
                        sql = sql + " and printPageIndex in(" + strPrintIndex + ")";
                    }
                }

                else
                {
                    // Any other single value is matched as one quoted literal.
                    sql = sql + " and printPageIndex in('" + printIndex + "')";
                }
            }
            sql = sql + " order by printBatchTime desc";

            return this.Session.GetEntityListByWhere<Bill_order>(sql, new object[] { printTime });
        }

        /// <summary>
        /// 根据OrderId批量获取订单
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            // Same trimming pattern as GetOrderListByOrderCodes, with each integer id quoted:
            // [4,9] gives "id in ('4','9')".
            string whereSql = "id in ('";
            for (int i = 0; i < ids.Count; i++)
            {
                whereSql = whereSql + ids[i] + "','";
            }
            whereSql = whereSql.TrimEnd('\'');
            whereSql = whereSql.TrimEnd(',') + ")";

            IList<Bill_order> billOrderList = this.Session.GetEntityListByWhere<Bill_order>(whereSql, new object[0], true);
            return billOrderList;
        }

        /// <summary>
        /// 获取补打订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            // Returns the first row that matches the id, read with a parameterized where clause
            // instead of a key lookup.
            return this.Session.GetFristEntityByWhere<Bill_order>("id={0}", new object[] {id}, true);
        }

        /// <summary>
        /// 根据订单编号，获取订单已单号多次数
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            // Returns the first Bill_LogisticsNoCount row with a matching order code.
            return this.Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", new object[] {orderCode});
        }

        #region 拆分记录
        /// <summary>
        /// 获取拆分记录
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <param name="waybillCode">物流单号</param>
        /// <param name="printType">打印类型</param>
        public Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            // Each split-record method creates its own SplitRecordDao and passes its arguments on
            // unchanged, so these calls share no state with this class.
            Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao splitRecordDalObj = new Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao();
            return splitRecordDalObj.GetSplitRecord(orderCode, waybillCode,printType);
        }

        /// <summary>
        /// 新增或更新拆分记录
        /// </summary>
        /// <param name="record"></param>
        public void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record)
        {
            Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao splitRecordDalObj = new Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao();
            splitRecordDalObj.InsertOrUpdate(record);
        }

        /// <summary>
        /// 获取拆分记录
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord> GetSplitRecordList(string orderCode,string printType)
        {
            Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao splitRecordDalObj = new Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao();
            return splitRecordDalObj.GetSplitRecordList(orderCode,printType);
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubling single quotes keeps the value inside a quoted SQL literal, so "it's"
            // becomes "it''s". % and _ are left as they are, so inside LIKE they still act as
            // wildcards. Null comes back as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 取得配置中存在于订单表的排序列
        /// </summary>
        /// <param name="sortColumns"></param>
        /// <returns></returns>
        private IList<string> GetSortColumns(string sortColumns)
        {
            // A null or empty setting gives an empty list, which makes the caller fall back to
            // sortingStyle.
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(sortColumns))
            {
                return result;
            }
            // "where 1=0" returns the table's schema without any rows.
            DataTable billOrderTable = this.Session.GetDataTable("select * from bill_order where 1=0");
            if (billOrderTable == null)
            {
                return result;
            }
            foreach (string item in sortColumns.Split(','))
            {
                string name = item.Trim();
                // Columns.Contains ignores case, and the table's own spelling is returned, so
                // "paytime" comes back spelled as the table defines it. Unknown names are dropped,
                // so only real column names reach the ORDER BY, and repeated names are kept.
                if (name.Length > 0 && billOrderTable.Columns.Contains(name))
                {
                    result.Add(billOrderTable.Columns[name].ColumnName);
                }
            }
            return result;
        }
    }
}
