/*
 * Builds a flat export table of old, state-2 orders for backup, and deletes those orders
 * afterwards, all through the inherited Session. GetBackUpOrderDataTotalCount counts the
 * candidates. GetBackUpOrderData pages through them and passes each page to GetExportOrderTable.
 * DeleteOrders removes rows matching the same filter page by page. All three share one filter,
 * state 2 with tradetime before outTime, and EscapeSqlText doubles single quotes in outTime before
 * it is pasted into the SQL text. The export table has one row per order product, with columns
 * chosen from the Bill_exportField table plus five fixed recipient and print columns.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;

using Renrafen.ToolBox.Tool;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.DbEntity.Enum;
using jalrero.SnOrderPrint.IDao;

using System;
using System.Collections.Generic;

using System.Data;

namespace jalrero.SnOrderPrint.Dao
{


    /// <summary>
    /// 备份数据dao
    /// </summary>
    public class BackUpOrderDataDao : CommonBaseDao, IBackUpOrderDataDao
    {

        /// <summary>
        /// 取得一定时间前的数据数量
        /// </summary>
        /// <param name="outTime">过期时间</param>
        /// <returns>数据数量</returns>
        public int GetBackUpOrderDataTotalCount(string outTime)
        {
            // outTime goes into the SQL as a quoted literal, so its text format decides how the
            // database compares it with tradetime.
            return Session.ExecuteScalarToInt("select count(*) from bill_order where state = 2 and tradetime<'" + EscapeSqlText(outTime) + "'");
        }

        /// <summary>
        /// 查询待迁移的数据
        /// </summary>
        /// <param name="outTime"></param>
        /// <param name="pageNum">页码，第几页，从1开始</param>
        /// <param name="pageSize">页大小</param>
        /// <returns></returns>
        public DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize)
        {
            // Loads one page of the same filter; pageNum starts at 1, so pageNum 2 with pageSize
            // 100 asks for the second block of 100 matching orders.
            IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>("state =2 and tradetime<'" + EscapeSqlText(outTime) + "'", new object[0], pageNum, pageSize);
            // An empty page gives null rather than an empty table, because GetExportOrderTable
            // returns null for an empty list.
            return GetExportOrderTable(orderList);
        }

        /// <summary>
        /// 根据订单列表和导出设置，获取导出的订单table
        /// </summary>
        /// <param name="orderList">要导出的订单列表</param>
        public DataTable GetExportOrderTable(IList<Bill_order> orderList)
        {
            try
            {
                // Null is the result in three cases: no orders, no exportable fields, or any
                // exception inside. Callers must test for null before using the table.
                if (orderList == null || orderList.Count == 0)
                {
                    Log.WriteLog("数据为空");
                    return null;
                }
                //要导出的字段
                IList<Bill_exportField> furnishList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
                if (furnishList == null || furnishList.Count <= 0)
                {
                    Log.WriteLog("列表为空");
                    return null;
                }
                // The five fields appended here always follow the configured ones, so every table
                // ends with province, city, district, print time and print status columns. If a
                // configured field already carries one of these names, Columns.Add throws on the
                // duplicate and the outer catch turns the whole export into null.
                var priv = new Bill_exportField();
                priv.Fieldname = "收件人省";
                priv.Fieldcode = "Province";
                furnishList.Add(priv);
                var privcity = new Bill_exportField();
                privcity.Fieldname = "收件人市";
                privcity.Fieldcode = "City";
                furnishList.Add(privcity);
                var privregion = new Bill_exportField();
                privregion.Fieldname = "收件人区";
                privregion.Fieldcode = "Town";
                furnishList.Add(privregion);
                var privLogisticsPrintTime = new Bill_exportField();
                privLogisticsPrintTime.Fieldname = "打印快递单时间";
                privLogisticsPrintTime.Fieldcode = "logisticsPrintTime";
                furnishList.Add(privLogisticsPrintTime);
                var privLogisticsPrintTag = new Bill_exportField();
                privLogisticsPrintTag.Fieldname = "快递单打印状态";
                privLogisticsPrintTag.Fieldcode = "isLogisticsPrinted";
                furnishList.Add(privLogisticsPrintTag);

                var fList = orderList;

                if (fList == null || fList.Count <= 0)
                {
                    Log.WriteLog("数据为空1");
                    return null;
                }
                // Columns are added with only a name, so they take the DataColumn default type of
                // string and the numbers and dates assigned below are stored as text. A field
                // whose name matches no case below leaves its cell DBNull.
                DataTable exportTable = new DataTable();
                //生成标题内容
                foreach (var col in furnishList)
                    if (col != null)
                        exportTable.Columns.Add(col.Fieldname);
                // Caches shop names by shop id for the length of one call, so each found shop is
                // fetched once. A shop that is not found, or whose lookup throws, is not cached
                // and is looked up again for every row.
                var dict = new Dictionary<int, string>();
                //生成数据
                foreach (var order in fList)
                {
                    if (order == null)
                        continue;

                    // Products are loaded with one query per order. The output has one row per
                    // product, so an order with three products yields three rows that repeat the
                    // order's own fields.
                    IList<Bill_orderProduct> productList =
                        Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", order.Id);
                    // An order without product rows adds nothing to the table.
                    if (productList == null || productList.Count <= 0)
                        continue;
                    foreach (var product in productList)
                    {
                        if (product == null)
                            continue;
                        // Each row is filled by walking every column and switching on its name, so
                        // column order follows the field list, not the order of the cases here.
                        DataRow dr = exportTable.NewRow();
                        foreach (DataColumn column in exportTable.Columns)
                        {
                            if (column == null)
                                continue;
                            switch (column.ColumnName)
                            {
                                case "订单编号":
                                    dr["订单编号"] = order.Ordercode ?? "";
                                    break;
                                case "商家编码":
                                    dr["商家编码"] = product.Outercode ?? "";
                                    break;
                                case "商品名称":
                                    dr["商品名称"] = product.Productname ?? "";
                                    break;
                                case "商品简称":
                                    dr["商品简称"] = product.Shorttitle ?? "";
                                    break;
                                case "商品属性":
                                    dr["商品属性"] = product.Productsellproperty ?? "";
                                    break;
                                case "数量":
                                    dr["数量"] = product.Nums;
                                    break;
                                case "单价":
                                    dr["单价"] = product.Price;
                                    break;
                                case "调价":
                                    dr["调价"] = product.Adjustfee;
                                    break;
                                // 运费 and 实收款 are order-level amounts, so they repeat on every
                                // product row of the same order.
                                case "运费":
                                    dr["运费"] = order.Postfee;
                                    break;
                                case "实收款":
                                    dr["实收款"] = order.Payment;
                                    break;
                                case "运单号":
                                    dr["运单号"] = order.Logisticsno ?? "";
                                    break;
                                case "交易号":
                                    dr["交易号"] = order.Tradecode ?? "";
                                    break;
                                case "订单状态":
                                    dr["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                                    break;
                                case "卖家发货留言":
                                    dr["卖家发货留言"] = order.Orderremark ?? "";
                                    break;
                                case "收货人姓名":
                                    dr["收货人姓名"] = order.Receivername ?? "";
                                    break;
                                case "收货人详细地址":
                                    dr["收货人详细地址"] = order.Receiverdistrict == null ? "" : order.Receiverstreetaddress;
                                    break;
                                case "物流公司名称":
                                    dr["物流公司名称"] = order.Logisticscompany ?? "";
                                    break;
                                case "买家留言":
                                    dr["买家留言"] = order.Buyermessage ?? "";
                                    break;
                                case "收货人邮政编码":
                                    dr["收货人邮政编码"] = order.Receiverzip ?? "";
                                    break;
                                case "买家电子邮箱":
                                    dr["买家电子邮箱"] = order.Buyeremail ?? "";
                                    break;
                                case "收货人手机电话":
                                    // Writes the mobile number, or an empty string when it is null.
                                    // Leading and trailing commas are trimmed.
                                    string re = order.Receivermobile ?? "";
                                    dr["收货人手机电话"] = re.TrimStart(',').TrimEnd(',');
                                    break;
                                case "买家联系电话":
                                    dr["买家联系电话"] = order.Buyerphone ?? "";
                                    break;
                                case "收货人所在地区":
                                    dr["收货人所在地区"] = order.Receiverdistrict ?? "";
                                    break;
                                case "下单时间":
                                    dr["下单时间"] = order.Tradetime;
                                    break;
                                case "商品价格":
                                    dr["商品价格"] = product.Price;
                                    break;
                                case "货号":
                                    dr["货号"] = product.Outercode ?? "";
                                    break;
                                case "付款时间":
                                    dr["付款时间"] = order.Paytime;
                                    break;
                                case "发货时间":
                                    dr["发货时间"] = order.Deliverytime;
                                    break;
                                case "店铺名称":
                                    // The shop name comes from dict when cached and from
                                    // ToolServer.ShopData otherwise; a missing shop or any
                                    // exception writes an empty string.
                                    try
                                    {
                                        if (!dict.ContainsKey(order.Shopid))
                                        {
                                            var shopView = ToolServer.ShopData.GetShopById(order.Shopid);
                                            if (shopView != null)
                                            {
                                                dr["店铺名称"] = shopView.Name;
                                                dict.Add(order.Shopid, shopView.Name);
                                            }
                                            else
                                            {
                                                dr["店铺名称"] = "";
                                            }
                                        }
                                        else
                                        {
                                            dr["店铺名称"] = dict[order.Shopid];
                                        }

                                    }
                                    catch (Exception)
                                    {
                                        dr["店铺名称"] = "";
                                    }
                                    break;
                                case "付款方式":
                                    dr["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                                    break;
                                // A zero Receiverdistrictid or a missing district record leaves
                                // the cell DBNull rather than ""; only an exception writes "".
                                case "收件人区":
                                    try
                                    {
                                        if (order.Receiverdistrictid != 0)
                                        {
                                            var district = ToolServer.BaseData.GetDistrictById(
                                                  order.Receiverdistrictid);
                                            if (district != null)
                                            {
                                                dr["收件人区"] = district.District;
                                            }
                                        }

                                    }
                                    catch (Exception)
                                    {
                                        dr["收件人区"] = "";
                                    }
                                    break;
                                // Looks up the order's district, then the record named by its
                                // Parentid, and writes that parent's District; e.g. district id 5
                                // with Parentid 3 writes record 3's District. Any missing step
                                // leaves the cell DBNull.
                                case "收件人市":
                                    try
                                    {
                                        if (order.Receiverdistrictid != 0)
                                        {
                                            var district = ToolServer.BaseData.GetDistrictById(
                                                  order.Receiverdistrictid);
                                            if (district != null)
                                            {
                                                district = ToolServer.BaseData.GetDistrictById(district.Parentid);
                                                if (district != null)
                                                {
                                                    dr["收件人市"] = district.District;
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        dr["收件人市"] = "";
                                    }
                                    break;
                                // Walks the same two lookups as the city case, but writes the
                                // Parent field of the parent record instead of its District.
                                case "收件人省":
                                    try
                                    {
                                        if (order.Receiverdistrictid != 0)
                                        {
                                            var district = ToolServer.BaseData.GetDistrictById(
                                                  order.Receiverdistrictid);
                                            if (district != null)
                                            {
                                                district = ToolServer.BaseData.GetDistrictById(district.Parentid);
                                                if (district != null)
                                                {
                                                    dr["收件人省"] = district.Parent;
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        dr["收件人省"] = "";
                                    }
                                    break;
                                case "打印快递单时间":
                                    dr["打印快递单时间"] = order.Logisticsprinttime;
                                    break;
                                case "快递单打印状态":
                                    // Any Islogisticsprinted value other than 0, e.g. 2, is shown
                                    // as 已打印.
                                    dr["快递单打印状态"] = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                                    break;
                            }
                        }
                        if (dr != null)
                        {
                            exportTable.Rows.Add(dr);
                        }
                    }
                }
                // A non-null table can still have no rows, when none of the orders has products.
                return exportTable;
            }
            catch (Exception ex)
            {
                // Every exception, including those thrown by Session queries, is logged and
                // swallowed here, so a failed export and an empty input look the same to the
                // caller.
                Log.WriteLog("查询待迁移的数据出错，原因：" + ex);
                return null;
            }
        }

        /// <summary>
        /// 删除一定时间前的数据
        /// </summary>
        /// <param name="outTime">过期时间</param>
        /// <param name="pageNum">页码,1开始</param>
        /// <param name="pageSize">页大小</param>
        public void DeleteOrders(string outTime, int pageNum, int pageSize)
        {
            var s = Session;
            // Loads one page of orders matching the backup filter, fetching only the id column
            // because the entities are used only for their keys.
            var orderList = s.GetEntityListByWhere<Bill_order>("state =2 and tradetime<'" + EscapeSqlText(outTime) + "'", new object[0], new[] { "id" }, pageNum, pageSize, true);
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var order in orderList)
                {
                    // For each order, product ids are loaded and every product is deleted before
                    // its order, so no product row is left pointing to a deleted order.
                    IList<Bill_orderProduct> productList = s.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", new object[] { order.Id }, new[] { "id" });
                    if (productList != null && productList.Count > 0)
                    {
                        foreach (var product in productList)
                        {
                            // Each DeleteByKey runs on its own with no transaction and no catch.
                            // An exception midway leaves earlier deletions in place and propagates
                            // to the caller.
                            s.DeleteByKey<Bill_orderProduct>(product.Id);
                        }
                        // The order itself is deleted only inside this branch, so an order with no
                        // product rows is kept.
                        s.DeleteByKey<Bill_order>(order.Id);
                    }
                }
            }
        }

        private static string EscapeSqlText(string value)
        {
            // Null becomes empty text and each single quote is doubled, e.g. a'b becomes a''b, so
            // the value stays inside one SQL string literal.
            return (value ?? "").Replace("'", "''");
        }
    }
}
