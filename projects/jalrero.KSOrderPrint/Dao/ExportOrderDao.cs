/*
 * Turns stored orders into a DataTable for export, and manages which export fields appear and in
 * what order. GetExportOrderTable reads the exportable field definitions sorted by sortIndex and
 * makes one column per field name. It then writes one row per product line of each requested
 * order, filling each column from the order or the product through a switch on the column name.
 * Receiver and buyer contact columns are masked with asterisks through ReplaceWithSpecialChar and
 * ReplaceChar, unless the order's shop is listed in the ExportShop setting. SaveExportField writes
 * the field choices that GetAllExportField and GetExportOrderTable later read back.
 */
namespace jalrero.KSOrderPrint.Dao
{
    using jalrero.KSOrderPrint.Common;
    using jalrero.KSOrderPrint.DbEntity;
    using jalrero.KSOrderPrint.DbEntity.Enum;
    using jalrero.KSOrderPrint.IDao;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Text.RegularExpressions;

    public class ExportOrderDao : CommonBaseDao, IExportOrderDao, ICommonDaoBase, IDaoBase
    {
        // Methods
        public IList<Bill_exportField> GetAllExportField()
        {
            // Returns every field definition, exportable or not, sorted by sortIndex, so a caller
            // can show both the hidden and the chosen fields.
            return base.Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex", new object[0]);
        }

        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            // An empty id list, no exportable fields or no matching orders each give null rather
            // than an empty table, so callers must check for null.
            if (orderIdList.Count == 0)
            {
                return null;
            }
            string inStr = string.Empty;
            // Builds a comma-joined id list with a trailing comma, e.g. ids 3 and 7 give "3,7,",
            // which is trimmed to "3,7" for the IN clause below; the ids are ints, so only digits
            // and commas enter the SQL.
            foreach (int id in orderIdList)
            {
                inStr = inStr + id.ToString() + ",";
            }
            IList<Bill_exportField> exportFieldList = null;
            try
            {
                // Only fields flagged canExport=1 become columns, and their sortIndex order is the
                // column order.
                exportFieldList = base.Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex", new object[0]);
            }
            catch (Exception)
            {
                // If the filtered query throws, the field table is rebuilt: every row is read with
                // only four columns, the table is emptied, and each row is reinserted with
                // canExport written as 0 or 1 and modifyTime set to now. The filtered query is
                // then run again, and a failure inside this block is not caught here.
                exportFieldList = base.Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex", new object[0], new string[] { "fieldName", "fieldCode", "canExport", "sortIndex" });
                string sql = "delete from bill_exportField";
                base.Session.ExecuteNonQuery(sql);
                foreach (Bill_exportField exe in exportFieldList)
                {
                    int canExport = 0;
                    if (exe.Canexport)
                    {
                        canExport = 1;
                    }
                    // Text values go through EscapeSql, so an apostrophe in a field name or code
                    // is doubled inside the quoted literal.
                    string[] textArray1 = new string[] { "insert into bill_exportField(fieldName, fieldCode,canExport,sortIndex,modifyTime) values ('", EscapeSql(exe.Fieldname), "','", EscapeSql(exe.Fieldcode), "',", canExport.ToString(), ",", exe.Sortindex.ToString(), ",'", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "')" };
                    sql = string.Concat(textArray1);
                    base.Session.ExecuteNonQuery(sql);
                }
                exportFieldList = base.Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex", new object[0]);
            }
            if (exportFieldList.Count <= 0)
            {
                return null;
            }
            // Orders are loaded with a single IN query, and ids that match no order add nothing.
            IList<Bill_order> orderList = base.Session.GetEntityListByWhere<Bill_order>(" id in (" + inStr.TrimEnd(new char[] { ',' }) + ")", new object[0]);
            if (orderList.Count <= 0)
            {
                return null;
            }
            // Columns are added untyped in field order; a column whose name matches no case below
            // stays DBNull in every row.
            DataTable table = new DataTable();
            foreach (Bill_exportField f in exportFieldList)
            {
                table.Columns.Add(f.Fieldname);
            }
            // ExportShop is a comma-separated list of shop user names or shop names whose orders
            // are exported without masking.
            string str2 = ToolServer.ConfigData.GetSysConfig("AppConfig", "JalreroKuaiShou", "ExportShop", "");
            string[] ShopIDList = str2.Split(new char[] { ',' });
            foreach (Bill_order o in orderList)
            {
                // isReplace starts true, so an order is masked unless its shop's Username or Name
                // equals one of the listed entries exactly.
                bool isReplace = true;
                Sys_shop shop = ToolServer.ShopData.GetShopById(o.Shopid);
                foreach (string sId in ShopIDList)
                {
                    if ((sId == shop.Username) || (sId == shop.Name))
                    {
                        isReplace = false;
                        break;
                    }
                }
                // Rows are per product line: an order with three products gives three rows that
                // repeat the order-level values, and an order with no products adds no row.
                IList<Bill_orderProduct> prodList = base.Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", new object[] { o.Id });
                if (prodList.Count > 0)
                {
                    foreach (Bill_orderProduct p in prodList)
                    {
                        DataRow dr = table.NewRow();
                        foreach (DataColumn c in table.Columns)
                        {
                            // Each column is filled by its name, and continue moves on to the next
                            // column once a case has written its value.
                            switch (c.ColumnName)
                            {
                                case "订单编号":
                                    dr["订单编号"] = o.Ordercode;
                                    continue;

                                case "商家编码":
                                    dr["商家编码"] = p.Outercode;
                                    continue;

                                case "商品名称":
                                    dr["商品名称"] = p.Productname;
                                    continue;

                                case "商品简称":
                                    dr["商品简称"] = p.Shorttitle;
                                    continue;

                                case "商品属性":
                                    dr["商品属性"] = p.Productsellproperty;
                                    continue;

                                case "数量":
                                    dr["数量"] = p.Nums;
                                    continue;

                                case "单价":
                                    dr["单价"] = p.Price;
                                    continue;

                                case "调价":
                                    dr["调价"] = p.Adjustfee;
                                    continue;

                                case "运费":
                                    dr["运费"] = o.Postfee;
                                    continue;

                                case "实收款":
                                    dr["实收款"] = o.Payment;
                                    continue;

                                case "运单号":
                                    dr["运单号"] = o.Logisticsno;
                                    continue;

                                case "交易号":
                                    dr["交易号"] = o.Tradecode;
                                    continue;

                                case "订单状态":
                                    dr["订单状态"] = OrderStateGetter.GetGetOrderStateByState(o.State);
                                    continue;

                                case "卖家发货留言":
                                    dr["卖家发货留言"] = o.Orderremark;
                                    continue;

                                case "收货人姓名":
                                    {
                                        // Under masking the name keeps its first character and the
                                        // rest becomes asterisks, e.g. "abc" becomes "a**" and
                                        // "ab" becomes "a*"; a one-character name gets an asterisk
                                        // appended.
                                        string receiverName = o.Receivername;
                                        if (isReplace)
                                        {
                                            if (!string.IsNullOrEmpty(receiverName))
                                            {
                                                if (receiverName.Length > 2)
                                                {
                                                    receiverName = ReplaceWithSpecialChar(receiverName, 1, 0, '*');
                                                }
                                                else
                                                {
                                                    receiverName = ReplaceWithSpecialChar(receiverName, 1, 0, '*');
                                                }
                                            }
                                            dr["收货人姓名"] = receiverName;
                                        }
                                        else
                                        {
                                            dr["收货人姓名"] = o.Receivername;
                                        }
                                        continue;
                                    }
                                case "发票要求":
                                    dr["发票要求"] = o.Invoicerequirement;
                                    continue;

                                case "买家昵称":
                                    dr["买家昵称"] = o.Buyernick;
                                    continue;

                                case "收货人详细地址":
                                    {
                                        // Masked addresses keep the district and replace every
                                        // ASCII letter and digit of the street part with an
                                        // asterisk, e.g. "Road 12" becomes "**** **", while other
                                        // characters stay as they are.
                                        if (isReplace)
                                        {
                                            dr["收货人详细地址"] = o.Receiverdistrict + ReplaceChar(o.Receiverstreetaddress, '*');
                                        }
                                        else
                                        {
                                            dr["收货人详细地址"] = o.Receiverdistrict + o.Receiverstreetaddress;
                                        }
                                        continue;
                                    }
                                case "物流公司名称":
                                    dr["物流公司名称"] = o.Logisticscompany;
                                    continue;

                                case "发票类型":
                                    dr["发票类型"] = o.Buyerselectedinvoicecategory;
                                    continue;

                                case "买家留言":
                                    dr["买家留言"] = o.Buyermessage;
                                    continue;

                                case "收货人邮政编码":
                                    dr["收货人邮政编码"] = o.Receiverzip;
                                    continue;

                                case "运输方式":
                                    dr["运输方式"] = this.GetShipingTypeByCode(o.Shippingtype);
                                    continue;

                                case "发票抬头":
                                    dr["发票抬头"] = o.Invoicename;
                                    continue;

                                case "买家电子邮箱":
                                    dr["买家电子邮箱"] = o.Buyeremail;
                                    continue;

                                case "收货人手机电话":
                                    {
                                        string mobilePhoneList = string.Empty;
                                        if (isReplace)
                                        {
                                            mobilePhoneList = string.Empty;
                                            // When phone and mobile are equal only one masked copy
                                            // is written. Otherwise both are masked, keeping two
                                            // leading and two trailing characters, e.g.
                                            // "13812345678" becomes "13*******78", and the two are
                                            // joined with a comma.
                                            if (o.Receiverphone == o.Receivermobile)
                                            {
                                                mobilePhoneList = ReplaceWithSpecialChar(o.Receiverphone, 2, 2, '*');
                                            }
                                            else
                                            {
                                                mobilePhoneList = ReplaceWithSpecialChar(o.Receiverphone, 2, 2, '*') + "," + ReplaceWithSpecialChar(o.Receivermobile, 2, 2, '*');
                                            }
                                            // This second pass leaves an already masked string
                                            // unchanged, because ReplaceWithSpecialChar skips any
                                            // value that contains an asterisk.
                                            if (!string.IsNullOrEmpty(mobilePhoneList))
                                            {
                                                mobilePhoneList = ReplaceWithSpecialChar(mobilePhoneList, 2, 2, '*');
                                            }
                                            // Trimming commas drops the separator when one of the
                                            // two numbers is empty.
                                            dr["收货人手机电话"] = mobilePhoneList.TrimStart(new char[] { ',' }).TrimEnd(new char[] { ',' });
                                        }
                                        else
                                        {
                                            // Unmasked, both numbers are joined, and a leading or
                                            // trailing comma left by an empty one is trimmed.
                                            string phone = o.Receiverphone + "," + o.Receivermobile;
                                            dr["收货人手机电话"] = phone.TrimStart(new char[] { ',' }).TrimEnd(new char[] { ',' });
                                        }
                                        continue;
                                    }
                                case "配送服务":
                                    dr["配送服务"] = string.Empty;
                                    continue;

                                case "发票信息":
                                    dr["发票信息"] = o.Invoiceinformation;
                                    continue;

                                case "买家联系电话":
                                    {
                                        // The buyer phone is masked like the receiver numbers,
                                        // keeping two characters at each end.
                                        string buyerTel = o.Buyerphone;
                                        if (isReplace)
                                        {
                                            if (!string.IsNullOrEmpty(buyerTel))
                                            {
                                                buyerTel = ReplaceWithSpecialChar(buyerTel, 2, 2, '*');
                                            }
                                            dr["买家联系电话"] = buyerTel;
                                        }
                                        else
                                        {
                                            dr["买家联系电话"] = o.Buyerphone;
                                        }
                                        continue;
                                    }
                                case "收货人所在地区":
                                    dr["收货人所在地区"] = o.Receiverdistrict;
                                    continue;

                                case "下单时间":
                                    // A default DateTime formats with the year 0001, and such a
                                    // value is written as an empty string instead of a date.
                                    if (o.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        dr["下单时间"] = "";
                                    }
                                    else
                                    {
                                        dr["下单时间"] = o.Tradetime;
                                    }
                                    continue;

                                case "商品价格":
                                    dr["商品价格"] = p.Price;
                                    continue;

                                case "货号":
                                    dr["货号"] = p.Outercode;
                                    continue;

                                case "付款时间":
                                    if (o.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        dr["付款时间"] = "";
                                    }
                                    else
                                    {
                                        dr["付款时间"] = o.Paytime;
                                    }
                                    continue;

                                case "发货时间":
                                    if (o.DeliveryTime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        dr["发货时间"] = "";
                                    }
                                    else
                                    {
                                        dr["发货时间"] = o.Deliverytime;
                                    }
                                    continue;

                                case "店铺名称":
                                    {
                                        // Looks up the shop again by the order's Shopid to write
                                        // its display name.
                                        Sys_shop s = ToolServer.ShopData.GetShopById(o.Shopid);
                                        dr["店铺名称"] = s.Name;
                                        continue;
                                    }
                                case "付款方式":
                                    // The pay account type is turned into a display name by
                                    // PayTypeGetter.
                                    dr["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(o.Payacounttype);
                                    continue;
                            }
                        }
                        table.Rows.Add(dr);
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null comes
        /// back as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Codes 0 to 4 map to fixed shipping-method labels; any other code gives an empty string.
        /// </summary>
        private string GetShipingTypeByCode(int typeCode)
        {
            switch (typeCode)
            {
                case 0:
                    return "无需物流";

                case 1:
                    return "卖家包邮";

                case 2:
                    return "平邮";

                case 3:
                    return "快递";

                case 4:
                    return "EMS";
            }
            return "";
        }

        private static bool Mathing(char _char)
        {
            bool isMaching = false;
            char[] list = new char[0];
            foreach (char str in list)
            {
                if (str == _char)
                {
                    isMaching = true;
                    break;
                }
            }
            return isMaching;
        }


        private static string ReplaceChar(string text, char replaceChar)
        {
            // Every letter a to z in either case and every digit becomes an asterisk, and a null
            // text is treated as empty, so the result is never null.
            string words = Regex.Replace(Regex.Replace(text ?? string.Empty, "[a-z]", "*", RegexOptions.IgnoreCase), "[0-9]", "*", RegexOptions.IgnoreCase);
            StringBuilder str = new StringBuilder();
            foreach (char word in words)
            {
                char newWord = word;
                if (Mathing(newWord))
                {
                    newWord = replaceChar;
                }
                str.Append(newWord);
            }
            return str.ToString();
        }

        /// <summary>
        /// Masks the middle of value, keeping startLen characters at the front and endLen at the
        /// end, e.g. "13812345678" with 2 and 2 gives "13*******78". Values that are null, empty or
        /// already contain an asterisk are not masked, and a one-character value gets an asterisk
        /// appended instead. Any exception is logged and the value is returned as it stood;
        /// apostrophes are always removed from the result, and null comes back empty.
        /// </summary>
        private static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            try
            {
                if ((!string.IsNullOrEmpty(value) && !value.Contains("*")))
                {
                    if (value.Length > 1)
                    {
                        int exLen = value.Length - startLen - endLen;
                        // When startLen plus endLen reaches the length, nothing is hidden: "abcd"
                        // with 2 and 2 gives exLen 0, and "abc" gives -1, so both stay unchanged.
                        if (exLen >= 0)
                        {
                            string beReplaceValue = value.Substring(startLen, exLen);
                            string replaceValue = string.Empty;
                            for (int i = 0; i < beReplaceValue.Length; i++)
                            {
                                replaceValue = replaceValue + specialChar.ToString();
                            }
                            if (beReplaceValue.Length > 0)
                            {
                                // Only the middle part at startLen is masked.
                                value = value.Substring(0, startLen) + replaceValue + value.Substring(startLen + beReplaceValue.Length);
                            }
                        }
                    }
                    else
                    {
                        value = value + "*";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("转换字符*失败，原因：" + ex);
            }
            return (value ?? string.Empty).Replace("'", "");
        }

        /// <summary>
        /// Hidden fields are turned off with sortIndex 0 first, and then the chosen fields are
        /// turned on with sortIndex set to their position in choosedFieldList plus one, e.g. the
        /// third becomes 3. A field that appears in both lists ends up exportable. Each field is
        /// reloaded by Id, and only its Canexport and Sortindex are set before the update.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField fld = null;
            if (hiddenFieldList.Count > 0)
            {
                foreach (Bill_exportField f in hiddenFieldList)
                {
                    fld = base.Session.GetEntityByKey<Bill_exportField>(f.Id);
                    fld.Sortindex = 0;
                    fld.Canexport = false;
                    base.Session.UpdateByKey<Bill_exportField>(fld);
                }
            }
            if (choosedFieldList.Count > 0)
            {
                foreach (Bill_exportField f in choosedFieldList)
                {
                    fld = base.Session.GetEntityByKey<Bill_exportField>(f.Id);
                    // IndexOf finds the first matching entry, so an entry listed twice gets the
                    // index of its first position.
                    fld.Sortindex = choosedFieldList.IndexOf(f) + 1;
                    fld.Canexport = true;
                    base.Session.UpdateByKey<Bill_exportField>(fld);
                }
            }
        }

        // Properties
        public string ToolCode { get; set; }
    }
}
