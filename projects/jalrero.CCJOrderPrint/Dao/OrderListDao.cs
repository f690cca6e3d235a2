// OrderListDao.cs: this tool's copy of the Kuaishou tool's file of the same name (part 254), for the Chuchujie tool (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using jalrero.CCJOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.Data;
using jalrero.CCJOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using System.Linq;
using System.Threading;

namespace jalrero.CCJOrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// 列表的列
        /// </summary>
        IList<Bill_column> billColumnList;

        /// <summary>
        /// 默认每页多少行
        /// </summary>
        int _pageSize = 2000;

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            OrderAndProductDetailEntity orderEntity = new OrderAndProductDetailEntity();
            Bill_order billOrder = Session.GetEntityByKey<Bill_order>(orderId);
            IList<Bill_orderProduct> billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
            orderEntity.billOrder = billOrder;
            orderEntity.billOrderProductList = billOrderProductList;
            return orderEntity;
        }

        /// <summary>
        /// Copies only the editable fields onto the stored order. The encrypted and index fields
        /// are overwritten only when the caller supplies them, so blank values never erase stored
        /// ciphertext.
        /// </summary>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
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
            }
            try
            {
                Session.UpdateByKey(oldOrder);
            }
            catch (Exception)
            {
                // All update failures are reported as one generic message, and the original
                // exception is discarded.
                throw new Exception("保存失败");
            }
            return oldOrder;
        }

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

            // An empty short name is treated as success and changes nothing.
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }
            IList<Bill_itemShortName> billShortName = new List<Bill_itemShortName>();
           IList<Bill_orderProduct> billOrderPro  = new List<Bill_orderProduct>();
            // Without an online key, product rows are matched by name, so every product with the
            // same name receives the short name.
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

            if (billOrderPro.Count > 0)
            {
                foreach (Bill_orderProduct orderPro in billOrderPro)
                {
                    // The short name is written to every matching order product before the stored
                    // record is updated or inserted.
                    orderPro.Shorttitle = orderProductShortName.Itemshortname;
                    Session.UpdateByKey(orderPro);
                }
            }

            if (billShortName != null && billShortName.Count > 0)
            {
                foreach (Bill_itemShortName itemShortName in billShortName)
                {
                    itemShortName.Itemshortname = orderProductShortName.Itemshortname;
                    itemShortName.Modifytime = DateTime.Now;
                    try
                    {
                        
                        Session.UpdateByKey(itemShortName);
                        // Returns after the first stored short-name record, so any further
                        // duplicate records keep their old value.
                        return true;
                    }
                    catch (Exception e)
                    {
                        
                        Log.WriteLog(e.Message);
                        return false;
                    }
                }
            }

            // This is reached only when no stored record exists, so a new one is inserted.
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
        /// 订单列表（本工具的订单列表服务以各个条件调用）：条件合为查询条件实体，不按组合条件排序（排序设置的列在前）
        /// </summary>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum)
        {
            return GetOrderListColumnAndData(SearchEntity(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, pageNum));
        }

        public int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount)
        {
            return GetTotalPageCount(SearchEntity(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, 1), out orderCount);
        }

        private static OrderListSearchConditionEntity SearchEntity(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum)
        {
            return new OrderListSearchConditionEntity { shopId = shopId, orderState = orderState, printState = printState, keyWord = keyWord, orderTimeValue = orderTimeValue, sortingStyle = sortingStyle, unite = unitState, pageNum = pageNum, combinationSort = "0" };
        }

        /// <summary>
        /// 订单编号的订单商品
        /// </summary>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        /// <summary>
        /// 获取订单列表信息(订单，订单所有商品详情)
        /// </summary>
        /// <param name="searchEntity">查询条件</param>
        /// <returns>订单列表信息(订单，订单所有商品详情)</returns>
        private OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchEntity)
        {

            string strSqlWhere = "";
            string aSortStyle = "";

            // 1、订单条件：按状态选列表的列布局
            aSortStyle += "gridCode = '" + GridCode(searchEntity.orderState) + "'";

            // The grid column layout is picked by the selected state tab.
            aSortStyle += " order by sortIndex";
            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(aSortStyle);
            // The result is cached in the billColumnList field and returned with the grid data.
            // GetUniteBillorderList overwrites the same field.
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], new[] { "ID", "columnName", "columnCode", "width" }, true);

            if (searchEntity.shopId != 0)
            {
                strSqlWhere += " shopId = " + searchEntity.shopId.ToString() + " and ";
            }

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

            string strKeyWord = searchEntity.keyWord;
            if (!string.IsNullOrEmpty(searchEntity.keyWord) && searchEntity.keyWord.IndexOf(",", System.StringComparison.Ordinal) < 0)
            {
                strSqlWhere += "(";

                strSqlWhere += " buyerNick like '%" + EscapeSql(searchEntity.keyWord) + "%' or receiverName like '%" + EscapeSql(searchEntity.keyWord) +
                              "%' or logisticsNo like '%" + EscapeSql(searchEntity.keyWord) + "%' or orderCode like '%" + EscapeSql(searchEntity.keyWord) +
                              "%' or Productname like '%" + EscapeSql(searchEntity.keyWord) + "%' or Outercode like '%" + EscapeSql(searchEntity.keyWord) + "%' or receiverMobile like '%" + EscapeSql(searchEntity.keyWord) + "%' ";

                // The productSellPropertys column may be missing from older database files. The
                // schema is checked before that column is referenced, so the SQL does not fail.
                var hasSellers = "select COUNT(*) from sqlite_master where name='bill_order' and sql like '%productSellPropertys%'";
                if (Session.ExecuteScalarToInt(hasSellers) > 0)
                {
                    strSqlWhere += " or productSellPropertys like '%" + EscapeSql(searchEntity.keyWord) + "%'";
                }
                strSqlWhere += " ) and ";
            }
            else if (!string.IsNullOrEmpty(searchEntity.keyWord) && searchEntity.keyWord.IndexOf(",", System.StringComparison.Ordinal) > 0)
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

                // The list query matches order codes and logistics numbers only. The count query
                // below also matches receiverMobile, so the two totals can differ for comma input.
                strSqlWhere += " (orderCode in (" + seachKeyword + ") or logisticsNo in (" + seachKeyword + ") )and";
            }

            // 订单状态与废弃筛选：这一句在条件链的最后，不以 and 结尾
            strSqlWhere += StateWhere(searchEntity.orderState);

            if (searchEntity.unite == 2)
            {
                strSqlWhere += " and nums > 1 ";
            }
            else if (searchEntity.unite == 3)
            {
                strSqlWhere += " and nums = 1 ";
            }

            //根据合单状态进行筛选并合单
            if (searchEntity.unite == 4)
            {
                OrderGridColumnAndDataEntity uniteBillorderEntity = GetUniteBillorderList(searchEntity.shopId);
                if (uniteBillorderEntity != null && uniteBillorderEntity.billOrderList != null && uniteBillorderEntity.billOrderList.Count > 0)
                {
                    var orderids = new StringBuilder();
                    foreach (var bill in uniteBillorderEntity.billOrderList)
                    {
                        orderids.Append("'"+ EscapeSql(bill.Ordercode) + "',");
                    }
                    // When no merge candidates exist, nothing is added, so all orders stay in the
                    // result.
                    strSqlWhere += "and orderCode not in(" + orderids.ToString().Trim(',') + ")";
                }
            }
            else if (searchEntity.unite == 5)
            {
                strSqlWhere += " and (orderRemark <>'' and orderRemark is not null) ";
            }
            else if (searchEntity.unite == 6)
            {
                strSqlWhere += " and (orderRemark is null or orderRemark='') ";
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
                    // A true key builds an "in" list and a false key builds a "not in" list. Each
                    // dictionary entry adds its own clause.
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

                    // If the value contains no ids, this produces "in ()".
                    strSqlProvince = strSqlProvince + "(" + strProvinceIds.Trim(',') + ") ";
                }
            }
            strSqlWhere += strSqlProvince;

            //根据组合条件进行排序 
            switch (searchEntity.combinationSort)
            {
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
                var sortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CCJOrderPrint", "SortType", "");
                if (string.IsNullOrEmpty(sortType))
                {
                    sortType = "ASC";
                }
                var sortColumn = ToolServer.ConfigData.GetUserConfig("AppConfig", "CCJOrderPrint", "SortColumn", "");
                if (!string.IsNullOrEmpty(sortColumn))
                {
                    //判断是否有多个列
                    if (sortColumn.Contains(","))
                    {
                        var columns = sortColumn.Trim(',').Split(',');
                        if (columns != null && columns.Length > 0)
                        {
                            // Configured sort column names are checked against the real bill_order
                            // columns before being put into ORDER BY. Unknown names are dropped,
                            // so stale config cannot break the query.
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
                                            if (string.Equals(row["name"].ToString(), column, StringComparison.OrdinalIgnoreCase))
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
                        var tableinfo = Session.GetDataTable("PRAGMA table_info([bill_order])", null);
                        bool isExitsColumn = false;
                        foreach (DataRow row in tableinfo.Rows)
                        {
                            if (string.Equals(row["name"].ToString(), sortColumn, StringComparison.OrdinalIgnoreCase))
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

                    usersSortQuery = usersSortQuery.Trim(',');
                }

                if (!string.IsNullOrEmpty(usersSortQuery))
                {
                    // There is no leading space. This relies on the preceding clause ending in a
                    // space.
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

            IList<Bill_order> billOrderList = null;

            // A page size that is missing or zero in the config falls back to 2000. The same rule
            // is used in GetTotalPageCount so page numbers line up.
            var pageCount = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "BBPage", "BBPageCount", ""));
            if (pageCount == 0)
            {
                pageCount = _pageSize;
            }
            billOrderList = Session.GetEntityListByWhere<Bill_order>(strSqlWhere, new object[0], searchEntity.pageNum, pageCount, true);

            return new OrderGridColumnAndDataEntity() { billGridColumnList = billGridColumnList, billOrderList = billOrderList, billColumnList = billColumnList };
        }

        /// <summary>
        /// 根据查询条件查询
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns>返回查询出的订单数据</returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            string strSqlOrderWhere = string.Empty;

            if (highSearchCondition.shopId != 0)
            {
                strSqlOrderWhere += " shopId = " + highSearchCondition.shopId.ToString() + " and ";
            }

            // 高级搜索的订单状态是 bill_order.state 的值（OrderStateEnum），-1 为全部
            if (highSearchCondition.orderState >= 0)
            {
                strSqlOrderWhere += " state = " + highSearchCondition.orderState + " and ";
            }

            //判断打印状态
            if (highSearchCondition.expressPrintState != -1)
            {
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
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                strSqlOrderWhere += " receiverName like '%" + EscapeSql(highSearchCondition.receiverName) + "%' and ";
            }

            //判断收件人的电话
            if (!string.IsNullOrEmpty(highSearchCondition.receiverPhone))
            {
                strSqlOrderWhere += " (receiverMobile like '%" + EscapeSql(highSearchCondition.receiverPhone) + "%' or receiverPhone like '%" + EscapeSql(highSearchCondition.receiverPhone) + "%') and ";
            }

            //判断收件人街道
            if (!string.IsNullOrEmpty(highSearchCondition.receiverAddress))
            {
                strSqlOrderWhere += " receiverStreetAddress like '%" + EscapeSql(highSearchCondition.receiverAddress) + "%' and ";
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
                // The city pattern reuses the province text, so matches must contain the province
                // before the city.
                strSqlOrderWhere += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%' and ";
            }

            //判断区
            if (!string.IsNullOrEmpty(highSearchCondition.addressDistrict))
            {
                strSqlOrderWhere += " receiverDistrict like '%" + EscapeSql(highSearchCondition.addressProvince) + "%" + EscapeSql(highSearchCondition.addressCity) + "%" + EscapeSql(highSearchCondition.addressDistrict) + "%' and ";
            }

            if (highSearchCondition.orderTimeState != -1)
            {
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
                strSqlOrderWhere += " logisticsPrintTime between '" + highSearchCondition.printStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + highSearchCondition.printEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and ";
            }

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

                // Trims the trailing " or " character by character: TrimEnd('r') and then
                // TrimEnd('o'). A district text ending in 'o' or 'r' is not at risk, because its
                // closing quote and % come after it.
                strSqlOrderWhere = strSqlOrderWhere.Trim();
                strSqlOrderWhere = strSqlOrderWhere.TrimEnd('r');
                strSqlOrderWhere = strSqlOrderWhere.TrimEnd('o');
                strSqlOrderWhere += ") and";
            }

            // The advanced search always includes discarded orders. The clause comes last and is
            // unprefixed, so every earlier filter must end with "and".
            strSqlOrderWhere += " (isDelete = 0 or isDelete = 1)";

            IList<Bill_order> billOrderList = Session.GetEntityListByWhere<Bill_order>(strSqlOrderWhere);

            return billOrderList;
        }

        /// <summary>
        /// 获取所有订单总页数
        /// </summary>
        /// <param name="searchEntity">查询条件</param>
        /// <param name="orderCount">订单数</param>
        /// <returns>总页数</returns>
        private int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            string aSortStyle = string.Empty;
            // 1、订单条件
            aSortStyle += "select Count(id) from bill_order where ";

            if (searchEntity.shopId != 0)
            {
                aSortStyle += " shopId = " + searchEntity.shopId.ToString() + " and ";
            }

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

            var strKeyWord = searchEntity.keyWord;
            if (!string.IsNullOrEmpty(searchEntity.keyWord) && searchEntity.keyWord.IndexOf(",", StringComparison.Ordinal) < 0)
            {

                aSortStyle += "(";

                aSortStyle += " buyerNick like '%" + EscapeSql(searchEntity.keyWord) + "%' or receiverName like '%" + EscapeSql(searchEntity.keyWord) +
                               "%' or logisticsNo like '%" + EscapeSql(searchEntity.keyWord) + "%' or orderCode like '%" + EscapeSql(searchEntity.keyWord) +
                               "%' or Productname like '%" + EscapeSql(searchEntity.keyWord) + "%' or Outercode like '%" + EscapeSql(searchEntity.keyWord) + "%' or receiverMobile like '%" + EscapeSql(searchEntity.keyWord) + "%' ";

                // The same column check as the list query, so the count matches the listed rows.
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

                // This adds receiverMobile, which the list query does not match.
                aSortStyle += " (orderCode in (" + seachKeyword + ") or logisticsNo in (" + seachKeyword + ") or receiverMobile in(" + seachKeyword + ") )and";
            }

            // 订单状态与废弃筛选
            aSortStyle += StateWhere(searchEntity.orderState);

            if (searchEntity.unite == 2)
            {
                aSortStyle += " and nums > 1 ";
            }
            else if (searchEntity.unite == 3)
            {
                aSortStyle += " and nums = 1 ";
            }

            //根据合单状态进行筛选
            if (searchEntity.unite == 4)
            {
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
            aSortStyle += strSqlProvince;

            //获取所有订单数量
            orderCount = Session.ExecuteScalarToInt(aSortStyle);

            //获取页数总数
            var pageCount = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "BBPage", "BBPageCount", ""));
            if (pageCount == 0)
            {
                pageCount = _pageSize;
            }
            var totalPageCount = 0;
            // Ceiling division. Example: 4500 orders at 2000 per page give 4500 / 2000 = 2, and
            // the remainder 500 makes it 3 pages.
            if (orderCount > 0)
            {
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
            string aSortStyle = string.Empty;
            // 1、订单条件
            aSortStyle += "gridCode = 'DFH'";
            aSortStyle += " order by sortIndex";

            IList<Bill_gridColumn> billGridColumnList = Session.GetEntityListByWhere<Bill_gridColumn>(aSortStyle, new object[0], true);
            billColumnList = Session.GetEntityListByWhere<Bill_column>("1=1", new object[0], new[] { "ID", "columnName", "columnCode", "width" }, true);

            var strSqlwhere = string.Empty;
            var strKeyWord = string.Empty;

            if (shopId != 0)
            {
                strSqlwhere = strSqlwhere + " shopId = " + shopId.ToString() + " and ";
            }

            // Only state 30 orders with no delivery print number that are not discarded are merge
            // candidates.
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
                // The grouped query yields one row per receiver who has more than one order. The
                // orders themselves are loaded per receiver with parameters below.
                IList<Bill_order> billRecevierList = Session.GetEntityListByWhere<Bill_order>(strKeyWord, new object[0], new[] { "receivername", "receivermobile", "receiverdistrict", "receiverstreetAddress" }, true);
                if (billRecevierList != null && billRecevierList.Count > 0)
                {
                    foreach (var order in billRecevierList)
                    {
                        //单单条件过滤
                        strKeyWord = strSqlwhere + " and receivername={0} and receivermobile={1} and receiverdistrict={2} and receiverstreetAddress={3}";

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
      
            if (billOrderList != null && billOrderList.Count >0)
            {
                var order = new Bill_order();
                // Candidates are sorted by receiver name so that orders for the same person appear
                // next to each other.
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
            var strWhere = "orderCode in ('";
            for (var i = 0; i < orderCodes.Count; i++)
            {
                strWhere = strWhere + EscapeSql(orderCodes[i]) + "','";
            }
            // Trims the trailing quote and comma left after the last code. Example: codes A and B
            // give "orderCode in ('A','B')". An empty list yields "orderCode in ()".
            strWhere = strWhere.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(strWhere);
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="id">订单id</param>
        /// <returns>订单</returns>
        public Bill_order GetOrder(int id)
        {
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="logisticNo">快递单单号</param>
        /// <returns>订单</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }

        /// <summary>
        /// 订单多选操作废弃操作
        /// </summary>
        /// <param name="codeList">选中的订单列表</param>
        public void AbandonOrder(IList<int> codeList)
        {
            if (codeList == null)
            {
                return;
            }
            foreach (int id in codeList)
            {
                try
                {
                    Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                    // A missing order throws here. The error is logged and the remaining ids are
                    // still processed.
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

                    // This is the same log text as the discard path, even though this path
                    // restores orders.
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
            if (orderIdList == null)
            {
                return false;
            }
            foreach (int orderId in orderIdList)
            {
                try
                {
                    var order = Session.GetEntityByKey<Bill_order>(orderId);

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
            // Returns true even if some orders failed. Failures are only logged.
            return true;
        }

        /// <summary>
        /// 根据订单ID查询订单
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>订单</returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        /// <summary>
        /// 得到打印的历史数据数量
        /// </summary>
        /// <returns></returns>
        public void GetBillOrderHistoryCount(ref int totalCount,ref int monthCount)
        {
            var sql = "select count(id) from bill_order";
            totalCount = Session.ExecuteScalarToInt(sql);
            // Orders older than three months are counted only when there are fewer than 50000
            // orders in total. Otherwise monthCount keeps the caller's value.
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
                    // Product rows are deleted first because they reference the order ids that the
                    // next statement removes.
                    sqlitem = "delete from bill_orderProduct where bill_order_id  in (" + orderIds.Trim(',') + ")";
                }
                if (!string.IsNullOrEmpty(sqlitem))
                {
                    Session.ExecuteNonQuery(sqlitem);
                }

                sql = "DELETE FROM bill_order WHERE shopId NOT IN (" + shopIds.Trim(',') + ")";
                Session.ExecuteNonQuery(sql);
               
            }
            else
            {
                sqlitem = "delete from bill_orderProduct";
                sql = "delete from bill_order";
                Session.ExecuteNonQuery(sqlitem);
                Session.ExecuteNonQuery(sql);
            }

        }

        /// <summary>
        /// 获取最新的订单打印批次20个
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // This groups by batch time to return one representative order per print batch. The 20
            // newest batches come first.
            var where = "(state=30 or state=40) and printBatchTime is not null group by printBatchTime order by printBatchTime desc";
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
            var where = string.Empty;
            where = "(state=30 or state=40) and printBatchTime is not null";
            if (!string.IsNullOrEmpty(printTime))
            {
                where += " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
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
                            // Each page token is quoted. The final token gets no comma, so the
                            // list needs no trimming.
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
            // printTime is passed as a parameter even when the {0} placeholder was not added.
            return Session.GetEntityListByWhere<Bill_order>(where, printTime);
        }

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
            // A range like "3-6" expands to 3,4,5,6. An inverted, zero or malformed range falls
            // back to matching the raw text literally.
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
            return "'" + EscapeSql(printIndex) + "'";
        }

        /// <summary>
        /// 根据ID集合获取
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            var strWhere = "id in ('";
            for (var i = 0; i < ids.Count; i++)
            {
                strWhere = strWhere + ids[i] + "','";
            }
            strWhere = strWhere.TrimEnd('\'').TrimEnd(',') + ")";
            return Session.GetEntityListByWhere<Bill_order>(strWhere, new object[0], true);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so that values can be placed inside '...' SQL literals. Null
            // and empty strings are returned unchanged.
            return string.IsNullOrEmpty(value) ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 订单列表状态下拉框的值（OrderStats）所对应的列表列布局：全部 SY、待发货 DFH、待付款 DFK、已发货 YFH，其余用全部的布局
        /// </summary>
        private static string GridCode(int orderState)
        {
            switch (orderState)
            {
                case (int)OrderStats.待打印:
                    return "DFH";
                case (int)OrderStats.待付款:
                    return "DFK";
                case (int)OrderStats.已发货:
                    return "YFH";
                default:
                    return "SY";
            }
        }

        /// <summary>
        /// 订单列表状态下拉框的值（OrderStats）所对应的 bill_order.state（OrderStateEnum）与作废（isDelete）条件
        /// </summary>
        private static string StateWhere(int orderState)
        {
            switch (orderState)
            {
                case (int)OrderStats.全部订单:
                    return " (isDelete = 0 or isDelete = 1 )";
                case (int)OrderStats.作废订单:
                    return " isDelete = 1 ";
                case (int)OrderStats.待打印:
                    return " state = " + (int)OrderStateEnum.等待发货 + " and isDelete = 0 ";
                case (int)OrderStats.待付款:
                    return " state = " + (int)OrderStateEnum.等待付款 + " and isDelete = 0 ";
                case (int)OrderStats.已发货:
                    return " state = " + (int)OrderStateEnum.等待确认收货 + " and isDelete = 0 ";
                case (int)OrderStats.退款中:
                    return " state = " + (int)OrderStateEnum.InRefund + " and isDelete = 0 ";
                case (int)OrderStats.交易成功:
                    return " state = " + (int)OrderStateEnum.交易成功 + " and isDelete = 0 ";
                case (int)OrderStats.交易关闭:
                    return " state = " + (int)OrderStateEnum.交易关闭 + " and isDelete = 0 ";
                default:
                    return " isDelete = 0 ";
            }
        }

    }
}
