/*
 * Reads and updates orders, their product lines and product short names. Each member uses either
 * the session inherited from CommonBaseDao or, in the overloads taking sysId, a session looked up
 * per call with SessionHelper.GetSessionBySysId. Query methods build a where-clause string and
 * pass user-entered text separately through AddParameter, which appends each value to a list and
 * returns a numbered placeholder; the clause text and the parameter array must therefore be built
 * together, in the same order. Update methods load an entity by key, change selected fields and
 * write it back with UpdateByKey, and both soft deletion and print marks are stored as 0/1 integer
 * flags on the order. The billColumnList field is reloaded by each GetOrderListColumnAndData call
 * and handed out inside the returned entity.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;

namespace jalrero.OrderSaleQuery.Dao
{
    /// <summary>
    /// Several operations come in two forms, one on the inherited Session and one taking a sysId
    /// that selects the session per call; apart from that choice and a few null checks their bodies
    /// match, so a change to one form usually has to be made in its twin as well.
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// Holds the full Bill_column table as last loaded by either GetOrderListColumnAndData
        /// overload; every such call replaces it, so callers sharing one instance all see whichever
        /// list was loaded most recently.
        /// </summary>
        private IList<Bill_column> billColumnList;

        /// <summary>
        /// 添加查询参数并返回其占位符
        /// </summary>
        private static string AddParameter(IList<object> parameters, object value)
        {
            // The placeholder number is the value's position in the list: the first call returns
            // "{0}", the second "{1}", and so on. The list handed to the session query must
            // therefore be exactly this list, in this order, and one placeholder may appear
            // several times in a clause to refer to a single value.
            parameters.Add(value);
            return "{" + (parameters.Count - 1) + "}";
        }

        #region 订单操作

        #region >>获取订单详情>>GetOrderDetailInfoByOrderId
        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // The order is read by primary key and its product lines by the bill_order_id column;
            // the two reads are independent, and both results are placed into the returned entity
            // as the session gives them.
            OrderAndProductDetailEntity orderAndProductDetailEntity = new OrderAndProductDetailEntity();
            var order = Session.GetEntityByKey<Bill_order>(orderId);
            var productList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            orderAndProductDetailEntity.billOrder = order;
            orderAndProductDetailEntity.billOrderProductList = productList;
            return orderAndProductDetailEntity;
        }
        #endregion
        #region >>SaveOrderDetail>>保存订单
        /// <summary>
        /// 保存订单
        /// </summary>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Only the listed buyer, remark, logistics, receiver, seller and invoice fields are
            // copied from the incoming object onto the stored row, so every other column of the
            // order keeps its database value rather than taking whatever the caller's object
            // holds.
            var order = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (order != null)
            {
                order.Buyermessage = billOrder.Buyermessage;
                order.Orderremark = billOrder.Orderremark;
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
            }
            // Any failure of the update is rethrown as a new Exception whose only content is the
            // message 保存失败; the original exception is not attached as an inner exception, so
            // callers see only that text.
            try
            {
                Session.UpdateByKey(order);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
            return order;
        }
        #endregion
        #region >>SaveOrder>>订单保存
        /// <summary>
        /// 订单保存
        /// </summary>
        /// <returns></returns>
        public void SaveOrder(Bill_order bill_order)
        {
            // Unlike SaveOrderDetail, this writes the caller's object as given rather than merging
            // it onto a freshly loaded row; failures surface as an Exception with the message
            // 保存失败.
            try
            {
                Session.UpdateByKey(bill_order);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
        }
        #endregion
        #region >>SaveProductDetail>>保存商品详细
        /// <summary>
        /// 保存商品详细
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            // Writes the product line by key exactly as supplied; failures become an Exception
            // with the message 保存失败 and the original error is dropped.
            try
            {
                Session.UpdateByKey(product);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
        }
        #endregion
        #region >>SaveProductShortName>>保存商品简称
        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="orderProductShortName"></param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            // A blank short name is treated as nothing to save and reported as success without any
            // database access.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }
            IList<Bill_itemShortName> billItemShortNameList = new List<Bill_itemShortName>();
            IList<Bill_orderProduct> billOrderProductList = new List<Bill_orderProduct>();

            // Rows are matched by code when one is given (short-name Code and product-line
            // outerCode), otherwise by name (short-name itemName and product-line ProductName).
            // Example: Code "A1" retitles every product line whose outerCode is "A1", whatever its
            // name.
            if (string.IsNullOrEmpty(orderProductShortName.Code))
            {
                billItemShortNameList = Session.GetEntityListByWhere<Bill_itemShortName>("itemName={0}", orderProductShortName.Itemname);
                billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("ProductName={0}", orderProductShortName.Itemname);
            }
            else
            {
                billItemShortNameList = Session.GetEntityListByWhere<Bill_itemShortName>("Code={0}", orderProductShortName.Code);
                billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("outerCode={0}", orderProductShortName.Code);
            }

            // Every matching product line gets the new short title. These updates sit outside any
            // try block, so an error here propagates to the caller instead of producing a false
            // result.
            if (billOrderProductList.Count > 0)
            {
                foreach (var item in billOrderProductList)
                {
                    item.Shorttitle = orderProductShortName.Itemshortname;
                    Session.UpdateByKey(item);
                }
            }
            // If a short-name record already exists, the first one in the list is updated and the
            // method returns from inside the loop with the outcome of that single update;
            // otherwise the incoming object itself is inserted as a new record. In both paths
            // Modifytime is stamped with the local DateTime.Now, and a database error is logged
            // and reported as false.
            if (billItemShortNameList != null && billItemShortNameList.Count > 0)
            {
                foreach (var item in billItemShortNameList)
                {
                    item.Itemshortname = orderProductShortName.Itemshortname;
                    item.Modifytime = DateTime.Now;
                    try
                    {
                        Session.UpdateByKey(item);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex.Message);
                        return false;
                    }
                }
            }
            else
            {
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
            return false;
        }
        #endregion
        #region >>GetOrderListColumnAndData>>获取订单列表及列表列
        /// <summary>
        /// 获取订单列表及列表列
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="orderState"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle)
        {
            // Returns the column layout for grid code 'DFH' in sortIndex order, together with all
            // Bill_column rows and a new empty order list.
            string showcolumns = string.Empty;
            string searchStr = string.Empty;
            searchStr += "gridCode = 'DFH'";
            searchStr += " order by sortIndex";
            var gridCoumnList = Session.GetEntityListByWhere<Bill_gridColumn>(searchStr);

            // The where text "1=1" selects every row. The list is also stored in billColumnList,
            // replacing whatever the other overload loaded.
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1");
            var orderList = new List<Bill_order>();
            var orderGridColumnAndDataEntity = new OrderGridColumnAndDataEntity
                                               {
                                                   billGridColumnList = gridCoumnList,
                                                   billOrderList = orderList,
                                                   billColumnList = billColumnList
                                               };
            return orderGridColumnAndDataEntity;
        }
        #endregion



        #region >>根据高级查询条件获取订单列表>>GetOrderListColumnAndDataByHighCondition
        /// <summary>
        /// 根据高级查询条件获取订单列表
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Each active filter appends a condition ending in " and ", and the fixed isDelete
            // condition added last closes the chain. Every appended piece must keep that trailing
            // " and ", or the clause would end with a dangling operator or run two conditions
            // together.
            string whereString = string.Empty;
            var parameters = new List<object>();

            // A shopId of 0 means all shops. The integer is written into the clause text directly,
            // while text filters are bound through AddParameter.
            if (highSearchCondition.shopId != 0)
            {
                whereString += " shopId = " + highSearchCondition.shopId + " and ";
            }

            #region 快递单
            // Each of the three print flags follows the same rule: -1 skips the filter, 1 requires
            // the flag to be 1, and any other value selects rows where the flag is 0 or null. This
            // way, unprinted orders whose flag was never set are still found. Example:
            // expressPrintState 0 appends "(isLogisticsPrinted = 0 or isLogisticsPrinted is null)
            // and ".
            if (highSearchCondition.expressPrintState != -1)
            {
                if (highSearchCondition.expressPrintState == 1)
                {
                    whereString += "isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ";
                }
                else
                {
                    whereString += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                }
            }
            #endregion
            #region 配货单
            // Same three-way rule as the express flag, applied to isBillOfLoadingPrinted.
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    whereString += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ";
                }
                else
                {
                    whereString += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                }
            }
            #endregion

            #region 送货单
            // Same three-way rule, applied to isDeliveryPrinted.
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    whereString += "isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ";
                }
                else
                {
                    whereString += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                }
            }
            #endregion
            #region 订单编号
            // Text filters are substring matches: the value is wrapped in % and bound as a
            // parameter. Example: orderCode "123" binds "%123%", and as the first text filter it
            // gets placeholder "{0}", because the shop and print filters add no parameters.
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                whereString += " orderCode like " + AddParameter(parameters, "%" + highSearchCondition.orderCode + "%") + " and ";
            }
            #endregion
            #region 买家昵称
            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                whereString += " buyerNick like " + AddParameter(parameters, "%" + highSearchCondition.buyerNick + "%") + " and ";
            }
            #endregion
            #region 商品名称
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                whereString += " productName like " + AddParameter(parameters, "%" + highSearchCondition.productName + "%") + " and ";
            }
            #endregion
            #region 商品编码
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                whereString += " outerCode like " + AddParameter(parameters, "%" + highSearchCondition.productCode + "%") + " and ";
            }
            #endregion
            #region 收货人姓名
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                whereString += " receiverName like " + AddParameter(parameters, "%" + highSearchCondition.receiverName + "%") + " and ";
            }
            #endregion
            #region 收货人电话
            // The phone is matched exactly rather than by substring, and one parameter is
            // referenced twice so that either the landline or the mobile column can match.
            // Example: as the only text filter, "555" yields "(receiverPhone = {0} or
            // receiverMobile= {0})" with a single bound value.
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                string phoneParameter = AddParameter(parameters, highSearchCondition.receiverPhone);
                whereString += " (receiverPhone = " + phoneParameter + " or receiverMobile= " + phoneParameter + ") and ";
            }
            #endregion
            #region 收货地址
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                whereString += " receiverStreetAddress like " + AddParameter(parameters, "%" + highSearchCondition.receiverAddress + "%") + " and ";
            }
            #endregion
            #region 买家留言
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                whereString += " buyerMessage like " + AddParameter(parameters, "%" + highSearchCondition.buyerMessage + "%") + " and ";
            }
            #endregion
            #region 交易号
            if (!string.IsNullOrEmpty(highSearchCondition.TradeCode))
            {
                whereString += " tradeCode like " + AddParameter(parameters, "%" + highSearchCondition.TradeCode + "%") + " and ";
            }
            #endregion
            #region Paypal账号
            if (!string.IsNullOrEmpty(highSearchCondition.paypalAccount))
            {
                whereString += " payAcount like " + AddParameter(parameters, "%" + highSearchCondition.paypalAccount + "%") + " and ";
            }
            #endregion
            #region 物流单号
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                whereString += " logisticsNo like " + AddParameter(parameters, "%" + highSearchCondition.logisticsNo + "%") + " and ";
            }
            #endregion
            #region 卖家备注
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                whereString += " orderRemark like " + AddParameter(parameters, "%" + highSearchCondition.sellerRemark + "%") + " and ";
            }
            #endregion

            #region 省地址
            // All three address levels test receiverDistrict, and each lower level rebuilds its
            // pattern from the higher levels, so several conditions can apply at once and all must
            // match. Example: province "P" and city "C" bind "%P%" and "%P%C%". With an empty
            // province and city "C", the city pattern becomes "%%C%", which matches any district
            // containing C.
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                whereString += " receiverDistrict like " + AddParameter(parameters, "%" + highSearchCondition.addressProvince + "%") + " and ";
            }
            #endregion
            #region 市地址
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                whereString += " receiverDistrict like " + AddParameter(parameters, "%" + highSearchCondition.addressProvince + "%" + highSearchCondition.addressCity + "%") + " and ";
            }
            #endregion
            #region 区地址
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                whereString += " receiverDistrict like " + AddParameter(parameters, "%" + highSearchCondition.addressProvince + "%" + highSearchCondition.addressCity + "%" + highSearchCondition.addressDistrict + "%") + " and ";
            }
            #endregion
            #region 订单时间
            // Each time range applies unless its state is -1. Both bounds are bound as parameters,
            // start first, so a range takes two consecutive placeholders, and SQL BETWEEN includes
            // both ends.
            if (highSearchCondition.orderTimeState != -1)
            {
                whereString += " TradeTime between " + AddParameter(parameters, highSearchCondition.orderStartTime) + " and " + AddParameter(parameters, highSearchCondition.orderEndTime) + " and ";
            }
            #endregion
            #region 支付时间
            if (highSearchCondition.payTimeState != -1)
            {
                whereString += " payTime between " + AddParameter(parameters, highSearchCondition.payStartTime) + " and " + AddParameter(parameters, highSearchCondition.payEndTime) + " and ";
            }
            #endregion

            // Both active (0) and abandoned (1) orders are returned, while rows whose isDelete is
            // null or any other value are excluded. With no filters set, this condition is the
            // whole clause.
            whereString += " (isDelete = 0 or isDelete = 1)";

            // The array order matches the placeholder numbers handed out above, which is what ties
            // each {n} to its value.
            return Session.GetEntityListByWhere<Bill_order>(whereString, parameters.ToArray());
        }
        #endregion

        #region >>根据订单编号集合获取订单列表>>GetOrderListByOrderCodes
        /// <summary>
        /// 根据订单编号集合获取订单列表
        /// </summary>
        /// <param name="orderCodes">订单编号集合</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // One placeholder is built per code, and TrimEnd removes the final comma. Example:
            // ["A","B"] gives "orderCode in ({0},{1})" with parameters A and B. An empty list
            // gives "orderCode in ()", and a null list throws at Count.
            string whereString = "orderCode in (";
            var parameters = new List<object>();

            for (int i = 0; i < orderCodes.Count; i++)
            {
                whereString += AddParameter(parameters, orderCodes[i]) + ",";
            }
            whereString = whereString.TrimEnd(',') + ")";

            return Session.GetEntityListByWhere<Bill_order>(whereString, parameters.ToArray());
        }
        #endregion

        #region >>GetOrderProductListByOrderCode>>根据订单编号获取子商品列表
        /// <summary>
        /// 根据订单编号获取子商品列表
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            // Product lines are found here by their ordercode column, not by the bill_order_id
            // column used in GetOrderDetailInfoByOrderId.
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }
        #endregion

        #region >>GetOrder>>获取订单
        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            // Reads the first row matching the id through a where query, rather than by key as
            // GetOrderBy does.
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }
        #endregion

        #region >>GetOrderByLogisticNo>>根据物流单号获取订单
        /// <summary>
        /// 根据物流单号获取订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // One logistics number may belong to several orders, so all matches are returned as a
            // list.
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }
        #endregion

        #region >>AbandonOrder>>废弃订单
        /// <summary>
        /// 废弃订单
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            // A null list is ignored. Each id is handled in its own try, so a failed lookup or
            // update is logged and the remaining ids still run. Setting Isdelete to 1 keeps the
            // row, which the advanced search still returns and RecoveryOrder can reset to 0.
            if (codeList == null)
            {
                return;
            }
            foreach (var id in codeList)
            {
                try
                {
                    var order = Session.GetEntityByKey<Bill_order>(id);
                    order.Isdelete = 1;
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + id + " 失败!" + ex.Message);
                }
            }
        }
        #endregion

        #region >>RecoveryOrder>>恢复订单
        /// <summary>
        /// 恢复订单
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Reverses AbandonOrder by setting Isdelete back to 0 for each id. Failures are logged
            // one id at a time and do not stop the loop.
            if (codeList == null)
            {
                return;
            }
            foreach (var id in codeList)
            {
                try
                {
                    var order = Session.GetEntityByKey<Bill_order>(id);
                    order.Isdelete = 0;
                    Session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + id + " 失败!" + ex.Message);
                }
            }
        }
        #endregion

        #region SetLogistiscOrDeliveryPrintState
        /// <summary>
        /// isLogistisc chooses which flag changes: true sets Islogisticsprinted and false sets
        /// Isdeliveryprinted, each to 1 or 0 from isPrinted. The result is false only for a null
        /// list; per-order failures are logged and true is still returned.
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            if (orderIdList == null)
            {
                return false;
            }
            foreach (var id in orderIdList)
            {
                try
                {
                    var order = Session.GetEntityByKey<Bill_order>(id);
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
        /// Same flag logic as the overload above, run against the session selected by sysId. Any
        /// error from the session calls inside the loop is caught and logged per order, and the
        /// result is still true.
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(int sysId, IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            Session session = SessionHelper.GetSessionBySysId(sysId);
            if (orderIdList == null)
            {
                return false;
            }
            foreach (var id in orderIdList)
            {
                try
                {
                    var order = session.GetEntityByKey<Bill_order>(id);
                    if (isLogistisc)
                    {
                        order.Islogisticsprinted = isPrinted ? 1 : 0;
                    }
                    else
                    {
                        order.Isdeliveryprinted = isPrinted ? 1 : 0;
                    }
                    session.UpdateByKey<Bill_order>(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            return true;
        }
        #endregion

        #region >>DelOrder>>删除订单
        /// <summary>
        /// 删除订单
        /// </summary>
        public void DelOrder() { }
        #endregion
        #endregion

        #region >>GetOrderList>>获取订单
        /// <summary>
        /// 获取订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrderList(int sysId, int shopId, string nicker, string name, string orderCode, string logicNo,
            string telPhone)
        {
            // When no session exists for sysId, the method returns null rather than an empty list.
            Session session = SessionHelper.GetSessionBySysId(sysId);
            IList<Bill_order> dataSource = null;
            if (session != null)
            {
                // Starting from "1=1" lets every optional filter be appended the same way, each
                // with a leading " and ".
                string strWhere = "1=1";
                var parameters = new List<object>();

                if (!string.IsNullOrEmpty(nicker))
                {
                    strWhere += " and buyerNick like " + AddParameter(parameters, "%" + nicker + "%");
                }
                if (!string.IsNullOrEmpty(name))
                {
                    // One pattern serves both buyerName and receivername, so a name matches either
                    // the buyer or the receiver. Example: after a nick filter, name "ab" binds
                    // "%ab%" as {1}, which is referenced twice.
                    string nameParameter = AddParameter(parameters, "%" + name + "%");
                    strWhere += " and (buyerName like " + nameParameter + " or receivername like " + nameParameter + ")";
                }
                if (!string.IsNullOrEmpty(orderCode))
                {
                    strWhere += " and orderCode like " + AddParameter(parameters, "%" + orderCode + "%");
                }
                if (!string.IsNullOrEmpty(logicNo))
                {
                    strWhere += " and logisticsNo like " + AddParameter(parameters, "%" + logicNo + "%");
                }
                if (!string.IsNullOrEmpty(telPhone))
                {
                    // Unlike the advanced search, the phone here is a substring match, tried
                    // against both the mobile and the landline column with one shared placeholder.
                    string telPhoneParameter = AddParameter(parameters, "%" + telPhone + "%");
                    strWhere += " and (receiverMobile like " + telPhoneParameter + " or receiverPhone like " + telPhoneParameter + ")";
                }

                // A shopId of 0 leaves the shop unrestricted; otherwise the integer goes into the
                // clause directly.
                if (shopId != 0)
                {
                    strWhere += " and shopId = " + shopId + "  ";
                }
                dataSource = session.GetEntityListByWhere<Bill_order>(strWhere, parameters.ToArray());
            }
            return dataSource;
        }
        #endregion
        #region >>GetOrderListColumnAndData>>获取订单列表及列表列
        /// <summary>
        /// 获取订单列表及列表列
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(IList<Bill_order> orderList)
        {
            // Works like the other overload, but for grid code 'SY', and passes the caller's order
            // list through unchanged. It also replaces billColumnList.
            string showcolumns = string.Empty;
            string searchStr = string.Empty;
            searchStr += "gridCode = 'SY'";
            searchStr += " order by sortIndex";
            var gridCoumnList = Session.GetEntityListByWhere<Bill_gridColumn>(searchStr);

            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1");
            var orderGridColumnAndDataEntity = new OrderGridColumnAndDataEntity
            {
                billGridColumnList = gridCoumnList,
                billOrderList = orderList,
                billColumnList = billColumnList
            };
            return orderGridColumnAndDataEntity;
        }
        #endregion
        #region >>GetOrderDetailInfoByOrderId>>获取订单详情
        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int sysId, int orderId)
        {
            // When no session exists for sysId, a new OrderAndProductDetailEntity is returned with
            // its members left at their defaults.
            Session session = SessionHelper.GetSessionBySysId(sysId);
            OrderAndProductDetailEntity orderAndProductDetailEntity = new OrderAndProductDetailEntity();
            if (session != null)
            {
                var order = session.GetEntityByKey<Bill_order>(orderId);
                var productList = session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
                orderAndProductDetailEntity.billOrder = order;
                orderAndProductDetailEntity.billOrderProductList = productList;
            }
            return orderAndProductDetailEntity;
        }
        #endregion
        #region >>GetOrderByLogisticNo>>根据物流单号获取订单
        /// <summary>
        /// 根据物流单号获取订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(int sysId, string logisticNo)
        {
            // Same logistics-number lookup as the other overload, against the session for sysId.
            Session session = SessionHelper.GetSessionBySysId(sysId);
            return session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }
        #endregion
        #region >>保存商品简称>>SaveProductShortName
        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="orderProductShortName"></param>
        public bool SaveProductShortName(int sysId, Bill_itemShortName orderProductShortName)
        {
            // A blank short name still counts as success, and this check runs before any session
            // is fetched.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }
            Session session = SessionHelper.GetSessionBySysId(sysId);
            // For sysId 12, records are matched by online key (short-name onlineKey and
            // product-line skuOnlineKey) instead of by code or name. After matching, the update,
            // insert and return rules are the same as in the other branch.
            if (sysId == 12)
            {
                IList<Bill_itemShortName> billItemShortNameList = new List<Bill_itemShortName>();
                IList<Bill_orderProduct> billOrderProductList = new List<Bill_orderProduct>();
                billItemShortNameList = session.GetEntityListByWhere<Bill_itemShortName>("onlineKey={0}", orderProductShortName.Onlinekey);
                billOrderProductList = session.GetEntityListByWhere<Bill_orderProduct>("skuOnlineKey={0}", orderProductShortName.Onlinekey);

                // These product-line updates are not wrapped in try, so their errors reach the
                // caller instead of turning into false.
                if (billOrderProductList.Count > 0)
                {
                    foreach (var item in billOrderProductList)
                    {
                        item.Shorttitle = orderProductShortName.Itemshortname;
                        session.UpdateByKey<Bill_orderProduct>(item);
                    }
                }
                if (billItemShortNameList != null && billItemShortNameList.Count > 0)
                {
                    foreach (var item in billItemShortNameList)
                    {
                        item.Itemshortname = orderProductShortName.Itemshortname;
                        item.Modifytime = DateTime.Now;
                        try
                        {
                            session.UpdateByKey<Bill_itemShortName>(item);
                            return true;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex.Message);
                            return false;
                        }
                    }
                }
                else
                {
                    try
                    {
                        orderProductShortName.Modifytime = DateTime.Now;
                        session.Insert<Bill_itemShortName>(orderProductShortName);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex.Message);
                        return false;
                    }
                }
            }
            else
            {
                // For every other sysId, the single-session logic is repeated: match on
                // Code/outerCode when Code is set, otherwise on itemName/ProductName.
                IList<Bill_itemShortName> billItemShortNameList = new List<Bill_itemShortName>();
                IList<Bill_orderProduct> billOrderProductList = new List<Bill_orderProduct>();
                if (string.IsNullOrEmpty(orderProductShortName.Code))
                {
                    billItemShortNameList = session.GetEntityListByWhere<Bill_itemShortName>("itemName={0}", orderProductShortName.Itemname);
                    billOrderProductList = session.GetEntityListByWhere<Bill_orderProduct>("ProductName={0}", orderProductShortName.Itemname);
                }
                else
                {
                    billItemShortNameList = session.GetEntityListByWhere<Bill_itemShortName>("Code={0}", orderProductShortName.Code);
                    billOrderProductList = session.GetEntityListByWhere<Bill_orderProduct>("outerCode={0}", orderProductShortName.Code);
                }
                if (billOrderProductList.Count > 0)
                {
                    foreach (var item in billOrderProductList)
                    {
                        item.Shorttitle = orderProductShortName.Itemshortname;
                        session.UpdateByKey<Bill_orderProduct>(item);
                    }
                }
                if (billItemShortNameList != null && billItemShortNameList.Count > 0)
                {
                    foreach (var item in billItemShortNameList)
                    {
                        item.Itemshortname = orderProductShortName.Itemshortname;
                        item.Modifytime = DateTime.Now;
                        try
                        {
                            session.UpdateByKey<Bill_itemShortName>(item);
                            return true;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex.Message);
                            return false;
                        }
                    }
                }
                else
                {
                    try
                    {
                        orderProductShortName.Modifytime = DateTime.Now;
                        session.Insert<Bill_itemShortName>(orderProductShortName);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex.Message);
                        return false;
                    }
                }
            }
            return false;
        }
        #endregion
        #region >>SaveProductDetail>>保存商品详细
        /// <summary>
        /// 保存商品详细
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(int sysId, Bill_orderProduct product)
        {
            // Writes the product line by key through the sysId session; errors become an Exception
            // with the message 保存失败.
            Session session = SessionHelper.GetSessionBySysId(sysId);
            try
            {
                session.UpdateByKey<Bill_orderProduct>(product);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
        }
        #endregion
        #region >>保存订单>>SaveOrderDetail
        /// <summary>
        /// 保存订单
        /// </summary>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(int sysId, Bill_order billOrder)
        {
            // Uses the same field-by-field merge as the single-session SaveOrderDetail, with both
            // the read and the update going through the session for sysId so they work on the same
            // database.
            Session session = SessionHelper.GetSessionBySysId(sysId);
            var order = session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (order != null)
            {
                order.Buyermessage = billOrder.Buyermessage;
                order.Orderremark = billOrder.Orderremark;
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
            }
            try
            {
                session.UpdateByKey(order);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
            return order;
        }
        #endregion
        #region >>GetOrderProductListByOrderCode>>根据订单编号获取子商品列表
        /// <summary>
        /// 根据订单编号获取子商品列表
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(int sysId, string orderCode)
        {
            // Product lines are matched on ordercode in the sysId session.
            Session session = SessionHelper.GetSessionBySysId(sysId);
            return session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }
        #endregion
        #region >>根据订单编号集合获取订单列表>>GetOrderListByOrderCodes
        /// <summary>
        /// 根据订单编号集合获取订单列表
        /// </summary>
        /// <param name="orderCodes">订单编号集合</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(int sysId, IList<string> orderCodes)
        {
            // Builds the IN clause the same way as the single-session overload; for ["A","B","C"]
            // the clause is "orderCode in ({0},{1},{2})".
            Session session = SessionHelper.GetSessionBySysId(sysId);
            string whereString = "orderCode in (";
            var parameters = new List<object>();

            for (int i = 0; i < orderCodes.Count; i++)
            {
                whereString += AddParameter(parameters, orderCodes[i]) + ",";
            }
            whereString = whereString.TrimEnd(',') + ")";

            return session.GetEntityListByWhere<Bill_order>(whereString, parameters.ToArray());
        }
        #endregion
        #region >>GetOrderBy>>获取订单
        /// <summary>
        /// 获取订单详细
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetOrderBy(int sysId, int orderId)
        {
            // A plain primary-key lookup on the session for sysId.
            Session session = SessionHelper.GetSessionBySysId(sysId);
            return session.GetEntityByKey<Bill_order>(orderId);
        }
        #endregion


        #region >>>订单分拆记录<<<

        #region >>GetSplitRecord >>根据订单编号获取订单分拆记录
        /// <summary>
        /// 根据订单编号获取订单分拆记录
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <param name="waybillCode">物流单号</param>
        /// <param name="printType">打印类型</param>
        /// <returns></returns>
        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            // Split records are read through a new SplitRecordDao on each call, with the three
            // arguments passed through unchanged.
            SplitRecordDao splitRecordDao = new SplitRecordDao();
            return splitRecordDao.GetSplitRecord(orderCode, waybillCode, printType);
        }
        #endregion

        #region >> InsertOrUpdate >>更新或添加订单分拆记录
        /// <summary>
        /// 更新或添加订单分拆记录
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            // Delegates to a fresh SplitRecordDao, which decides whether the record is inserted or
            // updated.
            SplitRecordDao splitRecordDao = new SplitRecordDao();
            splitRecordDao.InsertOrUpdate(record);
        }
        #endregion

        #endregion

    }
}
