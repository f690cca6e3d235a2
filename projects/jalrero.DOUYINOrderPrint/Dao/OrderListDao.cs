/*
 * Reads and writes orders, order products, short names and refund messages in a local SQLite store
 * through the inherited Session, mostly by building WHERE strings by hand. List screens call
 * GetSearchSQLStr twice. GetOrderListColumnAndData adds grid layout, ordering and paging to that
 * filter, and GetTotalPageCount counts rows with it; both read the same configured page size.
 * Receiver name and phone searches first find the shops that have candidate rows, then SearchIndex
 * asks the encryption component for per-shop index strings that are ORed into the filter. Four
 * batch writers take the shared obj lock: SaveListOrderDetail, DelOrder,
 * TransactionExecuteNonQuery and AddRefundMsgList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.IDao;
using System.Data;
using System.Text.RegularExpressions;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// Implements IOrderListDao on top of CommonBaseDao and uses its Session and obj lock
    /// throughout. The constructor hands in a search component for the encrypted-index lookups, and
    /// a ShipSortingDao is created on demand for the routing queries.
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao, Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 订单数据加密解密封装操作组件接口
        /// </summary>
        private IEncryptAndDecryptDataDao _encryptAndDecryptDataDao;

        /// <summary>
        /// Backing field for Dao; it stays null until the property is first read.
        /// </summary>
        private ShipSortingDao _dao;

        /// <summary>
        /// Column definitions held between calls. GetOrderListColumnAndData and
        /// GetUniteBillorderList both reload it with only ID, columnName, columnCode and width
        /// filled, and both return this same list in their result.
        /// </summary>
        private IList<Bill_column> billColumnList;

        public ShipSortingDao Dao
        {
            get
            {
                // Created on first use, with SysId fixed to the system that is current at that
                // moment. GetDistrictIdAndCompanyId and GetCompanyIds also pass
                // SysHelper.CurrSysId explicitly on every call.
                if (_dao == null)
                {
                    _dao = new ShipSortingDao();
                    _dao.SysId = SysHelper.CurrSysId;
                }
                return _dao;
            }
        }

        public OrderListDao(IEncryptAndDecryptDataDao encryptAndDecryptDataDao)
        {
            // Only the search component is injected; Dao builds the ShipSortingDao itself.
            _encryptAndDecryptDataDao = encryptAndDecryptDataDao;
        }

        //每页默认大小2000
        private int _pageSize = 2000;

        #region IOrderListDao 成员

        /// <summary>
        /// 获取订单对应的详细信息
        /// </summary>
        /// <param name="orderId">订单编号</param>
        /// <returns>订单详细实体</returns>
        public jalrero.DOUYINOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // Two independent reads fill the result: the order by primary key, and its products by
            // the bill_order_id foreign key. Products are not matched by orderCode here, unlike
            // GetOrderProductListByOrderCode.
            jalrero.DOUYINOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity orderDetail = new jalrero.DOUYINOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity();

            Bill_order billOrder = Session.GetEntityByKey<Bill_order>(orderId);
            IList<Bill_orderProduct> billOrderProduct = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);

            orderDetail.billOrder = billOrder;
            orderDetail.billOrderProductList = billOrderProduct;

            return orderDetail;
        }

        /// <summary>
        /// 批量保存订单
        /// </summary>
        /// <param name="list">订单列表</param>
        public void SaveListOrderDetail(IList<Bill_order> list)
        {
            // Holds obj for the whole batch, so this transaction cannot interleave with DelOrder,
            // TransactionExecuteNonQuery or AddRefundMsgList on the same Session.
            lock (obj)
            {
                SessionToSqlite session = this.Session;
                if (list != null && list.Count > 0)
                {
                    try
                    {
                        // One transaction covers the whole list. A failed read or update for any
                        // order rolls back every order already written in this call.
                        session.BeginTransaction();
                        foreach (Bill_order order in list)
                        {
                            // Each incoming order is matched to its stored row by Id. Only the
                            // editable fields listed below are copied across, so stored columns
                            // not listed (print flags, delete flag, print times) keep their
                            // database values.
                            Bill_order billOrder = Session.GetEntityByKey<Bill_order>(order.Id);
                            if (billOrder != null)
                            {
                                billOrder.Orderremark = order.Orderremark;
                                billOrder.Orderremarkflag = order.Orderremarkflag;
                                billOrder.Buyermessage = order.Buyermessage;
                                billOrder.Logisticscompanyid = order.Logisticscompanyid;
                                billOrder.Logisticscompany = order.Logisticscompany;
                                billOrder.Logisticsno = order.Logisticsno;
                                billOrder.Receivername = order.Receivername;
                                billOrder.Receivermobile = order.Receivermobile;
                                billOrder.Receiverdistrict = order.Receiverdistrict;
                                billOrder.Receiverdistrictid = order.Receiverdistrictid;
                                billOrder.ReceiverStreeName = order.ReceiverStreeName;
                                billOrder.Receiverstreetaddress = order.Receiverstreetaddress;
                                billOrder.Receiverphone = order.Receiverphone;
                                billOrder.Receiverzip = order.Receiverzip;
                                billOrder.Sellercompany = order.Sellercompany;
                                billOrder.Invoicename = order.Invoicename;
                                billOrder.Buyerselectedinvoicecategory = order.Buyerselectedinvoicecategory;
                                billOrder.Buyercustom1 = order.Buyercustom1;
                                billOrder.Buyercustom2 = order.Buyercustom2;
                                billOrder.Buyercustom3 = order.Buyercustom3;
                                billOrder.Logisticsprinttmpname = order.Logisticsprinttmpname;
                                billOrder.Logisticsprinttmpid = order.Logisticsprinttmpid;
                                billOrder.State = order.State;
                                billOrder.EncryptReceiverName = order.EncryptReceiverName;
                                billOrder.IndexReceiverName = order.IndexReceiverName;
                                billOrder.EncryptReceiverPhone = order.EncryptReceiverPhone;
                                billOrder.IndexReceiverPhone = order.IndexReceiverPhone;
                                billOrder.EncryptReceiverAddress = order.EncryptReceiverAddress;
                                billOrder.IndexReceiverAddress = order.IndexReceiverAddress;
                            }
                            session.UpdateByKey<Bill_order>(billOrder);
                        }
                        session.Commit();
                    }
                    catch
                    {
                        session.Rollback();
                        // The original exception is not passed on; callers see only the generic
                        // save-failed message, and only after the rollback has run.
                        throw new Exception("保存失败");
                    }
                }
            }
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Same field merge as SaveListOrderDetail, but for a single order, with no transaction
            // and no obj lock. The merged stored row is returned, not the argument.
            Bill_order bo = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (bo != null)
            {
                bo.Orderremark = billOrder.Orderremark;
                bo.Orderremarkflag = billOrder.Orderremarkflag;
                bo.Buyermessage = billOrder.Buyermessage;
                bo.Logisticscompanyid = billOrder.Logisticscompanyid;
                bo.Logisticscompany = billOrder.Logisticscompany;
                bo.Logisticsno = billOrder.Logisticsno;
                bo.Receivername = billOrder.Receivername;
                bo.Receivermobile = billOrder.Receivermobile;
                bo.Receiverdistrict = billOrder.Receiverdistrict;
                bo.Receiverdistrictid = billOrder.Receiverdistrictid;
                bo.ReceiverStreeName = billOrder.ReceiverStreeName;
                bo.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                bo.Receiverphone = billOrder.Receiverphone;
                bo.Receiverzip = billOrder.Receiverzip;
                bo.Sellercompany = billOrder.Sellercompany;
                bo.Invoicename = billOrder.Invoicename;
                bo.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;
                bo.Buyercustom1 = billOrder.Buyercustom1;
                bo.Buyercustom2 = billOrder.Buyercustom2;
                bo.Buyercustom3 = billOrder.Buyercustom3;
                bo.Logisticsprinttmpname = billOrder.Logisticsprinttmpname;
                bo.Logisticsprinttmpid = billOrder.Logisticsprinttmpid;
                bo.State = billOrder.State;
                bo.EncryptReceiverName = billOrder.EncryptReceiverName;
                bo.EncryptReceiverPhone = billOrder.EncryptReceiverPhone;
                bo.EncryptReceiverAddress = billOrder.EncryptReceiverAddress;
                bo.IndexReceiverName = billOrder.IndexReceiverName;
                bo.IndexReceiverPhone = billOrder.IndexReceiverPhone;
                bo.IndexReceiverAddress = billOrder.IndexReceiverAddress;
            }

            try
            {
                Session.UpdateByKey<Bill_order>(bo);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }

            return bo;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="bill_order">要保存的订单实体</param>
        public void SaveOrder(Bill_order bill_order)
        {
            try
            {
                // Writes the caller's entity directly without reading the stored row first, unlike
                // the field-by-field merge in SaveOrderDetail.
                Session.UpdateByKey<Bill_order>(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }

        /// <summary>
        /// 保存货品详情
        /// </summary>
        /// <param name="product">订单货品实体</param>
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
        /// 保存订单货品简称
        /// </summary>
        /// <param name="orderProductShortName">订单货品实体</param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            //如果简称为空，不执行任何操作
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname) && string.IsNullOrEmpty(orderProductShortName.itemMainShortName))
            {
                // Nothing is stored when both the SKU short name and the product-level short name
                // are empty, and the call still reports success.
                return true;
            }

            try
            {
                //1、更新货品sku的简称
                int rowCount = Session.ExecuteNonQuery("UPDATE bill_itemShortName SET Itemshortname='" + SqlText(orderProductShortName.Itemshortname) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',productId='" + SqlText(orderProductShortName.productId) + "' WHERE Onlinekey='" + SqlText(orderProductShortName.Onlinekey) + "' and Itemshortname<>''");
                // A row count of 0 means no such row exists, so the method falls back to the
                // product-level update.
                if (rowCount <= 0)
                {
                    //2、否则更简称为空的sku(此种情况属于：商家在保存商品简称后，又进行了添加sku属性的操作。保存的商品简称已经作为sku的简称)
                    rowCount = Session.ExecuteNonQuery("UPDATE bill_itemShortName SET itemMainShortName='" + SqlText(orderProductShortName.itemMainShortName) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE productId='" + SqlText(orderProductShortName.productId) + "' and itemMainShortName<>''");
                    if (rowCount <= 0)
                    {
                        //3、否则进行添加操作
                        rowCount = Session.ExecuteNonQuery("UPDATE bill_itemShortName SET Itemshortname='" + SqlText(orderProductShortName.Itemshortname) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',productId='" + SqlText(orderProductShortName.productId) + "' WHERE Onlinekey='" + SqlText(orderProductShortName.Onlinekey) + "'");
                        if (rowCount <= 0)
                        {
                            // Inserted rows carry an empty main name, so the productId update in
                            // the second attempt never matches them on a later save.
                            orderProductShortName.itemMainShortName = "";
                            orderProductShortName.Modifytime = DateTime.Now;
                            Session.Insert<Bill_itemShortName>(orderProductShortName);
                        }


                        // Copies the SKU short name into shorttitle of every order product that
                        // has the same SKU key. This runs after the unconditional update or after
                        // the insert.
                        Session.ExecuteNonQuery("UPDATE bill_orderproduct SET shorttitle='" + SqlText(orderProductShortName.Itemshortname) + "' WHERE Skuonlinekey='" + SqlText(orderProductShortName.Onlinekey) + "'");
                    }
                    else
                    {
                        // A product-level match sets the main short name as the title of every
                        // order product of that product, whatever its SKU.
                        Session.ExecuteNonQuery("UPDATE bill_orderproduct SET shorttitle='" + SqlText(orderProductShortName.itemMainShortName) + "' WHERE Productonlinekey='" + SqlText(orderProductShortName.productId) + "'");
                    }

                }
                else
                {
                    // The first attempt matched, so order products are updated by SKU key, the
                    // same way as after the unconditional update.
                    Session.ExecuteNonQuery("UPDATE bill_orderproduct SET shorttitle='" + SqlText(orderProductShortName.Itemshortname) + "' WHERE Skuonlinekey='" + SqlText(orderProductShortName.Onlinekey) + "'");
                }

                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as false rather than thrown, unlike the other
                // save methods in this class.
                Log.WriteLog("保存订单商品详情失败，原因：" + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// 获取搜索SQL语句
        /// </summary>
        /// <param name="orderListSearchCondition"></param>
        /// <param name="IsGetData"></param>
        /// <returns></returns>
        private string GetSearchSQLStr(OrderListSearchConditionEntity orderListSearchCondition, bool IsGetData)
        {
            // Every optional fragment ends in ' and ', so fragments can be combined in any mix.
            // The isDelete or 1=1 clause further down always closes the chain, so the result is
            // never empty and can follow a WHERE directly.
            StringBuilder SQLStrBuilder = new StringBuilder();
            if (orderListSearchCondition.shopId != 0)
            {
                // A shopId of 0 means all shops, so no shop filter is added.
                SQLStrBuilder.Append(" shopId = " + orderListSearchCondition.shopId.ToString() + " and ");
            }
            // A shipCompanyId of -1 turns this filter off; any other value is compared with the
            // buyerIMType column.
            if (orderListSearchCondition.shipCompanyId != -1)
            {
                SQLStrBuilder.Append(" buyerIMType = " + orderListSearchCondition.shipCompanyId.ToString() + " and ");
            }

            // Maps the search state code onto the stored state. Code 0 selects state 1 and code 1
            // selects state 0; the other listed codes match the same number. Codes such as -1, 6
            // and 7 add no state filter here and are handled by the isDelete and orderType clauses
            // below.
            switch (orderListSearchCondition.orderState)
            {
                case 0:
                    SQLStrBuilder.Append(" state = 1 and ");
                    break;
                case 1:
                    SQLStrBuilder.Append(" state = 0 and ");
                    break;
                case 2:
                    SQLStrBuilder.Append(" state = 2 and ");
                    break;
                case 3:
                    SQLStrBuilder.Append(" state = 3 and ");
                    break;
                case 4:
                    SQLStrBuilder.Append(" state = 4 and ");
                    break;
                case 5:
                    SQLStrBuilder.Append(" state = 5 and ");
                    break;
                case 8:
                    SQLStrBuilder.Append(" state = 8 and ");
                    break;
                case 9:
                    SQLStrBuilder.Append(" state = 9 and ");
                    break;
                case 10:
                    SQLStrBuilder.Append(" state = 10 and ");
                    break;
                case 11:
                    SQLStrBuilder.Append(" state = 11 and ");
                    break;
                case 12:
                    SQLStrBuilder.Append(" state = 12 and ");
                    break;
                case 101:
                    SQLStrBuilder.Append(" state = 101 and ");
                    break;
                default:
                    break;
            }

            // Combines the two print flags, with NULL counted as not printed: 0 means neither
            // printed, 1 logistics only, 2 delivery only, 3 both. Any other value adds no print
            // filter.
            switch (orderListSearchCondition.printState)
            {
                case 0:
                    SQLStrBuilder.Append("(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ");
                    break;
                case 1:
                    SQLStrBuilder.Append("isLogisticsPrinted = 1 and (isDeliveryPrinted =0 or isDeliveryPrinted is null) and ");
                    break;
                case 2:
                    SQLStrBuilder.Append("(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and isDeliveryPrinted =1 and ");
                    break;
                case 3:
                    SQLStrBuilder.Append("isLogisticsPrinted = 1 and isDeliveryPrinted =1 and ");
                    break;
            }

            // Codes 1, 3, 7 and 15 filter TradeTime by that many days back from the ToolServer
            // time. Codes 2, 6, 14 and 30 filter payTime by 1, 3, 7 and 15 days. The cutoff is
            // written as a date only, so the window opens at the start of the cutoff day.
            switch (orderListSearchCondition.orderTimeValue)
            {

                case 1:
                    SQLStrBuilder.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 3:
                    SQLStrBuilder.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 7:
                    SQLStrBuilder.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 2:
                    SQLStrBuilder.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-1).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 6:
                    SQLStrBuilder.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-3).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 14:
                    SQLStrBuilder.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-7).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 15:
                    SQLStrBuilder.Append("TradeTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ");
                    break;
                case 30:
                    SQLStrBuilder.Append("payTime > '" + ToolServer.Taobao.TaobaoTime.AddDays(-15).ToString("yyyy-MM-dd") + "' and ");
                    break;
            }
            //预编译SQL串
            if (!string.IsNullOrEmpty(orderListSearchCondition.keyWord) && orderListSearchCondition.keyWord.IndexOf(",") < 0)
            {
                string conditionStr = string.Empty;
                // The encrypted-index lookup runs only for short Chinese text (see IsHanZi) or a
                // mobile number. Any other keyword relies on the plain LIKE columns alone.
                if (IsHanZi(orderListSearchCondition.keyWord) || IsHandset(orderListSearchCondition.keyWord))
                {
                    string type = string.Empty;
                    string sql = string.Empty;
                    if (IsHandset(orderListSearchCondition.keyWord))
                    {
                        type = "phone";
                        // Candidate shops are those that have a mobile number containing both the
                        // first two digits and the last two digits. For example, 13812345678
                        // probes '%13%' and '%78%'. IsHandset guarantees 11 characters, so
                        // Substring(9, 2) stays in range.
                        sql = "(receiverMobile like '%" + orderListSearchCondition.keyWord.Substring(0, 2) + "%' and receiverMobile like '%" + orderListSearchCondition.keyWord.Substring(9, 2) + "%')";
                    }
                    else
                    {
                        type = "name";
                        // For a name, candidate shops are found by the first character only.
                        sql = "(receiverName like '%" + orderListSearchCondition.keyWord.Substring(0, 1) + "%')";
                    }
                    // Only distinct shopIds are needed, because SearchIndex asks for one index
                    // string per shop.
                    DataTable dtShopId = Session.GetDataTable("select distinct shopId from bill_order where " + sql);
                    conditionStr = SearchIndex(dtShopId, orderListSearchCondition.keyWord, type);
                }
                // The index conditions and the plain LIKE clauses share one bracket and are ORed
                // together, so a row matching either kind passes.
                SQLStrBuilder.Append("(");
                if (!string.IsNullOrEmpty(conditionStr))
                {
                    SQLStrBuilder.Append("(" + conditionStr + ") or ");
                }

                SQLStrBuilder.Append("buyerNick like '%" + SqlText(orderListSearchCondition.keyWord) + "%' or receiverName like '%" + SqlText(orderListSearchCondition.keyWord) + "%' or logisticsNo like '%" + SqlText(orderListSearchCondition.keyWord) + "%' or orderCode like '%" + SqlText(orderListSearchCondition.keyWord) + "%' or Productname like '%" + SqlText(orderListSearchCondition.keyWord) + "%' or Outercode like '%" + SqlText(orderListSearchCondition.keyWord) + "%' or receiverMobile like '%" + SqlText(orderListSearchCondition.keyWord) + "%' ");

                if (IsGetData)
                {
                    // The productSellPropertys column may be absent from bill_order, so the CREATE
                    // text stored in sqlite_master is checked first. This clause is added only
                    // when IsGetData is true, which GetOrderListColumnAndData passes and
                    // GetTotalPageCount does not.
                    string productSellPropertysCountSql = "select COUNT(*) from sqlite_master where name='bill_order' and sql like '%productSellPropertys%'";
                    if (Session.ExecuteScalarToInt(productSellPropertysCountSql) > 0)
                    {
                        SQLStrBuilder.Append("or productSellPropertys like '%" + SqlText(orderListSearchCondition.keyWord) + "%'");
                    }
                }
                SQLStrBuilder.Append(" ) and ");
            }
            else if (!string.IsNullOrEmpty(orderListSearchCondition.keyWord) && orderListSearchCondition.keyWord.IndexOf(",") > 0)
            {
                string strCodes = "";
                // Empty entries from doubled or trailing commas are skipped. Each code is quoted
                // and escaped; for example 'a,b' becomes 'a','b', matched against both orderCode
                // and logisticsNo.
                string[] strKeyArr = orderListSearchCondition.keyWord.Split(',');
                for (int i = 0; i < strKeyArr.Length; i++)
                {
                    string str = strKeyArr[i];
                    if (!string.IsNullOrEmpty(str))
                    {
                        strCodes += "'";
                        if (str.Length == 19 && Regex.IsMatch(str, @"^\d*$") && str.Substring(str.Length - 1, 1) != "A")
                        {
                            strCodes += SqlText(str);
                        }
                        else
                        {
                            strCodes += SqlText(str);
                        }
                        strCodes += "',";
                    }
                }
                strCodes = strCodes.Trim(',');
                SQLStrBuilder.Append("(orderCode in (" + strCodes + ") or logisticsNo in (" + strCodes + ") )" + "and");
            }
            // orderState 6 lists only deleted orders, -1 lists deleted and live orders together,
            // and every other value lists only live ones.
            if (orderListSearchCondition.orderState == 6)
            {
                SQLStrBuilder.Append(" isDelete = 1 ");
            }
            else if (orderListSearchCondition.orderState == -1)
            {
                SQLStrBuilder.Append(" 1=1 ");
            }
            else
            {
                SQLStrBuilder.Append(" isDelete = 0 ");
            }

            // orderState 7 switches to orderType 1; every other state, -1 included, stays on
            // orderType 0.
            if (orderListSearchCondition.orderState == 7)
            {
                SQLStrBuilder.Append(" and orderType = 1 ");
            }
            else
            {
                SQLStrBuilder.Append(" and orderType = 0 ");
            }

            // unite picks at most one extra filter. 2 and 3 select multi-item and single-item
            // orders by nums. 4 excludes orders in duplicate-receiver groups. 5 and 6 select
            // orders with or without a seller remark. 7 selects ExpShipTime within the next 12
            // hours, 8 ExpShipTime already reached. 9 to 12 test fixed IsTrade or IsRefund values.
            if (orderListSearchCondition.unite == 2)
            {
                SQLStrBuilder.Append(" and nums > 1 ");
            }
            else if (orderListSearchCondition.unite == 3)
            {
                SQLStrBuilder.Append(" and nums = 1 ");
            }
            else if (orderListSearchCondition.unite == 4)
            {
                // Runs the full grouping query of GetUniteBillorderList, which also reloads
                // billColumnList. When that query finds no group, no exclusion is added.
                OrderGridColumnAndDataEntity uniteOrderGridData = GetUniteBillorderList(orderListSearchCondition.shopId);
                if (uniteOrderGridData != null && uniteOrderGridData.billOrderList != null && uniteOrderGridData.billOrderList.Count > 0)
                {
                    StringBuilder idsStr = new StringBuilder();
                    foreach (Bill_order order in uniteOrderGridData.billOrderList)
                    {
                        idsStr.Append("'" + SqlText(order.Ordercode) + "',");
                    }
                    SQLStrBuilder.Append("and orderCode not in(" + idsStr.ToString().Trim(',') + ")");
                }

            }
            else if (orderListSearchCondition.unite == 5)
            {
                SQLStrBuilder.Append(" and (orderRemark <>'' and orderRemark is not null) ");
            }
            else if (orderListSearchCondition.unite == 6)
            {
                SQLStrBuilder.Append(" and (orderRemark is null or orderRemark='') ");
            }
            else if (orderListSearchCondition.unite == 7)
            {
                // These two filters use local DateTime.Now, not the ToolServer time used by the
                // order-time filters above.
                SQLStrBuilder.Append(" and (ExpShipTime <='" + DateTime.Now.AddHours(12).ToString("yyyy-MM-dd HH:mm:ss") + "' and  ExpShipTime>'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "') ");
            }
            else if (orderListSearchCondition.unite == 8)
            {
                string status = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                SQLStrBuilder.Append(" and (ExpShipTime <='" + status + "') ");
            }
            else if (orderListSearchCondition.unite == 9)
            {
                SQLStrBuilder.Append(" and ( IsTrade=2 ) ");
            }
            else if (orderListSearchCondition.unite == 10)
            {
                SQLStrBuilder.Append(" and ( IsTrade=1 ) ");
            }
            else if (orderListSearchCondition.unite == 11)
            {
                SQLStrBuilder.Append(" and ( IsRefund=1 ) ");
            }
            else if (orderListSearchCondition.unite == 12)
            {
                SQLStrBuilder.Append(" and ( IsRefund=2 ) ");
            }
            //省份搜索条件
            string provinceSearch = string.Empty;
            // Keyed by bool, so there is at most one include list (true) and one exclude list
            // (false). Each value is a comma list of province ids; for example {true: '11,12'}
            // adds ' and receiverprovinceid in ('11','12')'. Each fragment starts with ' and '
            // because it follows the closing clauses.
            Dictionary<bool, string> dicProvinceId = orderListSearchCondition.dicProvinceId;
            if (dicProvinceId != null && dicProvinceId.Count > 0)
            {
                foreach (KeyValuePair<bool, string> keyValuePair in dicProvinceId)
                {
                    string splitetor = string.Empty;
                    if (keyValuePair.Key)
                    {
                        provinceSearch += " and receiverprovinceid in ";
                    }
                    else
                    {
                        provinceSearch += " and receiverprovinceid not in ";
                    }

                    string[] strArray = keyValuePair.Value.Split(',');
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        string str = strArray[i];
                        if (!string.IsNullOrEmpty(str))
                        {
                            splitetor += "'" + SqlText(str) + "',";
                        }
                    }
                    provinceSearch += "(" + splitetor.Trim(',') + ") ";
                }
            }
            SQLStrBuilder.Append(provinceSearch);
            return SQLStrBuilder.ToString();
        }

        /// <summary>
        /// 获取订单列表数据
        /// </summary>
        /// <param name="orderListSearchCondition"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            // Picks the saved grid layout to load. -1 and 3 to 6 use 'SY', 1 uses 'DFK', 2 uses
            // 'YFH', and 0 or any unlisted state uses 'DFH'.
            string searchSQLStr = string.Empty;
            string searchColumnSqlStr = string.Empty;
            switch (orderListSearchCondition.orderState)
            {
                case -1:
                    {
                        searchColumnSqlStr += "gridCode = 'SY'";
                        break;
                    }
                case 0:
                    {
                        searchColumnSqlStr += "gridCode = 'DFH'";
                        break;
                    }
                case 1:
                    {
                        searchColumnSqlStr += "gridCode = 'DFK'";
                        break;
                    }
                case 2:
                    {
                        searchColumnSqlStr += "gridCode = 'YFH'";
                        break;
                    }
                case 3:
                    {
                        searchColumnSqlStr += "gridCode = 'SY'";
                        break;
                    }
                case 4:
                    {
                        searchColumnSqlStr += "gridCode = 'SY'";
                        break;
                    }
                case 5:
                    {
                        searchColumnSqlStr += "gridCode = 'SY'";
                        break;
                    }
                case 6:
                    {
                        searchColumnSqlStr += "gridCode = 'SY'";
                        break;
                    }
                default:
                    {
                        searchColumnSqlStr += "gridCode = 'DFH'";
                        break;
                    }
            }
            searchColumnSqlStr += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = null;
            billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(searchColumnSqlStr);
            // Reloads the shared billColumnList with only four fields per row, and returns it with
            // the page.
            billColumnList = this.Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], new[] { "ID", "columnName", "columnCode", "width" }, true);

            // Passing true lets the keyword search include productSellPropertys when that column
            // exists.
            searchSQLStr = this.GetSearchSQLStr(orderListSearchCondition, true);
            // combinationSort '1' orders by receiver and '2' by product. '0' uses the user's
            // configured sort, and any other value adds no ORDER BY.
            switch (orderListSearchCondition.combinationSort)
            {
                case "1": { searchSQLStr += "order by receivername,receivermobile"; break; }
                case "2": { searchSQLStr += " order by productName,productSellPropertys"; break; }
                default: break;
            }
            if (orderListSearchCondition.combinationSort == "0")
            {
                string itemOrderBySql = string.Empty;
                // A SortType other than ASC or DESC (case ignored) falls back to ASC. The
                // configured spelling is kept, so 'desc' stays lowercase in the SQL.
                string sort = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "DOUYINOrderPrint", "SortType", "");
                if (string.IsNullOrEmpty(sort) || (sort.ToUpper() != "ASC" && sort.ToUpper() != "DESC"))
                {
                    sort = "ASC";
                }
                string column = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "DOUYINOrderPrint", "SortColumn", "");
                if (!string.IsNullOrEmpty(column))
                {
                    if (column.Contains(","))
                    {
                        string[] tempcolumn = column.Trim(',').Split(new char[] { ',' });
                        if (tempcolumn != null && tempcolumn.Length > 0)
                        {
                            DataTable billTableColumnDt = this.Session.GetDataTable("PRAGMA table_info([bill_order])");
                            foreach (string col in tempcolumn)
                            {
                                if (!string.IsNullOrEmpty(col))
                                {
                                    bool isContins = false;
                                    if (billTableColumnDt != null && billTableColumnDt.Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in billTableColumnDt.Rows)
                                        {
                                            if (dr["name"].ToString() == col)
                                            {
                                                isContins = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (isContins)
                                    {
                                        itemOrderBySql += col + " " + sort + ",";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        DataTable billTableColumnDt = this.Session.GetDataTable("PRAGMA table_info([bill_order])");
                        bool isContins = false;
                        foreach (DataRow dr in billTableColumnDt.Rows)
                        {
                            if (dr["name"].ToString() == column)
                            {
                                isContins = true;
                                break;
                            }
                        }
                        if (isContins)
                        {
                            itemOrderBySql += column + " " + sort;
                        }
                    }

                    itemOrderBySql = itemOrderBySql.Trim(',');
                }
                // When no configured column survives the check, the sortingStyle code picks one
                // column in descending order. Values outside 0 to 6 add no ORDER BY.
                if (!string.IsNullOrEmpty(itemOrderBySql))
                {
                    searchSQLStr += "order by " + itemOrderBySql;
                }
                else
                {
                    switch (orderListSearchCondition.sortingStyle)
                    {
                        case 0: { searchSQLStr += "order by TradeTime DESC"; break; }
                        case 1: { searchSQLStr += "order by payTime DESC"; break; }
                        case 2: { searchSQLStr += "order by payAcountType DESC"; break; }
                        case 3: { searchSQLStr += "order by receiverDistrict DESC"; break; }
                        case 4: { searchSQLStr += "order by shippingType DESC"; break; }
                        case 5: { searchSQLStr += "order by isLogisticsPrinted DESC"; break; }
                        case 6: { searchSQLStr += "order by isDeliveryPrinted DESC"; break; }
                    }
                }
            }

            IList<Bill_order> billOrderList = null;
            // Page size comes from the user config. A value that converts to 0 falls back to
            // _pageSize (2000). GetTotalPageCount reads the same key, so page numbers line up with
            // the page count.
            int centNumber = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "BRINERENPage", "BRINERENPageCount", ""));
            if (centNumber == 0)
            {
                centNumber = _pageSize;
            }
            billOrderList = Session.GetEntityListByWhere<Bill_order>(searchSQLStr, new object[0], orderListSearchCondition.pageNum, centNumber, true);

            return new OrderGridColumnAndDataEntity() { billGridColumnList = billGridColumnList, billOrderList = billOrderList, billColumnList = billColumnList };
        }

        /// <summary>
        /// 根据其它搜索条件或也订单信息
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Builds a separate filter for the advanced search. Unlike GetSearchSQLStr, it
            // compares orderState directly with state (0 gives state = 0). It returns every match
            // with no paging and no ordering.
            string condition = string.Empty;

            if (highSearchCondition.shopId != 0)
            {
                condition += " shopId = " + highSearchCondition.shopId.ToString() + " and ";
            }

            switch (highSearchCondition.orderState)
            {
                case 0:
                    {
                        condition += " state = 0 and ";
                        break;
                    }
                case 1:
                    {
                        condition += " state = 1 and ";
                        break;
                    }
                case 2:
                    {
                        condition += " state = 2 and ";
                        break;
                    }
                case 3:
                    {
                        condition += " state = 3 and ";
                        break;
                    }
                case 4:
                    {
                        condition += " state = 4 and ";
                        break;
                    }
                case 5:
                    {
                        condition += " state = 5 and ";
                        break;
                    }

                case 8:
                    {
                        condition += " state = 8 and ";
                        break;
                    }
                case 9:
                    {
                        condition += " state = 9 and ";
                        break;
                    }
                case 10:
                    {
                        condition += " state = 10 and ";
                        break;
                    }
                case 11:
                    {
                        condition += " state = 11 and ";
                        break;
                    }
                case 12:
                    {
                        condition += " state = 12 and ";
                        break;
                    }
                case 101:
                    {
                        condition += " state = 101 and ";
                        break;
                    }
            }

            // Each of the three print filters uses -1 for any value, 1 for printed, and any other
            // value for not printed, where 0 and NULL both count.
            if (highSearchCondition.expressPrintState != -1)
            {
                if (highSearchCondition.expressPrintState == 1)
                {
                    condition += "isLogisticsPrinted = " + highSearchCondition.expressPrintState.ToString() + " and ";
                }
                else
                {
                    condition += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                }
            }

            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    condition += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading.ToString() + " and ";
                }
                else
                {
                    condition += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                }
            }

            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    condition += "isDeliveryPrinted =" + highSearchCondition.sendPrintState.ToString() + " and ";
                }
                else
                {
                    condition += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                }
            }

            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                condition += " orderCode like '%" + SqlText(highSearchCondition.orderCode) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                condition += " productName like '%" + SqlText(highSearchCondition.productName) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                condition += " outerCode like '%" + SqlText(highSearchCondition.productCode) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                // A receiver name probes shops by its first character, then ORs the per-shop index
                // conditions with a plain LIKE on the whole name, all inside one bracket.
                DataTable dtShopId = Session.GetDataTable("select distinct shopId from bill_order where (receiverName like '%" + SqlText(highSearchCondition.receiverName.Substring(0, 1)) + "%')");
                string conditionStr = SearchIndex(dtShopId, highSearchCondition.receiverName, "name");
                condition += "(";
                if (!string.IsNullOrEmpty(conditionStr))
                {
                    condition += "(" + conditionStr + ") or ";
                }
                condition += " receiverName like '%" + SqlText(highSearchCondition.receiverName) + "%') and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                condition += "(";
                // Only an 11-character phone goes through the index search, probing the first two
                // and last two digits as GetSearchSQLStr does. Every phone also gets an exact
                // match against receiverPhone or receiverMobile.
                if (highSearchCondition.receiverPhone.Length == 11)
                {
                    DataTable dtShopId = Session.GetDataTable("select distinct shopId from bill_order where (receiverMobile like '%" + SqlText(highSearchCondition.receiverPhone.Substring(0, 2)) + "%' and receiverMobile like '%" + SqlText(highSearchCondition.receiverPhone.Substring(9, 2)) + "%')");
                    string conditionStr = SearchIndex(dtShopId, highSearchCondition.receiverPhone, "phone");
                    if (!string.IsNullOrEmpty(conditionStr))
                    {
                        condition += "(" + conditionStr + ") or ";
                    }
                }
                condition += " (receiverPhone = '" + SqlText(highSearchCondition.receiverPhone) + "' or receiverMobile= '" + SqlText(highSearchCondition.receiverPhone) + "')) and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                condition += " receiverStreetAddress like '%" + SqlText(highSearchCondition.receiverAddress) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                condition += " buyerMessage like '%" + SqlText(highSearchCondition.buyerMessage) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                condition += " logisticsNo like '%" + SqlText(highSearchCondition.logisticsNo) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                condition += " orderRemark like '%" + SqlText(highSearchCondition.sellerRemark) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                condition += " receiverDistrict like '%" + SqlText(highSearchCondition.addressProvince) + "%' and ";
            }

            // City and district patterns include the higher levels. For example, province 'A' and
            // city 'B' give '%A%B%', and with an empty province the pattern becomes '%%B%'.
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                condition += " receiverDistrict like '%" + SqlText(highSearchCondition.addressProvince) + "%" + SqlText(highSearchCondition.addressCity) + "%' and ";
            }

            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                condition += " receiverDistrict like '%" + SqlText(highSearchCondition.addressProvince) + "%" + SqlText(highSearchCondition.addressCity) + "%" + SqlText(highSearchCondition.addressDistrict) + "%' and ";
            }

            // Each time range is applied only when its state flag is not -1. BETWEEN includes both
            // ends, compared against the formatted timestamps.
            if (highSearchCondition.orderTimeState != -1)
            {
                condition += " TradeTime between '" + highSearchCondition.orderStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.orderEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            if (highSearchCondition.payTimeState != -1)
            {
                condition += " payTime between '" + highSearchCondition.payStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.payEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            if (highSearchCondition.sendtTimeState != -1)
            {
                condition += " deliveryTime between '" + highSearchCondition.sendStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.sendEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            if (highSearchCondition.printTimeState != -1)
            {
                condition += " logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

            // Scanned logistics numbers have surrounding spaces and commas trimmed before
            // splitting. One value becomes in ('x'); several become one quoted list.
            if (!string.IsNullOrEmpty(highSearchCondition.scanSearch))
            {
                string scanSearch = string.Empty;
                string[] sArry = highSearchCondition.scanSearch.Trim().Trim(',').Split(',');
                if (sArry.Length == 1)
                {
                    scanSearch = "logisticsNo in ('" + SqlText(highSearchCondition.scanSearch) + "')";
                }
                else
                {
                    scanSearch = "logisticsNo in (";
                    foreach (string sn in sArry)
                    {
                        scanSearch += "'" + SqlText(sn) + "',";
                    }
                    scanSearch = scanSearch.Trim(',');
                    scanSearch += ")";
                }
                if (!string.IsNullOrEmpty(scanSearch))
                {
                    condition += scanSearch + "and";
                }
            }

            // Province names become an OR chain of LIKEs. The trailing 'or' is removed by trimming
            // whitespace and then the characters 'r' and 'o' from the end. For example, "(
            // receiverDistrict like '%X%' or " ends as "( receiverDistrict like '%X%' " before ')
            // and' is added.
            if (!string.IsNullOrEmpty(highSearchCondition.Province))
            {
                condition += "(";
                string[] strProvinceArry = highSearchCondition.Province.Split(',');
                foreach (string strProvince in strProvinceArry)
                {
                    if (!string.IsNullOrEmpty(strProvince))
                    {
                        condition += " receiverDistrict like '%" + SqlText(strProvince) + "%' or ";
                    }
                }
                condition = condition.Trim();
                condition = condition.TrimEnd('r');
                condition = condition.TrimEnd('o');
                condition += ") and";
            }

            // Only orderState 6 filters on isDelete. Every other state returns deleted and live
            // rows alike, and 7 switches orderType to 1.
            if (highSearchCondition.orderState == 6)
            {
                condition += " isDelete = 1 ";
            }
            else
            {
                condition += " 1=1 ";
            }

            if (highSearchCondition.orderState == 7)
            {
                condition += " and orderType = 1 ";
            }
            else
            {
                condition += " and orderType = 0 ";
            }

            return this.Session.GetEntityListByWhere<Bill_order>(condition);
        }

        /// <summary>
        /// 获取查询结果数据总页数
        /// </summary>
        /// <param name="orderListSearchCondition">搜索条件</param>
        /// <param name="orderCount">记录总条数</param>
        /// <returns>查询结果数据的总页数</returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // Counts with the same filter as the list, built with IsGetData false, then rounds up.
            // For example, 4500 orders at 2000 per page give 2 full pages plus 1 partial, so 3
            // pages. Zero orders give 0 pages.
            string countSqlStr = string.Empty;
            countSqlStr = "select Count(id) from bill_order";
            string searchSQLStr = this.GetSearchSQLStr(orderListSearchCondition, false);
            if (!string.IsNullOrEmpty(searchSQLStr))
            {
                countSqlStr += " where " + searchSQLStr;
            }
            orderCount = this.Session.ExecuteScalarToInt(countSqlStr);

            //每页大小
            int centNumber = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "BRINERENPage", "BRINERENPageCount", ""));
            if (centNumber == 0)
            {
                centNumber = _pageSize;
            }

            int totalPage = 0;
            if (orderCount > 0)
            {
                totalPage = orderCount / centNumber;
                if (orderCount % centNumber > 0)
                {
                    totalPage++;
                }
            }
            return totalPage;
        }

        /// <summary>
        /// 获取合并订单
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // Finds live, unprinted orders in state 1 that share receiver name, mobile, district
            // and street address with at least one other order. These are the mergeable groups,
            // returned with the 'DFH' grid layout and sorted by receiver.
            string condition = string.Empty;
            IList<Bill_gridColumn> billGridColumnList;

            billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>("gridCode = 'DFH' order by sortIndex", new object[0], true);

            billColumnList = this.Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], new[] { "ID", "columnName", "columnCode", "width" }, true);

            string sqlwhere = string.Empty;
            if (shopId != 0)
            {
                sqlwhere += " shopId = " + shopId.ToString() + " and ";
            }

            sqlwhere += " state = 1 and deliveryPrintNo is null and isDelete = 0";

            IList<Bill_order> filterList = new List<Bill_order>();
            // sqlwhere contains 'shopId' exactly when a shop was given. When no shop is given,
            // shopid joins the grouping, so orders from different shops are never grouped
            // together.
            if (sqlwhere.Contains("shopId"))
            {
                // The first query returns one row per duplicate group, with only the grouping
                // columns filled. The loop then fetches each group's full orders. For example, two
                // state-1 orders to the same name, mobile, district and street in shop 5 form one
                // group, and both orders are added.
                condition = sqlwhere + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress having count(*) >1";
                IList<Bill_order> receiverList = Session.GetEntityListByWhere<Bill_order>(condition, new object[0], new[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);
                if (receiverList != null && receiverList.Count > 0)
                {
                    foreach (Bill_order order in receiverList)
                    {
                        condition = sqlwhere + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";
                        IList<Bill_order> installOrderList = Session.GetEntityListByWhere<Bill_order>(condition, order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress);
                        foreach (Bill_order o in installOrderList)
                        {
                            filterList.Add(o);
                        }

                    }
                }
            }
            else
            {
                condition = sqlwhere + " group by receivername,receivermobile,receiverdistrict,receiverstreetAddress,shopid having count(*) >1";
                IList<Bill_order> receiverList = Session.GetEntityListByWhere<Bill_order>(condition, new object[0], new[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress", "shopId" }, true);
                if (receiverList != null && receiverList.Count > 0)
                {
                    foreach (Bill_order order in receiverList)
                    {
                        condition = sqlwhere + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3} and shopid={4}";
                        IList<Bill_order> installOrderList = Session.GetEntityListByWhere<Bill_order>(condition, order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress, order.Shopid);
                        foreach (Bill_order o in installOrderList)
                        {
                            filterList.Add(o);
                        }

                    }
                }
            }

            if (filterList != null && filterList.Count > 0)
            {
                Bill_order billOrder = new Bill_order();
                // Sorts by Receivername in descending order so the orders of one receiver sit next
                // to each other. The empty billOrder exists only to supply the entity type.
                Common.Reverser<Bill_order> reveser = new Common.Reverser<Bill_order>(billOrder.GetType(), "Receivername", jalrero.DOUYINOrderPrint.Common.ReverserInfo.Direction.Decending);
                (filterList as List<Bill_order>).Sort(reveser);
            }

            return new OrderGridColumnAndDataEntity() { billGridColumnList = billGridColumnList, billOrderList = filterList, billColumnList = billColumnList };
        }

        /// <summary>
        /// 根据订单编号获取订单列表
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Each code is searched with and without 'A': codes without it get 'A' appended, and
            // codes with it get every 'A' removed. The variants are appended to the caller's own
            // list, which must allow Add. For example ['12', '34A'] becomes ['12', '34A', '12A',
            // '34'].
            IList<string> tempList = new List<string>();
            IList<string> tempDList = new List<string>();

            for (int i = 0; i < orderCodes.Count; i++)
            {
                if (orderCodes[i].Contains("A"))
                {
                    tempDList.Add(orderCodes[i].Replace("A", ""));
                }
                else
                {
                    tempList.Add(orderCodes[i] + "A");
                }
            }

            for (int i = 0; i < tempList.Count; i++)
            {
                orderCodes.Add(tempList[i]);
            }

            for (int i = 0; i < tempDList.Count; i++)
            {
                orderCodes.Add(tempDList[i]);
            }

            string sqlWhere = "orderCode in ('";

            for (int i = 0; i < orderCodes.Count; i++)
            {
                sqlWhere += SqlText(orderCodes[i]) + "','";
            }
            // The loop leaves a trailing quote and comma, which are trimmed before the closing
            // bracket. For example "orderCode in ('a','b','" becomes "orderCode in ('a','b')".
            sqlWhere = sqlWhere.TrimEnd('\'').TrimEnd(',') + ")";

            return Session.GetEntityListByWhere<Bill_order>(sqlWhere);
        }

        /// <summary>
        /// 根据订单编号获取订单
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_order GetOrderByOrdercode(string orderCode)
        {
            // Normalises the code to its 'A' form, then matches either that form or the code with
            // every 'A' removed. For example '123' searches '123A' or '123'. Only the first
            // matching row is returned.
            if (!orderCode.Contains("A"))
            {
                orderCode += "A";
            }

            return Session.GetFristEntityByWhere<Bill_order>(" orderCode={0} or orderCode={1}", orderCode, orderCode.Replace("A", ""));
        }

        /// <summary>
        /// 根据订单编号获取
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="IsTrade"></param>
        /// <returns></returns>
        public Bill_order GetOrderByOrder(string orderCode, string IsTrade)
        {
            // Same 'A' pairing as GetOrderByOrdercode, with an added IsTrade match bound as a
            // parameter.
            if (!orderCode.Contains("A"))
            {
                orderCode += "A";
            }

            return Session.GetFristEntityByWhere<Bill_order>(" (orderCode={0} or orderCode={1}) and IsTrade={2} ", orderCode, orderCode.Replace("A", ""), IsTrade);
        }

        /// <summary>
        /// 根据订单编号获取
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public bill_RefundMsg GetRefundMsgListByCode(string orderCode)
        {
            // Same 'A' pairing, applied to refund messages; only the first matching message is
            // returned.
            if (!orderCode.Contains("A"))
            {
                orderCode += "A";
            }
            return Session.GetFristEntityByWhere<bill_RefundMsg>(" OrderCode={0}  or orderCode={1} ", orderCode, orderCode.Replace("A", ""));

        }
        /// <summary>
        /// 根据订单编号获取退款单
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public bill_RefundMsg GetRefundMsgListByCode(string orderCode, string Type)
        {
            // Same 'A' pairing for refund messages, narrowed to one Type.
            if (!orderCode.Contains("A"))
            {
                orderCode += "A";
            }

            return Session.GetFristEntityByWhere<bill_RefundMsg>(" (OrderCode={0} or orderCode={1})  and Type={2}", orderCode, orderCode.Replace("A", ""), Type);
        }
        /// <summary>
        /// 更新退款单
        /// </summary>
        /// <param name="msg"></param>
        public void UpdataRefundMsg(bill_RefundMsg msg)
        {
            Session.UpdateByKey<bill_RefundMsg>(msg);
        }
        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="order"></param>
        public void UpdataBillOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }
        /// <summary>
        /// 根据订单编号获取订单货品信息
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            // Returns every product row under either form of the code, so products stored under
            // both forms are all included.
            if (!orderCode.Contains("A"))
            {
                orderCode += "A";
            }

            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}  or orderCode={1}", orderCode, orderCode.Replace("A", ""));
        }

        /// <summary>
        /// 根据订单Id获取订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            // Looks up by id through a WHERE query, whereas GetBillOrderById uses GetEntityByKey.
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        /// <summary>
        /// 根据物流单号获取订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }
        /// <summary>
        /// 根据订单编号废弃订单
        /// </summary>
        /// <param name="codeList">订单编号列表</param>
        public void AbandonOrder(IList<int> codeList)
        {
            // Soft delete: sets Isdelete to 1 one order at a time, with no transaction. A failing
            // id is logged and the remaining ids still proceed. A null list does nothing.
            if (codeList == null)
            {
                return;
            }
            foreach (int id in codeList)
            {
                try
                {
                    Bill_order order = this.Session.GetEntityByKey<Bill_order>(id);
                    order.Isdelete = 1;
                    this.Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + id + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 根据订单编号恢复订单
        /// </summary>
        /// <param name="codeList">订单编号列表</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Reverses AbandonOrder by setting Isdelete back to 0, with the same per-order logging
            // and no transaction.
            if (codeList == null)
            {
                return;
            }
            foreach (int id in codeList)
            {
                try
                {
                    Bill_order order = this.Session.GetEntityByKey<Bill_order>(id);
                    order.Isdelete = 0;
                    this.Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + id + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置快递单打印状态
        /// </summary>
        /// <param name="orderIdList">订单Id列表</param>
        /// <param name="isPrinted">是否已打印</param>
        /// <param name="isLogistisc">是否是快递单</param>
        /// <returns>成功失败</returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // isLogistisc chooses which flag is set to 1 or 0, and the other flag is left
            // untouched. The method returns false only for a null list; per-order failures are
            // logged and it still returns true.
            if (orderIdList == null)
            {
                return false;
            }

            foreach (int orderId in orderIdList)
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
        /// 获取订单
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>订单</returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 获取订单总数和三个月前的订单数
        /// </summary>
        /// <param name="totalCount">订单总数</param>
        /// <param name="monthCount">三个月前的订单数</param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {

            // monthCount is computed only when there are fewer than 50000 orders; otherwise it
            // keeps the value the caller passed in. The cutoff is three months before local now,
            // counted on tradetime.
            string sql = "select count(id) from bill_order";
            totalCount = Session.ExecuteScalarToInt(sql);
            if (totalCount < 50000)
            {
                sql = "select count(id) from bill_order where tradetime <'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                monthCount = Session.ExecuteScalarToInt(sql);
            }
        }

        //删除订单
        public void DelOrder()
        {
            // Removes the data of shops flagged Isdelete = 1. Each shop gets its own transaction,
            // so one failure does not undo the others. When the shop lookup returns null or empty,
            // all three tables are emptied in one transaction instead. Failures are logged, not
            // thrown.
            lock (obj)
            {
                string productOrderCodeSql = string.Empty;
                string orderSql = string.Empty;
                string itemShortNameSql = string.Empty;
                IList<Sys_shop> shopList = ToolServer.ShopData.GetShopsBySys(SysHelper.CurrSysId);
                if (shopList != null && shopList.Count > 0)
                {
                    foreach (Sys_shop shop in shopList)
                    {
                        if (shop.Isdelete == 1)
                        {
                            SessionToSqlite newSession = Session;
                            try
                            {
                                newSession.BeginTransaction();

                                string shopStr = "shopId =" + shop.Id.ToString();

                                // Products must be deleted first. Their delete selects the shop's
                                // bill_order ids, which would find nothing once that shop's orders
                                // are gone.
                                productOrderCodeSql = "delete from bill_orderProduct where bill_order_id  in (select id from bill_order where " + shopStr + ")";
                                newSession.ExecuteNonQuery(productOrderCodeSql);

                                orderSql = "DELETE FROM bill_order WHERE " + shopStr;
                                itemShortNameSql = "DELETE FROM bill_itemShortName WHERE " + shopStr;

                                newSession.ExecuteNonQuery(orderSql);
                                newSession.ExecuteNonQuery(itemShortNameSql);

                                newSession.Commit();
                            }
                            catch (Exception ex)
                            {
                                newSession.Rollback();
                                Log.WriteLog("删除订单失败，" + ex);
                            }
                        }
                    }
                }
                else
                {
                    SessionToSqlite newSession = Session;
                    try
                    {
                        newSession.BeginTransaction();
                        itemShortNameSql = "delete from bill_itemShortName";
                        productOrderCodeSql = "delete from bill_orderProduct";
                        orderSql = "delete from bill_order";

                        newSession.ExecuteNonQuery(itemShortNameSql);
                        newSession.ExecuteNonQuery(productOrderCodeSql);
                        newSession.ExecuteNonQuery(orderSql);
                        newSession.Commit();
                    }
                    catch (Exception ex)
                    {
                        newSession.Rollback();
                        Log.WriteLog("删除订单失败，" + ex);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds a select-column list for a grid. It starts with id, shopid and orderRemarkFlag,
        /// then adds each bill_order column whose name matches a grid column code, ignoring case.
        /// printCode is mapped to deliveryPrintNo. Returns null when the grid list is null or
        /// empty.
        /// </summary>
        private string[] ReturnColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            StringBuilder allColumn = new StringBuilder();

            // Reads the whole bill_order table only to learn its column names. If no names come
            // back, the fixed list below is used instead.
            DataTable dt = Session.GetDataTable("select * from bill_order");

            if (dt != null)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    allColumn.Append(dc.ColumnName + ",");
                }
            }

            string[] allArry = null;

            StringBuilder allCloumns = new StringBuilder();
            string[] strcloumns = null;
            if (allColumn != null && !string.IsNullOrEmpty(allColumn.ToString()) && allColumn.ToString().IndexOf(',') > 0)
            {
                strcloumns = allColumn.ToString().Trim(',').Split(',');
            }

            if (strcloumns == null || strcloumns.Length < 1)
            {
                strcloumns = new[] { "id", "billType", "shopid", "orderCode", "state", "TradeTime", "buyerAccount", "buyerNick", "buyerName", "buyerAddress", "buyerPhone", "buyerEmail", "buyerIMTyoe", "buyerMessage", "shippingType", "postFee", "totalFee", "payment", "payAcountType", "payAcount", "tradeCode", "payTime", "receiverDistrict", "receiverStreetAddress", "receiverZip", "receiverPhone", "receiverMobile", "logisticsType", "logisticsCompany", "logisticsCompanyid", "logisticsNo", "deliveryAddress", "deliveryAddressid", "logisticsPickupAddress", "logisticsPickupAddressid", "deliveryTime", "expectedArriveTime", "receiptTime", "appraiseState", "complainState", "modifyTime", "orderRemarkFlag", "orderRemark", "isDelete", "datailUrl", "discountFee", "invoiceName", "isLogisticsPrinted", "logisticsPrintTime", "deliveryPrintTime", "invoiceRequirement", "refundState", "downloadTime", "logisticsPrinter", "logisticsPrintTmpid", "logisticsPrintTmpName", "arriveDays", "productName", "nums", "outerCode", "buyerMemo", "dealType", "isBillofLoadingPrinted", "isTmcMessageProductOK", "shortAddress", "printShopid", "isPackage", "productSellPropertys", "receiverName", "isDeliveryPrinted", "orderType", "deliveryPrintNo" };
            }

            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                allCloumns.Append("id,shopid,orderRemarkFlag,");
                foreach (Bill_gridColumn column in billGridColumnList)
                {
                    if (column == null)
                    {
                        continue;
                    }

                    foreach (string dcname in strcloumns)
                    {
                        if (dcname.ToLower() == column.Columncode.ToLower())
                        {
                            allCloumns.Append(dcname + ",");
                        }
                        else
                        {
                            if (column.Columncode == "printCode" && dcname == "deliveryPrintNo")
                            {
                                allCloumns.Append(dcname + ",");
                            }
                        }

                    }
                }
            }

            if (!string.IsNullOrEmpty(allCloumns.ToString()))
            {
                allArry = allCloumns.ToString().Trim(',').Split(',');
            }
            return allArry;
        }

        /// <summary>
        /// Makes sure the nine fixed columns are present. For each of the nine codes still missing,
        /// the current input column is used if its code matches, otherwise a default column is
        /// made. After the first input column all nine codes exist, so the result is these nine. A
        /// null or empty input is returned as it is.
        /// </summary>
        private IList<Bill_gridColumn> ReturnSYColumn(IList<Bill_gridColumn> billGridColumnList)
        {
            IList<Bill_gridColumn> gridList = new List<Bill_gridColumn>();
            if (billGridColumnList != null && billGridColumnList.Count > 0)
            {
                foreach (Bill_gridColumn column in billGridColumnList)
                {
                    if ((gridList as List<Bill_gridColumn>).Find(p => p.Columncode == "orderCode") == null)
                    {
                        if (column.Columncode == "orderCode")
                        {
                            gridList.Add(column);
                        }
                        else
                        {
                            gridList.Add(new Bill_gridColumn() { Columnname = "订单编号", Columncode = "orderCode", Sortindex = 1 });
                        }
                    }

                    if ((gridList as List<Bill_gridColumn>).Find(p => p.Columncode == "buyerNick") == null)
                    {
                        if (column.Columncode == "buyerNick")
                        {
                            gridList.Add(column);
                        }
                        else
                        {
                            gridList.Add(new Bill_gridColumn() { Columnname = "买家昵称", Columncode = "buyerNick", Sortindex = 2 });
                        }
                    }

                    if ((gridList as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsCompany") == null)
                    {
                        if (column.Columncode == "logisticsCompany")
                        {
                            gridList.Add(column);
                        }
                        else
                        {
                            gridList.Add(new Bill_gridColumn() { Columnname = "快递公司", Columncode = "logisticsCompany", Sortindex = 3 });
                        }
                    }

                    if ((gridList as List<Bill_gridColumn>).Find(p => p.Columncode == "logisticsNo") == null)
                    {
                        if (column.Columncode == "logisticsNo")
                        {
                            gridList.Add(column);
                        }
                        else
                        {
                            gridList.Add(new Bill_gridColumn() { Columnname = "运单号", Columncode = "logisticsNo", Sortindex = 4 });
                        }
                    }

                    if ((gridList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverName") == null)
                    {
                        if (column.Columncode == "receiverName")
                        {
                            gridList.Add(column);
                        }
                        else
                        {
                            gridList.Add(new Bill_gridColumn() { Columnname = "收件人", Columncode = "receiverName", Sortindex = 5 });
                        }
                    }

                    if ((gridList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverDistrict") == null)
                    {
                        if (column.Columncode == "receiverDistrict")
                        {
                            gridList.Add(column);
                        }
                        else
                        {
                            gridList.Add(new Bill_gridColumn() { Columnname = "收货人所在地区", Columncode = "receiverDistrict", Sortindex = 6 });
                        }
                    }

                    if ((gridList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverStreetAddress") == null)
                    {
                        if (column.Columncode == "receiverStreetAddress")
                        {
                            gridList.Add(column);
                        }
                        else
                        {
                            gridList.Add(new Bill_gridColumn() { Columnname = "街道地址", Columncode = "receiverStreetAddress", Sortindex = 7 });
                        }
                    }

                    if ((gridList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverPhone") == null)
                    {
                        if (column.Columncode == "receiverPhone")
                        {
                            gridList.Add(column);
                        }
                        else
                        {
                            gridList.Add(new Bill_gridColumn() { Columnname = "电话", Columncode = "receiverPhone", Sortindex = 8 });
                        }
                    }

                    if ((gridList as List<Bill_gridColumn>).Find(p => p.Columncode == "receiverMobile") == null)
                    {
                        if (column.Columncode == "receiverMobile")
                        {
                            gridList.Add(column);
                        }
                        else
                        {
                            gridList.Add(new Bill_gridColumn() { Columnname = "手机", Columncode = "receiverMobile", Sortindex = 9 });
                        }
                    }
                }
            }
            else
            {
                gridList = billGridColumnList;
            }

            return gridList;
        }

        #region 数据打印

        /// <summary>
        /// 获取已打印订单时间和对应的打印的单据数量
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Collects print batches month by month, going back from now. Each entry is one
            // distinct printBatchTime of an order in state 1 or 2, newest first within each month.
            List<Bill_order> orderList = new List<Bill_order>();
            int j = 0;
            for (int i = 200; ; )
            {
                // Stops once 200 batch rows are collected, after six monthly windows, or at the
                // first month that has no printed batches.
                if (orderList != null && orderList.Count >= 200 || j >= 6)
                {
                    break;
                }

                DateTime statTime = DateTime.Now.AddMonths(-(j + 1));
                DateTime endTime = DateTime.Now.AddMonths(-(j));
                // Grouping by printBatchTime returns one row per batch with only that column
                // filled. i is the page size and shrinks by what earlier months returned; for
                // example, 150 rows in the first month leave 50 for the second.
                IList<Bill_order> dd = Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime between '" + statTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" + endTime.ToString("yyyy-MM-dd HH:mm:ss") + "' group by printBatchTime order by printBatchTime desc", null, new string[] { "printBatchTime" }, 1, i);

                if (dd == null || dd.Count <= 0)
                {
                    break;
                }

                orderList.AddRange(dd);
                i = i - dd.Count;
                j++;
            }
            return orderList;
        }

        /// <summary>
        /// 获取已打印订单的订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // printTime is bound as {0} only when it is given. printIndex picks pages in three
            // forms: '1,3,5' becomes in('1','3','5'), '3-6' becomes in(3,4,5,6), and anything else
            // is matched as one literal value.
            string condition = string.Empty;
            condition = "(state=1 or state=2) and printBatchTime is not null";

            if (!string.IsNullOrEmpty(printTime))
            {
                condition += " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                if (printIndex.Contains(","))
                {
                    string printNos = "";
                    string[] printIndexs = printIndex.Split(',');

                    if (printIndexs.Length > 0)
                    {
                        for (int i = 0; i < printIndexs.Length; i++)
                        {
                            printNos += "'";
                            printNos += SqlText(printIndexs[i]);
                            if (i == printIndexs.Length - 1)
                            {
                                printNos += "'";
                            }
                            else
                            {
                                printNos += "',";
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(printNos))
                    {
                        printNos = printNos.Trim(',');
                    }

                    condition += " and printPageIndex in(" + printNos + ")";
                }
                else if (printIndex.Contains("-"))
                {
                    string printNos = string.Empty;
                    int r = 0;
                    int f = 0;
                    string[] printIndexs = printIndex.Split('-');
                    if (printIndexs.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(printIndexs[0]))
                        {
                            r = DataConvert.ToInt(printIndexs[0]);
                        }
                        if (!string.IsNullOrEmpty(printIndexs[1]))
                        {
                            f = DataConvert.ToInt(printIndexs[1]);
                        }
                    }
                    // A range needs two positive ends with the start below the end; '6-3', '0-4'
                    // and '4-4' are all matched as literal text.
                    if (r == 0 || f == 0 || r >= f)
                    {
                        condition += " and printPageIndex in('" + SqlText(printIndex) + "')";
                    }
                    else
                    {
                        for (int i = r; i <= f; i++)
                        {
                            printNos += i.ToString() + ",";
                        }
                        if (!string.IsNullOrEmpty(printNos))
                        {
                            printNos = printNos.Trim(',');
                        }
                        condition += " and printPageIndex in(" + printNos + ")";
                    }
                }
                else
                {
                    condition += " and printPageIndex in('" + SqlText(printIndex) + "')";
                }
            }
            condition += " order by printBatchTime desc";

            return Session.GetEntityListByWhere<Bill_order>(condition, printTime);
        }

        #endregion

        /// <summary>
        /// 根据订单Id获取已打印订单
        /// </summary>
        /// <param name="ids">订单Id集</param>
        /// <returns>订单数据集(成功),null/空(失败)</returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            // Ids are written as quoted values, for example [3, 8] gives id in ('3','8'), using
            // the same trailing trim as GetOrderListByOrderCodes.
            string order = "id in ('";

            for (int i = 0; i < ids.Count; i++)
            {
                order = order + ids[i].ToString() + "','";
            }

            order = order.TrimEnd('\'').TrimEnd(',') + ")";

            return Session.GetEntityListByWhere<Bill_order>(order, new object[0], true);
        }

        /// <summary>
        /// 批量设置订单发货或待发货
        /// </summary>
        /// <param name="Arr">订单Id列表</param>
        /// <param name="IsDelivery">发货还是待发货</param>
        public bool SetDeliveryState(IList<int> Arr, bool IsDelivery)
        {
            // IsDelivery sets state 2, otherwise state 1. The method returns false only for a null
            // or empty list; per-order failures are logged and the result stays true.
            if (Arr == null || Arr.Count <= 0)
            {
                return false;
            }
            foreach (int id in Arr)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(id, true);
                    if (IsDelivery)
                    {
                        order.State = 2;
                    }
                    else
                    {
                        order.State = 1;
                    }
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            return true;
        }

        /// <summary>
        /// 获取外部发货订单
        /// </summary>
        /// <returns></returns>
        public IDictionary<int, IList<string>> GetWaiDeliveryOrders()
        {
            // For each shop of the current system, collects the distinct order codes of state-1
            // orders, reading 10000 codes per page. For example, 25000 orders take 3 reads. Every
            // shop gets an entry, empty when it has no such orders, and no shops gives an empty
            // dictionary.
            SessionToSqlite session = this.Session;
            IDictionary<int, IList<string>> rtnDic = new Dictionary<int, IList<string>>();

            IList<Sys_shop> shopList = ToolServer.ShopData.GetShopsBySys(SysHelper.CurrSysId);
            if (shopList != null && shopList.Count > 0)
            {
                foreach (Sys_shop shop in shopList)
                {
                    IList<string> list = new List<string>();
                    int recCount = session.ExecuteScalarToInt("select count(ordercode) from bill_order where state=1 and shopId=" + shop.Id.ToString());
                    if (recCount > 0)
                    {
                        int pageCount = recCount / 10000;
                        if ((recCount % 10000) > 0)
                        {
                            pageCount++;
                        }
                        for (int i = 1; i <= pageCount; i++)
                        {
                            IList<Bill_order> orderList = session.GetEntityListByWhere<Bill_order>("state=1 and shopId=" + shop.Id.ToString(), null, new string[] { "ordercode" }, i, 10000);
                            if (orderList != null && orderList.Count > 0)
                            {
                                foreach (Bill_order order in orderList)
                                {
                                    if (!list.Contains(order.Ordercode))
                                    {
                                        list.Add(order.Ordercode);
                                    }
                                }
                            }
                        }
                    }
                    rtnDic.Add(shop.Id, list);
                }
            }

            return rtnDic;
        }
        /// <summary>
        /// 分页获取订单
        /// </summary>
        public IList<Bill_order> GetOrderList(int page, ref int totalCount, bool isCheck)
        {
            SessionToSqlite session = this.Session;
            string condition = string.Empty;

            // isCheck selects state-1 orders that have a logistics number. Otherwise it selects
            // state-3 orders downloaded in the last 10 days whose expressState is not 2. Both
            // forms exclude logisticscompanyid 6.
            if (isCheck)
            {
                condition = "state=1 and logisticscompanyid !=" + 6.ToString() + " and logisticsNo is not null and logisticsNo != ''";
            }
            else
            {
                condition = "expressState !=2 and state=3 and downloadtime >'" + DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd HH:mm:ss") + "'" + "and logisticscompanyid !=" + 6.ToString() + " and logisticsNo is not null and logisticsNo != ''";
            }
            // totalCount is refreshed only for the first page. Later pages leave the caller's
            // value as it is, which is why it is passed by ref across pages.
            if (page <= 1)
            {
                totalCount = session.ExecuteScalarToInt("select count(orderCode) from bill_order where " + condition);
            }
            // Returns up to 10000 rows per page, with only the five listed columns filled.
            return session.GetEntityListByWhere<Bill_order>(condition, null, new string[] { "logisticscompanyid", "logisticscompany", "id", "orderCode", "logisticsno" }, page, 10000);
        }
        /// <summary>
        /// 根据订单编号获取订单商品
        /// </summary>
        /// <param name="OrderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            // Matches ordercode exactly, without the 'A' pairing used by
            // GetOrderProductListByOrderCode.
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", OrderCode);
        }
        /// <summary>
        /// 发货添加物流信息
        /// </summary>
        /// <param name="sqls"></param>
        public void SavelogisticsBySql(List<string> sqls)
        {
            // Runs the statements one by one, with no transaction and no lock. The first failure
            // stops the loop and leaves earlier statements applied, and it is only logged.
            try
            {
                foreach (string sql in sqls)
                {
                    Session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("发货修改物流信息失败!");
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 事务执行sql
        /// </summary>
        /// <param name="sqls"></param>
        public void TransactionExecuteNonQuery(List<string> sqls)
        {
            // Runs the batch inside a transaction by default.
            TransactionExecuteNonQuery(sqls, true);
        }

        /// <summary>
        /// 事务执行sql
        /// </summary>
        /// <param name="sqls"></param>
        /// <param name="IsTransaction"></param>
        public void TransactionExecuteNonQuery(List<string> sqls, bool IsTransaction)
        {
            // Runs under the obj lock. With IsTransaction the batch is all or nothing; without it,
            // statements before a failure stay applied. Each executed statement is logged in full,
            // and errors are logged rather than thrown.
            lock (obj)
            {
                SessionToSqlite session = Session;
                try
                {
                    if (IsTransaction)
                    {
                        session.BeginTransaction();
                    }

                    foreach (string sql in sqls)
                    {
                        session.ExecuteNonQuery(sql);
                        Log.WriteLog("改地址:" + sql);
                    }

                    if (IsTransaction)
                    {
                        session.Commit();
                    }

                }
                catch (Exception ex)
                {
                    if (IsTransaction)
                    {
                        session.Rollback();
                    }
                    Log.WriteLog("执行sql失败!");
                    Log.WriteLog(ex);
                }
            }
        }

        /// <summary>
        /// 获取最佳配送线路
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            // Delegates to the on-demand ShipSortingDao, passing the current system id.
            return Dao.GetDistrictIdAndCompanyId(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 获取订单匹配中较频繁的物流信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetCompanyIds()
        {
            // Same delegation as GetDistrictIdAndCompanyId, for the company-id statistics.
            return Dao.GetCompanyIds(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 批量保存退款单数据
        /// </summary>
        /// <param name="Arr">退款单集合</param>
        public void AddRefundMsgList<T>(IList<T> Arr) where T : BaseEntity
        {
            lock (obj)
            {
                // Any BaseEntity list can be inserted. The lock keeps this insert apart from the
                // other locked batch writers on the same Session.
                Session.InsertList<T>(Arr);
            }
        }

        #region 业务函数

        /// <summary>
        /// 是否为汉字，有长度限制，不能多于五个字符
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns></returns>
        public bool IsHanZi(string value)
        {
            // Only the first character is tested, because both branches break. It must lie in
            // U+4E00 to U+9FBB, the CJK ideograph block, and the whole string may have at most
            // five characters. A two-character Chinese name gives true, 'A' followed by Chinese
            // gives false, and an empty string gives false.
            bool isHanZi = false;
            char[] strArray = value.ToCharArray();

            for (int i = 0; i < strArray.Length; i++)
            {
                if (strArray[i] >= 0x4E00 && strArray[i] <= 0x9FBB)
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
            return (value.Length <= 5 && isHanZi);
        }

        /// <summary>
        /// 是否为手机号码
        /// </summary>
        /// <param name="str_handset">手机字符</param>
        /// <returns></returns>
        bool IsHandset(string str_handset)
        {
            // Anchored match for exactly 11 digits starting with 1, where the second digit, and
            // for some prefixes the third, must fall in the listed sets. For example 13812345678
            // matches and 12012345678 does not.
            return Regex.IsMatch(str_handset, @"^[1](([3][0-9])|([4][0,1,4-9])|([5][0-3,5-9])|([6][2,5,6,7])|([7][0-8])|([8][0-9])|([9][0-3,5-9]))[0-9]{8}$");
        }

        /// <summary>
        /// 搜索索引
        /// </summary>
        /// <param name="dtShopId">店铺Id表</param>
        /// <param name="text"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string SearchIndex(DataTable dtShopId, string text, string type)
        {
            // Builds one ' or index... like' clause for each shop that returns a non-empty index
            // string for the text. The type picks the index column, and an unknown type adds
            // nothing. An exception part way through is logged, and the clauses built so far are
            // kept.
            string conditionStr = string.Empty;
            try
            {
                if (dtShopId != null && dtShopId.Rows.Count > 0)
                {
                    for (int i = 0; i < dtShopId.Rows.Count; i++)
                    {
                        string indexStr = _encryptAndDecryptDataDao.SearchIndex(DataConvert.ToInt(dtShopId.Rows[i]["shopId"]), text, type);
                        if (!string.IsNullOrEmpty(indexStr))
                        {
                            switch (type)
                            {
                                case "address":
                                    conditionStr += " or indexReceiverAddress like '%" + SqlText(indexStr) + "%'";
                                    break;
                                case "name":
                                    conditionStr += " or indexReceiverName like '%" + SqlText(indexStr) + "%'";
                                    break;
                                case "phone":
                                    conditionStr += " or indexReceiverPhone like '%" + SqlText(indexStr) + "%'";
                                    break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("查询索引串数据报错，" + ex);
            }
            if (!string.IsNullOrEmpty(conditionStr))
            {
                // Removes the leading ' or '. The first 'or' sits at index 1, so the result starts
                // at index 3; for example ' or a or b' becomes ' a or b'.
                conditionStr = conditionStr.Substring(conditionStr.IndexOf("or") + 2, conditionStr.Length - conditionStr.IndexOf("or") - 2);
            }
            return conditionStr;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, for
            // example O'Neil becomes O''Neil. Null becomes an empty string, and non-string values
            // go through ToString first.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        #endregion

    }
}
