/*
 * Reads, saves and searches shop orders and their product lines through the inherited Session,
 * building most SQL where-clauses by joining text fragments that each end in "and".
 * GetOrderListColumnAndData and GetTotalPageCount build the same filter from one condition object,
 * one to fetch a page of rows and one to count them, and both take the page size from user config
 * with _pageSize as fallback. The unite filter, GetUniteBillorderList and the list query all write
 * the shared billColumnList field, so the last call wins. SaveOrderDetail(ScanInputOrder, int)
 * turns parsed text into a new order and product row, resolving the district id through
 * getDistrictID, which tries a chain of string cuts and name lookups until one matches.
 */
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.DbEntity.ViewEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.Dao
{
    /// <summary>
    /// 订单打印实现层
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// Page size used whenever the ZYPage/ZYPageCount user setting converts to 0. The list
        /// query and GetTotalPageCount both apply this same fallback, so the number of pages they
        /// report and fetch agree only while both keep it.
        /// </summary>
        private int _pageSize = 2000;
        /// <summary>
        /// Column definitions returned next to the grid columns. GetOrderListColumnAndData loads
        /// every column, but GetUniteBillorderList reloads it with only ID, columnName, columnCode
        /// and width selected. When the list query takes the UniteOrder branch it therefore returns
        /// the lighter set.
        /// </summary>
        private IList<Bill_column> billColumnList;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal without
            // ending it early. For example O'Neil becomes O''Neil. Null comes back as null, and C#
            // string concatenation then adds it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 通过订单主键获取
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            var views = new OrderAndProductDetailEntity();
            // The header is loaded by primary key and the product lines by bill_order_id, in two
            // separate queries. The order id goes in as the argument for the {0} placeholder
            // instead of being concatenated into the text.
            var billOrder = base.Session.GetEntityByKey<Bill_order>(orderId);
            var billOrderProductList = base.Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            views.billOrder = billOrder;
            views.billOrderProductList = billOrderProductList;
            return views;
        }

        /// <summary>
        /// 保存订单详细信息
        /// </summary>
        /// <param name="billOrder"></param>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Reloads the stored row and copies onto it only the editable buyer-message, remark,
            // logistics, receiver, invoice, template and custom fields. Print flags, times, codes
            // and the other stored columns keep their database values.
            var dbBillOrder = base.Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (dbBillOrder != null)
            {
                dbBillOrder.Buyermessage = billOrder.Buyermessage;
                dbBillOrder.Orderremark = billOrder.Orderremark;
                dbBillOrder.Orderremark = billOrder.Orderremark;
                dbBillOrder.Orderremarkflag = billOrder.Orderremarkflag;
                dbBillOrder.Logisticscompanyid = billOrder.Logisticscompanyid;
                dbBillOrder.Logisticscompany = billOrder.Logisticscompany;
                dbBillOrder.Logisticsno = billOrder.Logisticsno;
                dbBillOrder.Receivername = billOrder.Receivername;
                dbBillOrder.Receivermobile = billOrder.Receivermobile;
                dbBillOrder.Receiverdistrict = billOrder.Receiverdistrict;
                dbBillOrder.Receiverdistrictid = billOrder.Receiverdistrictid;
                dbBillOrder.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                dbBillOrder.Receiverphone = billOrder.Receiverphone;
                dbBillOrder.Receiverzip = billOrder.Receiverzip;
                dbBillOrder.Sellercompany = billOrder.Sellercompany;
                dbBillOrder.Invoicename = billOrder.Invoicename;
                dbBillOrder.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;
                dbBillOrder.Buyercustom1 = billOrder.Buyercustom1;
                dbBillOrder.Buyercustom2 = billOrder.Buyercustom2;
                dbBillOrder.Buyercustom3 = billOrder.Buyercustom3;
                dbBillOrder.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                dbBillOrder.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
                dbBillOrder.PddReceiverDistrict = billOrder.PddReceiverDistrict;
            }

            // Any failure in the update reaches the caller as a plain Exception carrying only the
            // fixed message, with no inner exception attached.
            try
            {
                base.Session.UpdateByKey<Bill_order>(dbBillOrder);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
            // Returns the stored entity with the edits applied, not the object the caller passed
            // in.
            return dbBillOrder;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="billOrder"></param>
        public void SaveOrder(Bill_order bill_order)
        {
            try
            {
                // Passes the caller's object straight to UpdateByKey. Unlike SaveOrderDetail, it
                // does not reload the stored row first, so whatever the object holds is what gets
                // written.
                base.Session.UpdateByKey<Bill_order>(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }

        }


        /// <summary>
        /// 保存订单商品信息
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            try
            {
                // Same handling as SaveOrder: the product line is updated by its key, and any
                // error becomes a generic Exception with the fixed message.
                base.Session.UpdateByKey<Bill_orderProduct>(product);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }

        }

        /// <summary>
        /// 保存订单商品简称
        /// </summary>
        /// <param name="product"></param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            // A null or empty short name counts as success and writes nothing. Clearing a short
            // name through this method therefore leaves every stored row as it was.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }
            IList<Bill_itemShortName> billOrderList = new List<Bill_itemShortName>();
            IList<Bill_orderProduct> billOrderProductList = new List<Bill_orderProduct>();

            // Both lookups match the exact product name, itemName in the short-name table and
            // ProductName in the order lines. Every order line carrying that name gets the new
            // short title.
            billOrderList = base.Session.GetEntityListByWhere<Bill_itemShortName>("itemName='" + EscapeSql(orderProductShortName.Itemname) + "'");
            billOrderProductList = base.Session.GetEntityListByWhere<Bill_orderProduct>("ProductName='" + EscapeSql(orderProductShortName.Itemname) + "'");

            #region 修改订单商品里的商品简称
            // Order lines are updated one by one with no try/catch, so an exception here
            // propagates to the caller before the short-name table is touched.
            if (billOrderProductList.Count > 0)
            {
                foreach (Bill_orderProduct model in billOrderProductList)
                {
                    model.Shorttitle = orderProductShortName.Itemshortname;
                    base.Session.UpdateByKey<Bill_orderProduct>(model);
                }
            }
            #endregion

            #region 修改商户简称
            if (billOrderList != null && billOrderList.Count > 0)
            {
                // Returns as soon as the first existing short-name row has been written: true on
                // success, or false after logging the message. Only that one row is updated.
                foreach (Bill_itemShortName model in billOrderList)
                {
                    model.Itemshortname = orderProductShortName.Itemshortname;
                    model.Modifytime = DateTime.Now;
                    try
                    {
                        base.Session.UpdateByKey<Bill_itemShortName>(model);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex.Message);
                        return false;
                    }
                }
            }
            
            #endregion

            // Reached only when no short-name row exists for the item name. The passed entity is
            // then inserted as a new row stamped with the current time.
            try
            {
                orderProductShortName.Modifytime = DateTime.Now;
                base.Session.Insert<Bill_itemShortName>(orderProductShortName);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            } 

        }

        /// <summary>
        /// 取得订单列表
        /// </summary>
        /// <param name="orderListSearchCondition"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            // whereSql collects fragments that each end in "and", and the chain is closed with
            // "1=1" before any order by. This lets every block append or skip freely. For example,
            // shopId 5 with nothing else set gives " shopId = 5 and  1=1 ".
            StringBuilder whereSql = new StringBuilder();
            string gridWhereSql = string.Empty;

            #region 列表列
            // Chooses which saved grid layout (gridCode) supplies the visible columns for the
            // selected state tab. AllOrder, Abandon and the literal 5 all use 'SY', and any state
            // not listed falls back to 'DFH'.
            switch (orderListSearchCondition.orderState)
            {
                case (int)OrderState.AllOrder:
                    gridWhereSql += "gridCode = 'SY'";
                    break;
                case (int)OrderState.ExpressPrinting:
                    gridWhereSql += "gridCode = 'DDY(KDD)'";
                    break;
                case (int)OrderState.ExpressPrinted:
                    gridWhereSql += "gridCode = 'YDY(KDD)'";
                    break;
                case (int)OrderState.SendPrinting:
                    gridWhereSql += "gridCode = 'DDY(FHD)'";
                    break;
                case (int)OrderState.SendPrinted:
                    gridWhereSql += "gridCode = 'YDY(FHD)'";
                    break;
                case (int)OrderState.Abandon:
                    gridWhereSql += "gridCode = 'SY'";
                    break;
                case 5:
                    gridWhereSql += "gridCode = 'SY'";
                    break;
                default:
                    gridWhereSql += "gridCode = 'DFH'";
                    break;
            }
            // sortIndex fixes the left-to-right order of the chosen grid's columns.
            gridWhereSql += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(gridWhereSql);
            // "1=1" is an always-true condition, so every column definition is loaded.
            this.billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1");
            #endregion

            #region 店铺名称
            // A shopId of 0 means no shop filter.
            if (orderListSearchCondition.shopId != 0)
            {
                whereSql.Append(" shopId = " + orderListSearchCondition.shopId.ToString() + " and ");
            }
            #endregion

            #region 时间
            // startTime and endTime go into the SQL as their string form inside quotes, so their
            // text must be something the database can compare as a date. AllTime, or any value not
            // listed, adds no time filter.
            switch (orderListSearchCondition.printType)
            {
                case (int)QueryTimeMode.ExpressPrintTime:
                    whereSql.Append(" logisticsPrintTime between '" + orderListSearchCondition.startTime +
                                   "' and '" + orderListSearchCondition.endTime + "' and ");
                    break;
                case (int)QueryTimeMode.InvoicePrintTime:
                    whereSql.Append(" deliveryPrintTime between '" + orderListSearchCondition.startTime +
                                   "' and '" + orderListSearchCondition.endTime + "' and ");
                    break;
                case (int)QueryTimeMode.AllTime:
                    break;
            }
            #endregion

            #region 订单状态
            // Each print tab also limits the rows to undeleted ones (isDelete = 0) and counts a
            // null print flag as not printed. Abandon shows only isDelete = 1, and AllOrder adds
            // no state or delete condition at all.
            switch (orderListSearchCondition.orderState)
            {
                case (int)OrderState.ExpressPrinting:
                    whereSql.Append(" isDelete = 0 and (isLogisticsPrinted = 0 or isLogisticsPrinted is null)  and ");
                    break;
                case (int)OrderState.ExpressPrinted:
                    whereSql.Append(" isDelete = 0 and isLogisticsPrinted = 1  and ");
                    break;
                case (int)OrderState.SendPrinting:
                    whereSql.Append(" isDelete = 0 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ");
                    break;
                case (int)OrderState.SendPrinted:
                    whereSql.Append(" isDelete = 0 and isDeliveryPrinted =1 and ");
                    break;
                case (int)OrderState.Abandon:
                    whereSql.Append(" isDelete = 1 and ");
                    break;
                case (int)OrderState.AllOrder:
                    break;
            }
            #endregion

            #region 订单时间
            // Each value pairs a window with a column: 1, 3, 7 and 15 test TradeTime, while 2, 6,
            // 14 and 30 test payTime. The bound is TaobaoTime minus 1, 3, 7 or 15 days, cut to a
            // date. If TaobaoTime is 14:00 on day 10, value 3 keeps TradeTime after day 7 at
            // 00:00, a window wider than 72 hours. Other values add nothing.
            switch (orderListSearchCondition.orderTimeValue)
            {
                case 1://一天内下单
                    whereSql.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 2://一天内付款
                    whereSql.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 3://三天内下单
                    whereSql.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 6://三天内付款
                    whereSql.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 7://七天内下单
                    whereSql.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 14://七天内付款
                    whereSql.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 15://半月内下单
                    whereSql.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 30://半月内付款
                    whereSql.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ");
                    break;
            }
            #endregion

            #region 关键字
            string keyWord = orderListSearchCondition.keyWord;
            // A keyword with no comma does a contains-match across buyer nick, receiver name,
            // logistics number, order code, product name, outer code and receiver mobile, all
            // inside one OR group.
            if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") < 0)
            {
                string safeKeyWord = EscapeSql(keyWord);
                whereSql.Append("(buyerNick like '%" + safeKeyWord + "%' or receiverName like '%" + safeKeyWord
                                + "%' or logisticsNo like '%" + safeKeyWord + "%' or orderCode like '%"
                                + safeKeyWord + "%' or Productname like '%" + safeKeyWord + "%' or Outercode like '%" +
                                safeKeyWord + "%' or receiverMobile like '%" + safeKeyWord + "%' ");
                // Asks INFORMATION_SCHEMA at query time whether bill_order has a
                // productSellPropertys column, and searches that column only if it exists. The
                // same SQL therefore runs on tables with or without it.
                string Sql = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                if (Session.ExecuteScalarToString(Sql) == "productSellPropertys")
                {
                    whereSql.Append("or productSellPropertys like '%" + safeKeyWord + "%'");
                }
                // Closes the parenthesis opened before buyerNick, so the whole OR group acts as
                // one AND term.
                whereSql.Append(" ) and ");
            }
            //都是快递单号，如批量查询
            else if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") > 0)
            {
                // Reached only when the first comma is past index 0. A keyword that starts with a
                // comma matches neither branch and adds no keyword filter. Each non-empty piece
                // becomes a quoted literal, so "A1,,B2" gives 'A1','B2', which is tested against
                // both orderCode and logisticsNo.
                string orderCodeString = "";
                string[] orderCodeArray = keyWord.Split(',');
                for (int i = 0; i < orderCodeArray.Length; i++)
                {
                    string code = orderCodeArray[i];
                    if (!string.IsNullOrEmpty(code))
                    {
                        orderCodeString += "'";
                        orderCodeString += EscapeSql(code);
                        orderCodeString += "',";
                    }
                }
                orderCodeString = orderCodeString.Trim(',');
                whereSql.Append("(orderCode in (" + orderCodeString + ") or logisticsNo in (" + orderCodeString +
                                ") )and ");
            }
            #endregion

            // The unite option adds at most one more term. Good keeps rows with nums above 1, and
            // Bad keeps rows with nums exactly 1. WithRemark and WithOutRemark split rows on
            // whether orderRemark has text or is null or empty.
            if (orderListSearchCondition.unite == (int)OrderListUnite.Good)
            {
                whereSql.Append(" nums>1 and");
            }
            else if (orderListSearchCondition.unite == (int)OrderListUnite.Bad)
            {
                whereSql.Append(" nums=1 and");
            }
            else if (orderListSearchCondition.unite == (int)OrderListUnite.UniteOrder)
            {
                // UniteOrder leaves out every order that GetUniteBillorderList collects as sharing
                // a receiver; if there are none, no term is added. This call also replaces
                // billColumnList, which is what this method returns.
                OrderGridColumnAndDataEntity uniteOrder = GetUniteBillorderList(orderListSearchCondition.shopId);
                if (uniteOrder != null && uniteOrder.billOrderList != null && uniteOrder.billOrderList.Count > 0)
                {
                    StringBuilder orderCodes = new StringBuilder();
                    foreach (Bill_order order in uniteOrder.billOrderList)
                    {
                        orderCodes.Append("'" + EscapeSql(order.Ordercode) + "',");
                    }
                    whereSql.Append(" orderCode not in(" + orderCodes.ToString().Trim(',') + ") and");
                }
            }
            else if (orderListSearchCondition.unite == (int)OrderListUnite.WithRemark)
            {
                whereSql.Append(" (orderRemark <>'' and orderRemark is not null) and");
            }
            else if (orderListSearchCondition.unite == (int)OrderListUnite.WithOutRemark)
            {
                whereSql.Append(" (orderRemark is null or orderRemark='') and");
            }
            // Ends the trailing "and" of whatever came before. With no filters set, the whole
            // clause is just " 1=1 ".
            whereSql.Append(" 1=1 ");

            // combinationSort "1" orders by receiver name, then mobile. "2" orders by product
            // name, adding productSellPropertys as a second key only when that column exists.
            switch (orderListSearchCondition.combinationSort)
            {
                case "1"://按收件人排序
                    whereSql.Append("order by receivername,receivermobile");
                    break;
                case "2"://按商品排序
                    whereSql.Append(" order by productName");
                    if (Session.ExecuteScalarToString("select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'") == "productSellPropertys")
                    {
                        whereSql.Append(",productSellPropertys");
                    }
                    break;
                case "0"://不参与排序
                    break;
            }
            // sortingStyle is used only when combinationSort is "0". For any other combinationSort
            // value not listed above, no order by is added.
            if (orderListSearchCondition.combinationSort == "0")
            {
                switch (orderListSearchCondition.sortingStyle)
                {
                    case (int)SortStyle.BuyerPayTime:
                        whereSql.Append("order by TradeTime asc");
                        break;
                    case (int)SortStyle.PepoleWhoPay:
                        whereSql.Append("order by payTime asc");
                        break;
                    case (int)SortStyle.PepoleWhoAlipayuser:
                        whereSql.Append("order by payAcountType asc");
                        break;
                    case (int)SortStyle.Address:
                        whereSql.Append("order by receiverDistrict asc");
                        break;
                    case (int)SortStyle.TransportType:
                        whereSql.Append("order by shippingType asc");
                        break;
                    case (int)SortStyle.HavePrintedOrMot:
                        whereSql.Append("order by isLogisticsPrinted asc");
                        break;
                    case (int)SortStyle.HavePrintedInvoiceOrMot:
                        whereSql.Append("order by isDeliveryPrinted asc");
                        break;
                }
            }
            IList<Bill_order> billOrder_list = null;

            // The page size is read from user config on every call; a value that converts to 0
            // falls back to _pageSize (2000).
            int pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYPage", "ZYPageCount", ""));
            if (pageSize == 0)
            {
                pageSize = this._pageSize;
            }
            // Runs the assembled clause for pageNum with that page size. Page numbers from
            // GetTotalPageCount line up with these pages only while its filter is built the same
            // way.
            billOrder_list = Session.GetEntityListByWhere<Bill_order>(whereSql.ToString(), new object[0], orderListSearchCondition.pageNum, pageSize, true);
            return new OrderGridColumnAndDataEntity() { billGridColumnList = billGridColumnList, billOrderList = billOrder_list, billColumnList = this.billColumnList };
        }
				
				/// <summary>
        /// 高级检索
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Each optional criterion appends a fragment ending in "and", and the closing isDelete
            // term ends the chain. With nothing set, the query returns every row whose isDelete is
            // 0 or 1. The result is not paged.
            StringBuilder StringBuild = new StringBuilder();

            #region 店铺

            if (highSearchCondition.shopId != 0)
            {
                StringBuild.Append(" shopId = " + highSearchCondition.shopId + " and ");
            }

            #endregion 店铺

            #region 快递单打印状态

            // For Yes, the clause compares isLogisticsPrinted with the number of
            // ExpressPrintState.Yes itself. Any value other than ALL or Yes means not printed,
            // which includes a null flag.
            if (highSearchCondition.expressPrintState != (int)ExpressPrintState.ALL)//(int)快递单打印情况.全部
            {
                if (highSearchCondition.expressPrintState == (int)ExpressPrintState.Yes)//(int)快递单打印情况.是
                {
                    StringBuild.Append("isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ");
                }
                else//否
                {
                    StringBuild.Append("(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ");
                }
            }

            #endregion 快递单打印状态

            #region 提货单打印状态

            // The bill-of-loading filter reuses the ExpressPrintState values for its ALL and Yes
            // checks, and writes the Yes number into the clause in the same way.
            if (highSearchCondition.billOfLoading != (int)ExpressPrintState.ALL)//(int)快递单打印情况.全部
            {
                if (highSearchCondition.billOfLoading == (int)ExpressPrintState.Yes)//(int)快递单打印情况.是
                {
                    StringBuild.Append("isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ");
                }
                else//否
                {
                    // This "not printed" test checks isBillOfLoadingPrinted for 0 or null.
                    StringBuild.Append("(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ");
                }
            }

            #endregion 提货单打印状态

            #region 发货单打印状态

            // The delivery filter follows the same pattern with SendPrintState, comparing
            // isDeliveryPrinted with the Yes number.
            if (highSearchCondition.sendPrintState != (int)SendPrintState.ALL)//(int)发货单打印情况.全部
            {
                if (highSearchCondition.sendPrintState == (int)SendPrintState.Yes)//(int)发货单打印情况.是
                {
                    StringBuild.Append("isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ");
                }
                else//否
                {
                    StringBuild.Append("(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ");
                }
            }

            #endregion

            #region 交易号

            // The free-text criteria below use contains-matching ('%value%') with quotes doubled
            // by EscapeSql. The receiver phone is the one exact match, and it is tested against
            // both receiverPhone and receiverMobile.
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                StringBuild.Append(" orderCode like '%" + EscapeSql(highSearchCondition.orderCode) + "%' and ");
            }

            #endregion 交易号

            #region 买家昵称

            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                StringBuild.Append(" buyerNick like '%" + EscapeSql(highSearchCondition.buyerNick) + "%' and ");
            }

            #endregion 买家昵称

            #region 商品名称

            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                StringBuild.Append(" productName like '%" + EscapeSql(highSearchCondition.productName) + "%' and ");
            }

            #endregion 商品名称

            #region 商品编码

            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                StringBuild.Append(" outerCode like '%" + EscapeSql(highSearchCondition.productCode) + "%' and ");
            }

            #endregion 商品编码

            #region 收件人姓名

            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                StringBuild.Append(" receiverName like '%" + EscapeSql(highSearchCondition.receiverName) + "%' and ");
            }

            #endregion 收件人姓名

            #region 收件人电话

            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                StringBuild.Append(" (receiverPhone = '" + EscapeSql(highSearchCondition.receiverPhone) + "' or receiverMobile= '" + EscapeSql(highSearchCondition.receiverPhone) + "') and ");
            }

            #endregion 收件人电话

            #region 收件人地址

            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                StringBuild.Append(" receiverStreetAddress like '%" + EscapeSql(highSearchCondition.receiverAddress) + "%' and ");
            }

            #endregion 收件人地址

            #region 买家留言

            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                StringBuild.Append(" buyerMessage like '%" + EscapeSql(highSearchCondition.buyerMessage) + "%' and ");
            }

            #endregion 买家留言

            #region 订单号

            if (!string.IsNullOrEmpty(highSearchCondition.TradeCode))
            {
                StringBuild.Append(" tradeCode like '%" + EscapeSql(highSearchCondition.TradeCode) + "%' and ");
            }

            #endregion 订单号

            #region 付款账号

            if (!string.IsNullOrEmpty(highSearchCondition.paypalAccount))
            {
                StringBuild.Append(" payAcount like '%" + EscapeSql(highSearchCondition.paypalAccount) + "%' and ");
            }

            #endregion 付款账号

            #region 物流单号

            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                StringBuild.Append(" logisticsNo like '%" + EscapeSql(highSearchCondition.logisticsNo) + "%' and ");
            }

            #endregion 物流单号
            
            #region 订单备注

            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                StringBuild.Append(" orderRemark like '%" + EscapeSql(highSearchCondition.sellerRemark) + "%' and ");
            }

            #endregion 订单备注

            #region 收货人地址

            // The three address parts narrow receiverDistrict step by step, and each level repeats
            // the levels above it in one pattern. Province A with city B gives both '%A%' and
            // '%A%B%', so the parts must appear in that order.
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                StringBuild.Append(" receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%' and ");
            }

            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                StringBuild.Append(" receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%' and ");
            }

            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                StringBuild.Append(" receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%" + EscapeSql(highSearchCondition.addressDistrict) + "%' and ");
            }

            #endregion

            #region 下单时间

            // Each time range is added only when its state is not AllTime. The order and pay
            // bounds use the values' default ToString(), while the print bounds use the fixed
            // yyyy-MM-dd HH:mm:ss format.
            if (highSearchCondition.orderTimeState != (int)QueryTimeMode.AllTime)
            {
                StringBuild.Append(" TradeTime between '" + highSearchCondition.orderStartTime.ToString() + "' and '" +
                                          highSearchCondition.orderEndTime.ToString() + "' and ");
            }

            #endregion 下单时间

            #region 付款时间

            if (highSearchCondition.payTimeState != (int)QueryTimeMode.AllTime)
            {
                StringBuild.Append(" payTime between '" + highSearchCondition.payStartTime.ToString() + "' and '" + highSearchCondition.payEndTime.ToString() + "' and ");
            }

            #endregion 付款时间

            #region 打印时间

            if (highSearchCondition.printTimeState != (int)QueryTimeMode.AllTime)
            {
                StringBuild.Append(" logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ");
            }

            #endregion 打印时间

            #region 地区

            // A comma-separated province list becomes an OR group of receiverDistrict
            // contains-matches inside parentheses. Empty entries are skipped.
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                StringBuild.Append("(");
                foreach (string item in highSearchCondition.Province.Split(','))
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        StringBuild.Append(" receiverDistrict like '%" + EscapeSql(item) + "%' or ");
                    }
                }
                // Removes the dangling " or " after the last match: TrimEnd drops the space, then
                // the trailing 'r' and 'o' go in turn, leaving the last like term. The whole
                // builder is then rebuilt from this shortened text.
                string provinceSql = StringBuild.ToString().TrimEnd().TrimEnd('r').TrimEnd('o');
                StringBuild.Clear().Append(provinceSql);
                StringBuild.Append(") and");
            }
            #endregion

            // Closes the chain. Rows whose isDelete holds any value other than 0 or 1 are left
            // out.
            StringBuild.Append(" (isDelete = 0 or isDelete = 1)");
            return base.Session.GetEntityListByWhere<Bill_order>(StringBuild.ToString());
        }

        /// <summary>
        /// 通过TaobaoCode 取得订单对象
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Appends each escaped code followed by "','", then trims the trailing quote and
            // comma. For example, [A, B] gives orderCode in ('A','B'). An empty list leaves the
            // text orderCode in ().
            string whereSql = "orderCode in ('";
            for (int i = 0; i < orderCodes.Count; i++)
            {
                whereSql += EscapeSql(orderCodes[i]) + "','";
            }
            whereSql = whereSql.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(whereSql);
        }

        /// <summary>
        /// 通过OrderCode 取得订单商品对象
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            // Matches product lines on their own ordercode column, not through bill_order_id as
            // GetOrderDetailInfoByOrderId does.
            return base.Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }
       

        /// <summary>
        /// 通过物流单号获取多个订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Several orders can share one logistics number, so all matches are returned.
            return base.Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
             
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            if (codeList == null)
            {
                return;
            }
            // Marks each order as abandoned, one id at a time. A failure on one id is logged and
            // the loop moves on, so the caller is not told which ids were skipped.
            foreach (int ordercode in codeList)
            {
                try
                {
                    var dborder = base.Session.GetEntityByKey<Bill_order>(ordercode);
                    // Only Isdelete changes. The Abandon tab in the list queries selects isDelete
                    // = 1, so an abandoned order appears there only while this enum value is 1.
                    dborder.Isdelete = (int)OrderRecordType.Abandon;
                    base.Session.UpdateByKey<Bill_order>(dborder);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + ordercode.ToString() + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 恢复废弃订单
        /// </summary>
        /// <param name="codeList"></param>
        public void RecoveryOrder(IList<int> codeList)
        {
            if (codeList == null)
            {
                return;
            }
            foreach (int ordercode in codeList)
            {
                try
                {
                    var dborder = base.Session.GetEntityByKey<Bill_order>(ordercode);
                    // Reverses AbandonOrder with the same per-id, log-and-continue handling. The
                    // Normal value must match the isDelete = 0 tested by the print tabs.
                    dborder.Isdelete = (int)OrderRecordType.Normal;
                    base.Session.UpdateByKey<Bill_order>(dborder);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + ordercode.ToString() + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置物流单或发货单为已打印或未打印状态
        /// </summary>
        /// <param name="idList"></param>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            if (orderIdList == null)
            {
                return false;
            }
            // isLogistisc picks either the express flag (Islogisticsprinted) or the delivery flag
            // (Isdeliveryprinted); the other flag keeps its stored value. Errors are logged per
            // id, and the method returns true whenever the list is not null, even if every update
            // failed.
            foreach (int id in orderIdList)
            {
                try
                {
                    var dbOrder = base.Session.GetEntityByKey<Bill_order>(id);
                    if (isLogistisc)
                    {
                        dbOrder.Islogisticsprinted = isPrinted ? (int)OrderPrintState.Printed : (int)OrderPrintState.UnPrinted;
                    }
                    else
                    {
                        dbOrder.Isdeliveryprinted = isPrinted ? (int)OrderPrintState.Printed : (int)OrderPrintState.UnPrinted;
                    }
                    base.Session.UpdateByKey<Bill_order>(dbOrder);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// 删除不属于当前店铺的订单
        /// </summary>
        public void DelOrder()
        {
            string strOrder = string.Empty;
            string strOrderpro = string.Empty;
            // Only orders belonging to shops returned by ToolServer.ShopData.GetShops are kept. If
            // that returns no shops, every order and every product line is deleted.
            IList<Sys_shop> shopList = ToolServer.ShopData.GetShops();
            string shopids = string.Empty;
            if (shopList != null && shopList.Count > 0)
            {
                foreach (var shop in shopList)
                {
                    shopids = shopids + shop.Id.ToString() + ",";
                }
                // Shop ids are written as a comma list, so shops 3 and 7 give shopId NOT IN (3,7).
                // Product lines are deleted first, chosen by the ids of the orders about to go,
                // and the orders after, so no product row is left pointing at a removed order.
                string othershopwhere = "shopId NOT IN (" + shopids.Trim(',') + ")";
                var otherbillorderlist = Session.GetEntityListByWhere<Bill_order>(othershopwhere);
                string obillOrderids = string.Empty;
                // With no orders outside the listed shops, it returns before running any delete.
                if (otherbillorderlist == null || otherbillorderlist.Count == 0)
                {
                    return;
                }
                foreach (var billOrderid in otherbillorderlist)
                {
                    obillOrderids += billOrderid.Id.ToString() + ",";
                }
                if (!string.IsNullOrEmpty(obillOrderids))
                {
                    strOrderpro = "delete from bill_orderProduct where bill_order_id  in (" + obillOrderids.Trim(',') + ")";
                }
                if (!string.IsNullOrEmpty(strOrderpro))
                {
                    Session.ExecuteNonQuery(strOrderpro);
                }
                strOrder = "DELETE FROM bill_order WHERE shopId NOT IN (" + shopids.Trim(',') + ")";

                Session.ExecuteNonQuery(strOrder);
            }
            else
            {
                strOrderpro = "delete from bill_orderProduct";
                strOrder = "delete from bill_order";
                Session.ExecuteNonQuery(strOrderpro);
                Session.ExecuteNonQuery(strOrder);
            }
        }

        public Bill_order GetOrderByOrderCode(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_order>("ordercode={0}", orderCode);
        }

        public IList<Bill_order> GetOrdersByState()
        {

            // Groups on printBatchTime, with printBatchTime as the only selected column, newest
            // first, and passes 1 and 20 as trailing arguments. Each returned entity stands for
            // one distinct print batch.
            return Session.GetEntityListByWhere<Bill_order>(
              " printBatchTime is not null group by printBatchTime order by printBatchTime desc",
              new object[0], new string[] { "printBatchTime" }, 1, 20);
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            string WhereSql = string.Empty;
            WhereSql = " printBatchTime is not null";
            // printTime is always passed as the {0} argument, but the placeholder is added only
            // when printTime is not empty.
            if (!string.IsNullOrEmpty(printTime))
            {
                WhereSql = WhereSql + " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                #region 多页 号段

                // printIndex selects page numbers in one of three forms. A comma list such as
                // 1,3,5 becomes printPageIndex in('1','3','5'). A dash range such as 2-4 expands
                // to in(2,3,4). Anything else is matched as one quoted value.
                if (printIndex.Contains(","))
                {
                    string printIndexstr = "";
                    string[] printIndexArray = printIndex.Split(',');
                    if(printIndexArray.Length>0)
                    {
                        for (int i = 0; i < printIndexArray.Length; i++)
                        {
                            printIndexstr += "'";
                            printIndexstr += EscapeSql(printIndexArray[i]);
                            if (i == printIndexArray.Length - 1)
                            {
                                printIndexstr += "'";
                            }
                            else
                            {
                                printIndexstr += "',";
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(printIndexstr))
                    {
                        printIndexstr = printIndexstr.Trim(',');
                    }
                    WhereSql = WhereSql + " and printPageIndex in(" + printIndexstr + ")";
                }
                else if(printIndex.Contains("-"))
                {
                    string strOrderIdV = string.Empty;
                    int startPageIndex = 0;
                    int endPageIndex = 0;
                    string[] srcPageIndex = printIndex.Split('-');
                    if (srcPageIndex.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(srcPageIndex[0]))
                        {

                            startPageIndex = DataConvert.ToInt(srcPageIndex[0]);
                        }
                        if (!string.IsNullOrEmpty(srcPageIndex[1]))
                        {

                            endPageIndex = DataConvert.ToInt(srcPageIndex[1]);
                        }
                    }
                    // A range with a bound that converts to 0, or a start not below its end, is
                    // not expanded. In cases such as 4-2 or 3-3, the whole text is matched
                    // literally, e.g. in('4-2').
                    if (startPageIndex == 0 || endPageIndex == 0 || startPageIndex >= endPageIndex)
                    {
                        WhereSql = WhereSql + " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                    }
                    else
                    {
                        // Both bounds are inclusive, so 2-4 gives 2,3,4. Every page in the range
                        // adds one number to the SQL text.
                        for (int i = startPageIndex; i <= endPageIndex; i++)
                        {
                            strOrderIdV = strOrderIdV + i.ToString() + ",";
                        }
                        if (!string.IsNullOrEmpty(strOrderIdV))
                        {
                            strOrderIdV = strOrderIdV.Trim(',');
                        }
                        WhereSql = WhereSql + " and printPageIndex in(" + strOrderIdV + ")";
                    }
                
                }
                else
                {
                    WhereSql = WhereSql + " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                }
                #endregion
            }
            WhereSql = WhereSql + " order by printBatchTime desc";
            return Session.GetEntityListByWhere<Bill_order>(
                       WhereSql, printTime);
        }

        /// <summary>
        /// 通过主键取得订单对象
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            // Uses the same quoting and trimming as GetOrderListByOrderCodes, so the integer ids
            // are compared as quoted text. For example, [1, 2] gives id in ('1','2').
            string whereSql = "id in ('";
            for (int i = 0; i < ids.Count; i++)
            {
                whereSql += ids[i].ToString() + "','";
            }
            whereSql = whereSql.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(whereSql, new object[0], true);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {

            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);

        }

        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode,string printType)
        {
            // Both split-record calls create a new SplitRecordDao each time; this class holds no
            // split-record state of its own.
            return new SplitRecordDao().GetSplitRecord(orderCode, waybillCode, printType);
        }

        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            new SplitRecordDao().InsertOrUpdate(record);
        }

        /// <summary>
        /// 取得总页数
        /// </summary>
        /// <param name="orderListSearchCondition"></param>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            StringBuilder whereSql = new StringBuilder();
            // Counts rows with the same shop, print-time, state, order-time, keyword and unite
            // fragments as GetOrderListColumnAndData. If one filter changes without the other, the
            // page count will not match the pages returned.
            whereSql.Append(@"select Count(id) from bill_order where ");

            #region 店铺名称
            if (orderListSearchCondition.shopId != 0)
            {
                whereSql.Append(" shopId = " + orderListSearchCondition.shopId.ToString() + " and ");
            }
            #endregion

            #region 时间
            switch (orderListSearchCondition.printType)
            {
                case (int)QueryTimeMode.ExpressPrintTime:
                    whereSql.Append(" logisticsPrintTime between '" + orderListSearchCondition.startTime +
                                   "' and '" + orderListSearchCondition.endTime + "' and ");
                    break;
                case (int)QueryTimeMode.InvoicePrintTime:
                    whereSql.Append(" deliveryPrintTime between '" + orderListSearchCondition.startTime +
                                   "' and '" + orderListSearchCondition.endTime + "' and ");
                    break;
                case (int)QueryTimeMode.AllTime:
                    break;
            }
            #endregion

            #region 订单状态
            switch (orderListSearchCondition.orderState)
            {
                case (int)OrderState.ExpressPrinting:
                    whereSql.Append(" isDelete = 0 and (isLogisticsPrinted = 0 or isLogisticsPrinted is null)  and ");
                    break;
                case (int)OrderState.ExpressPrinted:
                    whereSql.Append(" isDelete = 0 and isLogisticsPrinted = 1  and ");
                    break;
                case (int)OrderState.SendPrinting:
                    whereSql.Append(" isDelete = 0 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ");
                    break;
                case (int)OrderState.SendPrinted:
                    whereSql.Append(" isDelete = 0 and isDeliveryPrinted =1 and ");
                    break;
                case (int)OrderState.Abandon:
                    whereSql.Append(" isDelete = 1 and ");
                    break;
                case (int)OrderState.AllOrder:
                    break;
            }
            #endregion

            #region 订单时间
            switch (orderListSearchCondition.orderTimeValue)
            {
                case 1://一天内下单
                    whereSql.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 2://一天内付款
                    whereSql.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 3://三天内下单
                    whereSql.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 6://三天内付款
                    whereSql.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 7://七天内下单
                    whereSql.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 14://七天内付款
                    whereSql.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 15://半月内下单
                    whereSql.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 30://半月内付款
                    whereSql.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ");
                    break;
            }
            #endregion

            #region 关键字
            string keyWord = orderListSearchCondition.keyWord;
            if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") < 0)
            {
                string safeKeyWord = EscapeSql(keyWord);
                whereSql.Append("(buyerNick like '%" + safeKeyWord + "%' or receiverName like '%" + safeKeyWord
                                + "%' or logisticsNo like '%" + safeKeyWord + "%' or orderCode like '%"
                                + safeKeyWord + "%' or Productname like '%" + safeKeyWord + "%' or Outercode like '%" +
                                safeKeyWord + "%' or receiverMobile like '%" + safeKeyWord + "%' ");
                string Sql = "select column_name from  INFORMATION_SCHEMA.COLUMNS where table_name='bill_order' and column_name='productSellPropertys'";
                if (Session.ExecuteScalarToString(Sql) == "productSellPropertys")
                {
                    whereSql.Append("or productSellPropertys like '%" + safeKeyWord + "%'");
                }
                whereSql.Append(" ) and ");
            }
            //都是快递单号，如批量查询
            else if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") > 0)
            {
                string orderCodeString = "";
                string[] orderCodeArray = keyWord.Split(',');
                for (int i = 0; i < orderCodeArray.Length; i++)
                {
                    string code = orderCodeArray[i];
                    if (!string.IsNullOrEmpty(code))
                    {
                        orderCodeString += "'";
                        orderCodeString += EscapeSql(code);
                        orderCodeString += "',";
                    }
                }
                orderCodeString = orderCodeString.Trim(',');
                whereSql.Append("(orderCode in (" + orderCodeString + ") or logisticsNo in (" + orderCodeString +
                                ") ) and ");
            }
            #endregion

            if (orderListSearchCondition.unite == (int)OrderListUnite.Good)
            {
                whereSql.Append(" nums>1 and ");
            }
            else if (orderListSearchCondition.unite == (int)OrderListUnite.Bad)
            {
                whereSql.Append(" nums=1 and ");
            }
            else if (orderListSearchCondition.unite == (int)OrderListUnite.UniteOrder)
            {
                // As in the list query, UniteOrder runs GetUniteBillorderList, which also replaces
                // billColumnList on this instance.
                OrderGridColumnAndDataEntity uniteOrder = GetUniteBillorderList(orderListSearchCondition.shopId);
                if (uniteOrder != null && uniteOrder.billOrderList != null && uniteOrder.billOrderList.Count > 0)
                {
                    StringBuilder orderCodes = new StringBuilder();
                    foreach (Bill_order order in uniteOrder.billOrderList)
                    {
                        orderCodes.Append("'" + EscapeSql(order.Ordercode) + "',");
                    }
                    whereSql.Append(" orderCode not in(" + orderCodes.ToString().Trim(',') + ") and");
                }
            }
            else if (orderListSearchCondition.unite == (int)OrderListUnite.WithRemark)
            {
                whereSql.Append(" (orderRemark <>'' and orderRemark is not null) and");
            }
            else if (orderListSearchCondition.unite == (int)OrderListUnite.WithOutRemark)
            {
                whereSql.Append(" (orderRemark is null or orderRemark='') and");
            }
            // The fragments all end in "and" and are closed by " 1=1 ". The scalar count goes back
            // through orderCount before the pages are worked out.
            orderCount = Session.ExecuteScalarToInt(whereSql.ToString() + " 1=1 ");
            int pagecount = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYPage", "ZYPageCount", ""));
            if (pagecount == 0)
            {
                pagecount = this._pageSize;
            }
            int totalPage = 0;
            // Ceiling division. With the 2000 default, 4001 orders give 4001 / 2000 = 2 with
            // remainder 1, so 3 pages. Exactly 4000 gives 2, and 0 orders give 0 pages.
            if (orderCount > 0)
            {
                totalPage = orderCount / pagecount;
                if (orderCount % pagecount > 0)
                {
                    totalPage++;
                }
            }
            return totalPage;
        }

				/// <summary>
        /// 解析文本保存订单
        /// </summary>
        /// <param name="siOrder"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public bool SaveOrderDetail(ScanInputOrder siOrder, int num)
        {      
            Bill_order objOrders = null;
            // An order whose Tradecode is already stored is skipped and reported as success, so
            // importing the same text twice adds no second row.
            if (base.Session.GetFristEntityByWhere<Bill_order>("Tradecode= {0}", siOrder.OrderCode) == null)
            {
                objOrders = new Bill_order();
            }
            else
            {
                return true;
            }
            // The district id is resolved from the full address text before that text is split
            // into its parts.
            int districtid = this.getDistrictID(siOrder.ReceiverAddress);

            #region 地区、街道

            string City = string.Empty;
            string prov = string.Empty;
            string city = string.Empty;
            string county = string.Empty;
            string add = string.Empty;
            // The address is read as space-separated province, city, county and street. Parts
            // after the fourth are dropped, and missing parts stay empty. For example, "A B C D"
            // gives district text "A B C" and street "D".
            string[] ReceiverDistrict = siOrder.ReceiverAddress.Trim().Split(' ');
            if (ReceiverDistrict.Length > 0)
            {
                prov = ReceiverDistrict[0];
                if (ReceiverDistrict.Length > 1)
                {
                    city = ReceiverDistrict[1];
                }
                if (ReceiverDistrict.Length > 2)
                {
                    county = ReceiverDistrict[2];
                }
                if (ReceiverDistrict.Length > 3)
                {
                    add = ReceiverDistrict[3];
                }
                City = prov + " " + city + " " + county;
            }

            #endregion 地区、街道

            objOrders.Tradecode = siOrder.OrderCode;
            // The stored order code comes from CommonHelper.GetNewOrderCode(num), while the code
            // from the imported text is kept as Tradecode, the field checked for duplicates above.
            objOrders.Ordercode = CommonHelper.GetNewOrderCode(num);
            objOrders.Buyername = siOrder.ReceiverName;
            // The single phone value fills buyer phone, receiver phone and receiver mobile.
            objOrders.Buyerphone = siOrder.ReceiverPhone;
            objOrders.Receiverphone = siOrder.ReceiverPhone;
            objOrders.Receivermobile = siOrder.ReceiverPhone;
            objOrders.Buyeraddress = add;
            objOrders.Receiverstreetaddress = add;
            // Shop 0 is stored. DelOrder removes every order whose shopId is not in the current
            // shop list, so these rows are deleted there unless 0 is among the listed ids.
            objOrders.Shopid = 0;
            objOrders.Receivername = siOrder.ReceiverName;
            objOrders.Receiverdistrict = City;
            objOrders.Receiverdistrictid = districtid;
            // New orders start undeleted and with both print flags unset, so they appear in the
            // not-yet-printed tabs.
            objOrders.Isdelete = (int)OrderRecordType.Normal;
            objOrders.Isdeliveryprinted = (int)OrderPrintState.UnPrinted;
            objOrders.Islogisticsprinted = (int)OrderPrintState.UnPrinted;
            Bill_orderProduct objOrderProducts = new Bill_orderProduct();

            #region 保存商品

            objOrderProducts.Productname = siOrder.ProductName;
            objOrderProducts.Outercode = siOrder.ProductId;

            #endregion 保存商品

            try
            {
                int id = 0;
                string ordercode = string.Empty;
                Session sysssz = base.Session;
                try
                {

                    // The product line needs the Id generated by the order insert, so the order
                    // goes in first. The two inserts are separate calls, and if the second fails
                    // the method logs the error and returns false.
                    sysssz.Insert<Bill_order>(objOrders);
                    id = objOrders.Id;
                    ordercode = objOrders.Ordercode;
                    objOrderProducts.Bill_order_id = id;
                    objOrderProducts.Ordercode = ordercode;
                    sysssz.Insert<Bill_orderProduct>(objOrderProducts);
                    return true;
                }
                catch (Exception ex1)
                {
                    Log.WriteLog("保存订单" + objOrders.Ordercode + "失败，原因：" + ex1.Message);
                    return false;
                }
            }
            catch (Exception ex2)
            {
                Log.WriteLog("保存订单失败,原因：" + ex2);
                return false;
            }


        }

        /// <summary>
        /// 获取地区ID
        /// </summary>
        /// <param name="ReceiverAdd"></param>
        /// <returns></returns>
        private int getDistrictID(string ReceiverAdd)
        {
            #region 解析地区,返回 DistrictID
            // Turns a free-text address into a district id by cutting out a candidate name and
            // looking it up with ToolServer.BaseData.GetDistrictListByName. A single hit wins;
            // several hits are told apart by whether their Parent name appears in the address. It
            // returns 0 when nothing matches, and at once for empty input.
            if (string.IsNullOrEmpty(ReceiverAdd))
            {
                return 0;
            }

            // Drops the filler text 市辖区 and 经济开发区 before matching, except in addresses that name
            // 广安 or 扬州, which are left as they are.
            if (ReceiverAdd.IndexOf("市辖区") >= 0 && ReceiverAdd.IndexOf("广安") < 0)
            {
                ReceiverAdd = ReceiverAdd.Replace("市辖区", "");
            }
            if (ReceiverAdd.IndexOf("经济开发区") >= 0 && ReceiverAdd.IndexOf("扬州") < 0)
            {
                ReceiverAdd = ReceiverAdd.Replace("经济开发区", "");
            }
            // Applies the configured renames. For each key found at index 1 or later, the first
            // old name found either whole or with 区, 县 and 市 stripped triggers a Replace of the
            // full old name with its new name plus 区, and the inner loop then stops.
            Dictionary<string, Dictionary<string, string>> newNameDistrictDic = GetNewNameDistrictDic();
            foreach (string key in newNameDistrictDic.Keys)
            {
                if (ReceiverAdd.IndexOf(key) > 0)
                {
                    Dictionary<string, string> OldNewNameDic = newNameDistrictDic[key];
                    foreach (string key1 in OldNewNameDic.Keys)
                    {
                        if (ReceiverAdd.IndexOf(key1) > 0)
                        {
                            ReceiverAdd = ReceiverAdd.Replace(key1, OldNewNameDic[key1] + "区");
                            break;
                        }
                        else if (ReceiverAdd.IndexOf(key1.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                        {
                            ReceiverAdd = ReceiverAdd.Replace(key1, OldNewNameDic[key1] + "区");
                            break;
                        }
                    }
                }
            }
            string newDistrictID = "";
            IList<Sys_sysDistrict> newDistricts = null;
            //（江苏省泰州市海陵区，区域ID）
            if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("区") >= 0 &&
                ReceiverAdd.IndexOf("区") > ReceiverAdd.IndexOf("市"))
            {
                // Cuts from just after the first 市 through the first 区, keeping the 区. For
                // 江苏省泰州市海陵区, 市 is at index 5 and 区 at 8, so Substring(6, 3) gives 海陵区.
                newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1,
                                                      ReceiverAdd.IndexOf("区") - (ReceiverAdd.IndexOf("市")));
                // The cleanup repeated before every lookup trims the text, removes ASCII spaces,
                // then turns tabs into spaces and removes full-width spaces.
                newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                // Any cut containing 龙华 in an address that also mentions 深圳 is looked up under the
                // fixed name 龙华新区.
                if (newDistrictID.Contains("龙华") && ReceiverAdd.Contains("深圳"))
                {
                    newDistrictID = "龙华新区";
                }
                newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
                // If several districts share the name, the first whose Parent text appears in the
                // address wins. If none matches, the method moves on to the next pattern.
                if (newDistricts != null && newDistricts.Count > 0)
                {
                    if (newDistricts.Count == 1)
                    {
                        return newDistricts[0].Id;
                    }
                    foreach (var districtEntity in newDistricts)
                    {
                        if (ReceiverAdd.IndexOf(districtEntity.Parent) >= 0)
                        {
                            return districtEntity.Id;
                        }
                    }
                }
            }
            //（新疆维吾尔族自治区克孜勒苏柯尔克孜族自治州）
            if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("县") >= 0 &&
                 ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("市"))
            {
                // Same cut for a 县 after the first 市: the text from after 市 through the first 县,
                // keeping the 县.
                newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1,
                                                      ReceiverAdd.IndexOf("县") - (ReceiverAdd.IndexOf("市")));
                newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
                if (newDistricts != null && newDistricts.Count > 0)
                {
                    if (newDistricts.Count == 1)
                    {
                        return newDistricts[0].Id;
                    }
                    foreach (var districtEntity in newDistricts)
                    {
                        if (ReceiverAdd.IndexOf(districtEntity.Parent) >= 0)
                        {
                            return districtEntity.Id;
                        }
                    }
                }
            }
            //（湖北省恩施土家族苗族自治州恩施市  - 恩施土家族苗族自治州市）
            if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.IndexOf("县") >= 0 &&
                 ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("州"))
            {
                // The 州 patterns cover addresses where the county follows a 州: the text from after
                // the first 州 through the first 县, and next through the first 区.
                newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1,
                                                      ReceiverAdd.IndexOf("县") - (ReceiverAdd.IndexOf("州")));
                newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
                if (newDistricts != null && newDistricts.Count > 0)
                {
                    if (newDistricts.Count == 1)
                    {
                        return newDistricts[0].Id;
                    }
                    foreach (var districtEntity in newDistricts)
                    {
                        if (ReceiverAdd.IndexOf(districtEntity.Parent) >= 0)
                        {
                            return districtEntity.Id;
                        }
                    }
                }
            }
            if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.IndexOf("区") >= 0 &&
                 ReceiverAdd.IndexOf("区") > ReceiverAdd.IndexOf("州"))
            {
                // Here a candidate must also have a non-empty Parent before its Parent can decide
                // the match.
                newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1,
                                                      ReceiverAdd.IndexOf("区") - (ReceiverAdd.IndexOf("州")));
                newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
                if (newDistricts != null && newDistricts.Count > 0)
                {
                    if (newDistricts.Count == 1)
                    {
                        return newDistricts[0].Id;
                    }
                    foreach (var districtEntity in newDistricts)
                    {
                        if (ReceiverAdd.IndexOf(districtEntity.Parent) >= 0
                            && !string.IsNullOrEmpty(districtEntity.Parent))
                        {
                            return districtEntity.Id;
                        }
                    }
                }
            }

            //省市两级地址
            if (string.IsNullOrEmpty(newDistrictID))
            {
                // newDistrictID is still empty only when none of the four cuts above ran.
                // Addresses containing 新疆 then take the tail after 州, 市 or 区, cut by
                // GetReceiverDistrict, or else the third space-separated word. Other addresses
                // take the tail starting at the first 市 or 州.
                if (ReceiverAdd.IndexOf("新疆") >= 0)
                {
                    if (ReceiverAdd.IndexOf("州") >= 0)
                    {
                        newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1);
                        newDistrictID = GetReceiverDistrict(newDistrictID);
                    }
                    else if (ReceiverAdd.IndexOf("市") >= 0 && (ReceiverAdd.IndexOf("市") < ReceiverAdd.IndexOf("区") || ReceiverAdd.IndexOf("市") < ReceiverAdd.IndexOf("县")))
                    {
                        newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1);
                        newDistrictID = GetReceiverDistrict(newDistrictID);
                    }
                    else if (ReceiverAdd.IndexOf("区") >= 0 && (ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("区") || ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("市")))
                    {
                        newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("区") + 1);
                        newDistrictID = GetReceiverDistrict(newDistrictID);
                    }
                    else
                    {
                        string[] receiveradds = ReceiverAdd.Split(' ');
                        if (receiveradds != null && receiveradds.Length > 2)
                        {
                            newDistrictID = receiveradds[2];
                        }
                    }


                }
                else if (ReceiverAdd.IndexOf("市") >= 0)
                {
                    // Unlike the cuts above, this tail keeps the 市 or 州 character itself at its
                    // start.
                    newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市"));
                }
                else if (ReceiverAdd.IndexOf("州") >= 0)
                {
                    newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州"));
                }
            }
            if (!string.IsNullOrEmpty(ReceiverAdd))
            {
                // This replaces any earlier candidate whenever the address ends in 区 or 县 and is
                // longer than three characters. The last three characters become the name, so …海陵区
                // gives 海陵区.
                if (ReceiverAdd.Substring(ReceiverAdd.Length - 1) == "区" ||
                    ReceiverAdd.Substring(ReceiverAdd.Length - 1) == "县")
                {
                    if (ReceiverAdd.Length > 3)
                    {
                        newDistrictID = ReceiverAdd.Substring(ReceiverAdd.Length - 3);
                    }
                }
            }

            // With no candidate at all, the address is treated as unresolved.
            if (string.IsNullOrEmpty(newDistrictID) )
            {
                return 0;
            }
            newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
            // Main lookup. An empty result sends the address through the fallbacks below, which
            // end in return 0. A non-empty result is settled by the single-hit and Parent rules at
            // the end of the method.
            newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
            //newDistricts不为空，表示地址分析出来了市级地址
            if (newDistricts == null || newDistricts.Count == 0)
            {
                //市的多级地址
                string[] receiverAddArray = ReceiverAdd.Split('市');
                // Two or more 市 characters split the text into three or more parts. The part
                // between the first and second 市 is retried with 市 added back, so A市B市C gives B市.
                if (receiverAddArray.Length > 2)
                {
                    newDistrictID = (receiverAddArray[1] + "市").Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                    newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
                    if (newDistricts != null && newDistricts.Count > 0)
                    {
                        if (newDistricts.Count == 1)
                        {
                            return newDistricts[0].Id;
                        }
                        foreach (var districtEntity in newDistricts)
                        {
                            if (ReceiverAdd.IndexOf(districtEntity.Parent) >= 0)
                            {
                                return districtEntity.Id;
                            }
                        }
                    }
                }
                //区的多级地址
                string[] receiverAddrsssArray = ReceiverAdd.Split('区');
                // Likewise with 区: the part between the first two 区 is cut after its 市 or 州 and
                // given a 区 suffix. If that part has neither, newDistrictID keeps its earlier
                // value.
                if (receiverAddrsssArray.Length > 2)
                {
                    string Str = receiverAddrsssArray[1];
                    if (Str.IndexOf("市") >= 0)
                    {
                        newDistrictID = Str.Substring(Str.IndexOf("市") + 1) + "区";
                    }
                    else if (Str.IndexOf("州") >= 0)
                    {
                        newDistrictID = Str.Substring(Str.IndexOf("州") + 1) + "区";
                    }
                    newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                    newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
                    if (newDistricts != null && newDistricts.Count > 0)
                    {
                        if (newDistricts.Count == 1)
                        {
                            return newDistricts[0].Id;
                        }
                        foreach (var districtEntity in newDistricts)
                        {
                            if (ReceiverAdd.IndexOf(districtEntity.Parent) >= 0 && !String.IsNullOrEmpty(districtEntity.Parent))
                            {
                                return districtEntity.Id;
                            }
                        }
                    }
                }

                #region 省市两级地址
                // Province-level fallback, used only when 省 or 自治区 appears at index 1 or later. It
                // cuts the text between 省 and a later 市, keeping the 市. Failing that, it takes the
                // text between a 区 and a later 市.
                if (ReceiverAdd.IndexOf("省") > 0 || ReceiverAdd.IndexOf("自治区") > 0)
                {
                    if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("省") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("省"))
                    {
                        newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("省") + 1, ReceiverAdd.IndexOf("市") - (ReceiverAdd.IndexOf("省")));
                    }
                    else if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("区") > 0
                        && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("区"))
                    {
                        newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("区") + 1, ReceiverAdd.IndexOf("市") - (ReceiverAdd.IndexOf("区")));

                    }
                    newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                    newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
                }
                else
                {
                    // Without 省 or 自治区, the first two characters are looked up as a district, and
                    // the address is rewritten to start with that district's full name before the
                    // same cuts run. 黑龙江 and 内蒙古 have three-character prefixes, so they are
                    // replaced whole.
                    Sys_sysDistrict districtEntity = ToolServer.BaseData.GetDistrictByName(1, ReceiverAdd.Substring(0, 2));
                    if (districtEntity != null)
                    {
                        if (ReceiverAdd.IndexOf("黑龙江") == 0)
                        {
                            ReceiverAdd = ReceiverAdd.Replace("黑龙江", districtEntity.District);
                        }
                        else if (ReceiverAdd.IndexOf("内蒙古") == 0)
                        {
                            ReceiverAdd = ReceiverAdd.Replace("内蒙古", districtEntity.District);
                        }
                        else
                        {
                            ReceiverAdd = districtEntity.District + ReceiverAdd.Substring(2, ReceiverAdd.Length - 2);
                        }
                        if ((ReceiverAdd.IndexOf("省") > 0 || ReceiverAdd.IndexOf("自治区") > 0) && ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("省") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("省"))
                        {
                            newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("省") + 1, ReceiverAdd.IndexOf("市") - (ReceiverAdd.IndexOf("省")));
                        }
                        else if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("区") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("区"))
                        {
                            newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("区") + 1, ReceiverAdd.IndexOf("市") - (ReceiverAdd.IndexOf("区")));

                        }

                        newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                        newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);

                    }
                }
                // Whenever the province-level lookup found anything, the first match's id is
                // returned. GetDistrictByParentId runs before that return.
                if (newDistricts != null && newDistricts.Count > 0)
                {
                    IList<Sys_sysDistrict> sysDistricts = ToolServer.BaseData.GetDistrictByParentId(1, newDistricts[0].Id);
                    if (newDistricts != null && newDistricts.Count > 0)
                    {

                        return newDistricts[0].Id;
                    }
                    //只保留省下的市
                    foreach (Sys_sysDistrict districts in sysDistricts)
                    {
                        if (ReceiverAdd.IndexOf(districts.District.Substring(0, districts.District.Length - 1)) >= 0)
                        {
                            return districts.Id;
                        }
                    }
                }
                //区的多级地址
                if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.LastIndexOf("区") >= 0 &&
                     ReceiverAdd.LastIndexOf("区") > ReceiverAdd.IndexOf("市"))
                {
                    // The later fallbacks use LastIndexOf for the closing 区 or 县. The cut runs
                    // from after the first 市 or 州 to the last such character, so …市X区Y区 gives
                    // X区Y区.
                    newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1,
                                                          ReceiverAdd.LastIndexOf("区") - (ReceiverAdd.IndexOf("市")));
                    newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                    newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
                    if (newDistricts != null && newDistricts.Count > 0)
                    {
                        if (newDistricts.Count == 1)
                        {
                            return newDistricts[0].Id;
                        }
                        foreach (var districtEntity in newDistricts)
                        {
                            if (ReceiverAdd.IndexOf(districtEntity.Parent) >= 0)
                            {
                                return districtEntity.Id;
                            }
                        }
                    }
                }
                //县的多级地址
                if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.LastIndexOf("县") >= 0 &&
                     ReceiverAdd.LastIndexOf("县") > ReceiverAdd.IndexOf("市"))
                {
                    newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1,
                                                  ReceiverAdd.LastIndexOf("县") - (ReceiverAdd.IndexOf("市")));
                    newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                    newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
                    if (newDistricts != null && newDistricts.Count > 0)
                    {
                        if (newDistricts.Count == 1)
                        {
                            return newDistricts[0].Id;
                        }
                        foreach (var districtEntity in newDistricts)
                        {
                            if (ReceiverAdd.IndexOf(districtEntity.Parent) >= 0)
                            {
                                return districtEntity.Id;
                            }
                        }
                    }
                }
                //州的多级地址
                if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.LastIndexOf("县") >= 0 &&
                     ReceiverAdd.LastIndexOf("县") > ReceiverAdd.IndexOf("州"))
                {
                    newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1,
                                                          ReceiverAdd.LastIndexOf("县") - (ReceiverAdd.IndexOf("州")));
                    newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                    newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
                    if (newDistricts != null && newDistricts.Count > 0)
                    {
                        if (newDistricts.Count == 1)
                        {
                            return newDistricts[0].Id;
                        }
                        foreach (var districtEntity in newDistricts)
                        {
                            if (ReceiverAdd.IndexOf(districtEntity.Parent) >= 0)
                            {
                                return districtEntity.Id;
                            }
                        }
                    }
                }
                //州的多级地址
                if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.LastIndexOf("区") >= 0 &&
                     ReceiverAdd.LastIndexOf("区") > ReceiverAdd.IndexOf("州"))
                {
                    newDistrictID = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1,
                                                          ReceiverAdd.LastIndexOf("区") - (ReceiverAdd.IndexOf("州")));
                    newDistrictID = newDistrictID.Trim().Replace(" ", "").Replace("\t", " ").Replace(@"　", "");
                    newDistricts = ToolServer.BaseData.GetDistrictListByName(1, newDistrictID);
                    if (newDistricts != null && newDistricts.Count > 0)
                    {
                        if (newDistricts.Count == 1)
                        {
                            return newDistricts[0].Id;
                        }
                        foreach (var districtEntity in newDistricts)
                        {
                            if (ReceiverAdd.IndexOf(districtEntity.Parent) >= 0)
                            {
                                return districtEntity.Id;
                            }
                        }
                    }
                }
                #endregion 省市两级地址
                // Every fallback has been tried without a match.
                return 0;

            }

            // The main lookup found names: a single hit is returned directly, and among several,
            // one with a non-empty Parent that appears in the address wins; otherwise the result
            // is 0.
            if (newDistricts != null && newDistricts.Count > 0)
            {
                if (newDistricts.Count == 1)
                {
                    return newDistricts[0].Id;
                }
                foreach (var districtEntity in newDistricts)
                {
                    if (ReceiverAdd.IndexOf(districtEntity.Parent) >= 0 && !String.IsNullOrEmpty(districtEntity.Parent))
                    {
                        return districtEntity.Id;
                    }
                }
            }

            return 0;
            #endregion
        }
        /// <summary>
        /// 新老地名字典
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // Parses the NewNameDistrict system setting, shaped as key|old:new,old:new;key|…. For
            // example, "A|B:C,D:E" maps A to {B→C, D→E}. Segments without exactly one '|' and
            // pairs without exactly one ':' are skipped. A repeated key keeps its last value, and
            // an empty setting gives an empty dictionary.
            string newNameDistrict = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> newNameDistrictDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(newNameDistrict))
            {
                string[] newNameDistrictArr = newNameDistrict.Split(';');
                foreach (string newNameArr in newNameDistrictArr)
                {
                    string[] newNameArray = newNameArr.Split('|');
                    if (newNameArray.Length == 2)
                    {
                        Dictionary<string, string> newNameDic = new Dictionary<string, string>();
                        string[] districtArr = newNameArray[1].Split(',');
                        foreach (string districtName in districtArr)
                        {
                            string[] newDistrictNameArr = districtName.Split(':');
                            if (newDistrictNameArr.Length == 2)
                            {
                                newNameDic[newDistrictNameArr[0]] = newDistrictNameArr[1];
                            }
                        }
                        newNameDistrictDic[newNameArray[0]] = newNameDic;
                    }
                }
                return newNameDistrictDic;
            }
            return newNameDistrictDic;
        }

        /// <summary>
        /// 获取地区
        /// </summary>
        /// <param name="ReceiverDistrict"></param>
        /// <returns></returns>
        public string GetReceiverDistrict(string ReceiverDistrict)
        {
            // Cuts the text after the first 市, 县 or 区, checked in that order. For "伊宁市解放路" this
            // gives "伊宁市". With none present, the text is kept whole.
            string last = string.Empty;
            // getDistrictID calls this for 新疆 addresses, after the part up to a 州, 市 or 区 has
            // already been cut off.
            if (ReceiverDistrict.IndexOf("市") >= 0)
            {
                last = "市";
            }
            else if (ReceiverDistrict.IndexOf("县") >= 0)
            {
                last = "县";
            }
            else if (ReceiverDistrict.IndexOf("区") >= 0)
            {
                last = "区";
            }
            if (!string.IsNullOrEmpty(last))
                ReceiverDistrict = ReceiverDistrict.Substring(0, ReceiverDistrict.IndexOf(last) + 1);
            return ReceiverDistrict;

        }

        /// <summary>
        /// 生成随机密码
        /// </summary>
        /// <param name="pwdlen"></param>
        /// <returns></returns>
        private string MakePassword(int pwdlen)
        {
           string pwd = "";
           int iRandNum;
           // Uses 62 symbols. Each character comes from 4 random bytes read as an unsigned 32-bit
           // value modulo 62, so a value of 125 gives index 1, 'b'. A length of 0 or less returns
           // an empty string.
           string randchar = "abcdefghijklmnopqrstuvwxyz0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
           byte[] randBytes = new byte[4];
           using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
           {
               for (int i = 0; i < pwdlen; i++)
               {
                   rand.GetBytes(randBytes);
                   iRandNum = (int)(BitConverter.ToUInt32(randBytes, 0) % (uint)randchar.Length);
                   pwd += randchar[iRandNum];
               }
           }
           return pwd;
        }

        /// <summary>
        /// 获取合并标题
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // Collects unprinted, undeleted orders that share receiver name, mobile, district and
            // street address with at least one other order. It also loads the 'DDY(KDD)' grid
            // columns and reloads billColumnList with four selected fields.
            IList<Bill_gridColumn> billGridColumnList = base.Session.GetEntityListByWhere<Bill_gridColumn>("gridCode = 'DDY(KDD)' order by sortIndex", new object[0], true);
            //获取所有列
            this.billColumnList = base.Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], new string[] { "ID", "columnName", "columnCode", "width" }, true);
            string whereSql = string.Empty;
            string whereSqlString = string.Empty;
            if (shopId != 0)
            {
                whereSqlString = whereSqlString + " shopId = " + shopId.ToString() + " and ";
            }
            // The base filter shared by the grouping query and by each follow-up fetch.
            whereSqlString += " (isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDelete = 0";
            List<Bill_order> uniteOrderList = new List<Bill_order>();
            // Contains("shopId") holds exactly when a shop was given. Without one, shopid joins
            // the grouping key, although the follow-up fetch for each key filters only on the four
            // receiver fields.
            if (whereSqlString.Contains("shopId"))
            {
                // having count(*) > 1 keeps only receiver keys used by two or more orders. Each
                // key is then fetched in full, with its four values passed as the {0}…{3}
                // arguments.
                whereSql = whereSqlString + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                IList<Bill_order> order = base.Session.GetEntityListByWhere<Bill_order>(whereSql, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);
                if (order != null && order.Count > 0)
                {
                    foreach (var o in order)
                    {
                        whereSql = whereSqlString + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        IList<Bill_order> orderlist = base.Session.GetEntityListByWhere<Bill_order>(whereSql, o.Receivername, o.Receivermobile, o.Receiverdistrict, o.Receiverstreetaddress);
                        foreach (Bill_order order1 in orderlist)
                        {
                            uniteOrderList.Add(order1);
                        }
                    }
                }
            }
            else
            {
                whereSql = whereSqlString + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> orders = base.Session.GetEntityListByWhere<Bill_order>(whereSql, new object[0], new string[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress", "shopId" }, true);
                if (orders != null && orders.Count > 0)
                {
                    foreach (var o in orders)
                    {
                        whereSql = whereSqlString + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} ";
                        IList<Bill_order> orderlist = base.Session.GetEntityListByWhere<Bill_order>(whereSql, o.Receivername, o.Receivermobile, o.Receiverdistrict, o.Receiverstreetaddress);
                        foreach (Bill_order order1 in orderlist)
                        {
                            uniteOrderList.Add(order1);
                        }
                    }
                }
            }
            if (uniteOrderList != null && uniteOrderList.Count > 0)
            {
                Bill_order sortEntity = new Bill_order();
                // Sorts the collected orders by Receivername using the Reverser comparer in its
                // Positive direction, which places orders with the same receiver name next to each
                // other.
                IComparer<Bill_order> comparer = new Reverser<Bill_order>(sortEntity.GetType(), "Receivername", ReverserInfo.Direction.Positive);
                (uniteOrderList as List<Bill_order>).Sort(comparer);
            }
            return new OrderGridColumnAndDataEntity() { billGridColumnList = billGridColumnList, billOrderList = uniteOrderList, billColumnList = this.billColumnList };

        }
    }
}
