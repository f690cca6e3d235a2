/*
 * Reads and writes order rows and their product rows through the inherited Session, and turns
 * search settings into SQL where-clause text. GetSearchSQLStr is the shared filter builder:
 * GetOrderListColumnAndData appends an order-by to it and fetches one page, while
 * GetTotalPageCount wraps the same text in a count query, so both agree on the matching rows when
 * given the same search object. Both read the page size from user config and fall back to the 2000
 * held in a field. Free-text values concatenated into SQL first pass through EscapeSql, while
 * numbers and dates are concatenated as they are. Other methods flag orders as deleted or
 * restored, set print flags, collect waiting order codes per shop, and purge orders of shops that
 * the shop lookup no longer returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common.Util;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool.DbSqlServer;
using Renrafen.DataUtil;
using jalrero.YZOrderPrint.Common;

namespace jalrero.YZOrderPrint.Dao
{
    public class OrderListDao:CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// Filled with every Bill_column row by GetOrderListColumnAndData and by
        /// GetUniteBillorderList, and handed back inside their result entities. Each of those calls
        /// overwrites it, so it holds whatever the most recent call loaded. GetSearchSQLStr with
        /// unite 2 calls GetUniteBillorderList, so building a filter can also refresh it.
        /// </summary>
        private IList<Bill_column> billColumnList;
        /// <summary>
        /// Fallback page size used when the YZPageCount user setting converts to 0.
        /// GetOrderListColumnAndData and GetTotalPageCount both apply the same fallback, which
        /// keeps the page contents and the page count consistent; changing one without the other
        /// would make the pager disagree with the rows shown.
        /// </summary>
        private int _pageSize = 2000;

        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal; for
        /// example O'Neil becomes O''Neil. A null input comes back as null, and C# string
        /// concatenation then inserts nothing for it.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据订单Id获取订单详情和订单商品详情
        /// </summary>
        /// <param name="orderId">订单编号</param>
        /// <returns>返回订单详情和商品详情</returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // Two separate reads: the order by primary key, then its product rows by
            // bill_order_id. The id goes in as the argument for the {0} placeholder instead of
            // being concatenated into the text. Both results are packed into one entity for the
            // caller.
            var entity = new OrderAndProductDetailEntity();
            var order = Session.GetEntityByKey<Bill_order>(orderId);
            var billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            entity.billOrder = order;
            entity.billOrderProductList = billOrderProductList;
            return entity;
        }

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="billOrder">订单号</param>
        /// <returns>返回操作结果</returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {

            // Reloads the stored row and copies over only the editable fields listed below: remark
            // and flag, logistics company and number, receiver details, seller company, invoice,
            // the three buyer custom fields, print template and the encrypted receiver fields.
            // Every other column, such as state or the print flags, keeps its stored value,
            // whatever the caller's object holds. The reloaded row, not the argument, is what gets
            // written and returned.
            var order = Session.GetEntityByKey<Bill_order>(billOrder.Id);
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

                order.EncryptReceiverTel = billOrder.EncryptReceiverTel;
                order.EncryptReceiverName = billOrder.EncryptReceiverName;
                order.EncryptReceiverAddress = billOrder.EncryptReceiverAddress;
            }
            // Any exception from the update is replaced by a generic "保存失败" exception, so callers
            // see only that message and not the underlying database error.
            try
            {
                Session.UpdateByKey(order);
            }
            catch (Exception)
            {

                throw new Exception("保存失败");
            }
            return order;

        }

        /// <summary>
        /// Unlike SaveOrderDetail, writes the passed object directly by key without first reading
        /// the stored row, so the caller must supply a fully populated order. Failures surface as
        /// the same generic "保存失败" exception.
        /// </summary>
        public void SaveOrder(Bill_order bill_order)
        {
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
        /// Same direct write-by-key pattern as SaveOrder, for a single product row, with the same
        /// generic exception on failure.
        /// </summary>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            try
            {
                Session.UpdateByKey(product);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }

        /// <summary>
        /// 保存或者更新订单产品简称
        /// </summary>
        /// <param name="orderProductShortName">产品简称</param>
        /// <returns>返回操作结果</returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            // An empty or null short name is treated as success without touching any table, so
            // this method never stores an empty short name and never blanks a product's short
            // title.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            { return true; }
            IList<Bill_itemShortName> dbProductShortNames = new List<Bill_itemShortName>();
            IList<Bill_orderProduct> dbProduct = new List<Bill_orderProduct>();
            // Chooses the match key. Without a Code, rows are matched by item name: itemName in
            // the short-name table and ProductName in the product table. With a Code, they are
            // matched by Code and outerCode. For example, Code "A01" rewrites the short title of
            // every product whose outerCode is A01, across all orders.
            if (string.IsNullOrEmpty(orderProductShortName.Code))
            {
                dbProductShortNames = Session.GetEntityListByWhere<Bill_itemShortName>("itemName={0}", orderProductShortName.Itemname);
                dbProduct = Session.GetEntityListByWhere<Bill_orderProduct>("ProductName={0}", orderProductShortName.Itemname);
            }
            else
            {
                dbProductShortNames = Session.GetEntityListByWhere<Bill_itemShortName>("Code={0}", orderProductShortName.Code);
                dbProduct = Session.GetEntityListByWhere<Bill_orderProduct>("outerCode={0}", orderProductShortName.Code);
            }
            // Every matching product row gets the new short title in its own update. These updates
            // sit outside any try block, so a failure here propagates to the caller instead of
            // producing false.
            if (dbProduct.Count > 0)
            {
                foreach (Bill_orderProduct product in dbProduct)
                {
                    product.Shorttitle = orderProductShortName.Itemshortname;
                    Session.UpdateByKey(product);
                }
            }
            // Existing short-name rows get the new name and a fresh modify time. When there are
            // none, the incoming object itself is inserted with the current time. Failures in
            // either path are written to the log and reported as false.
            if (dbProductShortNames != null && dbProductShortNames.Count > 0)
            {
                
                foreach (Bill_itemShortName dbItem in dbProductShortNames)
                {
                    dbItem.Itemshortname = orderProductShortName.Itemshortname;
                    dbItem.Modifytime = DateTime.Now;
                    try
                    {
                        Session.UpdateByKey(dbItem);
                        return true;
                    }
                    catch (Exception ex) { Log.WriteLog(ex.Message); return false; }
                }
            }
            else
            {
                try
                {
                    orderProductShortName.Modifytime = DateTime.Now;
                    Session.Insert(orderProductShortName);
                    return true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message); return false;
                }
            }
            return true;

        }

        /// <summary>
        /// 获取订单及商品详情注：搜索条件拼成为sql字串形式
        /// </summary>
        /// <param name="searchEntity">搜索条件</param>
        /// <returns>返回搜索的订单</returns>
        public string GetSearchSQLStr(OrderListSearchConditionEntity searchEntity)
        {
            // Builds the body of a where clause without the word "where". Every optional condition
            // ends in " and ", and the isDelete clause appended further down always closes the
            // chain. Trace with shopId 5, orderState 0, no print, time or keyword filter and unite
            // 0: " shopId = 5 and " + " state = 1 and " + " isDelete = 0 ", so the text is never
            // empty.
            StringBuilder sbSql = new StringBuilder();

            // A shopId of 0 means all shops, so no shop clause is added.
            if (searchEntity.shopId != 0)
            {
                sbSql.Append(" shopId = " + searchEntity.shopId + " and ");
            }

            // The search code is translated into a stored state value, and the mapping is not the
            // identity: 0→1, 1→0, 3→5, 4→3, 5→4, while 2 and 7 to 12 map to themselves. Codes 6,
            // -1 and any other value add no state clause. Code 5 also switches the deletion filter
            // below to isDelete = 1.
            switch (searchEntity.orderState)
            {
                case 0:
                    {
                        sbSql.Append(" state = 1 and ");
                        break;
                    }
                case 1:
                    {
                        sbSql.Append(" state = 0 and ");
                        break;
                    }
                case 2:
                    {
                        sbSql.Append(" state = 2 and ");
                        break;
                    }
                case 3:
                    {
                        sbSql.Append(" state = 5 and ");
                        break;
                    }
                case 4:
                    {
                        sbSql.Append(" state = 3 and ");
                        break;
                    }
                case 5:
                    {
                        sbSql.Append(" state = 4 and ");
                        break;
                    }
                case 7:
                    {
                        sbSql.Append(" state = 7 and ");
                        break;
                    }
                case 8:
                    {
                        sbSql.Append(" state = 8 and ");
                        break;
                    }
                case 9:
                    {
                        sbSql.Append(" state = 9 and ");
                        break;
                    }
                case 10:
                    {
                        sbSql.Append(" state = 10 and ");
                        break;
                    }
                case 11:
                    {
                        sbSql.Append(" state = 11 and ");
                        break;
                    }
                case 12:
                    {
                        sbSql.Append(" state = 12 and ");
                        break;
                    }
                default:
                    break;
            }

            // Combines the logistics and delivery print flags, with NULL counted as not printed. 0
            // means neither is printed, 1 only the logistics flag, 2 only the delivery flag, and 3
            // both. Any other value adds no print clause.
            switch (searchEntity.printState)
            {
                case 0:
                    {
                        sbSql.Append("(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ");
                        break;
                    }
                case 1:
                    {
                        sbSql.Append("isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ");
                        break;
                    }
                case 2:
                    {
                        sbSql.Append("(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ");
                        break;
                    }
                case 3:
                    {
                        sbSql.Append("isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ");
                        break;
                    }
                default:
                    break;
            }

            // The value chooses both the column and the window. 1, 3, 7 and 15 filter TradeTime by
            // that many days back. 2, 6, 14 and 30 filter payTime by 1, 3, 7 and 15 days back. The
            // cutoff is the reference time minus the days, formatted as a date only, so it
            // effectively starts at midnight of that day. Every other value, the listed no-op
            // cases included, adds no time clause.
            switch (searchEntity.orderTimeValue)
            {
                case 1:
                    sbSql.Append("TradeTime > '" + TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 3:
                    sbSql.Append("TradeTime > '" + TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 7:
                    sbSql.Append("TradeTime > '" + TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 15:
                    sbSql.Append("TradeTime > '" + TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 2:
                    sbSql.Append("payTime > '" + TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 6:
                    sbSql.Append("payTime > '" + TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 14:
                    sbSql.Append("payTime > '" + TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 30:
                    sbSql.Append("payTime > '" + TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ");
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
                default:
                    break;
            }


            // A keyword without a comma becomes one parenthesised group of substring LIKE matches
            // OR'd across buyer nick, receiver name, logistics number, order code, product name,
            // outer code and receiver mobile. A keyword whose first character is a comma (IndexOf
            // returns 0) fits neither branch and adds no keyword clause.
            if (!string.IsNullOrEmpty(searchEntity.keyWord) && searchEntity.keyWord.IndexOf(",") < 0)
            {
                sbSql.Append("(buyerNick like '%" + EscapeSql(searchEntity.keyWord) + "%' or receiverName like '%" + EscapeSql(searchEntity.keyWord) + "%' or logisticsNo like '%" + EscapeSql(searchEntity.keyWord) +
                             "%' or orderCode like '%" + EscapeSql(searchEntity.keyWord) + "%' or Productname like '%" + EscapeSql(searchEntity.keyWord) + "%' or Outercode like '%" + EscapeSql(searchEntity.keyWord) + "%' or receiverMobile like '%" + EscapeSql(searchEntity.keyWord) + "%' ");
                // productSellPropertys is searched only when INFORMATION_SCHEMA reports that
                // bill_order has that column. The lookup runs on every call, so the same code
                // produces valid SQL on databases with or without the column.
                string sql = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                string dt = Session.ExecuteScalarToString(sql);
                if (dt == "productSellPropertys")
                {
                    sbSql.Append("or productSellPropertys like '%" + EscapeSql(searchEntity.keyWord) + "%'");
                }
                sbSql.Append(" ) and ");
            }
            else if (!string.IsNullOrEmpty(searchEntity.keyWord) && searchEntity.keyWord.IndexOf(",") > 0)
            {
                // A comma-separated keyword becomes an exact-match list against orderCode or
                // logisticsNo, and empty pieces are skipped. For example, "A1,,B2" builds
                // "'A1','B2'," and the trim turns it into ('A1','B2'). The clause ends in ")and"
                // with no space, and the following isDelete text supplies the leading space.
                string keyWord = "";
                var newStr = searchEntity.keyWord.Split(',');
                foreach (string emailKeyId in newStr)
                {
                    if (!string.IsNullOrEmpty(emailKeyId))
                    {
                        keyWord += "'";
                        keyWord += EscapeSql(emailKeyId);
                        keyWord += "',";
                    }

                }
                keyWord = keyWord.Trim(',');
                sbSql.Append("(orderCode in (" + keyWord + ") or logisticsNo in (" + keyWord + ") )and");
            }

            // The deletion filter is the one clause always appended, and it terminates the " and "
            // chain. Code 5 shows only deleted orders, -1 shows both, and every other code shows
            // only orders that are not deleted.
            if (searchEntity.orderState == 5)
            {
                sbSql.Append(" isDelete = 1 ");
            }
            else if (searchEntity.orderState == -1)
            {
                sbSql.Append(" (isDelete = 0 or isDelete = 1 )");
            }
            else
            {
                sbSql.Append(" isDelete = 0 ");
            }
            // These clauses come after the isDelete clause, so each one starts with its own "and".
            // Unite 2 excludes every order that GetUniteBillorderList groups for merged printing,
            // and adds nothing when it finds none. 3 and 4 require a non-empty or an empty/NULL
            // seller remark. 5 and 6 require nums above 1 or exactly 1.
            if (searchEntity.unite == 2)
            {
                OrderGridColumnAndDataEntity tempEntity = GetUniteBillorderList(searchEntity.shopId);
                if (tempEntity != null && tempEntity.billOrderList != null && tempEntity.billOrderList.Count > 0)
                {
                    StringBuilder stb = new StringBuilder();
                    foreach (Bill_order order in tempEntity.billOrderList)
                    {
                        stb.Append("'" + EscapeSql(order.Ordercode) + "',");
                    }
                    sbSql.Append("and orderCode not in(" + stb.ToString().Trim(',') + ")");
                }
            }
            else if (searchEntity.unite == 3)
            {
                sbSql.Append(" and (orderRemark <>'' and orderRemark is not null) ");
            }
            else if (searchEntity.unite == 4)
            {
                sbSql.Append(" and (orderRemark is null or orderRemark='') ");
            }
            else if (searchEntity.unite == 5)
            {
                sbSql.Append(" and nums > 1");
            }
            else if (searchEntity.unite == 6)
            {
                sbSql.Append(" and nums = 1");
            }

            string sqlStr = string.Empty;
            // Dictionary keys are booleans, so there are at most two clauses: true builds an "in"
            // list and false a "not in" list of quoted province ids. For example, {true: "11,12"}
            // appends " and receiverprovinceid in ('11','12') ". Empty pieces between commas are
            // skipped.
            Dictionary<bool, string> dicProvinceId = searchEntity.dicProvinceId;
            if (dicProvinceId != null && dicProvinceId.Count > 0)
            {
                foreach (var proviceIdSql in dicProvinceId)
                {
                    string inSQL = string.Empty;
                    if (proviceIdSql.Key)
                    {
                        sqlStr += " and receiverprovinceid in ";
                    }
                    else
                    {
                        sqlStr += " and receiverprovinceid not in ";
                    }
                    string tempProvinceId = proviceIdSql.Value;
                    foreach (string proId in tempProvinceId.Split(','))
                    {
                        if (!string.IsNullOrEmpty(proId))
                        {
                            inSQL = inSQL + "'" + EscapeSql(proId) + "',";
                        }
                    }
                    sqlStr = sqlStr + "(" + inSQL.Trim(',') + ") ";
                }
            }
            sbSql.Append(sqlStr);
            return sbSql.ToString();
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="searchEntity">搜索条件</param>
        /// <returns>返回订单列表列设置和订单数据</returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchEntity)
        {
            string sql = string.Empty;
            string strWhere = string.Empty;
            // Picks the grid layout by the same search code that GetSearchSQLStr reads, not by the
            // stored state. -1, 4 and 5 use 'SY', 1 'DFK', 2 'YFH', 3 'TKZ', and 0 and every
            // unlisted code use 'DFH'.
            switch (searchEntity.orderState)
            {
                case -1:
                    {
                        strWhere += "gridCode = 'SY'";
                        break;
                    }
                case 0:
                    {
                        strWhere += "gridCode = 'DFH'";
                        break;
                    }
                case 1:
                    {
                        strWhere += "gridCode = 'DFK'";
                        break;
                    }
                case 2:
                    {
                        strWhere += "gridCode = 'YFH'";
                        break;
                    }
                case 3:
                    {
                        strWhere += "gridCode = 'TKZ'";
                        break;
                    }
                case 4:
                    {
                        strWhere += "gridCode = 'SY'";
                        break;
                    }
                case 5:
                    {
                        strWhere += "gridCode = 'SY'";
                        break;
                    }
                default:
                    {
                        strWhere += "gridCode = 'DFH'";
                        break;
                    }
            }
            // The order-by is part of the where text passed to GetEntityListByWhere, so grid
            // columns come back in sortIndex order.
            strWhere += " order by sortIndex";
            var billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(strWhere);
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1");
            // The shared filter text is reused here, and the sort chosen below is appended
            // directly after it.
            sql = GetSearchSQLStr(searchEntity);
            //0默认 1收件人手机 2宝贝
            switch (searchEntity.combinationSort)
            {
                case "0":
                    // 排序 (AppConfig/YZOrderPrint SortColumn, SortType): the orders' columns among the kept ones, as the sister tools' list queries
                    DataTable billOrder = Session.GetDataTable("select * from bill_order where 1=0");
                    string sortColumns = string.Empty;
                    foreach (string column in ConfigData.GetUserConfig("AppConfig", "YZOrderPrint", "SortColumn", "").Split(','))
                    {
                        if (column.Length > 0 && billOrder.Columns.Contains(column))
                        {
                            sortColumns += column + (ConfigData.GetUserConfig("AppConfig", "YZOrderPrint", "SortType", "") == "DESC" ? " DESC," : " ASC,");
                        }
                    }
                    if (sortColumns.Length > 0)
                    {
                        sql += " order by " + sortColumns.TrimEnd(',');
                    }
                    break;
                // Any combinationSort value other than "0", "1" or "2" appends no order-by, and
                // rows come back in whatever order the database returns.
                case "1":
                    sql += " order by receivername,receivermobile";
                    break;
                case "2":
                    sql += " order by productName";
                    // Product-name sorting adds sell properties as a secondary key only when that
                    // column exists, using the same schema check as the keyword search.
                    if (Session.ExecuteScalarToString("select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'") == "productSellPropertys")
                    {
                        sql += ",productSellPropertys";
                    }
                    break;
            }
            IList<Bill_order> orderList = null;
            // The page number comes from the search entity, and the page size from user config,
            // with 0 replaced by the 2000 fallback. The list, grid columns and all column
            // definitions are returned together in one entity.
            int pageSize = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "YZPage", "YZPageCount"));
            if (pageSize == 0)
                pageSize = _pageSize;
            orderList = Session.GetEntityListByWhere<Bill_order>(sql, new object[0], searchEntity.pageNum, pageSize, true);
            return new OrderGridColumnAndDataEntity() { billGridColumnList = billGridColumnList, billOrderList = orderList, billColumnList = billColumnList };
        }

        /// <summary>
        /// /根据搜索条件获取订单总页数
        /// </summary>
        /// <param name="searchEntity">搜索条件</param>
        /// <returns>订单总页数</returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            string sql = string.Empty;
            // Counts rows with exactly the filter text the list query uses, so the number of pages
            // matches what paging can return. The filter always contains at least the isDelete
            // clause, so the where branch is always taken.
            sql += "select Count(id) from bill_order ";
            string strWhere = GetSearchSQLStr(searchEntity);
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql += " where " + strWhere;
            }
            orderCount = Session.ExecuteScalarToInt(sql);
            int pageSize = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "YZPage", "YZPageCount"));
            if (pageSize == 0)
                pageSize = _pageSize;
            int totalPageCount = 0;

            // Ceiling division. With 4001 orders and a page size of 2000: 4001 / 2000 = 2, the
            // remainder is 1, so there are 3 pages. Zero orders give 0 pages, and orderCount is
            // set either way.
            if (orderCount > 0)
            {
                totalPageCount = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                {
                    totalPageCount++;
                }
            }

            return totalPageCount;
        }

        /// <summary>
        /// 根据高级搜索条统一获取订单列表
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Builds its own filter independently of GetSearchSQLStr. A shopId of 0 and a payType
            // of -1 mean no filter. Here orderState 0 to 12 is written straight into the state
            // clause without the remapping used by the list search, so the same number can select
            // different orders in the two searches.
            string strWhere = string.Empty;
            if (highSearchCondition.shopId != 0)
            {
                strWhere += " shopId = " + highSearchCondition.shopId + " and ";
            }
            if (highSearchCondition.payType != -1)
            {
                strWhere += " payAcountType = " + highSearchCondition.payType + " and ";
            }
            switch (highSearchCondition.orderState)
            {
                case 0:
                    {
                        strWhere += " state = 0 and ";
                        break;
                    }
                case 1:
                    {
                        strWhere += " state = 1 and ";
                        break;
                    }
                case 2:
                    {
                        strWhere += " state = 2 and ";
                        break;
                    }
                case 3:
                    {
                        strWhere += " state = 3 and ";
                        break;
                    }
                case 4:
                    {
                        strWhere += " state = 4 and ";
                        break;
                    }
                case 5:
                    {
                        strWhere += " state = 5 and ";
                        break;
                    }
                case 6:
                    {
                        strWhere += " state = 6 and ";
                        break;
                    }
                case 7:
                    {
                        strWhere += " state = 7 and ";
                        break;
                    }
                case 8:
                    {
                        strWhere += " state = 8 and ";
                        break;
                    }
                case 9:
                    {
                        strWhere += " state = 9 and ";
                        break;
                    }
                case 10:
                    {
                        strWhere += " state = 10 and ";
                        break;
                    }
                case 11:
                    {
                        strWhere += " state = 11 and ";
                        break;
                    }
                case 12:
                    {
                        strWhere += " state = 12 and ";
                        break;
                    }
                default:
                    break;
            }

            // A refundState of -2 means no refund filter; any other value, -1 included, must match
            // exactly.
            if (highSearchCondition.refundState != -2)
            {
                strWhere += " refundState = " + highSearchCondition.refundState + " and ";
            }

            // The three print-flag filters follow one rule: -1 means no filter, 1 requires the
            // flag to equal 1, and any other value requires 0 or NULL.
            if (highSearchCondition.expressPrintState != -1)
            {
                if (highSearchCondition.expressPrintState == 1)
                { strWhere += "isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and "; }
                else { strWhere += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and "; }
            }
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                { strWhere += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and "; }
                else { strWhere += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and "; }
            }
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                { strWhere += "isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and "; }
                else { strWhere += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and "; }
            }

            // Text fields become substring LIKE matches on their columns. The phone value is the
            // exception: it must equal either receiverPhone or receiverMobile exactly.
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                strWhere += " orderCode like '%" + EscapeSql(highSearchCondition.orderCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                strWhere += " buyerNick like '%" + EscapeSql(highSearchCondition.buyerNick) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                strWhere += " productName like '%" + EscapeSql(highSearchCondition.productName) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                strWhere += " outerCode like '%" + EscapeSql(highSearchCondition.productCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                strWhere += " receiverName like '%" + EscapeSql(highSearchCondition.receiverName) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                strWhere += " (receiverPhone = '" + EscapeSql(highSearchCondition.receiverPhone) + "' or receiverMobile= '" + EscapeSql(highSearchCondition.receiverPhone) + "') and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                strWhere += " receiverStreetAddress like '%" + EscapeSql(highSearchCondition.receiverAddress) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                strWhere += " buyerMessage like '%" + EscapeSql(highSearchCondition.buyerMessage) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                strWhere += " logisticsNo like '%" + EscapeSql(highSearchCondition.logisticsNo) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                strWhere += " orderRemark like '%" + EscapeSql(highSearchCondition.sellerRemark) + "%' and ";
            }
            // The region patterns nest. A province alone gives '%P%', a city adds a second clause
            // '%P%C%', and a district adds '%P%C%D%'. All of them must hold, so the most specific
            // one decides the result. A city without a province gives '%%C%'.
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                strWhere += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                strWhere += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                strWhere += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%" + EscapeSql(highSearchCondition.addressDistrict) + "%' and ";
            }
            // Each time range applies only when its state is not -1. "between" includes both ends,
            // and the bounds are formatted down to the second.
            if (highSearchCondition.orderTimeState != -1)
            {
                strWhere += " TradeTime between '" + highSearchCondition.orderStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.orderEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }
            if (highSearchCondition.payTimeState != -1)
            {
                strWhere += " payTime between '" + highSearchCondition.payStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.payEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }
            if (highSearchCondition.sendtTimeState != -1)
            {
                strWhere += " deliveryTime between '" + highSearchCondition.sendStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.sendEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }
            if (highSearchCondition.printTimeState != -1)
            {
                strWhere += " logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                // ORs one district LIKE per province inside parentheses, then strips the trailing
                // "or". Trace for "A,": "( receiverDistrict like '%A%' or " is trimmed to end in
                // "or", TrimEnd('r') then TrimEnd('o') leave "'%A%' ", and the step appends ")
                // and".
                strWhere += "(";
                string[] Provinces = highSearchCondition.Province.Split(',');
                foreach (string province in Provinces)
                {
                    if (!string.IsNullOrEmpty(province))
                    {
                        strWhere += " receiverDistrict like '%" + EscapeSql(province) + "%' or ";
                    }
                }
                strWhere = strWhere.Trim();
                strWhere = strWhere.TrimEnd('r');
                strWhere = strWhere.TrimEnd('o');
                strWhere += ") and";
            }
            // Closing clause for the trailing "and". It accepts both deleted and non-deleted rows,
            // so the advanced search ignores the deletion flag.
            strWhere += " (isDelete = 0 or isDelete = 1)";
            var orderList = Session.GetEntityListByWhere<Bill_order>(strWhere);
            return orderList;
        }

        /// <summary>
        /// 合并打印订单数据
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // Finds orders that can be printed together. Candidates are state 1, have no
            // deliveryPrintNo and are not deleted. A group is two or more of them sharing receiver
            // name, mobile, district and street address. A grouped query first finds the repeated
            // keys, then one query per key loads all member rows. Without a shop filter, shopid
            // joins the grouping, so only orders of the same shop are grouped.
            string strWhere = string.Empty;
            strWhere += "gridCode = 'DFH'";
            strWhere += " order by sortIndex";
            var billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(strWhere, new object[0], true);
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], true);
            string sql = string.Empty;
            string strsql = string.Empty;
            if (shopId != 0)
            { sql += " shopId = " + shopId + " and "; }
            sql += " state = 1 and ";  //DFH订单
            sql += "deliveryPrintNo is null and ";
            sql += " isDelete = 0 ";
            IList<Bill_order> tempOrderList = new List<Bill_order>();
            // Testing the text for "shopId" is the same as testing shopId != 0, since only that
            // branch writes the word.
            if (sql.Contains("shopId"))
            {
                strsql = sql + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                // The grouped rows supply only the key column values named in the array, and those
                // values are used below to load each group's full orders.
                IList<Bill_order> tempOrderlist = Session.GetEntityListByWhere<Bill_order>(strsql, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);
                if (tempOrderlist != null && tempOrderlist.Count > 0)
                {
                    foreach (var order in tempOrderlist)
                    {
                        // Key values go in as {0} to {3} arguments. For example, one group row for
                        // two orders sent to the same receiver at the same address loads both
                        // orders, and both are appended to the result.
                        strsql = sql + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        var tempOrders = Session.GetEntityListByWhere<Bill_order>(strsql, order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress);
                        foreach (var order2 in tempOrders)
                        {
                            tempOrderList.Add(order2); 
                        }
                    }
                }
            }
            else
            {
                strsql = sql + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> tempOrderlist = Session.GetEntityListByWhere<Bill_order>(strsql, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress","shopId" }, true);
                if (tempOrderlist != null && tempOrderlist.Count > 0)
                {
                    foreach (var order in tempOrderlist)
                    {
                        strsql = sql + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        var tempOrders = Session.GetEntityListByWhere<Bill_order>(strsql, order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress,order.Shopid);
                        foreach (var order2 in tempOrders)
                        {
                            tempOrderList.Add(order2);
                        }
                    }
                } 
            }
            if (tempOrderList != null && tempOrderList.Count > 0)
            {
                // Sorting by receiver name in normal direction keeps orders with the same name
                // next to each other, so group members end up adjacent. The cast works because the
                // list was created as a List of orders.
                Bill_order tempObject = new Bill_order();
                Reverser<Bill_order> reverser = new Reverser<Bill_order>(tempObject.GetType(), "Receivername", ReverserInfo.Direction.Normal);
                (tempOrderList as List<Bill_order>).Sort(reverser);
            }
            return new OrderGridColumnAndDataEntity() { billGridColumnList = billGridColumnList, billOrderList = tempOrderList, billColumnList = billColumnList };
        }

        /// <summary>
        /// 根据订单Code获取订单信息
        /// </summary>
        /// <param name="orderCodes">订单Code</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Builds orderCode in ('a','b'). Trace for ["a","b"]: "orderCode in ('a','b','" loses
            // the trailing quote through TrimEnd, then the trailing comma, and ")" closes it as
            // "orderCode in ('a','b')".
            string sql = "orderCode in ('";
            for (int i = 0; i < orderCodes.Count; i++)
            {
                sql += EscapeSql(orderCodes[i]) + "','";
            }
            string tempStr = sql.TrimEnd('\'');
            sql = tempStr.TrimEnd(',') + ")";
            var orderList = Session.GetEntityListByWhere<Bill_order>(sql);
            return orderList;
        }

        /// <summary>
        /// 根据订单编号获取订单对应的产品列表
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            // Matches products by order code instead of by the bill_order_id that
            // GetOrderDetailInfoByOrderId uses.
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        /// <summary>
        /// 根据订单Id获取订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            // Looks the order up with an id filter and takes the first row. GetBillOrderById below
            // reads the same row by primary key.
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        /// <summary>
        /// 根据物流单号获取订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // More than one order can share a logistics number, so the result is a list.
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }
        public void AbandonOrder(IList<int> codeList)

        {
            // A null list does nothing. Each id is flagged as deleted (Isdelete = 1) in its own
            // read and update. If one id fails, the error is logged and the loop moves on, so
            // earlier ids stay flagged.
            if (codeList == null)
            {
                return;
            }
            foreach (int id in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                    order.Isdelete = 1;
                    Session.UpdateByKey(order);
                }
                catch (Exception exception)
                {
                    Log.WriteLog("废弃订单:" + id + " 失败!" + exception.Message);
                }

            }
        }
        /// <summary>
        /// Mirror of AbandonOrder that sets Isdelete back to 0 for each id, with the same per-id
        /// logging and continuation on failure.
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)

        {
            if (codeList == null)
            {
                return;
            }
            foreach (int id in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                    order.Isdelete = 0;
                    Session.UpdateByKey(order);
                }
                catch (Exception exception)
                {
                    Log.WriteLog("废弃订单:" + id + " 失败!" + exception.Message);
                }
            }
        }

        /// <summary>
        /// 设置快递单、发货单打印状态
        /// </summary>
        /// <param name="isPrinted">设置状态：true已打印 false未打印</param>
        /// <param name="isLogistisc">要设置的打印状态：true快递单  false发货单</param>
        /// <returns>true：设置成功  false：设置失败</returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Returns false only for a null list. Otherwise it returns true even if some updates
            // failed, since those failures are only logged. isLogistisc chooses which flag is
            // written, and isPrinted chooses 1 or 0.
            if (orderIdList == null)
            {
                return false;
            }
            foreach (int id in orderIdList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                    if (isLogistisc)
                    {
                        order.Islogisticsprinted = isPrinted ? 1 : 0;
                    }
                    else
                    {
                        order.Isdeliveryprinted = isPrinted ? 1 : 0;
                    }
                    Session.UpdateByKey(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// 通过订单id获取订单详情
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// totalCount is always set. monthCount is written only when the total is below 50000: it
        /// then counts orders whose trade time is more than three months before now. Otherwise it
        /// keeps the value the caller passed in.
        /// </summary>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            string sqlstr = "select count(id) from bill_order";

            totalCount = Session.ExecuteScalarToInt(sqlstr);
            if (totalCount < 50000)
            {
                sqlstr = "select count(id) from bill_order where tradetime <'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = Session.ExecuteScalarToInt(sqlstr);
            }
        }

        /// <summary>
        /// Removes orders of shops that no longer exist. A grouped query lists the distinct shopids
        /// found in bill_order, and every id among the shops returned by GetShopsBySys(22) is
        /// removed from that list. The orders of each remaining id are then deleted in batches.
        /// When the lookup returns no shops at all, every product and order row is deleted.
        /// </summary>
        public void DelOrder()
        {
            Session sess = Session;
            try
            {
                string sql = string.Empty;
                string sqlProduct = string.Empty;
                IList<Sys_shop> sysShops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(22);
                if (sysShops != null && sysShops.Count > 0)
                {
                    IList<Bill_order> tempAllOrders = sess.GetEntityListByWhere<Bill_order>("1=1 group by shopid having count(shopid) >0", null, new string[] { "shopid" });
                    IList<int> tempOrderShopIds = new List<int>();
                    if (tempAllOrders != null && tempAllOrders.Count > 0)
                    {
                        foreach (Bill_order order in tempAllOrders)
                        {
                            if (!tempOrderShopIds.Contains(order.Shopid))
                            {
                                tempOrderShopIds.Add(order.Shopid);
                            }
                        }
                    }
                    foreach (Sys_shop shop in sysShops)
                    {
                        if(tempOrderShopIds!=null && tempOrderShopIds.Count>0 && tempOrderShopIds.Contains(shop.Id))
                        {
                            tempOrderShopIds.Remove(shop.Id);
                        }
                    }
                    if(tempOrderShopIds!=null && tempOrderShopIds.Count>0)
                    {
                        foreach(int id in tempOrderShopIds)
                        {
                            int totalCount=sess.ExecuteScalarToInt("select count(id) from bill_order where shopid="+id);
                            // The number of passes is the ceiling of count over 2000. Each pass
                            // deletes page 1 again, because the previous pass already removed
                            // those rows. For example, 4500 orders need 3 passes of at most 2000
                            // rows each.
                            int totalPageCount = totalCount / 2000;
                            if (totalCount % 2000 > 0)
                            {
                                totalPageCount++;
                            }
                            for (int i = 1; i <= totalPageCount; i++)
                            {
                                DeleteOrders("shopid=" + id + "", 1);
                            }
                            Log.WriteLog("删除店铺id为："+id+"的订单数量："+totalCount+"单");
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Products are deleted before orders within one transaction, so a failure
                        // rolls both back and leaves no orders without their products, or products
                        // without their orders.
                        sess.BeginTransaction();
                        sqlProduct = "delete from bill_orderProduct";
                        sql = "delete from bill_order";
                        sess.ExecuteNonQuery(sqlProduct);
                        sess.ExecuteNonQuery(sql);
                        sess.Commit();
                    }
                    catch (Exception ex)
                    {
                        sess.Rollback();
                        Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
                    } 
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
            }
        }

        /// <summary>
        /// Loads up to 2000 order ids for the filter and page, then deletes each order's products
        /// and the order itself inside one transaction. Any failure rolls back the whole batch and
        /// is only logged, so DelOrder's next pass meets the same rows again at page 1.
        /// </summary>
        private void DeleteOrders(string sqlStr,int page)
        {
            Session sess = Session;
            string sql = string.Empty;
            IList<Bill_order> tempAllOrders = sess.GetEntityListByWhere<Bill_order>(sqlStr, new object[0], new string[] { "id" }, page, 2000, true);
            if (tempAllOrders==null || tempAllOrders.Count==0)
            {
                return;
            }
            try
            {
                sess.BeginTransaction();
                foreach (Bill_order tempOrder in tempAllOrders)
                {
                    sql = "delete from bill_orderProduct where bill_order_id =" + tempOrder.Id;
                    sess.ExecuteNonQuery(sql);
                    sql = "delete from bill_order where id =" + tempOrder.Id;
                    sess.ExecuteNonQuery(sql); 
                }
                sess.Commit();
            }
            catch (Exception ex)
            {
                sess.Rollback();
                Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
            }
        }

        /// <summary>
        /// 获取订单列表列字段
        /// </summary>
        /// <param name="billGridColumnList">订单列表列设置信息</param>
        /// <returns>返回订单系统指标列表</returns>
        private string[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // Reads bill_order's column names from a select * query, or uses the fixed list below
            // when none are found. It returns id, shopid and orderRemarkFlag, plus every column
            // whose name matches a grid column code ignoring case. The code printCode maps to
            // deliveryPrintNo. A null or empty grid list gives null.
            StringBuilder sql = new StringBuilder();
            DataTable dt = Session.GetDataTable("select * from bill_order");
            if (dt != null)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    sql.Append(dc.ColumnName + ",");
                }
            }
            string[] returnColumns = null;
            string[] strArrSql = null;
            StringBuilder listSql = new StringBuilder();
            if (sql != null && !string.IsNullOrEmpty(sql.ToString()) && sql.ToString().IndexOf(',') > 0)
            {
                string tempStr = sql.ToString().Trim(',');
                string[] strArr = tempStr.Split(',');
                strArrSql = strArr;
            }

            if (strArrSql == null || strArrSql.Length < 1)
            {
                strArrSql = new string[] {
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
            //用于列表移动时存储列信息
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                listSql.Append("id,shopid,orderRemarkFlag,");
                foreach (Bill_gridColumn column in billGridColumnList)
                {
                    if (column != null)
                    {
                        foreach (string str in strArrSql)
                        {
                            if (str.ToLower() == column.Columncode.ToLower())
                            {
                                listSql.Append(str + ",");
                            }
                            else if (column.Columncode == "printCode" && str == "deliveryPrintNo")
                            {
                                listSql.Append(str + ",");
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(listSql.ToString()))
            {
                string tempStr = listSql.ToString().Trim(',');
                returnColumns = tempStr.Split(',');
            }
            return returnColumns;
        }

        /// <summary>
        /// 获取缺货订单列表列字段
        /// </summary>
        /// <param name="billGridColumnList">订单列表列设置信息</param>
        /// <returns>返回订单系统指标列表</returns>
        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // Guarantees nine fixed columns, from orderCode to receiverMobile. The first grid
            // column already fills all nine slots, either with itself when its code matches or
            // with a default, so later columns add nothing. For example, [buyerNick, orderCode]
            // gives a default orderCode, then the grid's buyerNick, then seven defaults. A null or
            // empty input is returned unchanged.
            var returnBill = new List<Bill_gridColumn>();
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (var gridColumn in billGridColumnList)
                {
                    if (returnBill.Find(p => p.Columncode == "orderCode") == null)
                    {
                        if (gridColumn.Columncode == "orderCode")
                        {
                            returnBill.Add(gridColumn);
                        }
                        else
                        {
                            returnBill.Add(new Bill_gridColumn() { Columnname = "订单编号", Columncode = "orderCode", Sortindex = 1 });
                        }
                    }
                    if (returnBill.Find(p => p.Columncode == "buyerNick") == null)
                    {
                        if (gridColumn.Columncode == "buyerNick")
                        {
                            returnBill.Add(gridColumn);
                        }
                        else
                        {
                            returnBill.Add(new Bill_gridColumn() { Columnname = "买家昵称", Columncode = "buyerNick", Sortindex = 2 });
                        }
                    }
                    if (returnBill.Find(p => p.Columncode == "logisticsCompany") == null)
                    {
                        if (gridColumn.Columncode == "logisticsCompany")
                        {
                            returnBill.Add(gridColumn);
                        }
                        else
                        {
                            returnBill.Add(new Bill_gridColumn() { Columnname = "快递公司", Columncode = "logisticsCompany", Sortindex = 3 });
                        }
                    }
                    if (returnBill.Find(p => p.Columncode == "logisticsNo") == null)
                    {
                        if (gridColumn.Columncode == "logisticsNo")
                        {
                            returnBill.Add(gridColumn);
                        }
                        else
                        {
                            returnBill.Add(new Bill_gridColumn() { Columnname = "运单号", Columncode = "logisticsNo", Sortindex = 4 });
                        }
                    }

                    if (returnBill.Find(p => p.Columncode == "receiverName") == null)
                    {
                        if (gridColumn.Columncode == "receiverName")
                        {
                            returnBill.Add(gridColumn);
                        }
                        else
                        {
                            returnBill.Add(new Bill_gridColumn() { Columnname = "收件人", Columncode = "receiverName", Sortindex = 5 });
                        }
                    }

                    if (returnBill.Find(p => p.Columncode == "receiverDistrict") == null)
                    {
                        if (gridColumn.Columncode == "receiverDistrict")
                        {
                            returnBill.Add(gridColumn);
                        }
                        else
                        {
                            returnBill.Add(new Bill_gridColumn() { Columnname = "收货人所在地区", Columncode = "receiverDistrict", Sortindex = 6 });
                        }
                    }
                    if (returnBill.Find(p => p.Columncode == "receiverStreetAddress") == null)
                    {
                        if (gridColumn.Columncode == "receiverStreetAddress")
                        {
                            returnBill.Add(gridColumn);
                        }
                        else
                        {
                            returnBill.Add(new Bill_gridColumn() { Columnname = "街道地址", Columncode = "receiverStreetAddress", Sortindex = 7 });
                        }
                    }

                    if (returnBill.Find(p => p.Columncode == "receiverPhone") == null)
                    {
                        if (gridColumn.Columncode == "receiverPhone")
                        {
                            returnBill.Add(gridColumn);
                        }
                        else
                        {
                            returnBill.Add(new Bill_gridColumn() { Columnname = "电话", Columncode = "receiverPhone", Sortindex = 8 });
                        }
                    }

                    if (returnBill.Find(p => p.Columncode == "receiverMobile") == null)
                    {
                        if (gridColumn.Columncode == "receiverMobile")
                        {
                            returnBill.Add(gridColumn);
                        }
                        else
                        {
                            returnBill.Add(new Bill_gridColumn() { Columnname = "手机", Columncode = "receiverMobile", Sortindex = 9 });
                        }
                    }
                }
            }
            else
            {
                return billGridColumnList;
            }
            return returnBill;
        }

        /// <summary>
        /// 根据打印批次获取订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Selects just printBatchTime, grouped, for orders in state 1 or 2 that have a batch
            // time, newest first. Page 1 with size 20 limits it to the 20 most recent batches.
            return Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime is not null group by printBatchTime order by printBatchTime desc", new object[0], new string[] { "printBatchTime" },1,20);
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            string sql = string.Empty;
            sql = "(state=1 or state=2) and printBatchTime is not null";
            // printTime is always passed as the argument but is referenced through {0} only when
            // non-empty.
            if (!string.IsNullOrEmpty(printTime))
            {
                sql += " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                // printIndex may be a comma list, a range or a single value. "2,5" becomes
                // in('2','5'). "3-6" expands to the unquoted list in(3,4,5,6). A range with a zero
                // or unparsable end, or with start >= end, such as "6-3", is matched as the
                // literal text in('6-3').
                if (printIndex.Contains(","))
                {
                    string indexStr = "";
                    string[] indexArr = printIndex.Split(',');
                    if (indexArr.Length > 0)
                    {
                        for (int i = 0; i < indexArr.Length; i++)
                        {
                            indexStr += "'";
                            indexStr += EscapeSql(indexArr[i]);
                            if (i == indexArr.Length - 1)
                            {
                                indexStr += "'";
                            }
                            else
                            {
                                indexStr += "',";
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(indexStr))
                    {
                        indexStr = indexStr.Trim(',');
                    }
                    sql += " and printPageIndex in(" + indexStr + ")";
                }
                else if (printIndex.Contains("-"))
                {
                    string indexStr = string.Empty;
                    int startIndex = 0;
                    int endIndex = 0;
                    string[] indexArr = printIndex.Split('-');
                    if (indexArr.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(indexArr[0]))
                        {
                            startIndex = DataConvert.ToInt(indexArr[0]);
                        }
                        if (!string.IsNullOrEmpty(indexArr[1]))
                        {
                            endIndex = DataConvert.ToInt(indexArr[1]);
                        }
                    }
                    if (startIndex == 0 || endIndex == 0 || startIndex >= endIndex)
                    {
                        sql += " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                    }
                    else
                    {
                        for (int i = startIndex; i <= endIndex; i++)
                        {
                            indexStr += i + ",";
                        }
                        if (!string.IsNullOrEmpty(indexStr))
                        {
                            indexStr = indexStr.Trim(',');
                        }
                        sql += " and printPageIndex in(" + indexStr + ")";
                    }
                }
                else
                {
                    sql += " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                }
            }
            sql += " order by printBatchTime desc";
            return Session.GetEntityListByWhere<Bill_order>(sql, printTime);
        }

        /// <summary>
        /// 根据订单Id获取订单信息
        /// </summary>
        /// <param name="ids">Id</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            // Same list-building trick as GetOrderListByOrderCodes, but with numeric ids written
            // as quoted strings. For example, [4, 9] gives id in ('4','9').
            string sql = "id in ('";
            for (int i = 0; i < ids.Count; i++)
            {
                sql += ids[i] + "','";
            }
            string tempStr = sql.TrimEnd('\'');
            sql = tempStr.TrimEnd(',') + ")";
            var orderList = Session.GetEntityListByWhere<Bill_order>(sql, new object[0], true);
            return orderList;
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            // Returns the first Bill_LogisticsNoCount row that matches the order code.
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
        }

        public void UpdateBillOrderStatus(IList<Bill_order> orderList)
        {
            // Issues one update per order, matched by order code and setting only state. Every row
            // sharing that code gets the value. No transaction is opened here, so updates made
            // before a failure stay in place.
            if (orderList != null && orderList.Count > 0)
            {
                string sqlStr = string.Empty;
                foreach (Bill_order order in orderList)
                {
                    sqlStr = "update bill_order set state=" + order.State + " where ordercode='" + EscapeSql(order.Ordercode) + "'";
                    Session.ExecuteNonQuery(sqlStr);
                }
            }
        }

        /// <summary>
        /// For each shop returned by the lookup, collects the distinct codes of orders in state 1,
        /// reading them in pages of 10000. For example, 25000 orders need 3 pages. Every shop gets
        /// an entry, with an empty list when it has no such orders.
        /// </summary>
        public IDictionary<int, IList<string>> GetWaiDeliveryOrders()
        {
            Session sess = Session;
            IList<Sys_shop> sysShops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(22);
            IDictionary<int, IList<string>> dicShopWaitOrders = new Dictionary<int, IList<string>>();
            IList<string> tempList;
            if (sysShops != null && sysShops.Count > 0)
            {
                foreach (Sys_shop shop in sysShops)
                {
                    tempList = new List<string>();
                    int totalCount = sess.ExecuteScalarToInt("select count(ordercode) from bill_order where state=1 and shopId=" + shop.Id);
                    if (totalCount > 0)
                    {
                        int totalPageCount = totalCount / 10000;
                        if (totalCount % 10000 > 0)
                        {
                            totalPageCount++;
                        }
                        for (int i = 1; i <= totalPageCount; i++)
                        {
                            IList<Bill_order> tempOrderList = sess.GetEntityListByWhere<Bill_order>("state=1 and shopId=" + shop.Id, null, new string[] { "ordercode" }, i, 10000);
                            if (tempOrderList != null && tempOrderList.Count > 0)
                            {
                                foreach (var order in tempOrderList)
                                {
                                    if (!tempList.Contains(order.Ordercode))
                                    {
                                        tempList.Add(order.Ordercode);
                                    }
                                }
                            }
                        }
                    }
                    dicShopWaitOrders.Add(shop.Id, tempList);
                }
            }
            return dicShopWaitOrders;
        }
    }
}
