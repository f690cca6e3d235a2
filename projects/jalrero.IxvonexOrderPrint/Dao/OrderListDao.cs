/*
 * Reads, filters, updates and deletes order rows (bill_order) and their product rows
 * (bill_orderProduct) through the inherited Session, building most WHERE clauses by string
 * concatenation. GetSearchSQLStr turns the simple search entity into one condition string, which
 * GetOrderListColumnAndData (a page of rows plus grid column definitions) and GetTotalPageCount
 * (row and page counts) both reuse, so the two agree on the filter. Name and mobile keyword
 * searches also ask the injected encryption DAO, through GetOrderCode, for matching order codes
 * per shop. The billColumnList field is reloaded by each list or merge query and handed back with
 * its result. Bulk deletes page through orders 2000 at a time, with each page in its own
 * transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Renrafen.DataUtil;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DzmdInfo.Dao;

namespace jalrero.IxvonexOrderPrint.Dao
{
    /// <summary>
    /// Data access for the order list and print screens. Database access goes through the Session
    /// inherited from CommonBaseDao, and the class implements IOrderListDao.
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        #region init
        //分页大小
        private int _pageSize = 2000;
        //字段列表
        private IList<Bill_column> billColumnList;

        /// <summary>
        /// Set only by the constructor. GetOrderCode uses it to turn a name or mobile text into
        /// per-shop order code lists.
        /// </summary>
        IEncryptAndDecryptDataDao _encryptAndDecryptDataDao;
        /// <summary>
        /// The DAO is stored as given. Any name or phone search that reaches GetOrderCode with at
        /// least one shop row calls into it, so it must be non-null for those searches.
        /// </summary>
        public OrderListDao(IEncryptAndDecryptDataDao encryptAndDecryptDataDao)
        {
            _encryptAndDecryptDataDao = encryptAndDecryptDataDao;
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal in
            // concatenated SQL, e.g. O'Neil becomes O''Neil. Null passes through as null, and
            // string concatenation then renders it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断是否为列名
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool IsColumnName(string value)
        {
            // Accepts only an identifier that starts with a letter or underscore and continues
            // with letters, digits or underscores. For example, payTime passes, while "payTime
            // desc", "a-b" and empty text fail. It vets configured sort column names before they
            // are spliced into ORDER BY.
            return !string.IsNullOrEmpty(value) && System.Text.RegularExpressions.Regex.IsMatch(value, @"^[A-Za-z_][A-Za-z0-9_]*$");
        }

        #region 订单详情
        /// <summary>
        /// 根据订单ID获取订单详情
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            OrderAndProductDetailEntity orderAndProductDetailEntity = new OrderAndProductDetailEntity();
            // Loads the order by primary key, then its products by the bill_order_id foreign key.
            // The {0} placeholder lets Session supply orderId as a parameter. The product query
            // runs whatever the order lookup returned.
            var order = Session.GetEntityByKey<Bill_order>(orderId);
            IList<Bill_orderProduct> productList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);

            orderAndProductDetailEntity.billOrder = order;
            orderAndProductDetailEntity.billOrderProductList = productList;
            return orderAndProductDetailEntity;
        }
        #endregion

        #region 订单资料//添加物流公司，更新物流模板名称,发货信息
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Reloading by Id means the caller's object only needs Id and the edited fields filled
            // in. Every other column of the stored row keeps its database value, because only the
            // fields listed below are copied across.
            Bill_order order = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (order != null)
            {
                // Copies the remark and flag, logistics company and number, the receiver contact
                // and address fields, seller company, invoice, the three buyer custom fields, and
                // the print template id and name.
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
            // Any update failure is replaced by an exception carrying a fixed message, so callers
            // see neither the underlying error type nor its text.
            try
            {
                Session.UpdateByKey<Bill_order>(order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
            // Returns the reloaded entity with the edits applied, not the instance the caller
            // passed in.
            return order;
        }
        #endregion

        #region 订单详情
        //保存订单详情
        public void SaveOrder(Bill_order bill_order)
        {
            // Writes the given entity by key as a whole, unlike SaveOrderDetail, which merges
            // selected fields into a fresh load. The caller must therefore pass a fully loaded
            // order. Failures surface as the same fixed-message exception.
            try
            {
                Session.UpdateByKey<Bill_order>(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }
        // 保存订单商品详情
        public void SaveProductDetail(Bill_orderProduct product)
        {
            // Writes one product row by key as passed in. Errors are replaced by the same
            // fixed-message exception used for orders.
            try
            {
                Session.UpdateByKey<Bill_orderProduct>(product);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }
        #endregion

        #region 保存商品简称

        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="orderProductShortName">订单商品</param>
        /// <returns></returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            // An empty or null short name counts as nothing to save. The method reports success
            // without touching the database.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }
            
            IList<Bill_itemShortName> shortNameList = new List<Bill_itemShortName>();
            IList<Bill_orderProduct> productList = new List<Bill_orderProduct>(); 
            // With no product code, short-name records and order products are matched by exact
            // item or product name. With a code, they are matched by Code and outerCode. The code
            // therefore takes precedence whenever both are supplied.
            if (string.IsNullOrEmpty(orderProductShortName.Code))
            {
                shortNameList = Session.GetEntityListByWhere<Bill_itemShortName>("itemName='" + SqlText(orderProductShortName.Itemname) + "'");
                productList = Session.GetEntityListByWhere<Bill_orderProduct>("ProductName='" + SqlText(orderProductShortName.Itemname) + "'");
            }
            else
            {
                shortNameList = Session.GetEntityListByWhere<Bill_itemShortName>("Code='" + SqlText(orderProductShortName.Code) + "'");
                productList = Session.GetEntityListByWhere<Bill_orderProduct>("outerCode='" + SqlText(orderProductShortName.Code) + "'");
            }


            // Every matching order product gets the new short title, updated one at a time. These
            // updates sit outside any try block, so a failure propagates to the caller after the
            // earlier products have already been saved.
            if (productList.Count > 0)
            {
                foreach (var product in productList)
                {
                    product.Shorttitle = orderProductShortName.Itemshortname;
                    Session.UpdateByKey<Bill_orderProduct>(product);
                }
            }

            // When stored short-name records exist, only the first one in the list is updated. The
            // loop returns on its first pass either way: true on success, or false after logging
            // the error. This path never reaches the insert below.
            if (shortNameList != null && shortNameList.Count > 0)
            {
                foreach (var shortName in shortNameList)
                {
                    shortName.Itemshortname = orderProductShortName.Itemshortname;
                    shortName.Modifytime = DateTime.Now;
                    try
                    {
                        Session.UpdateByKey(shortName);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                        return false;
                    }
                }
            }
            // Reached only when no short-name record matched. The caller's entity is inserted as a
            // new record stamped with the current time. An insert failure is logged and reported
            // as false rather than thrown.
            try
            {
                orderProductShortName.Modifytime = DateTime.Now;
                Session.Insert(orderProductShortName);
                return true;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 获取拼接SQL字符串
        /// </summary>
        /// <param name="searchCondition"></param>
        /// <returns></returns>
        private string GetSearchSQLStr(OrderListSearchConditionEntity searchCondition)
        {
            // Builds a WHERE body without the WHERE keyword. Every optional clause before the
            // isDelete test ends in " and ", and the isDelete clause is always appended, so that
            // chain is always closed. Clauses added after it (ship company, unite, provinces)
            // start with "and" instead.
            StringBuilder sqlStr = new StringBuilder();
            #region select * from bill_order where

            // 店铺
            if (searchCondition.shopId != 0)
            {
                // A shopId of 0 means all shops, and no shop clause is added.
                sqlStr.Append(" shopId = " + searchCondition.shopId + " and ");
            }
            // 订单状态
            switch (searchCondition.orderState)
            {
                // Maps the UI state code to the stored state value. It is not one-to-one: code 0
                // filters state = 1, code 1 filters state = 0, code 3 filters state = 5, and code
                // 4 filters state = 3 with appraiseState 0 or 1. Codes 5 and -1, and any unlisted
                // code, add no state clause; code 5 is handled by the isDelete branch further
                // down.
                case 0:
                    sqlStr.Append(" state = 1 and ");
                    break;
                case 1:
                    sqlStr.Append(" state = 0 and ");
                    break;
                case 2:
                    sqlStr.Append(" state = 2 and ");
                    break;
                case 3:
                    sqlStr.Append(" state = 5 and ");
                    break;
                case 4:
                    sqlStr.Append(" state = 3 and (appraiseState = 0 or appraiseState = 1) and ");
                    break;
                case 6:
                    sqlStr.Append(" state = 6 and ");
                    break;
                case 7:
                    sqlStr.Append(" state = 7 and ");
                    break;
                case 8:
                    sqlStr.Append(" state = 8 and ");
                    break;
                case 9:
                    sqlStr.Append(" state = 9 and ");
                    break;
                case 10:
                    sqlStr.Append(" state = 10 and ");
                    break;
                case 11:
                    sqlStr.Append(" state = 11 and ");
                    break;
                case 12:
                    sqlStr.Append(" state = 12 and ");
                    break;
                case -1:
                    break;
            }

            //打印状态
            switch (searchCondition.printState)
            {
                // Code 0 means neither label is printed, 1 means only the logistics label, 2 only
                // the delivery note, and 3 both. A null flag counts as not printed. -1 and
                // unlisted codes add nothing.
                case 0:
                    sqlStr.Append("(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ");
                    break;
                case 1:
                    sqlStr.Append("isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ");
                    break;
                case 2:
                    sqlStr.Append("(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ");
                    break;
                case 3:
                    sqlStr.Append("isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ");
                    break;
                case -1:
                    break;
            }
            // 时间搜索条件
            switch (searchCondition.orderTimeValue)
            {
                // Cutoffs count whole days back from TaobaoTime and keep only the date part. Codes
                // 1, 3, 7 and 15 filter TradeTime over 1, 3, 7 and 15 days. Codes 2, 6, 14 and 30
                // filter payTime over 1, 3, 7 and 15 days respectively. -2 and unlisted codes add
                // nothing.
                case 1:
                    sqlStr.Append("TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 3:
                    sqlStr.Append("TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 7:
                    sqlStr.Append("TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case -2:
                    break;
                case 2:
                    sqlStr.Append("payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 6:
                    sqlStr.Append("payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 14:
                    sqlStr.Append("payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 15:
                    sqlStr.Append("TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 30:
                    sqlStr.Append("payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ");
                    break;
            }
            // 关键字搜索条件
            if (!string.IsNullOrEmpty(searchCondition.keyWord))
            {
                // A keyword with no comma runs a fuzzy search over several columns. A keyword with
                // a comma after its first character runs an exact list search. A keyword that
                // starts with a comma matches neither branch and adds no keyword clause.
                if (searchCondition.keyWord.IndexOf(",") < 0)
                {
                    string keyWord = searchCondition.keyWord;
                    string orderCode = string.Empty;
                    // A valid mobile number, or a Han-character text of at most five characters,
                    // triggers an extra lookup. Stored receiver fields are searched by fragments
                    // to find candidate shops, and GetOrderCode then asks the encryption DAO for
                    // the exact order codes in those shops.
                    if ((IsHanZi(searchCondition.keyWord)) || (IsHandset(searchCondition.keyWord)))
                    {
                        string type = string.Empty;
                        string text = string.Empty;
                        if (IsHandset(keyWord))
                        {
                            type = "mobilephone";
                            // Uses the first two digits and the two digits at positions 9–10 of
                            // the 11-digit number, e.g. 15000000012 gives '15' and '12'. The name
                            // branch below uses only the first character.
                            text = "(receiverMobile like '%" + keyWord.Substring(0, 2) + "%' and receiverMobile like '%" + keyWord.Substring(9, 2) + "%')";
                        }
                        else
                        {
                            type = "name";
                            text = "(receiverName like '%" + keyWord.Substring(0, 1) + "%')";
                        }
                        // The shop lookup scans all of bill_order and is not limited by the shop
                        // filter above. Its rows only supply the shop ids that GetOrderCode
                        // queries.
                        DataTable dtShopId = Session.GetDataTable("select distinct shopId from bill_order where " + text);
                        orderCode = GetOrderCode(dtShopId, keyWord, type);
                    }
                    // The order-code clause from the lookup is ORed with the plain LIKE matches
                    // inside one parenthesised group, so a hit on either side qualifies the order.
                    sqlStr.Append("(");
                    if (!string.IsNullOrEmpty(orderCode))
                    {
                        sqlStr.Append(orderCode + " or ");
                    }
                    sqlStr.Append(" buyerNick like '%" 
                                 + SqlText(searchCondition.keyWord) 
                               + "%' or receiverName like '%" 
                               + SqlText(searchCondition.keyWord) 
                               + "%' or logisticsNo like '%" 
                               + SqlText(searchCondition.keyWord) 
                               + "%' or orderCode like '%" 
                               + SqlText(searchCondition.keyWord) 
                               + "%' or Productname like '%" 
                               + SqlText(searchCondition.keyWord) 
                               + "%' or Outercode like '%"
                               + SqlText(searchCondition.keyWord) 
                               + "%' or receiverMobile like '%"
                               + SqlText(searchCondition.keyWord) + "%' ");

                    // Checks the schema for a productSellPropertys column on bill_order and adds a
                    // LIKE on it only when the column exists. The query therefore still runs on
                    // databases without that column. This schema lookup runs on every
                    // single-keyword search.
                    string strCount = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' "+
                        "and column_name='productSellPropertys'";
                    if (Session.ExecuteScalarToString(strCount) == "productSellPropertys")
                    {
                        sqlStr.Append("or productSellPropertys like '%" + SqlText(searchCondition.keyWord) + "%'");
                    }
                    sqlStr.Append(" ) and ");
                }
                else if (searchCondition.keyWord.IndexOf(",") > 0)
                {
                    // Splits the keyword on commas, skips empty parts and quotes each remaining
                    // part, e.g. "A1,,B2" gives 'A1','B2'. It then requires an exact match on
                    // order code, logistics number or receiver mobile.
                    string keyWordList = "";
                    string[] strserch = searchCondition.keyWord.Split(',');
                    for (int i = 0; i < strserch.Length; i++)
                    {
                        string keyWord = strserch[i];
                        if (!string.IsNullOrEmpty(keyWord))
                        {
                            keyWordList += "'";
                            keyWordList += SqlText(keyWord);
                            keyWordList += "',";
                        }
                    }
                        keyWordList = keyWordList.Trim(new char[] { ',' });
                        // The group ends in ")and" with no trailing space. The isDelete text
                        // appended next begins with a space, which keeps the two tokens apart.
                        sqlStr.Append("(orderCode in (" + keyWordList + ") or logisticsNo in ("+keyWordList+") or receiverMobile in("+keyWordList+") )and");
                }
            }
            //订单作废或还原
            if (searchCondition.orderState == 5)
            {
                // This clause is always present. Code 5 selects only voided orders, -1 selects
                // voided and live orders, and every other code selects live orders only.
                sqlStr.Append(" isDelete = 1 ");//作废
            }
            else if (searchCondition.orderState == -1)
            {
                sqlStr.Append(" (isDelete = 0 or isDelete = 1 )");//查询所有订单
            }
            else
            {
                sqlStr.Append(" isDelete = 0 ");
            }            
            //物流公司
            if (searchCondition.shipCompanyId != -1)
            {
                // shipCompanyId is matched against the buyerIMType column, which
                // UpdateOrderCompanyId writes. -1 means no filter.
                sqlStr.Append(" and buyerIMType=" + searchCondition.shipCompanyId );
            }
            //合并订单
            if (searchCondition.unite == 2)
            {
                // unite 2 excludes every order that GetUniteBillorderList reports as part of a
                // mergeable group for the same shop. That call also reloads billColumnList as a
                // side effect.
                OrderGridColumnAndDataEntity billorderListandData = GetUniteBillorderList(searchCondition.shopId);
                if (billorderListandData != null && billorderListandData.billOrderList != null && billorderListandData.billOrderList.Count > 0)
                {
                    StringBuilder sbCodes = new StringBuilder();
                    foreach (Bill_order order in billorderListandData.billOrderList)
                    {
                        sbCodes.Append("'" + SqlText(order.Ordercode) + "',");
                    }
                    sqlStr.Append("and orderCode not in(" + sbCodes.ToString().Trim(new char[] { ',' }) + ")");
                }
            }
            // 买家留言
            else if (searchCondition.unite == 3)
            {
                sqlStr.Append(" and buyerMessage <>'' or buyerMessage<>null ");
            }
            else if (searchCondition.unite == 4)
            {
                // unite 4 keeps orders whose buyerMessage is empty or null, while unite 3, above,
                // tests for a message being present.
                sqlStr.Append(" and (buyerMessage='' or buyerMessage is null) ");
            }
            // 商品件数
            else if (searchCondition.unite == 5)
            {
                // unite 5 and 6 split orders by item count: nums above 1 versus exactly 1. Other
                // unite values add no clause here.
                sqlStr.Append(" and nums > 1");
            }
            else if (searchCondition.unite == 6)
            {
                sqlStr.Append(" and nums = 1");
            }
            //省份同步
            string strCityTemp = string.Empty;
            // Each entry adds its own clause. A true key becomes "receiverprovinceid in (...)" and
            // a false key becomes "not in (...)". Ids are quoted and empty parts skipped, e.g. a
            // true key with "11,12" yields " and receiverprovinceid in ('11','12') ".
            if (searchCondition.dicProvinceId != null && searchCondition.dicProvinceId.Count > 0)
            {
                foreach (var province in searchCondition.dicProvinceId)
                {
                    string strProvinceId = string.Empty;
                    if (province.Key == true)
                    {
                        strCityTemp += " and receiverprovinceid in ";
                    }
                    else
                    {
                        strCityTemp += " and receiverprovinceid not in ";
                    }
                    string[] provinceStr = province.Value.Split(',');
                    for (int i = 0; i < provinceStr.Length; i++)
                    {
                        string provinceId = provinceStr[i];
                        if (!string.IsNullOrEmpty(provinceId))
                        {
                            strProvinceId += "'";
                            strProvinceId += SqlText(provinceId);
                            strProvinceId += "',";
                        }
                    }
                    strCityTemp += "(" + strProvinceId.Trim(new char[] { ',' }) + ") ";
                }
            }
            sqlStr.Append(strCityTemp);
            #endregion
            return sqlStr.ToString();
        }

        //获取订单列表
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchCondition)
        {
            // 设置表头
            string gridCode = string.Empty;
            // Picks the grid column set from the state. -1 and 5 share the SY grid, 0 and any
            // unlisted state use DFH, and the others have their own code. The columns come back
            // ordered by sortIndex.
            switch (searchCondition.orderState)
            {
                case -1:
                    gridCode += "gridCode = 'SY'";
                    break;
                case 0:
                    gridCode += "gridCode = 'DFH'";
                    break;
                case 1:
                    gridCode += "gridCode = 'DFK'";
                    break;
                case 2:
                    gridCode += "gridCode = 'YFH'";
                    break;
                case 3:
                    gridCode += "gridCode = 'TKZ'";
                    break;
                case 4:
                    gridCode += "gridCode = 'DPJ'";
                    break;
                case 5:
                    gridCode += "gridCode = 'SY'";
                    break;
                default:
                    gridCode += "gridCode = 'DFH'";
                    break;
            }
            gridCode += " order by sortIndex";
            var billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(gridCode);
            // Reloads every column definition into the shared field on each call, so the returned
            // entity and later readers see the same list.
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1");
            // 设置条件
            string searchCount = GetSearchSQLStr(searchCondition);
            //自定义数据组合排序方式
            if (searchCondition.combinationSort == "0")
            {
            }
            else if (searchCondition.combinationSort == "2")
            {
                // combinationSort "2" orders rows by product name, then by sell properties when
                // that column exists, then by item count, so identical products come out grouped
                // together.
                searchCount += " order by productName";
                if (Session.ExecuteScalarToString("select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'") == "productSellPropertys")
                {
                    searchCount += ",productSellPropertys";
                }
                searchCount += ",nums";
            }
            // Only combinationSort "0" consults the sort configuration. Values other than "0" and
            // "2" add no ORDER BY at all.
            if (searchCondition.combinationSort == "0")
            {

                string sort = string.Empty;
                string sortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "IxvonexOrderPrint", "SortType", "");
                if (string.IsNullOrEmpty(sortType))
                {
                    sortType = "ASC";
                }
                // The configured direction defaults to ASC. Anything other than DESC, compared
                // trimmed and case-insensitively, becomes ASC, so only those two keywords can
                // reach the SQL.
                sortType = string.Equals(sortType.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
                string SortColumn = ToolServer.ConfigData.GetUserConfig("AppConfig", "IxvonexOrderPrint", "SortColumn", "");

                // A configured SortColumn takes priority over sortingStyle. A comma list is split,
                // each name is trimmed and checked with IsColumnName, and each valid name gets the
                // same direction, e.g. "payTime, nums" with DESC gives "order by payTime DESC,nums
                // DESC". Names that fail the check are dropped without notice.
                if (!string.IsNullOrEmpty(SortColumn))
                {
                    sort = "order by ";
                    if (SortColumn.Contains(","))
                    {
                        string[] SortColumnArr = SortColumn.Trim(new char[] { ',' }).Split(new char[] { ',' });
                        if (SortColumnArr != null && SortColumnArr.Length > 0)
                        {
                            foreach (string SortColumnStr in SortColumnArr)
                            {
                                if (!string.IsNullOrEmpty(SortColumnStr) && IsColumnName(SortColumnStr.Trim()))
                                {
                                    sort += SortColumnStr.Trim() + " " + sortType + ",";
                                }
                            }
                        }
                    }
                    else if (IsColumnName(SortColumn.Trim()))
                    {
                        sort += SortColumn.Trim() + " " + sortType;
                    }
                    sort = sort.Trim(new char[] { ',' });
                    // If every configured name was rejected, sort is still the bare "order by "
                    // and nothing is appended. The query then stays unsorted rather than ending in
                    // an empty ORDER BY.
                    if (sort != "order by ")
                    {
                        searchCount += sort;
                    }
                }
                else
                {
                    // Without configuration, sortingStyle 0–6 sorts descending by trade time, pay
                    // time, pay account type, district, shipping type, logistics printed flag or
                    // delivery printed flag. Other values add no ordering.
                    switch (searchCondition.sortingStyle)
                    {
                        case 0:
                            searchCount += "order by TradeTime DESC";
                            break;

                        case 1:
                            searchCount += "order by payTime DESC";
                            break;
                        case 2:
                            searchCount += "order by payAcountType DESC";
                            break;
                        case 3:
                            searchCount += "order by receiverDistrict DESC";
                            break;
                        case 4:
                            searchCount += "order by shippingType DESC";
                            break;
                        case 5:
                            searchCount += "order by isLogisticsPrinted DESC";
                            break;
                        case 6:
                            searchCount += "order by isDeliveryPrinted DESC";
                            break;
                        default:
                            break;
                    }
                }
            }
            // 获取符合条件的记录    
           IList<Bill_order> billOrderList = null;
           // The page size comes from user config. A value that converts to 0 falls back to
           // _pageSize (2000), the same rule GetTotalPageCount uses.
           int pageSize = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "IxvonexPage", "IxvonexPageCount", ""));
           if (pageSize == 0)
           {
               pageSize = _pageSize;

           }
            // The filter and any ORDER BY are passed as one condition string with an empty
            // parameter array, and searchCondition.pageNum selects which page of pageSize rows
            // comes back.
            billOrderList = Session.GetEntityListByWhere<Bill_order>(searchCount, new object[0], searchCondition.pageNum, pageSize, true);
            
            return new OrderGridColumnAndDataEntity() { billGridColumnList = billGridColumnList, billOrderList = billOrderList, billColumnList = billColumnList };
        }

        //获取符合条件的页数
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            string searchCount = string.Empty;
            // Counts rows using the same condition as the list query but without any ORDER BY. The
            // WHERE is skipped only for an empty condition, which cannot happen because
            // GetSearchSQLStr always appends an isDelete clause.
            searchCount += "select Count(id) from bill_order ";
            string sqlStr = GetSearchSQLStr(orderListSearchCondition);
            if (!string.IsNullOrEmpty(sqlStr))
            {
                searchCount = searchCount + " where " + sqlStr;
            }
            orderCount = Session.ExecuteScalarToInt(searchCount);
            int pageSize = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "IxvonexPage", "IxvonexPageCount", ""));
            if (pageSize == 0)
            {
                pageSize = _pageSize;
            }
            int pageCount = 0;
            // Ceiling division. For example, 4001 orders at 2000 per page give 2 full pages plus a
            // remainder of 1, so 3 pages. Zero orders give 0 pages. The raw total also goes back
            // through orderCount.
            if (orderCount > 0)
            {
                pageCount = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                {
                    pageCount++;
                }
            }
            return pageCount;

        }

        /// <summary>
        /// 获取符合高级查询条件的订单
        /// </summary>
        /// <param name="highSearchCondition">搜索条件</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Builds the advanced-search condition as a chain of "... and " fragments closed by a
            // fixed isDelete clause that accepts both 0 and 1, so voided orders are included.
            // Unlike the simple search, orderState maps directly to the stored state, and the
            // result is neither paged nor sorted.
            string sqlStr = string.Empty;
            #region select * from bill_order where

            // 店铺
            if (highSearchCondition.shopId != 0)
            {
                sqlStr += " shopId = " + highSearchCondition.shopId + " and ";
            }
            //交易方式
            if (highSearchCondition.payType != -1)
            {
                // A payType of -1 means any pay account type. Other values are compared directly
                // with payAcountType.
                sqlStr += " payAcountType = " + highSearchCondition.payType + " and ";
            }
            // 订单状态
            switch (highSearchCondition.orderState)
            {
                case 0:
                    sqlStr += " state = 0 and ";
                    break;
                case 1:
                    sqlStr += " state = 1 and ";
                    break;
                case 2:
                    sqlStr += " state = 2 and ";
                    break;
                case 3:
                    sqlStr += " state = 3 and ";
                    break;
                case 4:
                    sqlStr += " state = 4 and ";
                    break;
                case 5:
                    sqlStr += " state = 5 and ";
                    break;
                case 6:
                    sqlStr += " state = 6 and ";
                    break;
                case 7:
                    sqlStr += " state = 7 and ";
                    break;
                case 8:
                    sqlStr += " state = 8 and ";
                    break;
                case 9:
                    sqlStr += " state = 9 and ";
                    break;
                case 10:
                    sqlStr += " state = 10 and ";
                    break;
                case 11:
                    sqlStr += " state = 11 and ";
                    break;
                case 12:
                    sqlStr += " state = 12 and ";
                    break;
                case -1:
                    break;
            }
            //退款状态
            if (highSearchCondition.refundState != -2)
            {
                // The "any" marker for refund state is -2, so passing -1 filters on refundState =
                // -1 rather than skipping the clause.
                sqlStr += " refundState = " + highSearchCondition.refundState + " and ";
            }
            // 快递打印状态
            if (highSearchCondition.expressPrintState != -1)
            {
                // The same pattern applies to all three print flags: 1 matches printed rows, while
                // any other value except -1 matches unprinted rows, with null counted as
                // unprinted.
                if (highSearchCondition.expressPrintState == 1)
                {
                    sqlStr += "isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ";
                }
                else
                {
                    sqlStr += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                }
            }
            // 交货单打印状态
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    sqlStr += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ";
                }
                else
                {
                    sqlStr += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                }
            }
            // 发货单打印状态
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    sqlStr += "isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ";
                }
                else
                {
                    sqlStr += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                }
            }
            // 是否评价
            if (highSearchCondition.evaluateState == 0)
            {
                // evaluateState 0 keeps appraiseState 0 or 1, and 1 keeps 2 or 3. Other values add
                // nothing.
                sqlStr += " (appraiseState = 0 or appraiseState =1) and ";
            }
            else if (highSearchCondition.evaluateState == 1)
            {
                sqlStr += " (appraiseState = 3 or appraiseState=2 ) and ";
            }
            // remarkColor above 0 filters that exact flag. 0 means no flag, matching 0 or null.
            // Negative values add nothing.
            if (highSearchCondition.remarkColor > 0)
            {
                sqlStr += " orderRemarkFlag= " + highSearchCondition.remarkColor + " and ";
            }
            else if (highSearchCondition.remarkColor == 0)
            {
                sqlStr += " (orderRemarkFlag=0 or orderRemarkFlag is null)  and ";
            }
            if (highSearchCondition.orderType > 0)
            {
                sqlStr += " billtype=" + highSearchCondition.orderType + " and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                // The text fields from here on are substring matches (LIKE '%text%') with quotes
                // escaped. Only receiverPhone, below, also allows exact matches.
                sqlStr += " orderCode like '%" + SqlText(highSearchCondition.orderCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                sqlStr += " buyerNick like '%" + SqlText(highSearchCondition.buyerNick) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                sqlStr += " productName like '%" + SqlText(highSearchCondition.productName) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                sqlStr += " outerCode like '%" + SqlText(highSearchCondition.productCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                // As in the simple search, the first character of the receiver name finds
                // candidate shops, and the order codes from GetOrderCode are ORed with a LIKE on
                // the stored name. Substring(0, 1) cannot fail here because empty names are
                // skipped above.
                DataTable codeDT = Session.GetDataTable("select distinct shopId from bill_order where (receiverName like '%" + SqlText(highSearchCondition.receiverName.Substring(0, 1)) + "%')");
                string text = GetOrderCode(codeDT, highSearchCondition.receiverName, "name");
                sqlStr += "(";
                if (!string.IsNullOrEmpty(text))
                {
                    sqlStr += "(" + text + ") or ";
                }
                sqlStr += " receiverName like '%" + SqlText(highSearchCondition.receiverName) + "%') and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                sqlStr += "(";
                // Only an 11-character phone triggers the fragment lookup, using its first two and
                // last two characters; no mobile-number pattern is checked here. Any phone value
                // also matches exactly on receiverPhone or receiverMobile.
                if (highSearchCondition.receiverPhone.Length == 11)
                {
                    DataTable codeDT = Session.GetDataTable("select distinct shopId from bill_order where (receiverMobile like '%" + SqlText(highSearchCondition.receiverPhone.Substring(0, 2)) + "%' and receiverMobile like '%" + SqlText(highSearchCondition.receiverPhone.Substring(9, 2)) + "%')");
                    string text = GetOrderCode(codeDT, highSearchCondition.receiverPhone, "mobilephone");
                    if (!string.IsNullOrEmpty(text))
                    {
                        sqlStr += "(" + text + ") or ";
                    }
                }
                sqlStr += " (receiverPhone = '" + SqlText(highSearchCondition.receiverPhone) +
                          "' or receiverMobile= '" + SqlText(highSearchCondition.receiverPhone) + "')) and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                sqlStr += " receiverStreetAddress like '%" + SqlText(highSearchCondition.receiverAddress) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                sqlStr += " buyerMessage like '%" + SqlText(highSearchCondition.buyerMessage) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.TradeCode))
            {
                sqlStr += " tradeCode like '%" + SqlText(highSearchCondition.TradeCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.paypalAccount))
            {
                sqlStr += " payAcount like '%" + SqlText(highSearchCondition.paypalAccount) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                sqlStr += " logisticsNo like '%" + SqlText(highSearchCondition.logisticsNo) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                sqlStr += " orderRemark like '%" + SqlText(highSearchCondition.sellerRemark) + "%' and ";
            }
            // 收货人所在地区
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                // Province, city and district build nested LIKE patterns. Each level repeats the
                // province text, then the city text, with % between and around them, e.g. province
                // A and city B give '%A%B%'. When several levels are set, all their patterns are
                // ANDed together.
                sqlStr += " receiverDistrict like '%" + SqlText(highSearchCondition.addressProvince) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                sqlStr += " receiverDistrict like '%" + SqlText(highSearchCondition.addressProvince) + "%" + SqlText(highSearchCondition.addressCity) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                sqlStr += " receiverDistrict like '%" + SqlText(highSearchCondition.addressProvince) + "%" + SqlText(highSearchCondition.addressCity) + "%" + SqlText(highSearchCondition.addressDistrict) + "%' and ";
            }
            //订单时间
            if (highSearchCondition.orderTimeState != -1)
            {
                // The trade, pay and delivery windows format dates with DateTime.ToString() in the
                // current culture. The print window below uses an explicit yyyy-MM-dd HH:mm:ss
                // format. BETWEEN includes both ends.
                sqlStr += " TradeTime between '" + highSearchCondition.orderStartTime.ToString() + "' and '" + highSearchCondition.orderEndTime.ToString() + "' and ";
            }
            //支付时间
            if (highSearchCondition.payTimeState != -1)
            {
                sqlStr += " payTime between '" + highSearchCondition.payStartTime.ToString() + "' and '" + highSearchCondition.payEndTime.ToString() + "' and ";
            }
            //发货时间
            if (highSearchCondition.sendtTimeState != -1)
            {
                sqlStr += " deliveryTime between '" + highSearchCondition.sendStartTime.ToString() + "' and '" + highSearchCondition.sendEndTime.ToString() + "' and ";
            }
            //打单时间
            if (highSearchCondition.printTimeState != -1)
            {
                sqlStr += " logisticsPrintTime between '" +
                          highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" +
                          highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }
            //省份
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                // Each comma-separated province becomes an ORed LIKE on receiverDistrict. The
                // trailing " or " is removed by trimming spaces, then 'r' characters, then 'o'
                // characters, e.g. "... like '%X%' or " becomes "... like '%X%'". The group is
                // then closed with ") and".
                sqlStr += "(";
                string[] provinceStr = highSearchCondition.Province.Split(',');
                foreach (string str in provinceStr)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        sqlStr += " receiverDistrict like '%" + SqlText(str) + "%' or ";
                    }
                }
                sqlStr = sqlStr.TrimEnd();
                sqlStr = sqlStr.TrimEnd(new char[] { 'r' });
                sqlStr = sqlStr.TrimEnd(new char[] { 'o' });
                sqlStr += ") and";
            }
            sqlStr += " (isDelete = 0 or isDelete = 1)";
            #endregion
            // 获取符合条件的记录
            return Session.GetEntityListByWhere<Bill_order>(sqlStr);
        }

        /// <summary>
        /// 获取合单列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // 设置表头
            string gridCode = string.Empty;
            // Finds merge candidates among live state = 1 orders with no deliveryPrintNo. An order
            // qualifies when it shares receiver name, mobile, district and street address with at
            // least one other such order. With no shop given, the orders must also share a shop.
            // Columns come from the DFH grid.
            gridCode += "gridCode = 'DFH'";
            gridCode += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(gridCode, null, true);
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", null, true);

            // 设置条件
            string sqlStr = string.Empty;
            string selectStr = string.Empty;
            if (shopId != 0)
            {
                sqlStr += " shopId = " + shopId + " and ";
            }
            sqlStr += " state = 1 and ";
            sqlStr += "deliveryPrintNo is null and ";
            sqlStr += " isDelete = 0 ";
            
            // 获取符合条件的记录
            IList<Bill_order> ls_Order = new List<Bill_order>();
            // A shopId of 0 leaves shop out of the condition, so the else branch adds shopid to
            // the grouping to keep each group within one shop. This Contains test is how the two
            // cases are told apart.
            if (sqlStr.Contains("shopId"))
            {
                // The grouped query reads only the grouped key columns named in the string array,
                // giving one representative per group with more than one order. Each
                // representative then drives a parameterised query that fetches the full rows of
                // its group.
                selectStr = sqlStr + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                IList<Bill_order> billorderList = Session.GetEntityListByWhere<Bill_order>(selectStr, null, new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);
                if (billorderList != null && billorderList.Count > 0)
                {
                    foreach (Bill_order order in billorderList)
                    {
                        selectStr = sqlStr + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        IList<Bill_order> billorderList1 = Session.GetEntityListByWhere<Bill_order>(selectStr, new string[] { order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress });
                        foreach (Bill_order order1 in billorderList1)
                        {
                            ls_Order.Add(order1);
                        }
                    }
                }
            }
            else
            {
                selectStr = sqlStr + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> billorderList = Session.GetEntityListByWhere<Bill_order>(selectStr, null, new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress", "shopId" }, true);
                if (billorderList != null && billorderList.Count > 0)
                {
                    foreach (Bill_order order in billorderList)
                    {
                        selectStr = sqlStr + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        // An object array is needed here because Shopid is an int, passed
                        // alongside the four string keys.
                        IList<Bill_order> billorderList1 = Session.GetEntityListByWhere<Bill_order>(selectStr, new object[] { order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress,order.Shopid });
                        foreach (Bill_order order1 in billorderList1)
                        {
                            ls_Order.Add(order1);
                        }
                    }
                }
            }
            // The combined list is sorted by Receivername ascending, so one recipient's orders sit
            // next to each other. The cast works because ls_Order was created as a List, and the
            // new Bill_order only supplies its type to the comparer.
            if (ls_Order != null && ls_Order.Count > 0)
            {
                Bill_order order = new Bill_order();
                var comparer = new jalrero.IxvonexOrderPrint.Common.Reverser<Bill_order>(order.GetType(), "Receivername", jalrero.IxvonexOrderPrint.Common.ReverserInfo.Direction.Ascending);
                ((List<Bill_order>)ls_Order).Sort(comparer);
            }
            return new OrderGridColumnAndDataEntity() { billGridColumnList = billGridColumnList, billOrderList = ls_Order, billColumnList = billColumnList };
        }

        /// <summary>
        /// 根据订单编号获取订单
        /// </summary>
        /// <param name="orderCodes">订单编号列表</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Appends each escaped code followed by "','", then trims the trailing quote and
            // comma. For example, ["A","B"] gives "in ('A','B','" before trimming and orderCode in
            // ('A','B') after.
            string sqlWhere = "orderCode in ('";
            for (int i = 0; i < orderCodes.Count; i++)
            {
                sqlWhere += SqlText(orderCodes[i]) + "','";                
            }

            sqlWhere = sqlWhere.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(sqlWhere);
        }

        /// <summary>
        /// 根据订单ID获取订单
        /// </summary>
        /// <param name="ids">订单ID列表</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            // Same construction for numeric ids, which end up quoted, e.g. [3, 8] gives id in
            // ('3','8'). The extra true argument goes to Session along with the empty parameter
            // array.
            string sqlWhere = "id in ('";
            for (int i = 0; i < ids.Count; i++)
            {
                sqlWhere += ids[i].ToString() + "','";
            }

            sqlWhere = sqlWhere.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(sqlWhere, new object[0], true);
        }

        /// <summary>
        /// 根据订单编号获取订单产品列表
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            // The order code is passed as parameter {0}, so no escaping is needed here.
            string sqlWhere = "ordercode={0}";
            return Session.GetEntityListByWhere<Bill_orderProduct>(sqlWhere, orderCode);
        }

        /// <summary>
        /// 根据订单ID获取订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            // Returns the first row matching a parameterised id condition, whereas
            // GetBillOrderById loads by primary key.
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        /// <summary>
        /// 根据运单号获取订单信息
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Returns every order sharing the logistics number, since one waybill number can
            // appear on several rows. The value is passed as a parameter.
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            // Sets isDelete = 1 one order at a time, with no shared transaction. A failing id is
            // logged and skipped, and the remaining ids are still processed.
            if (codeList == null) { return; }
            foreach (int orderId in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(orderId);
                    order.Isdelete = 1;
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("废弃订单:" + orderId + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 还原订单
        /// </summary>
        /// <param name="codeList"></param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // The inverse of AbandonOrder: it sets isDelete back to 0 per order, logging each
            // failure and continuing with the next id.
            if (codeList == null) { return; }
            foreach (int orderId in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(orderId);
                    order.Isdelete = 0;
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("废弃订单:" + orderId + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置物流或发货单打印状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // A null list returns false. Otherwise the result is true even if some updates failed,
            // because each failure is only logged.
            if (orderIdList == null) { return false; }

            foreach (int orderId in orderIdList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(orderId);
                    // isLogistisc selects which single flag is written, so changing the logistics
                    // and delivery print flags takes two calls. Printed is stored as 1 and
                    // unprinted as 0.
                    if (isLogistisc)
                    {
                        order.Islogisticsprinted = isPrinted ? 1 : 0;
                    }
                    else
                    {
                        order.Isdeliveryprinted = isPrinted ? 1 : 0;
                    }
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                }
            }

            return true;
        }
        /// <summary>
        /// 根据订单编号获取订单信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            // Primary-key load, the same lookup SaveOrderDetail uses before merging edits.
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 获取订单的总数量和3个月前的订单数量
        /// </summary>
        /// <param name="totalCount">总数</param>
        /// <param name="monthCount">3个月前的订单数</param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            string strSQL = "select count(id) from bill_order";
            totalCount = Session.ExecuteScalarToInt(strSQL);
            // totalCount is always assigned. monthCount is written only when the total is under
            // 50000; otherwise the caller's value comes back unchanged through ref. The
            // three-month cutoff uses the local clock with a full timestamp.
            if (totalCount < 50000)
            {
                strSQL = "select count(id) from bill_order where tradetime <'" + System.DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = Session.ExecuteScalarToInt(strSQL);
            }
        }

        /// <summary>
        /// 删除已删除店铺的订单
        /// </summary>
        public void DelOrder()
        {
            // Reads the Session once into a local so that every query and the transaction calls
            // below go through that one object.
            Renrafen.DataUtil.Session Session = this.Session;
            try
            {
                string strSQL = string.Empty;
                string strSQL2 = string.Empty;
                //当前系统下店铺
                var shops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new int[] { SysHelper.CurrSysId });
                //订单中shopId
                if (shops != null && shops.Count > 0)
                {
                    // Reads the distinct shop ids present in bill_order. The loop below then
                    // removes each id that belongs to a shop of the current system, leaving the
                    // ids of orders whose shop no longer exists.
                    var OrderShopIds = Session.GetEntityListByWhere<Bill_order>("1=1 group by shopid having count(shopid) >0", null, new string[] { "shopid" });
                    IList<int> arrNoDelShopId = new List<int>();
                    if (OrderShopIds != null && OrderShopIds.Count > 0)
                    {
                        foreach (Bill_order order in OrderShopIds)
                        {
                            if (!arrNoDelShopId.Contains(order.Shopid))
                            {
                                arrNoDelShopId.Add(order.Shopid);
                            }                            
                        }
                    }
                    foreach (Sys_shop shop in shops)
                    {
                        if (arrNoDelShopId != null && arrNoDelShopId.Count > 0 && arrNoDelShopId.Contains(shop.Id))
                        {
                            arrNoDelShopId.Remove(shop.Id);
                        }
                    }
                    if (arrNoDelShopId != null && arrNoDelShopId.Count > 0)
                    {
                        foreach (int shopId in arrNoDelShopId)
                        {
                            // Passes are counted at 2000 orders each, e.g. 4500 orders give 3
                            // passes. Each pass asks DeleteOrders for page 1 again, because the
                            // previous pass already deleted the rows that were on it.
                            int count = Session.ExecuteScalarToInt("select count(id) from bill_order where shopid=" + shopId);
                            int page = count / 2000;
                            if (count % 2000 > 0)
                            {
                                page = page + 1;
                            }
                            for (int i = 1; i <= page; i++)
                            {
                                DeleteOrders("shopid="+shopId, 1);
                            }
                            Renrafen.CommonUtil.Log.WriteLog("删除店铺id为：" + shopId + "的订单数量：" + count + "单");
                        }
                    }
                }
                else
                {
                    // When the current system has no shops at all, every product row and then
                    // every order row is deleted in one transaction, products first. A failure
                    // rolls both deletes back.
                    try
                    {
                        Session.BeginTransaction();
                        strSQL2 = "delete from bill_orderProduct";
                        strSQL = "delete from bill_order";
                        Session.ExecuteNonQuery(strSQL2);
                        Session.ExecuteNonQuery(strSQL);
                        Session.Commit();
                    }
                    catch (Exception ex)
                    {
                        Session.Rollback();
                        Renrafen.CommonUtil.Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
                    }                  
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
                return;
            }
        }

        private void DeleteOrders(string sqlStr, int page)
        {
            Renrafen.DataUtil.Session Session = this.Session;
            string strSQL = string.Empty;
            // Reads only the id column of up to 2000 orders matching the condition. Inside one
            // transaction it then deletes each order's product rows before the order itself.
            var orders = Session.GetEntityListByWhere<Bill_order>(sqlStr, null, new string[] { "id" }, page, 2000,true);
            if (orders == null || orders.Count == 0)
            {
                return;
            }
            try
            {
                Session.BeginTransaction();
                foreach (Bill_order order in orders)
                {
                    strSQL = "delete from bill_orderProduct where bill_order_id =" + order.Id;
                    Session.ExecuteNonQuery(strSQL);
                    strSQL = "delete from bill_order where id =" + order.Id;
                    Session.ExecuteNonQuery(strSQL);
                }
                // Short-name records are deleted with the same condition string, e.g. shopid=7, so
                // that column must exist on bill_itemShortName. Any error rolls back the whole
                // page and is logged rather than thrown.
                Session.DeleteByWhere<Bill_itemShortName>(sqlStr);
                Session.Commit();
            }
            catch (Exception ex)
            {
                Session.Rollback();
                Renrafen.CommonUtil.Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
            }
        }

        private string[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            StringBuilder col = new StringBuilder();
            // Takes bill_order's real column names from the schema of a full select. If that
            // yields nothing, the fixed list below is used instead.
            DataTable dt = Session.GetDataTable("select * from bill_order");
            if (dt != null)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    col.Append(dc.ColumnName + ",");
                }
            }
            string[] array = null;
            StringBuilder sb = new StringBuilder();
            string[] arrDbCol = null;
            if (col != null && !string.IsNullOrEmpty(col.ToString()) && col.ToString().IndexOf(',') > 0)
            {
                arrDbCol = col.ToString().Trim(new char[] { ',' }).Split(new char[] { ',' });
            }
            if (arrDbCol == null || arrDbCol.Length < 1)
            {
                arrDbCol = new string[] { "id",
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
                    "printShopid","isPackage",   
                    "productSellPropertys",
                    "receiverName",
                    "isDeliveryPrinted",
                    "orderType",
                    "deliveryPrintNo"

                }; }
            // The result always starts with id, shopid and orderRemarkFlag. It then adds each grid
            // column's database name, matched case-insensitively, e.g. a grid code of ordercode
            // picks up orderCode; a printCode grid column maps to deliveryPrintNo. With no grid
            // columns the method returns null.
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                sb.Append("id,shopid,orderRemarkFlag,");
                foreach (Bill_gridColumn billGridColumn in billGridColumnList)
                {
                    if (billGridColumn != null)
                    {
                        foreach (string dbcol in arrDbCol)
                        {
                            if (dbcol.ToLower() == billGridColumn.Columncode.ToLower())
                            {
                                sb.Append(dbcol + ",");
                            }
                            else if (billGridColumn.Columncode == "printCode" && dbcol == "deliveryPrintNo")
                            {
                                sb.Append((dbcol) + ",");
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                array = sb.ToString().Trim(new char[] { ',' }).Split(new char[] { ',' });
            }
            return array;
        }

        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {

            // Only the first input column can be kept. On that pass each of the nine fixed columns
            // is added once, either as that input column when the codes match or as a default with
            // sortIndex 1–9. Every later pass finds all nine present and adds nothing, so the
            // output has nine columns.
            IList<Bill_gridColumn> gridColumnList = new List<Bill_gridColumn>();
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (Bill_gridColumn billGridColumn in billGridColumnList)
                {
                    if (gridColumnList.ToList().Find(p => p.Columncode == "orderCode") == null)
                    {
                        if (billGridColumn.Columncode == "orderCode")
                        {
                            gridColumnList.Add(billGridColumn);
                        }
                        else
                        { gridColumnList.Add(new Bill_gridColumn() { Columnname = "订单编号", Columncode = "orderCode", Sortindex = 1 }); }
                    }
                    if (gridColumnList.ToList().Find(p => p.Columncode == "buyerNick") == null)
                    {
                        if (billGridColumn.Columncode == "buyerNick")
                        {
                            gridColumnList.Add(billGridColumn);
                        }
                        else
                        {
                            gridColumnList.Add(new Bill_gridColumn() { Columnname = "买家昵称", Columncode = "buyerNick", Sortindex = 2 });
                        }
                    }
                    if (gridColumnList.ToList().Find(p => p.Columncode == "logisticsCompany") == null)
                    {
                        if (billGridColumn.Columncode == "logisticsCompany")
                        {
                            gridColumnList.Add(billGridColumn);
                        }
                        else
                        {
                            gridColumnList.Add(new Bill_gridColumn() { Columnname = "快递公司", Columncode = "logisticsCompany", Sortindex = 3 });
                        }

                    }
                    if (gridColumnList.ToList().Find(p => p.Columncode == "logisticsNo") == null)
                    {
                        if (billGridColumn.Columncode == "logisticsNo")
                        {
                            gridColumnList.Add(billGridColumn);
                        }
                        else
                        {
                            gridColumnList.Add(new Bill_gridColumn() { Columnname = "运单号", Columncode = "logisticsNo", Sortindex = 4 });
                        }
                    }

                    if (gridColumnList.ToList().Find(p => p.Columncode == "receiverName") == null)
                    {
                        if (billGridColumn.Columncode == "receiverName")
                        {
                            gridColumnList.Add(billGridColumn);
                        }
                        else
                        {
                            gridColumnList.Add(new Bill_gridColumn() { Columnname = "收件人", Columncode = "receiverName", Sortindex = 5 });
                        }
                    }
                    if (gridColumnList.ToList().Find(p => p.Columncode == "receiverDistrict") == null)
                    {
                        if (billGridColumn.Columncode == "receiverDistrict")
                        {
                            gridColumnList.Add(billGridColumn);
                        }
                        else
                        {
                            gridColumnList.Add(new Bill_gridColumn() { Columnname = "收货人所在地区", Columncode = "receiverDistrict", Sortindex = 6 });
                        }
                    }
                    if (gridColumnList.ToList().Find(p => p.Columncode == "receiverStreetAddress") == null)
                    {
                        if (billGridColumn.Columncode == "receiverStreetAddress")
                        {
                            gridColumnList.Add(billGridColumn);
                        }
                        else
                        {
                            gridColumnList.Add(new Bill_gridColumn() { Columnname = "街道地址", Columncode = "receiverStreetAddress", Sortindex = 7 });
                        }
                    }
                    if (gridColumnList.ToList().Find(p => p.Columncode == "receiverPhone") == null)
                    {
                        if (billGridColumn.Columncode == "receiverPhone")
                        {
                            gridColumnList.Add(billGridColumn);
                        }
                        else
                        {
                            gridColumnList.Add(new Bill_gridColumn() { Columnname = "电话", Columncode = "receiverPhone", Sortindex = 8 });
                        }
                    }
                    if (gridColumnList.ToList().Find(p => p.Columncode == "receiverMobile") == null)
                    {
                        if (billGridColumn.Columncode == "receiverMobile")
                        {
                            gridColumnList.Add(billGridColumn);
                        }
                        else
                        {
                            gridColumnList.Add(new Bill_gridColumn() { Columnname = "手机", Columncode = "receiverMobile", Sortindex = 9 });
                        }
                    }
                }
            }
            else
            {
                // A null or empty input is returned as it is, with no default columns added.
                gridColumnList = billGridColumnList;
            }         
            return gridColumnList;
        }
        public IList<Bill_order> GetOrdersByState()
        {
            // Collects distinct printBatchTime values of state 1 or 2 orders, newest first. It
            // walks back one month at a time, for at most six months, until 200 values are
            // gathered, and an empty month stops the walk early.
            List<Bill_order> orderPrintCountList = new List<Bill_order>();
            int pageIndex = 0;
            int pageSize = 200;
            while ((orderPrintCountList == null || orderPrintCountList.Count < 200) && pageIndex < 6)
            {
                // Window pageIndex runs from pageIndex+1 months ago to pageIndex months ago, e.g.
                // pageIndex 0 covers the last month up to now.
                DateTime dateTime1 = DateTime.Now.AddMonths(-(pageIndex + 1 )); //1,2
                DateTime dateTime2 = DateTime.Now.AddMonths(-pageIndex); //0,1

                var newTime = Session.GetEntityListByWhere<Bill_order>(
                       "(state=1 or state=2) and printBatchTime between '" + dateTime1.ToString("yyyy-MM-dd HH:mm:ss") +
                       "' AND '" + dateTime2.ToString("yyyy-MM-dd HH:mm:ss") +
                       "' group by printBatchTime order by printBatchTime desc", null, new string[] { "printBatchTime" }, 1, pageSize);
                if (newTime == null || newTime.Count <= 0)
                {
                    break;
                }
                orderPrintCountList.AddRange(newTime);
                // The page size shrinks by what each month returned, e.g. 150 in the first month
                // leaves 50 for the second. Reaching 200 ends the loop.
                pageSize -= newTime.Count;
                pageIndex++;
            }
            return orderPrintCountList;
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            string sqlWhere = string.Empty;
            // Returns orders of state 1 or 2 from printed batches, newest batch first. The result
            // can be narrowed to one batch time, passed as parameter {0}, and to a set of page
            // indexes.
            sqlWhere = "(state=1 or state=2) and printBatchTime is not null";
            if (!string.IsNullOrEmpty(printTime))
            {
                sqlWhere += " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                // printIndex may be a comma list ("1,3" gives in('1','3')), an ascending range
                // ("2-4" gives in(2,3,4)), or a single value. A range that is not strictly
                // ascending, or whose ends convert to 0, is matched as literal text, e.g. "4-2"
                // gives in('4-2').
                if (printIndex.Contains(","))
                {
                    string strPrint = "";
                    string[] strSplits = printIndex.Split(',');
                    if (strSplits.Length > 0)
                    {
                        for (int i = 0; i < strSplits.Length; i++)
                        {
                            strPrint += "'";
                            strPrint += SqlText(strSplits[i]);
                            if (i == strSplits.Length - 1)
                            {
                                strPrint += "'";
                            }
                            else
                            {
                                strPrint += "',";
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(strPrint))
                    {
                        strPrint = strPrint.Trim(new char[] { ',' });
                    }
                    sqlWhere += " and printPageIndex in(" + strPrint + ")";
                }
                else if (printIndex.Contains("-"))
                {
                    string strPrint = string.Empty;
                    int begin = 0;
                    int end = 0;
                    string[] strSplits = printIndex.Split('-');
                    if (strSplits.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(strSplits[0]))
                        {
                            begin = Renrafen.CommonUtil.DataConvert.ToInt(strSplits[0]);
                        }
                        if (!string.IsNullOrEmpty(strSplits[1]))
                        {
                            end = Renrafen.CommonUtil.DataConvert.ToInt(strSplits[1]);
                        }
                    }
                    if (begin != 0 && end != 0 && begin < end)
                    {
                        for (int i = begin; i <= end; i++)
                        {
                            strPrint += i.ToString() + ",";
                        }
                        if (!string.IsNullOrEmpty(strPrint))
                        {
                            strPrint = strPrint.Trim(new char[] { ',' });
                        }
                        sqlWhere += " and printPageIndex in(" + strPrint + ")";
                    }
                    else
                    {
                        sqlWhere += " and printPageIndex in('" + SqlText(printIndex) + "')";
                    }
                }
                else
                {
                    sqlWhere += " and printPageIndex in('" + SqlText(printIndex) + "')";
                }
            }
            sqlWhere += " order by printBatchTime desc";
            // printTime is always passed as the parameter. When it is empty the condition holds no
            // {0}, so the value goes unused.
            return Session.GetEntityListByWhere<Bill_order>(sqlWhere, printTime);
        }

        /// <summary>
        /// 根据订单编号获取物流单号数
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            // Parameterised lookup that returns the first matching row for the order code.
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
        }
        #region 订单智能分拣
        public DataTable GetDistrictIdAndCompanyId()
        {
            // Delegates to a new ShipSortingDao for the current system id; that DAO defines the
            // table's columns.
            ShipSortingDao sortsDao = new ShipSortingDao();
            return sortsDao.GetDistrictIdAndCompanyId(SysHelper.CurrSysId);
        }

        public DataTable GetOrderInfo()
        {
            // Selects only state = 1 orders, returning order code, receiver district id and the
            // buyerIMType value that UpdateOrderCompanyId rewrites.
            string sql = "select ordercode,receiverDistrictID,buyerIMType from bill_order where state=1";
            return Session.GetDataTable(sql);
        }

        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            // Sets buyerIMType on every row with that order code. The integer is concatenated as
            // is, and the code is quote-escaped.
            string sql = "update bill_order set buyerIMType=" + companyId + " where ordercode='" + SqlText(orderCode) + "'";
            Session.ExecuteNonQuery(sql);
        }

        public Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            // Each call creates its own SplitRecordDao and delegates the lookup to it, as
            // InsertOrUpdate below does for writes.
            SplitRecordDao splitRecordDao=new SplitRecordDao();
            return splitRecordDao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        public void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record)
        {
            SplitRecordDao splitRecordDao = new SplitRecordDao();
            splitRecordDao.InsertOrUpdate(record);
        }
        #endregion

        public void UpdateBillOrderStatusByOrderCode(string orderCode,int state)
        {
            var Session = this.Session;
            try
            {
                // The single update runs in its own transaction. On failure it rolls back and logs
                // without throwing, so callers get no error signal.
                Session.BeginTransaction();
                string strSQL = "update bill_order set state=" + state +" where ordercode='" + SqlText(orderCode)+"'";
                Session.ExecuteNonQuery(strSQL);
                Session.Commit();
            }
            catch (Exception e)
            {
                Session.Rollback();
                Renrafen.CommonUtil.Log.WriteLog(e);
            }

        }
        /// <summary>
        /// 判断是否为汉字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsHanZi(string value)
        {
            bool isHanZi = false;
            // Only the first character decides, because the loop breaks on index 0 either way. The
            // result is true when that character lies in 0x4E00–0x9FBB, the CJK unified ideograph
            // block, and the whole value has at most five characters. An empty string gives false,
            // and "a" followed by Han characters also fails.
            char[] c = value.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (0x4E00 <= c[i] && c[i] <= 0x9FBB)
                {
                    isHanZi = true;
                    break;
                }
                else
                {
                    isHanZi = false;
                    break;
                }
            }
            return value.Length <= 5 && isHanZi;
        }


        /// <summary>
        /// 正则表达式匹配手机号码
        /// </summary>
        /// <param name="str_handset"></param>
        /// <returns></returns>
        private bool IsHandset(string str_handset)
        {
            // Matches exactly 11 digits: a leading 1, a second and third digit from the listed
            // pairs (for example any 13x or 18x, or 15x except 154), then 8 more digits. Spaces,
            // separators or a country prefix make it fail.
            return System.Text.RegularExpressions.Regex.IsMatch(str_handset, @"^[1](([3][0-9])|([4][0,1,4-9])|([5][0-3,5-9])|([6][2,5,6,7])|([7][0-8])|([8][0-9])|([9][0-3,5-9]))[0-9]{8}$");
        }

        public string GetOrderCode(DataTable dtShopId, string text, string type)
        {
            // For each shop row, asks the encryption DAO for order codes matching the text under
            // the given type ("name" or "mobilephone" at the call sites). Non-empty results are
            // joined with commas inside orderCode in(...), e.g. results r1 and r2 give "
            // (orderCode in(r1,r2))  ". The DAO's text is inserted as is. No rows or no results
            // yield an empty string, which callers treat as no extra clause.
            string StrShopId = string.Empty;
            if (dtShopId != null && dtShopId.Rows.Count > 0)
            {
                for (int i = 0; i < dtShopId.Rows.Count; i++)
                {
                    string orderCode = _encryptAndDecryptDataDao.GetOrderCode(Renrafen.CommonUtil.DataConvert.ToInt(dtShopId.Rows[i]["shopId"]), type, text);
                    if (!string.IsNullOrEmpty(orderCode))
                    {
                        StrShopId += orderCode + ",";
                    }
                }
            }
            if (!string.IsNullOrEmpty(StrShopId))
            {
                return " (orderCode in(" + StrShopId.Trim(new char[] { ',' }) + "))  ";
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
