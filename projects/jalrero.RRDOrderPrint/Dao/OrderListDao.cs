/*
 * Builds SQL text for the order tables and runs it through the inherited Session to list, search,
 * count, edit, soft-delete, restore and purge orders and their products for a printing screen.
 * GetOrderListColumnAndData assembles a WHERE string from fragments that each end in " and ",
 * closes it with an isDelete clause, adds optional extra filters and an ORDER BY, then runs one
 * paged query. GetTotalPageCount rebuilds a near-identical filter as a COUNT query and divides by
 * the same configured page size, so the page numbers offered match the pages the list can fetch.
 * GetUniteBillorderList finds unshipped orders that share receiver details, and the main list
 * calls it to exclude those orders when unite is 2. Both list methods overwrite the shared
 * billColumnList field with every Bill_column row. Most string inputs pass through EscapeSql
 * before being concatenated; numbers and dates are concatenated directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.RRDOrderPrint.DbEntity;
using jalrero.RRDOrderPrint.DbEntity.ViewEntity;
using jalrero.RRDOrderPrint.IDao;
using jalrero.RRDOrderPrint.Common;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
namespace jalrero.RRDOrderPrint.Dao
{
    /// <summary>
    /// Every query goes through the Session inherited from CommonBaseDao. Split-record calls are
    /// handed to a new SplitRecordDao created on each call.
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// Holds every Bill_column row. It is reloaded by GetOrderListColumnAndData and
        /// GetUniteBillorderList and put into their results, so it reflects whichever of them ran
        /// last.
        /// </summary>
        private IList<Bill_column> billColumnList;

        /// <summary>
        /// Fallback page size for when the user setting RRDPage/RRDPageCount converts to 0. The
        /// list query and the page-count calculation both use it, so their paging stays in step.
        /// </summary>
        private int _pageSize = 2000;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps it inside a '...' literal as data, for example
            // O'Neil becomes O''Neil. Null and empty input come back unchanged, so callers test
            // IsNullOrEmpty themselves. Percent and underscore are left as they are, so inside a
            // LIKE pattern they still act as wildcards.
            return string.IsNullOrEmpty(value) ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 订单列表显示的详细信息(用于标签打印)
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // The result pairs the order header with its product lines so a label can be printed
            // from one object.
            OrderAndProductDetailEntity orderAndPro = new OrderAndProductDetailEntity();
            // Looks the order up by primary key. If no row exists, billOrder stays null, but the
            // product query below still runs and the object is still returned.
            Bill_order billOrder = Session.GetEntityByKey<Bill_order>(orderId);
            // Session fills the {0} placeholder from the argument, so the id is not concatenated
            // into the text here.
            IList<Bill_orderProduct> orderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            orderAndPro.billOrder = billOrder;
            orderAndPro.billOrderProductList = orderProductList;
            return orderAndPro;
        }

        /// <summary>
        /// 保存订单基本信息
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Reloads the stored row and copies only the editable fields listed below onto it.
            // Every other column, such as state, print flags and times, keeps its stored value
            // rather than the one on the caller's object.
            Bill_order billOrderByEdit = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            // When the id matches no row, nothing is copied and the null reference goes straight
            // to UpdateByKey.
            if (null != billOrderByEdit)
            {
                billOrderByEdit.Orderremark = billOrder.Orderremark;
                billOrderByEdit.Orderremarkflag = billOrder.Orderremarkflag;
                billOrderByEdit.Buyermessage = billOrder.Buyermessage;
                billOrderByEdit.Logisticscompanyid = billOrder.Logisticscompanyid;
                billOrderByEdit.Logisticscompany = billOrder.Logisticscompany;
                billOrderByEdit.Logisticsno = billOrder.Logisticsno;
                billOrderByEdit.Receivername = billOrder.Receivername;
                billOrderByEdit.Receivermobile = billOrder.Receivermobile;
                billOrderByEdit.Receiverdistrict = billOrder.Receiverdistrict;
                billOrderByEdit.Receiverdistrictid = billOrder.Receiverdistrictid;
                billOrderByEdit.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                billOrderByEdit.Receiverphone = billOrder.Receiverphone;
                billOrderByEdit.Receiverzip = billOrder.Receiverzip;
                billOrderByEdit.Sellercompany = billOrder.Sellercompany;
                billOrderByEdit.Invoicename = billOrder.Invoicename;
                billOrderByEdit.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;
                billOrderByEdit.Buyercustom1 = billOrder.Buyercustom1;
                billOrderByEdit.Buyercustom2 = billOrder.Buyercustom2;
                billOrderByEdit.Buyercustom3 = billOrder.Buyercustom3;
                billOrderByEdit.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                billOrderByEdit.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
                
            }
            // Any failure during the update is replaced by a new exception with the fixed message
            // 保存失败, so callers do not see the underlying database error.
            try
            {
                Session.UpdateByKey<Bill_order>(billOrderByEdit);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }

            // Returns the reloaded entity with the copied fields, not the object passed in.
            return billOrderByEdit;            
        }
        /// <summary>
        /// 保存订单详细(订单编辑进保存)
        /// </summary>
        /// <param name="bill_order"></param>        
        public void SaveOrder(Bill_order bill_order)
        {
            try
            {
                // Unlike SaveOrderDetail, this writes the caller's entity as it is, so every
                // mapped column takes the value the caller holds.
                Session.UpdateByKey<Bill_order>(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }
        /// <summary>
        /// Writes one order product row as passed. Any failure becomes the generic 保存失败 exception,
        /// as in the other save methods.
        /// </summary>
        public void SaveProductDetail(Bill_orderProduct product)
        {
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
        /// 保存订单商品短标题
        /// </summary>
        /// <param name="orderProductShortName"></param>
        /// <returns></returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            // A blank short title counts as success and writes nothing, so neither the products
            // nor the short-name table are touched.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }

            IList<Bill_itemShortName> itemShortNamelist = new List<Bill_itemShortName>();

            IList<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();

            // Chooses the match key. With an Onlinekey, short-name rows and products are matched
            // on the online key. Without one, the item name is matched against short-name itemName
            // and product ProductName. Each value is quote-escaped before it goes into the SQL
            // text.
            if (string.IsNullOrEmpty(orderProductShortName.Onlinekey))
            {//如果onlinekey为null，itemShortnameList返回项名为商品名称的短标题列表；orderProductList返回商品名称为项名的商品列表
                itemShortNamelist = this.Session.GetEntityListByWhere<Bill_itemShortName>("itemName='" + EscapeSql(orderProductShortName.Itemname) + "'");
                orderProductList = this.Session.GetEntityListByWhere<Bill_orderProduct>("ProductName='" + EscapeSql(orderProductShortName.Itemname) + "'");
            }
            else
            {//onlinekey不为null，直接取出项名为onlinekey的短标题，返回itemShortnameList及onlinekey为orderProductShortName.OnlineName的商品列表

                itemShortNamelist = this.Session.GetEntityListByWhere<Bill_itemShortName>("onlinekey='" + EscapeSql(orderProductShortName.Onlinekey) + "'");
                orderProductList = this.Session.GetEntityListByWhere<Bill_orderProduct>("Productonlinekey='" + EscapeSql(orderProductShortName.Onlinekey) + "'");
            }

            // Copies the new short title onto every matching order product. These updates are not
            // wrapped in a try, so a failure here is thrown to the caller instead of returning
            // false.
            if (orderProductList.Count > 0)
            {
                foreach (Bill_orderProduct product in orderProductList)
                {
                    product.Shorttitle = orderProductShortName.Itemshortname;
                    this.Session.UpdateByKey<Bill_orderProduct>(product);
                }
            }
            // When a short-name record already exists, it is updated with the new title and time.
            // The return inside the loop ends the method after the first record, whether that
            // update succeeds (true) or fails (logged, false).
            if (itemShortNamelist != null && itemShortNamelist.Count > 0)
            {
                foreach (Bill_itemShortName itemShortName in itemShortNamelist)
                {
                    itemShortName.Itemshortname = orderProductShortName.Itemshortname;
                    itemShortName.Modifytime = DateTime.Now;

                    try
                    {
                        this.Session.UpdateByKey<Bill_itemShortName>(itemShortName);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex.Message);
                        return false;
                    }
                }
            }

            // This is reached only when no existing short-name record matched, so the caller's
            // entity is inserted as a new row stamped with the current time. A failure is logged
            // and reported as false.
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
        /// 获取订单主界面的列信息和数据信息
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="orderState">订单状态</param>
        /// <param name="printState">打印状态</param>
        /// <param name="keyWord">关键字</param>
        /// <param name="orderTimeValue">下单时间</param>
        /// <param name="sortingStyle">排序方式</param>
        /// <param name="pageNum">分页页数</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId,
             int orderState, int printState, string keyWord,
            int orderTimeValue, int sortingStyle, int unitState, int pageNum, int unite)
        {
            // where collects filter fragments, each ending in " and ", so the isDelete clause
            // appended later closes the expression. gridCodeWhere selects the column layout.
            string where = string.Empty;
            string gridCodeWhere = string.Empty;

            // Maps the tab number to a stored column layout code. Values -1, 3, 4 and 5 share
            // 'SY', 1 and 2 have their own codes, and 0 and any unlisted value fall back to 'DFH'.
            switch (orderState)
            {
                case -1:
                    gridCodeWhere += "gridCode = 'SY'";
                    break;
                case 0:
                    gridCodeWhere += "gridCode = 'DFH'";
                    break;
                case 1:
                    gridCodeWhere += "gridCode = 'DFK'";
                    break;
                case 2:
                    gridCodeWhere += "gridCode = 'YFH'";
                    break;
                case 3:
                    gridCodeWhere += "gridCode = 'SY'";
                    break;
                case 4:
                    gridCodeWhere += "gridCode = 'SY'";
                    break;
                case 5:
                    gridCodeWhere += "gridCode = 'SY'";
                    break;
                default:
                    gridCodeWhere += "gridCode = 'DFH'";
                    break;
            }

            // Sorting by sortIndex returns the grid columns in display order.
            gridCodeWhere += " order by sortIndex";
            IList<Bill_gridColumn> ColumnEntity = this.Session.GetEntityListByWhere<Bill_gridColumn>(gridCodeWhere);

            // The filter 1=1 matches every row, so all column definitions are loaded on each call.
            billColumnList = this.Session.GetEntityListByWhere<Bill_column>("1=1");
            // A shopId of 0 means no shop filter, so orders from every shop are listed.
            if (shopId != 0)
            {
                where += " shopId = " + shopId + " and ";
            }

            // The tab number becomes a state filter. Tab 0 selects state 1 and tab 1 selects state
            // 0. Tabs 2 to 5 and 7 to 12 select the state of the same number. -1, 6 and any other
            // value add no state filter. GetTotalPageCount repeats this mapping so counts and
            // pages agree.
            switch (orderState)
            {
                case 0:
                    where += " state = 1 and ";
                    break;
                case 1:
                    where += " state = 0 and ";
                    break;
                case 2:
                    where += " state = 2 and ";
                    break;
                case 3:
                    where += " state = 3 and ";
                    break;
                case 4:
                    where += " state = 4 and ";
                    break;
                case 5:
                    where += " state = 5 and ";
                    break;
                case 7:
                    where += " state = 7 and ";
                    break;
                case 8:
                    where += " state = 8 and ";
                    break;
                case 9:
                    where += " state = 9 and ";
                    break;
                case 10:
                    where += " state = 10 and ";
                    break;
                case 11:
                    where += " state = 11 and ";
                    break;
                case 12:
                    where += " state = 12 and ";
                    break;
                case -1:
                    break;
            }
            // printState combines the two print flags, treating NULL as not printed: 0 means
            // neither printed, 1 logistics only, 2 delivery only, 3 both. -1 and other values add
            // nothing.
            switch (printState)
            {
                case 0:
                    where += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 1:
                    where += "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 2:
                    where += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case 3:
                    where += "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                case -1:
                    break;
            }

           
            // Values 1, 3, 7 and 15 keep orders with TradeTime after that many days back. Values
            // 2, 6, 14 and 30 keep orders with payTime after 1, 3, 7 and 15 days back. For
            // example, 6 subtracts three days from TaobaoTime. Only the date part is kept, so the
            // cutoff falls at the start of that day. Every other value adds no time filter.
            switch (orderTimeValue)
            {
                case 1:
                    where += "TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 3:
                    where += "TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 7:
                    where += "TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 15:
                    where += "TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 2:
                    where += "payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 6:
                    where += "payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 14:
                    where += "payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 30:
                    where += "payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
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

            // Escaping once here covers both keyword branches below, since each puts the keyword
            // inside quoted literals.
            keyWord = EscapeSql(keyWord);
            // A keyword with no comma is matched anywhere inside any of the listed text columns,
            // for example part of a buyer nick, a waybill number or a mobile number.
            if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") < 0)
            {
                where += "(buyerNick like '%" + keyWord + "%' or receiverName like '%" + keyWord + "%' "
                 + "or logisticsNo like '%" + keyWord + "%' or orderCode like '%" + keyWord + "%' "
                 + "or Productname like '%" + keyWord + "%' or Outercode like '%" + keyWord + "%' "
                 + "or receiverMobile like '%" + keyWord + "%' ";
                // Checks INFORMATION_SCHEMA for the productSellPropertys column, so the extra LIKE
                // is added only when bill_order actually has it.
                string sql = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                string strArr = this.Session.ExecuteScalarToString(sql);

                if (strArr == "productSellPropertys")
                {
                    where += "or productSellPropertys like '%" + keyWord + "%'";
                }
                where += " ) and ";
            }
            else if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") > 0)
            {
                // A comma-separated keyword becomes an exact IN list matched on order code or
                // logistics number. For example, A1,,B2 becomes 'A1','B2' because empty items are
                // skipped. A keyword that starts with a comma has IndexOf equal to 0, so it
                // matches neither branch and adds no keyword filter.
                string keyValue = "";
                string[] strArr = keyWord.Split(',');
                foreach (var item in strArr)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        keyValue += "'";
                        keyValue += item;
                        keyValue += "',";
                    }
                }
                // Removes the comma left after the last quoted item.
                keyValue = keyValue.Trim(',');
                where += "(orderCode in (" + keyValue + ") or logisticsNo in (" + keyValue + ") )and";
            }
            // Tab -1 shows soft-deleted orders as well. Every other tab shows only rows with
            // isDelete 0. This clause ends the WHERE, so every fragment after it starts with its
            // own "and".
            if (orderState == -1)
            {
                where += " (isDelete = 0 or isDelete = 1 )";
            }
            else
            {
                where += " isDelete = 0 ";
            }

            // unite picks one extra filter. 2 excludes orders that GetUniteBillorderList reports
            // as mergeable. 3 keeps orders with a seller remark and 4 keeps those without one. 5
            // keeps orders with nums above 1 and 6 keeps those with nums equal to 1. Any other
            // value adds nothing.
            if (unite == 2)
            {
               
                // This call also reloads billColumnList. When it finds no mergeable orders, no
                // exclusion is added.
                OrderGridColumnAndDataEntity orderGridColumn= GetUniteBillorderList(shopId);
                if (orderGridColumn != null && orderGridColumn.billOrderList != null && orderGridColumn.billOrderList.Count > 0)
                {
                    // Gathers the merged orders' codes into a quoted list such as 'C1','C2' for
                    // the NOT IN clause.
                    StringBuilder rsbuilder = new StringBuilder();
                    foreach (var item in orderGridColumn.billOrderList)
                    {
                        rsbuilder.Append("'"+item.Ordercode + "',");
                    }
                    where = where + "and orderCode not in(" + rsbuilder.ToString().Trim(',') + ")";
                }
            }
            else if (unite == 3)
            {
                where += " and (orderRemark <>'' and orderRemark is not null) ";
            }
            else if (unite == 4)
            {
                where += " and (orderRemark is null or orderRemark='') ";
            }
            else if (unite == 5)
            {
                where += " and nums > 1";
            }
            else if (unite == 6)
            {
                where += " and nums = 1";
            }
     


            // unitState 1 sorts by receiver name then mobile, so one recipient's orders sit
            // together. 2 sorts by product name, plus sell properties when that column exists. Any
            // value other than 0 skips the user and sortingStyle ordering below.
            switch (unitState)
            {
                case 1:
                    where += "order by receivername,receivermobile";
                    break;
                case 2:
                    where += " order by productName";
                    if (this.Session.ExecuteScalarToString("select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'") == "productSellPropertys")
                    {
                        where += ",productSellPropertys";
                    }
                    break;
                case 0: break;

            }
            // With no grouping, the sort comes first from the user's saved configuration, and
            // falls back to sortingStyle only when that yields no usable column.
            if (unitState == 0)
            {
                string orderByStr = string.Empty;

                //获取客户设置的排序方式
                string userSortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "RRDOrderPrint", "SortType");
                // A missing direction setting defaults to ascending. The same direction applies to
                // every configured column.
                if (string.IsNullOrEmpty(userSortType))
                {
                    userSortType = "ASC";
                }
                string userSortcolumn = ToolServer.ConfigData.GetUserConfig("AppConfig", "RRDOrderPrint", "SortColumn");

                if (!string.IsNullOrEmpty(userSortcolumn))
                {
                    // For a comma list, each name is kept only if INFORMATION_SCHEMA lists it as a
                    // bill_Order column, which keeps unknown names out of the ORDER BY. For
                    // example, payTime,foo, with DESC becomes payTime DESC.
                    if (userSortcolumn.Contains(","))
                    {
                        string columnArr = userSortcolumn.Trim(',');
                        string[] arr = columnArr.Split(',');
                        if (arr != null && arr.Length > 0)
                        {
                            DataTable dtColumn = this.Session.GetDataTable("select column_name from INFORMATION_SCHEMA.COLUMNS where table_name='bill_Order'");
                            foreach (string code in arr)
                            {
                                if (!string.IsNullOrEmpty(code))
                                {
                                    bool isExit = false;
                                    if (dtColumn != null && dtColumn.Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in dtColumn.Rows)
                                        {
                                            if (dr["column_name"].ToString() == code)
                                            {
                                                isExit = true;
                                                break;
                                            }

                                        }
                                    }

                                    if (isExit)
                                    {
                                        orderByStr += code + " " + userSortType + ",";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A single configured column is checked against the table's columns the
                        // same way. If it is absent, orderByStr stays empty and sortingStyle
                        // decides the order.
                        DataTable dtColumn = this.Session.GetDataTable("select column_name from INFORMATION_SCHEMA.COLUMNS where table_name='bill_Order'");

                        bool isExit = false;
                        foreach (DataRow dr in dtColumn.Rows)
                        {
                            if (dr["column_name"].ToString() == userSortcolumn)
                            {
                                isExit = true;
                                break;
                            }

                        }

                        if (isExit)
                        {
                            orderByStr += userSortcolumn + " " + userSortType;
                        }
                    }

                    // Removes the comma left after the last kept column in the list case.
                    orderByStr = orderByStr.Trim(',');
                }

                // A non-empty user sort always takes precedence over the sortingStyle argument.
                if (!string.IsNullOrEmpty(orderByStr))
                {
                    where = where + "order by " + orderByStr;
                }
                else
                {
                    // Each sortingStyle from 0 to 6 sorts one column descending. Any other value
                    // leaves the order to the database.
                    switch (sortingStyle)
                    {
                        case 0:
                            where += "order by TradeTime DESC";
                            break;
                        case 1:
                            where += "order by payTime DESC";
                            break;
                        case 2:
                            where += "order by payAcountType DESC";
                            break;
                        case 3:
                            where += "order by receiverDistrict DESC";
                            break;
                        case 4:
                            where += "order by shippingType DESC";
                            break;
                        case 5:
                            where += "order by isLogisticsPrinted DESC";
                            break;
                        case 6:
                            where += "order by isDeliveryPrinted DESC";
                            break;
                    }
                }
            }
            IList<Bill_order> orderList = null;
            // The page size comes from user config. A result of 0 switches to the class default of
            // 2000.
            int pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "RRDPage", "RRDPageCount"));
            if (pageSize == 0)
            {
                pageSize = _pageSize;
            }
            // pageNum and pageSize are passed to Session, which fetches just that page of the
            // filtered, ordered orders.
            orderList = this.Session.GetEntityListByWhere<Bill_order>(where, new object[0], pageNum, pageSize, true);

            // The result carries the grid layout, the page of orders and all column definitions
            // together.
            OrderGridColumnAndDataEntity orderGridColumnAndData = new OrderGridColumnAndDataEntity();
            orderGridColumnAndData.billGridColumnList = ColumnEntity;
            orderGridColumnAndData.billOrderList = orderList;
            orderGridColumnAndData.billColumnList = billColumnList;
            return orderGridColumnAndData;
        }

        /// <summary>
        /// 获取订单主界面的列信息和数据信息
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Builds an AND chain from each filled-in advanced criterion. A shopId of 0 and fields
            // left at -1 or empty add nothing.
            string where = string.Empty;
            if (highSearchCondition.shopId != 0)
            {
                where += " shopId = " + highSearchCondition.shopId + " and ";
            }

            // Here the state number is used directly, including 6. The main list instead swaps 0
            // and 1 and has no case for 6.
            switch (highSearchCondition.orderState)
            {
                case 0:
                    where += " state = 0 and ";
                    break;
                case 1:
                    where += " state = 1 and ";
                    break;
                case 2:
                    where += " state = 2 and ";
                    break;
                case 3:
                    where += " state = 3 and ";
                    break;
                case 4:
                    where += " state = 4 and ";
                    break;
                case 5:
                    where += " state = 5 and ";
                    break;
                case 6:
                    where += " state = 6 and ";
                    break;
                case 7:
                    where += " state = 7 and ";
                    break;
                case 8:
                    where += " state = 8 and ";
                    break;
                case 9:
                    where += " state = 9 and ";
                    break;
                case 10:
                    where += " state = 10 and ";
                    break;
                case 11:
                    where += " state = 11 and ";
                    break;
                case 12:
                    where += " state = 12 and ";
                    break;
                case -1:
                    break;
            }
            // For each print flag, 1 requires the flag to be 1. Any other value except -1 means
            // not printed, which includes NULL.
            if (highSearchCondition.expressPrintState != -1)
            {
                if (highSearchCondition.expressPrintState == 1)
                {
                    where += "isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ";
                }
                else
                {
                    where += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                }
            }
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    where += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ";
                }
                else
                {
                    where += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                }
            }
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    where += "isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ";
                }
                else
                {
                    where += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                }
            }
            // Text criteria are contains-matches. Each value is quote-escaped first.
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                where += " orderCode like '%" + EscapeSql(highSearchCondition.orderCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                where += " productName like '%" + EscapeSql(highSearchCondition.productName) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                where += " outerCode like '%" + EscapeSql(highSearchCondition.productCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                where += " receiverName like '%" + EscapeSql(highSearchCondition.receiverName) + "%' and ";
            }
            // The phone value must equal either the landline or the mobile number exactly, unlike
            // the partial matches above.
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                where += " (receiverPhone = '" + EscapeSql(highSearchCondition.receiverPhone) + "' or receiverMobile= '" + EscapeSql(highSearchCondition.receiverPhone) + "') and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                where += " receiverStreetAddress like '%" + EscapeSql(highSearchCondition.receiverAddress) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                where += " buyerMessage like '%" + EscapeSql(highSearchCondition.buyerMessage) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                where += " logisticsNo like '%" + EscapeSql(highSearchCondition.logisticsNo) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                where += " orderRemark like '%" + EscapeSql(highSearchCondition.sellerRemark) + "%' and ";
            }
            // The district filters stack. With province P and city C, the city clause uses the
            // pattern %P%C%, so the city must appear after the province in receiverDistrict. If
            // the province is blank, the pattern is %%C%, which behaves like %C%.
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                where += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                where += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                where += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%" + EscapeSql(highSearchCondition.addressDistrict) + "%' and ";
            }
            // Each time range is enabled by its state flag not being -1. The bounds are
            // concatenated with their own string conversion, while the print time range below is
            // formatted explicitly as yyyy-MM-dd HH:mm:ss.
            if (highSearchCondition.orderTimeState != -1)
            {
                where += " TradeTime between '" + highSearchCondition.orderStartTime + "' and '" + highSearchCondition.orderEndTime + "' and ";
            }
            if (highSearchCondition.payTimeState != -1)
            {
                where += " payTime between '" + highSearchCondition.payStartTime + "' and '" + highSearchCondition.payEndTime + "' and ";
            }
            if (highSearchCondition.sendtTimeState != -1)
            {
                where += " deliveryTime between '" + highSearchCondition.sendStartTime + "' and '" + highSearchCondition.sendEndTime + "' and ";
            }
            if (highSearchCondition.printTimeState != -1)
            {
                where += " logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }
            // Builds an OR group with one contains-match per listed province. Trim removes the
            // trailing space, and the two TrimEnd calls remove the final r then o of the dangling
            // "or". For example, A,B becomes ( receiverDistrict like '%A%' or  receiverDistrict
            // like '%B%') and.
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                where += "(";
                string[] SplitArr = highSearchCondition.Province.Split(',');
                foreach (string item in SplitArr)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        where += " receiverDistrict like '%" + EscapeSql(item) + "%' or ";
                    }
                }

                where = where.Trim();
                where = where.TrimEnd('r');
                where = where.TrimEnd('o');
                where += ") and";
            }
            where += " (isDelete = 0 or isDelete = 1)";

            // The advanced search is not paged, so every matching order is returned at once.
            return this.Session.GetEntityListByWhere<Bill_order>(where);
        }
        /// <summary>
        /// 获取订单总页数
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="orderState">订单状态</param>
        /// <param name="printState">打印状态</param>
        /// <param name="keyWord">关键字</param>
        /// <param name="orderTimeValue">下单时间</param>
        /// <param name="sortingStyle">排序方式</param>
        /// <param name="orderCount">订单总数</param>
        /// <returns></returns>
        public int GetTotalPageCount(int shopId,
             int orderState, int printState, string keyWord,
            int orderTimeValue, int sortingStyle, int unitState,out int orderCount)
        {
            // The COUNT query reuses the list filters so the page total matches the pages
            // GetOrderListColumnAndData serves. It does differ in places: no unite filters, no
            // productSellPropertys match, and receiverMobile is added to the comma-list match.
            string where = string.Empty;
            where += "select Count(id) from bill_order where ";

            if (shopId != 0)
            {
                where += " shopId = " + shopId + " and ";
            }
            // Same tab-to-state mapping as the list, with 0 and 1 swapped.
            switch (orderState)
            {
                case 0:
                    where += " state = 1 and ";
                    break;
                case 1:
                    where += " state = 0 and ";
                    break;
                case 2:
                    where += " state = 2 and ";
                    break;
                case 3:
                    where += " state = 3 and ";
                    break;
                case 4:
                    where += " state = 4 and ";
                    break;
                case 5:
                    where += " state = 5 and ";
                    break;
                case 7:
                    where += " state = 7 and ";
                    break;
                case 8:
                    where += " state = 8 and ";
                    break;
                case 9:
                    where += " state = 9 and ";
                    break;
                case 10:
                    where += " state = 10 and ";
                    break;
                case 11:
                    where += " state = 11 and ";
                    break;
                case 12:
                    where += " state = 12 and ";
                    break;
                case -1:
                    break;
            }
            // Same print-flag combinations as the list query.
            switch (printState)
            {
                case 0:
                    where += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 1:
                    where += "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 2:
                    where += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case 3:
                    where += "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                case -1:
                    break;

            }
            // Same day offsets as the list: the first four values filter TradeTime, the next four
            // filter payTime.
            switch (orderTimeValue)
            {
                case 1:
                    where += "TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 3:
                    where += "TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 7:
                    where += "TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 15:
                    where += "TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 2:
                    where += "payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 6:
                    where += "payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 14:
                    where += "payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 30:
                    where += "payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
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

            // Escapes before both keyword branches, as the list does.
            keyWord = EscapeSql(keyWord);
            if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") < 0)
            {
                where += "(buyerNick like '%" + keyWord + "%' or receiverName like '%" + keyWord + "%' "
                 + "or logisticsNo like '%" + keyWord + "%' or orderCode like '%" + keyWord + "%' "
                 + "or Productname like '%" + keyWord + "%' or Outercode like '%" + keyWord + "%' "
                 + "or receiverMobile like '%" + keyWord + "%' "
                 + ") and ";
            }
            else if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") > 0)
            {
                // Builds the same quoted IN list as the list query, skipping empty items.
                string keyValue = "";
                string[] strArr = keyWord.Split(',');
                foreach (var item in strArr)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        keyValue += "'";
                        keyValue += item;
                        keyValue += "',";
                    }
                }
                // Removes the comma left after the last quoted item.
                keyValue = keyValue.Trim(',');
                where += "(orderCode in (" + keyValue + ") or logisticsNo in (" + keyValue + ") or receiverMobile in(" + keyValue + ") )and";
            }
            // Here tab 5 counts non-voided orders, as the list does; -1 counts all, and every
            // other value counts only non-voided ones.
            if (orderState == 5)
            {
                where += " isDelete = 0 ";
            }
            else if (orderState == -1)
            {
                where += " (isDelete = 0 or isDelete = 1 )";
            }
            else
            {
                where += " isDelete = 0 ";
            }


            //计算订单总数
            orderCount = Session.ExecuteScalarToInt(where);

            // Uses the same config key and fallback as the list, so page boundaries agree.
            int pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "RRDPage", "RRDPageCount"));
            if (pageSize == 0)
            {
                pageSize = _pageSize;
            }
            // Rounds up: 4001 orders at 2000 per page gives 2 with remainder 1, so 3 pages. Zero
            // orders give zero pages, and orderCount is still returned through the out parameter.
            int pageCount = 0;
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
        /// 返回合并后的订单数据
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // Lists unshipped orders that share one receiver so they can be handled together. The
            // grid layout is fixed to the 'DFH' code whatever the caller's tab.
            string where = string.Empty;
            string sqlwhere = string.Empty;
            string uniteSQL = string.Empty;
            where += "gridCode = 'DFH'";

            where += " order by sortIndex";
            IList<Bill_gridColumn> ColumnEntity = this.Session.GetEntityListByWhere<Bill_gridColumn>(where, new object[0], true);
            // Reloads every column definition into the shared field, which the list method also
            // reads.
            billColumnList = this.Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], true);
            // Candidates are state 1, not yet given a deliveryPrintNo, and not soft-deleted,
            // optionally limited to one shop.
            if (shopId != 0)
            {
                sqlwhere += " shopId = " + shopId + " and ";
            }
                sqlwhere += " state = 1 and ";
                sqlwhere += "deliveryPrintNo is null and ";

            sqlwhere += " isDelete = 0 ";
            List<Bill_order> billOrderList = new List<Bill_order>();

            // With a shop filter, orders group on name, mobile, district and street address.
            // Without one, shopid is also grouped, so identical addresses in different shops are
            // never combined.
            if (sqlwhere.Contains("shopId"))
            {
                uniteSQL = sqlwhere + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                // The GROUP BY with HAVING count(*) > 1 returns one representative per receiver
                // who has at least two candidate orders. The grouped column names are passed to
                // Session alongside the text.
                IList<Bill_order> orderList = this.Session.GetEntityListByWhere<Bill_order>(uniteSQL, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);
               
                if (orderList != null && orderList.Count > 0)
                {

                    // For each group, the full orders are fetched again, with the receiver fields
                    // passed as {0} to {3} parameters, so every order in the group is collected
                    // rather than just the representative.
                    foreach (var order in orderList)
                    {
                        uniteSQL = sqlwhere + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        IList<Bill_order> billOrders = this.Session.GetEntityListByWhere<Bill_order>(uniteSQL, new object[] { order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress });
                        foreach (Bill_order item in billOrders) 
                        {
                            billOrderList.Add(item);
                        }
                    }

                }
            }
            else
            {
                uniteSQL = sqlwhere + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> orderList = this.Session.GetEntityListByWhere<Bill_order>(uniteSQL, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress","shopId" }, true);

                if (orderList != null && orderList.Count > 0)
                {

                    foreach (var order in orderList)
                    {
                        // Same re-query as above, with shopid as a fifth parameter to match the
                        // wider grouping.
                        uniteSQL = sqlwhere + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        IList<Bill_order> billOrders = this.Session.GetEntityListByWhere<Bill_order>(uniteSQL, new object[] { order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress,order.Shopid});
                        foreach (Bill_order item in billOrders)
                        {
                            billOrderList.Add(item);
                        }
                    }

                }
            }

         

            // Sorting by receiver name, descending, puts orders with the same name next to each
            // other for display. The Reverser is built from the Bill_order type and the property
            // name Receivername.
            if (billOrderList != null && billOrderList.Count>0)
            {
                Bill_order entity = new Bill_order();
         
                Reverser<Bill_order> reverser = new Reverser<Bill_order>(entity.GetType(),"Receivername", ReverserInfo.Direction.Descending);
                billOrderList.Sort(reverser);
          
            }

            // The result uses the same container as the main list, so callers can bind it the same
            // way.
            OrderGridColumnAndDataEntity orderGridColumnAndData = new OrderGridColumnAndDataEntity();
            orderGridColumnAndData.billGridColumnList = ColumnEntity;
            orderGridColumnAndData.billOrderList = billOrderList;
            orderGridColumnAndData.billColumnList = billColumnList;
            return orderGridColumnAndData;
        }
        #region 订单列表下面的订单商品
        /// <summary>
        /// 根据订单编号获取订单详细列表
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Builds orderCode in ('A','B',' from the escaped codes. TrimEnd then removes the
            // trailing quote and comma, giving orderCode in ('A','B'). An empty list produces
            // orderCode in ().
            string whereStr = "orderCode in ('";
            for (int i = 0; i < orderCodes.Count; i++)
            {
                whereStr += EscapeSql(orderCodes[i]) + "','";
            }
            string strNew = whereStr.TrimEnd('\'');
            whereStr = strNew.TrimEnd(',') + ")";
            IList<Bill_order> orderProductList = this.Session.GetEntityListByWhere<Bill_order>(whereStr);

            return orderProductList;
        }
        /// <summary>
        /// 根据订单编号获取订单商品
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            // Matches the order code exactly, passed as a Session parameter.
            return this.Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        #endregion
        /// <summary>
        /// 获取订单信息通过订单Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            // Returns the first order whose id matches, found by a WHERE query rather than a key
            // lookup.
            return this.Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }
        /// <summary>
        /// 根据订单Id列表获取订单(标签打印调用)
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            // Same build-and-trim pattern as the order-code version, with ids written as quoted
            // literals, for example id in ('5','9').
            string whereStr = "id in ('";
            for (int i = 0; i < ids.Count; i++)
            {
                whereStr += ids[i] + "','";
            }
            string strNew = whereStr.TrimEnd('\'');
            whereStr = strNew.TrimEnd(',') + ")";
            IList<Bill_order> orderProductList = this.Session.GetEntityListByWhere<Bill_order>(whereStr, new object[0], true);

            return orderProductList;
        }
        /// <summary>
        /// 根据订单号获取订单信息
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Returns every order that carries this logistics number, as an exact match.
            return this.Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }
        #region 废弃/恢复订单
        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            // A null list is a no-op. Each id is handled in its own try, so one failed update is
            // logged and the rest still go ahead.
            if (codeList == null)
            {
                return;
            }
            Bill_order order;
            foreach (int item in codeList)
            {
                try
                {
                    order = this.Session.GetEntityByKey<Bill_order>(item);
                    // This is a soft delete: Isdelete 1 hides the order from list tabs that
                    // require isDelete 0, while tab -1 and the advanced search still show it.
                    order.Isdelete = 1;
                    this.Session.UpdateByKey<Bill_order>(order);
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
            // Reverses AbandonOrder for each id. A null list is a no-op, and a failing id is
            // logged while the others continue.
            if (codeList == null)
            {
                return;
            }
            Bill_order order;
            foreach (int item in codeList)
            {
                try
                {
                    order = this.Session.GetEntityByKey<Bill_order>(item);
                    // Setting Isdelete back to 0 makes the order show again on every tab that
                    // filters on isDelete 0.
                    order.Isdelete = 0;
                    this.Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + item + " 失败!" + ex.Message);
                }
            }
        }
        #endregion
        /// <summary>
        /// 设置订单的物流/发货单打印状态
        /// </summary>
        /// <param name="orderIdList">要修改的订单列表</param>
        /// <param name="isPrinted">打印状态</param>
        /// <param name="isLogistisc">控制修改物流打印状态还是发货单打印状态</param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Returns false only for a null list. Otherwise it returns true even when individual
            // updates failed and were only logged.
            if (orderIdList == null)
            {
                return false;
            }
            Bill_order bill_order;
            foreach (int item in orderIdList)
            {
                try
                {
                    bill_order = this.Session.GetEntityByKey<Bill_order>(item);
                    // isLogistisc chooses which flag is written. The stored 1 or 0 is what the
                    // printState and expressPrintState filters test.
                    if (isLogistisc)
                    {
                        bill_order.Islogisticsprinted = isPrinted == true ? 1 : 0;
                    }
                    else
                    {
                        bill_order.Isdeliveryprinted = isPrinted == true ? 1 : 0;
                    }
                    this.Session.UpdateByKey<Bill_order>(bill_order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            return true;
        }
        /// <summary>
        /// 通过订单id获取订单基本信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            // Primary-key lookup. It returns whatever Session yields for a missing id.
            return this.Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 获取历史订单表数据数量
        /// </summary>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // totalCount is always overwritten with the number of bill_order rows.
            string sqlTotalCount = "select count(id) from bill_order";
            totalCount = Session.ExecuteScalarToInt(sqlTotalCount);

            // The older-order count runs only below 50000 rows in total. Otherwise monthCount
            // keeps whatever value the caller passed in by ref.
            if (totalCount < 50000)
            {
                // Counts orders traded more than three months before the local clock, using
                // DateTime.Now rather than TaobaoTime.
                string sqlmonthCount = "select count(id) from bill_order where tradetime <'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = Session.ExecuteScalarToInt(sqlmonthCount);
            }
        }
        /// <summary>
        /// 清空订单数据
        /// </summary>
        public void DelOrder()
        {
            string delOrder = string.Empty;
            string delOrderProduct = string.Empty;
            //查询绑定店铺的信息
            IList<Sys_shop> shops = ToolServer.ShopData.GetShops();           
            string shopIdArr = string.Empty;

            // With bound shops, only orders from shops outside that set are purged. Their ids are
            // collected first so their product lines can be deleted by bill_order_id.
            if (shops != null && shops.Count > 0)
            { 
                //获得店铺信息
                foreach (var item in shops)
                {
                    shopIdArr = shopIdArr + item.Id.ToString() + ",";
                }
                string sql = "shopId NOT IN (" + shopIdArr.Trim(',') + ")";
                IList<Bill_order> orderlist = Session.GetEntityListByWhere<Bill_order>(sql);
                string delOrderProductChild = string.Empty;
                // When no order belongs to an unbound shop, the method returns before running any
                // delete.
                if (orderlist==null||orderlist.Count==0)
                {
                    return;
                }
                foreach (var item in orderlist) 
                {
                    delOrderProductChild += item.Id + ",";
                }
                if (!string.IsNullOrEmpty(delOrderProductChild))
                {
                    delOrderProductChild=delOrderProductChild.Trim(',');
                    delOrderProduct = "delete from bill_orderProduct where bill_order_id  in ("+delOrderProductChild+")";
                }
                //根据解绑的店铺把订单明细表数据清除
                if (!string.IsNullOrEmpty(delOrderProduct))
                {
                    // Product lines are deleted first, then the orders of the unbound shops in a
                    // second statement. The two statements run separately.
                    Session.ExecuteNonQuery(delOrderProduct);
                }
                // 删除已解绑店铺的订单数据
                delOrder = "DELETE FROM bill_order WHERE shopId NOT IN (" + shopIdArr.Trim(',') + ")";

                Session.ExecuteNonQuery(delOrder);
            }
            else
            {
                //手动登录账户的情况，清空所有订单相关的数据
                delOrderProduct = "delete from bill_orderProduct";
                // With no bound shops, every product line and every order is deleted, products
                // first.
                delOrder = "delete from bill_order";

                Session.ExecuteNonQuery(delOrderProduct);
                Session.ExecuteNonQuery(delOrder);

            }
        }
        /// <summary>
        /// 返回需要的列
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private string[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // Lists the bill_order columns to select for a grid layout. The column names come from
            // the metadata of a select * result.
            StringBuilder billOrderColumn = new StringBuilder();
            //获取bill_order表所有的列
            DataTable dtbill = this.Session.GetDataTable("select * from bill_order");
            if (dtbill != null)
            {
                foreach (DataColumn dtcol in dtbill.Columns)
                {
                    billOrderColumn.Append(dtcol.ColumnName + ",");
                }
            }

            string[] billOrderArr = null;
            StringBuilder result = new StringBuilder();

            string[] serchColumn = null;
            // A comma must appear after the first character, meaning at least one real column name
            // was read, before the names are split out.
            if (billOrderColumn != null && !string.IsNullOrEmpty(billOrderColumn.ToString()) && billOrderColumn.ToString().IndexOf(',') > 0)
            {
                var billOrderColumnStr = billOrderColumn.ToString().Trim(',');
                serchColumn = billOrderColumnStr.Split(',');
            }
            // When no names could be read from the table, a fixed list of bill_order column names
            // is used instead.
            if (serchColumn == null || serchColumn.Length < 1)
            {
                serchColumn = new string[]{
                    "id","billType","shopid","orderCode","state","TradeTime","buyerAccount","buyerNick","buyerName","buyerAddress"
            ,"buyerPhone","buyerEmail","buyerIMTyoe","buyerMessage","shippingType","postFee","totalFee","payment"
            ,"payAcountType","payAcount","tradeCode","payTime","receiverDistrict","receiverStreetAddress"	
            ,"receiverZip"	,"receiverPhone"	,"receiverMobile","logisticsType"	,"logisticsCompany"	,"logisticsCompanyid"
            ,"logisticsNo","deliveryAddress"    ,"deliveryAddressid",	"logisticsPickupAddress"	,"logisticsPickupAddressid"
            ,"deliveryTime"	,"expectedArriveTime"	,"receiptTime"	,"appraiseState"	,"complainState"	,"modifyTime"
            ,"orderRemarkFlag"	,"orderRemark"	,"isDelete"	,"datailUrl"	,"discountFee"	,"invoiceName"	,"isLogisticsPrinted"
            ,"logisticsPrintTime",	"deliveryPrintTime"	,"invoiceRequirement"	,"refundState"	,"downloadTime"	,"logisticsPrinter"
            ,"logisticsPrintTmpid"	,"logisticsPrintTmpName"	,"arriveDays"	,"productName"	,"nums"	,"outerCode"	,"buyerMemo"
            ,"dealType",	"isBillofLoadingPrinted"	,"isTmcMessageProductOK"	,"shortAddress" ,"printShopid"	,"isPackage"	,"productSellPropertys","receiverName","isDeliveryPrinted","orderType",
            "deliveryPrintNo"
            };
            }

            // id, shopid and orderRemarkFlag always come first. Each grid column is then matched
            // to a table column case-insensitively, so buyernick selects buyerNick. The grid code
            // printCode is served from deliveryPrintNo.
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                result.Append("id,shopid,orderRemarkFlag,");
                foreach (Bill_gridColumn ent in billGridColumnList)
                {
                    //判断传过来的列信息和要查询的列信息中是否存在相同的列
                    if (ent != null)
                    {
                        foreach (string item in serchColumn)
                        {
                            if (item.ToLower() == ent.Columncode.ToLower())
                            {
                                //存在相同的列则继续查询这些列的信息
                                result.Append(item + ",");
                            }
                            else if (ent.Columncode == "printCode" && item == "deliveryPrintNo")
                            {
                                result.Append(item + ",");
                            }
                        }
                    }
                }
            }

            // Returns null when nothing was collected, which happens when the grid list is null or
            // empty.
            if (!string.IsNullOrEmpty(result.ToString()))
                billOrderArr = result.ToString().Trim(',').ToString().Split(',');

            return billOrderArr;
        }
        /// <summary>
        /// 返回需要显示的列
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // Puts together the nine base columns, order code to mobile, with Sortindex 1 to 9 in
            // fixed order.
            IList<Bill_gridColumn> listColumns = new List<Bill_gridColumn>();
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (var gridColumn in billGridColumnList)
                {
                    // For each code still missing, the current grid column is kept if its code
                    // matches, otherwise a default entry is added. The first pass therefore fills
                    // all nine slots, and later grid columns add nothing. Only the first input
                    // column can be reused, and only when it is one of the nine. For example, a
                    // first column buyerNick gives a default orderCode entry followed by that
                    // buyerNick column.
                    if ((listColumns as List<Bill_gridColumn>).Find(p => p.Columncode == "orderCode") == null)
                    {
                        if (gridColumn.Columncode == "orderCode")
                        {
                            listColumns.Add(gridColumn);
                        }
                        else
                        {
                            listColumns.Add(new Bill_gridColumn { Columnname = "订单编号", Columncode = "orderCode", Sortindex = 1 });
                        }
                    }
                    if ((listColumns as List<Bill_gridColumn>).Find(p => p.Columncode == "buyerNick") == null)
                    {
                        if (gridColumn.Columncode == "buyerNick")
                        {
                            listColumns.Add(gridColumn);
                        }
                        else
                        {
                            listColumns.Add(new Bill_gridColumn { Columnname = "买家昵称", Columncode = "buyerNick", Sortindex = 2 });
                        }
                    }
                    if ((listColumns as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsCompany") == null)
                    {
                        if (gridColumn.Columncode == "logisticsCompany")
                        {
                            listColumns.Add(gridColumn);
                        }
                        else
                        {
                            listColumns.Add(new Bill_gridColumn { Columnname = "快递公司", Columncode = "logisticsCompany", Sortindex = 3 });
                        }
                    }
                    if ((listColumns as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsNo") == null)
                    {
                        if (gridColumn.Columncode == "logisticsNo")
                        {
                            listColumns.Add(gridColumn);
                        }
                        else
                        {
                            listColumns.Add(new Bill_gridColumn { Columnname = "运单号", Columncode = "logisticsNo", Sortindex = 4 });
                        }
                    }
                    if ((listColumns as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverName") == null)
                    {
                        if (gridColumn.Columncode == "receiverName")
                        {
                            listColumns.Add(gridColumn);
                        }
                        else
                        {
                            listColumns.Add(new Bill_gridColumn { Columnname = "收件人", Columncode = "receiverName", Sortindex = 5 });
                        }
                    }
                    if ((listColumns as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverDistrict") == null)
                    {
                        if (gridColumn.Columncode == "receiverDistrict")
                        {
                            listColumns.Add(gridColumn);
                        }
                        else
                        {
                            listColumns.Add(new Bill_gridColumn { Columnname = "收货人所在地区", Columncode = "receiverDistrict", Sortindex = 6 });
                        }
                    }
                    if ((listColumns as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverStreetAddress") == null)
                    {
                        if (gridColumn.Columncode == "receiverStreetAddress")
                        {
                            listColumns.Add(gridColumn);
                        }
                        else
                        {
                            listColumns.Add(new Bill_gridColumn { Columnname = "街道地址", Columncode = "receiverStreetAddress", Sortindex = 7 });
                        }
                    }
                    if ((listColumns as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverPhone") == null)
                    {
                        if (gridColumn.Columncode == "receiverPhone")
                        {
                            listColumns.Add(gridColumn);
                        }
                        else
                        {
                            listColumns.Add(new Bill_gridColumn { Columnname = "电话", Columncode = "receiverPhone", Sortindex = 8 });
                        }
                    }
                    if ((listColumns as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverMobile") == null)
                    {
                        if (gridColumn.Columncode == "receiverMobile")
                        {
                            listColumns.Add(gridColumn);
                        }
                        else
                        {
                            listColumns.Add(new Bill_gridColumn { Columnname = "手机", Columncode = "receiverMobile", Sortindex = 9 });
                        }
                    }
                }
            }
            else
            {
                // A null or empty input is returned as it is, so null stays null.
                listColumns = billGridColumnList;
            }
            return listColumns;
        }
        #region "----批量打印----"
        /// <summary>
        /// 获取已打印的订单倒叙列表(只取20条打印记录)
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Groups state 1 and 2 orders by printBatchTime, newest first, and asks Session for
            // page 1 of size 20, giving one row per print batch for up to 20 batches.
            return Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime is not null group by printBatchTime order by printBatchTime desc", new object[0], new string[] { "printBatchTime" }, 1, 20);
        }
        /// <summary>
        /// 根据打印时间和打印索引范围获取订单列表
        /// </summary>
        /// <param name="printTime">打印时间</param>
        /// <param name="printIndex">打印索引范围（如：1,3,4 或1-5）</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // Selects orders from one print batch, optionally narrowed to particular page indexes.
            // When printTime is given, it fills the {0} placeholder.
            string where = string.Empty;
            where = "(state=1 or state=2) and printBatchTime is not null";
            if (!string.IsNullOrEmpty(printTime))
            {
                where += " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                // Commas are checked before dashes. So 1,3,4 becomes in('1','3','4'), and 1-3,5
                // becomes in('1-3','5') because each piece is quoted as text.
                if (printIndex.Contains(","))
                {
                    string index = "";
                    string[] indexStr = printIndex.Split(',');
                    if (indexStr.Length > 0)
                    {
                        for (int i = 0; i < indexStr.Length; i++)
                        {
                            index += "'";
                            index += EscapeSql(indexStr[i]);
                            if (i == (indexStr.Length - 1))
                            {
                                index += "'";
                            }
                            else
                            {
                                index += "',";
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(index))
                    {
                        index = index.Trim(',');
                    }
                    where += " and printPageIndex in(" + index + ")";
                }
                else if (printIndex.Contains("-"))
                {
                    string index = string.Empty;
                    int indexStart = 0;
                    int indexEnd = 0;
                    // A range such as 2-5 expands to in(2,3,4,5) as numbers.
                    string[] arr = printIndex.Split('-');
                    if (arr.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(arr[0]))
                        {
                            indexStart = DataConvert.ToInt(arr[0]);
                        }
                        if (!string.IsNullOrEmpty(arr[1]))
                        {
                            indexEnd = DataConvert.ToInt(arr[1]);
                        }

                    }
                    // A side that converts to 0, or a start that is not below the end such as 5-2
                    // or 3-3, falls back to matching the whole text literally, for example
                    // in('5-2').
                    if (indexStart == 0 || indexEnd == 0 || indexStart >= indexEnd)
                    {
                        where += " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                    }
                    else
                    {
                        // Both ends are included, so 1-3 yields 1,2,3.
                        for (int j = indexStart; j <= indexEnd; j++)
                        {
                            index += j + ",";
                        }
                        if (!string.IsNullOrEmpty(index))
                        {
                            index = index.Trim(',');
                        }
                        where += " and printPageIndex in(" + index + ")";
                    }
                }
                else
                {
                    where += " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                }
            }
            where += " order by printBatchTime desc";
            // printTime is always passed as an argument, but it is only used when the {0}
            // placeholder was added above.
            return Session.GetEntityListByWhere<Bill_order>(where, printTime);
        }
        #endregion
        /// <summary>
        /// 查询订单是否拆分
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="waybillCode"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            // Delegates the lookup to SplitRecordDao, creating a new instance on each call.
            SplitRecordDao dao = new SplitRecordDao();
            return dao.GetSplitRecord(orderCode, waybillCode, printType);
        }
        /// <summary>
        /// 保存或新增拆分记录
        /// </summary>
        /// <param name="record"></param>
        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            // Delegates the save to SplitRecordDao, which decides whether to insert or update the
            // record.
            SplitRecordDao dao = new SplitRecordDao();
            dao.InsertOrUpdate(record);
        }
      
    }
}
