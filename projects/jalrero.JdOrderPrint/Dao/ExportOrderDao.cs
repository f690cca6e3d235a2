/*
 * Builds a spreadsheet-style DataTable of JD orders for export and maintains the table of export
 * columns that drives it. GetExportOrderTable reads the enabled columns in sort order, loads the
 * requested orders, and writes one row per order product. Orders whose shop's user name appears in
 * the "ExportShop" config list first get their receiver phones decrypted through the JD
 * mobile-list API. All other orders have names, addresses and phones masked with '*'. After the
 * table is built, SaveLog records the exported order codes per shop in batches of up to 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;

using RenrafenDataUtil;
using Renrafen.CommonUtil;

using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.Common;

using BeltaRel.request.order;
using BeltaRel.response.order;
using BeltaRel.domain.order;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.Dao
{
    /// <summary>
    /// 导出订单
    /// </summary>
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        /// <summary>
        /// 组合内部调用编号
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 获取所有导出字段
        /// </summary>
        /// <returns>IList<Trade_ExportField></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            // The "1=1" filter matches every row, so all export fields come back, both enabled and
            // hidden, ordered by sortIndex.
            return this.Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }

        /// <summary>
        /// 保存导出字段
        /// </summary>
        /// <param name="hiddenFieldList">需隐藏的字段集合</param>
        /// <param name="choosedFieldList">已选择的字段集合</param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField bill_exportField = null;
            // Hidden fields are written before chosen ones. A field id present in both lists
            // therefore ends up enabled with the position it holds in the chosen list.
            if (hiddenFieldList.Count > 0)
            {
                foreach (Bill_exportField field in hiddenFieldList)
                {
                    // Each field is reloaded by its key, and only Sortindex and Canexport are
                    // changed. Any other properties on the passed objects are not saved.
                    bill_exportField = this.Session.GetEntityByKey<Bill_exportField>(field.Id);
                    bill_exportField.Sortindex = 0;
                    bill_exportField.Canexport = false;
                    this.Session.UpdateByKey(bill_exportField);
                }
            }

            if (choosedFieldList.Count > 0)
            {
                foreach (Bill_exportField field in choosedFieldList)
                {
                    bill_exportField = this.Session.GetEntityByKey<Bill_exportField>(field.Id);
                    // Sort positions are 1-based and follow the chosen list's order. For example,
                    // the third chosen field gets Sortindex 3, while hidden fields all share 0.
                    bill_exportField.Sortindex = choosedFieldList.IndexOf(field) + 1;
                    bill_exportField.Canexport = true;
                    this.Session.UpdateByKey(bill_exportField);
                }
            }
        }

        /// <summary>
        /// 获取导出订单数据
        /// </summary>
        /// <param name="orderIdList">订单编号集合</param>
        /// <returns>DataTable</returns>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            // An empty id list returns null rather than an empty table, so callers must check for
            // null. The same applies when no field is enabled or no order matches.
            if (orderIdList.Count == 0)
            {
                return null;
            }

            // This builds a comma-separated id list for the SQL IN clause. For example, ids 3, 7
            // and 9 give "3,7,9,", and the trailing comma is trimmed below. The ids are ints, so
            // only digits and commas reach the SQL text.
            string orderIds = string.Empty;
            foreach (var item in orderIdList)
            {
                orderIds += item.ToString() + ",";
            }

            //订单导出字段
            IList<Bill_exportField> fieldList = this.Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");

            // Only fields with canExport=1 become columns, in sortIndex order. The column order of
            // the result is the order saved by SaveExportField.
            if (fieldList.Count <= 0)
            {
                return null;
            }

            // Orders come back in whatever order the database returns them for the IN filter, not
            // the order of orderIdList. Ids with no matching row are simply absent.
            IList<Bill_order> orderLists= this.Session.GetEntityListByWhere<Bill_order>(" id in (" + orderIds.TrimEnd(',') + ")");

            if (orderLists.Count <= 0)
            {
                return null;
            }

            //整体的数据绑定
            DataTable exportTable = new DataTable();
            foreach (Bill_exportField field in fieldList)
            {
                // Column names are taken verbatim from Fieldname and must equal a case label in
                // the switch below. A column whose name matches no case stays DBNull in every row.
                exportTable.Columns.Add(field.Fieldname);
            }

            //一淘店铺用户ID
            string[] userStrs = ToolServer.ConfigData.GetSysConfig("AppConfig", "JalreroJD", "ExportShop", "").Split(',');

            //这里开始绑定 导出订单数据
            DataRow exportDataRow = null;
            foreach (Bill_order bOrder in orderLists)
            {
                // True unless the shop's user name is in the configured ExportShop list. While it
                // stays true, the receiver name, address and phone columns and the buyer phone
                // column are masked with '*'.
                bool IsTaobao = true;
                // The shop is looked up for every order, and its Username is trimmed and compared
                // with each trimmed entry of the config list.
                Sys_shop shop = ToolServer.ShopData.GetShopById(bOrder.Shopid);
                foreach (string str in userStrs)
                {
                    if (str.Trim() == shop.Username.Trim())
                    {
                        IsTaobao = false;

                        //获取一单的解密信息
                        string ErrorMsg = string.Empty;
                        // Decryption overwrites Receiverphone and Receivermobile on bOrder in
                        // place, so the phone column below reads the decrypted values. The boolean
                        // result and the error message are not checked, so the row is built
                        // whether or not decryption succeeded.
                        this.GetOneOrderDecrypt(bOrder, ref ErrorMsg);

                        break;
                    }
                }

                //添加订单商品到导出表
                IList<Bill_orderProduct> orderProductList = this.Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", bOrder.Id);
                // Rows are per product, not per order. An order with three products yields three
                // rows that repeat the order-level values such as freight and payment, and an
                // order with no products yields no row.
                if (orderProductList.Count > 0)
                {
                    foreach (Bill_orderProduct orderProduct in orderProductList)
                    {
                        // For each product, a fresh row is filled column by column, and only the
                        // enabled columns are visited.
                        exportDataRow = exportTable.NewRow();
                        foreach (DataColumn col in exportTable.Columns)
                        {
                            string fieldName = col.ColumnName;
                            // Each case writes exactly one column. Order-level values come from
                            // bOrder, and item-level values come from orderProduct.
                            switch (fieldName)
                            {
                                #region
                                case "订单编号":
                                    {
                                        exportDataRow["订单编号"] = bOrder.Ordercode;
                                        break;
                                    }
                                case "商家编码":
                                    {
                                        // The SKU outer code is preferred. The item's outer code
                                        // is used only when the SKU code is null or empty.
                                        if(!string.IsNullOrEmpty(orderProduct.Skuoutercode))
                                        {
                                            exportDataRow["商家编码"] = orderProduct.Skuoutercode;
                                        }
                                        else
                                        {
                                             exportDataRow["商家编码"] = orderProduct.Outercode;
                                        }
                                       
                                        break;
                                    }
                                case "商品名称":
                                    {
                                        exportDataRow["商品名称"] = orderProduct.Productname;
                                        break;
                                    }

                                case "商品简称":
                                    {
                                        exportDataRow["商品简称"] = orderProduct.Shorttitle;
                                        break;
                                    }
                                case "商品属性":
                                    {
                                        exportDataRow["商品属性"] = orderProduct.Productsellproperty;
                                        break;
                                    }
                                case "数量":
                                    {
                                        exportDataRow["数量"] = orderProduct.Nums;
                                        break;
                                    }
                                case "单价":
                                    {
                                        exportDataRow["单价"] = orderProduct.Price;
                                        break;
                                    }
                                case "调价":
                                    {
                                        exportDataRow["调价"] = orderProduct.Adjustfee;
                                        break;
                                    }
                                // Freight and the received amount are order totals, so every
                                // product row of a multi-item order carries the same figure.
                                case "运费":
                                    {
                                        exportDataRow["运费"] = bOrder.Postfee;
                                        break;
                                    }
                                case "实收款":
                                    {
                                        exportDataRow["实收款"] = bOrder.Payment;
                                        break;
                                    }
                                case "运单号":
                                    {
                                        exportDataRow["运单号"] = bOrder.Logisticsno;
                                        break;
                                    }
                                case "交易号":
                                    {
                                        exportDataRow["交易号"] = bOrder.Tradecode;
                                        break;
                                    }
                                case "优惠信息":
                                    {
                                        exportDataRow["优惠信息"] = bOrder.OtherCouponPrice;
                                        break;
                                    }
                                case "订单状态":
                                    {
                                        // The numeric order state is turned into display text by
                                        // OrderStateGetter.
                                        exportDataRow["订单状态"] = OrderStateGetter.GetOrderStateByState(bOrder.State);
                                        break;
                                    }
                                case "卖家发货留言":
                                    {
                                        exportDataRow["卖家发货留言"] = bOrder.Orderremark;
                                        break;
                                    }
                                case "收货人姓名":
                                    {
                                        // The name is masked from the second character onward. For
                                        // example, "张三丰" (length 3) gives startLen 1 and endLen 0,
                                        // masking the 2 characters after the first to produce
                                        // "张**". "李四" becomes "李*", and a one-character name such
                                        // as "王" gets a '*' appended to become "王*".
                                        if (IsTaobao)
                                        {
                                            string receiverNickName = bOrder.Receivername;
                                            if (!string.IsNullOrEmpty(receiverNickName))
                                            {
                                                if (receiverNickName.Length > 2)
                                                {
                                                    // Both branches call the masking with the same
                                                    // arguments, so names of every length are masked the
                                                    // same way.
                                                    receiverNickName = ReplaceWithSpecialChar(receiverNickName, 1, 0, '*');
                                                }
                                                else
                                                {
                                                    receiverNickName = ReplaceWithSpecialChar(receiverNickName, 1, 0, '*');
                                                }
                                            }

                                            exportDataRow["收货人姓名"] = receiverNickName;
                                        }
                                        else
                                        {
                                            exportDataRow["收货人姓名"] = bOrder.Receivername;
                                        }
                                        break;
                                    }
                                case "发票要求":
                                    {
                                        exportDataRow["发票要求"] = bOrder.Invoicerequirement;
                                        break;
                                    }
                                case "买家昵称":
                                    {
                                        exportDataRow["买家昵称"] = bOrder.Buyernick;
                                        break;
                                    }
                                case "收货人详细地址":
                                    {
                                        if (IsTaobao)
                                        {
                                            // Only the street part is masked, and the district
                                            // stays readable. ReplaceChar turns ASCII letters and
                                            // digits into '*'. For example, "中山路12号B座" becomes
                                            // "中山路**号*座", while the Chinese characters are kept.
                                            exportDataRow["收货人详细地址"] = bOrder.Receiverdistrict + ReplaceChar(bOrder.Receiverstreetaddress, '*');
                                        }
                                        else
                                        {
                                            exportDataRow["收货人详细地址"] = bOrder.Receiverdistrict + bOrder.Receiverstreetaddress;
                                        }
                                        break;
                                    }
                                case "物流公司名称":
                                    {
                                        exportDataRow["物流公司名称"] = bOrder.Logisticscompany;
                                        break;
                                    }
                                case "发票类型":
                                    {
                                        exportDataRow["发票类型"] = bOrder.Buyerselectedinvoicecategory;
                                        break;
                                    }
                                case "买家留言":
                                    {
                                        exportDataRow["买家留言"] = bOrder.Buyermessage;
                                        break;
                                    }
                                case "收货人邮政编码":
                                    {
                                        exportDataRow["收货人邮政编码"] = bOrder.Receiverzip;
                                        break;
                                    }
                                case "运输方式":
                                    {
                                        exportDataRow["运输方式"] = GetShipingTypeByCode(bOrder.Shippingtype);
                                        break;
                                    }
                                case "发票抬头":
                                    {
                                        exportDataRow["发票抬头"] = bOrder.Invoicename;
                                        break;
                                    }
                                case "买家电子邮箱":
                                    {
                                        exportDataRow["买家电子邮箱"] = bOrder.Buyeremail;
                                        break;
                                    }
                                case "收货人手机电话":
                                    {
                                        if (IsTaobao)
                                        {
                                            string phoneStr = string.Empty;
                                            if (bOrder.Receiverphone == bOrder.Receivermobile)
                                            {
                                                // Each number keeps its first 2 and last 2
                                                // characters. For example, "13812345678" gives
                                                // templength 11-2-2=7, masking "8123456" to produce
                                                // "13*******78".
                                                phoneStr = ReplaceWithSpecialChar(bOrder.Receiverphone,  2, 2, '*');
                                            }
                                            else
                                            {
                                                // When the two numbers differ, they are masked
                                                // separately and joined with a comma. A null or
                                                // empty number masks to "", which leaves a leading
                                                // or trailing comma that is trimmed below.
                                                phoneStr = ReplaceWithSpecialChar(bOrder.Receiverphone, 2, 2, '*') + "," + ReplaceWithSpecialChar(bOrder.Receivermobile, 2, 2, '*');
                                            }

                                            if (!string.IsNullOrEmpty(phoneStr))
                                            {
                                                // This second masking leaves an already masked
                                                // string unchanged, because ReplaceWithSpecialChar
                                                // skips any value that contains '*'. It changes only
                                                // a string that had no '*', such as a number of 4 or
                                                // fewer characters.
                                                phoneStr = ReplaceWithSpecialChar(phoneStr, 2, 2, '*');
                                            }
                                            // Trimming commas covers the case where one of the two
                                            // numbers was empty. For example, "13*******78,"
                                            // becomes "13*******78".
                                            exportDataRow["收货人手机电话"] = phoneStr.TrimStart(',').TrimEnd(',');
                                        }
                                        else
                                        {
                                            string phoneStr = string.Empty;
                                            // In the decrypted path, the numbers are written
                                            // unmasked, and identical phone and mobile values are
                                            // written once instead of twice.
                                            if (bOrder.Receiverphone == bOrder.Receivermobile)
                                            {
                                                phoneStr = bOrder.Receiverphone;
                                            }
                                            else
                                            {
                                                phoneStr = bOrder.Receiverphone + "," + bOrder.Receivermobile;
                                            }
                                            exportDataRow["收货人手机电话"] = phoneStr.TrimStart(',').TrimEnd(',');
                                        }
                                        break;
                                    }
                                case "配送服务":
                                    {
                                        exportDataRow["配送服务"] = string.Empty;
                                        break;
                                    }
                                case "发票信息":
                                    {
                                        exportDataRow["发票信息"] = bOrder.Invoiceinformation;
                                        break;
                                    }
                                case "买家联系电话":
                                    {
                                        if (IsTaobao)
                                        {
                                            string buyerphoneStr = bOrder.Buyerphone;

                                            if (!string.IsNullOrEmpty(buyerphoneStr))
                                            {
                                                // The buyer's phone gets the same keep-2-at-each-end
                                                // masking as the receiver's phone. Null or empty
                                                // values are written as they are.
                                                buyerphoneStr = ReplaceWithSpecialChar(buyerphoneStr, 2, 2, '*');
                                            }
                                            exportDataRow["买家联系电话"] = buyerphoneStr;
                                        }
                                        else
                                        {
                                            exportDataRow["买家联系电话"] = bOrder.Buyerphone;
                                        }
                                        break;
                                    }
                                case "收货人所在地区":
                                    {
                                        exportDataRow["收货人所在地区"] = bOrder.Receiverdistrict;
                                        break;
                                    }
                                case "下单时间":
                                    {
                                        exportDataRow["下单时间"] = bOrder.Tradetime;
                                        break;
                                    }
                                case "付款时间":
                                    {
                                        exportDataRow["付款时间"] = bOrder.Paytime;
                                        break;
                                    }
                                case "发货时间":
                                    {
                                        exportDataRow["发货时间"] = bOrder.Deliverytime;
                                        break;
                                    }
                                case "店铺名称":
                                    {
                                        // The shop is looked up again here by the order's Shopid,
                                        // so it is the same shop already used for the decryption
                                        // check.
                                        Sys_shop shops = ToolServer.ShopData.GetShopById(bOrder.Shopid);
                                        exportDataRow["店铺名称"] = shops.Name;
                                        break;
                                    }
                                case "付款方式":
                                    {
                                        // The payment account type is converted to an int and
                                        // mapped to its display name by PayTypeGetter.
                                        exportDataRow["付款方式"] = jalrero.JdOrderPrint.DbEntity.Enum.PayTypeGetter.GetOrderStateNameByValue(DataConvert.ToInt(bOrder.Payacounttype));
                                        break;
                                    }
                                #endregion

                            }
                        }
                        // The row is added only after all enabled columns have been visited for
                        // this product.
                        exportTable.Rows.Add(exportDataRow);
                    }
                }
            }
            

            string url = "导出京东订单";
            // Logging happens only after the whole table has been built. An early null return
            // above therefore writes no log.
            SaveLog(orderLists, url);
            return exportTable;

        }
 
        #region 数据导出处理业务方法
        /// <summary>
        /// Groups the exported orders by shop, then writes one Sys_sysLog per batch of up to 100
        /// order codes per shop. For example, 250 orders for one shop produce logs of 100, 100 and
        /// 50 codes.
        /// </summary>
        private void SaveLog(IList<Bill_order> trades, string url)
        {
            Dictionary<int, IList<Bill_order>> shopOrders = new Dictionary<int, IList<Bill_order>>();

            //根据店铺分类订单号
            foreach (Bill_order order in trades)
            {
                // Orders are grouped by Shopid while keeping their list order, so each log lists
                // codes in the order the database returned them.
                if (shopOrders.ContainsKey(order.Shopid))
                {
                    shopOrders[order.Shopid].Add(order);
                }
                else
                {
                    shopOrders.Add(order.Shopid, new List<Bill_order>() { order });
                }
            }

            //分
            foreach (int key in shopOrders.Keys)
            {
                if (shopOrders[key] == null || shopOrders[key].Count <= 0)
                {
                    continue;
                }

                // index is 1-based, so index % 100 == 0 closes a batch after every 100th order of
                // the shop.
                int index = 1;
                string orderCodes = string.Empty;
                foreach (Bill_order order in shopOrders[key])
                {
                    orderCodes = orderCodes + order.Ordercode + ",";

                    // A full batch of 100 is logged and the code buffer is cleared. With exactly
                    // 200 orders, the 200th order hits this branch, so the final-order branch
                    // below is not also taken and no empty log is written.
                    if (index % 100 == 0)
                    {
                        Sys_sysLog syslog = new Sys_sysLog();
                        Sys_shop shop = ToolServer.ShopData.GetShopById(shopOrders[key][0].Shopid);
                        syslog.Userid = shop.Username;
                        syslog.Url = url;
                        syslog.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        syslog.Tradeids = orderCodes.Trim(',');
                        syslog.Method = "export";
                        syslog.TouchFiles = "";
                        syslog.ShopId = shop.Id;
                        syslog.Userip = shop.Id.ToString();
                        syslog.Ati = "jd";
                        ToolServer.ShopData.AddNewLog(syslog);
                        orderCodes = string.Empty;
                    }
                    else if (index == shopOrders[key].Count)
                    {
                        // The remaining codes are logged at the shop's last order when the count
                        // is not a multiple of 100. For example, orders 201 to 250 form the last
                        // log.
                        Sys_sysLog syslog = new Sys_sysLog();
                        Sys_shop shop = ToolServer.ShopData.GetShopById(shopOrders[key][0].Shopid);
                        syslog.Userid = shop.Username;
                        syslog.Url = url;
                        syslog.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        syslog.Tradeids = orderCodes.Trim(',');
                        syslog.Method = "export";
                        syslog.TouchFiles = "";
                        syslog.ShopId = shop.Id;
                        syslog.Userip = shop.Id.ToString();
                        syslog.Ati = "jd";
                        ToolServer.ShopData.AddNewLog(syslog);
                    }
                    ++index;
                }
            }
        }

        /// <summary>
        /// Maps the shipping type code to display text for the "运输方式" column.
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
                // Any code outside 0 to 4 exports as an empty cell.
                default:
                    return "";
            }

        }
        #endregion



        /// <summary> 
        /// 将值的指定内部特殊字符替换为"*"。 
        /// <param name="value">待替换的值</param> 
        /// <param name="startLen">指定开始从第几个字符改起</param> 
        /// <param name="endLen">指定结束于倒数第几个字符</param> 
        /// <param name="specialChar">特殊字符</param> 
        /// </summary> 
        /// <returns>替换后的值</returns> 
        private static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            // Masks the middle of value, keeping startLen characters at the front and endLen at
            // the back. The result is used by the name, phone and buyer-phone columns.
            try
            {
                // A value that already contains '*' is treated as masked and returned unchanged.
                // This is what makes repeated masking of the same string stop after the first
                // pass.
                if (!string.IsNullOrEmpty(value) && !value.Contains("*"))
                {
                    // A single-character value cannot keep any visible character while also
                    // showing a mask, so one '*' is appended instead. For example, "王" becomes
                    // "王*".
                    if (value.Length > 1)
                    {
                        // templength is the count of characters to hide. For example, length 11
                        // with 2 and 2 gives 7, and length 3 with 1 and 0 gives 2.
                        int templength = value.Length - startLen - endLen;
                        // A negative templength means the kept ends overlap, and the value is
                        // returned unmasked. For example, "abc" with startLen 2 and endLen 2 gives
                        // -1.
                        if (templength >= 0)
                        {
                            string toBeReplaceStr = value.Substring(startLen, templength);
                            string specialStr = string.Empty;
                            for (int i = 0; i < toBeReplaceStr.Length; i++)
                            {
                                specialStr += specialChar.ToString();
                            }
                            // When templength is 0, the substring is empty, and string.Replace
                            // throws on an empty oldValue. The check therefore skips the
                            // replacement, and a 4-character value with 2 and 2 comes back
                            // unmasked.
                            if (toBeReplaceStr.Length > 0)
                            {
                                value = value.Replace(toBeReplaceStr, specialStr);
                            }
                        }
                    }
                    else
                    {
                        // For the length-1 case, one '*' is appended, and the original character
                        // is kept.
                        value = value + "*";
                    }
                }


            }
            catch (Exception ex)
            {
                // A failure while masking is logged, and the value is returned as it stood at that
                // point rather than rethrown.
                Log.WriteLog("转换字符*失败，原因：" + ex);
            }
            // Single quotes are stripped from every result, including values that were not masked.
            // A null value yields an empty string.
            value = (value ?? string.Empty).Replace("'", "");
            return value;
        }

        #region 加*

        /// <summary>
        /// 将非数字变成*
        /// </summary>
        /// <param name="text"></param>
        /// <param name="replaceChar"></param>
        /// <returns></returns>
        private static string ReplaceChar(string text, char replaceChar)
        {
            // Every ASCII letter, case-insensitive, and every digit is replaced by '*'. All other
            // characters are kept, including Chinese characters, spaces and punctuation.
            string temp = Regex.Replace(Regex.Replace((text), @"[a-z]", "*", RegexOptions.IgnoreCase), @"[0-9]", "*", RegexOptions.IgnoreCase);
            StringBuilder sb = new StringBuilder();
            foreach (char c in temp.ToCharArray())
            {
                char output = c;
                if (Mathing(c))
                {
                    output = replaceChar;
                }
                sb.Append(output);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Matchings the specified _char.
        /// </summary>
        /// <param name="_char">The _char.</param>
        /// <returns></returns>
        private static bool Mathing(char _char)
        {
            char[] chars = new char[] { };
            bool result = false;
            foreach (char c in chars)
            {
                if (c == _char)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 获取一个订单信息解密
        /// </summary>
        /// <param name="order">订单信息</param>
        /// <param name="ErrorMsg">错误信息</param>
        /// <returns>解密成功返回true 否则返回错误信息</returns>
        public bool GetOneOrderDecrypt(Bill_order order, ref string ErrorMsg)
        {
            // The single order is wrapped in a one-item list so the list-based decryption can be
            // reused. Changes made by GetOrderListDecrypt land on the same order object.
            IList<Bill_order> orderlist = new List<Bill_order>() { order };
            ErrorMsg = string.Empty;

            return this.GetOrderListDecrypt(ref orderlist, ref ErrorMsg);
        }

        /// <summary>
        /// 解密列表订单
        /// </summary>
        /// <param name="orderList">订单列表</param>
        /// <param name="ErrorMsg">错误信息</param>
        /// <returns>解密成功返回true 否则返回错误信息</returns>
        public bool GetOrderListDecrypt(ref IList<Bill_order> orderList, ref string ErrorMsg)
        {
            ErrorMsg = string.Empty;
            int shopId = 0;
            bool isSuccess = false;
            try
            {
                // A null or empty list returns false with an empty ErrorMsg, and no API call is
                // made.
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                //获取店铺Id
                shopId = orderList[0].Shopid;

                // This collects, as longs, the order codes that still carry desensitized phone
                // values. Only these orders are sent to the API.
                List<long> orderIdList = new List<long>();
                for (int i = 0; i < orderList.Count; i++)
                {
                    //已解密或不需要解密的设置为true
                    if (!string.IsNullOrEmpty(orderList[i].DesenMobile) || !string.IsNullOrEmpty(orderList[i].DesenTelephone))
                    {
                        // Orders sent for decryption start with IsDecrypt false. They are set to
                        // true only if the response holds data for their order code.
                        orderList[i].IsDecrypt = false;
                        orderIdList.Add(DataConvert.ToLong(orderList[i].Ordercode));
                        continue;
                    }
                    else
                    {
                        orderList[i].IsDecrypt = true;
                    }
                }
                //都解密过或者不需要解密
                if (orderIdList.Count <= 0)
                {
                    // When no order needs the API call, every order is marked decrypted and the
                    // method reports success.
                    ErrorMsg = string.Empty;
                    foreach (var item in orderList)
                    {
                        item.IsDecrypt = true;
                    }
                    return true;
                }

                // Every order code goes into one request. The API call uses the first order's
                // shop, so the list is expected to hold orders of a single shop, as
                // GetOrderListDecryptData provides.
                OrderGetMobileListRequest req = new OrderGetMobileListRequest();
                req.appName = SysHelper.appName;
                req.orderId = orderIdList.ToArray();

                // A null response, a transport error or a non-"0" error code returns false.
                // ErrorMsg carries the platform message only when a response object exists.
                OrderGetMobileListResponse response = ToolServer.JD.Order.OrderGetMobileList(req, shopId);
                if (response == null || response.IsError || response.ErrCode != "0")
                {
                    if (response != null)
                    {
                        ErrorMsg = response.ErrMsg; //京东错误信息
                    }
                    return false;
                }

                // An inner result code other than 200 is logged and returns false. Code 409
                // replaces the message with the "解密次数已用完" text.
                if (response.result.code != 200)
                {
                    ErrorMsg = response.result.message;
                    Log.WriteLog(response.result.message);
                    if (response.result.code == 409)
                    {
                        ErrorMsg = "解密次数已用完";
                    }
                    return false;
                }
                // Success is recorded before the data is merged. If the merge below throws, the
                // exception is logged and the method still returns true.
                isSuccess = true;
                Dictionary<string, GetMobileListOrderSensitiveModel> dicDecryptOrder = response.result.data;
                // Each returned key is matched against Ordercode as a string, and the first order
                // with that code takes the decrypted values.
                foreach (string key in dicDecryptOrder.Keys)
                {
                    foreach (var itemOrder in orderList)
                    {
                        // A key with a null model is skipped, so the matching order keeps
                        // IsDecrypt false and its old phone values.
                        if (itemOrder.Ordercode == key)
                        {
                            GetMobileListOrderSensitiveModel decryptOrder = dicDecryptOrder[key];
                            if (decryptOrder != null)
                            {
                                itemOrder.IsDecrypt = true;
                                //收货人
                                itemOrder.Receiverphone = decryptOrder.customerPhone;
                                //备用联系方式
                                itemOrder.Receivermobile = decryptOrder.consMobilePhone;
                                break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("收件人信息解密报错，原因：" + ex);
            }
            return isSuccess;
        }

        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="orderlist">解密前的订单列表</param>
        /// <returns>解密后的列表</returns>
        private IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist)
        {
            // Groups the orders by shop, splits each shop's orders into blocks of 20, and decrypts
            // each block with one GetOrderListDecrypt call.
            IList<Bill_order> errorOrderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> shopOrders = new Dictionary<int, IList<Bill_order>>();
            foreach (Bill_order billorder in orderlist)
            {
                if (!shopOrders.ContainsKey(billorder.Shopid))
                {
                    shopOrders[billorder.Shopid] = new List<Bill_order>();
                }
                shopOrders[billorder.Shopid].Add(billorder);
            }

            // The grouping keeps each API call within a single shop, which matches
            // GetOrderListDecrypt taking its shop id from the first order.
            foreach (KeyValuePair<int, IList<Bill_order>> keyValue in shopOrders)
            {
                // For example, 45 orders of one shop give blocks of 20, 20 and 5, and each block
                // becomes one request.
                IList<IList<Bill_order>> listBlock = this.GetBlockList<Bill_order>(keyValue.Value, 20);

                foreach (IList<Bill_order> list in listBlock)
                {
                    string ErrorMsg = string.Empty;
                    IList<Bill_order> middleList = list;
                    // A failed block is only logged, and processing continues with the next block.
                    if (!this.GetOrderListDecrypt(ref middleList, ref ErrorMsg))
                    {
                        Log.WriteLog("解密失败!" + ErrorMsg);
                    }

                    // Orders still marked IsDecrypt false after their block are collected once
                    // each into errorOrderList.
                    foreach (Bill_order item in middleList)
                    {
                        if (!item.IsDecrypt && !errorOrderList.Contains(item))
                        {
                            errorOrderList.Add(item);
                        }
                    }
                }
            }

            // The input list is returned as is. Decrypted values were written into its order
            // objects in place.
            return orderlist;
        }

        /// <summary>
        /// 将源集合按数量分块
        /// </summary>
        /// <typeparam name="T">T对象</typeparam>
        /// <param name="list">需拆分的集合</param>
        /// <param name="blockSize">分块大小</param>
        /// <returns>固定的集合</returns>
        private IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Blocks are never smaller than 20. For example, a request for blocks of 5 is raised
            // to 20.
            blockSize = blockSize < 20 ? 20 : blockSize;
            // A list no longer than the block size comes back as its own single block, as the same
            // list instance rather than a copy.
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> result = new List<IList<T>>();
            IList<T> tempList = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                tempList.Add(list[i]);
                // A block closes after every blockSize-th item. For example, with 45 items and
                // size 20, blocks close at i=19 and i=39.
                if ((i + 1) % blockSize == 0 && i > 0 && tempList.Count > 0)
                {
                    result.Add(tempList);
                    tempList = new List<T>();
                }

                // The last item flushes any partial block, such as the final 5 of 45. When the
                // count is an exact multiple, the buffer is already empty and no empty block is
                // added.
                if (i == list.Count - 1 && tempList.Count > 0)
                {
                    result.Add(tempList);
                }
            }
            return result;
        }

    }
}
