/*
 * Exports and purges old orders of state 2 whose trade time is earlier than a cutoff string. A
 * caller can count the matching orders, read them page by page as a DataTable with one row per
 * order product, and delete them page by page. All three build the same state and time filter by
 * concatenating the quote-doubled cutoff. GetExportOrderTable reads a shop whitelist setting to
 * decide whether buyer name, phone and address go out in plain text, or masked through
 * ReplaceWithSpecialChar with an extra encrypted column. Any failure inside the export is logged
 * and turns into a null table.
 */
namespace jalrero.PDDOrderPrint.Dao
{
    using jalrero.PDDOrderPrint.DbEntity;
    using jalrero.PDDOrderPrint.DbEntity.Enum;
    using jalrero.PDDOrderPrint.IDao;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// All queries go through base.Session inherited from CommonBaseDao. The class holds no fields
    /// of its own, so each call stands alone.
    /// </summary>
    public class BackUpOrderDataDao : CommonBaseDao, IBackUpOrderDataDao, IDaoBase
    {
        /// <summary>
        /// Counts the orders that GetBackUpOrderData and DeleteOrders page over: state 2 and
        /// tradetime less than outTime. The comparison is done by the database against the quoted
        /// text.
        /// </summary>
        public int GetBackUpOrderDataTotalCount(string outTime)
        {
            return base.Session.ExecuteScalarToInt("select count(*) from bill_order where state = 2 and tradetime<'" + EscapeSqlValue(outTime) + "'");
        }

        /// <summary>
        /// Loads page pageNum of at most pageSize orders under the same filter as the count, then
        /// converts them. An empty page ends up as null from GetExportOrderTable.
        /// </summary>
        public DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize)
        {
            var list = base.Session.GetEntityListByWhere<Bill_order>("state =2 and tradetime<'" + EscapeSqlValue(outTime) + "'", new object[0], pageNum, pageSize);
            return this.GetExportOrderTable(list);
        }

        /// <summary>
        /// Builds the export table. Its columns are the Bill_exportField rows with canExport=1 in
        /// sortIndex order plus fixed extra columns. Rows come one per product of each order, so an
        /// order with three products yields three rows that repeat the order fields. Returns null
        /// when the input is null or empty, when no export fields are configured, or when anything
        /// throws; the exception is logged.
        /// </summary>
        public DataTable GetExportOrderTable(IList<Bill_order> orderList)
        {
            DataTable table;
            try
            {
                if ((orderList == null) || (orderList.Count == 0))
                {
                    Renrafen.CommonUtil.Log.WriteLog("数据为空");
                    return null;
                }
                // isWhitelisted is true only when at least one shop of system 0x1a has a UserId listed in
                // the PDDExportWhiteName setting. When it is true, buyer details are exported in
                // plain text; otherwise they are masked and an encrypted column is added.
                bool isWhitelisted = false;
                // Only shops of system 0x1a are checked against the whitelist. If there are none,
                // the loop never runs and masking stays on.
                IList<Sys_shop> list = ToolServer.ShopData.GetShopsBySys(new int[] {
                    0x1a
                });
                string sysConfig = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDExportWhiteName", "");
                foreach (Sys_shop shop in list)
                {
                    // An empty setting means no shop can match, so the search stops at the first
                    // shop.
                    if (string.IsNullOrEmpty(sysConfig))
                    {
                        isWhitelisted = false;
                        break;
                    }
                    // The setting is a comma-separated list of UserId values. Entries are compared
                    // as exact strings against UserId.ToString(), so an entry with a surrounding
                    // space does not match.
                    string[] strArray = sysConfig.Split(new char[] { ',' });
                    foreach (string whitelistEntry in strArray)
                    {
                        if (shop.UserId.ToString() == whitelistEntry)
                        {
                            isWhitelisted = true;
                            break;
                        }
                    }
                    // One matching shop is enough. The flag then applies to every order in this
                    // export, whichever shop the order belongs to.
                    if (isWhitelisted)
                    {
                        break;
                    }
                }
                // Configured columns come first, in sortIndex order. The filter and ordering are
                // passed together as raw where text.
                IList<Bill_exportField> exportFieldList = base.Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex", new object[0]);
                if ((exportFieldList == null) || (exportFieldList.Count <= 0))
                {
                    Renrafen.CommonUtil.Log.WriteLog("列表为空");
                    return null;
                }
                // The five columns below are appended after the configured ones in every export.
                // DataTable column names must be unique, so a configured field already named like
                // one of these makes Columns.Add throw, and the outer catch then returns null.
                Bill_exportField item = new Bill_exportField();
                item.Fieldname = "收件人省";
                item.Fieldcode = "Province";
                exportFieldList.Add(item);
                Bill_exportField field2 = new Bill_exportField();
                field2.Fieldname = "收件人市";
                field2.Fieldcode = "City";
                exportFieldList.Add(field2);
                Bill_exportField field3 = new Bill_exportField();
                field3.Fieldname = "收件人区";
                field3.Fieldcode = "Town";
                exportFieldList.Add(field3);
                Bill_exportField field4 = new Bill_exportField();
                field4.Fieldname = "打印快递单时间";
                field4.Fieldcode = "logisticsPrintTime";
                exportFieldList.Add(field4);
                Bill_exportField field5 = new Bill_exportField();
                field5.Fieldname = "快递单打印状态";
                field5.Fieldcode = "isLogisticsPrinted";
                exportFieldList.Add(field5);
                // The encrypted column is added only for shops that are not whitelisted, so the
                // table shape depends on isWhitelisted.
                if (!isWhitelisted)
                {
                    Bill_exportField field6 = new Bill_exportField();
                    field6.Fieldname = "加密数据";
                    field6.Fieldcode = "EncryptData";
                    exportFieldList.Add(field6);
                }
                IList<Bill_order> orderlist = orderList;
                if ((exportFieldList == null) || (orderlist.Count <= 0))
                {
                    Renrafen.CommonUtil.Log.WriteLog("数据为空1");
                    return null;
                }
                // Column names are the Chinese Fieldname values, and the switch below matches on
                // those names. A configured field whose name has no case gives a column that stays
                // DBNull in every row.
                DataTable exportTable = new DataTable();
                foreach (Bill_exportField field7 in exportFieldList)
                {
                    if (field7 != null)
                    {
                        exportTable.Columns.Add(field7.Fieldname);
                    }
                }
                // Caches shop names by shop id across all rows of this export. Only shops that
                // were found get cached, so a missing shop is looked up again for every row.
                Dictionary<int, string> dictionary = new Dictionary<int, string>();
                foreach (Bill_order order in orderlist)
                {
                    if (order == null)
                    {
                        continue;
                    }
                    // Products are read with one query per order. An order with no product rows
                    // adds nothing to the table.
                    IList<Bill_orderProduct> list5 = base.Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", new object[] { order.Id });
                    if ((list5 == null) || (list5.Count <= 0))
                    {
                        continue;
                    }
                    foreach (Bill_orderProduct product in list5)
                    {
                        if (product == null)
                        {
                            continue;
                        }
                        DataRow row = exportTable.NewRow();
                        // Each cell is chosen by column name. The name, phone and address values
                        // just below are recomputed for every column of every row.
                        foreach (DataColumn column in exportTable.Columns)
                        {
                            if (column != null)
                            {
                                string receivername = order.Receivername;
                                string phone = string.Empty;
                                // Picks the phone for the encrypted string: Receiverphone when
                                // both numbers are equal or when it is non-empty, otherwise
                                // Receivermobile. For example, an empty phone with a set mobile
                                // gives the mobile.
                                if (order.Receiverphone == order.Receivermobile)
                                {
                                    phone = order.Receiverphone;
                                }
                                else if (!string.IsNullOrEmpty(order.Receiverphone))
                                {
                                    phone = order.Receiverphone;
                                }
                                else
                                {
                                    phone = order.Receivermobile;
                                }
                                string receiverstreetaddress = order.Receiverdistrict + order.Receiverstreetaddress;
                                // Plain-text name, phone and full address joined by commas. Only
                                // the encrypted-data column uses it.
                                string encryptStr = (receivername + "," + phone) + "," + receiverstreetaddress;
                                string address = string.Empty;
                                string phones = string.Empty;
                                string columnName = column.ColumnName;
                                switch (columnName)
                                {
                                    case "订单编号":
                                        // Text fields turn null into an empty string. Numbers and
                                        // times are stored as they are.
                                        row["订单编号"] = (order.Ordercode == null) ? "" : order.Ordercode;
                                        break;

                                    case "商家编码":
                                        row["商家编码"] = (product.Outercode == null) ? "" : product.Outercode;
                                        break;

                                    case "商品名称":
                                        row["商品名称"] = (product.Productname == null) ? "" : product.Productname;
                                        break;

                                    case "商品简称":
                                        row["商品简称"] = (product.Shorttitle == null) ? "" : product.Shorttitle;
                                        break;

                                    case "商品价格":
                                        row["商品价格"] = product.Price;
                                        break;

                                    case "货号":
                                        row["货号"] = (product.Outercode == null) ? "" : product.Outercode;
                                        break;

                                    case "商品属性":
                                        row["商品属性"] = (product.Productsellproperty == null) ? "" : product.Productsellproperty;
                                        break;

                                    case "数量":
                                        row["数量"] = product.Nums;
                                        break;

                                    case "单价":
                                        row["单价"] = product.Price;
                                        break;

                                    case "调价":
                                        row["调价"] = product.Adjustfee;
                                        break;

                                    case "运费":
                                        row["运费"] = order.Postfee;
                                        break;

                                    case "实收款":
                                        row["实收款"] = order.Payment;
                                        break;

                                    case "运单号":
                                        row["运单号"] = (order.Logisticsno == null) ? "" : order.Logisticsno;
                                        break;

                                    case "交易号":
                                        row["交易号"] = (order.Tradecode == null) ? "" : order.Tradecode;
                                        break;

                                    case "订单状态":
                                        // The numeric state is turned into display text by
                                        // OrderStateGetter.
                                        row["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                                        break;

                                    case "卖家发货留言":
                                        row["卖家发货留言"] = (order.Orderremark == null) ? "" : order.Orderremark;
                                        break;

                                    case "下单时间":
                                        row["下单时间"] = order.Tradetime;
                                        break;

                                    case "付款时间":
                                        row["付款时间"] = order.Paytime;
                                        break;

                                    case "发货时间":
                                        row["发货时间"] = order.Deliverytime;
                                        break;

                                    case "店铺名称":
                                        try
                                        {
                                            // The first row for a shop queries ToolServer and
                                            // caches the name; later rows for that shop read the
                                            // dictionary.
                                            if (!dictionary.ContainsKey(order.Shopid))
                                            {
                                                Sys_shop shopById = ToolServer.ShopData.GetShopById(order.Shopid);
                                                if (shopById != null)
                                                {
                                                    row["店铺名称"] = shopById.Name;
                                                    dictionary.Add(order.Shopid, shopById.Name);
                                                }
                                                else
                                                {
                                                    row["店铺名称"] = "";
                                                }
                                            }
                                            else
                                            {
                                                row["店铺名称"] = dictionary[order.Shopid];
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            row["店铺名称"] = "";
                                        }
                                        break;

                                    case "付款方式":
                                        row["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                                        break;

                                    case "收件人市":
                                        try
                                        {
                                            // City is the District of the parent record of the
                                            // receiver's district. A zero id or a missing record
                                            // leaves the cell DBNull; only a thrown exception
                                            // writes an empty string.
                                            if (order.Receiverdistrictid != 0)
                                            {
                                                Sys_sysDistrict districtById = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                                                if (districtById != null)
                                                {
                                                    districtById = ToolServer.BaseData.GetDistrictById(districtById.Parentid);
                                                    if (districtById != null)
                                                    {
                                                        row["收件人市"] = districtById.District;
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            row["收件人市"] = "";
                                        }
                                        break;

                                    case "收件人省":
                                        try
                                        {
                                            // Province takes the Parent field of that same parent
                                            // record, so it needs the same two lookups as the
                                            // city.
                                            if (order.Receiverdistrictid != 0)
                                            {
                                                Sys_sysDistrict district2 = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                                                if (district2 != null)
                                                {
                                                    district2 = ToolServer.BaseData.GetDistrictById(district2.Parentid);
                                                    if (district2 != null)
                                                    {
                                                        row["收件人省"] = district2.Parent;
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            row["收件人省"] = "";
                                        }
                                        break;

                                    case "打印快递单时间":
                                        row["打印快递单时间"] = order.Logisticsprinttime;
                                        break;

                                    case "快递单打印状态":
                                        // Zero means not printed; any other value means printed.
                                        row["快递单打印状态"] = (order.Islogisticsprinted == 0) ? "未打印" : "已打印";
                                        break;

                                    case "收货人姓名":
                                        // Whitelisted exports show the name as stored. Otherwise
                                        // everything after the first character is starred: a
                                        // three-character name keeps one character followed by two
                                        // stars, and a one-character name gets a star appended.
                                        if (isWhitelisted)
                                        {
                                            row["收货人姓名"] = order.Receivername;
                                            break;
                                        }
                                        receivername = order.Receivername;
                                        if (!string.IsNullOrEmpty(receivername))
                                        {
                                            if (receivername.Length > 2)
                                            {
                                                receivername = ReplaceWithSpecialChar(receivername, 1, 0, '*');
                                            }
                                            else
                                            {
                                                receivername = ReplaceWithSpecialChar(receivername, 1, 0, '*');
                                            }
                                        }
                                        row["收货人姓名"] = receivername;
                                        break;

                                    case "收货人详细地址":
                                        // District text and street address are joined. When
                                        // masked, everything from the tenth character on is
                                        // starred, and an address of nine characters or fewer
                                        // stays unchanged.
                                        address = order.Receiverdistrict + order.Receiverstreetaddress;
                                        if (isWhitelisted)
                                        {
                                            row["收货人详细地址"] = address;
                                        }
                                        else
                                        {
                                            row["收货人详细地址"] = ReplaceWithSpecialChar(address, 9, 0, '*');
                                        }
                                        break;

                                    case "物流公司名称":
                                        row["物流公司名称"] = (order.Logisticscompany == null) ? "" : order.Logisticscompany;
                                        break;

                                    case "买家留言":
                                        row["买家留言"] = (order.Buyermessage == null) ? "" : order.Buyermessage;
                                        break;

                                    case "收货人邮政编码":
                                        row["收货人邮政编码"] = (order.Receiverzip == null) ? "" : order.Receiverzip;
                                        break;

                                    case "买家电子邮箱":
                                        row["买家电子邮箱"] = (order.Buyeremail == null) ? "" : order.Buyeremail;
                                        break;

                                    case "收货人手机电话":
                                        phones = string.Empty;
                                        // Equal numbers appear once, with null as empty. Otherwise
                                        // both are joined with a comma and the stray comma from an
                                        // empty side is trimmed, so a null phone and a mobile M
                                        // gives M.
                                        if (order.Receiverphone == order.Receivermobile)
                                        {
                                            phones = (order.Receiverphone == null) ? "" : order.Receiverphone;
                                        }
                                        else
                                        {
                                            phones = order.Receiverphone + "," + order.Receivermobile;
                                        }
                                        if (isWhitelisted)
                                        {
                                            row["收货人手机电话"] = phones.TrimStart(new char[] { ',' }).TrimEnd(new char[] { ',' });
                                        }
                                        else
                                        {
                                            // The combined text is masked as a whole, keeping four
                                            // characters at each end. For example, an empty phone
                                            // with an 11-character mobile gives ",abcdefghijk" (12
                                            // characters). That becomes ",abc****hijk" and then
                                            // "abc****hijk" after trimming.
                                            if (!string.IsNullOrEmpty(phones))
                                            {
                                                phones = ReplaceWithSpecialChar(phones, 4, 4, '*');
                                            }
                                            row["收货人手机电话"] = phones.TrimStart(new char[] { ',' }).TrimEnd(new char[] { ',' });
                                        }
                                        break;

                                    case "买家联系电话":
                                        // The buyer phone uses the same four-and-four masking. A
                                        // value of eight characters or fewer is left as it is,
                                        // because nothing lies between the kept ends.
                                        if (isWhitelisted)
                                        {
                                            row["买家联系电话"] = order.Buyerphone;
                                            break;
                                        }
                                        string buyerphone = order.Buyerphone;
                                        if (!string.IsNullOrEmpty(buyerphone))
                                        {
                                            buyerphone = ReplaceWithSpecialChar(buyerphone, 4, 4, '*');
                                        }
                                        row["买家联系电话"] = buyerphone;
                                        break;

                                    case "收货人所在地区":
                                        // Receiverdistrict alone is masked from the tenth
                                        // character on, as in the detailed address.
                                        if (!isWhitelisted)
                                        {
                                            row["收货人所在地区"] = ReplaceWithSpecialChar(order.Receiverdistrict, 9, 0, '*');
                                        }
                                        else
                                        {
                                            row["收货人所在地区"] = order.Receiverdistrict;
                                        }
                                        break;

                                    case "收件人区":
                                        try
                                        {
                                            // Unlike city and province, this column uses the
                                            // receiver's own district record. When not
                                            // whitelisted, only its first character is kept.
                                            if (order.Receiverdistrictid != 0)
                                            {
                                                Sys_sysDistrict district3 = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                                                if (district3 != null)
                                                {
                                                    if (isWhitelisted)
                                                    {
                                                        row["收件人区"] = district3.District;
                                                    }
                                                    else
                                                    {
                                                        row["收件人区"] = ReplaceWithSpecialChar(district3.District, 1, 0, '*');
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            row["收件人区"] = "";
                                        }
                                        break;
                                        
                                    // This column exists only when not whitelisted. It holds
                                    // RijndaelCrypt.EncryptTo applied to the plain name, phone and
                                    // address string built above.
                                    case "加密数据":
                                        //加密地址字段
                                        encryptStr = RijndaelCrypt.EncryptTo(encryptStr);
                                        row["加密数据"] = encryptStr;
                                        break;
                                }
                            }
                        }
                        if (row != null)
                        {
                            // Each product becomes one row, even if every cell stayed DBNull.
                            exportTable.Rows.Add(row);
                        }
                    }
                }
                table = exportTable;
            }
            catch (Exception exception)
            {
                // Any exception, whether from a query, a lookup or adding a column, is logged with
                // its full text. The method then returns null instead of a partial table.
                string msg = "查询待迁移的数据出错，原因：" + exception;
                Renrafen.CommonUtil.Log.WriteLog(msg);
                table = null;
            }
            return table;
        }

        /// <summary>
        /// Deletes one page of the same state-2 orders before outTime, requesting only "id". Each
        /// order's product rows are deleted by key before the order itself. An order with no
        /// product rows stays in place, because its delete sits inside the product check. No
        /// transaction is opened here.
        /// </summary>
        public void DeleteOrders(string outTime, int pageNum, int pageSize)
        {
            Session session = base.Session;
            IList<Bill_order> list = session.GetEntityListByWhere<Bill_order>("state =2 and tradetime<'" + EscapeSqlValue(outTime) + "'", new object[0], new string[] { "id" }, pageNum, pageSize, true);
            if ((list != null) && (list.Count > 0))
            {
                foreach (Bill_order order in list)
                {
                    IList<Bill_orderProduct> list2 = session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", new object[] { order.Id }, new string[] { "id" });
                    if ((list2 != null) && (list2.Count > 0))
                    {
                        foreach (Bill_orderProduct product in list2)
                        {
                            session.DeleteByKey<Bill_orderProduct>(product.Id);
                        }
                        session.DeleteByKey<Bill_order>(order.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Doubles every single quote so the value fits inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null stays null and concatenates as empty text, giving
        /// tradetime&lt;''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Replaces the characters between the first startLen and the last endLen with specialChar.
        /// For example, "abcdefghijk" with 4 and 4 gives num = 11 - 4 - 4 = 3, so "efg" becomes
        /// "***" and the result is "abcd***hijk". A value that already contains '*' is left
        /// unmasked.
        /// </summary>
        private static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            try
            {
                if (!string.IsNullOrEmpty(value) && !value.Contains("*"))
                {
                    if (value.Length > 1)
                    {
                        int num = (value.Length - startLen) - endLen;
                        // A negative count means the value is shorter than both kept ends
                        // together, so nothing is masked. A count of zero also leaves the value
                        // unchanged.
                        if (num >= 0)
                        {
                            string input = value.Substring(startLen, num);
                            string replacement = string.Empty;
                            for (int i = 0; i < input.Length; i++)
                            {
                                replacement = replacement + specialChar.ToString();
                            }
                            if (input.Length > 0)
                            {
                                // Only the middle part at startLen is masked.
                                value = value.Substring(0, startLen) + replacement + value.Substring(startLen + input.Length);
                            }
                        }
                    }
                    else
                    {
                        // A single character cannot be split, so a literal '*' is appended
                        // whatever specialChar is.
                        value = value + "*";
                    }
                }
            }
            catch (Exception exception)
            {
                string msg = "转换字符*失败，原因：" + exception;
                Renrafen.CommonUtil.Log.WriteLog(msg);
            }
            // Apostrophes are stripped from every result, masked or not, even when masking threw.
            // A null value stays null.
            return (value == null) ? null : value.Replace("'", "");
        }
    }
}
