/*
 * Reads and writes order data in the bill_order table together with its product rows, the item
 * short-name table and grid-column settings, all through the inherited Session. The query methods
 * build SQL text by joining condition fragments, and each user value passes through EscapeSql
 * before it goes between quotes. GetOrderListColumnAndData fetches one page of orders, and
 * GetTotalPageCount counts the matching orders with much the same filter. Both read the page size
 * from the same GALLATORPageCount setting, so their page numbers line up. The billColumnList field
 * is refilled by the two methods that return grid layouts. The remaining methods are
 * single-purpose updates, deletes and lookups keyed by id, order code, print batch or shop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.PelvaRix.IDao;
using jalrero.PelvaRix.DbEntity.ViewEntity;
using jalrero.PelvaRix.DbEntity;
using jalrero.Common.CommonOperationFactory;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Linq.Expressions;
using System.Data;
using jalrero.PelvaRix.Common;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using jalrero.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.PelvaRix.Dao
{
    /// <summary>
    /// Order data access built on CommonBaseDao's Session. It implements IOrderListDao, so callers
    /// reach these methods through that interface.
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// Fallback page size for the list and page-count queries. It is used whenever the
        /// GALLATORPageCount user setting converts to 0, so a missing setting gives pages of 2000
        /// orders.
        /// </summary>
        private int _pageSize = 2000;
        /// <summary>
        /// Holds the full Bill_column list from the latest call to GetOrderListColumnAndData or
        /// GetUniteBillorderList. Each call overwrites it before building its result, and the same
        /// instance is placed into the returned OrderGridColumnAndDataEntity.
        /// </summary>
        private IList<Bill_column> billColumnList = null;

        /// <summary>
        /// 通过订单ID获取订单详情
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns>订单信息实体</returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // Builds the detail entity from two separate reads: the order row by primary key, and
            // every Bill_orderProduct whose bill_order_id equals the same id. The product list
            // comes from that column alone and does not depend on the order read succeeding.
            OrderAndProductDetailEntity entityOrderAndProductDetail = new OrderAndProductDetailEntity();
            Bill_order entityBill_order = Session.GetEntityByKey<Bill_order>(orderId);
            IList<Bill_orderProduct> billOrderList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            entityOrderAndProductDetail.billOrder = entityBill_order;
            entityOrderAndProductDetail.billOrderProductList = billOrderList;
            return entityOrderAndProductDetail;
        }

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="billOrder">订单实体</param>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Loads the stored order by billOrder.Id and copies only the editable fields listed
            // below onto it. Any field not listed, such as codes or timestamps, keeps its stored
            // value and is not taken from the incoming object.
            Bill_order entityBill_order = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (entityBill_order != null) //主订单
            {
                entityBill_order.Orderremark = billOrder.Orderremark;
                entityBill_order.Orderremarkflag = billOrder.Orderremarkflag;
                entityBill_order.Buyermessage = billOrder.Buyermessage;
                entityBill_order.Logisticscompanyid = billOrder.Logisticscompanyid;
                entityBill_order.Logisticscompany = billOrder.Logisticscompany;
                entityBill_order.Logisticsno = billOrder.Logisticsno;
                entityBill_order.Receivername = billOrder.Receivername;
                entityBill_order.Receivermobile = billOrder.Receivermobile;
                entityBill_order.Receiverdistrict = billOrder.Receiverdistrict;
                entityBill_order.Receiverdistrictid = billOrder.Receiverdistrictid;
                entityBill_order.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                entityBill_order.Receiverphone = billOrder.Receiverphone;
                entityBill_order.Receiverzip = billOrder.Receiverzip;
                entityBill_order.Sellercompany = billOrder.Sellercompany;
                entityBill_order.Invoicename = billOrder.Invoicename;
                entityBill_order.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;
                entityBill_order.Buyercustom1 = billOrder.Buyercustom1;
                entityBill_order.Buyercustom2 = billOrder.Buyercustom2;
                entityBill_order.Buyercustom3 = billOrder.Buyercustom3;
                entityBill_order.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                entityBill_order.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
                entityBill_order.State = billOrder.State;
                entityBill_order.EncryptReceiverName = billOrder.EncryptReceiverName;
                entityBill_order.EncryptReceiverTel = billOrder.EncryptReceiverTel;
                entityBill_order.EncryptReceiverAddress = billOrder.EncryptReceiverAddress;
            }

            // Any exception from the update is replaced by a new Exception carrying only the fixed
            // message. Callers see that message and not the cause of the database error.
            try
            {
                Session.UpdateByKey<Bill_order>(entityBill_order); //保存订单
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
            return entityBill_order;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="bill_order"></param>
        public void SaveOrder(Bill_order bill_order)
        {
            // Unlike SaveOrderDetail, this writes the whole entity exactly as the caller passed
            // it. It does not reload the stored row first, so every field of bill_order takes the
            // incoming value.
            try
            {
                Session.UpdateByKey<Bill_order>(bill_order); //保存订单

            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
        }

        /// <summary>
        /// 保存商品信息
        /// </summary>
        /// <param name="product">商品实体</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            // Writes the whole product entity by key. As in the order savers, a failure is
            // rethrown as a plain Exception with a fixed message.
            try
            {
                Session.UpdateByKey<Bill_orderProduct>(product); //保存商品
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
        }

        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            // When both the SKU short name and the main short name are empty, nothing is written
            // and the call still reports success.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname) && string.IsNullOrEmpty(orderProductShortName.itemMainShortName))
            {
                return true;
            }
            try
            {

                // Tries four writes in order and stops at the first that touches a row. First,
                // update the SKU short name by Onlinekey where a SKU name already exists. Second,
                // update the main short name by productId where a main name already exists (only when
                // a main name is given). Third,
                // update by Onlinekey with no condition on the existing name. Last, insert a new
                // row. Each write that succeeds then copies the matching name into
                // bill_orderproduct.shorttitle.
                if (Session.ExecuteNonQuery(string.Format("UPDATE bill_itemShortName SET Itemshortname='{0}',modifytime='{1}',productId='{2}' WHERE Onlinekey='{3}' and Itemshortname<>''", EscapeSql(orderProductShortName.Itemshortname), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(orderProductShortName.productId), EscapeSql(orderProductShortName.Onlinekey))) <= 0)
                {
                    if (string.IsNullOrEmpty(orderProductShortName.itemMainShortName) || Session.ExecuteNonQuery(string.Format("UPDATE bill_itemShortName SET itemMainShortName='{0}',modifytime='{1}' WHERE productId='{2}' and itemMainShortName<>''", EscapeSql(orderProductShortName.itemMainShortName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(orderProductShortName.productId))) <= 0)
                    {
                        if (Session.ExecuteNonQuery(string.Format("UPDATE bill_itemShortName SET Itemshortname='{0}',modifytime='{1}',productId='{2}' WHERE Onlinekey='{3}'", EscapeSql(orderProductShortName.Itemshortname), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(orderProductShortName.productId), EscapeSql(orderProductShortName.Onlinekey))) <= 0)
                        {
                            // Reached only when all three updates touched no row. The main name is
                            // cleared before the insert, so a newly created row carries just the
                            // SKU short name and a fresh modify time.
                            orderProductShortName.itemMainShortName = "";
                            orderProductShortName.Modifytime = DateTime.Now;
                            Session.Insert<Bill_itemShortName>(orderProductShortName);
                        }
                        // Runs after the third update or the insert. It copies the SKU short name
                        // onto every order product whose Skuonlinekey matches Onlinekey.
                        Session.ExecuteNonQuery(string.Format("UPDATE bill_orderproduct SET shorttitle='{0}' WHERE Skuonlinekey='{1}'", EscapeSql(orderProductShortName.Itemshortname), EscapeSql(orderProductShortName.Onlinekey)));
                    }
                    else
                    {
                        // The main-name update touched a row. Order products are therefore matched
                        // on Productonlinekey against productId and get the main short name, not
                        // the SKU one.
                        Session.ExecuteNonQuery(string.Format("UPDATE bill_orderproduct SET shorttitle='{0}' WHERE Productonlinekey='{1}'", EscapeSql(orderProductShortName.itemMainShortName), EscapeSql(orderProductShortName.productId)));
                    }
                }
                else
                {
                    Session.ExecuteNonQuery(string.Format("UPDATE bill_orderproduct SET shorttitle='{0}' WHERE Skuonlinekey='{1}'", EscapeSql(orderProductShortName.Itemshortname), EscapeSql(orderProductShortName.Onlinekey)));
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure in the chain is logged and reported as false. Writes that already
                // ran before the failure are not undone here.
                Log.WriteLog("保存订单商品详情失败，原因：" + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// 获取订单列表columns，row
        /// </summary>
        /// <param name="orderListSearchCondition">搜索条件</param>
        /// <returns>订单列表 columns，rows</returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            string whereString = String.Empty;
            string columnWhereString = String.Empty;
            // Picks which grid layout to load from the order state. HaveToWriteGoodsList,
            // SendFailure, RefundSuccess, AbandonOrder and AllOrder share 'SY'. Unknown states
            // fall back to 'DFH', the same layout as WaitPrintExpress.
            switch (orderListSearchCondition.orderState)
            {
                case (int)Globals.OrderState.HaveToWriteGoodsList:
                    columnWhereString += "gridCode = 'SY'";
                    break;
                case (int)Globals.OrderState.WaitPrintExpress:
                    columnWhereString += "gridCode = 'DFH'";
                    break;
                case (int)Globals.OrderState.WaitSendGood:
                    columnWhereString += "gridCode = 'DFK'";
                    break;
                case (int)Globals.OrderState.HasSend:
                    columnWhereString += "gridCode = 'YFH'";
                    break;
                case (int)Globals.OrderState.SendFailure:
                    columnWhereString += "gridCode = 'SY'";
                    break;
                case (int)Globals.OrderState.RefundSuccess:
                    columnWhereString += "gridCode = 'SY'";
                    break;
                case (int)Globals.OrderState.AbandonOrder:
                    columnWhereString += "gridCode = 'SY'";
                    break;
                case (int)Globals.OrderState.AllOrder:
                    columnWhereString += "gridCode = 'SY'";
                    break;
                default:
                    columnWhereString += "gridCode = 'DFH'";
                    break;
            }
            // The ORDER BY is appended to the where text itself, so the column rows come back in
            // their sortIndex order.
            columnWhereString += " order by sortIndex";
            IList<Bill_gridColumn> columnList = Session.GetEntityListByWhere<Bill_gridColumn>(columnWhereString);

            // Reloads every Bill_column row under a "1=1" condition and keeps it in the shared
            // field for the returned entity.
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], new string[] { "ID", "columnName", "columnCode", "width" }, true);

            #region 灰条查询

            // Filter fragments in this block each end with " and ", which leaves the clause open.
            // The isDelete or "1=1" term added after the keyword section closes it. Fragments
            // added after that term start with " and " instead. A new filter must follow this
            // pattern to keep the SQL valid.
            if (orderListSearchCondition.shopId != 0)
            {
                whereString += " shopId = " + orderListSearchCondition.shopId + " and ";
            }
            // Maps the UI order state to stored state numbers, for example WaitPrintExpress to
            // state 1 and WaitSendGood to state 0. RefundSuccess filters on Refundstate instead of
            // state. AllOrder, AbandonOrder and unknown values add nothing here; AbandonOrder is
            // handled later through isDelete.
            switch (orderListSearchCondition.orderState)
            {
                case (int)Globals.OrderState.WaitPrintExpress:
                    whereString += " state = 1 and ";
                    break;
                case (int)Globals.OrderState.WaitSendGood:
                    whereString += " state = 0 and ";
                    break;
                case (int)Globals.OrderState.HasSend:
                    whereString += " state = 2 and ";
                    break;
                case (int)Globals.OrderState.HaveToWriteGoodsList:
                    whereString += " state = 3 and ";
                    break;
                case (int)Globals.OrderState.SendFailure:
                    whereString += " state = 4 and ";
                    break;
                case (int)Globals.OrderState.RefundSuccess:
                    whereString += " (Refundstate <> -1 and Refundstate<>6) and ";
                    break;
                case (int)Globals.OrderState.AllOrder:
                    break;
                case (int)Globals.OrderState.stayPayment:
                    whereString += " state = 7 and ";
                    break;
                case (int)Globals.OrderState.stayAssignment:
                    whereString += " state = 8 and ";
                    break;
                case (int)Globals.OrderState.stayBuyPostage:
                    whereString += " state = 9 and ";
                    break;
                case (int)Globals.OrderState.stayCheckItem:
                    whereString += " state = 10 and ";
                    break;
                case (int)Globals.OrderState.stayComment:
                    whereString += " state = 11 and ";
                    break;
                case (int)Globals.OrderState.Completed:
                    whereString += " state = 12 and ";
                    break;
                case (int)Globals.OrderState.AbandonOrder:
                    break;
                default:
                    break;
            }
            // A NULL print flag counts as not printed. For example, TagPrinted matches
            // isLogisticsPrinted = 1 while isDeliveryPrinted is 0 or NULL.
            switch (orderListSearchCondition.printState)
            {
                case (int)Globals.PrintState.UnrPrinted:
                    whereString += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case (int)Globals.PrintState.TagPrinted:
                    whereString += "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case (int)Globals.PrintState.DeliveryPrinted:
                    whereString += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case (int)Globals.PrintState.AllPrinted:
                    whereString += "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                default:
                    break;
            }
            // Time filters count back whole days from ToolServer.Taobao.TaobaoTime, not from the
            // local clock. Only the date part is kept, so the cutoff is the start of that day. For
            // example, DWTN subtracts 7 days and keeps TradeTime later than that date. DQYI, DQED
            // and DQWT apply the 1, 3 and 7 day cutoffs to payTime. AllThirty uses a 15-day cutoff
            // on payTime.
            switch (orderListSearchCondition.orderTimeValue)
            {
                case (int)Globals.OrderTime.All:
                    break;
                case (int)Globals.OrderTime.DSSG:
                    whereString += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DEXT:
                    whereString += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DWTN:
                    whereString += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DQYI:
                    whereString += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DQED:
                    whereString += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DQWT:
                    whereString += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DQSW:
                    whereString += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.AllThirty:
                    whereString += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                default:
                    break;
            }
            // A keyword is applied only when it is non-empty. Its handling depends on where the
            // first comma sits.
            if (!String.IsNullOrEmpty(orderListSearchCondition.keyWord))
            {
                // With no comma, the keyword is used as a single value. A comma at position 0
                // fails both this test and the "> 0" test below, so a keyword such as ",A1" adds
                // no filter at all.
                if (orderListSearchCondition.keyWord.IndexOf(",") < 0)
                {
                    string keyword = EscapeSql(orderListSearchCondition.keyWord);
                    // A named field gives an exact match. For ReceiverPhone, either the phone
                    // column or the mobile column may equal the keyword. An infoName outside the
                    // four cases adds nothing.
                    if (orderListSearchCondition.infoName != "-1")
                    {
                        switch (orderListSearchCondition.infoName)
                        {
                            case "OrderCode":
                                whereString += " orderCode='" + keyword + "' and ";
                                break;
                            case "Receiver":
                                whereString += " receiverName='" + keyword + "' and ";
                                break;
                            case "LogisticsNo":
                                whereString += " logisticsNo='" + keyword + "' and ";
                                break;
                            case "ReceiverPhone":
                                whereString += " (receiverPhone = '" + keyword + "' or receiverMobile = '" + keyword + "') and ";
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // With infoName "-1" the keyword is matched as a substring of several
                        // columns at once, joined by OR inside one bracket. The bracket stays open
                        // so the optional product property term can join it before " ) and "
                        // closes it.
                        whereString += "(buyerNick like '%" + keyword + "%' or receiverName like '%" + keyword + "%' or logisticsNo like '%" + keyword + "%' or orderCode like '%" + keyword + "%' or Productname like '%" + keyword + "%' or Outercode like '%" + keyword + "%' or receiverMobile like '%" + keyword + "%' ";
                        //新增productSellPropertys
                        string sql1 = "select COUNT(*) from sqlite_master where name='bill_order' and sql like '%productSellPropertys%'";
                        // Searches productSellPropertys only when the CREATE text of bill_order in
                        // sqlite_master mentions that column. This keeps the query valid on
                        // databases whose table lacks it.
                        if (Session.ExecuteScalarToInt(sql1) > 0)
                        {
                            whereString += "or productSellPropertys like '%" + keyword + "%'";
                        }
                        whereString += " ) and ";

                    }
                }
                else if (orderListSearchCondition.keyWord.IndexOf(",") > 0)
                {
                    //多订单查询
                    string orderIds = "";
                    // Splits a comma list into quoted, escaped values and drops empty parts. For
                    // example, "A1,,B2," becomes 'A1','B2' after the trailing comma is trimmed,
                    // ready for an IN list.
                    string[] arrKeyWord = orderListSearchCondition.keyWord.Split(',');
                    foreach (string s in arrKeyWord)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            orderIds += "'" + EscapeSql(s) + "',";
                        }
                    }
                    orderIds = orderIds.Trim(',');

                    if (orderListSearchCondition.infoName != "-1")
                    {
                        switch (orderListSearchCondition.infoName)
                        {
                            case "OrderCode":
                                whereString += " orderCode in (" + orderIds + ") and ";
                                break;
                            case "Receiver":
                                whereString += " receiverName in (" + orderIds + ") and ";
                                break;
                            case "LogisticsNo":
                                whereString += " logisticsNo in (" + orderIds + ") and ";
                                break;
                            case "ReceiverPhone":
                                whereString += " (receiverPhone in (" + orderIds + ") or receiverMobile in (" + orderIds + ")) and ";
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // With infoName "-1" a comma list matches either the order code or the
                        // logistics number.
                        whereString += "(orderCode in (" + orderIds + ") or logisticsNo in (" + orderIds + ") )and";
                    }
                }
            }

            // This term closes the open chain of " and " fragments. AbandonOrder shows only
            // deleted orders, AllOrder shows deleted and live orders through the always-true
            // "1=1", and every other state shows live orders only.
            if (orderListSearchCondition.orderState == (int)Globals.OrderState.AbandonOrder)
            {
                whereString += " isDelete = 1 ";
            }
            else if (orderListSearchCondition.orderState == (int)Globals.OrderState.AllOrder)//当前是全部订单
            {
                whereString += " 1=1 ";
            }
            else
            {
                whereString += " isDelete = 0 ";
            }

            // Filters on the nums column: MultiGoods keeps orders with more than one item and
            // SingleGoods keeps those with exactly one.
            switch (orderListSearchCondition.unite)
            {
                case (int)Globals.UniteState.MultiGoods:
                    {
                        whereString += " and nums > 1 ";
                        break;
                    }
                case (int)Globals.UniteState.SingleGoods:
                    {
                        whereString += " and nums = 1 ";
                        break;
                    }
                default:
                    break;
            }

            // A second switch on the same unite value. Its cases are separate from the nums cases
            // above, so a given unite value adds at most one fragment from the two switches.
            switch (orderListSearchCondition.unite)
            {
                case (int)Globals.UniteState.UnAssembled:
                    {
                        // UnAssembled hides every order that GetUniteBillorderList would offer for
                        // merging in the same shop scope. That call also refreshes billColumnList.
                        // If there are no merge candidates, no exclusion is added.
                        OrderGridColumnAndDataEntity details = GetUniteBillorderList(orderListSearchCondition.shopId);
                        if (details != null && details.billOrderList != null && details.billOrderList.Count > 0)
                        {
                            StringBuilder orderCode = new StringBuilder();
                            foreach (Bill_order bill in details.billOrderList)
                            {
                                orderCode.Append("'" + bill.Ordercode + "'" + ",");
                            }
                            whereString += "and orderCode not in(" + orderCode.ToString().Trim(new char[] { ',' }) + ")";
                        }
                        break;
                    }
                case (int)Globals.UniteState.HaveSellMemo:
                    {
                        whereString += " and (orderRemark <>'' and orderRemark is not null) ";
                        break;
                    }
                case (int)Globals.UniteState.NotSellMemo:
                    {
                        whereString += " and (orderRemark is null or orderRemark='') ";
                        break;
                    }
                default:
                    break;
            }
            // shipCompanyId is compared against the buyerIMType column, the same column that
            // UpdateOrderCompanyId writes. A value of -1 means no filter.
            if (orderListSearchCondition.shipCompanyId != -1)
            {
                whereString += " and buyerIMType=" + orderListSearchCondition.shipCompanyId;
            }

            string regionString = string.Empty;
            // The dictionary is keyed by bool, so it holds at most two entries: true gives an "in"
            // list of province ids and false a "not in" list. Each value is a comma list that is
            // split, quoted and escaped the same way as the keyword list.
            Dictionary<bool, string> regions = orderListSearchCondition.dicProvinceId;
            if (regions != null && regions.Count > 0)
            {
                string idstr = string.Empty;
                foreach (KeyValuePair<bool, string> r in regions)
                {
                    idstr = string.Empty;
                    if (r.Key)
                    {
                        regionString += " and receiverprovinceid in ";
                    }
                    else
                    {
                        regionString += " and receiverprovinceid not in ";
                    }
                    string[] arrIds = r.Value.Split(',');
                    foreach (string s in arrIds)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            idstr += "'" + EscapeSql(s) + "',";
                        }
                    }
                    regionString += "(" + idstr.Trim(',') + ")";
                }

            }
            whereString += regionString;
            #endregion

            #region 排序查询
            // A combination sort other than "-1" replaces the configured and style-based sorting.
            // If GetSortColumns keeps no valid term, the query has no ORDER BY at all, and the
            // fallbacks below are not tried.
            if (orderListSearchCondition.combinationSort != "-1")
            {
                string combinationSortColumns = GetSortColumns(orderListSearchCondition.combinationSort);
                if (!string.IsNullOrEmpty(combinationSortColumns))
                {
                    whereString += " order by " + combinationSortColumns;
                }
            }
            else
            {
                string sortColumn = String.Empty;
                // Reads a default direction from user settings and uses ASC when none is stored.
                // The same direction is applied to every configured sort column.
                string sortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "PelvaRix", "SortType", "");
                if (string.IsNullOrEmpty(sortType))
                {
                    sortType = "ASC";
                }
                string sortColumns = ToolServer.ConfigData.GetUserConfig("AppConfig", "PelvaRix", "SortColumn", "");
                if (!string.IsNullOrEmpty(sortColumns))
                {
                    if (sortColumns.Contains(","))
                    {

                        string[] sortColumnsList = sortColumns.Trim(',').Split(new char[] { ',' });
                        if (sortColumnsList != null && sortColumnsList.Length > 0)
                        {
                            DataTable table = Session.GetDataTable("PRAGMA table_info([bill_order])");
                            foreach (string s in sortColumnsList)
                            {
                                if (!string.IsNullOrEmpty(s))
                                {
                                    bool isOk = false;
                                    if (table != null && table.Rows.Count > 0)
                                    {
                                        foreach (DataRow row in table.Rows)
                                        {
                                            if (row["name"].ToString() == s)
                                            {
                                                isOk = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (isOk)
                                    {
                                        sortColumn += s + " " + sortType + ",";
                                    }
                                }
                            }

                        }

                    }
                    else
                    {
                        DataTable table = Session.GetDataTable("PRAGMA table_info([bill_order])");
                        bool isOk = false;
                        foreach (DataRow row in table.Rows)
                        {
                            if (row["name"].ToString() == sortColumns)
                            {
                                isOk = true;
                                break;
                            }
                        }
                        if (isOk)
                        {
                            sortColumn += sortColumns + " " + sortType;
                        }
                    }
                    // Removes the trailing comma left by the multi-column loop. If no configured
                    // column survived, sortColumn is empty and the sortingStyle switch below
                    // decides the order.
                    sortColumn = sortColumn.Trim(new char[] { ',' });
                }

                if (!string.IsNullOrEmpty(sortColumn))
                {
                    whereString += " order by " + sortColumn;
                }
                else
                {
                    // Used only when no configured column survived. Each style sorts one column
                    // descending, and an unknown style leaves the query without an ORDER BY.
                    switch (orderListSearchCondition.sortingStyle)
                    {
                        case (int)Globals.SortingStyle.OrderTime:
                            whereString += " order by TradeTime DESC";
                            break;
                        case (int)Globals.SortingStyle.PayTime:
                            whereString += " order by payTime DESC";
                            break;
                        case (int)Globals.SortingStyle.PayType:
                            whereString += " order by payAcountType DESC";
                            break;
                        case (int)Globals.SortingStyle.RegionId:
                            whereString += " order by receiverDistrict DESC";
                            break;
                        case (int)Globals.SortingStyle.SendType:
                            whereString += " order by shippingType DESC";
                            break;
                        case (int)Globals.SortingStyle.ExpressPrintState:
                            whereString += " order by isLogisticsPrinted DESC";
                            break;
                        case (int)Globals.SortingStyle.SendPrintState:
                            whereString += " order by isDeliveryPrinted DESC";
                            break;
                        default:
                            break;
                    }
                }
            }
            #endregion

            #region 取单查询

            IList<Bill_order> billOrderList = null;
            // Reads the page size from user settings. A result of 0 falls back to _pageSize.
            // GetTotalPageCount uses the same rule, so a page number counted there selects the
            // matching slice here.
            int xxx = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "GALLATORPage", "GALLATORPageCount", ""));
            if (xxx == 0)
            {
                xxx = _pageSize;
            }
            // The assembled condition, with any ORDER BY, goes to the session together with the
            // requested page number and the page size.
            billOrderList = Session.GetEntityListByWhere<Bill_order>(whereString, new object[0], orderListSearchCondition.pageNum, xxx, true);
            #endregion

            // Returns the grid layout for the state, the current page of orders and the full
            // column list together.
            return new OrderGridColumnAndDataEntity() { billGridColumnList = columnList, billOrderList = billOrderList, billColumnList = billColumnList };
        }


        /// <summary>
        /// 按照条件进行获取订单列表
        /// </summary>
        /// <param name="highSearchCondition">高级查询实体</param>
        /// <returns>订单集合</returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Builds an advanced search without paging. Fragments each end with " and " and are
            // closed by the final isDelete or "1=1" term. Unlike the paged list, this state switch
            // also maps stateAbnormal to state 101.
            string whereString = string.Empty;
            if (highSearchCondition.shopId != 0)
            {
                whereString += " shopId = " + highSearchCondition.shopId + " and ";
            }
            switch (highSearchCondition.orderState)
            {
                case (int)Globals.OrderState.WaitPrintExpress:
                    whereString += " state = 1 and ";
                    break;
                case (int)Globals.OrderState.WaitSendGood:
                    whereString += " state = 0 and ";
                    break;
                case (int)Globals.OrderState.HasSend:
                    whereString += " state = 2 and ";
                    break;
                case (int)Globals.OrderState.HaveToWriteGoodsList:
                    whereString += " state = 3 and ";
                    break;
                case (int)Globals.OrderState.SendFailure:
                    whereString += " state = 4 and ";
                    break;
                case (int)Globals.OrderState.RefundSuccess:
                    whereString += " (Refundstate <> -1 and Refundstate<>6) and ";
                    break;
                case (int)Globals.OrderState.stayPayment:
                    whereString += " state = 7 and ";
                    break;
                case (int)Globals.OrderState.stayAssignment:
                    whereString += " state = 8 and ";
                    break;
                case (int)Globals.OrderState.stayBuyPostage:
                    whereString += " state = 9 and ";
                    break;
                case (int)Globals.OrderState.stayCheckItem:
                    whereString += " state = 10 and ";
                    break;
                case (int)Globals.OrderState.stayComment:
                    whereString += " state = 11 and ";
                    break;
                case (int)Globals.OrderState.Completed:
                    whereString += " state = 12 and ";
                    break;
                case (int)Globals.OrderState.stateAbnormal:
                    whereString += " state = 101 and ";
                    break;
                case (int)Globals.OrderState.AllOrder:
                    break;
                case (int)Globals.OrderState.AbandonOrder:
                    break;
                default:
                    break;
            }

            // Each print filter is active unless it is -1. A value of 1 requires the flag to be 1,
            // and any other value matches 0 or NULL.
            if (highSearchCondition.expressPrintState != -1)
            {
                if (highSearchCondition.expressPrintState == 1) whereString += "isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ";
                else whereString += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
            }

            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1) whereString += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ";
                else whereString += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
            }

            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1) whereString += "isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ";
                else whereString += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
            }

            // Text fields are matched as escaped substrings with LIKE. receiverPhone is the
            // exception: it must equal either the phone or the mobile column exactly.
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                whereString += " orderCode like '%" + EscapeSql(highSearchCondition.orderCode) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                whereString += " productName like '%" + EscapeSql(highSearchCondition.productName) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                whereString += " outerCode like '%" + EscapeSql(highSearchCondition.productCode) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                whereString += " receiverName like '%" + EscapeSql(highSearchCondition.receiverName) + "%' and ";

            }

            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                whereString += " (receiverPhone = '" + EscapeSql(highSearchCondition.receiverPhone) + "' or receiverMobile= '" + EscapeSql(highSearchCondition.receiverPhone) + "') and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                whereString += " receiverStreetAddress like '%" + EscapeSql(highSearchCondition.receiverAddress) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                whereString += " buyerMessage like '%" + EscapeSql(highSearchCondition.buyerMessage) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                whereString += " logisticsNo like '%" + EscapeSql(highSearchCondition.logisticsNo) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                whereString += " orderRemark like '%" + EscapeSql(highSearchCondition.sellerRemark) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                whereString += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%' and ";
            }

            // City and district patterns chain the earlier parts, so with province "A" and city
            // "B" the district must match "%A%B%". These terms are added next to the province-only
            // term, so all of them must match together.
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                whereString += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                whereString += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%" + EscapeSql(highSearchCondition.addressDistrict) + "%' and ";
            }


            // Each enabled time window is an inclusive BETWEEN over full timestamps, formatted as
            // yyyy-MM-dd HH:mm:ss. A state of -1 disables that window.
            if (highSearchCondition.orderTimeState != -1)
            {
                whereString += " TradeTime between '" + highSearchCondition.orderStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.orderEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            if (highSearchCondition.payTimeState != -1)
            {
                whereString += " payTime between '" + highSearchCondition.payStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.payEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            if (highSearchCondition.sendtTimeState != -1)
            {
                whereString += " deliveryTime between '" + highSearchCondition.sendStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.sendEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            if (highSearchCondition.printTimeState != -1)
            {
                whereString += " logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            // A comma list of province names becomes one bracketed OR group of substring matches
            // on receiverDistrict. Empty names are skipped.
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                whereString += "(";
                string[] arr = highSearchCondition.Province.Split(',');
                foreach (string str in arr)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        whereString += " receiverDistrict like '%" + EscapeSql(str) + "%' or ";
                    }
                }
                // Strips the trailing " or " by trimming whitespace, then trailing 'r' characters,
                // then trailing 'o' characters. For example, "...%' or " becomes "...%' " before
                // ") and" closes the group.
                whereString = whereString.TrimEnd();
                whereString = whereString.TrimEnd('r');
                whereString = whereString.TrimEnd('o');
                whereString += ") and";
            }

            // AbandonOrder limits results to deleted orders. Every other state closes the chain
            // with "1=1", so deleted orders are also returned.
            if (highSearchCondition.orderState == (int)Globals.OrderState.AbandonOrder)
            {
                whereString += " isDelete = 1 ";
            }
            else
            {
                whereString += " 1=1 ";
            }
            return Session.GetEntityListByWhere<Bill_order>(whereString);
        }

        /// <summary>
        /// 根据条件获取订单的总页数
        /// </summary>
        /// <param name="orderListSearchCondition">搜索实体</param>
        /// <returns>总页数</returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // Builds a COUNT query with the same shape as the list filter: fragments ending in "
            // and ", a closing isDelete or "1=1" term, then fragments starting with " and ". It
            // returns the page count and gives the raw match count through orderCount. No ORDER BY
            // is added, since only a count is needed.
            string whereString = string.Empty;
            whereString += "select Count(id) from bill_order where ";
            if (orderListSearchCondition.shopId != 0)
            {
                whereString += " shopId = " + orderListSearchCondition.shopId + " and ";
            }
            switch (orderListSearchCondition.orderState)
            {
                case (int)Globals.OrderState.WaitPrintExpress:
                    whereString += " state = 1 and ";
                    break;
                case (int)Globals.OrderState.WaitSendGood:
                    whereString += " state = 0 and ";
                    break;
                case (int)Globals.OrderState.HasSend:
                    whereString += " state = 2 and ";
                    break;
                case (int)Globals.OrderState.HaveToWriteGoodsList:
                    whereString += " state = 3 and ";
                    break;
                case (int)Globals.OrderState.SendFailure:
                    whereString += " state = 4 and ";
                    break;
                case (int)Globals.OrderState.RefundSuccess:
                    whereString += " (Refundstate <> -1 and Refundstate<>6) and ";
                    break;
                case (int)Globals.OrderState.stayPayment:
                    whereString += " state = 7 and ";
                    break;
                case (int)Globals.OrderState.stayAssignment:
                    whereString += " state = 8 and ";
                    break;
                case (int)Globals.OrderState.stayBuyPostage:
                    whereString += " state = 9 and ";
                    break;
                case (int)Globals.OrderState.stayCheckItem:
                    whereString += " state = 10 and ";
                    break;
                case (int)Globals.OrderState.stayComment:
                    whereString += " state = 11 and ";
                    break;
                case (int)Globals.OrderState.Completed:
                    whereString += " state = 12 and ";
                    break;
                case (int)Globals.OrderState.stateAbnormal:
                    whereString += " state = 101 and ";
                    break;
                case (int)Globals.OrderState.AllOrder:
                    break;
                case (int)Globals.OrderState.AbandonOrder:
                    break;
                default:
                    break;
            }
            switch (orderListSearchCondition.printState)
            {
                case (int)Globals.PrintState.UnrPrinted:
                    whereString += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case (int)Globals.PrintState.TagPrinted:
                    whereString += "isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ";
                    break;
                case (int)Globals.PrintState.DeliveryPrinted:
                    whereString += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ";
                    break;
                case (int)Globals.PrintState.AllPrinted:
                    whereString += "isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ";
                    break;
                default:
                    break;
            }
            switch (orderListSearchCondition.orderTimeValue)
            {
                case (int)Globals.OrderTime.All:
                    break;
                case (int)Globals.OrderTime.DSSG:
                    whereString += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DEXT:
                    whereString += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DWTN:
                    whereString += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DQYI:
                    whereString += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DQED:
                    whereString += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DQWT:
                    whereString += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.DQSW:
                    whereString += " TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                case (int)Globals.OrderTime.AllThirty:
                    whereString += " payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ";
                    break;
                default:
                    break;
            }
            if (!String.IsNullOrEmpty(orderListSearchCondition.keyWord))
            {
                if (orderListSearchCondition.keyWord.IndexOf(",") < 0)
                {
                    string keyword = EscapeSql(orderListSearchCondition.keyWord);
                    if (orderListSearchCondition.infoName != "-1")
                    {
                        switch (orderListSearchCondition.infoName)
                        {
                            case "OrderCode":
                                whereString += " orderCode='" + keyword + "' and ";
                                break;
                            case "Receiver":
                                whereString += " receiverName='" + keyword + "' and ";
                                break;
                            case "LogisticsNo":
                                whereString += " logisticsNo='" + keyword + "' and ";
                                break;
                            case "ReceiverPhone":
                                whereString += " (receiverPhone = '" + keyword + "' or receiverMobile = '" + keyword + "') and ";
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        whereString += "(buyerNick like '%" + keyword + "%' or receiverName like '%" + keyword + "%' or logisticsNo like '%" + keyword + "%' or orderCode like '%" + keyword + "%' or Productname like '%" + keyword + "%' or Outercode like '%" + keyword + "%' or receiverMobile like '%" + keyword + "%' ) and ";
                    }
                }
                else if (orderListSearchCondition.keyWord.IndexOf(",") > 0)
                {
                    //多订单查询
                    string orderIds = "";
                    string[] arrKeyWord = orderListSearchCondition.keyWord.Split(',');
                    foreach (string s in arrKeyWord)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            orderIds += "'" + EscapeSql(s) + "',";
                        }
                    }
                    orderIds = orderIds.Trim(',');

                    if (orderListSearchCondition.infoName != "-1")
                    {
                        switch (orderListSearchCondition.infoName)
                        {
                            case "OrderCode":
                                whereString += " orderCode in (" + orderIds + ") and ";
                                break;
                            case "Receiver":
                                whereString += " receiverName in (" + orderIds + ") and ";
                                break;
                            case "LogisticsNo":
                                whereString += " logisticsNo in (" + orderIds + ") and ";
                                break;
                            case "ReceiverPhone":
                                whereString += " (receiverPhone in (" + orderIds + ") or receiverMobile in (" + orderIds + ")) and ";
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        whereString += "(orderCode in (" + orderIds + ") or logisticsNo in (" + orderIds + ") or receiverMobile in(" + orderIds + ") )and";
                    }
                }
            }

            if (orderListSearchCondition.orderState == (int)Globals.OrderState.AbandonOrder)
            {
                whereString += " isDelete = 1 ";
            }
            else if (orderListSearchCondition.orderState == (int)Globals.OrderState.AllOrder)//当前是全部订单
            {
                whereString += " 1=1 ";
            }
            else
            {
                whereString += " isDelete = 0 ";
            }
            switch (orderListSearchCondition.unite)
            {
                case (int)Globals.UniteState.MultiGoods:
                    {
                        whereString += " and nums > 1 ";
                        break;
                    }
                case (int)Globals.UniteState.SingleGoods:
                    {
                        whereString += " and nums = 1 ";
                        break;
                    }
                default:
                    break;
            }
            switch (orderListSearchCondition.unite)
            {
                case (int)Globals.UniteState.UnAssembled:
                    {
                        OrderGridColumnAndDataEntity details = GetUniteBillorderList(orderListSearchCondition.shopId);
                        if (details != null && details.billOrderList != null && details.billOrderList.Count > 0)
                        {
                            StringBuilder orderCode = new StringBuilder();
                            foreach (Bill_order bill in details.billOrderList)
                            {
                                orderCode.Append("'" + bill.Ordercode + "'" + ",");
                            }
                            whereString += "and orderCode not in(" + orderCode.ToString().Trim(new char[] { ',' }) + ")";
                        }
                        break;
                    }
                case (int)Globals.UniteState.HaveSellMemo:
                    {
                        whereString += " and (orderRemark <>'' and orderRemark is not null) ";
                        break;
                    }
                case (int)Globals.UniteState.NotSellMemo:
                    {
                        whereString += " and (orderRemark is null or orderRemark='') ";
                        break;
                    }
                default:
                    break;
            }
            if (orderListSearchCondition.shipCompanyId != -1)
            {
                whereString += " and buyerIMType=" + orderListSearchCondition.shipCompanyId;
            }

            string regionString = string.Empty;
            Dictionary<bool, string> regions = orderListSearchCondition.dicProvinceId;
            if (regions != null && regions.Count > 0)
            {
                string idstr = string.Empty;
                foreach (KeyValuePair<bool, string> r in regions)
                {
                    idstr = string.Empty;
                    if (r.Key)
                    {
                        regionString += " and receiverprovinceid in ";
                    }
                    else
                    {
                        regionString += " and receiverprovinceid not in ";
                    }
                    string[] arrIds = r.Value.Split(',');
                    foreach (string s in arrIds)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            idstr += "'" + EscapeSql(s) + "',";
                        }
                    }
                    regionString += "(" + idstr.Trim(',') + ")";
                }

            }
            whereString += regionString;
            // The whole statement, including the region terms, runs as a scalar count.
            orderCount = Session.ExecuteScalarToInt(whereString);

            int xxx = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "GALLATORPage", "GALLATORPageCount", ""));
            if (xxx == 0)
            {
                xxx = _pageSize;
            }

            // Ceiling division of the count by the page size. For example, 4500 orders with 2000
            // per page give 4500/2000 = 2 with remainder 500, so 3 pages. A count of 0 gives 0
            // pages.
            int totalPageCount = 0;
            if (orderCount > 0)
            {
                totalPageCount = orderCount / xxx; //总订单数/页面显示数
                if (orderCount % xxx > 0)
                {
                    totalPageCount++;
                }
            }
            return totalPageCount;
        }

        /// <summary>
        /// 查询可合并订单
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // Finds orders that can be merged into one shipment and returns them with the 'DFH'
            // grid layout, refreshing billColumnList on the way. It runs in two passes: a grouped
            // query finds receiver details shared by more than one candidate, then each group is
            // read back in full.
            IList<Bill_gridColumn> columnList = Session.GetEntityListByWhere<Bill_gridColumn>("gridCode = 'DFH' order by sortIndex", new object[0], true);

            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], new string[] { "ID", "columnName", "columnCode", "width" }, true);

            string sql = string.Empty;
            string whereString = string.Empty;
            if (shopId != 0)
            {
                whereString += " shopId = " + shopId + " and ";
            }
            // Candidates are not deleted, have state 1, and have no deliveryPrintNo yet. When
            // shopId is 0, this text lacks "shopId", so the Contains test below is the same as
            // shopId being non-zero.
            whereString += " state = 1 and isDelete = 0 and (deliveryPrintNo is null or deliveryPrintNo='')";
            IList<Bill_order> billOrderList = new List<Bill_order>(); ;
            if (whereString.Contains("shopId"))
            {
                // Groups candidates by name, mobile, district and street address and keeps groups
                // with more than one row. Each grouped row then supplies the values for the
                // follow-up read.
                sql = whereString + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                IList<Bill_order> list = Session.GetEntityListByWhere<Bill_order>(sql, new object[0], new[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);

                if (list != null && list.Count > 0)
                {
                    foreach (Bill_order order in list)
                    {
                        // Reads every candidate with exactly that receiver combination. The values
                        // are passed as {0}–{3} parameters instead of being joined into the text.
                        sql = whereString + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        IList<Bill_order> listOrder = Session.GetEntityListByWhere<Bill_order>(sql, order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress);
                        foreach (Bill_order o in listOrder)
                        {
                            billOrderList.Add(o);
                        }
                    }
                }
            }
            else
            {
                // With no shop given, shopid joins the grouping, so orders to the same receiver
                // are merged only within one shop.
                sql = whereString + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> list = Session.GetEntityListByWhere<Bill_order>(sql, new object[0], new[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress", "shopId" }, true);
                if (list != null && list.Count > 0)
                {
                    foreach (Bill_order order in list)
                    {
                        sql = whereString + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        IList<Bill_order> listOrder = Session.GetEntityListByWhere<Bill_order>(sql, order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress, order.Shopid);
                        foreach (Bill_order o in listOrder)
                        {
                            billOrderList.Add(o);
                        }
                    }
                }
            }

            if (billOrderList != null && billOrderList.Count > 0)
            {
                Bill_order entity = new Bill_order();
                // Sorts the combined list by Receivername in ascending order, so orders of one
                // receiver sit next to each other. The cast works because billOrderList was
                // created as a List.
                Reverser<Bill_order> reser = new Reverser<Bill_order>(entity.GetType(), "Receivername", ReverserInfo.Direction.Asc);
                (billOrderList as List<Bill_order>).Sort(reser);
            }
            return new OrderGridColumnAndDataEntity() { billGridColumnList = columnList, billOrderList = billOrderList, billColumnList = billColumnList };
        }

        /// <summary>
        /// 根据订单编号获取订单列表
        /// </summary>
        /// <param name="orderCodes"> 订单编号集合</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Builds a quoted IN list. For example, ["A1","B2"] first gives "orderCode in
            // ('A1','B2','". TrimEnd of quotes then commas turns it into "orderCode in ('A1','B2'"
            // before ")" is added. An empty list gives "orderCode in ()".
            string whereString = "orderCode in ('";
            for (int i = 0; i < orderCodes.Count; i++)
            {
                whereString += EscapeSql(orderCodes[i]) + "','";
            }
            whereString = whereString.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(whereString);
        }

        /// <summary>
        /// 通过订单编号获取商品信息
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns>商品列表</returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            // Matches products on their ordercode column, with the code passed as a parameter.
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        public Bill_order GetOrder(int id)
        {
            // Looks the order up through a where clause on id rather than by key, and returns the
            // first match.
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        /// <summary>
        /// 通过物流单号获取订单列表
        /// </summary>
        /// <param name="logisticNo">物流编号</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList">订单编号集合</param>
        public void AbandonOrder(IList<int> codeList)
        {
            // Sets the delete flag on each id in turn. A failure on one id is logged and the loop
            // goes on with the rest, so a partial batch can be applied.
            if (codeList == null) return;
            foreach (var i in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(i);
                    order.Isdelete = 1;
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception e)
                {
                    Log.WriteLog("废弃订单:" + i.ToString() + " 失败!" + e.Message);
                }
            }
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        /// <param name="codeList">订单编号集合</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Sets Isdelete back to 0 for each id. Failures are logged per id and do not stop the
            // loop.
            if (codeList == null) return;
            foreach (var i in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(i);
                    order.Isdelete = 0;
                    Session.UpdateByKey<Bill_order>(order);

                }
                catch (Exception e)
                {
                    Log.WriteLog("废弃订单:" + i.ToString() + " 失败!" + e.Message);
                }
            }
        }

        /// <summary>
        /// 设置物流或者发货打印
        /// </summary>
        /// <param name="orderIdList">订单主键</param>
        /// <param name="isPrinted">是否打印</param>
        /// <param name="isLogistisc">是否为物流</param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Sets one of two flags, chosen by isLogistisc, to 1 or 0. The result is false only
            // for a null list. It is true even when some or all updates failed and were logged.
            if (orderIdList == null) return false;
            foreach (var orderId in orderIdList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(orderId);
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
                    Log.WriteLog(ex.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// 通过id获取订单
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns>订单</returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 获取历史订单数量及3个月以前的订单数量
        /// </summary>
        /// <param name="totalCount">总订单</param>
        /// <param name="monthCount">3个月以前的订单</param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            string totalSql = "select count(id) from bill_order";
            totalCount = Session.ExecuteScalarToInt(totalSql);

            // Counts every order first. monthCount is set only when the total is under 50000;
            // otherwise the caller's value stays as it was. The three-month cutoff uses the local
            // clock.
            if (totalCount < 50000)         //达到5万则不进行3个月以前订单数的统计
            {
                string monthSql = "select count(id) from bill_order where tradetime <'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = Session.ExecuteScalarToInt(monthSql);
            }
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        public void DelOrder()
        {
            string sql = string.Empty;
            string sql1 = string.Empty;
            string sql2 = string.Empty;

            // Removes order data by shop. When shops are listed, only shops marked Isdelete = 1
            // are cleared, each in its own transaction. When no shop is returned, the three tables
            // are emptied completely.
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new[] { SysHelper.CurrSysId });

            #region 筛选已删除店铺的订单进行删除

            if (shops != null && shops.Count > 0)
            {
                foreach (var shop in shops)
                {
                    if (shop.Isdelete == 1)
                    {
                        var session = Session;
                        try
                        {
                            session.BeginTransaction();
                            string whereString = "shopId =" + shop.Id;
                            // Products are deleted first because their subquery finds order ids in
                            // bill_order. If the orders went first, the subquery would find
                            // nothing and the products would remain.
                            sql1 = "delete from bill_orderProduct where bill_order_id  in (select id from bill_order where " + whereString + ")";
                            session.ExecuteNonQuery(sql1);

                            sql = "DELETE FROM bill_order WHERE " + whereString;
                            sql2 = "DELETE FROM bill_itemShortName WHERE " + whereString;

                            session.ExecuteNonQuery(sql);
                            session.ExecuteNonQuery(sql2);
                            session.Commit();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("删除订单失败，" + ex);
                        }
                    }
                }
            }
            else
            {
                // No shop data was returned, so short names, products and orders are all deleted
                // in one transaction. A failure is only logged.
                var session = Session;
                try
                {
                    session.BeginTransaction();
                    sql2 = "delete from bill_itemShortName";
                    sql1 = "delete from bill_orderProduct";
                    sql = "delete from bill_order";
                    session.ExecuteNonQuery(sql2);
                    session.ExecuteNonQuery(sql1);
                    session.ExecuteNonQuery(sql);
                    session.Commit();
                }
                catch (Exception ex)
                {
                    Log.WriteLog("删除订单失败，" + ex);
                }
            }

            #endregion

        }

        #region 验证表列与排序

        /// <summary>
        /// 返回排序字段
        /// </summary>
        /// <param name="billGridColumnList">表头显示的列</param>
        /// <returns></returns>
        private string[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // Builds a field list for the orders grid: id, shopid and orderRemarkFlag first, then
            // every bill_order column whose name matches a grid column's Columncode, ignoring
            // case. It returns null when the grid list is null or empty.
            StringBuilder sb = new StringBuilder();
            string[] arr = null;

            DataTable table = Session.GetDataTable("select * from bill_order");
            if (table != null)
            {
                foreach (DataColumn dc in table.Columns)
                {
                    sb.Append(dc.ColumnName + ",");
                }
            }
            StringBuilder endString = new StringBuilder();
            string[] strarr = null;

            if (sb != null && !string.IsNullOrEmpty(sb.ToString()) && sb.ToString().IndexOf(',') > 0)
            {
                strarr = sb.ToString().Trim(new char[] { ',' }).Split(new char[] { ',' });
            }

            // Used when the select returned no table or only one column name. A built-in list of
            // bill_order column names then stands in for the live schema.
            if (strarr == null || strarr.Length < 1)
            {
                strarr = new string[] {"id","billType","shopid","orderCode","state","TradeTime",
                                       "buyerAccount","buyerNick","buyerName","buyerAddress","buyerPhone","buyerEmail","buyerIMTyoe","buyerMessage",
                                       "shippingType","postFee","totalFee","payment","payAcountType","payAcount","tradeCode","payTime",
                                       "receiverDistrict","receiverStreetAddress","receiverZip","receiverPhone","receiverMobile",
                                       "logisticsType","logisticsCompany","logisticsCompanyid","logisticsNo",
                                       "deliveryAddress","deliveryAddressid","logisticsPickupAddress","logisticsPickupAddressid",
                                       "deliveryTime","expectedArriveTime","receiptTime",
                                       "appraiseState","complainState","modifyTime","orderRemarkFlag","orderRemark",
                                        "isDelete","datailUrl","discountFee","invoiceName",
                                        "isLogisticsPrinted","logisticsPrintTime" ,"deliveryPrintTime" ,
                                        "invoiceRequirement","refundState",
                                        "downloadTime" ,
                                        "logisticsPrinter","logisticsPrintTmpid","logisticsPrintTmpName",
                                        "arriveDays","productName","nums","outerCode",
                                        "buyerMemo",
                                        "dealType",
                                        "isBillofLoadingPrinted","isTmcMessageProductOK","shortAddress",
                                        "printShopid","isPackage","productSellPropertys","receiverName","isDeliveryPrinted", "orderType", "deliveryPrintNo"};

            }
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {

                endString.Append("id,shopid,orderRemarkFlag,");
                foreach (Bill_gridColumn bgc in billGridColumnList)
                {
                    if (bgc != null)
                    {
                        // Each grid column is matched by name, ignoring case. The code printCode
                        // is also mapped onto the deliveryPrintNo column.
                        foreach (string str in strarr)
                        {
                            if (str.ToLower() == bgc.Columncode.ToLower())
                            {
                                endString.Append(str + ",");
                            }
                            else if (bgc.Columncode == "printCode" && str == "deliveryPrintNo")
                            {
                                endString.Append(str + ",");
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(endString.ToString()))
            {
                arr = endString.ToString().Trim(new char[] { ',' }).Split(new char[] { ',' });
            }
            return arr;
        }

        #endregion

        /// <summary>
        /// 获取必要性订单表头
        /// </summary>
        /// <param name="billGridColumnList">表头</param>
        /// <returns>满足业务要求的表头</returns>
        /// <remarks>由于查询等必须使用 订单编号，买家昵称，快递公司，运单号，收件人， 地区，街道，电话，手机等数据 做了逻辑修改</remarks>
        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            // Makes sure the result holds the nine columns needed for searching, from orderCode to
            // receiverMobile. Null or empty input is returned unchanged.
            IList<Bill_gridColumn> colList = new List<Bill_gridColumn>();
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (Bill_gridColumn col in billGridColumnList)
                {
                    // All nine checks run on the first element. After that element every code is
                    // present, so later elements add nothing. For example, with [buyerNick,
                    // orderCode], the first element fills orderCode with a placeholder, keeps the
                    // real buyerNick, and fills the other seven with placeholders at Sortindex
                    // 1–9. The incoming orderCode column is not added.
                    if ((colList as List<Bill_gridColumn>).Find(p => p.Columncode == "orderCode") == null)
                    {
                        if (col.Columncode == "orderCode")
                        {
                            colList.Add(col);
                        }
                        else
                        {
                            colList.Add(new Bill_gridColumn() { Columnname = "订单编号", Columncode = "orderCode", Sortindex = 1 });
                        }
                    }
                    if ((colList as List<Bill_gridColumn>).Find(p => p.Columncode == "buyerNick") == null)
                    {
                        if (col.Columncode == "buyerNick")
                        {
                            colList.Add(col);
                        }
                        else
                        {
                            colList.Add(new Bill_gridColumn() { Columnname = "买家昵称", Columncode = "buyerNick", Sortindex = 2 });
                        }
                    }
                    if ((colList as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsCompany") == null)
                    {
                        if (col.Columncode == "logisticsCompany")
                        {
                            colList.Add(col);
                        }
                        else
                        {
                            colList.Add(new Bill_gridColumn() { Columnname = "快递公司", Columncode = "logisticsCompany", Sortindex = 3 });
                        }
                    }
                    if ((colList as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsNo") == null)
                    {
                        if (col.Columncode == "logisticsNo")
                        {
                            colList.Add(col);
                        }
                        else
                        {
                            colList.Add(new Bill_gridColumn() { Columnname = "运单号", Columncode = "logisticsNo", Sortindex = 4 });
                        }
                    }
                    if ((colList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverName") == null)
                    {
                        if (col.Columncode == "receiverName")
                        {
                            colList.Add(col);
                        }
                        else
                        {
                            colList.Add(new Bill_gridColumn() { Columnname = "收件人", Columncode = "receiverName", Sortindex = 5 });
                        }
                    }
                    if ((colList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverDistrict") == null)
                    {
                        if (col.Columncode == "receiverDistrict")
                        {
                            colList.Add(col);
                        }
                        else
                        {
                            colList.Add(new Bill_gridColumn() { Columnname = "收货人所在地区", Columncode = "receiverDistrict", Sortindex = 6 });
                        }
                    }
                    if ((colList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverStreetAddress") == null)
                    {
                        if (col.Columncode == "receiverStreetAddress")
                        {
                            colList.Add(col);
                        }
                        else
                        {
                            colList.Add(new Bill_gridColumn() { Columnname = "街道地址", Columncode = "receiverStreetAddress", Sortindex = 7 });
                        }
                    }
                    if ((colList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverPhone") == null)
                    {
                        if (col.Columncode == "receiverPhone")
                        {
                            colList.Add(col);
                        }
                        else
                        {
                            colList.Add(new Bill_gridColumn() { Columnname = "电话", Columncode = "receiverPhone", Sortindex = 8 });
                        }
                    }
                    if ((colList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverMobile") == null)
                    {
                        if (col.Columncode == "receiverMobile")
                        {
                            colList.Add(col);
                        }
                        else
                        {
                            colList.Add(new Bill_gridColumn() { Columnname = "手机", Columncode = "receiverMobile", Sortindex = 9 });
                        }
                    }
                }
            }
            else
            {
                colList = billGridColumnList;
            }
            return colList;
        }

        /// <summary>
        /// 根据相应的订单状态获取订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Collects up to 200 distinct print-batch times, going back one month at a time for at
            // most six months. It stops early at the first month with no batches.
            List<Bill_order> listbilloder = new List<Bill_order>();
            int startindex = 0;
            int xxx = 200;
            while (true)
            {
                if ((listbilloder != null && listbilloder.Count >= 200) || (startindex >= 6))
                    break;
                DateTime minTimes = DateTime.Now.AddMonths(-1 - startindex);
                DateTime maxTimes = DateTime.Now.AddMonths(-startindex);
                // Grouping by printBatchTime gives one row per batch in that month window, newest
                // first. Only state 1 and 2 orders count. The request is for page 1 with size xxx.
                IList<Bill_order> list = Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime between '" + minTimes.ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" + maxTimes.ToString("yyyy-MM-dd HH:mm:ss") + "' group by printBatchTime order by printBatchTime desc", null, new[] { "printBatchTime" }, 1, xxx);

                if (list != null && list.Count > 0)
                {
                    listbilloder.AddRange(list);
                    // xxx always equals 200 minus the rows collected so far. For example, 150
                    // batches in the first month leave room for 50 from the next month, after
                    // which the count reaches 200 and the loop ends.
                    xxx -= list.Count;
                }
                else
                {
                    break;
                }
                startindex += 1;
            }
            return listbilloder;
        }

        //根据打印时间和打印页码查询订单
        /// <summary>
        /// 根据打印时间和打印页码查询订单
        /// </summary>
        /// <param name="printTime"></param>
        /// <param name="printIndex"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // Filters printed orders by batch time and page index. printTime becomes parameter {0}
            // only when it is given. printIndex may be a comma list, a range like "2-5", or a
            // single value.
            string where = string.Empty;

            where = "(state=1 or state=2) and printBatchTime is not null";
            if (!string.IsNullOrEmpty(printTime))
            {
                where += " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                // The comma check comes before the range check. For example, "1,3,5" becomes
                // IN('1','3','5'), and "1-3,5" becomes IN('1-3','5') without expanding the range.
                if (printIndex.Contains(","))
                {
                    string printIndexs = "";
                    string[] printIndexArr = printIndex.Split(',');
                    if (printIndexArr.Length > 0)
                    {
                        for (int i = 0; i < printIndexArr.Length; i++)
                        {
                            printIndexs += "'";
                            printIndexs += EscapeSql(printIndexArr[i]);
                            if (i == printIndexArr.Length - 1)
                            {
                                printIndexs += "'";
                            }
                            else
                            {
                                printIndexs += "',";
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(printIndexs))
                    {
                        printIndexs = printIndexs.Trim(',');
                    }
                    where += " and printPageIndex in(" + printIndexs + ")";
                }
                else if (printIndex.Contains("-"))
                {
                    string printIndexs = string.Empty;
                    int start = 0;
                    int end = 0;
                    // A range is expanded into every page number inclusive. For example, "2-5"
                    // becomes IN(2,3,4,5).
                    string[] printIndexArr = printIndex.Split('-');
                    if (printIndexArr.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(printIndexArr[0]))
                        {
                            start = DataConvert.ToInt(printIndexArr[0]);
                        }
                        if (!string.IsNullOrEmpty(printIndexArr[1]))
                        {
                            end = DataConvert.ToInt(printIndexArr[1]);
                        }
                    }
                    // A zero bound, an unparsable bound or a reversed range falls back to matching
                    // the whole text literally. For example, "5-2" becomes IN('5-2').
                    if (start == 0 || end == 0 || start >= end)
                    {
                        where += " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                    }
                    else
                    {
                        for (int j = start; j <= end; j++)
                        {
                            printIndexs += j.ToString() + ",";
                        }
                        if (!string.IsNullOrEmpty(printIndexs))
                        {
                            printIndexs = printIndexs.Trim(',');
                        }
                        where += " and printPageIndex in(" + printIndexs + ")";
                    }
                }
                else
                {
                    where += " and printPageIndex in('" + EscapeSql(printIndex) + "')";
                }
            }
            where += " order by printBatchTime desc";
            // printTime is always passed as the first argument. When it was empty, the where text
            // has no {0}, so it is not used.
            return Session.GetEntityListByWhere<Bill_order>(where, printTime);

        }

        /// <summary>
        /// 根据ids查询
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            // Builds a quoted IN list of ids with the same trim steps as GetOrderListByOrderCodes.
            // For example, [3,7] becomes "id in ('3','7')".
            string whereString = "id in ('";
            for (int i = 0; i < ids.Count; i++)
            {
                whereString += ids[i] + "','";
            }
            whereString = whereString.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(whereString, new object[0], true);
        }

        /// <summary>
        /// 设置发货状态
        /// </summary>
        /// <param name="Arr">订单ID数组</param>
        /// <param name="IsDelivery">是否设置发货成功</param>
        /// <returns></returns>
        public bool SetDeliveryState(IList<int> Arr, bool IsDelivery)
        {
            // A null or empty list returns false. Otherwise each order is set to state 2 when
            // IsDelivery is true, or back to state 1, and the result is true even if some updates
            // failed and were only logged.
            if (Arr == null || Arr.Count <= 0) return false;
            foreach (var i in Arr)
            {
                try
                {
                    Bill_order entity = Session.GetEntityByKey<Bill_order>(i, true);
                    if (IsDelivery)
                        entity.State = 2;
                    else
                        entity.State = 1;
                    Session.UpdateByKey<Bill_order>(entity);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            return true;
        }

        /// <summary>
        /// 获取所有待发货订单信息
        /// </summary>
        /// <returns></returns>
        public IDictionary<int, IList<string>> GetWaiDeliveryOrders()
        {
            // Maps each shop id of the current system to the distinct order codes of its state-1
            // orders. The codes are read page by page.
            var session = Session;
            IDictionary<int, IList<string>> dic = new Dictionary<int, IList<string>>();
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new[] { SysHelper.CurrSysId });

            if (shops != null && shops.Count > 0)
            {
                foreach (var shop in shops)
                {
                    IList<string> list = new List<string>();
                    int count = session.ExecuteScalarToInt("select count(ordercode) from bill_order where state=1 and shopId=" + shop.Id);
                    if (count > 0)
                    {
                        // Ceiling division into pages of 10000. For example, 25000 orders need 3
                        // pages, the last one holding 5000.
                        int page = count / 10000;
                        if (count % 10000 > 0)
                        {
                            page++;
                        }
                        for (int i = 1; i <= page; i++)
                        {
                            IList<Bill_order> ls = session.GetEntityListByWhere<Bill_order>("state=1 and shopId=" + shop.Id, null, new[] { "ordercode" }, i, 10000);
                            if (ls != null && ls.Count > 0)
                            {
                                foreach (var order in ls)
                                {
                                    if (!list.Contains(order.Ordercode))
                                    {
                                        list.Add(order.Ordercode);
                                    }
                                }
                            }
                        }
                    }
                    // Every shop gets an entry, with an empty list when it has no state-1 orders,
                    // so callers can index the dictionary by any listed shop id.
                    dic.Add(shop.Id, list);
                }
            }

            return dic;
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="page">页数</param>
        /// <param name="totalCount">总条数</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderList(int page, ref int totalCount, bool isCheck)
        {
            // Returns one page of up to 10000 orders with a non-empty logistics number and a
            // logisticscompanyid other than 6. With isCheck the orders must be state 1. Without it
            // they must be state 3, have an expressState other than 2, and have been downloaded in
            // the last 10 days.
            var session = Session;
            string strWhere = string.Empty;
            if (isCheck)
            {
                strWhere = "state=1 and logisticscompanyid !=" + 6 + " and logisticsNo is not null and logisticsNo != ''";//1为待发货的订单。
            }
            else
            {
                strWhere = "expressState !=2 and state=3 and downloadtime >'" + DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd HH:mm:ss") + "'and logisticscompanyid !=" + 6 + " and logisticsNo is not null and logisticsNo != ''";
            }


            // The total is counted only for page 1 or lower. For later pages the ref value is left
            // as the caller passed it, so the caller must keep the count from the first call.
            if (page <= 1)//为第一次请求时获取总条数。
            {
                totalCount = session.ExecuteScalarToInt("select count(orderCode) from bill_order where " + strWhere);
            }
            // Names five fields for the page request: company id, company name, id, order code and
            // logistics number.
            return session.GetEntityListByWhere<Bill_order>(strWhere, null, new[] { "logisticscompanyid", "logisticscompany", "id", "orderCode", "logisticsno" }, page, 10000);

        }

        /// <summary>
        /// 获取订单商品列表
        /// </summary>
        /// <param name="OrderCode">订单code</param>
        /// <returns>商品列表</returns>
        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", OrderCode);
        }

        /// <summary>
        /// 通过sql批量修改订单的物流信息
        /// </summary>
        /// <param name="sqls">sql语句</param>
        public void SavelogisticsBySql(List<string> sqls)
        {
            // Runs the statements one by one with no transaction. The first failure stops the
            // loop, statements that already ran stay applied, and the error is only logged.
            try
            {
                foreach (string str in sqls)
                {
                    Session.ExecuteNonQuery(str);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("发货修改物流信息失败!");
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 通过事务更新数据
        /// </summary>
        /// <param name="sqls">sql语句</param>
        public void TransactionExecuteNonQuery(List<string> sqls)
        {
            // Runs every statement in one transaction. Any failure rolls all of them back, and the
            // error is logged but not rethrown, so callers cannot tell from the call itself
            // whether it succeeded.
            var session = Session;
            try
            {
                session.BeginTransaction();
                foreach (string str in sqls)
                {
                    session.ExecuteNonQuery(str);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("执行sql失败!");
                Log.WriteLog(ex);
            }
        }

        public DataTable GetDistrictIdAndCompanyId()
        {
            // Delegates to a new ShipSortingDao with SysId set to 26 and passes the same value to
            // its query.
            ShipSortingDao objDao = new ShipSortingDao(){ SysId = 26 };
            return objDao.GetDistrictIdAndCompanyId(26);
        }

        public DataTable GetOrderInfo()
        {
            // Returns code, district id and buyerIMType for every state-1 order as a DataTable.
            var sql = string.Format(@"select bo.ordercode,bo.receiverDistrictID,bo.buyerIMType from bill_order bo where bo.state=1");
            return Session.GetDataTable(sql);
        }

        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            // Writes the company id into buyerIMType for one order code. This is the column that
            // the list filter on shipCompanyId reads.
            var sql = string.Format(@"update bill_order set buyerIMType={0} where ordercode='{1}'", companyId, EscapeSql(orderCode));
            Session.ExecuteNonQuery(sql);
        }

        private static string EscapeSql(object value)
        {
            // Doubles each single quote so the text stays inside the surrounding quoted literal;
            // for example, O'Neil becomes O''Neil. A null input returns null, which string.Format
            // and concatenation render as empty text.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        private string GetSortColumns(string sortString)
        {
            if (string.IsNullOrEmpty(sortString)) return string.Empty;
            DataTable table = Session.GetDataTable("PRAGMA table_info([bill_order])");
            List<string> terms = new List<string>();
            foreach (string part in sortString.Split(','))
            {
                // Each term must be one column name, optionally followed by ASC or DESC in any
                // case. Terms with more words, or with any other direction, are skipped.
                string[] tokens = part.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length == 0 || tokens.Length > 2) continue;
                string direction = tokens.Length == 2 ? tokens[1].ToUpperInvariant() : string.Empty;
                if (direction != string.Empty && direction != "ASC" && direction != "DESC") continue;
                bool isOk = false;
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        if (string.Equals(row["name"].ToString(), tokens[0], StringComparison.OrdinalIgnoreCase))
                        {
                            isOk = true;
                            break;
                        }
                    }
                }
                if (isOk)
                {
                    // Column names match ignoring case but keep the spelling the caller gave. For
                    // example, "paytime desc, foo, id" gives "paytime DESC,id" when foo is not a
                    // column.
                    terms.Add(direction == string.Empty ? tokens[0] : tokens[0] + " " + direction);
                }
            }
            return string.Join(",", terms);
        }
    }
}
