/*
 * Reads, filters, pages, updates and deletes rows of bill_order and bill_orderProduct through
 * Session, and also touches the short-name, grid-column and column tables. Searches are built as
 * SQL text by appending fragments: those before the isDelete clause end in "and ", those after it
 * begin with " and ", and quoted user text goes through SqlEscape. GetOrderListColumnAndData and
 * GetTotalPageCount build matching filters, so the returned page and the page count agree; either
 * can call GetUniteBillorderList to hide orders that share a receiver. Name and mobile keywords
 * are first turned into order codes through the remote sold-order-id API in GetOrdeerCode. When
 * that yields nothing, the code falls back to LIKE searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;

namespace jalrero.AliC2MOrderPrint.Dao
{
    /// <summary>
    /// Implements IOrderListDao on top of CommonBaseDao. Apart from billColumnList, the methods
    /// keep no state between calls, and most of them hand Session a where text built by
    /// concatenation. Some Session calls pass values as {0}-style arguments instead.
    /// </summary>
    public class OrderListDao : CommonBaseDao, jalrero.AliC2MOrderPrint.IDao.IOrderListDao, Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// Column metadata from bill_column. GetOrderListColumnAndData and GetUniteBillorderList
        /// each reload it with a 1=1 query, overwrite it and copy the reference into their result.
        /// When the list search calls GetUniteBillorderList (unite mode 2), the list it returns is
        /// the one loaded last.
        /// </summary>
        private IList<Bill_column> billColumnList;
        /// <summary>
        /// The default page size when IxvonexPageCount is not configured.
        /// </summary>
        private int _pageSize = 2000;
        #region IOrderListDao 成员

        /// <summary>
        /// 根据id获取订单详细
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // Builds the detail from two independent queries: the order by primary key, and its
            // products by the bill_order_id foreign key with orderId passed as the {0} argument.
            // An unknown id still yields a detail object whose order part is whatever
            // GetEntityByKey returns.
            OrderAndProductDetailEntity detail = new OrderAndProductDetailEntity();
            Bill_order order = Session.GetEntityByKey<Bill_order>(orderId);
            IList<Bill_orderProduct> productList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);

            detail.billOrder = order;
            detail.billOrderProductList = productList;

            return detail;
        }

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Reloads the stored order and copies onto it only the remark, logistics, receiver,
            // invoice, buyer-custom and print-template fields below. Every other column of the
            // stored row, such as state or amounts, keeps its stored value, so this method cannot
            // change them.
            Bill_order upBillOrder = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (upBillOrder != null)
            {
                upBillOrder.Orderremark = billOrder.Orderremark;
                upBillOrder.Orderremarkflag = billOrder.Orderremarkflag;
                upBillOrder.Logisticscompanyid = billOrder.Logisticscompanyid;
                upBillOrder.Logisticscompany = billOrder.Logisticscompany;
                upBillOrder.Logisticsno = billOrder.Logisticsno;
                upBillOrder.Receivername = billOrder.Receivername;
                upBillOrder.Receivermobile = billOrder.Receivermobile;
                upBillOrder.Receiverdistrict = billOrder.Receiverdistrict;
                upBillOrder.Receiverdistrictid = billOrder.Receiverdistrictid;
                upBillOrder.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                upBillOrder.Receiverphone = billOrder.Receiverphone;
                upBillOrder.Receiverzip = billOrder.Receiverzip;
                #region
                upBillOrder.Sellercompany = billOrder.Sellercompany;
                upBillOrder.Invoicename = billOrder.Invoicename;
                upBillOrder.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;
                upBillOrder.Buyercustom1 = billOrder.Buyercustom1;
                upBillOrder.Buyercustom2 = billOrder.Buyercustom2;
                upBillOrder.Buyercustom3 = billOrder.Buyercustom3;
                upBillOrder.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                upBillOrder.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
                #endregion
            }
            try
            {
                // Any failure from the update is replaced by a new generic Exception carrying
                // 保存失败, so the caller loses the original exception type and message.
                Session.UpdateByKey<Bill_order>(upBillOrder);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }

            // Returns the reloaded entity with the copied fields, not the object the caller passed
            // in.
            return upBillOrder;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="bill_order"></param>
        /// <returns></returns>
        public void SaveOrder(Bill_order bill_order)
        {
            try
            {
                // Hands the caller's entity straight to UpdateByKey without reloading it first,
                // unlike SaveOrderDetail. Failures are wrapped into 保存失败 the same way.
                Session.UpdateByKey<Bill_order>(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }

        /// <summary>
        /// 保存产品明细
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            try
            {
                // Same pattern for a single product row: the caller's object is updated by key,
                // and any failure becomes a generic 保存失败 exception.
                Session.UpdateByKey<Bill_orderProduct>(product);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }


        /// <summary>
        /// 保存产品简称
        /// </summary>
        /// <param name="orderProductShortName"></param>
        /// <returns></returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            // A null or empty short name counts as nothing to save and is reported as success
            // without touching either table.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }

            #region
            IList<Bill_itemShortName> itemShortNameList = new List<Bill_itemShortName>();
            IList<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();

            // The product code is the match key when it is present; otherwise the item name is.
            // Short-name rows are matched on Code or itemName, and order products on outerCode or
            // ProductName. One short name therefore spreads to every order line with that code or
            // name: Code A1 updates every bill_orderProduct whose outerCode is A1.
            if (string.IsNullOrEmpty(orderProductShortName.Code))
            {
                itemShortNameList = Session.GetEntityListByWhere<Bill_itemShortName>("itemName='" + SqlEscape(orderProductShortName.Itemname) + "'");
                orderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("ProductName='" + SqlEscape(orderProductShortName.Itemname) + "'");
            }
            else
            {
                itemShortNameList = Session.GetEntityListByWhere<Bill_itemShortName>("Code='" + SqlEscape(orderProductShortName.Code) + "'");
                orderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("outerCode='" + SqlEscape(orderProductShortName.Code) + "'");
            }
            // These product updates run outside any try block, so a failure here propagates to the
            // caller before the short-name table is written.
            if(orderProductList.Count>0)
            {
                foreach (Bill_orderProduct orderProduct in orderProductList)
                {
                    orderProduct.Shorttitle = orderProductShortName.Itemshortname;
                    Session.UpdateByKey<Bill_orderProduct>(orderProduct);
                }

            }

            // When short-name rows already exist, the loop returns on its first iteration. Only
            // the first matching row gets the new name and modify time. The method returns true
            // after that update, or false with the message logged if the update throws.
            if (itemShortNameList != null && itemShortNameList.Count > 0)
            {
                //修改
                foreach (Bill_itemShortName itemShortName in itemShortNameList)
                {
                    itemShortName.Itemshortname = orderProductShortName.Itemshortname;
                    itemShortName.Modifytime = DateTime.Now;
                    try
                    {
                        Session.UpdateByKey<Bill_itemShortName>(itemShortName);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                        return false;
                    }
                }

            }
            //保存
            try
            {
                // Reached only when no short-name row matched: the caller's entity is stamped with
                // the local time and inserted as a new row. An insert failure is logged and
                // reported as false.
                orderProductShortName.Modifytime = DateTime.Now;
                Session.Insert<Bill_itemShortName>(orderProductShortName);
                return true;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                return false;
            }
            #endregion
        }
        /// <summary>
        /// 查询订单列表的列和数据.
        /// </summary>
        /// <param name="searchEntity"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchEntity)
        {
            #region 自定义条件
            // Picks the grid layout for the tab: orderState selects a gridCode in bill_gridColumn.
            // Values -1 and 5 share the SY layout, and any value not listed, such as 6 to 12, gets
            // the DFH layout, even though the state filter below gives 6 to 12 their own state
            // clauses.
            string whereSql = string.Empty;

            switch (searchEntity.orderState)
            {
                case -1:
                    whereSql += "gridCode = 'SY'";//所有
                    break;
                case 0:
                    whereSql += "gridCode = 'DFH'"; //买家已付款, 等待卖家发货
                    break;
                case 1:
                    whereSql += "gridCode = 'DFK'";//卖家已发货, 等待买家确认收货
                    break;
                case 2:
                    whereSql += "gridCode = 'YFH'";//买家已确认收货，交易成功
                    break;
                case 3:
                    whereSql += "gridCode = 'TKZ'";//交易中的订单
                    break;
                case 4:
                    whereSql += "gridCode = 'DPJ'";//交易成功 待评价
                    break;
                case 5:
                    whereSql += "gridCode = 'SY'";//废弃订单
                    break;
                default:
                    whereSql += "gridCode = 'DFH'";//待发货
                    break;
            }
            // Sorting by sortIndex gives the left-to-right display order of the grid columns.
            whereSql += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(whereSql);
            #endregion


            #region 动态修改table columnname
            // Loads every bill_column row into the shared field; the result below carries it
            // unchanged unless the unite step reloads it.
            this.billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1");
            #endregion


            #region 搜索
            // Each filter placed before the isDelete clause must end with "and ", and each one
            // after it must begin with " and ". The isDelete clause is always appended and carries
            // no and of its own, so it closes the chain. A new filter has to follow the convention
            // for its position, or the SQL gets a dangling or missing and.
            string billOrderWhere = string.Empty;

            #region 根据条件组合sql

            //店铺
            if (searchEntity.shopId != 0)
            {
                // shopId 0 means all shops. It is an int, so it is concatenated without quotes.
                billOrderWhere += " shopId = " + searchEntity.shopId + " and ";
            }

            //状态
            switch (searchEntity.orderState)
            {
                // orderState is the screen's tab number, not the stored state. Tab 0 filters state
                // 1, tab 1 state 0, tab 2 state 2, tab 3 state 5, and tab 4 state 3 with
                // appraiseState 0 or 1. Tabs 6 to 12 pass through as the same number. Tab 5 adds
                // no state clause and instead selects deleted rows below; -1 adds none.
                case 0:
                    billOrderWhere += " state = 1 and ";
                    break;
                case 1:
                    billOrderWhere += " state = 0 and ";
                    break;
                case 2:
                    billOrderWhere += " state = 2 and ";
                    break;
                case 3:
                    billOrderWhere += " state = 5 and ";
                    break;
                case 4:
                    billOrderWhere += " state = 3 and (appraiseState = 0 or appraiseState = 1) and ";
                    break;
                case 6:
                    billOrderWhere += " state = 6 and ";
                    break;
                case 7:
                    billOrderWhere += " state = 7 and ";
                    break;
                case 8:
                    billOrderWhere += " state = 8 and ";
                    break;
                case 9:
                    billOrderWhere += " state = 9 and ";
                    break;
                case 10:
                    billOrderWhere += " state = 10 and ";
                    break;
                case 11:
                    billOrderWhere += " state = 11 and ";
                    break;
                case 12:
                    billOrderWhere += " state = 12 and ";
                    break;
                case -1:
                    break; //全部订单不加状态子句
            }

            //打印状态
            switch (searchEntity.printState)
            {
                // printState 0 means neither slip printed, 1 logistics only, 2 delivery only and 3
                // both. A NULL flag counts as not printed, hence the is null alternatives. A value
                // of -1, or any unlisted value, adds nothing.
                case 0:
                    billOrderWhere += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 1:
                    billOrderWhere += "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 2:
                    billOrderWhere += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case 3:
                    billOrderWhere += "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                case -1:
                    break;
            }

            //时间范围
            switch (searchEntity.orderTimeValue)
            {
                // Values -2, -1, 0, 4, 5 and any unlisted value add no time filter. Values 1, 3, 7
                // and 15 filter TradeTime over 1, 3, 7 and 15 days, and 2, 6, 14 and 30 filter
                // payTime over 1, 3, 7 and 15 days. The bound is TaobaoTime minus the days,
                // formatted as a date with no time part. With the clock on the 10th and value 3,
                // the bound becomes TradeTime > the 7th.
                case -2:
                    break;
                case -1:
                    break;
                case 0:
                    break;
                case 1:
                    billOrderWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 2:
                    billOrderWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 3:
                    billOrderWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    billOrderWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 7:
                    billOrderWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 14:
                    billOrderWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 15:
                    //最近15天
                    billOrderWhere += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";

                    break;
                case 30:
                    //付款时间最近15天
                    billOrderWhere += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
            }

            //关键词
            if (!string.IsNullOrEmpty(searchEntity.keyWord))
            {
                // The regex looks for any character in U+4E00 to U+9FA5. A keyword with no comma,
                // or with any such character, is searched as one term. A keyword with a comma
                // after its first character and no such character is split into a batch of codes.
                // A keyword that starts with a comma and has no such character matches neither
                // branch and adds no keyword filter.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]+");
                if (searchEntity.keyWord.IndexOf(",") < 0 || regex.IsMatch(searchEntity.keyWord))
                {
                    string whereOrderCode = string.Empty;
                    // Han-led keywords of at most five characters (IsHanZi) and valid mobile
                    // numbers (IsHandset) are first resolved through the platform API. The local
                    // query only narrows orders by surname or by the last two mobile digits, so
                    // that GetOrdeerCode knows which shop ids to ask. For 13812345678,
                    // Substring(9, 2) gives 78 and the narrowing is like '%78%'.
                    if (IsHanZi(searchEntity.keyWord) || IsHandset(searchEntity.keyWord))
                    {
                        //获取订单编号列表
                        string whereName = string.Empty;
                        if (IsHandset(searchEntity.keyWord))
                        {
                            whereName = "(receiverMobile like '%" + searchEntity.keyWord.Substring(9, 2) + "%')";//某月手机号
                        }
                        else
                        {
                            whereName = "(receiverName like '%" + searchEntity.keyWord.Substring(0, 1) + "%')";//姓
                        }
                        IList<Bill_order> orderlist = Session.GetEntityListByWhere<Bill_order>(whereName, null);
                        whereOrderCode = GetOrdeerCode(orderlist, searchEntity.keyWord);
                    }

                    // When the API returned order codes, that code list replaces the text search
                    // entirely. Otherwise the keyword is matched with LIKE against nine columns,
                    // plus productSellPropertys when that column exists.
                    if (!string.IsNullOrEmpty(whereOrderCode))
                    {
                        billOrderWhere += (whereOrderCode + " and ");
                    }
                    else
                    {
                        //买家昵称、快递单号、订单编号、产品、、快递公司

                        billOrderWhere += "(buyerNick like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderWhere += " or logisticsNo like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderWhere += " or orderCode like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderWhere += " or Productname like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderWhere += " or Outercode like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderWhere += " or logisticscompany like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderWhere += " or receiverName like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderWhere += " or receiverMobile like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderWhere += " or receiverstreetaddress like '%" + SqlEscape(searchEntity.keyWord) + "%' ";

                        //如果数据库字段不存在，则忽略
                        string strSql = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                        // The INFORMATION_SCHEMA lookup runs on every such search. The column is
                        // added only when the scalar comes back as exactly productSellPropertys.
                        if (Session.ExecuteScalarToString(strSql) == "productSellPropertys")
                        {
                            billOrderWhere += " or productSellPropertys like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        }

                        billOrderWhere += " ) and ";
                    }
                }
                else if (searchEntity.keyWord.IndexOf(",") > 0 && !regex.IsMatch(searchEntity.keyWord))
                {
                    //搜索内容中是“非汉字”，且采用“逗号”分隔时，进行批量搜索
                    string codesString = "";
                    // Empty pieces from doubled or trailing commas are skipped. For example,
                    // A1,,B2, yields 'A1','B2', and that one list is tested against orderCode,
                    // Outercode and logisticsNo.
                    var codes = searchEntity.keyWord.Split(new char[] { ',' });
                    foreach (var item in codes)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            codesString += "'";
                            codesString += SqlEscape(item);
                            codesString += "',";
                        }
                    }
                    // Trim drops the final comma left by the loop.
                    codesString = codesString.Trim(new char[] { ',' });
                    //根据订单号，产品编号，或订单编号进行查询
                    billOrderWhere += (" (orderCode in (" + codesString + ") or Outercode in(" + codesString + ") or logisticsNo in (" + codesString + ") )and  ");
                }
            }

            //标记废弃
            if (searchEntity.orderState == 5)
            {
                // Tab 5 lists only deleted orders, in any state, since it set no state clause. Tab
                // -1 lists deleted and live orders, and every other tab lists live ones only.
                billOrderWhere += " isDelete = 1 ";
            }
            else if (searchEntity.orderState == -1)
            {
                billOrderWhere += " (isDelete = 0 or isDelete = 1) "; //全部订单
            }
            else
            {
                billOrderWhere += " isDelete = 0 ";
            }

            #region IM类型
            if (searchEntity.shipCompanyId != -1)
            {
                // shipCompanyId is compared with buyerIMType, the column that UpdateOrderCompanyId
                // writes; -1 turns this filter off.
                billOrderWhere += " and buyerIMType=" + searchEntity.shipCompanyId + " ";
            }
            #endregion

            //是否合并
            if (searchEntity.unite == 2)  //合并
            {
                // Unite mode 2 hides orders that GetUniteBillorderList groups as shipments to the
                // same receiver, by excluding their order codes. That call runs its own grid and
                // column queries and replaces billColumnList. If it finds no groups, no clause is
                // added.
                OrderGridColumnAndDataEntity uniteEntity = GetUniteBillorderList(searchEntity.shopId);
                if (uniteEntity != null)
                {
                    if (uniteEntity.billOrderList != null && uniteEntity.billOrderList.Count > 0)
                    {
                        StringBuilder unitesql = new StringBuilder();
                        foreach (Bill_order order in uniteEntity.billOrderList)
                        {
                            unitesql.Append("'" + SqlEscape(order.Ordercode) + "',");
                        }
                        billOrderWhere += (" and orderCode not in(" + unitesql.ToString().Trim(new char[] { ',' }) + ") ");
                    }
                }
            }
            else if (searchEntity.unite == 3) //有留言过滤
            {
                billOrderWhere += " and buyerMessage <>'' or buyerMessage<>null ";
            }
            else if (searchEntity.unite == 4) //无留言过滤
            {
                billOrderWhere += " and (buyerMessage='' or buyerMessage is null) ";
            }
            else if (searchEntity.unite == 5)  //多件过滤
            {
                // nums is the item count: mode 5 keeps orders with more than one item and mode 6
                // those with exactly one. Unite values not listed add nothing.
                billOrderWhere += " and nums > 1 "; //商品数量
            }
            else if (searchEntity.unite == 6)  //单件过滤
            {
                billOrderWhere += " and nums = 1 "; //商品数量
            }

            //收货地址查询
            string addressWhere = string.Empty;
            // dicProvinceId is keyed by bool, so it holds at most one include list (true) and one
            // exclude list (false), each a comma-separated string of province ids. For example,
            // {true: "11,12"} appends and receiverprovinceid in ('11','12').
            Dictionary<bool, string> provinceIdDic = searchEntity.dicProvinceId;
            if (provinceIdDic != null && provinceIdDic.Count > 0)
            {
                string provinceString = string.Empty;
                foreach (var pidDict in provinceIdDic)
                {
                    if (pidDict.Key)
                    {
                        addressWhere += " and receiverprovinceid in ";
                    }
                    else
                    {
                        addressWhere += " and receiverprovinceid not in ";
                    }
                    // Empty items are skipped, and each id is quoted as text before being joined.
                    var provides = pidDict.Value.Split(new char[] { ',' });
                    foreach (var item in provides)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            provinceString += "'" + SqlEscape(item) + "',";
                        }
                    }
                    // provinceString is cleared after each entry, so each list holds only its own
                    // ids.
                    addressWhere += "(" + provinceString.Trim(new char[] { ',' }) + ") ";
                    provinceString = string.Empty;
                }
            }
            // The address fragments begin with " and ", so they can only follow the isDelete
            // clause.
            billOrderWhere += addressWhere;
            #endregion

            #region 订单排序方式（弃拉黑 改成 排序）
            // combinationSort "0" uses the user's saved SortColumn and SortType from user config,
            // falling back to sortingStyle when no column is saved. "1" and unlisted values add no
            // ORDER BY. "2" sorts by product name, then sell properties when that column exists,
            // then item count.
            switch (searchEntity.combinationSort)
            {
                case "0"://根据用户定制的排序
                    string strOrderby = string.Empty;
                    string strSortType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "AliC2MOrderPrint", "SortType", "");
                    if (string.IsNullOrEmpty(strSortType))
                    {
                        // An empty SortType defaults to ASC, and the same direction is applied to
                        // every configured column.
                        strSortType = "ASC";
                    }
                    string strSortColumn = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "AliC2MOrderPrint", "SortColumn", "");
                    if (!string.IsNullOrEmpty(strSortColumn))
                    {
                        strOrderby = "order by ";
                        // SortColumn "TradeTime,payTime," with no SortType gives order by
                        // TradeTime ASC,payTime ASC; the Trim after the branch removes the final
                        // comma. The clause before this one always ends in a space, which is why
                        // order by can be appended without one.
                        if (strSortColumn.Contains(","))
                        {
                            var strSortColumns = strSortColumn.Trim(new char[] { ',' }).Split(new char[] { ',' });
                            if (strSortColumns != null && strSortColumns.Length > 0)
                            {
                                foreach (var item in strSortColumns)
                                {
                                    if (!string.IsNullOrEmpty(item))
                                    {
                                        strOrderby += (item + " " + strSortType + ",");
                                    }
                                }
                            }
                        }
                        else
                        {
                            strOrderby += (strSortColumn + " " + strSortType);
                        }
                        strOrderby = strOrderby.Trim(new char[] { ',' });
                        billOrderWhere += strOrderby;
                    }
                    else
                    {
                        // sortingStyle picks a single column, always descending. A value outside 0
                        // to 6 adds no ORDER BY.
                        switch (searchEntity.sortingStyle)
                        {
                            case 0:
                                //按下单时间倒序排列
                                billOrderWhere += "order by TradeTime DESC";
                                break;
                            case 1:
                                //按买家付款时间
                                billOrderWhere += "order by payTime DESC";
                                break;
                            case 2:
                                //按支付方式
                                billOrderWhere += "order by payAcountType DESC";
                                break;
                            case 3:
                                //收件地址排序
                                billOrderWhere += "order by receiverDistrict DESC";
                                break;
                            case 4:
                                //发送方式
                                billOrderWhere += "order by shippingType DESC";
                                break;
                            case 5:
                                //物流单打印状态
                                billOrderWhere += "order by isLogisticsPrinted DESC";
                                break;
                            case 6:
                                //送货单打印状态
                                billOrderWhere += "order by isDeliveryPrinted DESC";
                                break;
                        }

                    }
                    break;
                case "1":
                    break;
                case "2"://按品名/规格排序
                    billOrderWhere += " order by productName";
                    if (Session.ExecuteScalarToString("select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'") == "productSellPropertys")
                    {
                        billOrderWhere += ",productSellPropertys";
                    }
                    billOrderWhere += ",nums ";
                    break;               
            }
            #endregion           

            #region 数据源
            IList<Bill_order> billOrderList = null;
            // The page size comes from user config. A parsed value of 0 falls back to _pageSize,
            // the same rule GetTotalPageCount applies.
            int ixvonexPageCount = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "IxvonexPage", "IxvonexPageCount", ""));
            if (ixvonexPageCount == 0)
            {
                ixvonexPageCount = _pageSize;
            }
            // pageNum selects the page of the filtered and sorted result, and ixvonexPageCount
            // rows are returned per page.
            billOrderList = Session.GetEntityListByWhere<Bill_order>(billOrderWhere, new object[0], searchEntity.pageNum, ixvonexPageCount, true);

            #endregion
            #endregion

            // The result bundles the grid layout, the page of orders and the bill_column metadata.
            // The grid list follows the gridCode chosen at the start, not the state filter.
            OrderGridColumnAndDataEntity orderColumnAndData = new OrderGridColumnAndDataEntity();

            orderColumnAndData.billGridColumnList = billGridColumnList;
            orderColumnAndData.billOrderList = billOrderList;
            orderColumnAndData.billColumnList = billColumnList;

            return orderColumnAndData;
        }

        /// <summary>
        /// 获取总页数
        /// </summary>
        /// <param name="searchEntity"></param>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            // Repeats the list search's filter building as a Count(id) query, with no ORDER BY and
            // no grid lookup. Its clauses must be kept in step with GetOrderListColumnAndData, or
            // the page count will not match the pages that method returns.
            string billOrderCountSql = string.Empty;
            billOrderCountSql = "select Count(id) from bill_order where ";

            #region 根据条件组合sql
            //店铺
            if (searchEntity.shopId != 0)
            {
                billOrderCountSql += " shopId = " + searchEntity.shopId + " and ";
            }

            //状态
            switch (searchEntity.orderState)
            {
                // Same tab-to-state mapping as the list search: tab 0 filters state 1, tab 1 state
                // 0, tab 3 state 5, and tab 4 state 3 with appraiseState 0 or 1.
                case 0:
                    billOrderCountSql += " state = 1 and ";
                    break;
                case 1:
                    billOrderCountSql += " state = 0 and ";
                    break;
                case 2:
                    billOrderCountSql += " state = 2 and ";
                    break;
                case 3:
                    billOrderCountSql += " state = 5 and ";
                    break;
                case 4:
                    billOrderCountSql += " state = 3 and (appraiseState = 0 or appraiseState = 1) and ";
                    break;
                case 6:
                    billOrderCountSql += " state = 6 and ";
                    break;
                case 7:
                    billOrderCountSql += " state = 7 and ";
                    break;
                case 8:
                    billOrderCountSql += " state = 8 and ";
                    break;
                case 9:
                    billOrderCountSql += " state = 9 and ";
                    break;
                case 10:
                    billOrderCountSql += " state = 10 and ";
                    break;
                case 11:
                    billOrderCountSql += " state = 11 and ";
                    break;
                case 12:
                    billOrderCountSql += " state = 12 and ";
                    break;
                case -1:
                    break; //全部订单不加状态子句
            }

            //打印状态
            switch (searchEntity.printState)
            {
                case 0:
                    billOrderCountSql += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 1:
                    billOrderCountSql += "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case 2:
                    billOrderCountSql += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case 3:
                    billOrderCountSql += "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                case -1:
                    break;
            }

            //时间范围
            switch (searchEntity.orderTimeValue)
            {
                case -2:
                    break;
                case -1:
                    break;
                case 0:
                    break;
                case 1:
                    billOrderCountSql += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 2:
                    billOrderCountSql += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 3:
                    billOrderCountSql += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    billOrderCountSql += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 7:
                    billOrderCountSql += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 14:
                    billOrderCountSql += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case 15:
                    //最近15天
                    billOrderCountSql += "TradeTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";

                    break;
                case 30:
                    //付款时间最近15天
                    billOrderCountSql += "payTime > '" + Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
            }

            //关键词
            if (!string.IsNullOrEmpty(searchEntity.keyWord))
            {
                // Same keyword routing as the list search, including the platform lookup for names
                // and mobiles and the comma batch for codes, so both methods make the same remote
                // calls.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]+");
                if (searchEntity.keyWord.IndexOf(",") < 0 || regex.IsMatch(searchEntity.keyWord))
                {
                    string whereOrderCode = string.Empty;
                    if (IsHanZi(searchEntity.keyWord) || IsHandset(searchEntity.keyWord))
                    {
                        //获取订单编号列表
                        string whereName = string.Empty;
                        if (IsHandset(searchEntity.keyWord))
                        {
                            whereName = "(receiverMobile like '%" + searchEntity.keyWord.Substring(9, 2) + "%')";//某月手机号
                        }
                        else
                        {
                            whereName = "(receiverName like '%" + searchEntity.keyWord.Substring(0, 1) + "%')";//姓
                        }
                        IList<Bill_order> orderlist = Session.GetEntityListByWhere<Bill_order>(whereName, null);
                        whereOrderCode = GetOrdeerCode(orderlist, searchEntity.keyWord);
                    }

                    if (!string.IsNullOrEmpty(whereOrderCode))
                    {
                        billOrderCountSql += (whereOrderCode + " and ");
                    }
                    else
                    {
                        //买家昵称、快递单号、订单编号、产品、、快递公司

                        billOrderCountSql += "(buyerNick like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderCountSql += " or logisticsNo like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderCountSql += " or orderCode like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderCountSql += " or Productname like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderCountSql += " or Outercode like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderCountSql += " or logisticscompany like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderCountSql += " or receiverName like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderCountSql += " or receiverMobile like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        billOrderCountSql += " or receiverstreetaddress like '%" + SqlEscape(searchEntity.keyWord) + "%' ";

                        //如果数据库字段不存在，则忽略
                        string strSql = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                        if (Session.ExecuteScalarToString(strSql) == "productSellPropertys")
                        {
                            billOrderCountSql += " or productSellPropertys like '%" + SqlEscape(searchEntity.keyWord) + "%'";
                        }

                        billOrderCountSql += " ) and ";
                    }
                }
                else if (searchEntity.keyWord.IndexOf(",") > 0 && !regex.IsMatch(searchEntity.keyWord))
                {
                    //搜索内容中是“非汉字”，且采用“逗号”分隔时，进行批量搜索
                    string codesString = "";
                    var codes = searchEntity.keyWord.Split(new char[] { ',' });
                    foreach (var item in codes)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            codesString += "'";
                            codesString += SqlEscape(item);
                            codesString += "',";
                        }
                    }
                    codesString = codesString.Trim(new char[] { ',' });
                    //根据订单号，产品编号，或订单编号进行查询
                    billOrderCountSql += ("(orderCode in (" + codesString + ") or Outercode in(" + codesString + ") or logisticsNo in (" + codesString + ") )and  ");
                }
            }

            //标记废弃
            if (searchEntity.orderState == 5)
            {
                billOrderCountSql += " isDelete = 1 ";
            }
            else if (searchEntity.orderState == -1)
            {
                billOrderCountSql += " (isDelete = 0 or isDelete = 1 )"; //全部订单
            }
            else
            {
                billOrderCountSql += " isDelete = 0 ";
            }

            //是否合并
            if (searchEntity.unite == 2)  //合并
            {
                // Mode 2 runs the full merge-group search again just to collect the order codes to
                // exclude from the count.
                OrderGridColumnAndDataEntity uniteEntity = GetUniteBillorderList(searchEntity.shopId);
                if (uniteEntity != null)
                {
                    if (uniteEntity.billOrderList != null && uniteEntity.billOrderList.Count > 0)
                    {
                        StringBuilder unitesql = new StringBuilder();
                        foreach (Bill_order order in uniteEntity.billOrderList)
                        {
                            unitesql.Append("'" + SqlEscape(order.Ordercode) + "',");
                        }
                        billOrderCountSql += ("and orderCode not in(" + unitesql.ToString().Trim(new char[] { ',' }) + ") ");
                    }
                }
            }
            else if (searchEntity.unite == 3) //有留言过滤
            {
                billOrderCountSql += " and buyerMessage <>'' or buyerMessage<>null ";
            }
            else if (searchEntity.unite == 4) //无留言过滤
            {
                billOrderCountSql += " and (buyerMessage='' or buyerMessage is null) ";
            }
            else if (searchEntity.unite == 5)  //多件过滤
            {
                billOrderCountSql += " and nums > 1 "; //商品数量
            }
            else if (searchEntity.unite == 6)  //单件过滤
            {
                billOrderCountSql += " and nums = 1 "; //商品数量
            }

            #region IM类型
            if (searchEntity.shipCompanyId != -1)
            {
                billOrderCountSql += " and buyerIMType=" + searchEntity.shipCompanyId + " ";
            }
            #endregion
            //收货地址查询
            string addressWhere = string.Empty;
            Dictionary<bool, string> provinceIdDic = searchEntity.dicProvinceId;
            if (provinceIdDic != null && provinceIdDic.Count > 0)
            {
                string provinceString = string.Empty;
                foreach (var pidDict in provinceIdDic)
                {
                    if (pidDict.Key)
                    {
                        addressWhere += " and receiverprovinceid in ";
                    }
                    else
                    {
                        addressWhere += " and receiverprovinceid not in ";
                    }
                    var provides = pidDict.Value.Split(new char[] { ',' });
                    foreach (var item in provides)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            provinceString += "'" + SqlEscape(item) + "',";
                        }
                    }
                    addressWhere += "(" + provinceString.Trim(new char[] { ',' }) + ") ";
                    provinceString = string.Empty;
                }
            }
            billOrderCountSql += addressWhere;
            #endregion
            // orderCount is filled from the count query before the page size is read, so the
            // caller gets it even when it is zero.
            orderCount=Session.ExecuteScalarToInt(billOrderCountSql);
            // Same page-size rule as the list search: a parsed 0 becomes _pageSize.
            int ixvonexPageCount = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "IxvonexPage", "IxvonexPageCount", ""));
            if (ixvonexPageCount == 0)
            {
                ixvonexPageCount = _pageSize;
            }
            var totalPageCount = 0;
            // Ceiling division. With 2000 per page, 4500 orders give 4500 / 2000 = 2 with
            // remainder 500, so 3 pages. Exactly 4000 orders give 2 pages, and zero orders give 0.
            if (orderCount > 0)
            {
                totalPageCount = orderCount / ixvonexPageCount;
                if (orderCount % ixvonexPageCount > 0)
                {
                    totalPageCount++;
                }
            }

            return totalPageCount;
        }

        /// <summary>
        /// 根据高级搜索条件查询订单
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {    
            #region 搜索
            #region 根据条件组合sql
            // Advanced search returns every matching order at once, with no paging or grid data.
            // Each active condition appends a clause ending in "and ", and the final isDelete
            // clause, which accepts both deleted and live rows, closes the chain.
            string whereSql = string.Empty;

            //店铺
            if (highSearchCondition.shopId != 0)
            {
                whereSql += " shopId = " + highSearchCondition.shopId + " and ";
            }

            //支付类型
            if (highSearchCondition.payType != -1)
            {
                // payType -1 means any payment type; any other value is compared with
                // payAcountType directly.
                whereSql += " payAcountType = " + highSearchCondition.payType + " and ";
            }

            //状态
            switch (highSearchCondition.orderState)
            {
                // Unlike the tab search, orderState here is the stored state itself: 0 to 12
                // filter that state directly, and -1 or any other value adds nothing.
                case 0:
                    whereSql += " state = 0 and ";
                    break;
                case 1:
                    whereSql += " state = 1 and ";
                    break;
                case 2:
                    whereSql += " state = 2 and ";
                    break;
                case 3:
                    whereSql += " state = 3 and ";
                    break;
                case 4:
                    whereSql += " state = 4 and ";
                    break;
                case 5:
                    whereSql += " state = 5 and ";
                    break;
                case 6:
                    whereSql += " state = 6 and ";
                    break;
                case 7:
                    whereSql += " state = 7 and ";
                    break;
                case 8:
                    whereSql += " state = 8 and ";
                    break;
                case 9:
                    whereSql += " state = 9 and ";
                    break;
                case 10:
                    whereSql += " state = 10 and ";
                    break;
                case 11:
                    whereSql += " state = 11 and ";
                    break;
                case 12:
                    whereSql += " state = 12 and ";
                    break;
                case -1:
                    break; //全部订单不加状态子句
            }

            //退款状态
            if (highSearchCondition.refundState != -2)
            {
                // refundState uses -2, not -1, as its no-filter value, so -1 is filtered like any
                // other state.
                whereSql += " refundState = " + highSearchCondition.refundState + " and ";
            }

            //物流单打印状态
            if (highSearchCondition.expressPrintState != -1)
            {
                // For the logistics, bill-of-loading and delivery flags, 1 matches printed rows.
                // Any other value except -1 matches unprinted rows, counting NULL as unprinted.
                if (highSearchCondition.expressPrintState == 1)
                {
                    whereSql += "isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ";
                }
                else
                {
                    whereSql += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                }
            }

            //发货单打印状态
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    whereSql += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ";
                }
                else
                {
                    whereSql += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                }
            }

            //送货单打印状态
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    whereSql += "isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ";
                }
                else
                {
                    whereSql += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                }
            }
            
            //评价状态
            if (highSearchCondition.evaluateState == 0)
            {
                // evaluateState 0 keeps appraiseState 0 or 1, 1 keeps 2 or 3, and any other value
                // adds nothing.
                whereSql += " (appraiseState = 0 or appraiseState =1) and ";
            }
            else if (highSearchCondition.evaluateState == 1)
            {
                whereSql += " (appraiseState = 3 or appraiseState=2 ) and ";
            }

            //订单备注
            if (highSearchCondition.remarkColor > 0)
            {
                // remarkColor above 0 matches that flag exactly. 0 matches no flag, including
                // NULL, and a negative value adds nothing.
                whereSql += " orderRemarkFlag= " + highSearchCondition.remarkColor + " and ";
            }
            else if (highSearchCondition.remarkColor == 0)
            {
                whereSql += " (orderRemarkFlag=0 or orderRemarkFlag is null)  and ";
            }

            //单据类型
            if (highSearchCondition.orderType > 0)
            {
                // orderType 0 or below adds no billtype filter.
                whereSql += " billtype=" + highSearchCondition.orderType + " and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                // Text fields like this one are contains-matches: the escaped value is wrapped in
                // % on both sides.
                whereSql += " orderCode like '%" + SqlEscape(highSearchCondition.orderCode) + "%' and ";
            }

            //买家昵称
            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                whereSql += " buyerNick like '%" + SqlEscape(highSearchCondition.buyerNick) + "%' and ";
            }

            //产品名称
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                whereSql += " productName like '%" + SqlEscape(highSearchCondition.productName) + "%' and ";
            }

            //产品编号
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                whereSql += " outerCode like '%" + SqlEscape(highSearchCondition.productCode) + "%' and ";
            }

            //收件人姓名
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                string whereOrderCode = string.Empty;
                // A Han-led name of at most five characters goes through the platform lookup.
                // Local orders are narrowed by its first character to find the shops to ask. Codes
                // that come back replace the name filter; otherwise the name itself is matched
                // with LIKE.
                if (IsHanZi(highSearchCondition.receiverName))
                {
                    IList<Bill_order> orderlist = Session.GetEntityListByWhere<Bill_order>(" receiverName like '%" + SqlEscape(highSearchCondition.receiverName.Substring(0, 1)) + "%' ", null);
                    whereOrderCode = GetOrdeerCode(orderlist, highSearchCondition.receiverName);
                }
                if (!string.IsNullOrEmpty(whereOrderCode))
                {
                    whereSql += (whereOrderCode + " and ");
                }
                else
                {
                whereSql += " receiverName like '%" + SqlEscape(highSearchCondition.receiverName) + "%' and ";
                }
            }

            //收件人电话
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                string whereOrderCode = string.Empty;
                // A valid mobile number goes through the same platform lookup, with local orders
                // narrowed by its last two digits. If it is not a valid mobile, or nothing comes
                // back, the phone must equal receiverMobile exactly.
                if (IsHandset(highSearchCondition.receiverPhone))
                {
                    IList<Bill_order> orderlist = Session.GetEntityListByWhere<Bill_order>(" (receiverMobile like '%" + highSearchCondition.receiverPhone.Substring(9, 2) + "%')  or receiverMobile like '%" + highSearchCondition.receiverPhone.Substring(9, 2) + "%'", null);
                    whereOrderCode = GetOrdeerCode(orderlist, highSearchCondition.receiverPhone);
                }
                if (!string.IsNullOrEmpty(whereOrderCode))
                {
                    whereSql += (whereOrderCode + " and ");
                }
                else
                {
                whereSql += " (receiverMobile = '" + SqlEscape(highSearchCondition.receiverPhone) + "' or receiverMobile= '" +
                            SqlEscape(highSearchCondition.receiverPhone) + "') and ";
                }
            }

            //送货详细地址
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                whereSql += " receiverStreetAddress like '%" + SqlEscape(highSearchCondition.receiverAddress) + "%' and ";
            }

            //买家留言
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                whereSql += " buyerMessage like '%" + SqlEscape(highSearchCondition.buyerMessage) + "%' and ";
            }

            //支付宝订单
            if (!string.IsNullOrEmpty(highSearchCondition.TradeCode))
            {
                whereSql += " tradeCode like '%" + SqlEscape(highSearchCondition.TradeCode) + "%' and ";
            }

            //付款账号
            if (!string.IsNullOrEmpty(highSearchCondition.paypalAccount))
            {
                whereSql += " payAcount like '%" + SqlEscape(highSearchCondition.paypalAccount) + "%' and ";
            }

            //快递单号
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                whereSql += " logisticsNo like '%" + SqlEscape(highSearchCondition.logisticsNo) + "%' and ";
            }

            //订单备注
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                whereSql += " orderRemark like '%" + SqlEscape(highSearchCondition.sellerRemark) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                whereSql += " receiverDistrict like '%" + SqlEscape(highSearchCondition.addressProvince) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                // The city and district patterns repeat the province in front. Province P with
                // city C gives receiverDistrict like '%P%C%', which requires both in that order. A
                // null province is escaped to null and concatenates as nothing, giving '%%C%'.
                whereSql += " receiverDistrict like '%" + SqlEscape(highSearchCondition.addressProvince) + "%" + SqlEscape(highSearchCondition.addressCity) + "%' and ";
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                whereSql += " receiverDistrict like '%" + SqlEscape(highSearchCondition.addressProvince) + "%" + SqlEscape(highSearchCondition.addressCity) + "%" + SqlEscape(highSearchCondition.addressDistrict) + "%' and ";
            }

            //下单时间
            if (highSearchCondition.orderTimeState != -1)
            {
                // Each time range applies only when its state is not -1. It is inclusive at both
                // ends through between and is formatted to the second.
                whereSql += " TradeTime between '" + highSearchCondition.orderStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.orderEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            //付款时间
            if (highSearchCondition.payTimeState != -1)
            {
                whereSql += " payTime between '" + highSearchCondition.payStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.payEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            //发货时间
            if (highSearchCondition.sendtTimeState != -1)
            {
                whereSql += " deliveryTime between '" + highSearchCondition.sendStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.sendEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            //打印时间
            if (highSearchCondition.printTimeState != -1)
            {
                whereSql += " logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            //省份
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                // Provinces become an OR group of LIKE tests on receiverDistrict; empty items from
                // extra commas are skipped.
                whereSql += "(";
                foreach (string provice in highSearchCondition.Province.Split(','))
                {
                    if (string.IsNullOrEmpty(provice) == false)
                    {
                        whereSql += " receiverDistrict like '%" + SqlEscape(provice) + "%' or ";
                    }
                }
                // Trim() drops the trailing space, then the last 'r' and 'o' are stripped. "...'%x%'
                // or" becomes "...'%x%' ".
                whereSql = whereSql.Trim();
                whereSql = whereSql.TrimEnd('r');
                whereSql = whereSql.TrimEnd('o');
                whereSql += ") and";
            }

            //标记废弃
            whereSql += " (isDelete = 0 or isDelete = 1) ";

            #endregion
            #region 数据源
            // The empty array supplies no {n} arguments, and the flag is passed to Session as
            // given.
            IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>(whereSql, new object[0], true);
            return orderList;
            #endregion
            #endregion
        }


        /// <summary>
        /// 查询时间合拼订单列表的列和数据.
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            #region 自定义条件
          
            // Finds orders that could ship together: live orders in state 1 with no
            // deliveryPrintNo whose receiver name, mobile, district and street address occur on
            // more than one such order. The grid layout is always the DFH one.
            string whereSql = string.Empty;

            whereSql += "gridCode = 'DFH'";//买家已付款, 等待卖家发货
            whereSql += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(whereSql, new object[0], true);
            #endregion


            # region 动态修改table columnname
            // Reloads bill_column into the shared field, overwriting whatever the list search
            // loaded before calling here.
            this.billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], true);
            #endregion 


            #region 数据源
            string billOrderWhere = string.Empty;
            string groupKey = string.Empty;

             #region 根据条件组合sql

            //店铺
            if (shopId != 0)
            {
                // Only the shop filter is optional; the state, deliveryPrintNo and isDelete
                // conditions are always present.
                billOrderWhere += " shopId = " + shopId + " and ";
            }
            //订单状态
            billOrderWhere += " state = 1 and ";
            // Orders whose delivery slip already has a print number are kept out of merge groups.
            billOrderWhere += "deliveryPrintNo is null and ";
            //标记废弃
            billOrderWhere += " isDelete = 0 ";
            #endregion

            IList<Bill_order> billOrderList = new List<Bill_order>();

            //查询订单 
            if (billOrderWhere.Contains("shopId"))
            {
                // This branch runs only when shopId is not 0, since only then does the where text
                // contain shopId. The grouped query returns one row per receiver key shared by
                // more than one order, with the four key columns requested. Each key is then
                // queried again, its values passed as {0} to {3}, to fetch the full orders.
                groupKey = billOrderWhere + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                IList<Bill_order> orderlistDetail = Session.GetEntityListByWhere<Bill_order>(groupKey, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress"}, true);
                if (orderlistDetail != null && orderlistDetail.Count > 0)
                {
                    foreach (Bill_order item in orderlistDetail)
                    {
                        groupKey = billOrderWhere + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        IList<Bill_order> itemList = Session.GetEntityListByWhere<Bill_order>(groupKey, item.Receivername, item.Receivermobile, item.Receiverdistrict, item.Receiverstreetaddress);
                        foreach (Bill_order order in itemList)
                        {
                            billOrderList.Add(order);
                        }
                    }
                }
            }
            else //pos默认查询
            {
                // With shopId 0, the grouping also includes shopid, so orders for the same
                // receiver in different shops are not merged into one group.
                groupKey = billOrderWhere + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> orderlistDetail = Session.GetEntityListByWhere<Bill_order>(groupKey, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress", "shopId" }, true);
                if (orderlistDetail != null && orderlistDetail.Count > 0)
                {
                    foreach (Bill_order item in orderlistDetail)
                    {
                        groupKey = billOrderWhere + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        IList<Bill_order> itemList = Session.GetEntityListByWhere<Bill_order>(groupKey, item.Receivername, item.Receivermobile, item.Receiverdistrict, item.Receiverstreetaddress, item.Shopid);
                        foreach (Bill_order order in itemList)
                        {
                            billOrderList.Add(order);
                        }
                    }
                }
            }
            
            if (billOrderList != null && billOrderList.Count > 0)
            {
                #region 按收件人排序
                Bill_order bo = new Bill_order();
                // The cast succeeds because billOrderList was created as a List above. Sorting by
                // Receivername ascending puts the orders of each group next to each other, unless
                // two groups share a receiver name.
                Reverser<Bill_order> comparer = new Reverser<Bill_order>(bo.GetType(), "Receivername", ReverserInfo.Direction.ASC);
                (billOrderList as List<Bill_order>).Sort(comparer);
                #endregion
            }
            #endregion

            OrderGridColumnAndDataEntity orderColumnAndData = new OrderGridColumnAndDataEntity();

            orderColumnAndData.billGridColumnList = billGridColumnList;
            orderColumnAndData.billOrderList = billOrderList;
            orderColumnAndData.billColumnList = billColumnList;

            return orderColumnAndData;
        }


        /// <summary>
        /// 根据orderCode组查询
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {

            // For codes a and b, the loop builds orderCode in ('a','b',' ; TrimEnd removes the
            // trailing quote and then the comma, and ) closes it as orderCode in ('a','b'). An
            // empty list ends as orderCode in ().
            string strWhere = "orderCode in ('";
            for (int i = 0; i < orderCodes.Count; i++)
            {
                strWhere += SqlEscape(orderCodes[i]) + "','";
            }
            strWhere = strWhere.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(strWhere);
        }


        /// <summary>
        /// 根据ids查询
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {

            // Same string shape as GetOrderListByOrderCodes, with each int id quoted, so [3, 7]
            // gives id in ('3','7'). The ids are ints and are not passed through SqlEscape.
            string strWhere = "id in ('";
            for (int i = 0; i < ids.Count; i++)
            {
                strWhere += ids[i].ToString() + "','";
            }
            strWhere = strWhere.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(strWhere, new object[0], true);
        }

        /// <summary>
        /// 根据OrderCode获取订单产品
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            // The order code is passed as the {0} argument rather than concatenated into the text.
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        /// <summary>
        /// 根据id获取订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            // Selects by a where text on id instead of by key, returning the first match.
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        /// <summary>
        /// 根据物流单号获取订单
        /// </summary>
        /// <param name="logisticNo">物流单号</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // One logistics number can be shared by several orders, hence the list.
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }

        /// <summary>
        /// 批量废弃订单
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            // A null list does nothing. Each id is loaded, flagged Isdelete = 1 and written on its
            // own. A failure is logged with the id and the loop continues, so a batch can be
            // partly applied.
            if (codeList == null) return;

            foreach (int item in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(item);
                    order.Isdelete = 1;
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("废弃订单:" + item.ToString() + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 批量恢复订单
        /// </summary>
        /// <param name="codeList"></param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Sets Isdelete back to 0, with the same per-id loading, logging and
            // continue-on-failure as AbandonOrder.
            if (codeList == null) return;

            foreach (int item in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(item);
                    order.Isdelete = 0;
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("废弃订单:" + item.ToString() + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置物流单或送货单打印状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <param name="isPrinted"></param>
        /// <param name="isLogistisc"></param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Returns false only for a null list. Otherwise it returns true even when some rows
            // failed and were only logged. isLogistisc picks which flag is set, and isPrinted is
            // stored as 1 or 0, the values the printState filters test.
            if (orderIdList == null) return false;

            foreach (int item in orderIdList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(item);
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
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                }
            }

            return true;
        }

        /// <summary>
        /// 根据订单ID获取订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {

            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 获取平台历史订单数量
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="monthCount"></param>
        /// <returns></returns>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // totalCount is always set. monthCount counts orders with tradetime more than three
            // months before the local time, and is computed only when the table has fewer than
            // 50000 rows. Otherwise the caller's ref value is left unchanged.
            string totalSql = "select count(id) from bill_order";
            //总记录数
            totalCount = Session.ExecuteScalarToInt(totalSql);
            //大于5万时不查询
            if (totalCount < 50000)
            {
                //3个月以上记录数
                string monthSql = "select count(id) from bill_order where tradetime <'"  + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss")+ "'";
                monthCount = Session.ExecuteScalarToInt(monthSql);
            }
        }

        /// <summary>
        /// 删除历史订单
        /// </summary>
        public void DelOrder()
        {
            string orderSql = string.Empty;
            string detilSql = string.Empty;
            //查询所有的shopID
            IList<Sys_shop> shoplist = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new int[] { 51 });
            string shopIdStr = string.Empty;
            if (shoplist != null && shoplist.Count > 0)
            {
                foreach (Sys_shop item in shoplist)
                {
                    shopIdStr += (item.Id + ",");
                }
                //开始删除订单
                string strSql = "shopId NOT IN (" + shopIdStr.Trim(new char[] { ',' }) + ")";
                // These orders are loaded only to collect their ids for the product delete. When
                // none match, the method returns before deleting anything.
                IList<Bill_order> billOrderList = Session.GetEntityListByWhere<Bill_order>(strSql);
                string orderIDStr = string.Empty;
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    return;
                }
                foreach (Bill_order item in billOrderList)
                {
                    orderIDStr += (item.Id.ToString()+",");
                }
                if (!string.IsNullOrEmpty(orderIDStr))
                {
                    detilSql = "delete from bill_orderProduct where bill_order_id  in (" + orderIDStr.Trim(new char[] { ',' }) + ")";
                }
                //删除订单子表
                if (!string.IsNullOrEmpty(detilSql))
                {
                    // Products are deleted first, keyed by the collected order ids, then orders by
                    // the same shopId NOT IN condition. Shops 4 and 9, for example, give shopId
                    // NOT IN (4,9).
                    Session.ExecuteNonQuery(detilSql);
                }
                orderSql = "DELETE FROM bill_order WHERE shopId NOT IN (" + shopIdStr.Trim(new char[] { ','}) + ")"; 
                //删除订单主表
                Session.ExecuteNonQuery(orderSql);
            }
            else
            {
                // Product rows are removed before order rows here as well.
                detilSql = "delete from bill_orderProduct";
                orderSql = "delete from bill_order";
                Session.ExecuteNonQuery(detilSql);
                Session.ExecuteNonQuery(orderSql);
            }


        }

        /// <summary>
        /// 获取数据表中指定列名
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private string[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            StringBuilder tablecolumns = new StringBuilder();
            // The column names are read from the DataTable of select * from bill_order, so the
            // whole table is queried just to get them.
            System.Data.DataTable dt = Session.GetDataTable("select * from bill_order");
            if (dt != null)
            {
                foreach (System.Data.DataColumn item in dt.Columns)
                {
                    tablecolumns.Append(item.ColumnName + ",");
                }
            }
            string[] realClumns = null;
            StringBuilder sb = new StringBuilder();
            string[] AllClumns = null;
            // IndexOf(',') > 0 requires at least one column name before a comma.
            if (tablecolumns != null && !string.IsNullOrEmpty(tablecolumns.ToString()) && tablecolumns.ToString().IndexOf(',') > 0)
            {
                AllClumns = tablecolumns.ToString().Trim(new char[] { ',' }).Split(new char[] { ',' });
            }

            if (AllClumns == null || AllClumns.Length < 1)
            {
                // When the read produced no column names, this built-in list stands in so that
                // grid codes can still be matched.
                AllClumns = new string[] { "id", "billType", "shopid", "orderCode", "state", "TradeTime", "buyerAccount", "buyerNick", "buyerName", "buyerAddress", "buyerPhone", 
                            "buyerEmail", "buyerIMTyoe", "buyerMessage", "shippingType", "postFee", "totalFee", "payment", "payAcountType", 
                            "payAcount", "tradeCode", "payTime", "receiverDistrict", "receiverStreetAddress", "receiverZip", "receiverPhone", "receiverMobile", 
                            "logisticsType", "logisticsCompany", "logisticsCompanyid", "logisticsNo",  "deliveryAddress", "deliveryAddressid", "logisticsPickupAddress", "logisticsPickupAddressid",
                            "deliveryTime", "expectedArriveTime", "receiptTime", "appraiseState", "complainState", "modifyTime", "orderRemarkFlag", "orderRemark", "isDelete", "datailUrl",
                            "discountFee", "invoiceName", "isLogisticsPrinted", "logisticsPrintTime", "deliveryPrintTime", "invoiceRequirement", "refundState", "downloadTime", "logisticsPrinter",
                            "logisticsPrintTmpid", "logisticsPrintTmpName", "arriveDays", "productName", "nums", "outerCode", "buyerMemo", "dealType", "isBillofLoadingPrinted", "isTmcMessageProductOK",
                            "shortAddress", "printShopid", "isPackage", "productSellPropertys", "receiverName", "isDeliveryPrinted", "orderType","deliveryPrintNo"};//兼容数据库无表的时候
            }
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                // The result always starts with id, shopid and orderRemarkFlag. It then adds each
                // grid column whose code equals a real column ignoring case, using the table's
                // spelling, and maps printCode to deliveryPrintNo. Names can repeat, for example
                // id when a grid column is id. An empty or null grid list returns null.
                sb.Append("id,shopid,orderRemarkFlag,");
                foreach (Bill_gridColumn grid in billGridColumnList)
                {
                    if (grid != null)
                    {
                        foreach (string ac in AllClumns)
                        {
                            if(ac.ToLower()==grid.Columncode.ToLower())
                            {
                                sb.Append(ac + ",");
                            }
                            else if (grid.Columncode == "printCode" && ac == "deliveryPrintNo")
                            {
                                sb.Append(ac + ",");
                            }
                           //根据数据库字段过滤表格体列名

                        }
                                             
                    }
                }
            }

            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                realClumns = sb.ToString().Trim(new char[] { ',' }).Split(new char[] { ',' });
            }
            return realClumns;
        }
        /// <summary>
        /// 返回平板原始列(3月26版)
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <returns></returns>
        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // For a non-empty list, the result is always nine columns in fixed order, from
            // orderCode to receiverMobile. The first pass fills every missing code, using the
            // input column when its code matches and a default otherwise, so later passes add
            // nothing and only the first input column can be kept. A null or empty list is
            // returned as given.
            IList<Bill_gridColumn> list = new List<Bill_gridColumn>();//查询的时候，会忽略顺序
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (Bill_gridColumn column in billGridColumnList)
                {
                    #region 订单编号
                    if ((list as List<Bill_gridColumn>).Find(p => { return p.Columncode == "orderCode"; }) == null)
                    {
                        if (column.Columncode == "orderCode")
                        {
                            list.Add(column);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "订单编号", Columncode = "orderCode", Sortindex = 1 });
                        }
                    }
                    #endregion
                    #region 买家昵称
                    if ((list as List<Bill_gridColumn>).Find(p => { return p.Columncode == "buyerNick"; }) == null)
                    {
                        if (column.Columncode == "buyerNick")
                        {
                            list.Add(column);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "买家昵称", Columncode = "buyerNick", Sortindex = 2 });
                        }
                    }
                    #endregion
                    #region 快递公司
                    if ((list as List<Bill_gridColumn>).Find(p => { return p.Columncode == "logisticsCompany"; }) == null)
                    {
                        if (column.Columncode == "logisticsCompany")
                        {
                            list.Add(column);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "快递公司", Columncode = "logisticsCompany", Sortindex = 3 });
                        }
                    }
                    #endregion
                    #region 运单号
                    if ((list as List<Bill_gridColumn>).Find(p => { return p.Columncode == "logisticsNo"; }) == null)
                    {
                        if (column.Columncode == "logisticsNo")
                        {
                            list.Add(column);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "运单号", Columncode = "logisticsNo", Sortindex = 4 });
                        }
                    }
                    #endregion
                    #region 收件人
                    if ((list as List<Bill_gridColumn>).Find(p => { return p.Columncode == "receiverName"; }) == null)
                    {
                        if (column.Columncode == "receiverName")
                        {
                            list.Add(column);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "收件人", Columncode = "receiverName", Sortindex = 5 });
                        }
                    }
                    #endregion
                    #region 收货人所在地区
                    if ((list as List<Bill_gridColumn>).Find(p => { return p.Columncode == "receiverDistrict"; }) == null)
                    {
                        if (column.Columncode == "receiverDistrict")
                        {
                            list.Add(column);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "收货人所在地区", Columncode = "receiverDistrict", Sortindex = 6 });
                        }
                    }
                    #endregion
                    #region 街道地址
                    if ((list as List<Bill_gridColumn>).Find(p => { return p.Columncode == "receiverStreetAddress"; }) == null)
                    {
                        if (column.Columncode == "receiverStreetAddress")
                        {
                            list.Add(column);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "街道地址", Columncode = "receiverStreetAddress", Sortindex = 7 });
                        }
                    }
                    #endregion
                    #region 电话
                    if ((list as List<Bill_gridColumn>).Find(p => { return p.Columncode == "receiverPhone"; }) == null)
                    {
                        if (column.Columncode == "receiverPhone")
                        {
                            list.Add(column);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "电话", Columncode = "receiverPhone", Sortindex = 8 });
                        }
                    }
                    #endregion
                    #region 手机
                    if ((list as List<Bill_gridColumn>).Find(p => { return p.Columncode == "receiverMobile"; }) == null)
                    {
                        if (column.Columncode == "receiverMobile")
                        {
                            list.Add(column);
                        }
                        else
                        {
                            list.Add(new Bill_gridColumn { Columnname = "手机", Columncode = "receiverMobile", Sortindex = 9 });
                        }
                    }
                    #endregion
                }
            }
            else
            {
                list = billGridColumnList;
            }
            return list;
        }


        /// <summary>
        /// 获取订单按照打印批次时间
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Collects rows in state 1 or 2, grouped by printBatchTime, walking back from now one
            // month window at a time, for at most six months and about 200 rows.
            List<Bill_order> printBatchOrderList = new List<Bill_order>();
             //分页参数
            int monthCount = 0;
            int topCount = 200;

            while (true)
            {
                // Stops at 200 rows, after six windows, or as soon as a window returns nothing,
                // even if older months still hold batches.
                if ((printBatchOrderList != null && printBatchOrderList.Count >= 200 )|| monthCount >= 6)//时间范围6个月，定点
                {
                    break;//符合要求的订单数大于200！
                }
                DateTime dt1 = DateTime.Now.AddMonths(-(monthCount + 1));// dt1
                DateTime dt2 = DateTime.Now.AddMonths(-monthCount);//dt2

                // The page size shrinks by what has been gathered. If the current month returns
                // 150 rows, topCount drops to 50 and the previous month asks for at most 50 more,
                // reaching 200. The column list passed to the grouped query is printBatchTime
                // alone.
                IList<Bill_order> batchOrderList = Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime between '" + dt1.ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" + dt2.ToString("yyyy-MM-dd HH:mm:ss") + "' group by printBatchTime order by printBatchTime desc", null, new string[] { "printBatchTime" }, 1, topCount);//最靠近本月数据
                if (batchOrderList != null && batchOrderList.Count > 0)//不是空
                {
                    printBatchOrderList.AddRange(batchOrderList);
                    topCount -= batchOrderList.Count;//数量变更
                    monthCount++;
                }
                else
                {
                    break;
                }
            }  
             
            return printBatchOrderList;
        }

        /// <summary>
        /// 获取订单按照打印批次时间分页查询
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            //添充条件
            string whereSql = string.Empty;
            // Lists printed-batch orders in state 1 or 2. A non-empty printTime narrows them to
            // that printBatchTime, passed as the {0} argument, and printIndex narrows them by
            // printPageIndex.
            whereSql = "(state=1 or state=2) and printBatchTime is not null";
            if (!string.IsNullOrEmpty(printTime))
            {
                whereSql += " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                // A comma list quotes every piece, including empty ones, so 1,,3 gives '1','','3'.
                if (printIndex.Contains(","))//逗号分隔
                {
                    string printIndexStr = "";
                    var printIndexArr = printIndex.Split(new char[] { ',' });
                    if (printIndexArr != null && printIndexArr.Length > 0)
                    {
                        for (int i = 0; i < printIndexArr.Length; i++)
                        {
                            printIndexStr += "'";
                            printIndexStr += SqlEscape(printIndexArr[i]);
                            if (i == printIndexArr.Length - 1)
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
                        printIndexStr = printIndexStr.Trim(new char[] { ',' });
                    }
                    whereSql += " and printPageIndex in(" + printIndexStr + ")";
                }

                else if (printIndex.Contains("-"))//连字符
                {
                    // A range 3-5 expands to in(3,4,5), and only the first two parts of the split
                    // are read. If either bound converts to 0, or the start is not below the end,
                    // the raw text is matched instead: 5-3 gives in('5-3').
                    string printIndexStr = string.Empty;
                    int startIndex = 0;
                    int endIndex = 0;
                    var printIndexArr= printIndex.Split(new char[] { '-' }); ;
                    if(printIndexArr.Length >1)
                    {
                        if(!string.IsNullOrEmpty(printIndexArr[0]))
                        {
                            startIndex = Renrafen.CommonUtil.DataConvert.ToInt(printIndexArr[0]);
                        }
                        if(!string.IsNullOrEmpty(printIndexArr[1]))
                        {
                            endIndex = Renrafen.CommonUtil.DataConvert.ToInt(printIndexArr[1]);
                        }
                    }
                    if(startIndex == 0 || endIndex==0 || startIndex>=endIndex)
                    {
                        whereSql += " and printPageIndex in('" + SqlEscape(printIndex) + "')";
                    }
                    else
                    {
                        for (int i = startIndex; i <= endIndex; i++)
                        {
                            printIndexStr += i.ToString() + ",";
                        }
                        if (!string.IsNullOrEmpty(printIndexStr))
                        {
                            printIndexStr = printIndexStr.Trim(new char[] { ',' });
                        }
                        whereSql += " and printPageIndex in(" + printIndexStr + ")";
                    }
                }
                else //普通字符串
                {
                    // Any other text must equal printPageIndex exactly.
                    whereSql += " and printPageIndex in('" + SqlEscape(printIndex) + "')";
                }
            }
            whereSql += " order by printBatchTime desc";//倒序查询

            // printTime is always passed as an argument; it is used only when the {0} placeholder
            // was added above.
            return Session.GetEntityListByWhere<Bill_order>(whereSql, printTime);
        }

        public System.Data.DataTable GetDistrictIdAndCompanyId()
        { 

           // Delegates to a new ShipSortingDao instance on each call.
           return new Jalrero.OrderCommon.DzmdInfo.Dao.ShipSortingDao().GetDistrictIdAndCompanyId(51);
            
        }
        public System.Data.DataTable GetOrderInfo()
        {
            // Returns ordercode, receiverDistrictID and buyerIMType for every order in state 1,
            // with no shop or isDelete filter.
            string shopExpress = "select ordercode,receiverDistrictID,buyerIMType from bill_order where state=1";

            return Session.GetDataTable(shopExpress, null); 
 
        }

        public void UpdateOrderCompanyId(int companyId,string orderCode)
        {
            // Sets buyerIMType, the column the shipCompanyId filter reads, on every row with this
            // order code. companyId is an int and is concatenated unquoted.
            string updateOrder = "update bill_order set buyerIMType=" + companyId + " where ordercode='" + SqlEscape(orderCode) + "'";
            Session.ExecuteNonQuery(updateOrder);

        }

        /// <summary>
        /// 查询拆单记录
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="waybillCode"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            // Split records are kept by SplitRecordDao; a new instance is created for each call.
            return new Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao().GetSplitRecord(orderCode, waybillCode, printType);
        }

        /// <summary>
        /// 保存拆单记录
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            new Jalrero.OrderCommon.DzmdInfo.Dao.SplitRecordDao().InsertOrUpdate(record);
        }
        #endregion

        #region 私有方法

        #region 专用算法公共
        /// <summary>
        /// 根据收件人姓名或手机号从平台查询订单编号条件
        /// </summary>
        /// <param name="orderlist"></param>
        /// <param name="Query"></param>
        /// <returns></returns>
        public string GetOrdeerCode(IList<Bill_order> orderlist, string Query)
        {
            // For each distinct shop found in orderlist, asks the remote sold-order-id API for
            // orders created in the last month that match the name or mobile. The returned ids
            // become an orderCode IN clause. An empty orderlist means no shops to ask and an empty
            // result.
            StringBuilder stringCode = new StringBuilder(); ;
            DalreTro.Request.ixvonexAscpSoldOrderIdGetListRequest soldOrderIdGetListRequest = new DalreTro.Request.ixvonexAscpSoldOrderIdGetListRequest();
            soldOrderIdGetListRequest.createStart = GetChinaTicks(DateTime.Now.AddMonths(-1));
            soldOrderIdGetListRequest.createEnd = GetChinaTicks(DateTime.Now);
            soldOrderIdGetListRequest.pageNo = 1;
            soldOrderIdGetListRequest.pageSize = 20;
            // Query fills name if it passes IsHanZi, or else mobilephone if it passes IsHandset; a
            // query that passes neither sends neither field.
            if (IsHanZi(Query))
            {
                soldOrderIdGetListRequest.name = Query;
            }
            else if (IsHandset(Query))
            {
                soldOrderIdGetListRequest.mobilephone = Query;
            }
            List<int> shopIdList = new List<int>();
            // Collects each shop id once, so every shop is asked only one time.
            foreach (Bill_order item in orderlist)
            {
                if (!shopIdList.Contains(item.Shopid))
                {
                    shopIdList.Add(item.Shopid);
                }
            }
            DalreTro.Response.C2M.ixvonexAscpSoldOrderIdGetListResponse soldOrderIdGetListResponse = null;
            foreach (int shopId in shopIdList)
            {
                soldOrderIdGetListRequest.pageNo = 1;
                try
                {
                    soldOrderIdGetListResponse = Renrafen.ToolBox.Tool.ToolServer.C2M.Order.IxvonexAscpSoldOrderIdGetList(soldOrderIdGetListRequest, shopId);
                    // Pages of 20 are read until a page comes back short or empty. 45 matches give
                    // pages of 20, 20 and 5 and stop after the third; exactly 40 stops when the
                    // third call returns no results.
                    while (soldOrderIdGetListResponse != null && soldOrderIdGetListResponse.responses != null
                        && soldOrderIdGetListResponse.responses.Count > 0 && soldOrderIdGetListResponse.responses[0].result != null
                        && soldOrderIdGetListResponse.responses[0].result.Result != null && soldOrderIdGetListResponse.responses[0].result.Result != null
                        && soldOrderIdGetListResponse.responses[0].result.Result.result != null
                        && soldOrderIdGetListResponse.responses[0].result.Result.result.Count > 0)
                    {
                        foreach (DalreTro.Response.C2M.AscpSoldOrderIdGetListResultRes item in soldOrderIdGetListResponse.responses[0].result.Result.result)
                        {
                            stringCode.Append("'" + item.orderId.ToString() + "',");
                        }
                        if (soldOrderIdGetListResponse.responses[0].result.Result.result.Count < soldOrderIdGetListRequest.pageSize)
                        {
                            break;
                        }
                        // The request object is shared across shops, and pageNo is reset to 1
                        // for each shop.
                        soldOrderIdGetListRequest.pageNo = soldOrderIdGetListRequest.pageNo + 1;
                        soldOrderIdGetListResponse = Renrafen.ToolBox.Tool.ToolServer.C2M.Order.IxvonexAscpSoldOrderIdGetList(soldOrderIdGetListRequest, shopId);
                    }
                }
                catch (Exception ex)
                {
                    // A failure for one shop is logged and ends that shop's paging. Ids already
                    // appended are kept, and the next shop is still tried.
                    Renrafen.CommonUtil.Log.WriteLog("根据手机号和姓名查询订单失败!" + ex.Message);
                }
            }
            if (stringCode.Length > 0)
            {
                // Ids 101 and 205 give (orderCode in('101','205')), which the callers splice into
                // the where text followed by and.
                return " (orderCode in(" + stringCode.ToString().TrimEnd(',') + "))  ";
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 确认是否包含汉字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsHanZi(string value)
        {
            // The loop breaks on the first character either way, so only value[0] decides, and an
            // empty string leaves the flag false. The method returns true only for strings of at
            // most five characters whose first character lies in 0x4E00 to 0x9FBB. A two-character
            // name passes; a six-character one does not.
            bool startsWithHanZi = false;
            char[] childrenChar = value.ToCharArray();
            for (int i = 0; i < childrenChar.Length; i++)
            {
                //判断是否位汉字
                if (childrenChar[i] >= 0x4e00 && childrenChar[i] <= 0x9fbb)
                {
                    startsWithHanZi = true;
                    break;
                }
                else
                {
                    startsWithHanZi = false;
                    break;
                }
            }

            //只有单独的汉字才符合搜索，逗号分隔的也进行其他方式搜索
            return value.Length <= 5 && startsWithHanZi;  //加上限制为5个字，两个字+")"
        }

        /// <summary>
        /// 是否有在手机型号匹配(国内11位)
        /// </summary>
        /// <param name="str_handset"></param>
        /// <returns></returns>
        private bool IsHandset(string str_handset)
        {
            //验证规则：匹配11位数字
            string RegValidate = @"^[1](([3][0-9])|([4][0,1,4-9])|([5][0-3,5-9])|([6][2,5,6,7])|([7][0-8])|([8][0-9])|([9][0-3,5-9]))[0-9]{8}$"; //通用 
            // The pattern is anchored at both ends and accepts only 11 characters starting with 1.
            // That is why callers can take Substring(9, 2) once it matches.
            return System.Text.RegularExpressions.Regex.IsMatch(str_handset, RegValidate);
        }
        /// <summary>
        /// 以毫秒为单位返回unix time
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        private long GetChinaTicks(DateTime dateTime)
        {
            // dateTime is converted to UTC and measured from 1970-01-01. Dividing the
            // 100-nanosecond ticks by 10000 gives milliseconds: a UTC time one second after the
            // epoch gives 10,000,000 ticks, so 1000.
            DateTime chinaDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return (dateTime.ToUniversalTime().Ticks - chinaDateTime.Ticks) / 10000;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: it's
            // becomes it''s. Null stays null and concatenates as nothing. % and _ are left as they
            // are, so inside LIKE patterns they still act as wildcards.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
        #endregion
    }
}
