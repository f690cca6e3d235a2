/*
 * Order data access over a local SQLite database: it loads, edits, searches, counts, pages,
 * merges, flags and deletes rows of bill_order and bill_orderProduct through the inherited
 * Session. The search methods build a WHERE string from a condition entity, one fragment at a
 * time, and pass it to Session together with any ORDER BY tail and paging values. Encrypted
 * receiver fields are searched by asking the injected encrypt/decrypt DAO for per-shop index
 * strings and OR-ing them with plain LIKE tests. Both list searches record their query and row
 * count on a ThreadLogOrder, and PrintLog reports printed orders from a background thread.
 * GetOrderListColumnAndData and GetUniteBillorderList both overwrite the shared billColumnList
 * field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.Data;
using jalrero.KSOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using System.Linq;
using System.Threading;

namespace jalrero.KSOrderPrint.Dao
{
    /// <summary>
    /// Most methods here read or write through Session with a hand-built WHERE text. Text values
    /// are passed through EscapeSql first; numeric values and dates are concatenated directly.
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// The injected DAO is used only by SearchIndex, to turn plain receiver text into the index
        /// strings stored in the Index* columns.
        /// </summary>
        public OrderListDao(IEncryptAndDecryptDataDao encryptAndDecryptDataDao)
        {
            _encryptAndDecryptDataDao = encryptAndDecryptDataDao;
        }

        /// <summary>
        /// Assigned once in the constructor and only read afterwards, in SearchIndex.
        /// </summary>
        private IEncryptAndDecryptDataDao _encryptAndDecryptDataDao;

        /// <summary>
        /// 列表的列
        /// </summary>
        IList<Bill_column> billColumnList;

        /// <summary>
        /// 默认每页多少行
        /// </summary>
        int _pageSize = 2000;

        #region IOrderListDao接口实现

        /// <summary>
        /// Returns a new wrapper even when the key matches nothing, so callers must check billOrder
        /// themselves. Product rows are matched on bill_order_id, not on the order code.
        /// </summary>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            OrderAndProductDetailEntity orderEntity = new OrderAndProductDetailEntity();
            Bill_order billOrder = Session.GetEntityByKey<Bill_order>(orderId);
            IList<Bill_orderProduct> billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            orderEntity.billOrder = billOrder;
            orderEntity.billOrderProductList = billOrderProductList;
            return orderEntity;
        }

        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Only the listed editable fields are copied from the incoming object onto the freshly
            // loaded row. Any other field the caller changed on billOrder is ignored, and the
            // stored row is what gets written and returned.
            Bill_order oldOrder = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (oldOrder != null)
            {
                oldOrder.Orderremark = billOrder.Orderremark;
                oldOrder.Orderremarkflag = billOrder.Orderremarkflag;
                oldOrder.Buyermessage = billOrder.Buyermessage;

                oldOrder.Logisticscompanyid = billOrder.Logisticscompanyid;
                oldOrder.Logisticscompany = billOrder.Logisticscompany;
                oldOrder.Logisticsno = billOrder.Logisticsno;

                oldOrder.Receivername = billOrder.Receivername;
                oldOrder.Receivermobile = billOrder.Receivermobile;
                oldOrder.Receiverdistrict = billOrder.Receiverdistrict;
                oldOrder.Receiverdistrictid = billOrder.Receiverdistrictid;
                oldOrder.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                oldOrder.Receiverphone = billOrder.Receiverphone;
                oldOrder.Receiverzip = billOrder.Receiverzip;

                oldOrder.Sellercompany = billOrder.Sellercompany;
                oldOrder.Invoicename = billOrder.Invoicename;
                oldOrder.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;

                oldOrder.Buyercustom1 = billOrder.Buyercustom1;
                oldOrder.Buyercustom2 = billOrder.Buyercustom2;
                oldOrder.Buyercustom3 = billOrder.Buyercustom3;

                oldOrder.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                oldOrder.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
                oldOrder.State = billOrder.State;
                // Each encrypted or index field is copied only when the caller supplied a
                // non-empty value, so an edit that leaves them blank keeps the stored encrypted
                // receiver data.
                if (!string.IsNullOrEmpty(billOrder.EncryptReceiverName))
                {
                    oldOrder.EncryptReceiverName = billOrder.EncryptReceiverName;
                }
                if (!string.IsNullOrEmpty(billOrder.IndexReceiverName))
                {
                    oldOrder.IndexReceiverName = billOrder.IndexReceiverName;
                }
                if (!string.IsNullOrEmpty(billOrder.EncryptReceiverPhone))
                {
                    oldOrder.EncryptReceiverPhone = billOrder.EncryptReceiverPhone;
                }
                if (!string.IsNullOrEmpty(billOrder.IndexReceiverPhone))
                {
                    oldOrder.IndexReceiverPhone = billOrder.IndexReceiverPhone;
                }
                if (!string.IsNullOrEmpty(billOrder.EncryptReceiverAddress))
                {
                    oldOrder.EncryptReceiverAddress = billOrder.EncryptReceiverAddress;
                }
                if (!string.IsNullOrEmpty(billOrder.IndexReceiverAddress))
                {
                    oldOrder.IndexReceiverAddress = billOrder.IndexReceiverAddress;
                }
            }
            // Any failure from the update is replaced by a generic "保存失败" exception; the original
            // exception is not kept as an inner exception.
            try
            {
                Session.UpdateByKey(oldOrder);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
            return oldOrder;
        }

        /// <summary>
        /// Writes the whole entity by its key as given, with no reload or field merge, unlike
        /// SaveOrderDetail. Any failure surfaces as the generic "保存失败" exception.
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
        /// Same pattern as SaveOrder, applied to a single order product row.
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


        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {

            // An empty short name counts as success and writes nothing at all, neither to order
            // products nor to the short-name table.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }
            IList<Bill_itemShortName> billShortName = new List<Bill_itemShortName>();
           IList<Bill_orderProduct> billOrderPro  = new List<Bill_orderProduct>();
            // Onlinekey is the match key when it is present. Otherwise the item name is used both
            // for the short-name table (itemName) and for order products (ProductName).
            if (string.IsNullOrEmpty(orderProductShortName.Onlinekey))    //为空时本地库用itemname判断
            {
                billShortName = Session.GetEntityListByWhere<Bill_itemShortName>("itemName='" + EscapeSql(orderProductShortName.Itemname) + "'");
                billOrderPro = Session.GetEntityListByWhere<Bill_orderProduct>("ProductName='" + EscapeSql(orderProductShortName.Itemname) + "'");
            }
            else
            {
                billShortName = Session.GetEntityListByWhere<Bill_itemShortName>("onlinekey='" + EscapeSql(orderProductShortName.Onlinekey) + "'");
                billOrderPro = Session.GetEntityListByWhere<Bill_orderProduct>("Productonlinekey='" + EscapeSql(orderProductShortName.Onlinekey) + "'");
            }

            // Every matching order product gets the new short title. These updates are outside any
            // try block, so a failure here propagates to the caller before the short-name table is
            // touched.
            if (billOrderPro.Count > 0)
            {
                foreach (Bill_orderProduct orderPro in billOrderPro)
                {
                    orderPro.Shorttitle = orderProductShortName.Itemshortname;
                    Session.UpdateByKey(orderPro);
                }
            }


            // When short-name records already exist, the first one gets the new name and time, and
            // the method returns at once: true on success, false after logging the error. Later
            // matches stay as they were.
            if (billShortName != null && billShortName.Count > 0)
            {
                foreach (Bill_itemShortName itemShortName in billShortName)
                {
                    itemShortName.Itemshortname = orderProductShortName.Itemshortname;
                    itemShortName.Modifytime = DateTime.Now;
                    try
                    {
                        
                        Session.UpdateByKey(itemShortName);
                        return true;
                    }
                    catch (Exception e)
                    {
                        
                        Log.WriteLog(e.Message);
                        return false;
                    }
                }
            }

            // Reached only when no short-name record matched. The incoming entity is inserted as a
            // new record with the current time, and an insert failure is logged and reported as
            // false.
            try
            {
                orderProductShortName.Modifytime = DateTime.Now;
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
        /// 获取订单列表信息(订单，订单所有商品详情)
        /// </summary>
        /// <param name="searchEntity">查询条件</param>
        /// <returns>订单列表信息(订单，订单所有商品详情)</returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchEntity)
        {
            // Shops of system 59 are the default target of the query log; a shop filter below
            // narrows this to the chosen shop.
            IList<Sys_shop> syShop = ToolServer.ShopData.GetShopsBySys(new int[] { 59 });
            Dictionary<string, object> dicParam = new Dictionary<string, object>();

            string strSqlWhere = "";
            // aSortStyle is the WHERE text for Bill_gridColumn, which chooses which grid column
            // set is shown for the selected tab. It is separate from strSqlWhere, which filters
            // the orders themselves.
            string aSortStyle = "";

            #region  计算查询 生成Sql

            // 1、订单条件
            switch (searchEntity.orderState)
            {
                // Grid codes by tab: "all" (-1), 交易成功, 已退款 and 退款成功 use 'SY'; 待发货 uses 'DFH'; 已付款
                // uses 'DFK'; 已发货 uses 'YFH'. Any other value falls back to 'DFH'.
                case -1:            // 全部
                    aSortStyle += "gridCode = 'SY'";
                    break;
                case (int)OrderState.待发货:
                    aSortStyle += "gridCode = 'DFH'";
                    break;
                case (int)OrderState.已付款:
                    aSortStyle += "gridCode = 'DFK'";
                    break;
                case (int)OrderState.已发货:
                    aSortStyle += "gridCode = 'YFH'";
                    break;
                case (int)OrderState.交易成功:
                    aSortStyle += "gridCode = 'SY'";
                    break;
                case (int)OrderState.已退款:
                    aSortStyle += "gridCode = 'SY'";
                    break;
                case (int)OrderState.退款成功:
                    aSortStyle += "gridCode = 'SY'";
                    break;
                default:
                    aSortStyle += "gridCode = 'DFH'";
                    break;
            }

            // The ORDER BY tail rides inside the where text, so grid columns come back in
            // sortIndex order.
            aSortStyle += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(aSortStyle);
            // Every Bill_column row is loaded, but only the four named fields are fetched. The
            // result replaces the shared field and is returned with the grid.
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], new[] { "ID", "columnName", "columnCode", "width" }, true);
            #endregion

            #region 根据选择的店铺筛选


            // Every filter fragment ends in "and", so the next fragment can simply be appended;
            // the isDelete test added later ends the chain. A shop that is found also replaces
            // syShop, so the query log is attributed to that one shop.
            if (searchEntity.shopId != 0)
            {
                strSqlWhere += " shopId = " + searchEntity.shopId.ToString() + " and ";
                Sys_shop sysShop = ToolServer.ShopData.GetShopById(searchEntity.shopId);
                if (sysShop != null)
                {
                    syShop = new List<Sys_shop>
                                {
                                    sysShop
                                };
                }

            }
            #endregion

            #region 根据订单状态筛选
            // Only positive states are logged. 等待买家确认收货 is logged as 80, its stored state value;
            // every other state is logged as its enum number.
            if (searchEntity.orderState > 0)
                dicParam.Add("status", searchEntity.orderState == (int)OrderState.等待买家确认收货 ? 80 : searchEntity.orderState);
            switch (searchEntity.orderState)
            {
                // Maps each enum member to the numeric value stored in bill_order.state. 全部已关闭, -1
                // and any value not listed add no state filter.
                case (int)OrderState.待付款:
                    strSqlWhere += " state = 0 and ";
                    break;
                case (int)OrderState.已付款:
                    strSqlWhere += " state = 10 and ";
                    break;
                case (int)OrderState.待发货:
                    strSqlWhere += " state = 30 and ";
                    break;
                case (int)OrderState.已发货:
                    strSqlWhere += " state = 40 and";
                    break;
                case (int)OrderState.已退款:
                    strSqlWhere += " state = 50 and ";
                    break;
             
                case (int)OrderState.退款成功:
                    strSqlWhere += " state = 70 and ";
                    break;
                case (int)OrderState.交易成功:
                    strSqlWhere += " state = 90 and ";
                    break;
                case (int)OrderState.等待买家确认收货:
                    strSqlWhere += " state = 80 and ";
                    break;
                case (int)OrderState.最终退款成功:
                    strSqlWhere += " state = 9 and ";
                    break;
                case (int)OrderState.已退货:
                    strSqlWhere += " state = 10 and ";
                    break;
                case (int)OrderState.收货后退款:
                    strSqlWhere += " state = 11 and ";
                    break;
                case (int)OrderState.换货中:
                    strSqlWhere += " state = 12 and ";
                    break;
                case (int)OrderState.全部已关闭:
                    break;
            }
            #endregion

            #region  根据打印状态进行筛选
            // printState: 0 means neither label printed, 1 means logistics label only, 2 means
            // delivery label only, 3 means both. A NULL flag counts as not printed, and any other
            // value adds no filter.
            switch (searchEntity.printState)
            {
                case 0:
                    strSqlWhere += " (isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 1:
                    strSqlWhere += " isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 2:
                    strSqlWhere += " (isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case 3:
                    strSqlWhere += " isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                default:
                    break;
            }

            #endregion

            #region  根据订单时间进行筛选
            // Odd codes filter on TradeTime and even codes on payTime, with look-back periods of
            // 1, 3, 7 or 15 days from TaobaoTime. For example, code 6 gives payTime > the date
            // three days back. Only the date part is compared, as a yyyy-MM-dd string. -1 and any
            // unlisted code add nothing.
            switch (searchEntity.orderTimeValue)
            {
                case -1:
                    break;
                case 1:
                    strSqlWhere += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 2:
                    strSqlWhere += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 3:
                    strSqlWhere += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 6:
                    strSqlWhere += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 7:
                    strSqlWhere += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 14:
                    strSqlWhere += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 15:
                    strSqlWhere += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 30:
                    strSqlWhere += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
            }


            #endregion

            #region 根据关键字进行筛选

            // A keyword with no comma is a free-text search across many columns. A keyword with a
            // comma at index 1 or later is a list of exact codes. A keyword that starts with a
            // comma matches neither branch and adds no keyword filter.
            string strKeyWord = searchEntity.keyWord;
            if (!string.IsNullOrEmpty(searchEntity.keyWord) && searchEntity.keyWord.IndexOf(",", System.StringComparison.Ordinal) < 0)
            {
                var arryText = "";

                // IsHanZi accepts a short text whose first character is Chinese, and IsHandset
                // accepts an 11-digit mobile number. Only these two forms also search the
                // encrypted receiver index columns.
                if (IsHanZi(strKeyWord) || IsHandset(strKeyWord))
                {
                    var type = string.Empty;
                    //显示查询条件
                    var getWhere = string.Empty;

                    if (IsHandset(strKeyWord))
                    {
                        type = "phone";
                        // A coarse pre-query finds the shops that could hold a match. For a mobile
                        // number it keeps rows containing the first two digits and the 10th and
                        // 11th digits; for a name it keeps rows containing the first character.
                        // Each shop id found is then used for an index lookup.
                        getWhere = "(receiverMobile like '%" + strKeyWord.Substring(0, 2) + "%' and receiverMobile like '%" + strKeyWord.Substring(9, 2) + "%')";
                    }
                    else
                    {
                        type = "name";
                        getWhere = "(receiverName like '%" + strKeyWord.Substring(0, 1) + "%')";
                    }

                    // SearchIndex returns OR-joined LIKE tests on the index columns, or an empty
                    // string when no shop yields an index.
                    var dtShopId = Session.GetDataTable("select distinct shopId from bill_order where " + getWhere, null);
                    arryText = SearchIndex(dtShopId, strKeyWord, type);
                }
                // The opening parenthesis keeps the whole OR group together, so it combines with
                // the surrounding "and" chain as a single condition.
                strSqlWhere += "(";

                //显示异常单进行索引检索
                if (!string.IsNullOrEmpty(arryText))
                {
                    strSqlWhere += "(" + arryText + ") or ";
                }

                // The same escaped keyword is matched as a substring against buyer nick, receiver
                // name and mobile, logistics number, order code, product name and outer code.
                strSqlWhere += " buyerNick like '%" + EscapeSql(searchEntity.keyWord) + "%' or receiverName like '%" + EscapeSql(searchEntity.keyWord) +
                              "%' or logisticsNo like '%" + EscapeSql(searchEntity.keyWord) + "%' or orderCode like '%" + EscapeSql(searchEntity.keyWord) +
                              "%' or Productname like '%" + EscapeSql(searchEntity.keyWord) + "%' or Outercode like '%" + EscapeSql(searchEntity.keyWord) + "%' or receiverMobile like '%" + EscapeSql(searchEntity.keyWord) + "%' ";

                // productSellPropertys is searched only when the CREATE statement for bill_order
                // in sqlite_master mentions it. This keeps the query valid on databases whose
                // table lacks that column.
                var hasSellers = "select COUNT(*) from sqlite_master where name='bill_order' and sql like '%productSellPropertys%'";
                if (Session.ExecuteScalarToInt(hasSellers) > 0)
                {
                    strSqlWhere += " or productSellPropertys like '%" + EscapeSql(searchEntity.keyWord) + "%'";
                }
                // Closes the OR group and leaves the trailing "and" for the next fragment.
                strSqlWhere += " ) and ";
            }
            else if (!string.IsNullOrEmpty(searchEntity.keyWord) && searchEntity.keyWord.IndexOf(",", System.StringComparison.Ordinal) > 0)
            {
                // Empty pieces are skipped and each piece is escaped and quoted. For example,
                // "A1,,B2" becomes 'A1','B2', which is then matched exactly against order code or
                // logistics number.
                var seachKeyword = "";
                //分割搜索条件
                var keyWordArray = searchEntity.keyWord.Split(',');
                for (var i = 0; i < keyWordArray.Length; i++)
                {
                    var k = keyWordArray[i];
                    if (!string.IsNullOrEmpty(k))
                    {
                        seachKeyword += "'";
                        seachKeyword += EscapeSql(k);
                        seachKeyword += "',";
                    }
                }
                //去除尾部的逗号
                seachKeyword = seachKeyword.Trim(',');

                strSqlWhere += " (orderCode in (" + seachKeyword + ") or logisticsNo in (" + seachKeyword + ") )and";
            }

            // 废弃筛选
            if (searchEntity.orderState == -1)
            {
                // The "all" tab (-1) includes abandoned orders (isDelete = 1); every other tab
                // shows only live ones. This fragment has no trailing "and", so every fragment
                // appended after it starts with its own " and".
                strSqlWhere += " (isDelete = 0 or isDelete = 1 )";
            }
            else
            {
                strSqlWhere += " isDelete = 0 ";
            }


            // unite 2 keeps orders whose nums is above 1, unite 3 keeps those with exactly 1.
            // Values 4 to 6 are handled in the next block.
            if (searchEntity.unite == 2)
            {
                strSqlWhere += " and nums > 1 ";
            }
            else if (searchEntity.unite == 3)
            {
                strSqlWhere += " and nums = 1 ";
            }

            #endregion

            //根据合单状态进行筛选并合单
            if (searchEntity.unite == 4)
            {
                // unite 4 excludes every order that GetUniteBillorderList reports as a merge
                // candidate for the same shop filter. If there are no candidates, nothing is
                // excluded.
                OrderGridColumnAndDataEntity uniteBillorderEntity = GetUniteBillorderList(searchEntity.shopId);
                if (uniteBillorderEntity != null && uniteBillorderEntity.billOrderList != null && uniteBillorderEntity.billOrderList.Count > 0)
                {
                    var orderids = new StringBuilder();
                    foreach (var bill in uniteBillorderEntity.billOrderList)
                    {
                        orderids.Append("'"+ EscapeSql(bill.Ordercode) + "',");
                    }
                    strSqlWhere += "and orderCode not in(" + orderids.ToString().Trim(',') + ")";
                }
            }
            else if (searchEntity.unite == 5)
            {
                // unite 5 keeps orders with a seller remark and unite 6 keeps those without; an
                // empty string counts as no remark.
                strSqlWhere += " and (orderRemark <>'' and orderRemark is not null) ";
            }
            else if (searchEntity.unite == 6)
            {
                strSqlWhere += " and (orderRemark is null or orderRemark='') ";
            }

            //根据省份进行筛选
            var strSqlProvince = string.Empty;
            // The dictionary key is a bool, so there are at most two entries: true adds an IN list
            // and false adds a NOT IN list. For example, {true: "11,12"} becomes " and
            // receiverprovinceid in ('11','12') ".
            var dicProvinceId = searchEntity.dicProvinceId;
            if (dicProvinceId != null && dicProvinceId.Count > 0)
            {
                var strProvinceIds = string.Empty;
                foreach (var pair in dicProvinceId)
                {
                    strProvinceIds = string.Empty;
                    // strProvinceIds is reset for each entry, so the IN and NOT IN lists never
                    // share ids.
                    if (pair.Key)
                    {
                        strSqlProvince += " and receiverprovinceid in ";
                    }
                    else
                    {
                        strSqlProvince += " and receiverprovinceid not in ";
                    }

                    var ids = pair.Value;
                    var array = ids.Split(',');
                    for (var i = 0; i < array.Length; i++)
                    {
                        var ss = array[i];
                        if (!string.IsNullOrEmpty(ss))
                        {
                            strProvinceIds = strProvinceIds + "'" + EscapeSql(ss) + "',";
                        }
                    }

                    // Trim(',') drops the trailing comma from the last quoted id before the list
                    // is wrapped in parentheses.
                    strSqlProvince = strSqlProvince + "(" + strProvinceIds.Trim(',') + ") ";
                }
            }
            strSqlWhere += strSqlProvince;

            //根据组合条件进行排序 
            switch (searchEntity.combinationSort)
            {
                // "1" groups each receiver's orders together and "2" groups orders by product. "0"
                // goes to the configured or page sort below, and any other value leaves the result
                // unsorted.
                case "1":
                    strSqlWhere += " order by receivername,receivermobile";
                    break;
                case "2":
                    strSqlWhere += " order by productName,productSellPropertys";
                    break;
            }

            //如果没有组合条件则根据页面作优先处理再根据系统设置进行排序
            if (searchEntity.combinationSort == "0")
            {
                var usersSortQuery = string.Empty;
                // The sort direction comes from user config and defaults to ASC. The same
                // direction is applied to every configured column.
                var sortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "KSOrderPrint", "SortType", "");
                if (string.IsNullOrEmpty(sortType))
                {
                    sortType = "ASC";
                }
                var sortColumn = ToolServer.ConfigData.GetUserConfig("AppConfig", "KSOrderPrint", "SortColumn", "");
                if (!string.IsNullOrEmpty(sortColumn))
                {
                    //判断是否有多个列
                    if (sortColumn.Contains(","))
                    {
                        // Empty entries are skipped. For example, "payTime,foo," with ASC gives
                        // "payTime ASC" when foo is not a bill_order column.
                        var columns = sortColumn.Trim(',').Split(',');
                        if (columns != null && columns.Length > 0)
                        {
                            var tableinfo = Session.GetDataTable("PRAGMA table_info([bill_order])", null);
                            foreach (var column in columns)
                            {
                                if (!string.IsNullOrEmpty(column))
                                {
                                    bool isExitsColumn = false;
                                    if (tableinfo!=null && tableinfo.Rows.Count>0)
                                    {
                                        foreach (DataRow row in tableinfo.Rows)
                                        {
                                            if (row["name"].ToString()==column)
                                            {
                                                isExitsColumn = true;
                                                break;
                                            }
                                        }
                                    }
                                   

                                    if (isExitsColumn)
                                    {
                                        usersSortQuery += column + " " + sortType + ",";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With one configured column, the same existence check is made before that
                        // column is used.
                        var tableinfo = Session.GetDataTable("PRAGMA table_info([bill_order])", null);
                        bool isExitsColumn = false;
                        foreach (DataRow row in tableinfo.Rows)
                        {
                            if (row["name"].ToString() == sortColumn)
                            {
                                isExitsColumn = true;
                                break;
                            }
                        }
                        if (isExitsColumn)
                        {
                            usersSortQuery += sortColumn + " " + sortType;
                        }
                    }

                    // Strips the comma left after the last accepted column in the multi-column
                    // case.
                    usersSortQuery = usersSortQuery.Trim(',');
                }

                // The configured sort takes precedence. Only when it produces nothing does the
                // page's sortingStyle decide, always descending; a sortingStyle outside 0 to 6
                // leaves the result unsorted.
                if (!string.IsNullOrEmpty(usersSortQuery))
                {
                    strSqlWhere += "order by " + usersSortQuery;
                }
                else
                {
                    switch (searchEntity.sortingStyle)
                    {
                        case 0:
                            strSqlWhere += " order by TradeTime DESC";
                            break;
                        case 1:
                            strSqlWhere += " order by payTime DESC";
                            break;
                        case 2:
                            strSqlWhere += " order by payAcountType DESC";
                            break;
                        case 3:
                            strSqlWhere += " order by receiverDistrict DESC";
                            break;
                        case 4:
                            strSqlWhere += " order by shippingType DESC";
                            break;
                        case 5:
                            strSqlWhere += " order by isLogisticsPrinted DESC";
                            break;
                        case 6:
                            strSqlWhere += " order by isDeliveryPrinted DESC";
                            break;
                    }
                }
            }

            #region 查询数据

            IList<Bill_order> billOrderList = null;

            #region 分页

            // The page size comes from user config. When it converts to 0, the 2000-row default is
            // used. GetTotalPageCount uses the same rule, so page numbers and the page total
            // agree.
            var pageCount = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "KSPage", "KSPageCount", ""));
            if (pageCount == 0)
            {
                pageCount = _pageSize;
            }
            // pageNum is passed through unchanged, so the caller must use the numbering that
            // Session expects.
            billOrderList = Session.GetEntityListByWhere<Bill_order>(strSqlWhere, new object[0], searchEntity.pageNum, pageCount, true);

            #endregion

            #endregion

            // orderTotal is the number of rows on the returned page, not the total count across
            // all pages.
            dicParam.Add("orderTotal", billOrderList.Count);
            //将用户的操作上传到服务器记录日志（查询订单数量）
            new ThreadLogOrder(syShop)
            {
                _operation = "7",
                _data = Newtonsoft.Json.JsonConvert.SerializeObject(dicParam)
            }.Start();

            // Returns the grid layout, the shared column list and the page of orders together.
            return new OrderGridColumnAndDataEntity() { billGridColumnList = billGridColumnList, billOrderList = billOrderList, billColumnList = billColumnList };
        }


        /// <summary>
        /// 根据查询条件查询
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns>返回查询出的订单数据</returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // The advanced search has no paging and no ORDER BY. It returns every match, abandoned
            // orders included.
            var syShop = ToolServer.ShopData.GetShopsBySys(new[] { 59 });
            //上传日志到服务器记录高级查询参数
            Dictionary<string, object> dicParam = new Dictionary<string, object>();
            string strSqlOrderWhere = string.Empty;

            #region 判断用户书否填写条件
            // Each field that is filled in adds one fragment ending in "and"; empty fields are
            // skipped.
            if (highSearchCondition.shopId != 0)
            {
                strSqlOrderWhere += " shopId = " + highSearchCondition.shopId.ToString() + " and ";
            }

            if (highSearchCondition.orderState > 0)
            {
                // Only true is ever stored here, because the entry is added only when the state is
                // positive.
                dicParam.Add("status", highSearchCondition.orderState > 0);
            }

            // orderState here is already the stored state number and is not mapped from an enum.
            // -1 and any unlisted value add no state filter.
            switch (highSearchCondition.orderState)
            {
                case 0:
                    strSqlOrderWhere += " state = 0 and ";
                    break;
                case 10:
                    strSqlOrderWhere += " state = 10 and ";
                    break;
                case 30:
                    strSqlOrderWhere += " state = 30 and ";
                    break;
                case 40:
                    strSqlOrderWhere += " state = 40 and";
                    break;
                case 50:
                    strSqlOrderWhere += " state = 50 and ";
                    break;

                case 70:
                    strSqlOrderWhere += " state = 70 and ";
                    break;
                case 90:
                    strSqlOrderWhere += " state = 90 and ";
                    break;
                case 80:
                    strSqlOrderWhere += " state = 80 and ";
                    break;
                case 9:
                    strSqlOrderWhere += " state = 9 and ";
                    break;
                case 11:
                    strSqlOrderWhere += " state = 11 and ";
                    break;
                case 12:
                    strSqlOrderWhere += " state = 12 and ";
                    break;
                case -1:
                    break;
            }

            //判断打印状态
            if (highSearchCondition.expressPrintState != -1)
            {
                // For each print flag, -1 means no filter, 1 means printed, and any other value
                // means not printed, with NULL treated as not printed.
                if (highSearchCondition.expressPrintState == 1)
                {
                    strSqlOrderWhere += " isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ";
                }
                else
                {
                    strSqlOrderWhere += " (isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                }
            }
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    strSqlOrderWhere += " isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ";
                }
                else
                {
                    strSqlOrderWhere += " (isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                }
            }

            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    strSqlOrderWhere += " isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ";
                }
                else
                {
                    strSqlOrderWhere += " (isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                }
            }

            //判断订单号

            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                // Order code, product name and outer code are substring matches on the escaped
                // input.
                strSqlOrderWhere += " orderCode like '%" + EscapeSql(highSearchCondition.orderCode) + "%' and ";
            }


            //判断商品名称

            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                strSqlOrderWhere += " productName like '%" + EscapeSql(highSearchCondition.productName) + "%' and ";
            }


            //判断商品编号

            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                strSqlOrderWhere += " outerCode like '%" + EscapeSql(highSearchCondition.productCode) + "%' and ";
            }


            //判断收件人

            var type = string.Empty;
            var arryText = string.Empty;

            //显示查询条件
            var getWhere = string.Empty;

            // The receiver name test opens a parenthesis, so that index matches on the encrypted
            // name can be OR-ed inside it before it is closed below.
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                strSqlOrderWhere += " (receiverName like '%" + EscapeSql(highSearchCondition.receiverName) + "%'  ";
                // The shop pre-query matches on the first character of the name only. Its
                // parenthesis is closed by the ")" appended in the query text on the next line.
                getWhere = " (receiverName like '%" + EscapeSql(highSearchCondition.receiverName.Substring(0, 1)) + "%'  ";
                var dtShopId = Session.GetDataTable("select distinct shopId from bill_order where " + getWhere + ")", null);

                type = "name";

                arryText = SearchIndex(dtShopId, highSearchCondition.receiverName, type);


                //显示异常单进行索引检索
                if (!string.IsNullOrEmpty(arryText))
                {
                    // Index conditions are added as extra OR alternatives inside the open
                    // parenthesis. Without them the group is closed with the plain LIKE alone.
                    strSqlOrderWhere += "or" + arryText + ") and";
                }
                else
                {
                    strSqlOrderWhere += ") and";
                }
            }


            //判断收件人的电话
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                // With 11 or more characters, both mobile and landline columns are tested for the
                // first two and the 10th and 11th characters of the input. The same pattern picks
                // the candidate shops for the index lookup. Shorter input skips the index search.
                if (highSearchCondition.receiverPhone.Length >= 11)
                {
                    strSqlOrderWhere += "((receiverMobile like '%" + EscapeSql(highSearchCondition.receiverPhone.Substring(0, 2)) + "%' and receiverMobile like '%" +
                                        EscapeSql(highSearchCondition.receiverPhone.Substring(9, 2)) + "%') or (receiverPhone like '%" +
                                        EscapeSql(highSearchCondition.receiverPhone.Substring(0, 2)) + "%' and receiverPhone like '%" +
                                        EscapeSql(highSearchCondition.receiverPhone.Substring(9, 2)) + "%')";
                    
                    getWhere = "((receiverMobile like '%" + EscapeSql(highSearchCondition.receiverPhone.Substring(0, 2)) +
                               "%' and receiverMobile like '%" + EscapeSql(highSearchCondition.receiverPhone.Substring(9, 2)) +
                               "%') or (receiverPhone like '%" + EscapeSql(highSearchCondition.receiverPhone.Substring(0, 2)) +
                               "%' and receiverPhone like '%" + EscapeSql(highSearchCondition.receiverPhone.Substring(9, 2)) + "%')";

                    var dtShopId = Session.GetDataTable("select distinct shopId from bill_order where " + getWhere + ")", null);

                    type = "phone";
                    arryText = SearchIndex(dtShopId, highSearchCondition.receiverPhone, type);

                    //显示异常单进行索引检索
                    if (!string.IsNullOrEmpty(arryText))
                    {
                        strSqlOrderWhere += "or" + arryText + ") and";
                    }
                    else
                    {
                        strSqlOrderWhere += ") and";
                    }
                }
                else
                {
                    // Input shorter than 11 characters is a plain substring match on
                    // receiverMobile only.
                    strSqlOrderWhere += " receiverMobile like '%" + EscapeSql(highSearchCondition.receiverPhone) + "%' and ";
                }
            }

            //判断收件人街道

            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                // Unlike name and phone, the address pre-query uses the full address text rather
                // than a prefix.
                strSqlOrderWhere += " (receiverStreetAddress like '%" + EscapeSql(highSearchCondition.receiverAddress) + "%'  ";
                getWhere = " (receiverStreetAddress like '%" + EscapeSql(highSearchCondition.receiverAddress) + "%'  ";
                var dtShopId = Session.GetDataTable("select distinct shopId from bill_order where " + getWhere + ")", null);

                type = "address";
                arryText = SearchIndex(dtShopId, highSearchCondition.receiverAddress, type);


                //显示异常单进行索引检索
                if (!string.IsNullOrEmpty(arryText))
                {
                    strSqlOrderWhere += "or" + arryText + ") and";
                }
                else
                {
                    strSqlOrderWhere += ") and";
                }
            }

            //判断买家备注

            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                strSqlOrderWhere += " buyerMessage like '%" + EscapeSql(highSearchCondition.buyerMessage) + "%' and ";
            }

            //判断快递单号
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                strSqlOrderWhere += " logisticsNo like '%" + EscapeSql(highSearchCondition.logisticsNo) + "%' and ";
            }

            //判断卖家备注
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                strSqlOrderWhere += " orderRemark like '%" + EscapeSql(highSearchCondition.sellerRemark) + "%' and ";
            }

            //判断省份

            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                strSqlOrderWhere += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%' and ";
            }


            //判断市

            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                // City and district use a single LIKE over receiverDistrict with wildcards between
                // the parts. For example, province A and city B give '%A%B%', so the parts must
                // appear in that order.
                strSqlOrderWhere += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%' and ";
            }

            //判断区
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                strSqlOrderWhere += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%" + EscapeSql(highSearchCondition.addressDistrict) + "%' and ";
            }

            if (highSearchCondition.orderTimeState != -1)
            {
                // Start and end values are inserted into the text as given, and BETWEEN includes
                // both ends. Only the print-time range below is formatted explicitly.
                strSqlOrderWhere += " TradeTime between '" + highSearchCondition.orderStartTime + "' and '" + highSearchCondition.orderEndTime + "' and ";
            }

            if (highSearchCondition.payTimeState != -1)
            {
                strSqlOrderWhere += " payTime between '" + highSearchCondition.payStartTime + "' and '" + highSearchCondition.payEndTime + "' and ";
            }

            //判断发货时间

            if (highSearchCondition.sendtTimeState != -1)
            {
                strSqlOrderWhere += " deliveryTime between '" + highSearchCondition.sendStartTime + "' and '" + highSearchCondition.sendEndTime + "' and ";
            }

            //打印截至时间
            if (highSearchCondition.printTimeState != -1)
            {
                // The print-time bounds are formatted as yyyy-MM-dd HH:mm:ss so that they compare
                // as text against the stored values.
                strSqlOrderWhere += " logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            #region 地区搜索条件并入sql
            // Each non-empty area name becomes an OR-ed substring test on receiverDistrict, all
            // inside one parenthesis.
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                strSqlOrderWhere += " (";

                string[] adds = highSearchCondition.Province.Split(',');
                for (int i = 0; i < adds.Length; i++)
                {
                    string address = adds[i];
                    if (!string.IsNullOrEmpty(address))
                    {
                        strSqlOrderWhere += " receiverDistrict like '%" + EscapeSql(address) + "%' or ";
                    }
                }

                // Removes the trailing " or ". For example, "...'%X%' or " becomes "...'%X%' or"
                // after Trim, loses the "r" and then the "o", and ") and" is appended.
                strSqlOrderWhere = strSqlOrderWhere.Trim();
                strSqlOrderWhere = strSqlOrderWhere.TrimEnd('r');
                strSqlOrderWhere = strSqlOrderWhere.TrimEnd('o');
                strSqlOrderWhere += ") and";
            }
            #endregion

            #endregion

            // Ends the "and" chain; both live and abandoned orders are returned.
            strSqlOrderWhere += " (isDelete = 0 or isDelete = 1)";

            #region 查询数据

            IList<Bill_order> billOrderList = Session.GetEntityListByWhere<Bill_order>(strSqlOrderWhere);

            #endregion

            // As in the simple search, the row count is recorded on a ThreadLogOrder with
            // operation "7".
            dicParam.Add("orderTotal", billOrderList.Count);
            //将用户的操作上传到服务器记录日志（查询订单数量）
            new ThreadLogOrder(syShop)
            {
                _operation = "7",
                _data =  Newtonsoft.Json.JsonConvert.SerializeObject(dicParam)
            }.Start();
            return billOrderList;
        }

        /// <summary>
        /// 获取所有订单总页数
        /// </summary>
        /// <param name="searchEntity">查询条件</param>
        /// <param name="orderCount">订单数</param>
        /// <returns>总页数</returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            // Builds a COUNT query with the same shop, state, print, time, keyword, delete, unite
            // and province filters as GetOrderListColumnAndData, without ordering or paging.
            string aSortStyle = string.Empty;
            // 1、订单条件
            aSortStyle += "select Count(id) from bill_order where ";


            #region 根据店铺筛选

            // The fragments must stay in step with GetOrderListColumnAndData, or the page total
            // will not match the pages actually returned.
            if (searchEntity.shopId != 0)
            {
                aSortStyle += " shopId = " + searchEntity.shopId.ToString() + " and ";
            }

            #endregion


            #region 根据订单状态筛选
            switch (searchEntity.orderState)
            {
                case (int)OrderState.待付款:
                    aSortStyle += " state = 0 and ";
                    break;
                case (int)OrderState.已付款:
                    aSortStyle += " state = 10 and ";
                    break;
                case (int)OrderState.待发货:
                    aSortStyle += " state = 30 and ";
                    break;
                case (int)OrderState.已发货:
                    aSortStyle += " state = 40 and";
                    break;
                case (int)OrderState.已退款:
                    aSortStyle += " state = 50 and ";
                    break;

                case (int)OrderState.退款成功:
                    aSortStyle += " state = 70 and ";
                    break;
                case (int)OrderState.交易成功:
                    aSortStyle += " state = 90 and ";
                    break;
                case (int)OrderState.等待买家确认收货:
                    aSortStyle += " state = 80 and ";
                    break;
                case (int)OrderState.最终退款成功:
                    aSortStyle += " state = 9 and ";
                    break;
                case (int)OrderState.已退货:
                    aSortStyle += " state = 10 and ";
                    break;
                case (int)OrderState.收货后退款:
                    aSortStyle += " state = 11 and ";
                    break;
                case (int)OrderState.换货中:
                    aSortStyle += " state = 12 and ";
                    break;
                case (int)OrderState.全部已关闭:
                    break;
            }
            #endregion

            #region  根据打印状态进行筛选
            switch (searchEntity.printState)
            {
                case 0:
                    aSortStyle += " (isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 1:
                    aSortStyle += " isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 2:
                    aSortStyle += " (isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case 3:
                    aSortStyle += " isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                default:
                    break;
            }

            #endregion

            #region  根据订单时间进行筛选
            switch (searchEntity.orderTimeValue)
            {
                case -1:
                    break;
                case 1:
                    aSortStyle += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 2:
                    aSortStyle += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 3:
                    aSortStyle += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 6:
                    aSortStyle += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 7:
                    aSortStyle += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 14:
                    aSortStyle += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 15:
                    aSortStyle += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 30:
                    aSortStyle += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
            }
            #endregion

            #region 根据关键字进行筛选
            // Same keyword handling as the list query: a short Chinese text or a mobile number
            // also looks up encrypted index conditions for each candidate shop.
            var strKeyWord = searchEntity.keyWord;
            if (!string.IsNullOrEmpty(searchEntity.keyWord) && searchEntity.keyWord.IndexOf(",", StringComparison.Ordinal) < 0)
            {

                string arryText = string.Empty;

                if (IsHanZi(strKeyWord) || IsHandset(strKeyWord))
                {
                    var type = string.Empty;
                    //显示查询条件
                    string getWhere = string.Empty;
                    if (IsHandset(strKeyWord))
                    {
                        type = "phone";
                        getWhere = "(receiverMobile like '%" + strKeyWord.Substring(0, 2) + "%' and receiverMobile like '%" + strKeyWord.Substring(9, 2) + "%')";
                    }
                    else
                    {
                        type = "name";
                        getWhere = "(receiverName like '%" + strKeyWord.Substring(0, 1) + "%')";
                    }

                    var dtShopId = Session.GetDataTable("select distinct shopId from bill_order where " + getWhere, null);
                    arryText = SearchIndex(dtShopId, strKeyWord, type);
                }
                aSortStyle += "(";
                if (!string.IsNullOrEmpty(arryText))
                {
                    aSortStyle = aSortStyle + "(" + arryText + ") or ";
                }


                aSortStyle += " buyerNick like '%" + EscapeSql(searchEntity.keyWord) + "%' or receiverName like '%" + EscapeSql(searchEntity.keyWord) +
                               "%' or logisticsNo like '%" + EscapeSql(searchEntity.keyWord) + "%' or orderCode like '%" + EscapeSql(searchEntity.keyWord) +
                               "%' or Productname like '%" + EscapeSql(searchEntity.keyWord) + "%' or Outercode like '%" + EscapeSql(searchEntity.keyWord) + "%' or receiverMobile like '%" + EscapeSql(searchEntity.keyWord) + "%' ";

                var hasSellers = "select COUNT(*) from sqlite_master where name='bill_order' and sql like '%productSellPropertys%'";
                if (Session.ExecuteScalarToInt(hasSellers) > 0)
                {
                    aSortStyle += " or productSellPropertys like '%" + EscapeSql(searchEntity.keyWord) + "%'";
                }

                aSortStyle += " ) and ";
            }
            else if (!string.IsNullOrEmpty(searchEntity.keyWord) && searchEntity.keyWord.IndexOf(",", StringComparison.Ordinal) > 0)
            {
                var seachKeyword = "";
                //分割搜索条件
                var keyWordArray = searchEntity.keyWord.Split(',');
                for (var i = 0; i < keyWordArray.Length; i++)
                {
                    var k = keyWordArray[i];
                    if (!string.IsNullOrEmpty(k))
                    {
                        seachKeyword += "'";
                        seachKeyword += EscapeSql(k);
                        seachKeyword += "',";
                    }
                }
                //去除尾部的逗号
                seachKeyword = seachKeyword.Trim(',');

                aSortStyle += " (orderCode in (" + seachKeyword + ") or logisticsNo in (" + seachKeyword + ") or receiverMobile in(" + seachKeyword + ") )and";
            }

            // 废弃筛选
            if (searchEntity.orderState == -1)
            {
                // Ends the "and" chain; later fragments begin with " and".
                aSortStyle += " (isDelete = 0 or isDelete = 1 )";
            }
            else
            {
                aSortStyle += " isDelete = 0 ";
            }

            if (searchEntity.unite == 2)
            {
                aSortStyle += " and nums > 1 ";
            }
            else if (searchEntity.unite == 3)
            {
                aSortStyle += " and nums = 1 ";
            }
            #endregion

            //根据合单状态进行筛选
            if (searchEntity.unite == 4)
            {
                // Running the merge-candidate query here as well makes unite 4 counts exclude the
                // same orders that the list excludes.
                OrderGridColumnAndDataEntity uniteBillorderEntity = GetUniteBillorderList(searchEntity.shopId);
                if (uniteBillorderEntity != null && uniteBillorderEntity.billOrderList != null && uniteBillorderEntity.billOrderList.Count > 0)
                {
                    var orderids = new StringBuilder();
                    foreach (var bill in uniteBillorderEntity.billOrderList)
                    {
                        orderids.Append("'" + EscapeSql(bill.Ordercode) + "',");
                    }
                    aSortStyle += " and orderCode not in(" + orderids.ToString().Trim(',') + ") ";
                }
            }
            else if (searchEntity.unite == 5)
            {
                aSortStyle += " and (orderRemark <>'' and orderRemark is not null) ";
            }
            else if (searchEntity.unite == 6)
            {
                aSortStyle += " and (orderRemark is null or orderRemark='') ";
            }

            //根据省份进行筛选
            var strSqlProvince = string.Empty;
            var dicProvinceId = searchEntity.dicProvinceId;
            if (dicProvinceId != null && dicProvinceId.Count > 0)
            {
                var strProvinceIds = string.Empty;
                foreach (var pair in dicProvinceId)
                {
                    strProvinceIds = string.Empty;
                    if (pair.Key)
                    {
                        strSqlProvince += " and receiverprovinceid in ";
                    }
                    else
                    {
                        strSqlProvince += " and receiverprovinceid not in ";
                    }

                    var ids = pair.Value;
                    var array = ids.Split(',');
                    for (var i = 0; i < array.Length; i++)
                    {
                        var ss = array[i];
                        if (!string.IsNullOrEmpty(ss))
                        {
                            strProvinceIds = strProvinceIds + "'" + EscapeSql(ss) + "',";
                        }
                    }

                    strSqlProvince = strSqlProvince + "(" + strProvinceIds.Trim(',') + ") ";
                }
            }
            // After the province filter is appended, the finished text is run as a scalar COUNT.
            aSortStyle += strSqlProvince;


            //获取所有订单数量
            orderCount = Session.ExecuteScalarToInt(aSortStyle);

            //获取页数总数
            var pageCount = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "KSPage", "KSPageCount", ""));
            // Uses the same page-size rule as the list query.
            if (pageCount == 0)
            {
                pageCount = _pageSize;
            }
            var totalPageCount = 0;
            if (orderCount > 0)
            {
                // Ceiling division. For example, 4500 orders at 2000 per page give 2 full pages
                // plus a remainder of 500, so 3 pages. Zero orders give 0 pages.
                totalPageCount = orderCount / pageCount;

                if (orderCount % pageCount > 0)
                {
                    totalPageCount++;
                }
            }

            return totalPageCount;
        }

        /// <summary>
        /// 获取需合单的店铺和订单信息(返回数据的订单和店铺Id在客户端进行再次筛选)
        /// </summary>
        /// <param name="shopId">当前店铺id</param>
        /// <returns>获取需合单的订单实体列表</returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // Merge candidates are undeleted orders in state 30 with no deliveryPrintNo whose
            // receiver name, mobile, district and street address are shared by more than one such
            // order. The grid layout for 'DFH' is loaded with them.
            string aSortStyle = string.Empty;
            // 1、订单条件
            aSortStyle += "gridCode = 'DFH'";
            aSortStyle += " order by sortIndex";

            // This overwrites the shared billColumnList, just as GetOrderListColumnAndData does,
            // with the same query.
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(aSortStyle, new object[0], true);
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], new[] { "ID", "columnName", "columnCode", "width" }, true);



            var strSqlwhere = string.Empty;
            var strKeyWord = string.Empty;

            if (shopId != 0)
            {
                strSqlwhere = strSqlwhere + " shopId = " + shopId.ToString() + " and ";
            }

            // These fragments are joined to one another, but the last one has no trailing "and",
            // so extra conditions must be appended with a leading " and".
            strSqlwhere += " state = 30 and ";
            //必须是没有合并的订单
            strSqlwhere += "deliveryPrintNo is null and ";

            strSqlwhere += " isDelete = 0 ";

            IList<Bill_order> billOrderList = new List<Bill_order>();


            //查询所有开启相关功能的店铺如果有合并单的订单使用自打印单号打印 
            if (strSqlwhere.Contains("shopId"))
            {
                // 有数据
                strKeyWord = strSqlwhere + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                // The where text contains "shopId" only when a shop was given. In that case
                // grouping by the four receiver fields finds receivers with more than one order in
                // that shop, and only those fields are fetched.
                IList<Bill_order> billRecevierList = Session.GetEntityListByWhere<Bill_order>(strKeyWord, new object[0], new[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);
                if (billRecevierList != null && billRecevierList.Count > 0)
                {
                    foreach (var order in billRecevierList)
                    {
                        //单单条件过滤
                        strKeyWord = strSqlwhere + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";

                        // Each receiver group is reloaded with placeholders for its four values,
                        // so the full order rows are added to the result.
                        IList<Bill_order> billOrder = Session.GetEntityListByWhere<Bill_order>(strKeyWord, new object[] { order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress });
                        foreach (var bill in billOrder)
                        {
                            billOrderList.Add(bill);
                        }
                    }
                }
            }
            else
            {
                // Without a shop filter, shopid is part of the grouping, so orders are only
                // grouped as merge candidates within the same shop.
                strKeyWord = strSqlwhere + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> billRecevierList = Session.GetEntityListByWhere<Bill_order>(strKeyWord, new object[0], new[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress", "shopId" }, true);

                if (billRecevierList != null && billRecevierList.Count > 0)
                {
                    foreach (var order in billRecevierList)
                    {
                        //单单条件过滤
                        strKeyWord = strSqlwhere + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        IList<Bill_order> billOrder = Session.GetEntityListByWhere<Bill_order>(strKeyWord, new object[] { order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress, order.Shopid });
                        foreach (var bill in billOrder)
                        {
                            billOrderList.Add(bill);
                        }
                    }
                }
            }
      
            // Candidates are sorted by Receivername ascending, so orders for the same receiver are
            // listed next to each other.
            if (billOrderList != null && billOrderList.Count >0)
            {
                var order = new Bill_order();
                Common.Reverser<Bill_order> reverser = new Common.Reverser<Bill_order>(order.GetType(), "Receivername", Common.ReverserInfo.Direction.ASC);
                ((List<Bill_order>)billOrderList).Sort(reverser);
            }


            return new OrderGridColumnAndDataEntity() { billGridColumnList = billGridColumnList, billOrderList = billOrderList, billColumnList = billColumnList };
        }

        /// <summary>
        /// 通过多个订单编号查询订单信息
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Builds a quoted IN list. ["A","B"] gives "orderCode in ('A','B','"; TrimEnd('\'')
            // and TrimEnd(',') then reduce it to "orderCode in ('A','B'" before ")" is added. An
            // empty list gives "orderCode in ()".
            var strWhere = "orderCode in ('";
            for (var i = 0; i < orderCodes.Count; i++)
            {
                strWhere = strWhere + EscapeSql(orderCodes[i]) + "','";
            }
            strWhere = strWhere.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(strWhere);
        }

        /// <summary>
        /// 根据订单Code查询订单条目
        /// </summary>
        /// <param name="orderCode">订单code</param>
        /// <returns>订单条目</returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            // Products are matched on ordercode, with a placeholder.
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="id">订单id</param>
        /// <returns>订单</returns>
        public Bill_order GetOrder(int id)
        {
            // Returns the first row whose id matches, using a placeholder.
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="logisticNo">快递单单号</param>
        /// <returns>订单</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Several orders can share one logistics number, so a list is returned.
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }



        /// <summary>
        /// 订单多选操作废弃操作
        /// </summary>
        /// <param name="codeList">选中的订单列表</param>
        public void AbandonOrder(IList<int> codeList)
        {
            // A null list does nothing. Each id is abandoned separately: a failure is logged and
            // the loop moves on to the next id.
            if (codeList == null)
            {
                return;
            }
            foreach (int id in codeList)
            {
                try
                {
                    // Abandoning is a soft delete: isDelete is set to 1 and the row stays, so only
                    // the "all" tab and the advanced search still show it.
                    Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                    order.Isdelete = 1;
                    Session.UpdateByKey(order);
                }
                catch (Exception e)
                {

                    Log.WriteLog("废弃订单:" + id + " 失败!" + e.Message);
                }

            }



        }

        /// <summary>
        /// 订单多选操作恢复操作
        /// </summary>
        /// <param name="codeList">订单ID</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Reverses AbandonOrder by setting isDelete back to 0. Failures are logged per id and
            // do not stop the loop.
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
                catch (Exception e)
                {

                    Log.WriteLog("废弃订单:" + id + " 失败!" + e.Message);
                }
            }
        }

        /// <summary>
        /// 打印操作,设置物流或者快递打印状态
        /// </summary>
        /// <param name="orderIdList">订单ID</param>
        /// <param name="isPrinted">是否打印</param>
        /// <param name="isLogistisc">是否物流打印</param>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Returns false only for a null list. Per-order failures are logged and skipped, so
            // true does not mean that every order was updated.
            if (orderIdList == null)
            {
                return false;
            }
            foreach (int orderId in orderIdList)
            {
                try
                {
                    var order = Session.GetEntityByKey<Bill_order>(orderId);

                    // isLogistisc picks which flag changes: Islogisticsprinted when true,
                    // Isdeliveryprinted when false. The other flag is left as it is.
                    if (isLogistisc)
                    {
                        // 物流打印
                        order.Islogisticsprinted = isPrinted ? 1 : 0;
                    }
                    else
                    {
                        // 快递打印
                        order.Isdeliveryprinted = isPrinted ? 1 : 0;
                    }
                    Session.UpdateByKey(order);
                }
                catch (Exception e)
                {

                    Log.WriteLog(e.Message);
                }

            }
            // Returns true once the loop finishes, whether or not any update failed.
            return true;
        }

        /// <summary>
        /// 根据订单ID查询订单
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>订单</returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            // Returns the result of the key lookup directly.
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 得到打印的历史数据数量
        /// </summary>
        /// <returns></returns>
        public void GetBillOrderHistoryCount(ref int totalCount,ref int monthCount)
        {
            // totalCount is always refreshed. monthCount is written only when the table holds
            // fewer than 50000 rows; otherwise the caller's value is left unchanged.
            var sql = "select count(id) from bill_order";
            totalCount = Session.ExecuteScalarToInt(sql);
            // monthCount counts orders whose tradetime is more than three months before the
            // current local time.
            if (totalCount<50000)
            {
                sql = "select count(id) from bill_order where tradetime <'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = Session.ExecuteScalarToInt(sql);
            }

        }
        /// <summary>
        /// 删除没有绑定店铺的订单
        /// </summary>
        public void DelOrder()
        {
            // Removes orders whose shopId is not among the shops returned by GetShops, deleting
            // their product rows first. When GetShops returns no shops, both tables are emptied.
            var sql = string.Empty;
            var sqlitem = string.Empty;
            var syShops = ToolServer.ShopData.GetShops();
            var shopIds = string.Empty;
            if (syShops!=null && syShops.Count>0)
            {
                foreach (var syShop in syShops)
                {
                    shopIds = shopIds + syShop.Id+",";
                }

                // The orphan orders are loaded first so that their ids are known for the product
                // delete. If none are found, the method returns without deleting anything.
                var strWhere = "shopId NOT IN (" + shopIds.Trim(',') + ")";
                var orders = Session.GetEntityListByWhere<Bill_order>(strWhere);
                var orderIds = string.Empty;
                if (orders==null || orders.Count ==0)
                {
                    return;
                }
                foreach (var order in orders)
                {
                    orderIds += order.Id + ",";
                }
              
                if (!string.IsNullOrEmpty(orderIds))
                {
                    // Product rows are deleted by bill_order_id using the ids collected above,
                    // before the orders themselves are deleted.
                    sqlitem = "delete from bill_orderProduct where bill_order_id  in (" + orderIds.Trim(',') + ")";
                }
                if (!string.IsNullOrEmpty(sqlitem))
                {
                    Session.ExecuteNonQuery(sqlitem);
                }
             

                // Deletes using the same shop-id condition that selected the orphan orders.
                sql = "DELETE FROM bill_order WHERE shopId NOT IN (" + shopIds.Trim(',') + ")";
                Session.ExecuteNonQuery(sql);
               
            }
            else
            {
                // With no shops at all, every product row and every order row is deleted.
                sqlitem = "delete from bill_orderProduct";
                sql = "delete from bill_order";
                Session.ExecuteNonQuery(sqlitem);
                Session.ExecuteNonQuery(sql);
            }
           
          
        }

        #endregion

        #region  打印日志相关
        /// <summary>
        /// 获取最新的订单打印批次20个
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Groups shipped or waiting-to-ship orders by print batch time, newest first.
            var where = "(state=30 or state=40) and printBatchTime is not null group by printBatchTime order by printBatchTime desc";
            // Fetches only the printBatchTime column, page 1 with 20 rows, so the result is the 20
            // most recent batches.
            return Session.GetEntityListByWhere<Bill_order>(where, new object[0], new[] { "printBatchTime" }, 1, 20);
        }

        /// <summary>
        /// 根据特定的条件查询订单
        /// </summary>
        /// <param name="printTime"></param>
        /// <param name="printIndex"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // Orders of one print batch can be narrowed to page indexes. printTime is bound to the
            // {0} placeholder when it is present.
            var where = string.Empty;
            where = "(state=30 or state=40) and printBatchTime is not null";
            if (!string.IsNullOrEmpty(printTime))
            {
                where += " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                // "1,2" becomes '1','2'. A range such as "3-7" is expanded by GetInIndex. Any
                // other text is matched as a single quoted index.
                if (printIndex.Contains(","))
                {
                    var strPage = "";
                    var arryPage = printIndex.Split(',');
                    if (arryPage.Length > 0)
                    {
                        for (var i = 0; i < arryPage.Length; i++)
                        {
                            strPage += "'";
                            strPage += EscapeSql(arryPage[i]);
                            if (i == arryPage.Length - 1)
                            {
                                strPage += "'";
                            }
                            else
                            {
                                strPage += "',";
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(strPage))
                    {
                        strPage = strPage.Trim(',');
                    }

                    where += " and printPageIndex in(" + strPage + ")";
                }
                else if (printIndex.Contains("-"))
                {
                    where += " and printPageIndex in(" + GetInIndex(printIndex) + ")";
                }
                else
                {
                    where += " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                }
            }
            where += " order by printBatchTime desc";
            // Newest batches come first, and printTime is passed as the value for the placeholder.
            return Session.GetEntityListByWhere<Bill_order>(where, printTime);
        }

        /// <summary>
        /// Expands "a-b" into an unquoted list a,a+1,...,b. For example, "3-7" gives "3,4,5,6,7".
        /// </summary>
        private static string GetInIndex(string printIndex)
        {
            var strPageNum = string.Empty;
            int start = 0;
            int end = 0;
            var arryPage = printIndex.Split('-');
            if (arryPage.Length > 1)
            {
                if (!string.IsNullOrEmpty(arryPage[0]))
                {
                    start = DataConvert.ToInt(arryPage[0]);
                }
                if (!string.IsNullOrEmpty(arryPage[1]))
                {
                    end = DataConvert.ToInt(arryPage[1]);
                }
            }
            // A range is expanded only when both ends are non-zero and the start is below the end.
            // "5-5", "7-3" or "x-2" fall through.
            if (start != 0 && end != 0 && start < end)
            {
                for (var j = start; j <= end; j++)
                {
                    strPageNum = strPageNum + j.ToString() + ",";
                }
                if (!string.IsNullOrEmpty(strPageNum))
                {
                    strPageNum = strPageNum.Trim(',');
                }
                return strPageNum;
            }
            // When no range applies, the whole text is used as one quoted value, for example
            // '7-3'.
            return "'" + EscapeSql(printIndex) + "'";
        }

        /// <summary>
        /// 根据ID集合获取
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            // Ids are quoted as text inside the IN list, and the same trim steps as
            // GetOrderListByOrderCodes remove the trailing ",'".
            var strWhere = "id in ('";
            for (var i = 0; i < ids.Count; i++)
            {
                strWhere = strWhere + ids[i] + "','";
            }
            strWhere = strWhere.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(strWhere, new object[0], true);
        }

        #endregion

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="Arr"></param>
        /// <param name="IsDelivery"></param>
        public bool SetDeliveryState(IList<int> Arr, bool IsDelivery)
        {
            // A null or empty list returns false before anything is read.
            if (Arr == null || Arr.Count <= 0)
            {
                return false;
            }


            foreach (var id in Arr)
            {

                try
                {
                    // With IsDelivery true the state becomes 40. With false the order is reloaded
                    // and written back unchanged. Failures are logged per id, and the method still
                    // returns true.
                    var order = Session.GetEntityByKey<Bill_order>(id, true);
                    if (IsDelivery)
                    {
                        order.State = 40;
                    }
                    Session.UpdateByKey(order);
                }
                catch (Exception e)
                {
                    Log.WriteLog(e);
                }
            }
            return true;
        }

        /// <summary>
        /// 打印日志
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="operation"></param>
        public void PrintLog(IList<Bill_order> orders, string operation)
        {
            // All the work runs on a background thread, so the caller returns at once, and the
            // thread will not keep the process alive at exit.
            var thread = new Thread(() =>
            {
                long startTime = 0;
                long endTime = 0;
                IList<int> shopList = new List<int>();
                Dictionary<int, List<long>> shopOrders = new Dictionary<int, List<long>>();
                foreach (var order in orders)
                {
                    // startTime ends up holding the largest trade timestamp and endTime the
                    // smallest. A null Tradetime counts as the current time in GetTimeStamp.
                    if (startTime == 0 || startTime < GetTimeStamp(order.Tradetime))
                    {
                        startTime = GetTimeStamp(order.Tradetime);
                    }

                    if (endTime == 0 || endTime > GetTimeStamp(order.Tradetime))
                    {
                        endTime = GetTimeStamp(order.Tradetime);
                    }
                    if (!shopList.Contains(order.Shopid))
                    {
                        shopList.Add(order.Shopid);
                    }
                    if (!shopOrders.ContainsKey(order.Shopid))
                    {
                        shopOrders[order.Shopid] = new List<long>();
                    }
                    // Order codes are grouped by shop and converted to long values for the
                    // per-shop log.
                    shopOrders[order.Shopid].Add(DataConvert.ToLong(order.Ordercode));
                }
                // Below 2000 orders, each shop's codes go out in blocks of 100, one LogOrder each.
                // Otherwise a single ThreadLogOrder gets the shop ids, the time range and the
                // total count.
                if (orders.Count < 2000)
                {

                    foreach (var shop in shopOrders)
                    {

                        // When a shop has 100 or fewer codes, GetBlockList returns the original
                        // List<long>, so the cast to List<long> still works.
                        var arrBlOrder = GetBlockList(shop.Value, 100);
                        foreach (var ordIds in arrBlOrder)
                        {
                            var m = new LogOrder(shop.Key)
                            {
                                orerids = ordIds as List<long>,
                                operation = operation,
                            };
                            m.Start();
                        }
                    }
                }
                else
                {
                    // For large prints, individual codes are not sent; only the shop ids, the
                    // timestamp range and orders.Count are recorded.
                    new ThreadLogOrder(shopList)
                    {
                        _data = Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, object>
                                    {
                                        {"startTime", startTime},
                                        {"endTime", endTime}
                                    }),
                        _orderTotal = orders.Count,
                        _operation = operation
                    }.Start();

                }
            }) { IsBackground = true };
            thread.Start();
        }
        /// <summary>
        /// Milliseconds since 1970-01-01, measured in UTC. A null argument uses the current UTC
        /// time.
        /// </summary>
        public static long GetTimeStamp(DateTime? Now)
        {
            DateTime dt = DateTime.UtcNow;
            if (Now.HasValue)
            {
                dt = Now.Value.ToUniversalTime();
            }
            // The local time is converted to UTC first, so the stamp is the same in every time
            // zone.
            TimeSpan ts = dt - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return DataConvert.ToLong(ts.TotalMilliseconds);
        }

        /// <summary>
        /// 分批
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="blockSize"></param>
        /// <returns></returns>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Blocks smaller than 20 are raised to 20.
            blockSize = blockSize < 20 ? 20 : blockSize; //自动最小不能小于20
            // When the block covers the whole list, the original list instance is returned as the
            // only block, without being copied.
            if (blockSize >= list.Count)
            { return new List<IList<T>>() { list }; }
            IList<IList<T>> layerList = new List<IList<T>>();
            List<T> orderList = new List<T>();
            foreach (var l in list)
            {

                orderList.Add(l);
                // The position comes from IndexOf, so it is the index of the first element equal
                // to l.
                var index = list.IndexOf(l);

                // Each block closes after blockSize elements. For example, 250 items with
                // blockSize 100 give blocks of 100, 100 and 50.
                if (((index + 1) % blockSize == 0) && index > 0)
                {
                    if (orderList.Count > 0)
                    {
                        layerList.Add(orderList);
                    }
                    orderList = new List<T>();
                }
                // The final partial block is added when the last position is reached. The Count
                // check prevents an empty block when the size divides the list exactly.
                if (index == list.Count - 1)
                {
                    if (orderList.Count > 0)
                    {
                        layerList.Add(orderList);
                    }
                }
            }
            return layerList;
        }

        /// <summary>
        /// 检查是否全是汉字，是则要去模糊查询
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsHanZi(string value)
        {
            // An empty string skips the loop and gives false.
            var flag = false;
            var newChar = value.ToCharArray();
            for (var i = 0; i < newChar.Length; i++)
            {
                // 0x4E00 to 0x9FBB is in the CJK Unified Ideographs block. Both branches break, so
                // only the first character decides.
                if (newChar[i] >= 0x4e00 && newChar[i] <= 0x9fbb)
                {
                    flag = true;
                    break;
                }
                flag = false;
                break;
            }
            // Also requires at most 5 characters. For example, a five-character text that starts
            // with a Chinese character passes, and a six-character one does not.
            return value.Length <= 5 & flag;
        }

        /// <summary>
        /// 正则表达式验证是不是电话号
        /// </summary>
        /// <param name="str_handset"></param>
        /// <returns></returns>
        private bool IsHandset(string str_handset)
        {
            // Matches exactly 11 characters: a leading 1, an allowed second and third digit from
            // the class list, and eight more digits. Callers rely on this length when they take
            // characters 10 and 11.
            return System.Text.RegularExpressions.Regex.IsMatch(str_handset, @"^[1](([3][0-9])|([4][0,1,4-9])|([5][0-3,5-9])|([6][2,5,6,7])|([7][0-8])|([8][0-9])|([9][0-3,5-9]))[0-9]{8}$");
        }

        /// <summary>
        /// Builds OR-ed LIKE tests on the Index* columns. Each shop id in the table is sent to the
        /// encrypt/decrypt DAO with the text and type.
        /// </summary>
        public string SearchIndex(DataTable dtShopId, string text, string type)
        {
            var strIndex = string.Empty;
            //遍历所有索引
            try
            {
                if (dtShopId != null && dtShopId.Rows.Count > 0)
                {
                    for (var i = 0; i < dtShopId.Rows.Count; i++)
                    {
                        // Shops whose lookup returns an empty index add nothing.
                        var strIndexs = _encryptAndDecryptDataDao.SearchIndex(DataConvert.ToInt(dtShopId.Rows[i]["shopId"]), text, type);


                        if (!string.IsNullOrEmpty(strIndexs))
                        {
                            // type picks the column: "address", "name" or "phone". Any other type
                            // adds no condition.
                            switch (type)
                            {
                                case "address":
                                    {
                                        strIndex = strIndex + " or indexReceiverAddress like '%" + EscapeSql(strIndexs) + "%'";
                                        break;
                                    }
                                case "name":
                                    {
                                        strIndex = strIndex + " or indexReceiverName like '%" + EscapeSql(strIndexs) + "%'";
                                        break;
                                    }
                                case "phone":
                                    {
                                        strIndex = strIndex + " or indexReceiverPhone like '%" + EscapeSql(strIndexs) + "%'";
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A lookup failure is logged and the conditions built so far are still returned,
                // so the search goes on with plain LIKE tests alone.
                Log.WriteLog("查询索引串数据报错，" + ex.Message);
            }
            if (!string.IsNullOrEmpty(strIndex))
            {
                // Every piece starts with " or ", so cutting after the first "or" turns " or a or
                // b" into " a or b", ready to be wrapped in parentheses by the caller.
                strIndex = strIndex.Substring(strIndex.IndexOf("or") + 2, strIndex.Length - strIndex.IndexOf("or") - 2);
            }
            return strIndex;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so that values stay inside their SQL string literal; for
            // example, O'Neil becomes O''Neil. Null and empty strings are returned unchanged.
            return string.IsNullOrEmpty(value) ? value : value.Replace("'", "''");
        }
    }
}
