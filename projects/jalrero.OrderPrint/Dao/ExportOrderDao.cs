/*
 * Keeps the list of export columns with their order and enabled flag, and builds a DataTable of
 * orders from it. The builder writes one row per order product, in the stored column order, and
 * always adds a per-product total column. Receiver names, phone numbers and street addresses are
 * partly replaced with '*' as rows are filled. SaveExportField writes the Sortindex and Canexport
 * values that GetExportOrderTable reads.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using Renrafen.CommonUtil;
using System.Data;
using jalrero.OrderPrint.DbEntity.Enum;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.Dao
{
    public class ExportOrderDao:CommonBaseDao, IExportOrderDao
    {
        /// <summary>
        /// 工具栏编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 获取所有的以导出字段
        /// </summary>
        /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            // "1=1" is a where clause that matches every row, so all fields come back sorted by
            // sortIndex.
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }

        /// <summary>
        /// 保存以导出字段
        /// </summary>
        /// <param name="hiddenFieldList"></param>
        /// <param name="choosedFieldList"></param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            // Each field is re-read by key and only Sortindex and Canexport are changed, so other
            // columns keep their stored values whatever the caller's copies hold. Hidden fields go
            // to 0 and false. Chosen fields get 1-based positions, so a chosen list [A, B, C]
            // stores 1, 2 and 3.
            Bill_exportField exportField = null;
            if (hiddenFieldList.Count > 0)
            {
                foreach (var field in hiddenFieldList)
                {
                    exportField = Session.GetEntityByKey<Bill_exportField>(field.Id);
                    exportField.Sortindex = 0;
                    exportField.Canexport = false;
                    Session.UpdateByKey(exportField);
                }
            }
            // The chosen pass runs after the hidden pass, so a field that is in both lists ends up
            // exportable.
            if (choosedFieldList.Count > 0)
            {
                foreach (var field in choosedFieldList)
                {
                    exportField = this.Session.GetEntityByKey<Bill_exportField>(field.Id);
                    // IndexOf returns the first matching entry, so an entry listed twice gets the
                    // position of its first appearance.
                    exportField.Sortindex = choosedFieldList.IndexOf(field) + 1;
                    exportField.Canexport = true;
                    Session.UpdateByKey(exportField);
                }
            }
        }

        /// <summary>
        /// 获取要导出的数据
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            // Both an empty id list and having no exportable field return null rather than an
            // empty table, so callers must handle null.
            if (orderIdList.Count == 0)
            {
                return null;
            }
            var fieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            if (fieldList.Count <= 0)
                return null;
            var exportOrderTable = new DataTable();
            foreach (var field in fieldList)
            {
                exportOrderTable.Columns.Add(field.Fieldname);
            }
            // The total column is added even when it is not configured, so every exported table
            // carries Price × Nums for each row.
            if (!exportOrderTable.Columns.Contains("商品总价"))
                exportOrderTable.Columns.Add("商品总价");
            for (var i = 0; i < orderIdList.Count; i++)
            {
                var order = Session.GetEntityByKey<Bill_order>(orderIdList[i]);
                // A missing order, or an order with no products, adds no rows.
                if (order == null)
                    continue;
                var productList = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", orderIdList[i]);
                if (productList.Count <= 0)
                    continue;
                // Declared inside the order loop, so it resets for each order. The payment amount
                // is written only on that order's first product row, and later rows leave that
                // cell empty. An order with three products therefore shows its payment once.
                var hasReceiver = true;
                foreach (var product in productList)
                {
                    var productDr = exportOrderTable.NewRow();
                    // Cells are filled by column name. A column whose name matches no case stays
                    // DBNull.
                    foreach (DataColumn dc in exportOrderTable.Columns)
                    {
                        switch (dc.ColumnName)
                        {
                            case "订单编号":
                                productDr["订单编号"] = order.Ordercode;
                                break;
                            case "商家编码":
                                productDr["商家编码"] = product.Outercode;
                                break;
                            case "商品名称":
                                productDr["商品名称"] = product.Productname;
                                break;
                            case "商品简称":
                                productDr["商品简称"] = product.Shorttitle;
                                break;
                            case "商品属性":
                                productDr["商品属性"] = product.Productsellproperty;
                                break;
                            case "数量":
                                productDr["数量"] = product.Nums;
                                break;
                            case "单价":
                                productDr["单价"] = product.Price;
                                break;
                            case "调价":
                                productDr["调价"] = product.Adjustfee;
                                break;
                            case "运费":
                                productDr["运费"] = order.Postfee;
                                break;
                            case "实收款":
                                if (!hasReceiver) break;
                                hasReceiver = false;
                                productDr["实收款"] = order.Payment;
                                break;
                            case "运单号":
                                productDr["运单号"] = order.Logisticsno;
                                break;
                            case "交易号":
                                productDr["交易号"] = order.Tradecode;
                                break;
                            case "订单状态":
                                productDr["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                                break;
                            case "卖家发货留言":
                                productDr["卖家发货留言"] = order.Orderremark;
                                break;
                            case "收货人姓名":
                                var receivername = order.Receivername;
                                if (!string.IsNullOrEmpty(receivername))
                                {
                                    // Names longer than two characters keep their first and last
                                    // character, so "ABCD" becomes "A**D". Two-character names
                                    // keep the first, so "AB" becomes "A*". A one-character name
                                    // gets a '*' appended inside ReplaceWithSpecialChar, so "A"
                                    // becomes "A*".
                                    if (receivername.Length > 2)
                                    {
                                        receivername = ReplaceWithSpecialChar(receivername, 1, 1, '*');

                                    }
                                    else
                                    {
                                        receivername =
                                        ReplaceWithSpecialChar(receivername, 1, 0, '*');
                                    }
                                }
                                productDr["收货人姓名"] = receivername;
                                break;
                            case "发票要求":
                                productDr["发票要求"] = order.Invoicerequirement;
                                break;
                            case "买家昵称":
                                productDr["买家昵称"] = order.Buyernick;
                                break;
                            case "收货人详细地址":
                                // The district stays readable, while every digit and letter in the
                                // street address is starred.
                                productDr["收货人详细地址"] = order.Receiverdistrict + ConverData(order.Receiverstreetaddress);
                                break;
                            case "物流公司名称":
                                productDr["物流公司名称"] = order.Logisticscompany;
                                break;
                            case "发票类型":
                                productDr["发票类型"] = order.Buyerselectedinvoicecategory;
                                break;
                            case "买家留言":
                                productDr["买家留言"] = order.Buyermessage;
                                break;
                            case "收货人邮政编码":
                                productDr["收货人邮政编码"] = order.Receiverzip;
                                break;
                            case "运输方式":
                                productDr["运输方式"] = GetShipingTypeByCode(order.Shippingtype);
                                break;
                            case "发票抬头":
                                productDr["发票抬头"] = order.Invoicename;
                                break;
                            case "买家电子邮箱":
                                productDr["买家电子邮箱"] = order.Buyeremail;
                                break;
                            case "收货人手机电话":
                                var receiverMobile = string.Empty;
                                // When phone and mobile are equal, the number is shown once.
                                // Otherwise both are joined with a comma, and a null side leaves a
                                // bare comma that the trims at the end remove.
                                if (order.Receiverphone == order.Receivermobile)
                                {
                                    receiverMobile = order.Receiverphone ?? string.Empty;
                                }
                                else
                                {
                                    receiverMobile = order.Receiverphone + "," + order.Receivermobile;
                                }
                                if (!string.IsNullOrEmpty(receiverMobile))
                                {
                                    // The first 3 and last 4 characters stay visible. For example,
                                    // "12345678901" has a middle length of 11 − 3 − 4 = 4 and
                                    // becomes "123****8901". With two joined numbers, masking
                                    // applies to the whole combined string.
                                    receiverMobile = ReplaceWithSpecialChar(receiverMobile, 3, 4, '*');
                                }
                                productDr["收货人手机电话"] = receiverMobile.TrimStart(',').TrimEnd(',');
                                break;
                            case "配送服务":
                                productDr["配送服务"] = string.Empty;
                                break;
                            case "发票信息":
                                productDr["发票信息"] = order.Invoiceinformation;
                                break;
                            case "买家联系电话":
                                var buyerphone = order.Buyerphone;
                                if (!string.IsNullOrEmpty(buyerphone))
                                {
                                    buyerphone = ReplaceWithSpecialChar(buyerphone, 3, 4, '*');

                                }
                                productDr["买家联系电话"] = buyerphone;
                                break;
                            case "收货人所在地区":
                                productDr["收货人所在地区"] = order.Receiverdistrict;
                                break;
                            case "下单时间":
                                productDr["下单时间"] = order.Tradetime;
                                break;
                            case "商品价格":
                                productDr["商品价格"] = product.Price;
                                break;
                            case "商品总价":
                                // This per-product total is computed, not read from the order. For
                                // example, Price 2.5 with Nums 4 gives 10.
                                productDr["商品总价"] = product.Price * product.Nums;
                                break;
                            case "付款时间":
                                productDr["付款时间"] = order.Paytime;
                                break;
                            case "发货时间":
                                productDr["发货时间"] = order.Deliverytime;
                                break;
                            case "店铺名称":
                                // The shop name is looked up through ToolServer for every product
                                // row, not once per order.
                                var shop = ToolServer.ShopData.GetShopById(order.Shopid);
                                productDr["店铺名称"] = shop.Name;
                                break;
                            case "付款方式":
                                productDr["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                                break;
                        }
                    }
                    exportOrderTable.Rows.Add(productDr);
                }
            }
            return exportOrderTable;
        }

        /// <summary>
        /// 获取运输方式名称
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        string GetShipingTypeByCode(int typeCode)
        {
            // Maps a numeric shipping code to a display name. Codes outside 0 to 4 give an empty
            // string.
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
                default:
                    return "";
            }
        }

        /// <summary>
        /// 处理字符
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startLen"></param>
        /// <param name="endLen"></param>
        /// <param name="specialChar"></param>
        /// <returns></returns>
        static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            // A value that already contains '*' is left as is, so masked text is not masked again.
            // A one-character value gets a '*' appended. When startLen + endLen is at least the
            // length, the value is unchanged. The middle slice is replaced through string.Replace,
            // so every other occurrence of that same substring in the value is starred too.
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (!value.Contains("*"))
                    {
                        if (value.Length > 1)
                        {
                            var needLen = value.Length - startLen - endLen;
                            if (needLen > 0)
                            {
                                var searchChar = value.Substring(startLen, needLen);
                                var replaceChar = string.Empty;
                                for (var i = 0; i < searchChar.Length; i++)
                                {
                                    replaceChar += specialChar;
                                }
                                if (searchChar.Length > 0)
                                {
                                    value = value.Replace(searchChar, replaceChar);
                                }
                            }

                        }
                        else
                        {
                            value = value + "*";
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("转换字符*失败，原因：" + ex);
            }

            // Apostrophes are stripped from every result, masked or not.
            return value.Replace("'", "");
        }

        /// <summary>
        /// 处理数字母字就替换为*
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static string ConverData(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                // string.Replace changes every occurrence of a character at once, so repeated
                // characters are starred in one step. char.IsLower and char.IsUpper match only
                // cased letters, so characters without case pass through. For example, "Road 12"
                // becomes "**** **".
                var chars = data.ToCharArray();
                foreach (var item in chars)
                {
                    if (char.IsNumber(item) || char.IsLower(item) || char.IsUpper(item))
                    {
                        data = data.Replace(item, '*');
                    }
                }
            }
            return data;
        }

    }
}
