/*
 * Serves the order list page: it loads an order with its product lines, writes back edits to
 * orders, product lines and short-name cost records, and reads the grid columns for a chosen
 * statistics view. Filtered queries build a WHERE fragment from clauses that each end in ' and '.
 * Entered text goes through numbered {n} placeholders filled from an args array, while integer
 * values are written straight into the text. Orders are hidden and restored through the Isdelete
 * flag, and print flags are set one order at a time. DelOrder deletes orders, with their product
 * lines, whose shopId is not among the shops from ToolServer.ShopData.GetShops.
 */
using System;
using System.Collections.Generic;

using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Dao
{
    /// <summary>
    /// 订单列表页dao层
    /// </summary>
    public partial class OrderListDao : CommonBaseDao, IOrderListDao, IDaoBase
    {
        /// <summary>
        /// Holds the Bill_column rows loaded by GetOrderListColumnAndData, which also returns the
        /// same list; each call replaces the previous load.
        /// </summary>
        private IList<Bill_column> billColumnList;
        /// <summary>
        /// 根据订单表的主键获取订单信息
        /// </summary>
        /// <param name="orderId">订单表的主键</param>
        /// <returns>返回订单详情对应的实体类</returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // The order and its product lines come from two separate queries, one by primary key
            // and one by bill_order_id. Both are returned together in a new
            // OrderAndProductDetailEntity.
            OrderAndProductDetailEntity orderAndProductDetailEntity = new OrderAndProductDetailEntity();
            Bill_order billOrder=Session.GetEntityByKey<Bill_order>(orderId);
            IList<Bill_orderProduct> billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            orderAndProductDetailEntity.billOrder = billOrder;
            orderAndProductDetailEntity.billOrderProductList = billOrderProductList;
            return orderAndProductDetailEntity;
        }

        /// <summary>
        /// 保存订单修改的数据(买家和卖家对订单的备注除外)
        /// </summary>
        /// <param name="billOrder">一个订单的对应实体类的实例</param>
        /// <returns>保存之后返回的订单实体类的实例</returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            //需要查询一下数据库，保证对象中的其他数据不被覆盖(只修改有限的几个属性)
            Bill_order bill_order_A = Session.GetEntityByKey<Bill_order>(billOrder.Id);

            // Only the fields assigned below are copied from billOrder onto the freshly loaded
            // row. Logistics cost, total amount, payment time and every other column keep their
            // stored values when the row is written back.
            if (bill_order_A != null)
            {
                //买家留言
                bill_order_A.Buyermessage = billOrder.Buyermessage;
                //卖家备注
                bill_order_A.Orderremark = billOrder.Orderremark;
                //卖家备注固定信息
                bill_order_A.Orderremark = billOrder.Orderremark;
                //卖家备注标识
                bill_order_A.Orderremarkflag = billOrder.Orderremarkflag;
                //物流公司
                bill_order_A.Logisticscompanyid = billOrder.Logisticscompanyid;
                bill_order_A.Logisticscompany = billOrder.Logisticscompany;
                //物流单号
                bill_order_A.Logisticsno = billOrder.Logisticsno;
                //收件人姓名
                bill_order_A.Receivername = billOrder.Receivername;
                //收件人手机
                bill_order_A.Receivermobile = billOrder.Receivermobile;
                //收件人省市区
                bill_order_A.Receiverdistrict = billOrder.Receiverdistrict;
                // The district text and its id are copied together so they keep describing the
                // same place.
                bill_order_A.Receiverdistrictid = billOrder.Receiverdistrictid;
                //收件人街道
                bill_order_A.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                //收件人固定电话
                bill_order_A.Receiverphone = billOrder.Receiverphone;
                //收件人邮编
                bill_order_A.Receiverzip = billOrder.Receiverzip;

                bill_order_A.Sellercompany = billOrder.Sellercompany;
                bill_order_A.Invoicename = billOrder.Invoicename;
                bill_order_A.Buyerselectedinvoicecategory = billOrder.Buyerselectedinvoicecategory;

                //物流费用：不修改
                //订单总金额：不修改 
                //最后付款时间：不修改

                //自定义项目
                bill_order_A.Buyercustom1 = billOrder.Buyercustom1;
                bill_order_A.Buyercustom2 = billOrder.Buyercustom2;
                bill_order_A.Buyercustom3 = billOrder.Buyercustom3;
            }


            try
            {
                // Any update failure is replaced by a new Exception with the message 保存失败 and no
                // inner exception, so the caller sees only that message.
                Session.UpdateByKey(bill_order_A);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
            
            // The returned object is the reloaded row with the edits applied, not the billOrder
            // instance that was passed in.
            return bill_order_A;
        }

        /// <summary>
        /// 保存订单的详情
        /// </summary>
        /// <param name="bill_order">订单实体类</param>
        public void SaveOrder(Bill_order bill_order)
        {
            try
            {//执行更新操作
                // The passed entity is written as given; unlike SaveOrderDetail, the stored row is
                // not reloaded first. A failure is rethrown the same way, as 保存失败.
                Session.UpdateByKey(bill_order);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
        }

        /// <summary>
        /// 保存商品详情
        /// </summary>
        /// <param name="product">商品实体类</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            try
            {
                // Follows the same pattern as SaveOrder: the product line is updated by its key,
                // and a failure becomes 保存失败.
                Session.UpdateByKey(product);
            }
            catch (Exception ex)
            {
                throw new Exception("保存失败");
            }
        }
        
        /// <summary>
       /// 保存商品简称和成本价
       /// </summary>
       /// <param name="orderProductShortName">一条商品简称记录</param>
       /// <returns>成功或失败</returns>
        public bool SaveProductCost(Bill_itemShortName orderProductShortName)
        {
            bool result = false;
            
            IList<Bill_itemShortName> itemShortNameList = new List<Bill_itemShortName>();

            // Existing short-name rows are matched by Code when the product has one, and otherwise
            // by itemName, with a null Itemname compared as an empty string. Example: Code A1
            // matches every row whose Code is A1, while an empty Code with Itemname Cup matches
            // the rows named Cup.
            if (string.IsNullOrEmpty(orderProductShortName.Code))
            {
                itemShortNameList = Session.GetEntityListByWhere<Bill_itemShortName>("itemName={0}", orderProductShortName.Itemname ?? string.Empty);

            }
            else
            {
                itemShortNameList = Session.GetEntityListByWhere<Bill_itemShortName>("Code={0}", orderProductShortName.Code);
            }
            
            // When rows match, each one gets the new cost, price and modify time. When none match,
            // the passed entity itself is inserted as a new row.
            if ((itemShortNameList != null) && (itemShortNameList.Count > 0))
            {
                //修改
                foreach (Bill_itemShortName itS in itemShortNameList)
                {
                    itS.ProductCost = orderProductShortName.ProductCost;
                    itS.ProductPrice = orderProductShortName.ProductPrice;
                    itS.Modifytime = DateTime.Now;
                      
                    try
                    {
                        Session.UpdateByKey(itS);

                        result = true;

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex.Message);
                        // A failed update returns false at once, and rows updated earlier in this
                        // loop keep their changes. result becomes true only after a successful
                        // write.
                        return false;
                    }
                    
                }
            }
            else
            {
                //新增
                try
                {
                    orderProductShortName.Modifytime = DateTime.Now;

                    // Names longer than 300 characters are cut to their first 250, while a name of
                    // exactly 300 is kept whole. A null Itemname throws inside this try, so it is
                    // logged and the method returns false without inserting.
                    if (orderProductShortName.Itemname.Length > 300)
                    {
                        orderProductShortName.Itemname = orderProductShortName.Itemname.Substring(0, 250);
                    }

                    Session.Insert<Bill_itemShortName>(orderProductShortName);

                    result = true;
                    
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    return false;
                }
            }

            return result;
        }
        
        /// <summary>
        /// 根据排序方式获取订单列表显示的列以及被选中的列
        /// </summary>
        /// <param name="sortingStyle">排序方式  0：按销售额排序 1： 按预付额排序 2：按快递费排序 3：按运费排序 4：按'其他'排序</param>
        /// <returns>返回列实体类</returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int sortingStyle)
        {
            // sortingStyle selects the gridCode whose columns are loaded. Values 0 through 5 each
            // map to their own code, and any other value, negatives included, falls to the default
            // case.
            string filter = string.Empty;
            switch (sortingStyle)
            {
                case 0:
                    filter = "gridCode = 'XSETJ'";
                    break;
                case 1:
                    filter = "gridCode = 'YFTJ'";
                    break;
                case 2:
                    filter = "gridCode = 'KDTJ'";
                    break;
                case 3:
                    filter = "gridCode = 'FFTJ'";
                    break;
                case 4:
                    filter = "gridCode = 'QYTJ'";
                    break;
                case 5:
                    filter = "gridCode = 'LRTJ'";
                    break;
                default:
                    filter = "gridCode = 'XSPH'";
                    break;
            }
            // The sort clause is appended to the end of the WHERE fragment, so the grid columns
            // come back in sortIndex order.
            filter += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(filter);
            // Every Bill_column row is loaded through the always-true filter 1=1, whatever
            // sortingStyle is, and is stored in the field as well as returned.
            this.billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1");
            return new OrderGridColumnAndDataEntity { billGridColumnList = billGridColumnList, billColumnList = this.billColumnList };
        }

        /// <summary>
        /// 根据高级查询的条件查询订单列表
        /// </summary>
        /// <param name="highSearchCondition">订单高级查询所需的一些字段（实体类）</param>
        /// <returns>返回列表数据的实体类结合</returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // The filter grows by one clause for each active condition. shopId is skipped when it
            // is 0, the print-state and time conditions when they are -1, and each text condition
            // when it is null or empty.
            string sql = string.Empty;
            var args = new List<object>();

            if (highSearchCondition.shopId != 0)
            {
                sql += " shopId = " + highSearchCondition.shopId + " and ";
            }
            // For each print flag, the value 1 requires the column to equal 1. Any other value
            // except -1 matches 0 or NULL, so orders whose flag was never stored count as
            // unprinted.
            if (highSearchCondition.expressPrintState != -1)
            {
                if (highSearchCondition.expressPrintState == 1)
                {
                    sql += "isLogisticsPrinted = " + highSearchCondition.expressPrintState + " and ";
                }
                else
                {
                    sql += "(isLogisticsPrinted = 0 or isLogisticsPrinted is null) and ";
                }
            }
            if (highSearchCondition.billOfLoading != -1)
            {
                if (highSearchCondition.billOfLoading == 1)
                {
                    sql += "isBillOfLoadingPrinted = " + highSearchCondition.billOfLoading + " and ";
                }
                else
                {
                    sql += "(isBillOfLoadingPrinted = 0 or isBillOfLoadingPrinted is null) and ";
                }
            }
            if (highSearchCondition.sendPrintState != -1)
            {
                if (highSearchCondition.sendPrintState == 1)
                {
                    sql += "isDeliveryPrinted =" + highSearchCondition.sendPrintState + " and ";
                }
                else
                {
                    sql += "(isDeliveryPrinted = 0 or isDeliveryPrinted is null) and ";
                }
            }
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                // The placeholder index is read from args.Count before the value is added, so the
                // indices stay consecutive however many conditions were skipped. Example: with
                // only orderCode and buyerNick set, they become {0} and {1}, each wrapped as
                // %value%.
                sql += " orderCode like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.orderCode + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                sql += " buyerNick like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.buyerNick + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productName))
            {
                sql += " productName like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.productName + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.productCode))
            {
                sql += " outerCode like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.productCode + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                sql += " receiverName like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.receiverName + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                // One phone value fills two placeholders, so it matches exactly against either the
                // fixed phone or the mobile.
                sql += " (receiverPhone = {" + args.Count + "} or receiverMobile= {" + (args.Count + 1) + "}) and ";
                args.Add(highSearchCondition.receiverPhone);
                args.Add(highSearchCondition.receiverPhone);
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                sql += " receiverStreetAddress like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.receiverAddress + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerMessage))
            {
                sql += " buyerMessage like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.buyerMessage + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.TradeCode))
            {
                sql += " tradeCode like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.TradeCode + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.paypalAccount))
            {
                sql += " payAcount like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.paypalAccount + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.logisticsNo))
            {
                sql += " logisticsNo like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.logisticsNo + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.sellerRemark))
            {
                sql += " orderRemark like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.sellerRemark + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressProvince))
            {
                sql += " receiverDistrict like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.addressProvince + "%");
            }
            // The city and district patterns repeat the values before them. With province P and
            // city C set, the pattern is %P%C%, in addition to the %P% clause, and every
            // receiverDistrict clause must match.
            if (!string.IsNullOrEmpty(highSearchCondition.addressCity))
            {
                sql += " receiverDistrict like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.addressProvince + "%" + highSearchCondition.addressCity + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                sql += " receiverDistrict like {" + args.Count + "} and ";
                args.Add("%" + highSearchCondition.addressProvince + "%" + highSearchCondition.addressCity + "%" + highSearchCondition.addressDistrict + "%");
            }
            // Any value other than -1 switches the range on, and BETWEEN makes both the start and
            // end times inclusive. The payment-time range below works the same way.
            if (highSearchCondition.orderTimeState != -1)
            {
                sql += " TradeTime between {" + args.Count + "} and {" + (args.Count + 1) + "} and ";
                args.Add(highSearchCondition.orderStartTime);
                args.Add(highSearchCondition.orderEndTime);
            }
            if (highSearchCondition.payTimeState != -1)
            {
                sql += " payTime between {" + args.Count + "} and {" + (args.Count + 1) + "} and ";
                args.Add(highSearchCondition.payStartTime);
                args.Add(highSearchCondition.payEndTime);
            }

            // This final clause absorbs the trailing ' and ' of the last condition, so the
            // fragment is always complete; with no conditions set, it is the whole filter. It
            // matches rows with isDelete 0 or 1.
            sql += " (isDelete = 0 or isDelete = 1)";

            return Session.GetEntityListByWhere<Bill_order>(sql, args.ToArray());
        }

        /// <summary>
        /// 根据订单Code列表获取订单列表数据
        /// </summary>
        /// <returns>数据列表</returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Each code becomes its own numbered placeholder, and the trailing comma is trimmed
            // before the list is closed. Null codes are sent as empty strings. Example: codes A
            // and B give orderCode in ({0},{1}).
            string filter = "orderCode in (";
            var args = new object[orderCodes.Count];
            for (int i = 0; i < orderCodes.Count; i++)
            {
                filter += "{" + i + "},";
                args[i] = orderCodes[i] ?? string.Empty;
            }

            filter = filter.TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(filter, args);
        }

        /// <summary>
        /// 根据订单code获取订单内的商品详细信息
        /// </summary>
        /// <param name="orderCode">订单code</param>
        /// <returns>订单内的商品详细信息集合</returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        /// <summary>
        /// 根据订单Id获取订单
        /// </summary>
        /// <param name="id">订单Id</param>
        /// <returns>订单</returns>
        public Bill_order GetOrder(int id)
        {
            // Looks the order up with a filter on id rather than by key, and returns the first
            // match.
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        /// <summary>
        /// 根据物流号获取订单列表数据
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList">订单Id列表</param>
        public void AbandonOrder(IList<int> codeList)
        {
            // A null list is ignored. Each id is handled on its own, so a failure is logged and
            // the loop moves on to the next id.
            if (codeList == null)
            {
                return;
            }
            foreach (int id in codeList)
            {
                try
                {

                    Bill_order billOrder = Session.GetEntityByKey<Bill_order>(id);
                    // Setting Isdelete to 1 keeps the row in the table but excludes it from the
                    // queries in this class that require isDelete = 0.
                    billOrder.Isdelete = 1;
                    Session.UpdateByKey<Bill_order>(billOrder);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + id + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 恢复误删订单
        /// </summary>
        /// <param name="codeList">订单Id列表</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            if (codeList == null)
            {
                return;
            }
            foreach (int id in codeList)
            {
                try
                {

                    Bill_order billOrder = Session.GetEntityByKey<Bill_order>(id);
                    // Setting Isdelete back to 0 returns the order to those queries; failures are
                    // logged per id, as in AbandonOrder.
                    billOrder.Isdelete = 0;
                    Session.UpdateByKey<Bill_order>(billOrder);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("废弃订单:" + id + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置订单的打印状态
        /// </summary>
        /// <param name="orderIdList">打印的订单Id列表</param>
        /// <param name="isPrinted">是否已打印</param>
        /// <param name="isLogistisc">是否是物流单</param>
        /// <returns>成功或失败</returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // False is returned only for a null list. Otherwise the result is true, even when some
            // orders failed and were only logged.
            if (orderIdList == null)
            {
                return false; 
            }

            foreach (int id in orderIdList)
            {
                try
                {

                    Bill_order billOrder = Session.GetEntityByKey<Bill_order>(id);
                    // isLogistisc chooses which flag is written, the logistics flag or the
                    // delivery flag, and the flag is stored as 1 or 0.
                    if (isLogistisc)
                    {
                        billOrder.Islogisticsprinted = isPrinted ? 1 : 0;
                    }
                    else
                    {
                        billOrder.Isdeliveryprinted = isPrinted ? 1 : 0;
                    }
                    Session.UpdateByKey(billOrder);

                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                }
            }
            return true;
        }


        /// <summary>
        /// 程序第一次运行的时候清空订单表
        /// </summary>
        public void DelOrder()
        {
            string orderSql = string.Empty;
            string orderProductSql = string.Empty;
            // The shops returned here decide what is kept: orders of those shops stay, and all
            // other orders are deleted.
            var shopIdList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShops();
            string stringIds = string.Empty;
            if (shopIdList!=null && shopIdList.Count>0)
            {
                foreach (var shopsys in shopIdList)
                {
                    // Builds a comma list of shop ids such as 3,7, and the trailing comma is
                    // trimmed wherever the list is used.
                    stringIds = stringIds + shopsys.Id.ToString() + ",";
                }
                string filter = "shopId NOT IN (" + stringIds.Trim(',') + ")";
               var list = Session.GetEntityListByWhere<Bill_order>(filter);
               string billorderids = string.Empty;
               // If every order belongs to a returned shop, nothing is deleted.
               if (list == null || list.Count == 0)
               {
                   return;
               }
                foreach (var billorder in list)
                {
                    billorderids = billorderids+billorder.Id.ToString() + ",";
                }

                if (!string.IsNullOrEmpty(billorderids))
                {
                    orderProductSql = "delete from bill_orderProduct where bill_order_id  in ("+billorderids.Trim(',')+")";
                }

                if (!string.IsNullOrEmpty(orderProductSql))
                {
                    // Product lines are deleted first, keyed on the order ids just collected. The
                    // orders themselves are deleted next, with the same shopId filter.
                    Session.ExecuteNonQuery(orderProductSql);
                }

                orderSql = "DELETE FROM bill_order WHERE shopId NOT IN (" + stringIds.Trim(',') + ")";

                Session.ExecuteNonQuery(orderSql);
            }
            else
            {
                // With no shops returned, both tables are emptied completely, product lines first.
                orderProductSql = "delete from bill_orderProduct";
                orderSql = "delete from bill_order"; 

                Session.ExecuteNonQuery(orderProductSql);
                Session.ExecuteNonQuery(orderSql);  
            }
        }


        /// <summary>
        /// 根据时间和状态获取
        /// </summary>
        /// <returns>返回条件查询结果</returns>
        public IList<Bill_order> GetOrderByTimeAndState(string startTime, string endTime,int shopid)
        {

            IList<Bill_order> billorderlist = new List<Bill_order>();
            var filter = string.Empty;
            // A shopid of 0 means all shops; any other value is written into the filter as an
            // integer.
            if (shopid!=0)
            {
                filter += "shopid=" + shopid + " and ";
            }
            // Only orders with state 2 or 3, a TradeTime strictly between the two bounds and
            // isDelete = 0 are returned. The bounds are passed as strings in placeholders {0} and
            // {1}.
            filter += "(state=2 or state=3) and ";
            filter += "TradeTime >{0} and TradeTime<{1} and isDelete = 0";
            billorderlist = this.Session.GetEntityListByWhere<Bill_order>(filter, new object[] { startTime, endTime }, new[] { "payment" });
            return billorderlist;
        }
    }
}
