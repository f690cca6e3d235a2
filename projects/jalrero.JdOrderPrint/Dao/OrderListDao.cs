/*
 * Reads and writes the cached order tables (bill_order, bill_orderProduct and the short-name
 * table) through the inherited Session. It loads and saves orders, builds the WHERE text for the
 * quick and advanced order searches, pages the results and sets print and delete flags. It also
 * purges orders that belong to shops no longer configured for the current system.
 * GetOrderListColumnAndData and GetTotalPageCount both call GetSearchSQLStr, so a page of rows and
 * the page count always use the same filter and the same page size. Mobile keywords are first
 * turned into the platform's encrypted form for each candidate shop through GetDesenMobile and
 * MobileQuery, and then matched against desenMobile and desenTelephone. The billColumnList field
 * is shared state: GetOrderListColumnAndData and GetUniteBillorderList both overwrite it, so it
 * holds whatever list was loaded last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.DataUtil;
using System.Data;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using BeltaRel.response.order;
using BeltaRel.request.order;
using jalrero.JdOrderPrint.Common;

namespace jalrero.JdOrderPrint.Dao
{
    /// <summary>
    /// 订单列表缓存数据访问
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// 订单列配置
        /// </summary>
        private IList<Bill_column> billColumnList;

		/// <summary>
		/// Fallback page size, used whenever the JDPageCount user setting converts to 0.
		/// GetOrderListColumnAndData and GetTotalPageCount read the setting the same way and share
		/// this fallback, so page numbers and the page total stay consistent.
		/// </summary>
		private int _pageSize=2000;

        #region 根据订单获取订单信息，商品信息
        public jalrero.JdOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // The result only pairs the order with its product lines. No check is made that the
            // order exists before its lines are queried.
            jalrero.JdOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity orderAndProductDetailEntity = new jalrero.JdOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity();
            Bill_order order = Session.GetEntityByKey<Bill_order>(orderId);
            // Product lines are matched by the bill_order_id foreign key, so the list holds every
            // line of this order in the cache.
            IList<Bill_orderProduct> orderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            orderAndProductDetailEntity.billOrder = order;
            orderAndProductDetailEntity.billOrderProductList = orderProductList;
            return orderAndProductDetailEntity;
        }
        #endregion

        #region 保存订单详情
        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="billOrder">订单</param>
        public jalrero.JdOrderPrint.DbEntity.Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            //根据订单ID获取订单的详情
            Bill_order orderTemp = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            // Only the fields copied below come from the incoming order. Every other column keeps
            // the value already stored, so a caller can pass a partly filled Bill_order as long as
            // Id identifies the row.
            if (orderTemp != null)
            {
                orderTemp.Orderremark = billOrder.Orderremark;
                orderTemp.Orderremarkflag = billOrder.Orderremarkflag;
                orderTemp.Logisticscompanyid = billOrder.Logisticscompanyid;
                orderTemp.Logisticscompany = billOrder.Logisticscompany;
                orderTemp.Logisticsno = billOrder.Logisticsno;
                orderTemp.Receivername = billOrder.Receivername;
                orderTemp.Receivermobile = billOrder.Receivermobile;
                orderTemp.Receiverdistrict = billOrder.Receiverdistrict;
                orderTemp.Receiverdistrictid = billOrder.Receiverdistrictid;
                orderTemp.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                orderTemp.Receiverphone = billOrder.Receiverphone;
                orderTemp.Receiverzip = billOrder.Receiverzip;
                orderTemp.Sellercompany = billOrder.Sellercompany;
                orderTemp.Invoicename = billOrder.Invoicename;
                orderTemp.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;
                orderTemp.Buyercustom1 = billOrder.Buyercustom1;
                orderTemp.Buyercustom2 = billOrder.Buyercustom2;
                orderTemp.Buyercustom3 = billOrder.Buyercustom3;
                orderTemp.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                orderTemp.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
                orderTemp.DesenMobile = billOrder.DesenMobile;
                orderTemp.DesenTelephone = billOrder.DesenTelephone;
            }
            // Any failure during the update is replaced by a plain exception whose message is
            // 保存失败. The original exception is not attached, so callers see only that text.
            try
            {
                Session.UpdateByKey(orderTemp);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
            // Returns the reloaded entity with the copied fields, not the object the caller passed
            // in.
            return orderTemp;

        }

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="bill_order">订单</param>
        public void SaveOrder(Bill_order bill_order)
        {
            // Unlike SaveOrderDetail, this writes the whole passed entity by key, so every column
            // takes the caller's value, including fields the caller left at defaults.
            try
            {
                Session.UpdateByKey(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }
        #endregion

        #region 获取订单列表
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Exact match on logisticsNo through a {0} placeholder. Several orders can share one
            // waybill number, so the result is a list.
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }
        #endregion

        #region 保存商品简称
        //保存商品简称
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName, bool isClear)
        {
            // When not clearing, an empty short name is treated as nothing to do and reported as
            // success. With isClear true, an empty name passes this check and is written over the
            // existing short titles below.
            if (!isClear && string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }
            // Existing rows are updated only when both the online key and the SKU id are present.
            // Without either key, control skips straight to inserting a new short-name record.
            if (!string.IsNullOrEmpty(orderProductShortName.Onlinekey) && !string.IsNullOrEmpty(orderProductShortName.SkuId))
            {
                IList<Bill_itemShortName> productShortNameList = Session.GetEntityListByWhere<Bill_itemShortName>("onlineKey={0} and skuId={1}",
                    orderProductShortName.Onlinekey, orderProductShortName.SkuId);

                // Every cached order product line with the same product and SKU key gets the new
                // short title. The name therefore also shows on orders already downloaded, not
                // only on new ones.
                IList<Bill_orderProduct> orderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("productOnlineKey={0} and skuonlinekey={1}",
                    orderProductShortName.Onlinekey, orderProductShortName.SkuId);
                if (orderProductList.Count > 0)
                {
                    foreach (Bill_orderProduct pro in orderProductList)
                    {
                        pro.Shorttitle = orderProductShortName.Itemshortname;
                        Session.UpdateByKey(pro);
                    }
                }
                if (productShortNameList != null && productShortNameList.Count > 0)
                {
                    // The return inside the loop means only the first matching short-name record
                    // is updated before the method ends. On success it returns true; on failure it
                    // logs the message and returns false.
                    foreach (Bill_itemShortName productShortName in productShortNameList)
                    {
                        productShortName.Itemshortname = orderProductShortName.Itemshortname;
                        productShortName.Modifytime = DateTime.Now;

                        try
                        {
                            Session.UpdateByKey(productShortName);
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
            // Reached when a key was missing or when no short-name record existed for the key. The
            // record is then inserted with a fresh Modifytime; an insert failure is logged and
            // returns false.
            try
            {
                orderProductShortName.Modifytime = DateTime.Now;
                Session.Insert(orderProductShortName);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            }
        }

        #endregion 保存商品简称

        #region 根据查询条件获取Sql Where商品
        /// <summary>
        /// Builds the WHERE body, without the word WHERE, for the quick search. Each optional
        /// clause ends in " and ", and the isDelete clause, which is always added, closes that
        /// chain; clauses added after it begin with " and". Example: shopId 5, orderState 1,
        /// printState -1, empty keyword, shipCompanyId -1 and unite 0 give " shopId = 5 and  state
        /// =1 and  isDelete = 0 ".
        /// </summary>
        private string GetSearchSQLStr(OrderListSearchConditionEntity searchEntity)
        {
            StringBuilder sqlCondition = new StringBuilder();

            #region 根据界面提供的数据组织Where语句
            //店铺Id
            if (searchEntity.shopId != 0)
            {
                // A shopId of 0 means all shops, so no shop clause is added.
                sqlCondition.Append(" shopId = " + searchEntity.shopId.ToString() + " and ");
            }
            //订单状态
            if (searchEntity.orderState > 0)
            {
                // A zero or negative orderState adds no state clause. The value -1 also widens the
                // delete filter further down.
                sqlCondition.Append(" state =" + searchEntity.orderState.ToString() + " and ");
            }
            //打印状态
            switch (searchEntity.printState)
            {
                // For printState, 0 means neither label printed, 1 logistics only, 2 delivery only
                // and 3 both. A NULL flag counts as not printed. -1 and any other value add no
                // clause.
                case 0: sqlCondition.Append("(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ");
                    break;
                case 1: sqlCondition.Append("isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ");
                    break;
                case 2: sqlCondition.Append("(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ");
                    break;
                case 3: sqlCondition.Append("isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ");
                    break;
                case -1:
                    break;
            }
            //收件时间
            switch (searchEntity.orderTimeValue)
            {
                // The time filters count back from ToolServer.Taobao.TaobaoTime and compare
                // against a date only, cut to yyyy-MM-dd. Values 1, 3, 7 and 15 filter TradeTime
                // by that many days. Values 2, 6, 14 and 30 filter payTime by 1, 3, 7 and 15 days.
                // For example, 30 keeps orders paid after the date fifteen days back. -2, -1, 0,
                // 4, 5 and unlisted values add nothing.
                case -2:
                    break;
                case -1:
                    break;
                case 0:
                    break;
                case 1: sqlCondition.Append("TradeTime > '" + (ToolServer.Taobao.TaobaoTime.AddDays(-1)).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 2: sqlCondition.Append("payTime > '" + (ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd")) + "' and ");
                    break;
                case 3: sqlCondition.Append("TradeTime > '" + (ToolServer.Taobao.TaobaoTime.AddDays(-3)).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6: sqlCondition.Append("payTime > '" + (ToolServer.Taobao.TaobaoTime.AddDays(-3)).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 7: sqlCondition.Append("TradeTime > '" + (ToolServer.Taobao.TaobaoTime.AddDays(-7)).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 14: sqlCondition.Append("payTime > '" + (ToolServer.Taobao.TaobaoTime.AddDays(-7)).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 15: sqlCondition.Append("TradeTime > '" + (ToolServer.Taobao.TaobaoTime.AddDays(-15)).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 30: sqlCondition.Append("payTime > '" + (ToolServer.Taobao.TaobaoTime.AddDays(-15)).ToString("yyyy-MM-dd") + "' and ");
                    break;
            }
            //查询条件
            if (!string.IsNullOrEmpty(searchEntity.keyWord))
            {
                // A keyword without a comma is a single search term. A keyword whose first
                // character is a comma fits neither branch, so it adds no clause at all.
                if (searchEntity.keyWord.IndexOf(",") < 0)
                {
                    string tableOrder = string.Empty;

                    //判断是否是手机，如果是按照手机号查询条件进行查询
                    if (IsHandset(searchEntity.keyWord))
                    {
                        // IsHandset only accepts 11-character strings, so Substring(10, 1) is the
                        // last digit. This pre-query finds orders whose mobile or phone starts
                        // with the same three digits and ends with the same digit. Only their shop
                        // ids are used later, to ask each shop for the encrypted form of the
                        // number.
                        string sqlStr = "(receiverMobile like '" + searchEntity.keyWord.Substring(0, 3) + "%' and receiverMobile like '%" + searchEntity.keyWord.Substring(10, 1) + "') or (Receiverphone like '" + searchEntity.keyWord.Substring(0, 3) + "%' and Receiverphone like '%" + searchEntity.keyWord.Substring(10, 1) + "')";
                        IList<Bill_order> orderlist = Session.GetEntityListByWhere<Bill_order>(sqlStr);
                        tableOrder = MobileQuery(orderlist, searchEntity.keyWord);
                    }
                    // An empty result from MobileQuery can mean the keyword is not a mobile
                    // number, no candidate orders were found, or no shop returned a cipher. In
                    // each of these cases the generic LIKE search below is used instead.
                    if (!string.IsNullOrEmpty(tableOrder))
                    {
                        sqlCondition.Append(tableOrder + " and ");
                    }
                    else
                    {
                        string keyWord = EscapeSql(searchEntity.keyWord);
                        // The keyword is matched as a substring over seven columns. The
                        // parentheses keep these ORs from mixing with the surrounding AND clauses.
                        sqlCondition.Append("(buyerNick like '%" + keyWord + "%' "
                                        + "or receiverName like '%" + keyWord + "%' "
                                        + "or logisticsNo like '%" + keyWord + "%' "
                                        + "or orderCode like '%" + keyWord + "%' "
                                        + "or Productname like '%" + keyWord + "%' "
                                        + "or Outercode like '%" + keyWord + "%' "
                                        + "or receiverMobile like '%" + keyWord + "%' ");

                        // productSellPropertys joins the search only when INFORMATION_SCHEMA
                        // reports that column on bill_order. The same query therefore works
                        // against a table that lacks the column.
                        string columnnNameStr = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                        if (Session.ExecuteScalarToString(columnnNameStr) == "productSellPropertys")
                        {
                            sqlCondition.Append("or productSellPropertys like '%" + keyWord + "%'");
                        }
                        sqlCondition.Append(" ) and ");
                    }
                }
                else if (searchEntity.keyWord.IndexOf(",") > 0)
                {
                    string keyStr = "";
                    // Comma mode matches exact values. For example, "A,,B" becomes 'A','B' (empty
                    // parts are skipped) and is tested against both orderCode and logisticsNo.
                    string[] keyArr = searchEntity.keyWord.Split(',');
                    for (int i = 0; i < keyArr.Length; i++)
                    {
                        string item = keyArr[i];
                        if (!string.IsNullOrEmpty(item))
                        {
                            keyStr += "'";
                            keyStr += EscapeSql(item);
                            keyStr += "',";
                        }
                    }
                    keyStr = keyStr.Trim(',');

                    // The trailing "and" has no space after it; the isDelete clause appended next
                    // starts with a space, which keeps the words apart.
                    sqlCondition.Append("(orderCode in (" + keyStr + ") " + "or logisticsNo in (" + keyStr + ") )" + "and");
                }
            }
            //废弃订单
            if (searchEntity.orderState == -1)
            {
                // Only orderState -1 includes deleted rows. Every other state restricts the search
                // to isDelete = 0.
                sqlCondition.Append(" (isDelete = 0 or isDelete = 1) ");
            }
            else
            {
                sqlCondition.Append(" isDelete = 0 ");
            }
            //买家IM类型（物流公司）
            if (searchEntity.shipCompanyId != -1)
            {
                // A shipCompanyId of -1 means any company. Any other value is compared with the
                // buyerIMType column, the same column UpdateOrderCompanyId writes.
                sqlCondition.Append(" and buyerIMType=" + searchEntity.shipCompanyId);
            }

            //订单标记
            if (searchEntity.unite == 2)
            {

                // unite 2 excludes every order returned by GetUniteBillorderList, that is, pending
                // orders whose receiver details repeat. This call also replaces billColumnList.
                // When no such orders exist, no clause is added. Values 3 to 8 filter on remark
                // present or absent, nums greater than 1 or equal to 1, and shippingType 1 or not.
                // Any other value adds nothing.
                OrderGridColumnAndDataEntity OrderGridColumnAndDataEntity = GetUniteBillorderList(searchEntity.shopId);
                if (OrderGridColumnAndDataEntity != null && OrderGridColumnAndDataEntity.billOrderList != null && OrderGridColumnAndDataEntity.billOrderList.Count > 0)
                {
                    StringBuilder orderCodes = new StringBuilder();
                    foreach (Bill_order item in OrderGridColumnAndDataEntity.billOrderList)
                    {
                        orderCodes.Append("'" + item.Ordercode + "',");
                    }
                    sqlCondition.Append("and orderCode not in(" + orderCodes.ToString().Trim(',') + ")");
                }
            }
            else if (searchEntity.unite == 3)
            {
                sqlCondition.Append(" and (orderRemark <>'' and orderRemark is not null) ");
            }
            else if (searchEntity.unite == 4)
            {
                sqlCondition.Append(" and (orderRemark is null or orderRemark='') ");
            }
            else if (searchEntity.unite == 5)
            {
                sqlCondition.Append(" and nums > 1");
            }
            else if (searchEntity.unite == 6)
            {
                sqlCondition.Append(" and nums = 1");
            }
            else if (searchEntity.unite == 7)
            {
                sqlCondition.Append(" and shippingType = 1"); //货到付款

            }
            else if (searchEntity.unite == 8)
            {
                sqlCondition.Append(" and shippingType != 1"); //货到付款
            }
            string receiverprovinceStr = string.Empty;
            var dicProvinceId = searchEntity.dicProvinceId;
            if (dicProvinceId != null && dicProvinceId.Count > 0)
            {
                var provinceidCondition = string.Empty;
                foreach (var item in dicProvinceId)
                {
                    provinceidCondition = string.Empty;
                    // Each entry adds one clause. A true key gives "in" and a false key gives "not
                    // in", each over the entry's comma-separated ids. Example: true with "11,12"
                    // appends " and receiverprovinceid in ('11','12') ".
                    if (item.Key == true)
                    {
                        
                        receiverprovinceStr += " and receiverprovinceid in ";
                    }
                    else
                    {
                        receiverprovinceStr += " and receiverprovinceid not in ";
                    }
                    string[] provinceIdArr = item.Value.Split(',');
                    for (int i = 0; i < provinceIdArr.Length; i++)
                    {
                        var provinceitem = provinceIdArr[i];
                        if (!string.IsNullOrEmpty(provinceitem))
                        {
                            provinceidCondition = provinceidCondition + "'" + EscapeSql(provinceitem) + "',";
                        }
                    }

                    receiverprovinceStr = receiverprovinceStr + "(" + provinceidCondition.Trim(',') + ") ";
                }
            }

            
            // The province text is built separately and appended last, after the isDelete clause,
            // which is why each of its parts starts with " and".
            sqlCondition.Append(receiverprovinceStr);
            #endregion

            return sqlCondition.ToString();

        }
        #endregion

        #region 获取订单列显示配置以及显示数据
        /// <summary>
        /// 获取订单列显示配置以及显示数据
        /// </summary>
        /// <param name="searchCondition">查询条件</param>
        /// <returns>订单列显示配置以及显示数据</returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchCondition)
        {
            //SQL查询语句
            string sqlStr = string.Empty;

            //查询条件
            string strWhere = string.Empty;

            //获取列显示配置
            strWhere += "gridCode = ";
            // orderState picks the saved grid layout: 1 gives DFH, 2 gives YFH, -1 and 3 to 5 give
            // SY, and any other value falls back to DFH. The ORDER BY is written into the where
            // text and relies on GetEntityListByWhere placing it after the conditions.
            switch (searchCondition.orderState)
            {
                case -1: strWhere += "'SY'";
                    break;
                case 1: strWhere += "'DFH'";
                    break;
                case 2: strWhere += "'YFH'";
                    break;
                case 3: strWhere += "'SY'";
                    break;
                case 4: strWhere += "'SY'";
                    break;
                case 5: strWhere += "'SY'";
                    break;
                default: strWhere += "'DFH'";
                    break;
            }
            strWhere += " order by sortIndex";

            // The grid columns decide what the list shows. The Bill_column list loaded next holds
            // the detail page configuration and is kept in the billColumnList field.
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(strWhere);

            //订单详细页面列显示配置
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1");

            //获取查询Sql 

            sqlStr = GetSearchSQLStr(searchCondition) + " ";

            //排序规则

            switch (searchCondition.combinationSort)
            {
                // This case appends without a leading space, so it relies on the space added after
                // the WHERE body.
                case "1": sqlStr += "order by receivername,receivermobile";
                    break;
                // "2" sorts by productSellPropertys and "0" hands sorting to the block below. Any
                // other value leaves the query with no ORDER BY.
                case "2": sqlStr += " order by productSellPropertys";
                    break;
                case "0":
                    break;
            }

            // With "0", a saved SortColumn setting takes priority over sortingStyle, and an empty
            // SortType defaults to ASC. Example: SortColumn "payTime,nums," with no SortType gives
            // "order by payTime ASC,nums ASC"; one direction applies to every column.
            if (searchCondition.combinationSort == "0")
            {
                string stringOrderBy = string.Empty;
                //排序规则

                string sortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JdOrderPrint", "SortType", "");
                if (string.IsNullOrEmpty(sortType)) sortType = "ASC";

                string sortColumn = ToolServer.ConfigData.GetUserConfig("AppConfig", "JdOrderPrint", "SortColumn", "");
                if (!string.IsNullOrEmpty(sortColumn))
                {
                    stringOrderBy = "order by ";
                    if (sortColumn.Contains(","))
                    {
                        var sortColumnArr = sortColumn.Trim(',').Split(',');
                        if (sortColumnArr != null && sortColumnArr.Length > 0)
                        {
                            foreach (string item in sortColumnArr)
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    stringOrderBy += item + " " + sortType + ",";
                                }
                            }
                        }
                    }
                    else
                    {
                        stringOrderBy = stringOrderBy + sortColumn + " " + sortType;
                    }
                    stringOrderBy = stringOrderBy.Trim(',');
                    sqlStr += stringOrderBy;
                }
                else
                {
                    // Used only when no SortColumn is saved. Styles 0 to 6 each sort one column
                    // descending; any other style leaves the rows unsorted.
                    switch (searchCondition.sortingStyle)
                    {
                        case 0: sqlStr += "order by TradeTime DESC";
                            break;
                        case 1: sqlStr += "order by payTime DESC";
                            break;
                        case 2: sqlStr += "order by payAcountType DESC";
                            break;
                        case 3: sqlStr += "order by receiverDistrict DESC";
                            break;
                        case 4: sqlStr += "order by logisticsCompany DESC";
                            break;
                        case 5: sqlStr += "order by isLogisticsPrinted DESC";
                            break;
                        case 6: sqlStr += "order by isDeliveryPrinted DESC";
                            break;
                    }
                }

            }
            //获取订单
            IList<Bill_order> resultOrderlist = null;
            // The page size comes from the JDPageCount setting, falling back to _pageSize. pageNum
            // is passed through unchanged, so it must use the same page numbering as
            // GetTotalPageCount.
            int JDPageCount = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "JDPage", "JDPageCount", ""));
            if (JDPageCount == 0) JDPageCount = _pageSize;
            resultOrderlist = Session.GetEntityListByWhere<Bill_order>(sqlStr, new object[0], searchCondition.pageNum, JDPageCount, true);

            //返回结果
            return new OrderGridColumnAndDataEntity
            {
                billGridColumnList = billGridColumnList,
                billOrderList = resultOrderlist,
                billColumnList = billColumnList
            };
        }
        #endregion

        #region 获取分页数
        /// <summary>
        /// 获取分页数
        /// </summary>
        /// <param name="orderListSearchCondition">查询条件</param>
        /// <returns>分页数</returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {

            string sqlStr = string.Empty;         //SQL查询语句
            // The count uses the same WHERE builder as the list query, so the total matches what
            // paging returns.
            sqlStr += "select Count(id) from bill_order ";

            string sqlWhere = GetSearchSQLStr(orderListSearchCondition);

            // GetSearchSQLStr always contains the isDelete clause, so this check always passes and
            // the WHERE is always added.
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sqlStr += " where " + sqlWhere;
            }
            //获取分页数
            orderCount = Session.ExecuteScalarToInt(sqlStr);
            
            int JDPageCount = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "JDPage", "JDPageCount", ""));
            if (JDPageCount == 0) JDPageCount = _pageSize;
            int totalCount = 0;
            // Ceiling division by the page size. Example: 4500 orders with a page size of 2000
            // give 2 full pages plus a remainder of 500, so 3 pages. Zero orders give 0 pages.
            if (orderCount > 0)
            {
                totalCount = orderCount / JDPageCount;
                if (orderCount % JDPageCount > 0)
                {
                    totalCount++;
                }
            }
            return totalCount;
        }
        #endregion

        #region 获取高级查询结果
        /// <summary>
        /// 获取高级查询结果
        /// </summary>
        /// <param name="highSearchCondition">高级查询条件</param>
        /// <returns>高级查询结果</returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // The advanced search builds its own WHERE text. Each clause ends in "and", and the
            // chain is closed by the final isDelete clause, which accepts both 0 and 1, so deleted
            // orders are always included. The result is not paged.
            string strWhere = string.Empty;

            //店铺查询条件
            if (highSearchCondition.shopId != 0)
            {
                strWhere += " shopId = " + highSearchCondition.shopId.ToString() + " and ";
            }
            //支付方式查询条件
            if (highSearchCondition.payType != "全部付款方式")
            {
                // The label 全部付款方式 turns the payment filter off. Any other text must equal
                // payAcountType exactly.
                strWhere += " payAcountType = '" + EscapeSql(highSearchCondition.payType) + "' and ";
            }
            //订单状态查询条件
            switch (highSearchCondition.orderState)
            {

                // States 1 to 5 are matched exactly. -1, 0 and unlisted values add no state
                // clause.
                case 1: strWhere += " state = 1 and ";
                    break;
                case 2: strWhere += " state = 2 and ";
                    break;
                case 3: strWhere += " state = 3 and ";
                    break;
                case 4: strWhere += " state = 4 and ";
                    break;
                case 5: strWhere += " state = 5 and ";
                    break;
                case -1:
                    break;
                case 0:
                    break;
            }
            //发票状态
            if (highSearchCondition.isNeedInvoice != -1)
            {
                strWhere += " invoiceRequirement = " + highSearchCondition.isNeedInvoice.ToString() + " and ";
            }
            //快递打印状态
            if (highSearchCondition.expressPrintState != -1)
            {
                // For this flag and the two that follow, 1 requires the flag to be 1. Any other
                // value except -1 requires 0 or NULL, and -1 skips the filter.
                if (highSearchCondition.expressPrintState == 1)
                {
                    strWhere += "isLogisticsPrinted = " + highSearchCondition.expressPrintState.ToString() + " and ";
                }
                else
                {
                    strWhere += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                }
            }
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    strWhere += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading.ToString() + " and ";
                }
                else
                {
                    strWhere += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                }
            }
            //发货单打印状态
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    strWhere += "isDeliveryPrinted =" + highSearchCondition.sendPrintState.ToString() + " and ";
                }
                else
                {
                    strWhere += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                }
            }
            //订单类型
            if (highSearchCondition.orderType != -1)
            {
                // 26 selects every order type except 22, 23 and 25. Other values, apart from -1,
                // must match ordertype exactly.
                if (highSearchCondition.orderType == 26)
                {
                    strWhere += "ordertype not in(22,23,25) and ";
                }
                else
                {
                    strWhere += "ordertype = " + highSearchCondition.orderType + " and";
                }
            }

            //备注颜色
            if (highSearchCondition.remarkColor > 0)
            {
                // A positive remarkColor must equal orderRemarkFlag, 0 matches 0 or NULL, and a
                // negative value adds no clause.
                strWhere += " orderRemarkFlag= " + highSearchCondition.remarkColor + " and ";
            }
            else if (highSearchCondition.remarkColor == 0)
            {
                strWhere += " (orderRemarkFlag=0 or orderRemarkFlag is null)  and ";
            }

            //订单编号
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                strWhere += " orderCode like '%" + EscapeSql(highSearchCondition.orderCode) + "%' and ";
            }
            //买家昵称
            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                strWhere += " buyerNick like '%" + EscapeSql(highSearchCondition.buyerNick) + "%' and ";
            }
            //商品名称
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {

                strWhere += " productName like '%" + EscapeSql(highSearchCondition.productName) + "%' and ";

            }
            //商品编码
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                strWhere += " outerCode like '%" + EscapeSql(highSearchCondition.productCode) + "%' and ";
            }
            //收货人
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                strWhere += " receiverName like '%" + EscapeSql(highSearchCondition.receiverName) + "%' and ";
            }
            //收货人电话
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                string resultStr = string.Empty;

                // Same encrypted-mobile lookup as the quick search. When it yields nothing, the
                // number must equal receiverMobile or Receiverphone exactly, not by substring.
                if (IsHandset(highSearchCondition.receiverPhone))
                {
                    string sqlStr = "(receiverMobile like '" + highSearchCondition.receiverPhone.Substring(0, 3) + "%' and receiverMobile like '%" + highSearchCondition.receiverPhone.Substring(10, 1) + "') or (Receiverphone like '" + highSearchCondition.receiverPhone.Substring(0, 3) + "%' and Receiverphone like '%" + highSearchCondition.receiverPhone.Substring(10, 1) + "')";
                    IList<Bill_order> orderlist = Session.GetEntityListByWhere<Bill_order>(sqlStr);
                    resultStr = MobileQuery(orderlist, highSearchCondition.receiverPhone);
                }
                if (!string.IsNullOrEmpty(resultStr))
                {
                    strWhere += resultStr + " and ";
                }
                else
                {
                    strWhere += " (receiverMobile = '" + EscapeSql(highSearchCondition.receiverPhone)
                                    + "' or Receiverphone = '" + EscapeSql(highSearchCondition.receiverPhone) + "') and ";
                }
            }
            //收货地址
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                strWhere += " receiverStreetAddress like '%" + EscapeSql(highSearchCondition.receiverAddress) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                strWhere += " buyerMessage like '%" + EscapeSql(highSearchCondition.buyerMessage) + "%' and ";
            }
            //物流单号
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                strWhere += " logisticsNo like '%" + EscapeSql(highSearchCondition.logisticsNo) + "%' and ";
            }
            //备注
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                strWhere += " orderRemark like '%" + EscapeSql(highSearchCondition.sellerRemark) + "%' and ";
            }
            //收获地址(省)
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                strWhere += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%' and ";
            }
            //收货地址(市)
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                // The city and district patterns include the preceding parts in order. For
                // example, province A with city B gives like '%A%B%', so receiverDistrict must
                // contain them in that sequence.
                strWhere += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%' and ";
            }
            //收货地址（区）
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                strWhere += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%" + EscapeSql(highSearchCondition.addressDistrict) + "%' and ";
            }
            //订单时间
            if (highSearchCondition.orderTimeState != -1)
            {
                // The order and send time ranges use DateTime.ToString() in the current culture's
                // format, while the print time range uses an explicit yyyy-MM-dd HH:mm:ss. BETWEEN
                // includes both ends.
                strWhere += " TradeTime between '" + highSearchCondition.orderStartTime.ToString() + "' and '" + highSearchCondition.orderEndTime.ToString() + "' and ";
            }
            //发货时间
            if (highSearchCondition.sendtTimeState != -1)
            {
                strWhere += " deliveryTime between '" + highSearchCondition.sendStartTime.ToString() + "' and '" + highSearchCondition.sendEndTime.ToString() + "' and ";
            }
            //打印时间
            if (highSearchCondition.printTimeState != -1)
            {
                strWhere += " logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss")  + "' and ";
            }
            //分层省
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                // Builds "( a or b or )" and then trims the trailing "or". TrimEnd('r').TrimEnd('o')
                // removes only those characters from the end of the string.
                strWhere += "(";
                // Example: Province "A,B" builds "( receiverDistrict like '%A%' or
                // receiverDistrict like '%B%' ) and", so an order matches if its district contains
                // any listed name.
                string[] provincesArr = highSearchCondition.Province.Split(',');
                foreach (var item in provincesArr)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        strWhere += " receiverDistrict like '%" + EscapeSql(item) + "%' or ";
                    }
                }
                strWhere = strWhere.TrimEnd().TrimEnd('r').TrimEnd('o');
                strWhere += ") and";
            }
            strWhere += " (isDelete = 0 or isDelete = 1)";
            // Returns every matching row at once, with no paging or ordering.
            return Session.GetEntityListByWhere<Bill_order>(strWhere);

        }
        #endregion

        #region 获取待发货订单集合
        //根据页面提供的条件，获取订单列表

        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // Collects pending orders (state 1, no deliveryPrintNo, not deleted) whose receiver
            // name, mobile, district and street address occur more than once. It also loads the
            // DFH grid layout and refreshes the shared billColumnList field.
            string strWhere = string.Empty; ;            //查询条件

            //获取列显示配置
            strWhere += "gridCode = " + "'DFH'";

            strWhere += " order by sortIndex";

            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(strWhere, null, true);

            //订单详细页面列显示配置
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", null, true);

            string sqlStr1 = string.Empty; ;  //组合订单查询SQL
            string sqlShopCondition = "";

            if (shopId != 0)
            {
                sqlShopCondition += " shopId = " + shopId.ToString() + " and ";
            }
            sqlShopCondition += " state = 1 and ";
            sqlShopCondition += "(deliveryPrintNo is null or deliveryPrintNo='') and ";
            sqlShopCondition += " isDelete = 0 ";

            IList<Bill_order> oderList = new List<Bill_order>();

            // This test is true exactly when shopId is not 0. Without a shop filter, shopid is
            // added to the grouping, so the same receiver in two different shops is not counted as
            // a repeat.
            if (sqlShopCondition.Contains("shopId"))
            {
                sqlStr1 = sqlShopCondition + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                // The grouped query returns one row per repeated receiver, carrying only the
                // grouping columns. The loop then fetches the full orders of each group through
                // placeholder parameters.
                IList<Bill_order> orderList1Temp = Session.GetEntityListByWhere<Bill_order>(sqlStr1, null, new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);
                if (orderList1Temp != null && orderList1Temp.Count > 0)
                {
                    foreach (Bill_order item in orderList1Temp)
                    {
                        // sqlShopCondition ends with the isDelete clause, so the receiver
                        // conditions join it with " and ".
                        sqlStr1 = sqlShopCondition + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        IList<Bill_order> orderListTemp = Session.GetEntityListByWhere<Bill_order>(sqlStr1, item.Receivername, item.Receivermobile, item.Receiverdistrict, item.Receiverstreetaddress);

                        foreach (Bill_order item1 in orderListTemp)
                        {
                            oderList.Add(item1);
                        }
                    }
                }
            }
            else
            {
                sqlStr1 = sqlShopCondition + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> orderList1Temp = Session.GetEntityListByWhere<Bill_order>(sqlStr1, null, new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress", "shopId" }, true);
                if (orderList1Temp != null && orderList1Temp.Count > 0)
                {
                    foreach (Bill_order item in orderList1Temp)
                    {
                        sqlStr1 = sqlShopCondition + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        IList<Bill_order> orderListTemp = Session.GetEntityListByWhere<Bill_order>(sqlStr1, item.Receivername, item.Receivermobile, item.Receiverdistrict, item.Receiverstreetaddress, item.Shopid);

                        foreach (Bill_order item1 in orderListTemp)
                        {
                            oderList.Add(item1);
                        }
                    }
                }
            }

            if (oderList != null && oderList.Count > 0)
            {
                Bill_order billOrder = new Bill_order();
                // Sorting by Receivername ascending places orders with the same receiver name next
                // to each other, across all groups.
                Reverser<Bill_order> reso1 = new Reverser<Bill_order>(billOrder.GetType(), "Receivername", ReverserInfo.Direction.ASC);
                (oderList as List<Bill_order>).Sort(reso1);
            }

            OrderGridColumnAndDataEntity orderGridColumnAndDataEntity = new OrderGridColumnAndDataEntity
            {
                billGridColumnList = billGridColumnList,
                billOrderList = oderList,
                billColumnList = billColumnList
            };

            return orderGridColumnAndDataEntity;
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Example: codes A and B build "orderCode in ('A','B','". TrimEnd('\'') drops the
            // final quote and TrimEnd(',') drops the comma, giving "orderCode in ('A','B')".
            string sqlStr = "orderCode in ('";
            for (int i =0 ; i< orderCodes.Count; i ++)
            {
                sqlStr = sqlStr + EscapeSql(orderCodes[i]) + "','";
            }
            sqlStr = sqlStr.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(sqlStr);
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList">订单Id列表</param>
        public void AbandonOrder(IList<int> codeList)
        {
            // A null list does nothing. Each id is handled in its own try, so a failing id is
            // logged and the rest still go through. Abandoning only sets Isdelete to 1; no rows
            // are removed.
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
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + id.ToString() + " 失败!" + ex.Message);
                }
            }
        }
        #endregion

        #region 恢复废弃订单
        /// <summary>
        /// 恢复废弃订单
        /// </summary>
        /// <param name="codeList">订单Id列表</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Restoring sets Isdelete back to 0, so the order passes the isDelete = 0 filter of
            // the quick search again. The per-id error handling is the same as in AbandonOrder.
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
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + id.ToString() + " 失败!" + ex.Message);
                }
            }
        }
        #endregion

        #region 设置订单打印状态
        /// <summary>
        /// 设置订单打印状态
        /// </summary>
        /// <param name="orderIdList">订单Id列表</param>
        /// <param name="isLogistisc">是否物流订单</param>
        /// <param name="isPrinted">是否已打印</param>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc, bool isInvoice)
        {
            // Returns false only for a null list. It returns true even when single updates failed,
            // because those failures are only logged.
            if (orderIdList == null)
            {
                return false;
            }
            foreach (int id in orderIdList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                    // isLogistisc takes priority over isInvoice; when both are false, the delivery
                    // flag is set. Exactly one flag changes per call, to 1 or 0.
                    if (isLogistisc)
                    {
                        order.Islogisticsprinted = isPrinted ? 1 : 0;
                    }
                    else if (isInvoice)
                    {
                        order.IsInvoicePrinted = isPrinted ? 1 : 0;
                    }
                    else
                    {
                        order.Isdeliveryprinted = isPrinted ? 1 : 0;
                    }
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            return true;
        }
        #endregion

        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            string sql = "select count(id) from bill_order";
            // monthCount is computed only when the table holds fewer than 50000 rows. Otherwise
            // the ref value is left as the caller passed it. The second count covers orders traded
            // more than three months ago.
            totalCount = Session.ExecuteScalarToInt(sql);
            if (totalCount < 50000)
            {
                sql = "select count(id) from bill_order where tradetime <'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = Session.ExecuteScalarToInt(sql);
            }
        }

        /// <summary>
        /// Removes cached orders of shops that are no longer configured for the current system.
        /// Distinct shopid values in bill_order minus the configured shop ids give the shops to
        /// purge, and each is deleted in batches through DeleteOrders. When no shops are configured
        /// at all, both tables are emptied in one transaction. Errors are logged, never thrown.
        /// </summary>
        public void DelOrder()
        {
            Session session = this.Session;
            try
            {
                    string deleteOrderSql = string.Empty;
                    string deleteOrderProductSql = string.Empty;

                    //1.得到配置的店铺Id
                    IList<Sys_shop> shopList = ToolServer.ShopData.GetShopsBySys(new int[] { SysHelper.CurrSysId });
                    if (shopList != null && shopList.Count>0)
                    {
                        //2.得到所有订单表中与配置的店铺Id的差集中某个店铺的Id

                        IList<Bill_order> differenceorderlist=session.GetEntityListByWhere<Bill_order>("1=1 group by shopid having count(shopid) >0", null, new string[] { "shopid" });

                        IList<int> diffshopIdlist=new List<int>();
                        if (differenceorderlist != null && differenceorderlist.Count>0)
                        {
                            foreach (var item in differenceorderlist)
                            {
                                if (!diffshopIdlist.Contains(item.Shopid))
                                {
                                    diffshopIdlist.Add(item.Shopid);
                                }
                            }
                        }

                        foreach (var configItem in shopList)
                        {
                            // Removing every configured id leaves only the shops that still have
                            // cached orders but no configuration.
                            if (diffshopIdlist != null && diffshopIdlist.Count>0 && diffshopIdlist.Contains(configItem.Id))
                            {
                                diffshopIdlist.Remove(configItem.Id);
                            }
                        }
                        

                        //当订单表缓存的店铺id大于配置的 删除订单表中订单
                        if (diffshopIdlist != null && diffshopIdlist.Count > 0)
                        {
                            foreach (var diffShopId in diffshopIdlist)
                            {
                                int orderTotalCount=session.ExecuteScalarToInt("select count(id) from bill_order where shopid=" + diffShopId);
                                // The number of batches is the order count divided by 2000,
                                // rounded up; for example, 4100 orders give 3 batches. Each batch
                                // asks for page 1 because the previous batch's rows are already
                                // gone, so page 1 always holds the next rows.
                                int DelPage = orderTotalCount / 2000;
                                if (orderTotalCount % 2000 > 0)
                                {
                                    DelPage = DelPage + 1;
                                }
                                for (int i = 1; i <= DelPage; i++)
                                {
                                    DeleteOrders("shopid=" + diffShopId, 1);
                                }

                                Log.WriteLog("删除店铺id为：" + diffShopId + "的订单数量：" + orderTotalCount + "单");
                            }
                        }
                    }
                    else//如果配置的店铺表为空 则删除为空情况时，缓存的订单
                    {
                        try
                        {
                            session.BeginTransaction();
                            // Product rows are deleted before orders, and both statements share
                            // one transaction, so either both tables are emptied or neither is.
                            deleteOrderProductSql = "delete from bill_orderProduct";
                            deleteOrderSql = "delete from bill_order";
                            session.ExecuteNonQuery(deleteOrderProductSql);
                            session.ExecuteNonQuery(deleteOrderSql);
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
        /// Loads up to 2000 order ids from the given page and deletes each order's product lines
        /// and then the order, all in one transaction. On failure the whole batch is rolled back
        /// and only logged, so DelOrder's loop goes on and requests those same rows again.
        /// </summary>
        private void DeleteOrders(string sqlStr, int page)
        {
            Session session = this.Session;
            string deleteOrderSql = string.Empty;
            string deleteOrderProductSql = string.Empty;
            IList<Bill_order> orderList = session.GetEntityListByWhere<Bill_order>(sqlStr, null, new string[] { "id" }, page, 2000, true);
            
            if (orderList == null || orderList.Count == 0)
                return;
            try
            {
                session.BeginTransaction();
                
                foreach (var order in orderList)
                {
                    deleteOrderProductSql = "delete from bill_orderProduct where bill_order_id =" + order.Id; ;
                    session.ExecuteNonQuery(deleteOrderProductSql);

                    deleteOrderSql = "delete from bill_order where id =" + order.Id;
                    session.ExecuteNonQuery(deleteOrderSql);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
            }

            

        }
        /// <summary>
        /// 返回列
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private string[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            StringBuilder stringBuilder = new StringBuilder();
            #region 获取订单列
            
            // Only the column names of this result are used; they become the list of known
            // bill_order columns.
            DataTable dataTable = Session.GetDataTable("select * from bill_order");

            if (dataTable != null)
            {
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    //获取订单表的列
                    stringBuilder.Append(dataColumn.ColumnName + ",");
                }
            }
            string[] dataTableColumn=null;
            //获取配置的列
            StringBuilder orderQueryColumns = new StringBuilder();
            string[] gridColumnName = null;

            if (stringBuilder != null && !string.IsNullOrEmpty(stringBuilder.ToString()) && stringBuilder.ToString().IndexOf(',') > 0)
            {
                dataTableColumn = stringBuilder.ToString().Trim(',').Split(',');
            }
            // The fixed column list is used only when no column names could be read, for example
            // when the table query returned null.
            if (dataTableColumn == null || dataTableColumn.Length < 1)
            {
                dataTableColumn = new string[]{"id","billType","shopid","orderCode","state","TradeTime","buyerAccount","buyerNick","buyerName","buyerAddress","buyerPhone","buyerEmail",
                                     "buyerIMTyoe","buyerMessage","shippingType","postFee","totalFee","payment","payAcountType","payAcount","tradeCode","payTime","receiverDistrict","receiverStreetAddress",
                                    "receiverZip","receiverPhone","receiverMobile","logisticsType","logisticsCompany","logisticsCompanyid","logisticsNo","deliveryAddress","deliveryAddressid","logisticsPickupAddress",
                                    "logisticsPickupAddressid","deliveryTime","expectedArriveTime","receiptTime","appraiseState","complainState","modifyTime","orderRemarkFlag","orderRemark","isDelete","datailUrl","discountFee",
                                    "invoiceName","isLogisticsPrinted","logisticsPrintTime","deliveryPrintTime","invoiceRequirement","refundState",
                        "downloadTime","logisticsPrinter","logisticsPrintTmpid","logisticsPrintTmpName","arriveDays","productName","nums",
                        "outerCode","buyerMemo","dealType","isBillofLoadingPrinted","isTmcMessageProductOK","shortAddress","printShopid","isPackage","productSellPropertys","receiverName",
                                     "isDeliveryPrinted","orderType","deliveryPrintNo"};
            }


            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                //先添加查询必备的字段columnName 是订单表的列名
                orderQueryColumns.Append("id,shopid,orderRemarkFlag,");

                foreach (var item in billGridColumnList)
                {
                    if (item != null)
                    {
                        foreach (string column in dataTableColumn)
                        {
                            // Grid codes are matched to table columns ignoring case. An ordertype
                            // match also adds orderTypeName. The code printCode maps to
                            // deliveryPrintNo and printInvoice maps to invoiceRequirement, since
                            // neither code is a table column.
                            if (column.ToLower() == item.Columncode.ToLower())
                            {
                                orderQueryColumns.Append(column + ",");
                                if (item.Columncode.ToLower() == "ordertype")
                                {
                                    orderQueryColumns.Append("orderTypeName,");
                                }
                                continue;
                            }
                            if (item.Columncode == "printCode")
                            {
                                if (column == "deliveryPrintNo")
                                {
                                    orderQueryColumns.Append(column + ",");
                                }
                                continue;
                            }
                            if (item.Columncode == "printInvoice" && column == "invoiceRequirement")
                            {
                                orderQueryColumns.Append(column + ",");
                                continue;
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(orderQueryColumns.ToString()))
            {
                gridColumnName = orderQueryColumns.ToString().Trim(',').Split(',');
            }
            #endregion
            return gridColumnName;
        }

        /// <summary>
        /// 返回首页显示的列
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // For each item, every one of the nine fixed codes that is still missing is added,
            // either as the item itself when its code matches or as a default column. The first
            // item already fills all nine, so later items add nothing. Example: if the first item
            // is buyerNick, the result is the default orderCode column, that buyerNick item, then
            // seven defaults.
            IList<Bill_gridColumn> resultBillGridColumnList = new List<Bill_gridColumn>();
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (var item in billGridColumnList)
                {
                    #region 赛选系统订单编号
                    if ((resultBillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "orderCode") == null)
                    {
                        if (item.Columncode == "orderCode")
                        {
                            resultBillGridColumnList.Add(item);
                        }
                        else
                        {
                            resultBillGridColumnList.Add(new Bill_gridColumn
                            {
                                Columnname = "订单编号",
                                Columncode = "orderCode",
                                Sortindex = 1
                            });
                        }
                    }
                    #endregion
                    #region 赛选买家昵称
                    if ((resultBillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "buyerNick") == null)
                    {

                        if (item.Columncode == "buyerNick")
                        {
                            resultBillGridColumnList.Add(item);
                        }
                        else
                        {
                            resultBillGridColumnList.Add(new Bill_gridColumn
                            {
                                Columnname = "买家昵称",
                                Columncode = "buyerNick",
                                Sortindex = 2
                            });
                        }
                    }
                    #endregion
                    #region 物流公司赛选
                    if ((resultBillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsCompany") == null)
                    {
                        if (item.Columncode == "logisticsCompany")
                        {
                            resultBillGridColumnList.Add(item);
                        }
                        else
                        {
                            resultBillGridColumnList.Add(new Bill_gridColumn
                            {
                                Columnname = "快递公司",
                                Columncode = "logisticsCompany",
                                Sortindex = 3
                            });
                        }
                    }
                    #endregion
                    #region 系统单号赛选
                    if ((resultBillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsNo") == null)
                    {
                        if (item.Columncode == "logisticsNo")
                        {
                            resultBillGridColumnList.Add(item);
                        }
                        else
                        {
                            resultBillGridColumnList.Add(new Bill_gridColumn
                            {
                                Columnname = "运单号",
                                Columncode = "logisticsNo",
                                Sortindex = 4
                            });
                        }
                    }
                    #endregion
                    #region 收件人赛选
                    if ((resultBillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverName") == null)
                    {
                        if (item.Columncode == "receiverName")
                        {
                            resultBillGridColumnList.Add(item);
                        }
                        else
                        {
                            resultBillGridColumnList.Add(new Bill_gridColumn
                            {
                                Columnname = "收件人",
                                Columncode = "receiverName",
                                Sortindex = 5
                            });
                        }
                    }
                    #endregion
                    #region 收件人地区赛选
                    if ((resultBillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverDistrict") == null)
                    {
                        if (item.Columncode == "receiverDistrict")
                        {
                            resultBillGridColumnList.Add(item);
                        }
                        else
                        {
                            resultBillGridColumnList.Add(new Bill_gridColumn
                            {
                                Columnname = "收货人所在地区",
                                Columncode = "receiverDistrict",
                                Sortindex = 6
                            });
                        }
                    }
                    #endregion
                    #region 街道地址赛选
                    if ((resultBillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverStreetAddress") == null)
                    {
                        if (item.Columncode == "receiverStreetAddress")
                        {
                            resultBillGridColumnList.Add(item);
                        }
                        else
                        {
                            resultBillGridColumnList.Add(new Bill_gridColumn
                            {
                                Columnname = "街道地址",
                                Columncode = "receiverStreetAddress",
                                Sortindex = 7
                            });
                        }
                    }
                    #endregion
                    #region 电话赛选
                    if ((resultBillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverPhone") == null)
                    {

                        if (item.Columncode == "receiverPhone")
                        {
                            resultBillGridColumnList.Add(item);
                        }
                        else
                        {
                            resultBillGridColumnList.Add(new Bill_gridColumn
                            {
                                Columnname = "电话",
                                Columncode = "receiverPhone",
                                Sortindex = 8
                            });
                        }
                    }
                    #endregion
                    #region 手机号赛选
                    if ((resultBillGridColumnList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverMobile") == null)
                    {

                        if (item.Columncode == "receiverMobile")
                        {
                            resultBillGridColumnList.Add(item);
                        }
                        else
                        {
                            resultBillGridColumnList.Add(new Bill_gridColumn
                            {
                                Columnname = "手机",
                                Columncode = "receiverMobile",
                                Sortindex = 9
                            });
                        }
                    }
                    #endregion
                }
            }
            else
            {
                // A null or empty input is returned unchanged, so this can return null.
                resultBillGridColumnList = billGridColumnList;
            }
            return resultBillGridColumnList;
        }

        #region
        /// <summary>
        /// 获取订单对象
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns>订单对象</returns>
        public jalrero.JdOrderPrint.DbEntity.Bill_order GetBillOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }
        #endregion
        #region
        /// <summary>
        /// 获取订单对象
        /// </summary>
        /// <returns>订单对象</returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Collects distinct print batch times, newest first, looking back one month at a time
            // for at most six months, until 200 are found. Example: 150 batches in the latest
            // month lower pageSize to 50, so the previous month can add at most 50 more.
            List<Bill_order> resultOrder = new List<Bill_order>();
            int monthsBack = 0;
            int pageSize = 200;
            while (resultOrder == null || resultOrder.Count < 200)
            {
                if (monthsBack >= 6)
                {
                    break;
                }
                else
                {
                    // Each window runs from monthsBack + 1 months ago to monthsBack months ago,
                    // counted from now. Grouping by printBatchTime returns one row per batch time,
                    // carrying only that column.
                    IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime between '"
                        + DateTime.Now.AddMonths(-(monthsBack + 1)).ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" + DateTime.Now.AddMonths(-monthsBack).ToString("yyyy-MM-dd HH:mm:ss") + "' group by printBatchTime order by printBatchTime desc", null,new string[]{"printBatchTime"}, 1, pageSize);
                    // The search stops at the first month with no batches, even if older months
                    // still hold some.
                    if (orderList != null && orderList.Count >0)
                    {
                        resultOrder.AddRange(orderList);
                        pageSize = pageSize - orderList.Count;
                    }
                    else
                    {
                        break;
                    }
                    monthsBack++;
                }
            }
            return resultOrder;
        }
        #endregion

        #region
        /// <summary>
        /// 通过批打时间和页码获取订单对象
        /// </summary>
        /// <param name="printTime"></param>
        /// <param name="printIndex"></param>
        /// <returns>订单对象</returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            string sqlWhere = string.Empty;
            //批打状态
            sqlWhere = "(state=1 or state=2) and printBatchTime is not null";
            //批打时间
            if (!string.IsNullOrEmpty(printTime))
            {
                // printTime is matched exactly through the {0} placeholder. It is passed as an
                // argument in every case, even when no placeholder was added.
                sqlWhere += " and printBatchTime={0}";
            }
            //批打页码数
            if (!string.IsNullOrEmpty(printIndex))
            {
                //判读是否是逗号形式
                if (printIndex.Contains(","))
                {
                    // Comma form: "1,2" becomes in('1','2'). Every part is quoted, including empty
                    // ones.
                    string inStr = "";
                    string[] printPages = printIndex.Split(',');
                    if (printPages.Length != 0)
                    {
                        for (int i = 0; i < printPages.Length; i++)
                        {
                            inStr += "'";
                            inStr += EscapeSql(printPages[i]);
                            if (i == printPages.Length - 1)
                            {
                                inStr += "'";
                            }
                            else
                            {
                                inStr += "',";
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(inStr))
                    {
                        inStr = inStr.Trim(',');
                    }
                    sqlWhere += " and printPageIndex in(" + inStr + ")";
                }
                else if (printIndex.Contains("-"))//判断是否是，-形式
                {
                    //获取页码-形式的页数
                    string resultStr = string.Empty;
                    int printStartPage = 0;
                    int printEndPage = 0;
                    // Range form: "3-5" expands to in(3,4,5) without quotes. A start of 0, an end
                    // of 0, or a start not below the end, such as "5-3", falls back to the literal
                    // text in('5-3').
                    string[] printPages = printIndex.Split('-');
                    if (printPages.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(printPages[0]))
                        {
                            printStartPage = DataConvert.ToInt(printPages[0]);
                        }

                        if (!string.IsNullOrEmpty(printPages[1]))
                        {
                            printEndPage = DataConvert.ToInt(printPages[1]);
                        }
                    }
                    if (printStartPage != 0 && printEndPage != 0 && printStartPage < printEndPage)
                    {
                        for (int i = printStartPage; i <= printEndPage; i++)
                        {
                            resultStr = resultStr + i.ToString() + ",";
                        }
                        if (!string.IsNullOrEmpty(resultStr))
                        {
                            resultStr = resultStr.Trim(',');
                        }
                        sqlWhere += " and printPageIndex in(" + resultStr + ")";
                    }
                    else
                    {
                        sqlWhere += " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                    }
                }
                else
                {
                    // A single page number is matched as a quoted literal.
                    sqlWhere += " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                }
            }
            sqlWhere += " order by printBatchTime desc";
          
            return Session.GetEntityListByWhere<Bill_order>(sqlWhere, printTime);
        }
        #endregion

        #region
        /// <summary>
        /// 获取订单对象集合
        /// </summary>
        /// <param name="ids"></param>
        /// <returns>订单对象</returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            string sqlWhere = string.Empty;
            // Ids are written as quoted values; the same trimming as in GetOrderListByOrderCodes
            // removes the last quote and comma. For example, ids 1 and 2 give "id in ('1','2')".
            sqlWhere = "id in ('";
            for (int i = 0; i < ids.Count; i++)
            {
                sqlWhere = sqlWhere + ids[i].ToString() + "','";
            }
            sqlWhere = sqlWhere.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(sqlWhere, new object[0], true);
        }
        #endregion

        #region
        /// <summary>
        /// 获取订单对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns>订单对象</returns>
        public Bill_order GetOrder(int id)
        {
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", new object[] { id }, true);
        }
        #endregion
        #region
        /// <summary>
        /// 获取订单对象
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns>订单对象</returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
        }
        #endregion
        #region
        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="state"></param>
        /// <param name="ordercode"></param>
        public void UpdateOrderState(int state, string ordercode)
        {
            // Sets the state of every row with this ordercode, with no entity load and no check
            // that a row exists.
            string sql = "update bill_order set state=" + state.ToString() + " where ordercode='"+EscapeSql(ordercode)+"'";
            Session.ExecuteNonQuery(sql);
        }
        #endregion

        public DataTable GetDistrictIdAndCompanyId()
        {
            ShipSortingDao dao = new ShipSortingDao();
            // Delegates to ShipSortingDao for the current system id.
            return dao.GetDistrictIdAndCompanyId(SysHelper.CurrSysId);
        }
        public DataTable GetOrderInfo()
        {
            // Returns only state 1 orders, with the district id and the current buyerIMType that
            // UpdateOrderCompanyId can change.
            string sql = "select ordercode,receiverDistrictID,buyerIMType from bill_order where state=1";
            return Session.GetDataTable(sql);
        }
        public void UpdateOrderCompanyId(int companyId,string orderCode)
        {
            // Writes the company id into buyerIMType, the column the quick search filters on
            // through shipCompanyId.
            string sql = "update bill_order set buyerIMType=" + companyId.ToString() + " where ordercode='" + EscapeSql(orderCode) + "'";
            Session.ExecuteNonQuery(sql);
        }
        public Bill_SplitRecord GetSplitRecord(string orderCode,string waybillCode,string printType)
        {
            SplitRecordDao dao = new SplitRecordDao();
            return dao.GetSplitRecord(orderCode, waybillCode, printType);
        }
        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            SplitRecordDao dao = new SplitRecordDao();
            dao.InsertOrUpdate(record);
        }
        public void ExecuteBillOrderBySql(string sql)
        {
            // Runs the caller's statement exactly as given.
            Session.ExecuteNonQuery(sql);
        }
        public IList<Bill_orderProduct> GetProductByOrderCode(string OrderCode)
        {
            // Matched on the ordercode column of the product table, not on bill_order_id.
            return Session.GetEntityListByWhere<Bill_orderProduct>(" ordercode={0} ", OrderCode);
        }
        public bool IsHanZi(string value)
        {
            // Both branches break on the first character, so only the first character decides the
            // result. True means that character is in the 0x4E00 to 0x9FBB CJK ideograph range and
            // the text is at most 5 characters long. An empty string gives false.
            bool isChinese = false;
            char[] cArray = value.ToCharArray();

            for (int i = 0; i < cArray.Length; i++)
            {
                if (cArray[i] >= 0x4E00 && cArray[i] <= 0x9FBB)
                {
                    isChinese = true;
                    break;
                }
                else
                {
                    isChinese = false;
                    break;
                }
            }

            return ((value.Length <= 5) && isChinese);
        }


        private bool IsHandset(string str_handset)

        {

            // Matches exactly 11 characters: a leading 1, one of the allowed second and third
            // digit pairs, then eight digits, anchored at both ends. This fixed length is what
            // makes the callers' Substring(10, 1) pick the last digit.
            return System.Text.RegularExpressions.Regex.IsMatch(str_handset, @"^[1](([3][0-9])|([4][0,1,4-9])|([5][0-3,5-9])|([6][2,5,6,7])|([7][0-8])|([8][0-9])|([9][0-3,5-9]))[0-9]{8}$");
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps a value inside its quoted SQL literal; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Asks each distinct shop among the candidate orders for its cipher of the number and ORs
        /// an equality test on desenMobile or desenTelephone for each cipher returned. If any
        /// cipher came back, the plain number on receiverMobile or Receiverphone is added and the
        /// whole is wrapped in parentheses. Example with ciphers c1 and c2 for number q: "(
        /// (desenMobile = 'c1' or desenTelephone = 'c1') or (desenMobile = 'c2' or desenTelephone =
        /// 'c2') or (receiverMobile = 'q' or Receiverphone = 'q') )".
        /// </summary>
        private string MobileQuery(IList<Bill_order> orderlist, string query)
        {
            string mobileKeyword = string.Empty;
            if (orderlist != null && orderlist.Count > 0)
            {

                List<int> shopIdlist = new List<int>();
                foreach (Bill_order item in orderlist)
                {
                    if (!shopIdlist.Contains(item.Shopid))
                    {
                        shopIdlist.Add(item.Shopid);
                    }
                }

                foreach (int shopId in shopIdlist)
                {
                    string resultDesenMobile = GetDesenMobile(query, shopId);
                    if (!string.IsNullOrEmpty(resultDesenMobile))
                    {
                        string desenMobile = EscapeSql(resultDesenMobile);
                        mobileKeyword += " (desenMobile = '" + desenMobile +
                                            "' or desenTelephone = '" + desenMobile + "') or";
                    }
                }

            }
            // With no cipher at all, the result stays empty, and callers read that as a signal to
            // use their plain search.
            if (!string.IsNullOrEmpty(mobileKeyword))
            {
                mobileKeyword = "(" + mobileKeyword + " (receiverMobile = '" + EscapeSql(query) +
                                "' or Receiverphone = '" + EscapeSql(query) + "') )";
            }
            return mobileKeyword;
        }


        /// <summary>
        /// 调用手机号加密接口
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public string GetDesenMobile(string mobile, int shopId)
        {
            // Calls the platform's mobile encryption API for one shop and returns the cipher text.
            // A null response, an error or missing data, and an empty cipher are each logged and
            // all return an empty string instead of throwing.
            OrderEncryptMobileNumRequest request = new OrderEncryptMobileNumRequest();
            request.mobile = mobile;//要加密的手机号
            OrderEncryptMobileNumResponse result = ToolServer.JD.Order.OrderEncryptMobileNum(request, shopId);
            if (result == null)
            {
                Log.WriteLog("OrderEncryptMobileNumResponse请求失败,返回null");
            }
            else
            {
                if (!result.IsError && result.result != null
                    && result.result.data != null)//判断该接口 返回成功
                {
                    if (!string.IsNullOrEmpty(result.result.data.cipherText))
                    {
                        return result.result.data.cipherText;
                    }
                    else
                    {
                        Log.WriteLog("密文手机号为空");
                    }

                }
                else
                {
                    Log.WriteLog("获取手机号加密数据失败," + result.Body);
                }
            }
            return string.Empty;
        }
    }
}
