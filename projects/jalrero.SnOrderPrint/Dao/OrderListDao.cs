/*
 * Loads, filters, pages, updates and purges rows of bill_order and bill_orderProduct for the
 * order-print screens, along with item short names, delivery addresses and print-batch history,
 * all through Session. Most queries are built by concatenating where-clause text: text values pass
 * through SqlEscape, which doubles single quotes, and numbers are pasted in directly.
 * GetOrderListColumnAndData and GetTotalPageCount build the same filter chain. The first fetches
 * one page of orders with its grid layout, and the second counts the matches. Both call
 * GetUniteBillorderList for the 唯一订单 filter. DelOrder removes orders of shops that the shop list
 * no longer returns, in 2000-row batches through DeleteOrders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.DbEntity.QueryEntity;
using System.Collections;
using jalrero.SnOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.SnOrderPrint.IDao;
namespace jalrero.SnOrderPrint.Dao
{
    public class OrderListDao:CommonBaseDao,IOrderListDao
    {
        /// <summary>
        /// Holds the full bill_column list from the most recent GetOrderListColumnAndData or
        /// GetUniteBillorderList call. Each of those methods reloads it with a 1=1 query and
        /// returns it in its result, so the value is shared per DAO instance and the latest call
        /// wins. Under the 唯一订单 filter, the nested GetUniteBillorderList call reloads it a second
        /// time before the outer method returns it.
        /// </summary>
        private IList<Bill_column> billColumnList = null;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            OrderAndProductDetailEntity orderAndProductDetailEntity = new OrderAndProductDetailEntity();
            // The order is fetched by primary key and its products by the bill_order_id column, as
            // two separate queries. If no order has this id, billOrder in the result is null while
            // the product query still runs.
            Bill_order billOrder = Session.GetEntityByKey<Bill_order>(orderId);
            IList<Bill_orderProduct> billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            orderAndProductDetailEntity.billOrder = billOrder;
            orderAndProductDetailEntity.billOrderProductList = billOrderProductList;
            return orderAndProductDetailEntity;
        }

        /// <summary>
        /// Saves the edit dialog's fields onto the stored order rather than writing the passed
        /// object as a whole.
        /// </summary>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // The stored row is reloaded, and only the fields copied below are taken from the
            // argument: remark and flag, logistics company and number, receiver contact and
            // address, seller company, invoice details, the three buyer custom fields and the
            // print template. Every other column, such as state or the print flags, keeps its
            // stored value, so a partly filled Bill_order does not overwrite them.
            Bill_order defBillOrder = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (defBillOrder != null)
            {
                defBillOrder.Orderremark = billOrder.Orderremark;
                defBillOrder.Orderremarkflag = billOrder.Orderremarkflag;
                defBillOrder.Logisticscompanyid = billOrder.Logisticscompanyid;
                defBillOrder.Logisticscompany = billOrder.Logisticscompany;
                defBillOrder.Logisticsno = billOrder.Logisticsno;
                defBillOrder.Receivername = billOrder.Receivername;
                defBillOrder.Receivermobile = billOrder.Receivermobile;
                defBillOrder.Receiverdistrict = billOrder.Receiverdistrict;
                defBillOrder.Receiverdistrictid = billOrder.Receiverdistrictid;
                defBillOrder.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                defBillOrder.Receiverphone = billOrder.Receiverphone;
                defBillOrder.Receiverzip = billOrder.Receiverzip;
                defBillOrder.Sellercompany = billOrder.Sellercompany;
                defBillOrder.Invoicename = billOrder.Invoicename;
                defBillOrder.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;
                defBillOrder.Buyercustom1 = billOrder.Buyercustom1;
                defBillOrder.Buyercustom2 = billOrder.Buyercustom2;
                defBillOrder.Buyercustom3 = billOrder.Buyercustom3;
                defBillOrder.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                defBillOrder.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
            }
            try
            {
                Session.UpdateByKey<Bill_order>(defBillOrder);
            }
            catch (Exception e)
            {
                // Any failure in the update is replaced by a plain Exception carrying the message
                // 保存失败. The original exception and its details are not passed on, so callers see
                // only the generic message.
                throw new Exception("保存失败");
            }
            return defBillOrder;
        }

        public void SaveOrder(Bill_order bill_order)
        {
            try
            {
                // The caller's entity goes straight to UpdateByKey without first loading the
                // stored row, unlike SaveOrderDetail. Errors are wrapped in the same generic 保存失败
                // exception.
                Session.UpdateByKey<Bill_order>(bill_order);
            }
            catch (Exception e)
            {
                throw new Exception("保存失败");
            }
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            try
            {
                // Writes the given product row by key, with the same generic 保存失败 wrapping of any
                // failure as the order save methods.
                Session.UpdateByKey<Bill_orderProduct>(product);
            }
            catch (Exception e)
            {
                throw new Exception("保存失败");
            }
        }

        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            // A null or empty short name counts as nothing to save and reports success, so neither
            // the order products nor the short-name table change.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
                return true;

            IList<Bill_itemShortName> shortNameList = new List<Bill_itemShortName>();
            IList<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();
            // Both lookups use the same online key. Short-name rows are matched on onlineKey and
            // order product rows on skuOnlineKey.
            shortNameList = Session.GetEntityListByWhere<Bill_itemShortName>("onlineKey={0}", orderProductShortName.Onlinekey);
            orderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("skuOnlineKey={0}", orderProductShortName.Onlinekey);
            //修改订单中的商品简称
            if (orderProductList.Count > 0)
            {
                // Every order product carrying this SKU key gets the new Shorttitle. These updates
                // sit outside any try block, so a failure here reaches the caller and skips the
                // short-name table step that follows.
                foreach (var product in orderProductList)
                {
                    product.Shorttitle = orderProductShortName.Itemshortname;
                    Session.UpdateByKey<Bill_orderProduct>(product);
                }
            }
            // When short-name rows already exist for this key, the first one gets the new name and
            // the current local time. The method then returns from inside the loop: true on
            // success, or false after logging a failure. The insert below is reached only when the
            // lookup gave null or no rows.
            if (shortNameList != null && shortNameList.Count > 0)
            {
                foreach (var proShortName in shortNameList)
                {
                    proShortName.Itemshortname = orderProductShortName.Itemshortname;
                    proShortName.Modifytime =DateTime.Now;
                    try
                    {
                        Session.UpdateByKey<Bill_itemShortName>(proShortName);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex.Message);
                        return false;
                    }
                }
            }
            try
            {
                // Reached only when no short-name row has this online key. The argument itself is
                // inserted with Modifytime set to now, and an insert failure is logged and
                // reported as false.
                orderProductShortName.Modifytime = DateTime.Now;
                Session.Insert<Bill_itemShortName>(orderProductShortName);
                return true;
            }
            catch(Exception ex){
                Log.WriteLog(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="orderState"></param>
        /// <param name="printState"></param>
        /// <param name="keyWord"></param>
        /// <param name="orderTimeValue"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId,int orderState, int printState, string keyWord, int orderTimeValue,int sortingStyle,int unitState,int pageNum,int shipCompanyId,int unite)
        {
            // Single quotes in the keyword are doubled before it is pasted into the LIKE and IN
            // clauses below; for example O'Neil becomes O''Neil. A null keyword stays null, and
            // the IsNullOrEmpty checks then skip both keyword branches.
            keyWord = SqlEscape(keyWord);
            string strWhere = string.Empty;
            string gridCodeStr = string.Empty;
            gridCodeStr += "gridCode = ";
            // The order state picks which grid layout is read from bill_gridColumn: 待付款 gives DFK,
            // 待发货 gives DFH, 已发货 gives YFH, and 全部, 结束, 作废 and 未付款 give SY. Any value without a
            // case, such as 已签收, falls to the DFH layout.
            switch (orderState)
            {
                case EnumOrderState.全部:
                    gridCodeStr += "'SY'";//DFH YFH SY
                    break;
                case EnumOrderState.待付款:
                    gridCodeStr += "'DFK'";//DFH YFH SY
                    break;
                case EnumOrderState.待发货:
                    gridCodeStr += "'DFH'";//DFH YFH SY
                    break;
                case EnumOrderState.已发货:
                    gridCodeStr += "'YFH'";//DFH YFH SY
                    break;
                case EnumOrderState.结束:
                    gridCodeStr += "'SY'";//DFH YFH SY
                    break;
                case EnumOrderState.作废:
                    gridCodeStr += "'SY'";//DFH YFH SY
                    break;
                case EnumOrderState.未付款:
                    gridCodeStr += "'SY'";//DFH YFH SY
                    break;
                default:
                    gridCodeStr += "'DFH'";//DFH YFH SY
                    break;
            }
            gridCodeStr += " order by sortIndex";
            // gridCodeStr is the whole where text including its ORDER BY, so the grid columns come
            // back in sortIndex order.
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(gridCodeStr, new object[0]);
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0]);
            // strWhere is built as a chain in which every optional clause ends with " and ". The
            // isDelete clause further down is always appended and closes the chain, so the text
            // forms a complete condition whichever filters are chosen. A shopId of 0 means all
            // shops.
            if (shopId != 0)
            {
                strWhere += " shopId = " + shopId + " and ";
            }
            // Maps the order state to the state column: 待付款 0, 待发货 1, 已发货 2, 结束 3, 作废 4, 未付款 5,
            // 已签收 6. 全部 and any value without a case add no state clause.
            // GetOrderListColumnAndDataByHighCondition and GetTotalPageCount use the same numbers.
            switch (orderState)
            {
                case EnumOrderState.待付款:
                    strWhere += " state = 0 and ";
                    break;
                case EnumOrderState.待发货:
                    strWhere += " state = 1 and ";
                    break;
                case EnumOrderState.已发货:
                    strWhere += " state = 2 and ";
                    break;
                case EnumOrderState.已签收:
                    strWhere += " state = 6 and ";
                    break;
                case EnumOrderState.结束:
                    strWhere += " state = 3 and ";
                    break;
                case EnumOrderState.全部:
                    break;
                case EnumOrderState.作废:
                    strWhere += " state = 4 and ";
                    break;
                case EnumOrderState.未付款:
                    strWhere += " state = 5 and ";
                    break;
            }
            // A null print flag counts the same as 0. 未打印 needs both flags unset, the two
            // single-print cases need exactly one flag set to 1, and 已打印物流和发货单 needs both set to
            // 1.
            switch (printState)
            {
                case EnumPrintState.未打印:
                    strWhere += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case EnumPrintState.已打印物流:
                    strWhere += "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case EnumPrintState.已打印发货:
                    strWhere += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case EnumPrintState.已打印物流和发货单:
                    strWhere += "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                case EnumPrintState.全部:
                    break;
            }

            // Trade-time and pay-time windows count back 1, 3, 7 or 15 days from the ToolServer
            // time base, formatted as a date only. The cutoff is therefore the start of that day:
            // a base on the 10th at 15:00 with 三天 keeps rows after the 7th. The automatic-shipping
            // options and 全部 add no time clause.
            switch (orderTimeValue)
            {
                case EnumOrderTimeFilter.一天:
                    strWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.三天:
                    strWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.一周:
                    strWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.半月:
                    strWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.一天PayTime:
                    strWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.三天PayTime:
                    strWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.一周PayTime:
                    strWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.半月PayTime:
                    strWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.自动发货PlaceOrderTime:
                    break;
                case EnumOrderTimeFilter.自动发货PayTime:
                    break;
                case EnumOrderTimeFilter.自动发货WangwangTime:
                    break;
                case EnumOrderTimeFilter.全部:
                    break;  
            }
            
            //普通搜索条件
            if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") < 0)
            {
                strWhere += "(buyerNick like '%" +
                                keyWord +
                                "%' or receiverName like '%" +
                                keyWord +
                                "%' or logisticsNo like '%" +
                                keyWord +
                                "%' or orderCode like '%" +
                                keyWord +
                                "%' or Productname like '%" +
                                keyWord +
                                "%' or Outercode like '%" +
                                keyWord +
                                "%' or receiverMobile like '%" +
                                keyWord +
                            "%' ";
                // Whether bill_order has a productSellPropertys column is checked against
                // INFORMATION_SCHEMA on every call. Only when the query returns that exact name is
                // the extra OR term added, so a table without the column still gets the
                // seven-column search.
                string tempStr = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                string existStr = Session.ExecuteScalarToString(tempStr);
                if (existStr == "productSellPropertys")
                {
                    strWhere += "or productSellPropertys like '%" +
                                keyWord +
                                "%'";
                }
                strWhere += " ) and ";
            }
            else if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") > 0)
            {
                string newKeyWordStr = "";
                string[] keyWordArray = keyWord.Split(',');
                foreach (string strTemp in keyWordArray)
                {
                    if (!string.IsNullOrEmpty(strTemp.ToString()))
                    {
                        newKeyWordStr += "'";
                        newKeyWordStr += strTemp.ToString();
                        newKeyWordStr += "',";
                    }

                }
                newKeyWordStr = newKeyWordStr.Trim(new char[] { ',' });
                strWhere += "(orderCode in (" +
                                newKeyWordStr +
                                ") or logisticsNo in (" +
                                newKeyWordStr + ") )and";
            }

            // Deleted rows show only in specific views. 全部 includes both isDelete values, 回收站
            // shows only rows with isDelete 1, and every other state shows only isDelete 0.
            if (orderState == EnumOrderState.全部)
            {
                strWhere += " (isDelete = 0 or isDelete = 1)";
            }
            else if (orderState == EnumOrderState.回收站)
            {
                strWhere += " isDelete = 1";
            }
            else
            {
                strWhere += " isDelete = 0";
            }
            if (unite == EnumOrderListItemState.唯一订单)
            {
                // GetUniteBillorderList collects pending orders that share receiver name, mobile,
                // district and street address with another order. Those order codes are excluded
                // here with NOT IN, each escaped and quoted. When it finds none, no clause is
                // added.
                OrderGridColumnAndDataEntity orderGridColumnAndDataEntityTemp = GetUniteBillorderList(shopId);
                if (orderGridColumnAndDataEntityTemp != null && orderGridColumnAndDataEntityTemp.billOrderList != null && orderGridColumnAndDataEntityTemp.billOrderList.Count > 0)
                {
                    StringBuilder Ordersb = new StringBuilder();
                    foreach (var billOrder in orderGridColumnAndDataEntityTemp.billOrderList)
                    {
                        Ordersb.Append("'" + SqlEscape(billOrder.Ordercode) + "',");
                    }
                    strWhere = strWhere + "and orderCode not in(" + Ordersb.ToString().Trim(new char[] { ',' }) + ")";
                }
            }
            else if (unite == EnumOrderListItemState.买家留言)
            {
                // The remark filters test orderRemark, treating null and empty as having no
                // remark. The nums filters split single-item orders (nums = 1) from multi-item
                // ones (nums > 1).
                strWhere += " and (orderRemark <>'' and orderRemark is not null) ";
            }
            else if (unite == EnumOrderListItemState.无买家留言)
            {
                strWhere += " and (orderRemark is null or orderRemark='') ";
            }
            else if (unite == EnumOrderListItemState.多品订单)
            {
                strWhere += " and nums > 1";
            }
            else if (unite == EnumOrderListItemState.单品订单)
            {
                strWhere += " and nums = 1";
            }
            // A value of -1 means no carrier filter. Any other value is compared with the
            // buyerIMType column, the same column UpdateOrderCompanyId writes.
            if (shipCompanyId != -1)
            {
                strWhere += " and buyerIMType=" + shipCompanyId;
            }
         
            // 收件人 orders by receiver name then mobile, so one receiver's orders sit together. 商品
            // orders by productName, and also by productSellPropertys when that column exists.
            // 自定义排序 is handled in the block below, and any other unitState adds no ordering.
            switch (unitState)
            {
                case EnumOrderUniteState.收件人:
                    strWhere = strWhere + "order by receivername,receivermobile";
                    break;
                case EnumOrderUniteState.商品:
                    strWhere = strWhere + " order by productName";
                    if (Session.ExecuteScalarToString("select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'") == "productSellPropertys")
                    {
                        strWhere = strWhere + ",productSellPropertys";
                    }
                    break;
                case EnumOrderUniteState.自定义排序:
                    break;
            }
            if (unitState == EnumOrderUniteState.自定义排序)
            {
                string orderByStr = string.Empty;
                // Custom sort settings come from the user config keys SortType and SortColumn
                // under AppConfig/SnOrderPrint. An empty SortType defaults to ASC, and the one
                // direction is applied to every configured column.
                string tmpSortType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SnOrderPrint", "SortType", "");
                if (string.IsNullOrEmpty(tmpSortType))
                {
                    tmpSortType = "ASC";
                }
                string tmpColumnStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SnOrderPrint", "SortColumn", "");
                if (!string.IsNullOrEmpty(tmpColumnStr))
                {
                    orderByStr = "order by ";
                    if (tmpColumnStr.Contains(","))
                    {
                        // Trailing commas are trimmed before splitting, and empty names are
                        // skipped. For example SortColumn "payTime,orderCode," with no SortType
                        // gives "order by payTime ASC,orderCode ASC". A single name such as
                        // "payTime" with SortType DESC gives "order by payTime DESC".
                        string tColumnStr = tmpColumnStr.Trim(new char[] { ',' });
                        string[] columnArray = tColumnStr.Split(',');
                        if (columnArray != null && columnArray.Length > 0)
                        {
                            foreach (var item in columnArray)
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    orderByStr += item + " " + tmpSortType + ",";
                                }
                            }
                        }
                    }
                    else
                    {
                        orderByStr = orderByStr + tmpColumnStr + " " + tmpSortType;
                    }
                    orderByStr = orderByStr.Trim(new char[] { ',' });
                    strWhere += orderByStr;
                }
                else
                {
                    // Without a configured SortColumn, the sortingStyle argument picks one column,
                    // sorted descending. A sortingStyle with no case adds no ORDER BY.
                    // sortingStyle is read only in this 自定义排序 path.
                    switch (sortingStyle)
                    {
                        case EnumSortingMode.下单时间:
                            strWhere += "order by TradeTime DESC";
                            break;
                        case EnumSortingMode.付款时间:
                            strWhere += "order by payTime DESC";
                            break;
                        case EnumSortingMode.工具:
                            strWhere += "order by payAcountType DESC";
                            break;
                        case EnumSortingMode.地区:
                            strWhere += "order by receiverDistrict DESC";
                            break;
                        case EnumSortingMode.物流:
                            strWhere += "order by shippingType DESC";
                            break;
                        case EnumSortingMode.物流状态:
                            strWhere += "order by isLogisticsPrinted DESC";
                            break;
                        case EnumSortingMode.发货单状态:
                            strWhere += "order by isDeliveryPrinted DESC";
                            break;
                        case EnumSortingMode.发票名称:
                            strWhere += "order by invoiceName DESC";
                            break;
                    }
                }
            }
            IList<Bill_order> billOrderList = null;
            
            // The page size comes from the AppConfig page-count setting. When it converts to 0,
            // the 2000 default in _pageSize is used. GetTotalPageCount resolves the size the same
            // way, so its page count matches the pages returned here.
            int _singleMaterialTranslationPageSize = DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SuningPage", "SuningPageCount", ""));
            if (_singleMaterialTranslationPageSize == 0)
            {
                _singleMaterialTranslationPageSize = _pageSize;
            }
            // Only the requested page of pageNum is loaded. The grid layout and the column list
            // are returned alongside the orders so the caller can build the grid from one result.
            billOrderList = Session.GetEntityListByWhere<Bill_order>(strWhere, new object[0], pageNum, _singleMaterialTranslationPageSize, true);
            return new OrderGridColumnAndDataEntity
            {
                billGridColumnList = billGridColumnList,
                billOrderList = billOrderList,
                billColumnList = billColumnList
            };
        }
        /// <summary>
        /// 获取查询订单信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Builds the same kind of " and "-terminated chain as the plain list, from a condition
            // object. A value of -1 means no filter for payType, the three print states and the
            // three time ranges, and an empty string means no filter for each text field. The
            // result is neither paged nor sorted.
            string strWhere = string.Empty;

            if (highSearchCondition.shopId != 0)
            {
                strWhere += " shopId = " + highSearchCondition.shopId + " and ";
            }
            if (highSearchCondition.payType != -1)
            {
                // payType is matched against the payAcountType column as a number.
                strWhere += " payAcountType = " + highSearchCondition.payType + " and ";
            }
            // Uses the same state numbers as the plain list. 全部 and any value without a case add
            // no state clause, and deleted rows are always included at the end.
            switch (highSearchCondition.orderState)
            {
                case EnumOrderState.待付款:
                    strWhere += " state = 0 and ";
                    break;
                case EnumOrderState.待发货:
                    strWhere += " state = 1 and ";
                    break;
                case EnumOrderState.已发货:
                    strWhere += " state = 2 and ";
                    break;
                case EnumOrderState.已签收:
                    strWhere += " state = 6 and ";
                    break;
                case EnumOrderState.未付款:
                    strWhere += " state = 5 and ";
                    break;
                case EnumOrderState.结束:
                    strWhere += " state = 3 and ";
                    break;
                case EnumOrderState.全部:
                    break;
                case EnumOrderState.作废:
                    strWhere += " state = 4 and ";
                    break;

            }
            // Each print-state filter has three outcomes: -1 adds nothing; EnumPrintState.已打印物流
            // adds an equality against that enum value itself; any other value selects rows whose
            // flag is 0 or null. The same pattern covers the logistics, bill-of-loading and
            // delivery flags.
            if (highSearchCondition.expressPrintState != -1)
            {
                if (highSearchCondition.expressPrintState == EnumPrintState.已打印物流)
                {
                    strWhere += "isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ";
                }
                else
                {
                    strWhere += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                }
            }
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == EnumPrintState.已打印物流)
                {
                    strWhere += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ";
                }
                else
                {
                    strWhere += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                }
            }
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == EnumPrintState.已打印物流)
                {
                    strWhere += "isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ";
                }
                else
                {
                    strWhere += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                }
            }
            // evaluateState 0 keeps rows whose invoiceName is exactly 顾客, and 1 keeps rows whose
            // invoiceName differs from it. Any other value adds no clause.
            if (highSearchCondition.evaluateState == 0)
            {
                strWhere += " (invoiceName = '顾客') and ";
            }
            else if (highSearchCondition.evaluateState == 1)
            {
                strWhere += " (invoiceName != '顾客') and ";
            }
            // Each text field becomes an escaped substring match on its own column, and all of
            // them are joined by AND. For example orderCode "123" matches any order code
            // containing 123.
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                strWhere += " orderCode like '%" + SqlEscape(highSearchCondition.orderCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                strWhere += " buyerNick like '%" + SqlEscape(highSearchCondition.buyerNick) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                strWhere += " productName like '%" + SqlEscape(highSearchCondition.productName) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                strWhere += " outerCode like '%" + SqlEscape(highSearchCondition.productCode) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                strWhere += " receiverName like '%" + SqlEscape(highSearchCondition.receiverName) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                // The phone value is an exact match, not a substring, against either the landline
                // or the mobile column.
                strWhere += " (receiverPhone = '" + SqlEscape(highSearchCondition.receiverPhone) + "' or receiverMobile= '" + SqlEscape(highSearchCondition.receiverPhone) + "') and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                strWhere += " receiverStreetAddress like '%" + SqlEscape(highSearchCondition.receiverAddress) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                strWhere += " buyerMessage like '%" + SqlEscape(highSearchCondition.buyerMessage) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                strWhere += " logisticsNo like '%" + SqlEscape(highSearchCondition.logisticsNo) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                strWhere += " orderRemark like '%" + SqlEscape(highSearchCondition.sellerRemark) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                // The district filters nest. Province "A" gives like '%A%'. City "B" gives like
                // '%A%B%', which needs A before B. District "C" gives like '%A%B%C%'. When several
                // are set, all of these clauses are added and must hold together.
                strWhere += " receiverDistrict like '%" + SqlEscape(highSearchCondition.addressProvince) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                strWhere += " receiverDistrict like '%" + SqlEscape(highSearchCondition.addressProvince) + "%" + SqlEscape(highSearchCondition.addressCity) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                strWhere += " receiverDistrict like '%" + SqlEscape(highSearchCondition.addressProvince) + "%" + SqlEscape(highSearchCondition.addressCity) + "%" + SqlEscape(highSearchCondition.addressDistrict) + "%' and ";
            }
            if (highSearchCondition.orderTimeState != -1)
            {
                // The trade and delivery ranges are inclusive BETWEEN filters whose bounds are
                // concatenated as they are. The print-time bounds are formatted explicitly as
                // yyyy-MM-dd HH:mm:ss.
                strWhere += " TradeTime between '" + highSearchCondition.orderStartTime + "' and '" + highSearchCondition.orderEndTime + "' and ";
            }
            if (highSearchCondition.sendtTimeState != -1)
            {
                strWhere += " deliveryTime between '" + highSearchCondition.sendStartTime + "' and '" + highSearchCondition.sendEndTime + "' and ";
            }
            if (highSearchCondition.printTimeState != -1)
            {
                strWhere += " logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                // Builds an OR group of district matches from a comma list. "A,B" first gives "(
                // receiverDistrict like '%A%' or  receiverDistrict like '%B%' or ". Trim removes
                // the final space, and the two TrimEnd calls strip the trailing r and then o,
                // leaving the group closed with ") and".
                strWhere += "(";
                string[] ProvinceArray = highSearchCondition.Province.Split(',');
                foreach (string strTemp in ProvinceArray)
                {
                    if (!string.IsNullOrEmpty(strTemp.ToString()))
                    {
                        strWhere += " receiverDistrict like '%" + SqlEscape(strTemp.ToString()) + "%' or ";
                    }
                }
                strWhere = strWhere.Trim();
                strWhere = strWhere.TrimEnd(new char[] { 'r' });
                strWhere = strWhere.TrimEnd(new char[] { 'o' });
                strWhere += ") and";
            }
            // Deleted and live orders are both included, and this clause closes the chain left
            // open by the preceding " and ".
            strWhere += " (isDelete = 0 or isDelete = 1)";
            IList<Bill_order> billOrderList = Session.GetEntityListByWhere<Bill_order>(strWhere, new object[0]);
            return billOrderList;
        }
        /// <summary>
        /// 获取唯一订单
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            string strWhere = string.Empty;
            // Always loads the DFH grid layout, whatever view the caller shows.
            strWhere += "gridCode = 'DFH'";
            strWhere += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(strWhere, new object[0], true);
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], true);
           
            string str= string.Empty;
            string TbillStr = string.Empty;
            if (shopId != 0)
            {
                // Candidates are pending orders (state 1) that have no deliveryPrintNo and are not
                // deleted, optionally limited to one shop.
                str += " shopId = " + shopId + " and ";
            }
            str += " state = 1 and ";
            str += "deliveryPrintNo is null and ";
            str += " isDelete = 0 ";
            IList<Bill_order> billOrderList = new List<Bill_order>();
            // str contains "shopId" exactly when shopId is not 0. With one shop, orders are
            // grouped by the four receiver fields. Across all shops, shopid joins the grouping, so
            // the same receiver in two shops is not treated as one.
            if (str.Contains("shopId"))
            {
                TbillStr = str + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                // The grouped query asks only for the grouped columns and keeps groups with more
                // than one order. Each Bill_order it returns stands for one shared receiver key
                // rather than a stored order.
                IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>(TbillStr, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);
                if (orderList != null && orderList.Count > 0)
                {

                    foreach (var bill in orderList)
                    {
                        TbillStr = str + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        // Each shared key is queried again, with its values bound as parameters
                        // {0} to {3}, to load the full orders of that group. A key shared by three
                        // orders adds three rows.
                        IList<Bill_order> olditems = Session.GetEntityListByWhere<Bill_order>(TbillStr, new object[] { bill.Receivername, bill.Receivermobile, bill.Receiverdistrict, bill.Receiverstreetaddress });
                        foreach (var item in olditems)
                        {
                            billOrderList.Add(item);
                        }
                    }
                }

            }
            else
            {
                TbillStr = str + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>(TbillStr, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress", "shopId" }, true);
                if (orderList != null && orderList.Count > 0)
                {

                    foreach (var bill in orderList)
                    {
                        TbillStr = str + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        IList<Bill_order> olditems = Session.GetEntityListByWhere<Bill_order>(TbillStr, new object[] { bill.Receivername, bill.Receivermobile, bill.Receiverdistrict, bill.Receiverstreetaddress ,bill.Shopid});
                        foreach (var item in olditems)
                        {
                            billOrderList.Add(item);
                        }
                    }
                }
            }
            // The collected orders are sorted by Receivername ascending through Reverser, which
            // takes the property name as a string. The cast to List succeeds because billOrderList
            // was created as a List above.
            if (billOrderList!=null&&billOrderList.Count > 0)
            {
                Bill_order x = new Bill_order();
                Reverser<Bill_order> BillOrderReverser=new Reverser<Bill_order>(x.GetType(),"Receivername",ReverserInfo.Direction.Ascending);
                (billOrderList as List<Bill_order>).Sort(BillOrderReverser);
            }
            return new OrderGridColumnAndDataEntity
            {
                billGridColumnList = billGridColumnList,
                billOrderList = billOrderList,
                billColumnList = billColumnList
            };
        }
        /// <summary>
        /// 根据订单编码集合获取订单集合
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Codes are escaped and quoted. ["A","B"] first gives "orderCode in ('A','B','". The
            // trailing quote and then the comma are trimmed, and the bracket is closed, giving
            // "orderCode in ('A','B')". An empty list gives "orderCode in ()".
            string strWhere = "orderCode in ('";
            for (int i = 0; i < orderCodes.Count;i++ )
            {
                strWhere += SqlEscape(orderCodes[i]) + "','";
            }
            strWhere = strWhere.TrimEnd(new char[]{'\''});
            strWhere = strWhere.TrimEnd(new char[] { ',' })+")";
            IList<Bill_order> list = Session.GetEntityListByWhere<Bill_order>(strWhere, new object[0]);
            return list;
        }
        /// <summary>
        /// 获取订单明细
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            // Matches products on their ordercode column. GetOrderDetailInfoByOrderId and
            // GetProductCodeByOrderId match on bill_order_id instead.
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }
        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            // Loads the order through a where query on id and returns the first match.
            // GetBillOrderById uses the primary-key lookup instead.
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }
        /// <summary>
        /// 根据快递单号查询订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Several orders can share one logistics number, so a list is returned. The number is
            // bound as a parameter.
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }
        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            // A null list does nothing. Each id is handled on its own: the order is loaded, and
            // Isdelete set to 1 moves it into the 回收站 view of the list. A failure for one id, such
            // as a missing order causing a null reference, is logged and the loop goes on.
            if (codeList == null)
            {
                return;
            }
            foreach (int code in codeList)
            {
                try
                {
                    Bill_order billOrder = Session.GetEntityByKey<Bill_order>(code);
                    billOrder.Isdelete = 1;
                    Session.UpdateByKey<Bill_order>(billOrder);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + code + " 失败!" + ex.Message);
                }
            }
        }
        /// <summary>
        /// 恢复订单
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
                    // Setting Isdelete back to 0 returns the order to the normal state views. As
                    // in AbandonOrder, failures are logged one id at a time without stopping the
                    // loop.
                    Bill_order billOrder = Session.GetEntityByKey<Bill_order>(code);
                    billOrder.Isdelete = 0;
                    Session.UpdateByKey<Bill_order>(billOrder);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + code + " 失败!" + ex.Message);
                }
            }
        }
        /// <summary>
        /// 批量设置订单打印状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <param name="isPrinted"></param>
        /// <param name="isLogistisc"></param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // A null list returns false. Otherwise the result is true even when some updates
            // failed, because each failure is only logged. isLogistisc picks which flag is
            // written, and isPrinted gives 1 or 0. These are the flags the print-state filters
            // test.
            if (orderIdList == null)
            {
                return false;
            }
            foreach (int code in orderIdList)
            {
                try
                {
                    Bill_order billOrder = Session.GetEntityByKey<Bill_order>(code);
                    if (isLogistisc)
                    {
                        billOrder.Islogisticsprinted = isPrinted==true ? 1 : 0;
                    }
                    else
                    {
                        billOrder.Isdeliveryprinted = isPrinted == true ? 1 : 0;
                    }
                    Session.UpdateByKey<Bill_order>(billOrder);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            return true;
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }


        /// <summary>
        /// Counts orders for history cleanup, reporting the results through the two ref parameters.
        /// </summary>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            string strTemp = "select count(id) from bill_order";
            // totalCount is always set. monthCount, the number of orders traded more than three
            // months before now, is only computed when there are fewer than 50000 orders.
            // Otherwise it keeps the value the caller passed in. For example, 12000 orders with
            // 3000 older ones set 12000 and 3000.
            totalCount = Session.ExecuteScalarToInt(strTemp);
            if (totalCount < 50000)
            {
                strTemp = "select count(id) from bill_order where tradetime <'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = Session.ExecuteScalarToInt(strTemp);
            }
        }

        public void DelOrder()
        {
            Renrafen.DataUtil.Session session = Session;
            try
            {
                string strSql = string.Empty;
                //打开订单表, 获取现有的shopId
                //打开shop表, 是否有相对应的shopId
                //删除没有查询到的shop

                string delBillOrderProSql = string.Empty;

                // When the shop list holds shops, orders whose shopid is not among them are
                // deleted. When it is null or empty, the else branch removes every row of
                // bill_orderProduct and bill_order in one transaction.
                IList<Renrafen.ToolBox.DbEntity.Sys_shop> shopList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(12);
                if (shopList != null && shopList.Count > 0)
                {
                    // Grouping by shopid returns one row per shop that has orders, carrying only
                    // shopid. The Contains check keeps the id list free of repeats.
                    IList<Bill_order> orders = session.GetEntityListByWhere<Bill_order>("1=1 group by shopid having count(shopid) >0", null, new string[] { "shopid" });
                    IList<int> shopids = new List<int>();
                    if (orders != null && orders.Count > 0)
                    {
                        foreach (Bill_order order in orders)
                        {
                            if (!shopids.Contains(order.Shopid))
                            {
                                shopids.Add(order.Shopid);
                            }
                        }
                    }
                    // Removing every id still present in the shop list leaves only the ids of
                    // shops that are no longer listed.
                    foreach (var shop in shopList)
                    {
                        if (shopids != null && shopids.Count > 0)
                        {
                            if (shopids.Contains(shop.Id))
                            {
                                shopids.Remove(shop.Id);
                            }
                        }
                    }
                    if (shopids != null && shopids.Count > 0)
                    {
                        foreach (var shopId in shopids)
                        {
                            // The order count becomes a batch count by rounding up after dividing
                            // by 2000. For example, 4500 orders give 2 full batches plus 1 for the
                            // remaining 500, so 3 calls.
                            int TotalCount = session.ExecuteScalarToInt("select count(id) from bill_order where shopid=" + shopId);
                            int totalPage = TotalCount / 2000;
                            if (TotalCount % 2000 > 0)
                            {
                                totalPage += 1;
                            }
                            for (int i = 1; i <= totalPage; i++)
                            {
                                // Page 1 is requested every time because each DeleteOrders call
                                // removes the rows it just read, so the next first page holds the
                                // next orders. A batch that fails is rolled back and logged inside
                                // DeleteOrders, so its rows remain and are read again on the next
                                // call.
                                DeleteOrders("shopid=" + shopId, 1);
                            }
                            Log.WriteLog("删除店铺id为：" + shopId + "的订单数量：" + TotalCount + "单");
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Products are deleted before orders, and both statements share one
                        // transaction. A failure rolls both back and is logged, so neither table
                        // is left half emptied.
                        session.BeginTransaction();
                        delBillOrderProSql = "delete from bill_orderProduct";
                        strSql = "delete from bill_order";
                        session.ExecuteNonQuery(delBillOrderProSql);
                        session.ExecuteNonQuery(strSql);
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
        private void DeleteOrders(string sqlStr,int page)
        {
            Renrafen.DataUtil.Session session = Session;
            string strSql = string.Empty;
            // Reads only the id column of one page of up to 2000 matching orders. An empty page
            // returns without opening a transaction.
            IList<Bill_order> orders = session.GetEntityListByWhere<Bill_order>(sqlStr, new object[0], new string[] { "id" }, page, 2000, true);
            if (orders == null || orders.Count == 0)
            {
                return;
            }
            try
            {
                session.BeginTransaction();

                // Each order's product rows are deleted before the order row. All deletes of the
                // batch share one transaction, so a failure rolls back the whole batch rather than
                // leaving part of it removed.
                foreach (var item in orders)
                {
                    strSql = "delete from bill_orderProduct where bill_order_id =" + item.Id;
                    session.ExecuteNonQuery(strSql);
                    strSql = "delete from bill_order where id =" + item.Id;
                    session.ExecuteNonQuery(strSql);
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
        /// 根据订单Id获取对应商品集合
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetProductCodeByOrderId(int billId)
        {
            IList<Bill_orderProduct> list = new List<Bill_orderProduct>();
            // The bill_order_id filter is built from the int directly, and null is passed as the
            // argument list.
            string strTemp = " bill_order_id=" + billId;
            list = Session.GetEntityListByWhere<Bill_orderProduct>(strTemp, null);
            return list;
        }
        /// <summary>
        /// 获取全部发货地址信息, 以地址id为键
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Bill_deliveryAddress> GetDeliveryInfoById()
        {
            // Keys the dictionary by address Id. Dictionary.Add throws ArgumentException if two
            // rows share an Id.
            Dictionary<int, Bill_deliveryAddress> dic = new Dictionary<int, Bill_deliveryAddress>();
            IList<Bill_deliveryAddress> list = Session.GetEntityListByWhere<Bill_deliveryAddress>("1=1");
            foreach (Bill_deliveryAddress item in list)
            {
                dic.Add(item.Id, item);
            }
            return dic;
        }

        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            // Prefers the shop's address marked isDefault=1, falls back to any address of that
            // shop, and returns null when the shop has none.
            Bill_deliveryAddress deliveryInfo = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", shopId);
            if (deliveryInfo == null)
            {
                deliveryInfo = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);
            }
            return deliveryInfo;
        }

        /// <summary>
        /// 根据当前用户自定义列表 返回快递单打印数据列
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private string[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            StringBuilder sb = new StringBuilder();
            //显示用户自定义显示列
            DataTable dtList = Session.GetDataTable("select * from bill_order");
            if (dtList != null)
            {
                foreach (DataColumn item in dtList.Columns)
                {
                    sb.Append(item.ColumnName + ",");

                }
            }
            string[] arrCounts = null;
            StringBuilder sbCounts = new StringBuilder();
            string[] arrCountsName = null;
            if (sb != null && !string.IsNullOrEmpty(sb.ToString()) && sb.ToString().IndexOf(',') > 0)
            {
                string strTemp = sb.ToString().Trim(new char[] { ',' });
                arrCountsName = strTemp.Split(',');
            }
            //如果没有获取到默认列表
            if (arrCountsName == null || arrCountsName.Length < 1)
            {
                // When no column names are obtained, this fixed list of bill_order column names is
                // used instead.
                arrCountsName = new string[] { "id", "billType", "shopid", "orderCode", "state", "TradeTime", "buyerAccount", "buyerNick", "buyerName", "buyerAddress", "buyerPhone", "buyerEmail", "buyerIMTyoe", "buyerMessage", "shippingType", "postFee", "totalFee", "payment", "payAcountType", "payAcount", "tradeCode", "payTime", "receiverDistrict", "receiverStreetAddress", "receiverZip", "receiverPhone", "receiverMobile", "logisticsType", "logisticsCompany", "logisticsCompanyid", "logisticsNo", "deliveryAddress", "deliveryAddressid", "logisticsPickupAddress", "logisticsPickupAddressid", "deliveryTime", "expectedArriveTime", "receiptTime", "appraiseState", "complainState", "modifyTime", "orderRemarkFlag", "orderRemark", "isDelete", "datailUrl", "discountFee", "invoiceName", "isLogisticsPrinted", "logisticsPrintTime", "deliveryPrintTime", "invoiceRequirement", "refundState", "downloadTime", "logisticsPrinter", "logisticsPrintTmpid", "logisticsPrintTmpName", "arriveDays", "productName", "nums", "outerCode", "buyerMemo", "dealType", "isBillofLoadingPrinted", "isTmcMessageProductOK", "shortAddress", "printShopid", "isPackage", "productSellPropertys", "receiverName", "isDeliveryPrinted", "orderType", "deliveryPrintNo" };

            }
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                //快递单打印 必须存在的内容
                sbCounts.Append("id,shopid,orderRemarkFlag,");
                foreach (Bill_gridColumn gridColumn in billGridColumnList)
                {
                    if (gridColumn != null)
                    {
                        foreach (var countName in arrCountsName)
                        {
                            if (countName.ToLower() == gridColumn.Columncode.ToLower())
                            {
                                sbCounts.Append(countName + ",");
                            }
                            else if(gridColumn.Columncode == "printCode" && countName=="deliveryPrintNo")
                            {
                                sbCounts.Append(countName + ",");
                            }
                        }
                    }
                }
            }
            // With a null or empty grid list nothing is appended, and the method returns null
            // rather than an empty array.
            if (!string.IsNullOrEmpty(sbCounts.ToString()))
            {
                string strTemp = sbCounts.ToString().Trim(new char[] { ',' });
                arrCounts = strTemp.Split(',');
            }
            return arrCounts;
        }
        /// <summary>
        /// 获取必须展示的列
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // For a non-empty input, the result holds the nine codes orderCode, buyerNick,
            // logisticsCompany, logisticsNo, receiverName, receiverDistrict,
            // receiverStreetAddress, receiverPhone and receiverMobile, in that order. Each code
            // still missing is filled either with the current input column, when its code matches,
            // or with a default entry carrying a fixed name and Sortindex 1 to 9. Other input
            // columns are not copied.
            IList<Bill_gridColumn> billGridColumnListTemp = new List<Bill_gridColumn>();
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (var billGridColumn in billGridColumnList)
                {
                    // ToList makes a copy so Find can be used on the IList. Once the first input
                    // column has been handled, all nine codes are present, and the later columns
                    // add nothing.
                    if (billGridColumnListTemp.ToList().Find(p => p.Columncode == "orderCode") == null)
                    {
                        if (billGridColumn.Columncode == "orderCode")
                        {
                            billGridColumnListTemp.Add(billGridColumn);
                        }
                        else
                        {
                            billGridColumnListTemp.Add(new Bill_gridColumn
                            {
                                Columnname = "订单编号",
                                Columncode = "orderCode",
                                Sortindex = 1
                            });
                        }
                    }
                    if (billGridColumnListTemp.ToList().Find(p => p.Columncode == "buyerNick") == null)
                    {
                        if (billGridColumn.Columncode == "buyerNick")
                        {
                            billGridColumnListTemp.Add(billGridColumn);
                        }
                        else
                        {
                            billGridColumnListTemp.Add(new Bill_gridColumn
                            {
                                Columnname = "买家昵称",
                                Columncode = "buyerNick",
                                Sortindex = 2
                            });
                        }
                    }

                    if (billGridColumnListTemp.ToList().Find(p => p.Columncode == "logisticsCompany") == null)
                    {
                        if (billGridColumn.Columncode == "logisticsCompany")
                        {
                            billGridColumnListTemp.Add(billGridColumn);
                        }
                        else
                        {
                            billGridColumnListTemp.Add(new Bill_gridColumn
                            {
                                Columnname = "快递公司",
                                Columncode = "logisticsCompany",
                                Sortindex = 3
                            });
                        }
                    }

                    if (billGridColumnListTemp.ToList().Find(p => p.Columncode == "logisticsNo") == null)
                    {
                        if (billGridColumn.Columncode == "logisticsNo")
                        {
                            billGridColumnListTemp.Add(billGridColumn);
                        }
                        else
                        {
                            billGridColumnListTemp.Add(new Bill_gridColumn
                            {
                                Columnname = "运单号",
                                Columncode = "logisticsNo",
                                Sortindex = 4
                            });
                        }
                    }
                    if (billGridColumnListTemp.ToList().Find(p => p.Columncode == "receiverName") == null)
                    {
                        if (billGridColumn.Columncode == "receiverName")
                        {
                            billGridColumnListTemp.Add(billGridColumn);
                        }
                        else
                        {
                            billGridColumnListTemp.Add(new Bill_gridColumn
                            {
                                Columnname = "收件人",
                                Columncode = "receiverName",
                                Sortindex = 5
                            });
                        }
                    }
                    if (billGridColumnListTemp.ToList().Find(p => p.Columncode == "receiverDistrict") == null)
                    {
                        if (billGridColumn.Columncode == "receiverDistrict")
                        {
                            billGridColumnListTemp.Add(billGridColumn);
                        }
                        else
                        {
                            billGridColumnListTemp.Add(new Bill_gridColumn
                            {
                                Columnname = "收货人所在地区",
                                Columncode = "receiverDistrict",
                                Sortindex = 6
                            });
                        }
                    }
                    if (billGridColumnListTemp.ToList().Find(p => p.Columncode == "receiverStreetAddress") == null)
                    {
                        if (billGridColumn.Columncode == "receiverStreetAddress")
                        {
                            billGridColumnListTemp.Add(billGridColumn);
                        }
                        else
                        {
                            billGridColumnListTemp.Add(new Bill_gridColumn
                            {
                                Columnname = "街道地址",
                                Columncode = "receiverStreetAddress",
                                Sortindex = 7
                            });
                        }
                    }
                    if (billGridColumnListTemp.ToList().Find(p => p.Columncode == "receiverPhone") == null)
                    {
                        if (billGridColumn.Columncode == "receiverPhone")
                        {
                            billGridColumnListTemp.Add(billGridColumn);
                        }
                        else
                        {
                            billGridColumnListTemp.Add(new Bill_gridColumn
                            {
                                Columnname = "电话",
                                Columncode = "receiverPhone",
                                Sortindex = 8
                            });
                        }
                    }
                    if (billGridColumnListTemp.ToList().Find(p => p.Columncode == "receiverMobile") == null)
                    {
                        if (billGridColumn.Columncode == "receiverMobile")
                        {
                            billGridColumnListTemp.Add(billGridColumn);
                        }
                        else
                        {
                            billGridColumnListTemp.Add(new Bill_gridColumn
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
                // A null or empty input is returned as it is, so the caller can receive null.
                billGridColumnListTemp = billGridColumnList;
            }
            return billGridColumnListTemp;
        }
        /// <summary>
        /// 获取打印记录
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Returns up to 20 of the most recent print batches. Orders in state 1 or 2 with a
            // printBatchTime are grouped by that time, the column list names only printBatchTime,
            // and the first page of 20 is taken newest first. Each returned Bill_order stands for
            // a batch, not a single order.
            return Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime is not null group by printBatchTime order by printBatchTime desc", new object[0], new string[] { "printBatchTime" }, 1, 20);
        }
        /// <summary>
        /// 历史打印查询
        /// </summary>
        /// <param name="printTime"></param>
        /// <param name="printIndex"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            string strWhere = string.Empty;
            // The base filter matches the same printed orders as GetOrdersByState. printTime, when
            // given, is bound through the {0} placeholder rather than pasted in.
            strWhere = "(state=1 or state=2) and printBatchTime is not null";
            if (!string.IsNullOrEmpty(printTime))
            {
                strWhere += " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                if (printIndex.Contains(','))
                {
                    // A comma list gives one quoted, escaped entry per element, so "1,3,5" becomes
                    // in('1','3','5'). Empty elements stay as '' entries.
                    string printIndexTemp = "";
                    string[] printIndexArray = printIndex.Split(',');
                    if (printIndexArray.Length > 0)
                    {
                        for (int i = 0; i < printIndexArray.Length; i++)
                        {
                            printIndexTemp += "'";
                            printIndexTemp += SqlEscape(printIndexArray[i]);
                            if (i == printIndexArray.Length - 1)
                            {
                                printIndexTemp += "'";
                            }
                            else
                            {
                                printIndexTemp += "',";
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(printIndexTemp))
                    {
                        printIndexTemp = printIndexTemp.Trim(new char[] { ',' });
                    }
                    strWhere += " and printPageIndex in(" + printIndexTemp + ")";
                }
                else if (printIndex.Contains('-'))
                {
                    // A range is split at the dash and each end converted to an int.
                    string printIndexTemp = string.Empty;
                    int start = 0;
                    int end = 0;
                    string[] printIndexArray = printIndex.Split('-');
                    if (printIndexArray.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(printIndexArray[0]))
                        {
                            start = DataConvert.ToInt(printIndexArray[0]);
                        }
                        if (!string.IsNullOrEmpty(printIndexArray[1]))
                        {
                            end = DataConvert.ToInt(printIndexArray[1]);
                        }
                    }
                    // A range such as 3-6 expands to in(3,4,5,6). A range whose parsed start or
                    // end is 0, or whose start is not below its end, such as 6-3 or 4-4, falls
                    // back to matching the whole text literally, as in('6-3').
                    if (start != 0 && end != 0 && start < end)
                    {
                        for (int i = start; i <= end; i++)
                        {
                            printIndexTemp = printIndexTemp + i + ",";
                        }
                        if (!string.IsNullOrEmpty(printIndexTemp))
                        {
                            printIndexTemp = printIndexTemp.Trim(new char[] { ',' });
                        }
                        strWhere += " and printPageIndex in(" + printIndexTemp + ")";
                    }
                    else
                    {
                        strWhere += " and printPageIndex in('" + SqlEscape(printIndex) + "')";
                    }
                }
                else
                {
                    // A single page index is matched as one escaped, quoted value.
                    strWhere += " and printPageIndex in('" + SqlEscape(printIndex) + "')";
                }
            }
            strWhere += " order by printBatchTime desc";
            // printTime is always passed as the single argument. When it is empty, the where text
            // has no {0} placeholder for it.
            return Session.GetEntityListByWhere<Bill_order>(strWhere, printTime);
        }
        /// <summary>
        /// 根据订单id集合获取订单集合
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            // Ids are quoted like text. [5, 9] gives id in ('5','9') once the trailing quote and
            // comma are trimmed, and an empty list gives id in ().
            string strWhere = "id in ('";
            for (int i = 0; i < ids.Count; i++)
            {
                strWhere = strWhere +ids[i] + "','";
            }
            strWhere = strWhere.TrimEnd(new char[] { '\'' });
            strWhere = strWhere.TrimEnd(new char[] { ',' }) + ")";
            IList<Bill_order> list = Session.GetEntityListByWhere<Bill_order>(strWhere, new object[0], true);
            return list;
        }
        /// <summary>
        /// 根据订单编码获取联系统一生成进度实体
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            // Returns the first logistics-number count row for the order code, or whatever the
            // session gives when none matches.
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
        }


        /// <summary>
        /// 获取区县与物流公司的对应关系
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            // Delegates to a new ShipSortingDao on each call, passing the same constant 12 that
            // DelOrder passes to the shop lookup.
            Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao dao = new Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao();
            return dao.GetDistrictIdAndCompanyId(12);
        }
        /// <summary>
        /// 获取订单区县信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderInfo()
        {
            // Returns code, district id and buyerIMType for each pending order (state 1) across
            // all shops, with no isDelete filter, as a DataTable.
            string str = "select ordercode,receiverDistrictID,buyerIMType from bill_order where state=1";
            return Session.GetDataTable(str, null);
        }
        /// <summary>
        /// 更新订单的物流类型
        /// </summary>
        /// <param name="companyId">物流公司id　</param>
        /// <param name="orderCode">订单编号</param>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            // Writes the carrier id into buyerIMType, the column the shipCompanyId filter reads,
            // for each row with this order code. No transaction is opened here.
            string str = "update bill_order set buyerIMType=" + companyId + " where ordercode='" + SqlEscape(orderCode) + "'";
            Session.ExecuteNonQuery(str);
        }

        /// <summary>
        /// 获取订单申请拆分记录
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord GetSplitRecord(string orderCode,string waybillCode,string printType) 
        {
            // Each call creates a new SplitRecordDao and forwards its three arguments; the lookup
            // itself happens there.
            Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao dao = new Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao();
            return dao.GetSplitRecord(orderCode,waybillCode,printType);
        }
        /// <summary>
        /// 插入或 更新拆分记录表
        /// </summary>
        /// <param name="record">拆分记录的记录</param>
        public void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record)
        {
            Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao dao = new Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao();
            // A new SplitRecordDao is created for the write as well, so no state is kept between
            // the two split-record methods.
            dao.InsertOrUpdate(record);
        }


        public void UpdateBillOrderStatusByOrderCode(string orderCode, int state)
        {
            Renrafen.DataUtil.Session session = Session;
            try
            {
                // The state update runs inside a transaction on the session. A failure is rolled
                // back and logged, and the caller gets no exception or result showing that it
                // happened.
                session.BeginTransaction();
                string str = "update bill_order set state=" + state + " where ordercode='" + SqlEscape(orderCode) + "'";
                Session.ExecuteNonQuery(str);
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
            }
        }


        public int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount, int shipCompnayId, int unite)
        {
            // Builds the same filters as GetOrderListColumnAndData, in the same order, but
            // prefixed with SELECT COUNT so the where text becomes a complete query. sortingStyle
            // and unitState take no part, since ordering does not change a count. A filter change
            // in either method needs the same change in the other for page counts to match the
            // pages.
            keyWord = SqlEscape(keyWord);
            string strWhere = string.Empty;
            strWhere += "select Count(id) from bill_order where ";
            if (shopId != 0)
            {
                strWhere += " shopId = " + shopId + " and ";
            }
            switch (orderState)
            {
                case EnumOrderState.待付款:
                    strWhere += " state = 0 and ";
                    break;
                case EnumOrderState.待发货:
                    strWhere += " state = 1 and ";
                    break;
                case EnumOrderState.已发货:
                    strWhere += " state = 2 and ";
                    break;
                case EnumOrderState.已签收:
                    strWhere += " state = 6 and ";
                    break;
                case EnumOrderState.结束:
                    strWhere += " state = 3 and ";
                    break;
                case EnumOrderState.全部:
                    break;
                case EnumOrderState.作废:
                    strWhere += " state = 4 and ";
                    break;
                case EnumOrderState.未付款:
                    strWhere += " state = 5 and ";
                    break;
            }
            switch (printState)
            {
                case EnumPrintState.未打印:
                    strWhere += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case EnumPrintState.已打印物流:
                    strWhere += "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case EnumPrintState.已打印发货:
                    strWhere += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case EnumPrintState.已打印物流和发货单:
                    strWhere += "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                case EnumPrintState.全部:
                    break;
            }

            switch (orderTimeValue)
            {
                case EnumOrderTimeFilter.一天:
                    strWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.三天:
                    strWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.一周:
                    strWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.半月:
                    strWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.一天PayTime:
                    strWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.三天PayTime:
                    strWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.一周PayTime:
                    strWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.半月PayTime:
                    strWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case EnumOrderTimeFilter.自动发货PlaceOrderTime:
                    break;
                case EnumOrderTimeFilter.自动发货PayTime:
                    break;
                case EnumOrderTimeFilter.自动发货WangwangTime:
                    break;
                case EnumOrderTimeFilter.全部:
                    break;
            }

            //普通搜索条件
            if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") < 0)
            {
                strWhere += "(buyerNick like '%" +
                                keyWord +
                                "%' or receiverName like '%" +
                                keyWord +
                                "%' or logisticsNo like '%" +
                                keyWord +
                                "%' or orderCode like '%" +
                                keyWord +
                                "%' or Productname like '%" +
                                keyWord +
                                "%' or Outercode like '%" +
                                keyWord +
                                "%' or receiverMobile like '%" +
                                keyWord +
                            "%' ";
                string tempStr = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                string existStr = Session.ExecuteScalarToString(tempStr);
                if (existStr == "productSellPropertys")
                {
                    strWhere += "or productSellPropertys like '%" +
                                keyWord +
                                "%'";
                }
                strWhere += " ) and ";
            }
            else if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") > 0)
            {
                string newKeyWordStr = "";
                string[] keyWordArray = keyWord.Split(',');
                foreach (string strTemp in keyWordArray)
                {
                    if (!string.IsNullOrEmpty(strTemp.ToString()))
                    {
                        newKeyWordStr += "'";
                        newKeyWordStr += strTemp.ToString();
                        newKeyWordStr += "',";
                    }

                }
                newKeyWordStr = newKeyWordStr.Trim(new char[] { ',' });
                strWhere += "(orderCode in (" +
                                newKeyWordStr +
                                ") or logisticsNo in (" +
                                newKeyWordStr + ") )and";
            }

            if (orderState == EnumOrderState.全部)
            {
                strWhere += " (isDelete = 0 or isDelete = 1)";
            }
            else if (orderState == EnumOrderState.回收站)
            {
                strWhere += " isDelete = 1";
            }
            else
            {
                strWhere += " isDelete = 0";
            }
            if (unite == EnumOrderListItemState.唯一订单)
            {
                // As in the list method, the 唯一订单 filter calls GetUniteBillorderList. Besides its
                // order list, that call also reloads the shared billColumnList field.
                OrderGridColumnAndDataEntity orderGridColumnAndDataEntityTemp = GetUniteBillorderList(shopId);
                if (orderGridColumnAndDataEntityTemp != null && orderGridColumnAndDataEntityTemp.billOrderList != null && orderGridColumnAndDataEntityTemp.billOrderList.Count > 0)
                {
                    StringBuilder Ordersb = new StringBuilder();
                    foreach (var billOrder in orderGridColumnAndDataEntityTemp.billOrderList)
                    {
                        Ordersb.Append("'" + SqlEscape(billOrder.Ordercode) + "',");
                    }
                    strWhere = strWhere + "and orderCode not in(" + Ordersb.ToString().Trim(new char[] { ',' }) + ")";
                }
            }
            else if (unite == EnumOrderListItemState.买家留言)
            {
                strWhere += " and (orderRemark <>'' and orderRemark is not null) ";
            }
            else if (unite == EnumOrderListItemState.无买家留言)
            {
                strWhere += " and (orderRemark is null or orderRemark='') ";
            }
            else if (unite == EnumOrderListItemState.多品订单)
            {
                strWhere += " and nums > 1";
            }
            else if (unite == EnumOrderListItemState.单品订单)
            {
                strWhere += " and nums = 1";
            }
            if (shipCompnayId != -1)
            {
                strWhere += " and buyerIMType=" + shipCompnayId;
            }
            // orderCount is set through the out parameter to the number of rows matching the whole
            // filter, before paging.
            orderCount = Session.ExecuteScalarToInt(strWhere);
           
            int _singleMaterialTranslationPageSize = DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SuningPage", "SuningPageCount", ""));
            if (_singleMaterialTranslationPageSize == 0)
            {
                _singleMaterialTranslationPageSize = _pageSize;
            }
            int totalPageCount = 0;
            // Pages are rounded up. For example, 4500 orders at the default size of 2000 give 2
            // full pages plus 1 for the remaining 500, so 3. A count of 0 gives 0 pages.
            if (orderCount > 0)
            {
                totalPageCount = orderCount / _singleMaterialTranslationPageSize;
                if (orderCount % _singleMaterialTranslationPageSize > 0)
                {
                    totalPageCount++;
                }
            }
            return totalPageCount;
        }

        private static string SqlEscape(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal; for
            // example it's becomes it''s. null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Default page size, used by both the order list and the page count when the configured
        /// page count converts to 0.
        /// </summary>
        private int _pageSize = 2000;
    }
}
