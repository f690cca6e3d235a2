/*
 * Builds DataTables for exporting orders through the Session data layer and ToolServer lookups,
 * and stores which export fields are chosen. GetAllExportField and SaveExportField read and
 * rewrite the Bill_exportField rows, whose canExport flag and sortIndex later decide the first
 * columns of GetExportOrderTable. GetExportOrderTable appends fixed extra columns after those,
 * then calls GetData once per order or once per product line, and GetData fills one row by
 * matching each column's display name. GetWaitSendOrderTable builds a fixed three-column table of
 * order code, courier name and tracking number. Names, phones and addresses pass through masking
 * helpers before they reach the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.PublicVar.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using jalrero.Common;

namespace jalrero.PDDOrderPrint.Dao
{
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public string ToolCode { get; set; }

        public IList<Bill_exportField> GetAllExportField()
        {
            // The "1=1" clause returns every field, shown or hidden. Hidden fields have sortIndex
            // 0, so they come first.
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }

        /// <summary>
        /// Each passed item is reloaded by Id, so only Sortindex and Canexport change on the stored
        /// row. Any other values on the passed objects are ignored.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField billExportField = null;
            if (hiddenFieldList.Count > 0)
            {
                foreach (Bill_exportField bill in hiddenFieldList)
                {
                    billExportField = Session.GetEntityByKey<Bill_exportField>(bill.Id);
                    // A sortIndex of 0 with canExport false keeps the field out of the
                    // "canExport=1" query in GetExportOrderTable.
                    billExportField.Sortindex = 0;
                    billExportField.Canexport = false;
                    Session.UpdateByKey(billExportField);
                }
            }
            if (choosedFieldList.Count > 0)
            {
                foreach (Bill_exportField bill in choosedFieldList)
                {
                    billExportField = Session.GetEntityByKey<Bill_exportField>(bill.Id);
                    // The position in the chosen list becomes a 1-based sortIndex. For example,
                    // the third chosen field gets 3, which sets its column order in the export.
                    billExportField.Sortindex = choosedFieldList.IndexOf(bill) + 1;
                    billExportField.Canexport = true;
                    Session.UpdateByKey(billExportField);
                }
            }
        }

        /// <summary>
        /// Returns null for an empty id list. With isExportOrder true, it gives one row per order
        /// using order-level product values. With false, it gives one row per Bill_orderProduct
        /// line, and an order with no product lines gives no rows.
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList, bool isExportOrder)
        {
            if (orderIdList.Count == 0)
            {
                return null;
            }

            // isGrantRight becomes true once any shop returned for system id 26 has a UserId
            // listed in the comma-separated PDDExportWhiteName config value. With config "100,200"
            // and a shop whose UserId is 200, it is true. An empty config value leaves it false.
            bool isGrantRight = false;
            var sysRoleParas = new[] { 26 };
            var shopList = ToolServer.ShopData.GetShopsBySys(sysRoleParas);
            var whiteName = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDExportWhiteName", "");
            foreach (var shop in shopList)
            {
                if (String.IsNullOrEmpty(whiteName))
                {
                    isGrantRight = false;
                    break;
                }

                // Entries are compared exactly as split. A space after a comma becomes part of the
                // next entry and stops it from matching.
                var arrWhiteName = whiteName.Split(',');
                foreach (var white in arrWhiteName)
                {
                    if (shop.UserId.ToString() == white)
                    {
                        isGrantRight = true;
                        break;
                    }
                }

                if (isGrantRight)
                {
                    break;
                }

            }

            // Chosen fields come first in sortIndex order, and the fixed extra columns follow.
            // GetData matches on Fieldname, the column name, not on Fieldcode.
            IList<Bill_exportField> fieldList =
                Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");

            var platform = new Bill_exportField { Fieldname = "平台优惠金额", Fieldcode = "platform" };
            fieldList.Add(platform);

            var seller = new Bill_exportField { Fieldname = "商家优惠金额", Fieldcode = "seller" };
            fieldList.Add(seller);

            var capital = new Bill_exportField { Fieldname = "团长免单金额", Fieldcode = "capital" };
            fieldList.Add(capital);

            var province = new Bill_exportField { Fieldname = "收件人省", Fieldcode = "Province" };
            fieldList.Add(province);

            var city = new Bill_exportField { Fieldname = "收件人市", Fieldcode = "City" };
            fieldList.Add(city);

            var resultTown = new Bill_exportField { Fieldname = "收件人区", Fieldcode = "Town" };
            fieldList.Add(resultTown);

            var resultSplitCode = new Bill_exportField { Fieldname = "已拆单单号", Fieldcode = "SplitCode" };
            fieldList.Add(resultSplitCode);

            // The encrypted-data column is added only when no whitelisted shop was found above.
            if (!isGrantRight)
            {
                var resultData = new Bill_exportField { Fieldname = "加密数据", Fieldcode = "EncryptData" };
                fieldList.Add(resultData);
            }

            var splitName = new Bill_exportField { Fieldname = "加密姓名", Fieldcode = "SplitName" };
            fieldList.Add(splitName);

            var splitPhone = new Bill_exportField { Fieldname = "加密手机号", Fieldcode = "SplitPhone" };
            fieldList.Add(splitPhone);

            var splitAddress = new Bill_exportField { Fieldname = "加密地址", Fieldcode = "SplitAddress" };
            fieldList.Add(splitAddress);

            var mailID = new Bill_exportField { Fieldname = "mailID", Fieldcode = "mailID" };
            fieldList.Add(mailID);

            var test = new Bill_exportField { Fieldname = "测试", Fieldcode = "测试" };
            fieldList.Add(test);

            if (fieldList.Count <= 0)
            {
                return null;
            }

            var resultDt = new DataTable();

            foreach (var billExportField in fieldList)
            {
                // Columns are named by Fieldname. A chosen field with the same name as an appended
                // one would make Columns.Add throw a DuplicateNameException, because DataTable
                // column names must be unique.
                resultDt.Columns.Add(billExportField.Fieldname);
            }

            for (int i = 0; i < orderIdList.Count; i++)
            {
                // An id that loads no order is skipped and adds no row.
                var order = Session.GetEntityByKey<Bill_order>(orderIdList[i]);
                if (order == null)
                {
                    continue;
                }

                if (isExportOrder)
                {
                    GetData(order, null, ref resultDt);
                }
                else
                {
                    IList<Bill_orderProduct> orderProductList = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", orderIdList[i]);
                    if (orderProductList.Count > 0)
                    {
                        foreach (var orderProduct in orderProductList)
                        {
                            GetData(order, orderProduct, ref resultDt);
                        }
                    }
                }
            }

            return resultDt;
        }

        /// <summary>
        /// Appends exactly one row to resultDt. Each column's name selects the value written, and a
        /// name with no matching case leaves the cell DBNull. When billOrderProduct is null, values
        /// come from the order itself, so short title, price and adjust fee stay empty.
        /// </summary>
        public void GetData(Bill_order order, Bill_orderProduct billOrderProduct, ref System.Data.DataTable resultDt)
        {
            DataRow dr = resultDt.NewRow();
            foreach (DataColumn column in resultDt.Columns)
            {
                // resultData joins name, phone and district plus street with commas. Only the 加密数据
                // column uses it, and that column encrypts it.
                var receiverName = order.Receivername;
                string phone = string.Empty;
                // Receiverphone is used when it equals the mobile or is non-empty. Otherwise the
                // mobile is used, so an empty phone with a set mobile gives the mobile.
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
                var address = order.Receiverdistrict + order.Receiverstreetaddress;
                var resultData = receiverName + "," + phone + "," + address;

                string outerCode = string.Empty;
                string productName = string.Empty;
                string shortTitle = string.Empty;
                string productSellPropertys = string.Empty;
                int? nums = null;
                decimal? price = null;
                decimal? adjustFee = null;
                if (billOrderProduct != null)
                {
                    outerCode = billOrderProduct.Outercode;
                    productName = billOrderProduct.Productname;
                    shortTitle = billOrderProduct.Shorttitle;
                    productSellPropertys = billOrderProduct.Productsellproperty;
                    nums = billOrderProduct.Nums;
                    price = billOrderProduct.Price;
                    adjustFee = billOrderProduct.Adjustfee;
                }
                else
                {
                    outerCode = order.Outercode;
                    productName = order.Productname;
                    productSellPropertys = order.ProductSellPropertys;
                    nums = order.Nums;
                }
                // Cases are the Chinese display names. Renaming a field's Fieldname in the table
                // stops its column from being filled.
                switch (column.ColumnName)
                {
                    case "商家编码":
                        dr["商家编码"] = outerCode;
                        break;
                    case "商品名称":
                        dr["商品名称"] = productName;
                        break;
                    case "商品简称":
                        dr["商品简称"] = shortTitle;
                        break;
                    case "商品属性":
                        dr["商品属性"] = productSellPropertys;
                        break;
                    case "数量":
                        dr["数量"] = nums;
                        break;
                    case "单价":
                        dr["单价"] = price;
                        break;
                    case "调价":
                        dr["调价"] = adjustFee;
                        break;
                    case "商品价格":
                        dr["商品价格"] = price;
                        break;
                    case "货号":
                        dr["货号"] = outerCode;
                        break;
                    case "订单编号":
                        dr["订单编号"] = order.Ordercode;
                        break;
                    case "运费":
                        dr["运费"] = order.Postfee;
                        break;
                    case "实收款":
                        dr["实收款"] = order.Payment;
                        break;
                    case "运单号":
                        dr["运单号"] = order.Logisticsno;
                        break;
                    case "交易号":
                        dr["交易号"] = order.Tradecode;
                        break;
                    case "订单状态":
                        dr["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                        break;
                    case "卖家发货留言":
                        dr["卖家发货留言"] = order.Orderremark;
                        break;
                    case "收货人姓名":
                        var receiverName1 = order.Receivername;
                        if (!string.IsNullOrEmpty(receiverName1))
                        {
                            // Masking with start 1 and end 0 keeps the first character and stars
                            // the rest, so "ABC" becomes "A**". A single character gets "*"
                            // appended, so "A" becomes "A*".
                            if (receiverName1.Length > 2)
                            {
                                receiverName1 = ReplaceWithSpecialChar(receiverName1, 1, 0, '*');
                            }
                            else
                            {
                                receiverName1 = ReplaceWithSpecialChar(receiverName1, 1, 0, '*');
                            }
                        }
                        dr["收货人姓名"] = receiverName1;
                        break;
                    case "发票要求":
                        dr["发票要求"] = order.Invoicerequirement;
                        break;
                    case "买家昵称":
                        dr["买家昵称"] = order.Buyernick;
                        break;
                    case "收货人详细地址":
                        // The district stays readable. The street passes through ReplaceChar,
                        // which stars every Latin letter and digit, so "Room 12" becomes "****
                        // **".
                        dr["收货人详细地址"] = order.Receiverdistrict + ReplaceChar(order.Receiverstreetaddress, '*');
                        break;
                    case "物流公司名称":
                        dr["物流公司名称"] = order.Logisticscompany;
                        break;
                    case "发票类型":
                        dr["发票类型"] = order.Buyerselectedinvoicecategory;
                        break;
                    case "买家留言":
                        dr["买家留言"] = order.Buyermessage;
                        break;
                    case "收货人邮政编码":
                        dr["收货人邮政编码"] = order.Receiverzip;
                        break;
                    case "运输方式":
                        dr["运输方式"] = GetShipingTypeByCode(order.Shippingtype);
                        break;
                    case "发票抬头":
                        dr["发票抬头"] = order.Invoicename;
                        break;
                    case "买家电子邮箱":
                        dr["买家电子邮箱"] = order.Buyeremail;
                        break;
                    case "收货人手机电话":
                        var receiverPhone = string.Empty;
                        // Masking keeps the first two and last two characters, so "12345678"
                        // becomes "12****78". When phone and mobile differ, both are masked and
                        // joined with a comma.
                        if (order.Receiverphone == order.Receivermobile)
                        {
                            receiverPhone = ReplaceWithSpecialChar(order.Receiverphone, 2, 2, '*');
                        }
                        else
                        {
                            receiverPhone = ReplaceWithSpecialChar(order.Receiverphone, 2, 2, '*') + ","
                                            + ReplaceWithSpecialChar(order.Receivermobile, 2, 2, '*');
                        }

                        if (!string.IsNullOrEmpty(receiverPhone))
                        {
                            receiverPhone = ReplaceWithSpecialChar(receiverPhone, 2, 2, '*');
                        }
                        // Trimming commas removes the separator left when one of the two numbers
                        // is empty and masks to "".
                        dr["收货人手机电话"] = receiverPhone.TrimStart(',').TrimEnd(',');
                        break;
                    case "配送服务":
                        dr["配送服务"] = string.Empty;
                        break;
                    case "发票信息":
                        dr["发票信息"] = order.Invoiceinformation;
                        break;
                    case "买家联系电话":
                        var buyerPhone = order.Buyerphone;
                        if (!string.IsNullOrEmpty(buyerPhone))
                        {
                            buyerPhone = ReplaceWithSpecialChar(buyerPhone, 2, 2, '*');
                        }
                        dr["买家联系电话"] = buyerPhone;
                        break;
                    case "收货人所在地区":
                        dr["收货人所在地区"] = order.Receiverdistrict;
                        break;
                    case "下单时间":
                        dr["下单时间"] = order.Tradetime;
                        break;
                    case "付款时间":
                        dr["付款时间"] = order.Paytime;
                        break;
                    case "发货时间":
                        dr["发货时间"] = ConvertDate(order.Deliverytime);
                        break;
                    case "打印时间":
                        dr["打印时间"] = ConvertDate(order.Logisticsprinttime);
                        break;
                    case "店铺名称":
                        var shop = ToolServer.ShopData.GetShopById(order.Shopid);
                        // A missing shop leaves the shop name empty.
                        dr["店铺名称"] = shop != null ? shop.Name : string.Empty;
                        break;
                    case "付款方式":
                        // The payment type value is turned into a display name by PayTypeGetter.
                        dr["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                        break;
                    case "收件人区":
                        // A district id of 0 means no location, and the cell stays empty. A failed
                        // lookup also leaves it empty.
                        if (order.Receiverdistrictid != 0)
                        {
                            var distance = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                            if (distance != null)
                            {
                                dr["收件人区"] = distance.District;
                            }
                        }
                        break;
                    case "收件人市":
                        if (order.Receiverdistrictid != 0)
                        {
                            var distance = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                            if (distance != null)
                            {
                                // The city is the District of the receiver district's parent
                                // record.
                                var dis = ToolServer.BaseData.GetDistrictById(distance.Parentid);
                                if (dis != null)
                                {
                                    dr["收件人市"] = dis.District;
                                }
                            }
                        }
                        break;
                    case "收件人省":
                        if (order.Receiverdistrictid != 0)
                        {
                            var distance = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                            if (distance != null)
                            {
                                var dis = ToolServer.BaseData.GetDistrictById(distance.Parentid);
                                if (dis != null)
                                {
                                    // The province is read from the parent record's Parent value,
                                    // one level above the city.
                                    dr["收件人省"] = dis.Parent;
                                }
                            }
                        }
                        break;
                    case "已拆单单号":
                        // A null result means the tracking-number table is absent or has no row
                        // for this order code, and the cell stays empty.
                        var count = GetLogisticsNoCountByOrderCode(order.Ordercode);
                        if (count != null)
                        {
                            dr["已拆单单号"] = count.LogisticsNo;
                        }
                        break;
                    case "加密数据":
                        // Encrypts the comma-joined name, phone and address built at the top of
                        // the loop.
                        resultData = RijndaelCrypt.EncryptTo(resultData);
                        dr["加密数据"] = resultData;
                        break;
                    case "加密姓名":
                        dr["加密姓名"] = order.EncryptReceiverName;
                        break;
                    case "加密手机号":
                        dr["加密手机号"] = order.EncryptReceiverPhone;
                        break;
                    case "加密地址":
                        dr["加密地址"] = order.EncryptReceiverAddress;
                        break;
                    case "mailID":
                        var skhshop = ToolServer.ShopData.GetShopById(order.Shopid);
                        // Defaults to "0" when the shop is not found or its UserId is not
                        // positive.
                        var userId = "0";
                        if (skhshop != null && skhshop.UserId > 0)
                        {
                            userId = skhshop.UserId.ToString();
                        }

                        dr["mailID"] = userId;
                        break;
                    case "平台优惠金额":
                        // The discount and free-order amounts are read from the order's generic
                        // custom fields Buyercustom2, Buyercustom3 and Salercustom1.
                        dr["平台优惠金额"] = order.Buyercustom2;
                        break;
                    case "商家优惠金额":
                        dr["商家优惠金额"] = order.Buyercustom3;
                        break;
                    //团长免单金额
                    case "团长免单金额":
                        dr["团长免单金额"] = order.Salercustom1;
                        break;
                }
            }

            // The row is added only after every column has been visited. A partially filled row
            // still gets added, with its unmatched cells left as DBNull.
            resultDt.Rows.Add(dr);
        }

        //获取运输类型
        private string GetShipingTypeByCode(int typeCode)
        {
            // Shipping codes 0 to 4 map to fixed labels, and any other code gives an empty string.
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

        public DataTable GetWaitSendOrderTable(IList<int> orderIdList)
        {
            // Returns null for an empty id list, or when none of the ids load an order.
            if (orderIdList.Count == 0)
            {
                return null;
            }

            string orderIds = string.Empty;

            for (int i = 0; i < orderIdList.Count; i++)
            {
                // Builds a comma list for the IN clause. For example, ids 5 and 7 give "5,7,",
                // which is trimmed to "5,7" below.
                orderIds += orderIdList[i] + ",";
            }

            IList<Bill_exportField> fieldList = new List<Bill_exportField>();

            var orderCode = new Bill_exportField { Fieldname = "订单号", Fieldcode = "orderCode", Sortindex = 0 };
            fieldList.Add(orderCode);

            var logisticscompany = new Bill_exportField { Fieldname = "快递公司（必填）", Fieldcode = "logisticscompany", Sortindex = 1 };
            fieldList.Add(logisticscompany);

            var logisticsno = new Bill_exportField { Fieldname = "快递单号", Fieldcode = "logisticsno", Sortindex = 2 };
            fieldList.Add(logisticsno);

            if (fieldList.Count <= 0)
            {
                return null;
            }

            // Rows follow the order the query returns, not the order of orderIdList. A repeated id
            // still matches one order and yields one row.
            IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>(" id in (" + orderIds.TrimEnd(',') + ")");
            if (orderList.Count <= 0)
            {
                return null;
            }

            var resultDt = new DataTable();

            foreach (var billExportField in fieldList)
            {
                resultDt.Columns.Add(billExportField.Fieldname);
            }

            for (int j = 0; j < orderList.Count; j++)
            {
                DataRow dr = resultDt.NewRow();
                foreach (DataColumn column in resultDt.Columns)
                {
                    switch (column.ColumnName)
                    {
                        case "订单号":
                            dr["订单号"] = orderList[j].Ordercode;
                            break;
                        case "快递公司（必填）":
                            // Converts the order's courier id into the courier used by system 26.
                            // No match leaves the required courier cell empty.
                            var shipCompanySys = ToolServer.BaseData.ConvertShipCompanyBySysId(orderList[j].Logisticscompanyid, 26);
                            if (shipCompanySys != null)
                            {
                                dr["快递公司（必填）"] = shipCompanySys.Name;
                            }
                            break;
                        case "快递单号":
                            dr["快递单号"] = orderList[j].Logisticsno;
                            break;
                    }
                }
                resultDt.Rows.Add(dr);
            }

            return resultDt;
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            Bill_LogisticsNoCount logisticsNoCount = null;
            // Checks INFORMATION_SCHEMA first, so a database without the bill_LogisticsNoCount
            // table returns null instead of querying a missing table.
            string sqlStr = string.Format("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'");
            if (Session.ExecuteScalarToInt(sqlStr) > 0)
            {
                // Returns the first row whose ordercode matches, or null.
                logisticsNoCount = Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
            }
            return logisticsNoCount;
        }

        private string ConvertDate(DateTime? now)
        {
            // Null gives an empty string. A year of 0001, the DateTime default, also gives empty.
            // Any other value is formatted as "yyyy-MM-dd HH:mm:ss".
            if (!now.HasValue)
                return "";
            return now.Value.ToString("yyyy") == "0001" ? "" : now.Value.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        ///     替换为*
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startLen"></param>
        /// <param name="endLen"></param>
        /// <param name="specialChar"></param>
        /// <returns></returns>
        private static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            // Keeps the first startLen and last endLen characters and replaces the middle with
            // specialChar. Null, empty, or already starred values skip masking. If startLen plus
            // endLen exceeds the length, the value is unchanged. Exceptions are logged, and the
            // value is returned as it stood.
            try
            {
                if (!string.IsNullOrEmpty(value) && !value.Contains("*"))
                {
                    if (value.Length > 1)
                    {
                        // For "12345678" with 2 and 2, replaceLen is 4, and the four middle
                        // characters become stars.
                        var replaceLen = value.Length - startLen - endLen;
                        if (replaceLen >= 0)
                        {
                            var strOld = value.Substring(startLen, replaceLen);
                            var strNew = string.Empty;
                            for (var i = 0; i < strOld.Length; i++)
                            {
                                strNew += specialChar;
                            }

                            if (strOld.Length > 0)
                            {
                                // Only the middle part at startLen is masked, e.g. "1212" with 1,1 masks
                                // "21" and gives "1**2".
                                value = value.Substring(0, startLen) + strNew + value.Substring(startLen + strOld.Length);
                            }
                        }
                    }
                    else
                    {
                        // A single character cannot be split, so one star is appended instead.
                        value = value + "*";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("转换字符*失败，原因：" + ex);
            }
            // Apostrophes are removed from every result, masked or not, and null comes back as an
            // empty string.
            return (value ?? string.Empty).Replace("'", "");
        }

        //替换特殊字符
        private static string ReplaceChar(string text, char replaceChar)
        {
            // Null text becomes empty. Every ASCII letter, in either case, and every digit becomes
            // '*' before each character is checked by Mathing.
            string srcstring = Regex.Replace(Regex.Replace(text ?? string.Empty, "[a-z]", "*", RegexOptions.IgnoreCase), "[0-9]",
                "*", RegexOptions.IgnoreCase);
            var target = new StringBuilder();
            foreach (var _char in srcstring)
            {
                if (Mathing(_char))
                {
                    target.Append(replaceChar);
                }
                else
                {
                    target.Append(_char);
                }
            }
            return target.ToString();
        }

        private static bool Mathing(char _char)
        {
            char[] specialChar = { };
            var mathing = false;

            foreach (var c in specialChar)
            {
                if (c == _char)
                {
                    mathing = true;
                    break;
                }
            }

            return mathing;
        }
    }
}
