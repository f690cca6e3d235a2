/*
 * Reads and writes the order tables (bill_order, bill_orderProduct and the short-name tables)
 * through Session, and builds SQL condition text for the order grid. GetSearchSqlStr turns an
 * OrderListSearchConditionEntity into one condition string. Both GetOrderListColumnAndData and
 * GetTotalPageCount use that string, so a page list and its page count filter the same rows. The
 * advanced-search methods build their conditions from an OrderListHighSearchConditionEntity with
 * two copies of the same code. When a receiver name, phone or address is searched, KmsSearchBatch
 * first asks the remote PddOpenKmsSearchBatch service for search text, and that text is matched
 * against the encrypt* columns. Both list methods reset the billColumnList field, and the page
 * size falls back to _pageSize when the configured value converts to 0.
 */
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.Common.Extension;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using OBLALIA.Request;
using OBLALIA.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.Dao
{
    /// <summary>
    /// Every query and update here goes through the Session member. Most conditions are built as
    /// raw SQL text, joined by SplitJointSqlStr, with string values passed through EscapeSqlValue
    /// first.
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// Used only by SaveProductShortName and SaveProductSkuShortName. Every other method
        /// reaches the database through Session.
        /// </summary>
        IManageShortTitleDao _manageShortTitleDao;

        /// <summary>
        /// Shared instance state. Both GetOrderListColumnAndData and GetUniteBillorderList reload
        /// every bill_column row into this field, and the first calls the second when the unite
        /// filter is 2. The last load wins, and calls on one instance share the field.
        /// </summary>
        IList<Bill_column> billColumnList;

        /// <summary>
        /// Fallback rows-per-page. The three paged methods, and the two page-count methods, use it
        /// whenever the PDDPageCount user config converts to 0.
        /// </summary>
        int _pageSize = 2000;

        /// <summary>
        /// The short-title DAO is supplied from outside, so this class only forwards short-name
        /// saves to it.
        /// </summary>
        public OrderListDao(IManageShortTitleDao manageShortTitleDao)
        {
            this._manageShortTitleDao = manageShortTitleDao;
        }

        /// <summary>
        /// 根据订单Id查询订单详细信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // Fills a composite entity with the order row and its product rows. shopId is copied
            // only when the order exists.
            OrderAndProductDetailEntity entity = new OrderAndProductDetailEntity();
            // The order is loaded by primary key.
            Bill_order billOrder = Session.GetEntityByKey<Bill_order>(orderId, true);
            // Products are matched on bill_order_id through the {0} placeholder, which is bound
            // from the object array instead of being pasted into the text. This query runs whether
            // or not the order was found.
            IList<Bill_orderProduct> productList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", new object[] { orderId }, true);
            entity.billOrder = billOrder;
            entity.billOrderProductList = productList;
            if (billOrder != null)
            {
                entity.shopId = billOrder.Shopid;
            }
            return entity;
        }

        /// <summary>
        /// 保存订单详情信息
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Reloads the stored row and copies only the editable fields listed below onto it.
            // Every other column keeps its stored value, whatever the caller's entity holds. The
            // stored entity, not the argument, is returned.
            Bill_order ordDb = Session.GetEntityByKey<Bill_order>(billOrder.Id, true);
            if (ordDb != null)
            {
                ordDb.Buyermessage = billOrder.Buyermessage;
                ordDb.Logisticscompanyid = billOrder.Logisticscompanyid;
                ordDb.Logisticscompany = billOrder.Logisticscompany;
                ordDb.Logisticsno = billOrder.Logisticsno;
                ordDb.Receivername = billOrder.Receivername;
                ordDb.Receivermobile = billOrder.Receivermobile;
                ordDb.Receiverdistrict = billOrder.Receiverdistrict;
                ordDb.Receiverdistrictid = billOrder.Receiverdistrictid;
                ordDb.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                ordDb.Receiverphone = billOrder.Receiverphone;
                ordDb.Receiverzip = billOrder.Receiverzip;
                ordDb.Sellercompany = billOrder.Sellercompany;
                ordDb.Invoicename = billOrder.Invoicename;
                ordDb.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;
                ordDb.Buyercustom1 = billOrder.Buyercustom1;
                ordDb.Buyercustom2 = billOrder.Buyercustom2;
                ordDb.Buyercustom3 = billOrder.Buyercustom3;
                ordDb.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                ordDb.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
                ordDb.ProductSellPropertys = billOrder.ProductSellPropertys;
                ordDb.ProductSellPropertys = billOrder.ProductSellPropertys;
                ordDb.PddReceiverDistrict = billOrder.PddReceiverDistrict;
                ordDb.PddReceiverStreetAddress = billOrder.PddReceiverStreetAddress;
                // The three encrypted receiver fields are copied along with the plain receiver
                // fields, so both forms stay in step in the stored row.
                ordDb.EncryptReceiverName = billOrder.EncryptReceiverName;
                ordDb.EncryptReceiverPhone = billOrder.EncryptReceiverPhone;
                ordDb.EncryptReceiverAddress = billOrder.EncryptReceiverAddress;
            }
            // Any update failure is turned into a new Exception with a fixed message. Callers see
            // only that message, not the cause.
            try
            {
                Session.UpdateByKey<Bill_order>(ordDb);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
            return ordDb;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="bill_order"></param>
        public void SaveOrder(Bill_order bill_order)
        {
            // Unlike SaveOrderDetail, this writes the caller's whole entity by key, so every
            // mapped column takes the value the caller holds.
            try
            {
                Session.UpdateByKey<Bill_order>(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }

        /// <summary>
        /// 保存商品详情
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            // Writes the whole product entity by key. A failure is rethrown with the same fixed
            // message as the order saves.
            try
            {
                Session.UpdateByKey<Bill_orderProduct>(product);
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
            // Reports success as a bool and logs the failure message, instead of throwing like the
            // Save methods above.
            try
            {
                _manageShortTitleDao.Update(orderProductShortName, false);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存商品简称失败，原因：" + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="orderProductShortName"></param>
        /// <returns></returns>
        public bool SaveProductSkuShortName(Bill_skuShortName orderProductShortName)
        {
            // SKU-level twin of SaveProductShortName. It goes through UpdateBySku on the same DAO
            // and also returns false after logging a failure.
            try
            {
                _manageShortTitleDao.UpdateBySku(orderProductShortName, false);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存商品简称失败，原因：" + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds one SearchInput per keyword, sends them in one PddOpenKmsSearchBatch request for
        /// the shop, and returns the TextList from the reply. It returns null when the reply, its
        /// Response or its TextList is missing. Callers always test for null and for a count above
        /// zero before they use element 0.
        /// </summary>
        public IList<KmsSearchText> KmsSearchBatch(string keyword, int shopid)
        {
            // One flag covers the whole keyword. If any comma-separated item has a non-digit
            // character, every item is sent as "simple". For example, "13800001111,abc" sends both
            // items as simple text, and the digits go unchanged.
            bool isNumber = true;
            if (!string.IsNullOrEmpty(keyword))
            {
                // IndexOf > 0 treats a comma in the first position as no list. A keyword such as
                // ",123" is scanned as one string, the comma fails char.IsNumber, and the keyword
                // becomes simple.
                if (keyword.IndexOf(",") > 0)
                {
                    foreach (string item in keyword.Split(','))
                    {
                        string text = item;
                        for (int i = 0; i < text.Length; i++)
                        {
                            // char.IsNumber accepts any Unicode numeric character, so full-width
                            // digits also count as a number here.
                            if (!char.IsNumber(text[i]))
                            {
                                isNumber = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    string text = keyword;
                    for (int i = 0; i < text.Length; i++)
                    {
                        if (!char.IsNumber(text[i]))
                        {
                            isNumber = false;
                            break;
                        }
                    }
                }
            }

            // Stays null unless the service returns a text list, and null is what callers get on
            // any missing part of the reply.
            IList<KmsSearchText> kmsSearchTextLst = null;
            IList<SearchInput> inputList = new List<SearchInput>();
            // The same first-position rule as above decides whether the keyword is split into
            // several inputs or sent as one.
            if (keyword.IndexOf(",") > 0)
            {
                foreach (var item in keyword.Split(','))
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        SearchInput searchInput = new SearchInput();
                        if (isNumber)
                        {
                            // Only all-digit items longer than three characters are sent as phone
                            // input.
                            if (item.Length > 3)
                            {
                                // Substring(3, Length - 3) drops the first three characters. For
                                // example, "13812345678" is sent as "12345678" with Type "phone".
                                searchInput.Input = item.Substring(3, item.Length - 3);
                                searchInput.Type = "phone";
                            }
                        }
                        else
                        {
                            // Non-numeric items keep their full text and are sent as "simple".
                            searchInput.Input = item;
                            searchInput.Type = "simple";
                        }
                        inputList.Add(searchInput);
                    }
                }
            }
            else
            {
                SearchInput searchInput = new SearchInput();
                // The single-keyword path uses the same rules as the list path above. Here the
                // local keyword variable itself is shortened before it is assigned.
                if (isNumber)
                {
                    if (keyword.Length > 3)
                    {
                        // For example, "15900001234" becomes "00001234". The shortened value is
                        // local to this method, so callers still hold the full keyword.
                        keyword = keyword.Substring(3, keyword.Length - 3);
                        searchInput.Input = keyword;
                        searchInput.Type = "phone";
                    }
                }
                else
                {
                    searchInput.Input = keyword;
                    searchInput.Type = "simple";
                }
                inputList.Add(searchInput);
            }

            // All inputs go in one batch request. The returned TextList is read in the callers by
            // index, and only GetSearchSqlStr's list branches use more than the first element.
            PddOpenKmsSearchBatchRequest ps = new PddOpenKmsSearchBatchRequest();
            ps.InputList = inputList;
            // Network call made through the shared ToolServer with the shop id. Its own failure
            // handling is not dealt with here.
            var pddOpenKmsSearchBatchResponse = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.PddOpenKmsSearchBatch(ps, shopid);
            // Each level of the reply is tested for null, so a failed or empty reply simply yields
            // null.
            if (pddOpenKmsSearchBatchResponse != null && pddOpenKmsSearchBatchResponse.Response != null && pddOpenKmsSearchBatchResponse.Response.TextList != null)
            {
                kmsSearchTextLst = pddOpenKmsSearchBatchResponse.Response.TextList;
            }
            return kmsSearchTextLst;
        }
        /// <summary>
        /// 根据条件查询订单列表及对应列表
        /// </summary>
        /// <param name="orderListSearchCondition"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            // Returns three things for the grid: the column layout for the tab, every bill_column
            // row, and one page of orders filtered by GetSearchSqlStr and ordered by the rules
            // below.
            string mySqlStr = string.Empty;
            string conditionStr = string.Empty;
            // Chooses the column layout code from orderState. -1, 4 and 5 give 'SY'. 0 and any
            // unlisted value give 'DFH'. 1 gives 'DFK'. 2 and 3 give 'YFH'.
            switch (orderListSearchCondition.orderState)
            {
                case -1:
                    conditionStr += "gridCode = 'SY'";
                    break;
                case 0:
                    conditionStr += "gridCode = 'DFH'";
                    break;
                case 1:
                    conditionStr += "gridCode = 'DFK'";
                    break;
                case 2:
                    conditionStr += "gridCode = 'YFH'";
                    break;
                case 3:
                    conditionStr += "gridCode = 'YFH'";
                    break;
                case 4:
                    conditionStr += "gridCode = 'SY'";
                    break;
                case 5:
                    conditionStr += "gridCode = 'SY'";
                    break;
                default:
                    conditionStr += "gridCode = 'DFH'";
                    break;
            }
            // The ordering travels inside the condition text that is passed to
            // GetEntityListByWhere, so the columns come back in sortIndex order.
            conditionStr += " order by sortIndex";
            // An empty parameter array is passed because the condition holds no {n} placeholders.
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(conditionStr, new object[] { }, true);
            // "1=1" loads every bill_column row into the shared field. GetUniteBillorderList may
            // replace it again during the next call.
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[] { }, true);
            // The same builder feeds GetTotalPageCount, which keeps the page count in step with
            // the rows listed.
            mySqlStr = GetSearchSqlStr(orderListSearchCondition);
            // A combinationSort other than "-1" is appended verbatim after "order by". Otherwise
            // the user config decides the order, and sortingStyle is used only when no config
            // column is set.
            if (orderListSearchCondition.combinationSort != "-1")
            {
                mySqlStr = mySqlStr + " order by " + orderListSearchCondition.combinationSort;
            }
            else
            {
                string sortColumn = string.Empty;
                // One direction from config applies to every sort column, and it defaults to "ASC"
                // when the config value is empty.
                string sortType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDorderprint", "SortType", "");
                if (string.IsNullOrEmpty(sortType))
                {
                    sortType = "ASC";
                }
                // SortColumn may be one column or a comma list. Grid names are mapped to stored
                // columns below.
                string configSortColumn = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDorderprint", "SortColumn", "");
                if (!string.IsNullOrEmpty(configSortColumn))
                {
                    sortColumn = "order by ";
                    // Name mapping differs by branch. The list branch maps printNo, sfremark,
                    // printPage and printTimeGroup and drops deliveryState. The single-column
                    // branch maps only printPage and printTimeGroup, and it compares exact case.
                    if (configSortColumn.Contains(","))
                    {
                        // Trim(',') removes stray commas at either end, and Distinct stops a
                        // column from being sorted twice. For example, ",printNo,printNo," yields
                        // the single item "printNo".
                        string[] sortColumns = configSortColumn.Trim(',').Split(',');
                        if (sortColumns != null && sortColumns.Length > 0)
                        {
                            foreach (string item in sortColumns.Distinct())
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    // Every check here ignores case except the printNo test, which
                                    // needs that exact spelling.
                                    if (item.ToLower() != "deliverystate")
                                    {
                                        if (item == "printNo")
                                        {
                                            if (item == "printNo")
                                            {
                                                // Example trace with sortType ASC.
                                                // "printNo,printPage,deliveryState,receiverName"
                                                // produces "order by Deliveryprintno
                                                // ASC,printPageIndex ASC,receiverName ASC".
                                                // deliveryState is skipped, and the trailing comma
                                                // is trimmed below.
                                                sortColumn += "Deliveryprintno " + sortType + ",";
                                                continue;
                                            }
                                        }
                                        else if (item.ToLower() == "sfremark")
                                        {
                                            // The sfremark grid column sorts on buyerEmail, the
                                            // same column that unite filters 10 and 11 test.
                                            sortColumn += "buyerEmail " + sortType + ",";
                                        }
                                        else if (item.ToLower() == "printpage")
                                        {
                                            // The page-number grid column sorts on the stored
                                            // printPageIndex column.
                                            sortColumn += "printPageIndex " + sortType + ",";
                                        }
                                        else if (item.ToLower() == "printTimeGroup".ToLower())
                                        {
                                            // The print-batch grid column sorts on PrintBatchTime,
                                            // the same column GetOrdersByState groups by.
                                            sortColumn += "PrintBatchTime " + sortType + ",";
                                        }
                                        else
                                        {
                                            sortColumn += item + " " + sortType + ",";
                                        }
                                    }

                                }
                            }
                        }

                    }
                    else
                    {
                        // Single-column configs get only these two renames, and any other name is
                        // sorted on as written.
                        if (configSortColumn == "printPage")
                            configSortColumn = "printPageIndex";
                        if (configSortColumn == "printTimeGroup")
                            configSortColumn = "PrintBatchTime";
                        sortColumn += configSortColumn + " " + sortType;
                    }
                    // Removes the comma left after the last column in the list branch.
                    sortColumn = sortColumn.Trim(',');
                    // An empty joinStr joins the order clause with two spaces. When there are no
                    // conditions, the result is the order clause alone.
                    mySqlStr = SplitJointSqlStr(mySqlStr, sortColumn, "");
                }
                else
                {
                    // Fallback order when no SortColumn config is set. Every style sorts
                    // descending on one column, and an unknown style adds no ordering.
                    switch (orderListSearchCondition.sortingStyle)
                    {
                        case 0:
                            mySqlStr = SplitJointSqlStr(mySqlStr, "order by tradetime DESC", "");
                            break;
                        case 1:
                            mySqlStr = SplitJointSqlStr(mySqlStr, "order by payTime DESC", "");
                            break;
                        case 2:
                            mySqlStr = SplitJointSqlStr(mySqlStr, "order by payAcountType DESC", "");
                            break;
                        case 3:
                            mySqlStr = SplitJointSqlStr(mySqlStr, "order by receiverDistrict DESC", "");
                            break;
                        case 4:
                            mySqlStr = SplitJointSqlStr(mySqlStr, "order by shippingType DESC", "");
                            break;
                        case 5:
                            mySqlStr = SplitJointSqlStr(mySqlStr, "order by isLogisticsPrinted DESC", "");
                            break;
                        case 6:
                            mySqlStr = SplitJointSqlStr(mySqlStr, "order by isDeliveryPrinted DESC", "");
                            break;
                        default:
                            break;
                    }
                }
            }
            IList<Bill_order> billOrderList = null;
            // Rows per page come from user config. The converted value 0 falls back to 2000.
            int perCount = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDPage", "PDDPageCount", ""));
            // The same fallback appears in both page-count methods. Keep them equal or the page
            // counts will not match the lists.
            if (perCount == 0)
                perCount = _pageSize;
            try
            {
                // pageNum and perCount are passed to the paged query, so only one page of orders
                // is loaded.
                billOrderList = Session.GetEntityListByWhere<Bill_order>(mySqlStr, new object[] { }, orderListSearchCondition.pageNum, perCount, true);
            }
            catch (Exception e)
            {
                // A failure is recognised by its message text. Only a message that contains this
                // database-size text leads to a retry limited to the last month. Any other error
                // leaves billOrderList null, and that null is returned.
                if (e.Message.Contains("数据库文件大于配置的最大数据库大小"))
                {
                    string temp = string.Empty;
                    // A condition that already holds a trade-time cutoff from GetSearchSqlStr has
                    // that date swapped for one month before TaobaoTime.
                    if (mySqlStr.Contains("tradetime > '"))
                    {
                        // The offset 13 is the length of "tradetime > '", so the 10 characters
                        // read are the yyyy-MM-dd date that follows it. Replace then changes every
                        // copy of that date text in the string.
                        string dateTime = mySqlStr.Substring(mySqlStr.IndexOf("tradetime > '") + 13, 10);
                        temp = mySqlStr.Replace(dateTime, Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        // With no cutoff present, a one-month trade-time condition is put in
                        // front, joined by "and".
                        temp = "tradetime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd") + "' and ";
                        temp = temp + mySqlStr;
                    }
                    // A modal message box opens from this data layer and blocks until it is
                    // closed. The retry runs after that.
                    MessageBox.Show("当前历史订单太多，大于配置的最大数据库大小，将只查询最近一个月的订单！");
                    billOrderList = Session.GetEntityListByWhere<Bill_order>(temp, new object[] { }, orderListSearchCondition.pageNum, perCount, true);
                }
                // Logged for every caught failure, including the size case after its retry. An
                // exception thrown by the retry itself leaves the catch block.
                Log.WriteLog("捕捉到查询失败日志：" + e.Message);
            }
            // billGridColumnList and billColumnList are set even when the order query failed.
            return new OrderGridColumnAndDataEntity { billGridColumnList = billGridColumnList, billOrderList = billOrderList, billColumnList = billColumnList };
        }

        /// <summary>
        /// Cuts the string at the last occurrence of value, dropping it and all after it. For
        /// example, "(a or b or" becomes "(a or b ". It returns the input unchanged when value is
        /// absent.
        /// </summary>
        private string RemoveLastChar(string str, string value)
        {
            int lastIndex = str.LastIndexOf(value);
            if (lastIndex != -1)
            {
                return str.Substring(0, lastIndex);
            }
            return str;
        }

        /// <summary>
        /// Joins two condition fragments with joinStr between spaces. When the old text is empty,
        /// the new fragment is returned alone, so the first condition never starts with "and". For
        /// example, "shopId=5" and "state=1" give "shopId=5 and state=1".
        /// </summary>
        private string SplitJointSqlStr(string oldSqlStr, string sqlStr, string joinStr)
        {
            if (!string.IsNullOrEmpty(oldSqlStr))
            {
                sqlStr = oldSqlStr + " " + joinStr + " " + sqlStr;
            }
            return sqlStr;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal. For example,
        /// "it's" becomes "it''s". A null value is returned as null, and no other character is
        /// changed.
        /// </summary>
        private string EscapeSqlValue(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the condition text without the "where" keyword, so callers can put it after
        /// "where" or pass it to GetEntityListByWhere. Conditions are joined with "and" in this
        /// order: shop, state, print flags, time window, keyword, deleted flag, unite filter,
        /// carrier id, then provinces.
        /// </summary>
        private string GetSearchSqlStr(OrderListSearchConditionEntity orderListSearchCondition)
        {
            string mySqlStr = string.Empty;
            // Shop id 0 means every shop, so no shop condition is added.
            if (orderListSearchCondition.shopId != 0)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "shopId=" + orderListSearchCondition.shopId, "and");
            }
            // orderState and the stored state differ. 0 gives state=1 and 1 gives state=0, 2 stays
            // 2, 3 gives state=5 and 4 gives state=3, and 7 to 12 map to themselves. -1, 5, 6 and
            // unlisted values add no state condition, and 5 is handled below through isDelete.
            switch (orderListSearchCondition.orderState)
            {
                case 0:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state=1", "and");
                    break;
                case 1:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state=0", "and");
                    break;
                case 2:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state=2", "and");
                    break;
                case 3:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state=5", "and");
                    break;
                case 4:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state=3", "and");
                    break;
                case 7:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state=7", "and");
                    break;
                case 8:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state=8", "and");
                    break;
                case 9:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state=9", "and");
                    break;
                case 10:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state=10", "and");
                    break;
                case 11:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state=11", "and");
                    break;
                case 12:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state=12", "and");
                    break;
                default:
                    break;
            }
            // printState 0 needs neither flag set, 1 only the logistics flag, 2 only the delivery
            // flag, and 3 both. A null flag counts as not printed.
            switch (orderListSearchCondition.printState)
            {
                case 0:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null)", "and");
                    break;
                case 1:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null)", "and");
                    break;
                case 2:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1", "and");
                    break;
                case 3:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "isLogisticsPrinted = 1 and isDeliveryPrinted =1", "and");
                    break;
                default:
                    break;
            }
            string orderTime = string.Empty;
            string payTime = string.Empty;
            // Even values select trade time and odd ones pay time, with some exceptions. 1, 3, 7
            // and 15 limit trade time to 1, 3, 7 and 15 days. 2, 6, 14 and 30 limit pay time to 1,
            // 3, 7 and 15 days. 0, 4 and 5 add nothing.
            switch (orderListSearchCondition.orderTimeValue)
            {
                case -2:
                case -1:
                    // The default window of -1 or -2 adds a two-month trade-time limit only when
                    // the tab is not orderState 0 and no keyword is given. Keyword searches and
                    // that tab reach all history.
                    if ((orderListSearchCondition.orderState != 0) && string.IsNullOrEmpty(orderListSearchCondition.keyWord))
                    {
                        orderTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddMonths(-2).ToString("yyyy-MM-dd");
                    }
                    break;
                case 0:
                    break;
                case 1:
                    // Dates are cut to yyyy-MM-dd, so the cutoff is midnight. A one-day window
                    // taken at any hour today therefore covers all of yesterday and today.
                    orderTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd");
                    break;

                case 2:
                    payTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd");
                    break;
                case 3:
                    orderTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd");
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    payTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd");
                    break;
                case 7:
                    orderTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd");
                    break;
                case 14:
                    payTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd");
                    break;
                case 15:
                    orderTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd");
                    break;
                case 30:
                    payTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd");
                    break;
                default:
                    break;
            }
            // Dates are compared as quoted text with ">", and GetOrderListColumnAndData's size
            // fallback searches for this exact "tradetime > '" form.
            if (!string.IsNullOrEmpty(orderTime))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "tradetime > '" + orderTime + "'", "and");
            }
            if (!string.IsNullOrEmpty(payTime))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "paytime > '" + payTime + "'", "and");
            }
            // Keyword search takes one of two routes. A single keyword, or any keyword with CJK
            // ideographs, is matched per field. A comma list of other text is turned into IN
            // lists.
            if (!string.IsNullOrEmpty(orderListSearchCondition.keyWord))
            {
                string temp = string.Empty;
                // The escaped form goes into SQL, while KmsSearchBatch gets the raw keyword
                // because it is sent to the service, not into SQL.
                var keyWord = EscapeSqlValue(orderListSearchCondition.keyWord);
                // Called for every keyword, whichever field is chosen. Only the Receiver and
                // ReceiverPhone fields and the all-fields search use its result.
                IList<KmsSearchText> kmsSearchText = KmsSearchBatch(orderListSearchCondition.keyWord, orderListSearchCondition.shopId);
                // The range matches any run of common CJK ideographs, so a name with commas still
                // takes the single-keyword route.
                var regex = new Regex(@"[一-龥]+");
                // A keyword whose first character is a comma and that has no ideographs meets
                // neither branch, because IndexOf returns 0. For example, ",123" adds no keyword
                // condition.
                if (orderListSearchCondition.keyWord.IndexOf(",") < 0 || regex.IsMatch(orderListSearchCondition.keyWord))
                {
                    // infoName "-1" means search many fields with partial matches, and any other
                    // value means an exact match on one field. Unknown field names add nothing.
                    if (orderListSearchCondition.infoName != "-1")
                    {
                        switch (orderListSearchCondition.infoName)
                        {
                            case "OrderCode":
                                mySqlStr = SplitJointSqlStr(mySqlStr, "orderCode = '" + keyWord + "'", "and");
                                break;
                            case "Receiver":
                                // A receiver-name match also accepts encrypted names containing
                                // the first search text from the service.
                                if (kmsSearchText != null && kmsSearchText.Count > 0)
                                {
                                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverName = '" + keyWord + "' or encryptReceiverName like '%" + EscapeSqlValue(kmsSearchText[0].SearchText) + "%')", "and");
                                }
                                else
                                {
                                    mySqlStr = SplitJointSqlStr(mySqlStr, "receiverName = '" + keyWord + "'", "and");
                                }
                                break;
                            case "LogisticsNo":
                                mySqlStr = SplitJointSqlStr(mySqlStr, "logisticsNo = '" + keyWord + "'", "and");
                                break;
                            case "ReceiverPhone":
                                // A phone keyword matches either phone column exactly, or an
                                // encrypted phone containing the first search text.
                                if (kmsSearchText != null && kmsSearchText.Count > 0)
                                {
                                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverPhone = '" + keyWord + "' or receiverMobile = '" + keyWord + "' or encryptReceiverPhone like '%" + EscapeSqlValue(kmsSearchText[0].SearchText) + "%')", "and");
                                }
                                else
                                {
                                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverPhone = '" + keyWord + "' or receiverMobile = '" + keyWord + "')", "and");
                                }
                                break;
                            case "Shorttitle":
                                mySqlStr = SplitJointSqlStr(mySqlStr, "Shorttitle = '" + keyWord + "'", "and");
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // The all-fields search wraps every partial match in one parenthesised OR
                        // group in temp. That group is closed below and joined with "and" after
                        // the switch.
                        temp += "(buyerNick like '%" + keyWord + "%'  or logisticsNo like '%" + keyWord + "%' or orderCode like '%" + keyWord + "%' or Productname like '%" + keyWord + "%' or Outercode like '%" + keyWord + "%'" +
                                                                     " or logisticscompany like '%" + keyWord + "%'" +
                                                                     " or receiverName like '%" + keyWord + "%' or receiverMobile like '%" + keyWord + "%' or receiverstreetaddress like '%" + keyWord + "%' or receiverdistrict like '%" + keyWord + "%'";
                        //询单列可能有可能没有
                        string inquiryColumnSql = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                        // Asks INFORMATION_SCHEMA whether bill_order has a productSellPropertys
                        // column, so the query works on databases that lack it. This extra query
                        // runs on every all-fields keyword search.
                        string numName = Session.ExecuteScalarToString(inquiryColumnSql);
                        if (numName == "productSellPropertys")
                        {
                            temp += " or productSellPropertys like '%" + keyWord + "%'";
                        }
                        // Encrypted name and phone columns join the same OR group, matched against
                        // the first search text only.
                        if (kmsSearchText != null && kmsSearchText.Count > 0)
                        {
                            var searchText = EscapeSqlValue(kmsSearchText[0].SearchText);
                            temp += "  or encryptReceiverName like '%" + searchText + "%' or encryptReceiverPhone like '%" + searchText + "%'";
                        }
                        temp += ")";
                    }
                }

                else if (keyWord.IndexOf(",") > 0 && !regex.IsMatch(keyWord))
                {
                    // The list route. Each non-empty item becomes a quoted entry. For example,
                    // "A1,B2,,C3" gives "'A1','B2','C3'". The items come from the escaped keyword,
                    // so their quotes are already doubled.
                    string noLst = string.Empty;
                    // Splitting the escaped text, not the raw keyword, is what keeps each entry
                    // safe inside its quotes.
                    var splitStrings = keyWord.Split(',');
                    for (var j = 0; j < splitStrings.Length; ++j)
                    {
                        var singleKeyWord = splitStrings[j];
                        // Empty items from doubled or trailing commas are skipped, so no empty
                        // code is searched.
                        if (!string.IsNullOrEmpty(singleKeyWord))
                        {
                            noLst += "'";
                            noLst += singleKeyWord;
                            noLst += "',";
                        }
                    }
                    noLst = noLst.Trim(',');
                    // Only OrderCode, LogisticsNo and ReceiverPhone have a list form. Receiver and
                    // Shorttitle lists add no condition.
                    if (orderListSearchCondition.infoName != "-1")
                    {
                        switch (orderListSearchCondition.infoName)
                        {
                            case "OrderCode":
                                mySqlStr = SplitJointSqlStr(mySqlStr, "orderCode" + " in (" + noLst + ")", "and");
                                break;
                            case "LogisticsNo":
                                mySqlStr = SplitJointSqlStr(mySqlStr, "logisticsNo" + " in (" + noLst + ")", "and");
                                break;
                            case "ReceiverPhone":
                                // Every search text returned for the list adds its own
                                // encrypted-phone OR clause, not just the first.
                                if (kmsSearchText != null && kmsSearchText.Count > 0)
                                {
                                    string searchTextList = string.Empty;
                                    var searchSqlStr = string.Empty;
                                    foreach (var item in kmsSearchText)
                                    {
                                        searchTextList += "'";
                                        searchTextList += EscapeSqlValue(item.SearchText);
                                        searchTextList += "',";
                                        // searchSqlStr starts with " or", so it is placed right
                                        // after the IN clauses inside one parenthesised group.
                                        searchSqlStr += " or encryptReceiverPhone like '%" + EscapeSqlValue(item.SearchText) + "%'";
                                    }
                                    if (!string.IsNullOrEmpty(searchTextList))
                                    {
                                        searchTextList = searchTextList.Trim(',');
                                    }
                                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverPhone in (" + noLst + ") or receiverMobile in (" + noLst + ") " + searchSqlStr + ")", "and");
                                }
                                else
                                {
                                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverPhone in (" + noLst + ") or receiverMobile in (" + noLst + "))", "and");
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Without a chosen field, the list matches order code, outer code or
                        // logistics number, all three as IN lists.
                        temp += "(orderCode in (" + noLst + ") or Outercode in(" + noLst + ") or logisticsNo in (" + noLst + ")  ";
                        // When the service returns texts, the quoted texts are also matched
                        // against receiverMobile, and each one adds an encrypted-phone partial
                        // match.
                        if (kmsSearchText != null && kmsSearchText.Count > 0)
                        {
                            string searchTextList = string.Empty;
                            var searchSqlStr = string.Empty;
                            foreach (var item in kmsSearchText)
                            {
                                searchTextList += "'";
                                searchTextList += EscapeSqlValue(item.SearchText);
                                searchTextList += "',";
                                searchSqlStr += " or encryptReceiverPhone like '%" + EscapeSqlValue(item.SearchText) + "%'";
                            }
                            if (!string.IsNullOrEmpty(searchTextList))
                            {
                                searchTextList = searchTextList.Trim(',');
                            }
                            // searchTextList has had its trailing comma trimmed, so the IN list is
                            // well formed whenever a text came back.
                            temp += " or receiverMobile in(" + searchTextList + ") " + searchSqlStr;

                        }

                        temp += ")";
                    }
                }
                // temp is filled only by the two all-fields routes, so single-field searches have
                // already joined their condition above.
                if (!string.IsNullOrEmpty(temp))
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, temp, "and");
                }
            }

            // orderState 5 lists only deleted orders, -1 lists both, and every other value,
            // including states with no case above, lists only non-deleted ones.
            if (orderListSearchCondition.orderState == 5)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "isDelete=1", "and");
            }
            else if (orderListSearchCondition.orderState != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "isDelete=0", "and");
            }
            // Extra grid filter. Each value adds at most one condition, and unknown values add
            // nothing.
            switch (orderListSearchCondition.unite)
            {
                case 2:
                    // Value 2 hides orders that share a recipient with another pending order. This
                    // call runs a grouped query per group and also resets billColumnList.
                    OrderGridColumnAndDataEntity uniteBillOrderEntity = GetUniteBillorderList(orderListSearchCondition.shopId);
                    if (uniteBillOrderEntity != null && uniteBillOrderEntity.billOrderList != null && uniteBillOrderEntity.billOrderList.Count > 0)
                    {
                        // Order codes are escaped one by one and joined as a NOT IN list. The step
                        // is skipped when no shared-recipient orders exist.
                        StringBuilder notInStr = new StringBuilder();
                        foreach (var item in uniteBillOrderEntity.billOrderList)
                        {
                            notInStr.Append("'" + EscapeSqlValue(item.Ordercode) + "',");
                        }
                        mySqlStr = SplitJointSqlStr(mySqlStr, "orderCode not in(" + notInStr.ToString().Trim(',') + ")", "and");
                    }
                    break;
                case 3:
                    // Values 3 and 4 are opposite tests. A message counts as present only when it
                    // is neither empty nor null.
                    mySqlStr = SplitJointSqlStr(mySqlStr, "buyerMessage <>'' and buyerMessage is not null", "and");
                    break;
                case 4:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(buyerMessage='' or buyerMessage is null)", "and");
                    break;
                case 5:
                    // Values 5 and 6 split orders on the nums column: more than one, or exactly
                    // one.
                    mySqlStr = SplitJointSqlStr(mySqlStr, "nums>1", "and");
                    break;
                case 6:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "nums=1", "and");
                    break;
                case 7:
                    // Values 7 to 9 test riskControlStatus and billType for fixed values.
                    mySqlStr = SplitJointSqlStr(mySqlStr, "riskControlStatus=1", "and");
                    break;
                case 8:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "billType=0", "and");
                    break;
                case 9:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "billType=1", "and");
                    break;
                case 10:

                    // Values 10 and 11 test buyerEmail, the column the sfremark sort also uses. A
                    // null buyerEmail counts with '0'.
                    mySqlStr = SplitJointSqlStr(mySqlStr, "buyerEmail='1'", "and");
                    break;
                case 11:

                    mySqlStr = SplitJointSqlStr(mySqlStr, "(buyerEmail='0' or buyerEmail is null)", "and");
                    break;
                case 12:

                    mySqlStr = SplitJointSqlStr(mySqlStr, "Promiselogisticscode is not null", "and");
                    break;
                case 13:

                    mySqlStr = SplitJointSqlStr(mySqlStr, "Promisedeliverytime is not null", "and");
                    break;
                case 14:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "GroupStatus=0 ", "and");
                    break;
                case 15:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "GroupStatus=1 ", "and");
                    break;
                case 16:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "Promisewrapper is not null ", "and");
                    break;
                case 17:
                    // DATEDIFF(SECOND, GETDATE(), LastShipTime) is positive while LastShipTime is
                    // still ahead of the database clock. Values 17 to 20 keep orders due within 3,
                    // 6, 12 or 24 hours. For example, 60*60*3 is 10800 seconds.
                    mySqlStr = SplitJointSqlStr(mySqlStr, "DATEDIFF(SECOND,GETDATE(),LastShipTime) BETWEEN 0 AND 60*60*3", "and");
                    break;
                case 18:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "DATEDIFF(SECOND,GETDATE(),LastShipTime) BETWEEN 0 AND 60*60*6", "and");
                    break;
                case 19:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "DATEDIFF(SECOND,GETDATE(),LastShipTime) BETWEEN 0 AND 60*60*12", "and");
                    break;
                case 20:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "DATEDIFF(SECOND,GETDATE(),LastShipTime) BETWEEN 0 AND 60*60*24", "and");
                    break;
                case 21:
                    // Value 21 keeps orders with at least a full day left, and value 22 keeps
                    // orders whose LastShipTime has already passed.
                    mySqlStr = SplitJointSqlStr(mySqlStr, "DATEDIFF(SECOND,GETDATE(),LastShipTime)>=60*60*24", "and");
                    break;
                case 22:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "DATEDIFF(SECOND,GETDATE(),LastShipTime)<0", "and");
                    break;
                case 23:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "GiftType=1", "and");
                    break;
                case 24:
                    // In SQL, a null GiftType makes "!=1" unknown, so orders with no GiftType are
                    // returned by neither 23 nor 24.
                    mySqlStr = SplitJointSqlStr(mySqlStr, "GiftType!=1", "and");
                    break;
                default:
                    break;
            }

            // The carrier filter tests buyerIMType, the same column that UpdateOrderCompanyId
            // writes and GetOrderInfo reads.
            if (orderListSearchCondition.shipCompanyId != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "buyerIMType=" + orderListSearchCondition.shipCompanyId, "and");
            }

            string strAddressCondition = string.Empty;
            // Each dictionary entry adds a province clause: key true gives "in", key false gives
            // "not in". For example, {true: "11,12"} appends " and receiverprovinceid in
            // ('11','12')".
            var addressCondition = orderListSearchCondition.dicProvinceId;
            if (addressCondition != null && addressCondition.Count > 0)
            {
                foreach (var item in addressCondition)
                {
                    string provinceIds = string.Empty;
                    // Province clauses carry their own leading " and" and are added after every
                    // other condition, not through SplitJointSqlStr.
                    if (item.Key == true)
                    {
                        strAddressCondition += " and receiverprovinceid in ";
                    }
                    else
                    {
                        strAddressCondition += " and receiverprovinceid not in ";
                    }
                    // Ids are split on commas, empty pieces are skipped, and each id is escaped
                    // and quoted.
                    string[] addressIds = item.Value.Split(',');
                    for (var j = 0; j < addressIds.Length; j++)
                    {
                        var ids = addressIds[j];
                        if (!string.IsNullOrEmpty(ids))
                        {
                            provinceIds += "'" + EscapeSqlValue(ids) + "',";
                        }
                    }
                    strAddressCondition += "(" + provinceIds.Trim(',') + ")";
                }
            }
            // The province text goes last, after all the SplitJointSqlStr joins.
            mySqlStr += strAddressCondition;
            return mySqlStr;
        }

        /// <summary>
        /// Counts the rows that GetSearchSqlStr selects and returns the page count for the same
        /// page size the list uses. The row count goes out through orderCount.
        /// </summary>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            string mySqlStr = string.Empty;
            string countSqlStr = string.Empty;
            // Counts id over all of bill_order. The condition is added only when the builder
            // produced one.
            countSqlStr = "select Count(id) from bill_order";
            mySqlStr = GetSearchSqlStr(orderListSearchCondition);
            // An empty condition leaves the count unfiltered, so every row, deleted ones included,
            // is counted.
            if (!string.IsNullOrEmpty(mySqlStr))
            {
                countSqlStr = countSqlStr + " where " + mySqlStr;
            }
            // The scalar is read as an int and is also handed back through orderCount.
            orderCount = Session.ExecuteScalarToInt(countSqlStr);
            int perCount = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDPage", "PDDPageCount", ""));
            if (perCount == 0)
                perCount = _pageSize;
            int totalPageCount = 0;
            // Rounds the page count up. For example, 4500 orders at 2000 per page is 2 whole pages
            // plus 500 rows, so 3 pages. Zero orders gives 0 pages.
            if (orderCount > 0)
            {
                totalPageCount = orderCount / perCount;
                if ((orderCount % perCount) > 0)
                    totalPageCount++;
            }
            return totalPageCount;
        }

        /// <summary>
        /// 获取同一个地方待发货订单id
        /// </summary>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // Returns pending orders (state 1, no deliveryPrintNo, not deleted) whose receiver
            // name, mobile, district and street address occur on more than one order. It also
            // loads the DFH column layout and every bill_column row, as GetOrderListColumnAndData
            // does.
            string conditionStr = string.Empty;
            conditionStr += "gridCode = 'DFH'";
            conditionStr += " order by sortIndex";
            // The layout query is fixed to 'DFH', whatever tab calls this, and it is returned with
            // the orders.
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(conditionStr, new object[] { }, true);
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[] { }, true);
            string sqlStr = string.Empty;
            string orderCodeSqlStr = string.Empty;
            IList<Bill_order> BillorderList = new List<Bill_order>();
            // A shop id of 0 leaves shop out of the base condition, and the else branch below then
            // groups by shop instead.
            if (shopId != 0)
            {
                sqlStr = sqlStr + " shopId = " + shopId + " and ";
            }
            // The base condition ends without a trailing "and", so the group-by and equality
            // clauses can be appended directly.
            sqlStr += " state = 1 and ";
            sqlStr += "deliveryPrintNo is null and ";
            sqlStr += " isDelete = 0 ";
            try
            {
                // This test is true exactly when a shop id was given above.
                if (sqlStr.Contains("shopId"))
                {
                    // A single shop groups on the four address fields. Only combinations with more
                    // than one order come back.
                    orderCodeSqlStr = sqlStr + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                    // The column array loads only the grouped fields, so each returned entity is a
                    // group key, not a full order.
                    IList<Bill_order> uniteBillorderCode = Session.GetEntityListByWhere<Bill_order>(orderCodeSqlStr, new object[] { }, new string[] { "receivername","receivermobile","receiverdistrict",
                "receiverstreetAddress"}, true);
                    if (uniteBillorderCode != null && uniteBillorderCode.Count > 0)
                    {
                        foreach (var item in uniteBillorderCode)
                        {
                            // For each group, the full orders are loaded by matching the four key
                            // fields through {0} to {3} placeholders.
                            orderCodeSqlStr = sqlStr + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                            var orderList = Session.GetEntityListByWhere<Bill_order>(orderCodeSqlStr, new object[] { item.Receivername.Replace("'", "''"), item.Receivermobile.Replace("'", "''"), item.Receiverdistrict.Replace("'", "''"), item.Receiverstreetaddress.Replace("'", "''") });
                            foreach (var orderListItem in orderList)
                            {
                                BillorderList.Add(orderListItem);
                            }
                        }
                    }
                }
                else
                {
                    // Across all shops, shopid joins the grouping, so the same address in two
                    // shops does not form a group.
                    orderCodeSqlStr = sqlStr + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                    IList<Bill_order> uniteBillorderCode = Session.GetEntityListByWhere<Bill_order>(orderCodeSqlStr, new object[] { }, new string[] { "receivername","receivermobile","receiverdistrict",
                "receiverstreetAddress","shopId"}, true);
                    if (uniteBillorderCode != null && uniteBillorderCode.Count > 0)
                    {
                        foreach (var item in uniteBillorderCode)
                        {
                            // Adds the shop as a fifth bound parameter so each group is loaded
                            // within its own shop.
                            orderCodeSqlStr = sqlStr + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                            var orderList = Session.GetEntityListByWhere<Bill_order>(orderCodeSqlStr, new object[] { item.Receivername.Replace("'", "''"), item.Receivermobile.Replace("'", "''"), item.Receiverdistrict.Replace("'", "''"), item.Receiverstreetaddress.Replace("'", "''"), item.Shopid });
                            foreach (var orderListItem in orderList)
                            {
                                BillorderList.Add(orderListItem);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure ends the collection. Orders gathered before it are still sorted and
                // returned.
                Log.WriteLog("查询合并订单失败，原因:" + ex);
            }
            // The sort runs only when something was found. An empty list is returned unsorted.
            if (BillorderList != null && BillorderList.Count > 0)
            {
                Bill_order billOrder = new Bill_order();
                // Reverser compares the named property, Receivername, ascending, so orders for the
                // same receiver name end up next to each other.
                Reverser<Bill_order> reverser = new Reverser<Bill_order>(billOrder.GetType(), "Receivername", ReverserInfo.Direction.ASC);
                ((List<Bill_order>)BillorderList).Sort(reverser);
            }

            return new OrderGridColumnAndDataEntity { billGridColumnList = billGridColumnList, billOrderList = BillorderList, billColumnList = billColumnList };
        }

        /// <summary>
        /// Counts the orders that the advanced search selects and returns the page count. The
        /// condition building repeats GetOrderListColumnAndDataByHighCondition line for line, so
        /// any change must be made in both, or the counts will not match the list.
        /// </summary>
        public int GetTotalPageCountByHighCondition(OrderListHighSearchConditionEntity highSearchCondition, out int orderCount)
        {
            string mySqlStr = string.Empty;
            string countSqlStr = string.Empty;
            countSqlStr = "select Count(id) from bill_order";
            if (highSearchCondition.shopId != 0)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "shopId=" + highSearchCondition.shopId, "and");
            }
            // Here orderState is written straight into the state column for 0 to 12, unlike the
            // remapping in GetSearchSqlStr. -1 and other values add nothing.
            switch (highSearchCondition.orderState)
            {
                case 0:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 0", "and");
                    break;
                case 1:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 1", "and");
                    break;
                case 2:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 2", "and");
                    break;
                case 3:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 3", "and");
                    break;
                case 4:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 4", "and");
                    break;
                case 5:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 5", "and");
                    break;
                case 6:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 6", "and");
                    break;
                case 7:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 7", "and");
                    break;
                case 8:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 8", "and");
                    break;
                case 9:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 9", "and");
                    break;
                case 10:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 10", "and");
                    break;
                case 11:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 11", "and");
                    break;
                case 12:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 12", "and");
                    break;
                default:
                    break;
            }
            // For each of the three print flags, -1 ignores it, 1 needs it set, and any other
            // value needs it 0 or null.
            if (highSearchCondition.expressPrintState != -1)
            {
                if (highSearchCondition.expressPrintState == 1)
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "isLogisticsPrinted = " + highSearchCondition.expressPrintState, "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(isLogisticsPrinted = 0 or isLogisticsPrinted is null)", "and");
                }
            }
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading, "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null)", "and");
                }
            }
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "isDeliveryPrinted =" + highSearchCondition.sendPrintState, "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(isDeliveryPrinted = 0 or isDeliveryPrinted is null)", "and");
                }
            }
            // Text fields are partial matches. Each value is escaped, and the % wildcards go
            // around it.
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "orderCode like '%" + EscapeSqlValue(highSearchCondition.orderCode) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "productName like '%" + EscapeSqlValue(highSearchCondition.productName) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "outerCode like '%" + EscapeSqlValue(highSearchCondition.productCode) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.shortTitle))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "shortTitle like '%" + EscapeSqlValue(highSearchCondition.shortTitle) + "%'", "and");
            }
            
            // The whole receiver name goes to KmsSearchBatch. Only the first returned text is
            // matched against the encrypted name.
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                IList<KmsSearchText> kmsSearchTextReceiverName = KmsSearchBatch(highSearchCondition.receiverName, highSearchCondition.shopId);
                if (kmsSearchTextReceiverName != null && kmsSearchTextReceiverName.Count > 0)
                {
                    var receiverNameTex = EscapeSqlValue(kmsSearchTextReceiverName[0].SearchText);
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverName like '%" + EscapeSqlValue(highSearchCondition.receiverName) + "%' or encryptReceiverName like '%" + receiverNameTex + "%')", "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "receiverName like '%" + EscapeSqlValue(highSearchCondition.receiverName) + "%'", "and");
                }
            }
            // Phones are matched exactly against both phone columns. Only the encrypted phone is a
            // partial match on the service text.
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                IList<KmsSearchText> kmsSearchTextPhone = KmsSearchBatch(highSearchCondition.receiverPhone, highSearchCondition.shopId);
                if (kmsSearchTextPhone != null && kmsSearchTextPhone.Count > 0)
                {
                    var phoneTex = EscapeSqlValue(kmsSearchTextPhone[0].SearchText);
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverPhone = '" + EscapeSqlValue(highSearchCondition.receiverPhone) + "' or receiverMobile= '" + EscapeSqlValue(highSearchCondition.receiverPhone) + "' or encryptReceiverPhone like '%" + phoneTex + "%')", "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverPhone = '" + EscapeSqlValue(highSearchCondition.receiverPhone) + "' or receiverMobile= '" + EscapeSqlValue(highSearchCondition.receiverPhone) + "')", "and");
                }
            }
            // Street addresses are partial matches, and the first service text is also matched
            // against the encrypted address.
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                IList<KmsSearchText> kmsSearchTextAddress = KmsSearchBatch(highSearchCondition.receiverAddress, highSearchCondition.shopId);
                if (kmsSearchTextAddress != null && kmsSearchTextAddress.Count > 0)
                {
                    var addressText = EscapeSqlValue(kmsSearchTextAddress[0].SearchText);
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverStreetAddress like '%" + EscapeSqlValue(highSearchCondition.receiverAddress) + "%' or encryptReceiverAddress like '%" + addressText + "%')", "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "receiverStreetAddress like '%" + EscapeSqlValue(highSearchCondition.receiverAddress) + "%'", "and");
                }
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "buyerMessage like '%" + EscapeSqlValue(highSearchCondition.buyerMessage) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "logisticsNo like '%" + EscapeSqlValue(highSearchCondition.logisticsNo) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "orderRemark like '%" + EscapeSqlValue(highSearchCondition.sellerRemark) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productSellPropertys))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "productSellPropertys like '%" + EscapeSqlValue(highSearchCondition.productSellPropertys) + "%'", "and");
            }
            // Address parts stack as separate conditions. With province "A" and city "B", both
            // "like '%A%'" and "like '%A%B%'" are added, so the city must follow the province in
            // receiverDistrict.
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "receiverDistrict like '%" + EscapeSqlValue(highSearchCondition.addressProvince) + "%'", "and");
            }
            // The city pattern repeats the province value. With an empty province, it becomes
            // "%%B%" and matches the city anywhere.
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "receiverDistrict like '%" + EscapeSqlValue(highSearchCondition.addressProvince) + "%" + EscapeSqlValue(highSearchCondition.addressCity) + "%'", "and");
            }
            // The district pattern chains province, city and district in that order, each
            // separated by %.
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "receiverDistrict like '%" + EscapeSqlValue(highSearchCondition.addressProvince) + "%" + EscapeSqlValue(highSearchCondition.addressCity) + "%" + EscapeSqlValue(highSearchCondition.addressDistrict) + "%'", "and");
            }
            // Each time range uses BETWEEN, which includes both ends, with second-precision text.
            // For example, a range ending at 23:59:59 covers that whole last day.
            if (highSearchCondition.orderTimeState != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "TradeTime between '" + highSearchCondition.orderStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.orderEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "and");
            }
            if (highSearchCondition.payTimeState != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "payTime between '" + highSearchCondition.payStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.payEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "and");
            }
            if (highSearchCondition.sendtTimeState != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "deliveryTime between '" + highSearchCondition.sendStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.sendEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "and");
            }
            if (highSearchCondition.printTimeState != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "and");
            }
            // Scanned logistics numbers are exact matches. Surrounding spaces and commas are
            // trimmed before splitting.
            if (!string.IsNullOrEmpty(highSearchCondition.scanSearch))
            {
                string searchText = string.Empty;
                // Trim(',') stops an empty first or last entry after a scanner adds a trailing
                // comma.
                var scanSearchText = highSearchCondition.scanSearch.Trim().Trim(',').Split(',');
                if (scanSearchText.Length == 1)
                {
                    searchText = "logisticsNo in ('" + EscapeSqlValue(highSearchCondition.scanSearch) + "')";
                }
                else
                {
                    // Several numbers become one IN list. Each item is escaped and quoted, and the
                    // last comma is trimmed.
                    searchText = "logisticsNo in (";
                    foreach (var item in scanSearchText)
                    {
                        searchText = searchText + "'" + EscapeSqlValue(item) + "',";
                    }
                    searchText = searchText.Trim(',');
                    searchText += ")";
                }
                if (!string.IsNullOrEmpty(searchText))
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, searchText, "and");
                }
            }
            // A comma list of provinces becomes one OR group of partial matches on
            // receiverDistrict. Empty entries are skipped.
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                string strAddress = "(";
                var provinceAddress = highSearchCondition.Province.Split(',');
                foreach (var item in provinceAddress)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        strAddress = strAddress + " receiverDistrict like '%" + EscapeSqlValue(item) + "%' or ";
                    }
                }
                // Each entry ended with " or ", so after the trim the text ends in "or".
                strAddress = strAddress.Trim();
                // Trace for "A,B": "( receiverDistrict like '%A%' or  receiverDistrict like '%B%'
                // or" loses its final "or", then gets ")".
                strAddress = RemoveLastChar(strAddress, "or").Trim();
                strAddress += ")";
                mySqlStr = SplitJointSqlStr(mySqlStr, strAddress, "and");
            }
            // The deleted-flag rule is the same as in GetSearchSqlStr: 5 lists only deleted
            // orders, -1 lists both, and other values list only live ones.
            if (highSearchCondition.orderState == 5)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "isDelete=1", "and");
            }
            else if (highSearchCondition.orderState != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "isDelete=0", "and");
            }
            // With no conditions, the count covers every row in bill_order.
            if (!string.IsNullOrEmpty(mySqlStr))
            {
                countSqlStr = countSqlStr + " where " + mySqlStr;
            }
            orderCount = Session.ExecuteScalarToInt(countSqlStr);
            int perCount = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDPage", "PDDPageCount", ""));
            if (perCount == 0)
                perCount = _pageSize;
            int totalPageCount = 0;
            if (orderCount > 0)
            {
                // Rounded up as in GetTotalPageCount. For example, 2001 orders at 2000 per page is
                // 2 pages.
                totalPageCount = orderCount / perCount;
                if ((orderCount % perCount) > 0)
                    totalPageCount++;
            }
            return totalPageCount;
        }

        /// <summary>
        /// Loads one page of orders for the advanced search. The condition building repeats
        /// GetTotalPageCountByHighCondition. No ordering clause is added, so rows come in the order
        /// the database returns them.
        /// </summary>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            string mySqlStr = string.Empty;
            if (highSearchCondition.shopId != 0)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "shopId=" + highSearchCondition.shopId, "and");
            }
            // orderState maps straight to the state column, as in the count twin.
            switch (highSearchCondition.orderState)
            {
                case 0:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 0", "and");
                    break;
                case 1:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 1", "and");
                    break;
                case 2:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 2", "and");
                    break;
                case 3:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 3", "and");
                    break;
                case 4:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 4", "and");
                    break;
                case 5:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 5", "and");
                    break;
                case 6:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 6", "and");
                    break;
                case 7:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 7", "and");
                    break;
                case 8:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 8", "and");
                    break;
                case 9:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 9", "and");
                    break;
                case 10:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 10", "and");
                    break;
                case 11:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 11", "and");
                    break;
                case 12:
                    mySqlStr = SplitJointSqlStr(mySqlStr, "state = 12", "and");
                    break;
                default:
                    break;
            }
            if (highSearchCondition.expressPrintState != -1)
            {
                if (highSearchCondition.expressPrintState == 1)
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "isLogisticsPrinted = " + highSearchCondition.expressPrintState, "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(isLogisticsPrinted = 0 or isLogisticsPrinted is null)", "and");
                }
            }
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading, "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null)", "and");
                }
            }
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "isDeliveryPrinted =" + highSearchCondition.sendPrintState, "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(isDeliveryPrinted = 0 or isDeliveryPrinted is null)", "and");
                }
            }
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "orderCode like '%" + EscapeSqlValue(highSearchCondition.orderCode) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "productName like '%" + EscapeSqlValue(highSearchCondition.productName) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "outerCode like '%" + EscapeSqlValue(highSearchCondition.productCode) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.shortTitle))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "shortTitle like '%" + EscapeSqlValue(highSearchCondition.shortTitle) + "%'", "and");
            }
            // The receiver, phone and address conditions each make their own KmsSearchBatch
            // request, so a search on all three makes three service calls.
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                IList<KmsSearchText> kmsSearchTextReceiverName = KmsSearchBatch(highSearchCondition.receiverName, highSearchCondition.shopId);
                if (kmsSearchTextReceiverName != null && kmsSearchTextReceiverName.Count > 0)
                {
                    var receiverNameTex = EscapeSqlValue(kmsSearchTextReceiverName[0].SearchText);
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverName like '%" + EscapeSqlValue(highSearchCondition.receiverName) + "%' or encryptReceiverName like '%" + receiverNameTex + "%')", "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "receiverName like '%" + EscapeSqlValue(highSearchCondition.receiverName) + "%'", "and");
                }
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                IList<KmsSearchText> kmsSearchTextPhone = KmsSearchBatch(highSearchCondition.receiverPhone, highSearchCondition.shopId);
                if (kmsSearchTextPhone != null && kmsSearchTextPhone.Count > 0)
                {
                    var phoneTex = EscapeSqlValue(kmsSearchTextPhone[0].SearchText);
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverPhone = '" + EscapeSqlValue(highSearchCondition.receiverPhone) + "' or receiverMobile= '" + EscapeSqlValue(highSearchCondition.receiverPhone) + "' or encryptReceiverPhone like '%" + phoneTex + "%')", "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverPhone = '" + EscapeSqlValue(highSearchCondition.receiverPhone) + "' or receiverMobile= '" + EscapeSqlValue(highSearchCondition.receiverPhone) + "')", "and");
                }
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                IList<KmsSearchText> kmsSearchTextAddress = KmsSearchBatch(highSearchCondition.receiverAddress, highSearchCondition.shopId);
                if (kmsSearchTextAddress != null && kmsSearchTextAddress.Count > 0)
                {
                    var addressText = EscapeSqlValue(kmsSearchTextAddress[0].SearchText);
                    mySqlStr = SplitJointSqlStr(mySqlStr, "(receiverStreetAddress like '%" + EscapeSqlValue(highSearchCondition.receiverAddress) + "%' or encryptReceiverAddress like '%" + addressText + "%')", "and");
                }
                else
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, "receiverStreetAddress like '%" + EscapeSqlValue(highSearchCondition.receiverAddress) + "%'", "and");
                }
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "buyerMessage like '%" + EscapeSqlValue(highSearchCondition.buyerMessage) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "logisticsNo like '%" + EscapeSqlValue(highSearchCondition.logisticsNo) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "orderRemark like '%" + EscapeSqlValue(highSearchCondition.sellerRemark) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productSellPropertys))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "productSellPropertys like '%" + EscapeSqlValue(highSearchCondition.productSellPropertys) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "receiverDistrict like '%" + EscapeSqlValue(highSearchCondition.addressProvince) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "receiverDistrict like '%" + EscapeSqlValue(highSearchCondition.addressProvince) + "%" + EscapeSqlValue(highSearchCondition.addressCity) + "%'", "and");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "receiverDistrict like '%" + EscapeSqlValue(highSearchCondition.addressProvince) + "%" + EscapeSqlValue(highSearchCondition.addressCity) + "%" + EscapeSqlValue(highSearchCondition.addressDistrict) + "%'", "and");
            }
            if (highSearchCondition.orderTimeState != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "TradeTime between '" + highSearchCondition.orderStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.orderEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "and");
            }
            if (highSearchCondition.payTimeState != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "payTime between '" + highSearchCondition.payStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.payEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "and");
            }
            if (highSearchCondition.sendtTimeState != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "deliveryTime between '" + highSearchCondition.sendStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.sendEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "and");
            }
            if (highSearchCondition.printTimeState != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "and");
            }
            // Scanned numbers are handled as in the count twin: exact IN matches after trimming
            // spaces and commas.
            if (!string.IsNullOrEmpty(highSearchCondition.scanSearch))
            {
                string searchText = string.Empty;
                var scanSearchText = highSearchCondition.scanSearch.Trim().Trim(',').Split(',');
                if (scanSearchText.Length == 1)
                {
                    searchText = "logisticsNo in ('" + EscapeSqlValue(highSearchCondition.scanSearch) + "')";
                }
                else
                {
                    searchText = "logisticsNo in (";
                    foreach (var item in scanSearchText)
                    {
                        searchText = searchText + "'" + EscapeSqlValue(item) + "',";
                    }
                    searchText = searchText.Trim(',');
                    searchText += ")";
                }
                if (!string.IsNullOrEmpty(searchText))
                {
                    mySqlStr = SplitJointSqlStr(mySqlStr, searchText, "and");
                }
            }
            // Builds the same province OR group as the count twin, with RemoveLastChar dropping
            // the final "or".
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                string strAddress = "(";
                var provinceAddress = highSearchCondition.Province.Split(',');
                foreach (var item in provinceAddress)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        strAddress = strAddress + " receiverDistrict like '%" + EscapeSqlValue(item) + "%' or ";
                    }
                }
                strAddress = strAddress.Trim();
                strAddress = RemoveLastChar(strAddress, "or").Trim();
                strAddress += ")";
                mySqlStr = SplitJointSqlStr(mySqlStr, strAddress, "and");
            }
            if (highSearchCondition.orderState == 5)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "isDelete=1", "and");
            }
            else if (highSearchCondition.orderState != -1)
            {
                mySqlStr = SplitJointSqlStr(mySqlStr, "isDelete=0", "and");
            }
            // Stays null if the query fails for any reason other than the database-size message.
            IList<Bill_order> billOrderList = null;
            int perCount = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDPage", "PDDPageCount", ""));
            if (perCount == 0)
                perCount = _pageSize;
            try
            {
                // The page number comes from the search entity, and the page size is the same one
                // the count method divided by.
                billOrderList = Session.GetEntityListByWhere<Bill_order>(mySqlStr, new object[] { }, highSearchCondition.pageNum, perCount, true);
            }
            catch (Exception e)
            {
                // Same size fallback as GetOrderListColumnAndData: show a message, then retry with
                // a one-month trade-time limit.
                if (e.Message.Contains("数据库文件大于配置的最大数据库大小"))
                {
                    string temp = string.Empty;
                    // The offset 13 is again the length of the searched prefix "TradeTime > '", so
                    // the next 10 characters are read as the date text to replace.
                    if (mySqlStr.Contains("TradeTime > '"))
                    {
                        string dateTime = mySqlStr.Substring(mySqlStr.IndexOf("TradeTime > '") + 13, 10);
                        temp = mySqlStr.Replace(dateTime, Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        temp = "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddMonths(-1).ToString("yyyy-MM-dd") + "' and ";
                        temp = temp + mySqlStr;
                    }
                    MessageBox.Show("当前历史订单太多，大于配置的最大数据库大小，将只查询最近一个月的订单！");
                    billOrderList = Session.GetEntityListByWhere<Bill_order>(temp, new object[] { }, highSearchCondition.pageNum, perCount, true);
                }
                Log.WriteLog("捕捉到查询失败日志：" + e.Message);
            }
            return billOrderList;
        }

        /// <summary>
        /// Loads every order whose code is in the list, in one query. Each code is escaped and
        /// quoted.
        /// </summary>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            StringBuilder str = new StringBuilder();
            string conditionStr = string.Empty;
            // The loop leaves "','" after the last code. TrimEnd removes that final quote, then
            // the comma, and ")" closes the list.
            str.Append("orderCode in ('");
            for (int i = 0; i < orderCodes.Count; i++)
            {
                str.Append(EscapeSqlValue(orderCodes[i]) + "','");
            }
            // Trace for ["a","b"]: "orderCode in ('a','b','" becomes "orderCode in ('a','b'" and
            // then "orderCode in ('a','b')".
            conditionStr = str.ToString().TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(conditionStr, new object[] { }, true);
        }
        /// <summary>
        /// Same pattern as GetOrderListByOrderCodes for integer ids, which are written as quoted
        /// values. For example, [3,7] gives "id in ('3','7')".
        /// </summary>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            string conditionStr = string.Empty;
            // Ids are ints, so they need no escaping before they go into the quoted list.
            conditionStr = "id in ('";
            for (int i = 0; i < ids.Count; i++)
            {
                conditionStr = conditionStr + ids[i] + "','";
            }
            conditionStr = conditionStr.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(conditionStr, new object[] { }, true);
        }
        /// <summary>
        /// Products are matched on ordercode through a bound {0} parameter.
        /// </summary>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", new object[] { orderCode }, true);
        }
        /// <summary>
        /// Returns the first row matching the id, through a bound parameter.
        /// </summary>
        public Bill_order GetOrder(int id)
        {
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", new object[] { id }, true);
        }
        /// <summary>
        /// Several orders can share one logistics number, so a list is returned.
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", new object[] { logisticNo }, true);
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            // Marks each order as deleted by setting Isdelete to 1 (GetSearchSqlStr's orderState 5
            // lists these). Each id is loaded, changed and saved on its own, with no transaction.
            // A failure is logged and the loop goes on, so orders before it stay marked.
            if (codeList == null) return;
            // A null list returns at once. An empty list does nothing.
            foreach (int item in codeList)
            {
                try
                {
                    // Loaded by key inside the try, so a failure on one id affects only that id.
                    Bill_order order = Session.GetEntityByKey<Bill_order>(item, true);
                    order.Isdelete = 1;
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + item + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        /// <param name="codeList"></param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Reverses AbandonOrder by setting Isdelete back to 0, one order at a time, with the
            // same log-and-continue handling.
            if (codeList == null) return;
            foreach (int item in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(item, true);
                    // Isdelete 0 puts the order back into every tab except orderState 5.
                    order.Isdelete = 0;
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + item + " 失败!" + ex.Message);
                }
            }
        }
        /// <summary>
        /// Sets either the logistics-printed or the delivery-printed flag to 1 or 0 on each order.
        /// It returns false only for a null list, and true even when single updates failed and were
        /// logged.
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            if (orderIdList == null) return false;
            foreach (int item in orderIdList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(item, true);
                    // isLogistisc chooses which flag changes. The other flag is left as stored.
                    if (isLogistisc)
                        order.Islogisticsprinted = isPrinted ? 1 : 0;
                    else
                        order.Isdeliveryprinted = isPrinted ? 1 : 0;
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            // True means the loop ran, not that every update succeeded.
            return true;
        }
        /// <summary>
        /// Moves orders between state 1 and state 2, the stored states GetSearchSqlStr shows for
        /// orderState 0 and 2. It has the same per-order log-and-continue handling and return rules
        /// as SetLogistiscOrDeliveryPrintState.
        /// </summary>
        public bool SetDeliveryState(IList<int> orderIdList, bool isDelivery)
        {
            if (orderIdList == null) return false;
            foreach (int item in orderIdList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(item, true);
                    // true stores 2 and false stores 1. No other state is ever written.
                    if (isDelivery)
                        order.State = 2;
                    else
                        order.State = 1;
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            return true;
        }
        /// <summary>
        /// 获取24小时以上且7天内未发货的订单
        /// </summary>
        /// <returns></returns>
        public IList<string> GetNoDeliveryOrder()
        {
            // The window runs from 168 hours (7 days) before the local clock up to 24 hours before
            // it. This uses DateTime.Now, not the TaobaoTime clock used by the grid filters.
            var upTime = DateTime.Now.AddHours(-24).ToString("yyyy-MM-dd HH:mm:ss");
            var lowTime = DateTime.Now.AddHours(-168).ToString("yyyy-MM-dd HH:mm:ss");
            // Only live state=1 orders within the window qualify, with both ends exclusive.
            string sql = "state =1 and tradeTime >'" + lowTime + "' and tradeTime <'" + upTime + "' and isdelete=0";
            IList<string> ordercodelist = new List<string>();
            // The column array loads only orderCode, so the entities carry nothing else.
            var orderCodeLst = Session.GetEntityListByWhere<Bill_order>(sql, null, new string[] { "orderCode" });
            if (orderCodeLst != null && orderCodeLst.Count > 0)
            {
                foreach (Bill_order item in orderCodeLst)
                {
                    ordercodelist.Add(item.Ordercode);
                }
            }
            return ordercodelist;
        }

        /// <summary>
        /// 获取两小时以上待揽件的订单
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, IList<Bill_order>> GetNoActualDeliveryOrder()
        {
            // Builds a map from logistics company id to its shipped (state 2), live orders that
            // were printed more than two hours ago and have a logistics number.
            var upTime = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
            Dictionary<int, IList<Bill_order>> noActualDeliveryOrderDic = new Dictionary<int, IList<Bill_order>>();
            //拿到当前要查询的所有快递id
            string idSql = "logisticsCompanyId is not null Group by logisticsCompanyId having count(id) >0";
            // The grouped query returns one entity per distinct non-null company id, with only
            // that column loaded.
            var commpanyLst = Session.GetEntityListByWhere<Bill_order>(idSql, null, new string[] { "logisticsCompanyId" });
            if (commpanyLst != null && commpanyLst.Count > 0)
            {
                // One query runs per company, so the number of queries grows with the number of
                // distinct companies.
                foreach (Bill_order item in commpanyLst)
                {
                    string sql = "state =2 and Logisticsprinttime <'" + upTime + "' and isdelete=0 and logisticsCompanyId =" + item.Logisticscompanyid + "and logisticsNo is not null and logisticsNo != ''";
                    IList<Bill_order> orderlist = Session.GetEntityListByWhere<Bill_order>(sql, null, new string[] { "logisticsNo", "logisticsCompanyId" });
                    if (orderlist != null && orderlist.Count > 0)
                    {
                        // Companies with no matching orders get no key, so callers must not expect
                        // every company id to be present.
                        noActualDeliveryOrderDic.Add(item.Logisticscompanyid, orderlist);
                    }
                }
            }

            return noActualDeliveryOrderDic;
        }

        //获取订单的总数和三个月前的订单数
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            //数据总数

            string counttotalSql = "select count(id) from bill_order";
            // The total counts every row, deleted ones included.
            totalCount = Session.ExecuteScalarToInt(counttotalSql);
            // monthCount is set only when the total is below 50000. Otherwise the caller's ref
            // value is left as passed.
            if (totalCount < 50000)
            {
                // Counts orders traded more than three months before the local clock.
                string countmonthSql = "select count(id) from bill_order where tradetime <'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = Session.ExecuteScalarToInt(countmonthSql);
            }
        }

        /// <summary>
        /// 更新订单物流单号、快递公司、快递公司ID信息
        /// </summary>
        /// <param name="orderList"></param>
        public void UpdateBillOrder(IList<Bill_order> orderList)
        {
            // Writes the logistics number, company name and company id for each order code. Items
            // missing the code, number or company name, or with company id 0 or below, are
            // skipped.
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var item in orderList)
                {
                    // The checks cover exactly the three fields written and the key used, so a
                    // partial update never runs.
                    if (item != null && !string.IsNullOrEmpty(item.Ordercode) && !string.IsNullOrEmpty(item.Logisticsno) && !string.IsNullOrEmpty(item.Logisticscompany) && item.Logisticscompanyid > 0)
                    {
                        // The update keys on ordercode, so every row with that code gets the
                        // values. Text values are escaped, and the id is written as a number.
                        string sql = "update bill_order set Logisticsno='" + EscapeSqlValue(item.Logisticsno) + "',Logisticscompany='" + EscapeSqlValue(item.Logisticscompany) + "',Logisticscompanyid=" + item.Logisticscompanyid.ToString() + " where ordercode='" + EscapeSqlValue(item.Ordercode) + "'";
                        Session.ExecuteNonQuery(sql);
                    }
                }


            }
        }

        /// <summary>
        /// 更新订单状态信息
        /// </summary>
        /// <param name="orderList"></param>
        public void UpdateBillOrderStatus(IList<Bill_order> orderList)
        {
            // Writes each item's State by order code, one statement per item, with no checks on
            // the items and no transaction.
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var item in orderList)
                {
                    // State is an int written as a number. The code is escaped inside quotes.
                    string sql = "update bill_order set state=" + item.State.ToString() + " where ordercode='" + EscapeSqlValue(item.Ordercode) + "'";
                    Session.ExecuteNonQuery(sql);
                }
            }
        }

        /// <summary>
        /// Sets state 2 on every listed order code inside one transaction, so a failure rolls back
        /// every change in the call. Errors are logged, not thrown.
        /// </summary>
        public void UpdateBillOrderStatusByOrderCode(IList<string> orderCodeList)
        {
            Renrafen.DataUtil.Session session = Session;
            try
            {
                if (orderCodeList != null && orderCodeList.Count > 0)
                {
                    // The transaction starts only for a non-empty list, so a null or empty list
                    // does nothing.
                    session.BeginTransaction();
                    foreach (var item in orderCodeList)
                    {
                        string sql = "update bill_order set state=2 where ordercode='" + EscapeSqlValue(item) + "'";
                        Session.ExecuteNonQuery(sql);
                    }
                    // Commit happens only after every statement has run without error.
                    session.Commit();
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try, the commit included, rolls back the transaction
                // and is logged.
                session.Rollback();
                Log.WriteLog(ex);
            }
        }
        /// <summary>
        /// 获取外发订单
        /// </summary>
        /// <returns>key是店铺id，value是该店铺下待发货订单</returns>
        public IDictionary<int, IList<string>> GetWaiDeliveryOrders()
        {
            // For each shop returned for SysList.pdd, collects the distinct codes of its state=1
            // orders. Every shop gets a key, with an empty list when it has no such orders.
            Renrafen.DataUtil.Session session = Session;
            // The shop list comes from the shared ToolServer. A null or empty result gives an
            // empty dictionary.
            IList<Sys_shop> sysShopList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new int[] { (int)SysList.pdd });
            IDictionary<int, IList<string>> waiDeliveryDic = new Dictionary<int, IList<string>>();
            if (sysShopList != null && sysShopList.Count > 0)
            {
                // Codes are read 10000 rows per page to keep each query bounded.
                int per = 10000;
                foreach (var item in sysShopList)
                {
                    IList<string> orderCodeList = new List<string>();
                    // The count sets how many pages to read. For example, 25000 orders gives 2
                    // whole pages plus a remainder, so 3 pages.
                    int orderCodeCount = session.ExecuteScalarToInt("select count(ordercode) from bill_order where state=1 and shopId=" + item.Id);
                    if (orderCodeCount > 0)
                    {
                        // Integer division plus the remainder check below rounds the page count
                        // up.
                        int prePage = orderCodeCount / per;

                        if (orderCodeCount % per > 0)
                        {
                            prePage += 1;
                        }

                        for (int i = 1; i <= prePage; i++)
                        {
                            IList<Bill_order> orderList = session.GetEntityListByWhere<Bill_order>("state=1 and shopId=" + item.Id, null, new string[] { "ordercode" }, i, per);
                            if (orderList != null && orderList.Count > 0)
                            {
                                foreach (Bill_order order in orderList)
                                {
                                    // List.Contains keeps each order code only once, even when
                                    // several rows share it.
                                    if (!orderCodeList.Contains(order.Ordercode))
                                    {
                                        orderCodeList.Add(order.Ordercode);
                                    }
                                }
                            }
                        }
                    }

                    // Add throws on a repeated key, so each shop id in the returned list can be
                    // added only once.
                    waiDeliveryDic.Add(item.Id, orderCodeList);
                }
            }
            return waiDeliveryDic;
        }

        /// <summary>
        /// 删除本地已经删除了的店铺的订单 一次清理2000单
        /// </summary>
        public void DelOrder()
        {
            // Removes local orders of shops that ShopData no longer returns. When it returns no
            // shops at all, every order and product row is deleted in one transaction. All errors
            // are logged, not thrown.
            Renrafen.DataUtil.Session session = Session;
            try
            {
                string sql = string.Empty;
                string sql1 = string.Empty;
                // The current shop list is the reference. Any shop id found locally but missing
                // here is treated as removed.
                IList<Sys_shop> sysShopList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new int[] { (int)SysList.pdd });
                if (sysShopList != null && sysShopList.Count > 0)
                {
                    // Groups bill_order by shopid to get the distinct shop ids that have local
                    // orders, loading only that column.
                    IList<Bill_order> localShopList = session.GetEntityListByWhere<Bill_order>("1=1 group by shopid having count(shopid) >0", null, new string[] { "shopid" });
                    IList<int> localShopIDList = new List<int>();
                    if (localShopList != null && localShopList.Count > 0)
                    {
                        foreach (Bill_order item in localShopList)
                        {
                            if (!localShopIDList.Contains(item.Shopid))
                            {
                                localShopIDList.Add(item.Shopid);
                            }
                        }
                    }
                    // Removes the shops that still exist, which leaves only ids no longer returned
                    // by ShopData.
                    foreach (Sys_shop item in sysShopList)
                    {
                        if (localShopIDList != null && localShopIDList.Count > 0 && localShopIDList.Contains(item.Id))
                        {
                            localShopIDList.Remove(item.Id);
                        }
                    }
                    if (localShopIDList != null && localShopIDList.Count > 0)
                    {
                        // Each removed shop's orders are counted and then deleted in batches of up
                        // to 2000.
                        foreach (int item in localShopIDList)
                        {
                            int count = session.ExecuteScalarToInt("select count(id) from bill_order where shopid=" + item);
                            // The batch count is rounded up. For example, 4500 orders gives 2
                            // whole batches plus a remainder, so 3 batches.
                            int prePage = count / 2000;

                            if (count % 2000 > 0)
                            {
                                prePage += 1;
                            }

                            // Page 1 is passed every time because each call deletes the rows it
                            // read. The next page 1 is then the next batch of remaining rows.
                            for (int j = 1; j <= prePage; j++)
                            {
                                //删了订单，明细，简称
                                DeleteOrders("shopid=" + item, 1);
                            }
                            Log.WriteLog("删除店铺id为：" + item + "的订单数量：" + count + "单");
                        }
                    }
                }
                else
                {
                    // With no shops returned, product rows are cleared first, then orders, in one
                    // transaction. The short-name tables are not touched in this branch.
                    try
                    {
                        // A failure in either delete rolls both back.
                        session.BeginTransaction();
                        sql1 = "delete from bill_orderProduct";
                        sql = "delete from bill_order";
                        session.ExecuteNonQuery(sql1);
                        session.ExecuteNonQuery(sql);
                        session.Commit();
                    }
                    catch (Exception ex)
                    {
                        session.Rollback();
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
        /// Deletes one page (up to 2000 rows) of orders matching sqlStr, each with its products,
        /// and then the short names matching the same condition, all in one transaction. A failure
        /// rolls everything back and is logged.
        /// </summary>
        private void DeleteOrders(string sqlStr, int page)
        {
            Renrafen.DataUtil.Session session = Session;
            string sql = string.Empty;
            // Loads only ids for the page. An empty result returns before a transaction is opened.
            IList<Bill_order> orderList = session.GetEntityListByWhere<Bill_order>(sqlStr, new object[] { }, new string[] { "id" }, page, 2000, true);
            if (orderList == null || orderList.Count == 0)
            {
                return;
            }
            try
            {
                // One transaction covers the whole batch and the short-name deletes.
                session.BeginTransaction();
                foreach (Bill_order item in orderList)
                {
                    // Products go before their order, keyed by bill_order_id.
                    sql = "delete from bill_orderProduct where bill_order_id =" + item.Id;
                    session.ExecuteNonQuery(sql);

                    sql = "delete from bill_order where id =" + item.Id;
                    session.ExecuteNonQuery(sql);
                }
                // The short-name deletes use the full condition, not just this batch. On the first
                // batch they clear every short name for the shop, and later batches find none
                // left.
                session.DeleteByWhere<Bill_itemShortName>(sqlStr, new object[] { });
                session.DeleteByWhere<Bill_skuShortName>(sqlStr, new object[] { });
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
            }
        }
        /// <summary>
        /// Returns the bill_order column names needed by the given grid layout. It always starts
        /// with id, shopid and orderRemarkFlag. It returns null when the layout list is null or
        /// empty.
        /// </summary>
        private string[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            StringBuilder sb = new StringBuilder();
            // Reads a single row only to learn the table's column names. The with(nolock) hint
            // avoids waiting on locks.
            DataTable dataSet = Session.GetDataTable("select * from bill_order with(nolock)", new object[] { }, 1, 1);
            if (dataSet != null)
            {
                foreach (DataColumn dc in dataSet.Columns)
                {
                    sb.Append(dc.ColumnName + ",");
                }
            }
            string[] columnStr = null;
            StringBuilder columnStrBuilder = new StringBuilder();
            string[] columns = null;
            // A non-empty name list always ends in a comma, so the comma test passes whenever at
            // least one column was read.
            if (sb != null && !string.IsNullOrEmpty(sb.ToString()) && sb.ToString().IndexOf(',') > 0)
            {
                columns = sb.ToString().Trim(',').Split(',');
            }

            // When no columns can be read, the fixed list below is used instead.
            if (columns == null || columns.Length < 1)
            {
                columns = new string[] { "id","billType", "shopid", "orderCode", "state", "TradeTime", "buyerAccount", "buyerNick",
                    "buyerName","buyerAddress","buyerPhone","buyerEmail","buyerIMTyoe","buyerMessage","shippingType","postFee",
                    "totalFee","payment","payAcountType","payAcount","tradeCode","payTime","receiverDistrict",
                    "receiverStreetAddress","receiverZip","receiverPhone","receiverMobile","logisticsType","logisticsCompany","logisticsCompanyid",
                    "logisticsNo","deliveryAddress","deliveryAddressid","logisticsPickupAddress","logisticsPickupAddressid",
                    "deliveryTime","expectedArriveTime","receiptTime","appraiseState","complainState",
                    "modifyTime","orderRemarkFlag","orderRemark","isDelete","datailUrl","discountFee","invoiceName",
                "isLogisticsPrinted","logisticsPrintTime","deliveryPrintTime","invoiceRequirement","refundState",
                    "downloadTime","logisticsPrinter","logisticsPrintTmpid","logisticsPrintTmpName","arriveDays","productName",
                    "nums","outerCode","buyerMemo","dealType","isBillofLoadingPrinted","isTmcMessageProductOK","shortAddress",
                    "printShopid","isPackage","productSellPropertys","receiverName","isDeliveryPrinted","orderType","deliveryPrintNo" };
            }
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                // These three columns lead every result, whatever the layout lists.
                columnStrBuilder.Append("id,shopid,orderRemarkFlag,");
                foreach (Bill_gridColumn item in billGridColumnList)
                {
                    if (item != null)
                    {
                        foreach (string column in columns)
                        {
                            // Layout codes match table columns ignoring case, and the column is
                            // added with the table's spelling.
                            if (column.ToLower() == item.Columncode.ToLower())
                            {
                                columnStrBuilder.Append(column + ",");
                            }
                            else if (item.Columncode == "printCode" && column == "deliveryPrintNo")
                            {
                                // The layout code printCode has no column of its own and maps to
                                // deliveryPrintNo.
                                columnStrBuilder.Append(column + ",");
                            }
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(columnStrBuilder.ToString()))
            {
                // The trailing comma is trimmed before splitting, so the array has no empty last
                // entry.
                columnStr = columnStrBuilder.ToString().Trim(',').Split(',');
            }
            return columnStr;
        }

        /// <summary>
        /// Builds the nine-column layout (orderCode, buyerNick, logisticsCompany, logisticsNo,
        /// receiverName, receiverDistrict, receiverStreetAddress, receiverPhone, receiverMobile). A
        /// null or empty input is returned as it is.
        /// </summary>
        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            IList<Bill_gridColumn> billGridColumn = new List<Bill_gridColumn>();
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (var item in billGridColumnList)
                {
                    // Trace: on the first item all nine codes are missing. Each missing one gets
                    // the item if the codes match, otherwise a default. For example, a first item
                    // "receiverName" yields defaults for the four codes before it, the item
                    // itself, then defaults after. Later items find all nine present and add
                    // nothing.
                    if ((billGridColumn as List<Bill_gridColumn>).Find(p => p.Columncode == "orderCode") == null)
                    {
                        if (item.Columncode == "orderCode")
                        {
                            billGridColumn.Add(item);
                        }
                        else
                        {
                            billGridColumn.Add(new Bill_gridColumn() { Columnname = "订单编号", Columncode = "orderCode", Sortindex = 1 });
                        }
                    }
                    if ((billGridColumn as List<Bill_gridColumn>).Find(p => p.Columncode == "buyerNick") == null)
                    {
                        if (item.Columncode == "buyerNick")
                        {
                            billGridColumn.Add(item);
                        }
                        else
                        {
                            billGridColumn.Add(new Bill_gridColumn() { Columnname = "买家昵称", Columncode = "buyerNick", Sortindex = 2 });
                        }
                    }
                    if ((billGridColumn as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsCompany") == null)
                    {
                        if (item.Columncode == "logisticsCompany")
                        {
                            billGridColumn.Add(item);
                        }
                        else
                        {
                            billGridColumn.Add(new Bill_gridColumn() { Columnname = "快递公司", Columncode = "logisticsCompany", Sortindex = 3 });
                        }
                    }
                    if ((billGridColumn as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsNo") == null)
                    {
                        if (item.Columncode == "logisticsNo")
                        {
                            billGridColumn.Add(item);
                        }
                        else
                        {
                            billGridColumn.Add(new Bill_gridColumn() { Columnname = "运单号", Columncode = "logisticsNo", Sortindex = 4 });
                        }
                    }
                    if ((billGridColumn as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverName") == null)
                    {
                        if (item.Columncode == "receiverName")
                        {
                            billGridColumn.Add(item);
                        }
                        else
                        {
                            billGridColumn.Add(new Bill_gridColumn() { Columnname = "收件人", Columncode = "receiverName", Sortindex = 5 });
                        }
                    }
                    if ((billGridColumn as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverDistrict") == null)
                    {
                        if (item.Columncode == "receiverDistrict")
                        {
                            billGridColumn.Add(item);
                        }
                        else
                        {
                            billGridColumn.Add(new Bill_gridColumn() { Columnname = "收货人所在地区", Columncode = "receiverDistrict", Sortindex = 6 });
                        }
                    }
                    if ((billGridColumn as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverStreetAddress") == null)
                    {
                        if (item.Columncode == "receiverStreetAddress")
                        {
                            billGridColumn.Add(item);
                        }
                        else
                        {
                            billGridColumn.Add(new Bill_gridColumn() { Columnname = "街道地址", Columncode = "receiverStreetAddress", Sortindex = 7 });
                        }
                    }
                    if ((billGridColumn as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverPhone") == null)
                    {
                        if (item.Columncode == "receiverPhone")
                        {
                            billGridColumn.Add(item);
                        }
                        else
                        {
                            billGridColumn.Add(new Bill_gridColumn() { Columnname = "电话", Columncode = "receiverPhone", Sortindex = 8 });
                        }
                    }
                    if ((billGridColumn as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverMobile") == null)
                    {
                        if (item.Columncode == "receiverMobile")
                        {
                            billGridColumn.Add(item);
                        }
                        else
                        {
                            billGridColumn.Add(new Bill_gridColumn() { Columnname = "手机", Columncode = "receiverMobile", Sortindex = 9 });
                        }
                    }
                }
            }
            else
            {
                // The empty or null input is handed back as it is, so callers can get null.
                billGridColumn = billGridColumnList;
            }
            return billGridColumn;
        }
        /// <summary>
        /// 获取前端展示订单列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Collects up to 200 distinct printBatchTime values for state 1 or 2 orders, newest
            // first. It walks back one month at a time for at most six months.
            List<Bill_order> orders = new List<Bill_order>();
            int i = 0;
            // perSize is both the page size and the remaining quota. For example, 150 values from
            // the latest month leave 50 to ask for in the month before.
            int perSize = 200;
            // The loop ends at 200 values or after six months. The null test never matters,
            // because orders is always a new list.
            while ((orders == null || orders.Count < 200) && i < 6)
            {
                DateTime beginTime = DateTime.Now.AddMonths(-1 * (i + 1));
                DateTime endTime = DateTime.Now.AddMonths(-1 * i);
                var temp = Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime between '" + beginTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" + endTime.ToString("yyyy-MM-dd HH:mm:ss") + "' group by printBatchTime order by printBatchTime desc", null, new string[] { "printBatchTime" }, 1, perSize);
                // The first month with no print batches stops the search, even if older months
                // have some.
                if (temp == null || temp.Count <= 0) break;
                orders.AddRange(temp);
                // Shrinking the quota keeps the total at 200 or fewer.
                perSize -= temp.Count;
                i += 1;
            }

            return orders;
        }

        /// <summary>
        /// 获取前端展示订单列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // Loads state 1 or 2 orders that have a print batch, optionally limited to one batch
            // time and to print page numbers, newest batch first.
            string strSql = string.Empty;
            strSql = "(state=1 or state=2) and printBatchTime is not null";
            if (!string.IsNullOrEmpty(printTime))
            {
                // printTime is bound as parameter {0}. It is always passed in the array, even when
                // this clause is not added.
                strSql += " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                // Page numbers accept three forms. "1,3" gives in('1','3'). "2-5" gives
                // in(2,3,4,5). Any other text is matched as a single literal.
                if (printIndex.Contains(","))
                {
                    string printIndexStr = "";
                    var printIndexs = printIndex.Split(',');
                    if (printIndexs.Length > 0)
                    {
                        for (int i = 0; i < printIndexs.Length; i++)
                        {
                            printIndexStr += "'";
                            printIndexStr += EscapeSqlValue(printIndexs[i]);
                            if (i == printIndexs.Length - 1)
                            {
                                printIndexStr += "'";
                            }
                            else
                            {
                                printIndexStr += "',";
                            }

                        }


                    }
                    if (!string.IsNullOrEmpty(printIndexStr))
                    {
                        printIndexStr = printIndexStr.Trim(',');
                    }
                    strSql = strSql + " and printPageIndex in(" + printIndexStr + ")";

                }
                else if (printIndex.Contains("-"))
                {
                    // Ranges are expanded into each page number between the two ends, including
                    // both.
                    string printIndexStr = string.Empty;
                    var printIndexs = printIndex.Split('-');
                    int startPrintIndex = 0, endPrintIndex = 0;
                    if (printIndexs.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(printIndexs[0]))
                        {
                            startPrintIndex = DataConvert.ToInt(printIndexs[0]);
                        }
                        if (!string.IsNullOrEmpty(printIndexs[1]))
                        {
                            endPrintIndex = DataConvert.ToInt(printIndexs[1]);
                        }
                    }
                    // A range with a zero or unreadable end, or with start not below end, is
                    // matched as literal text. For example, "5-2" gives in('5-2').
                    if (startPrintIndex == 0 || endPrintIndex == 0 || startPrintIndex >= endPrintIndex)
                    {
                        strSql = strSql + " and printPageIndex in('" + EscapeSqlValue(printIndex) + "')";
                    }
                    else
                    {
                        // Trace for "2-5": builds "2,3,4,5," and then trims the last comma.
                        for (int i = startPrintIndex; i <= endPrintIndex; i++)
                        {
                            printIndexStr = printIndexStr + i.ToString() + ",";
                        }
                        if (!string.IsNullOrEmpty(printIndexStr))
                        {
                            printIndexStr = printIndexStr.Trim(',');
                        }

                        strSql = strSql + " and printPageIndex in(" + printIndexStr + ")";
                    }


                }
                else
                {
                    // A single page number is escaped and compared as quoted text.
                    strSql = strSql + " and printPageIndex in('" + EscapeSqlValue(printIndex) + "')";
                }


            }
            strSql += " order by printBatchTime desc";
            // The batch-time parameter fills {0} when that clause was added.
            return Session.GetEntityListByWhere<Bill_order>(strSql, new object[] { printTime });
        }

        /// <summary>
        /// 根据订单id获取订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            // Loads by primary key. The other getters here pass true as well, and this one omits
            // that argument.
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            Bill_LogisticsNoCount entity = null;
            // Asks INFORMATION_SCHEMA whether bill_LogisticsNoCount exists before querying it, so
            // databases without the table return null, not an error.
            string checkExists = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            if (Session.ExecuteScalarToInt(checkExists, null) > 0)
                entity = Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", new object[] { orderCode });
            return entity;
        }

        /// <summary>
        /// Returns one page of 10000 orders that have a logistics number and a company other than
        /// the excluded LogisticsComcompanyEnum value. It loads only five columns. totalCount is
        /// filled only when page is 1 or lower, so callers keep it from the first page.
        /// </summary>
        public IList<Bill_order> GetOrderList(int page, ref int totalCount, bool isCheck)
        {
            Renrafen.DataUtil.Session session = Session;
            string sql;
            if (isCheck)
            {
                // isCheck picks pending orders (state 1). Otherwise shipped orders (state 2) are
                // picked.
                sql = "state=1 and logisticscompanyid !=" + (int)LogisticsComcompanyEnum.自行联系物流 + " and logisticsNo is not null and logisticsNo != ''";
                // Counting only on the first page saves a count query on every later page.
                if (page <= 1)
                    totalCount = session.ExecuteScalarToInt("select count(orderCode) from bill_order where " + sql);
                return session.GetEntityListByWhere<Bill_order>(sql, null, new string[] { "logisticscompanyid", "logisticscompany", "id", "orderCode", "logisticsno" }, page, 10000);
            }
            else
            {
                // The shipped branch also needs expressState other than 2 and a download time
                // within ten days of the local clock.
                sql = "expressState !=2 and state=2 and downloadtime >'" + DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd HH:mm:ss") + "'and logisticscompanyid !=" + (int)LogisticsComcompanyEnum.自行联系物流 + "and logisticsNo is not null and logisticsNo != ''";
                if (page <= 1)
                    totalCount = session.ExecuteScalarToInt("select count(orderCode) from bill_order where " + sql);
                return session.GetEntityListByWhere<Bill_order>(sql, null, new string[] { "logisticscompanyid", "logisticscompany", "id", "orderCode", "logisticsno" }, page, 10000);
            }
        }

        public DataTable GetDistrictIdAndCompanyId()
        {
            // Delegates to ShipSortingDao with the system id set both on the DAO and as the
            // argument.
            return new ShipSortingDao() { SysId = (int)SysList.pdd }.GetDistrictIdAndCompanyId((int)SysList.pdd);
        }

        public DataTable GetOrderInfo()
        {
            // Returns code, district id and buyerIMType for every state 1 order. buyerIMType is
            // the carrier id that UpdateOrderCompanyId writes and the shipCompanyId filter reads.
            string sql = "select ordercode,receiverDistrictID,buyerIMType from bill_order where state=1";
            return Session.GetDataTable(sql, null);
        }

        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            // Sets the carrier id on every row with the code. The code is escaped, and the id is
            // written as a number.
            string sql = "update bill_order set buyerIMType=" + companyId.ToString() + " where ordercode='" + EscapeSqlValue(orderCode) + "'";
            Session.ExecuteNonQuery(sql);
        }

        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            // A new SplitRecordDao is made on each call. The three split-record methods share no
            // DAO instance.
            return new SplitRecordDao().GetSplitRecord(orderCode, waybillCode, printType);
        }

        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            new SplitRecordDao().InsertOrUpdate(record);
        }

        public void DeleteSplitRecordAll()
        {
            new SplitRecordDao().DeleteAll();
        }

        public Bill_RefundOrder GetRefundOrder(string ordercode)
        {
            // Returns the first refund row for the code, through a bound parameter.
            return Session.GetFristEntityByWhere<Bill_RefundOrder>("ordercode={0}", new object[] { ordercode });
        }

        public void InsertRefundOrder(Bill_RefundOrder refundOrder)
        {
            // A failed insert is logged with a fixed message, and the caller is not told.
            try
            {
                Session.Insert(refundOrder);
            }
            catch (Exception)
            {
                Log.WriteLog("新增售后订单数据失败");
            }
        }

        public IList<Bill_order> GetPromiseList(int pageindex, int pagesize)
        {
            // Pages through every state=1 order, with the page index and size given by the caller.
            return Session.GetEntityListByWhere<Bill_order>("State=1", null, pageindex, pagesize, true);
        }
        public void updatePromise(IList<Bill_order> list)
        {
            // Each entity is saved by key with no try, so the first failure stops the loop, and
            // earlier saves are kept.
            foreach (Bill_order item in list)
            {
                Session.UpdateByKey<Bill_order>(item);
            }
        }

        public void updatePromiseToSql(List<string> sqls)
        {
            // Each statement runs as given, in list order, with no escaping or transaction here.
            foreach (var item in sqls)
            {
                Session.ExecuteNonQuery(item);
            }
        }

       public void ExecuteToSql(string sql)
        {
            // Runs the given SQL text as is through Session.
            Session.ExecuteNonQuery(sql);
        }
    }
}
