/*
 * Reads order data and turns it into DataTables for export. The stored export fields carry a sort
 * index and an export flag; the flagged ones become the columns of GetExportOrderTable, which
 * writes one row per product line and masks receiver and buyer contact data unless the order's
 * shop is on a configured allow-list. SaveExportField writes the user's column choice back, so its
 * numbering sets the export's column order. GetWaitSendOrderTable builds a fixed three-column
 * sheet of order code, shipping company and tracking number. All database work uses the Session
 * inherited from CommonBaseDao, so CommonData.ToolCode must be set before any method runs.
 */
using System;
using Renrafen.DataUtil;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.Enum;



namespace jalrero.DDDDOrderPrint.Dao
{
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public string ToolCode { get; set; }
        //获取所有导出字段信息
        public IList<Bill_exportField> GetAllExportField()
        {
            // 1=1 matches every row, so the string acts as a bare ORDER BY, and hidden fields are
            // returned along with exported ones.
            return Session.GetEntityListByWhere<Bill_exportField>(string.Format("1=1 order by sortIndex"));
        }

        //保存导出字段的设置信息
        public void  SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList) 
        {
            // Each field is reloaded by Id and only Sortindex and Canexport are changed, so its
            // other stored values are kept. Hidden fields get index 0 and are switched off. Chosen
            // fields are numbered from 1 in list order, which GetExportOrderTable then uses as
            // column order.
            Bill_exportField entity = null;
            if (hiddenFieldList.Count > 0)
            {
                foreach (Bill_exportField exportField in hiddenFieldList)
                {
                    entity = Session.GetEntityByKey<Bill_exportField>(exportField.Id);
                    entity.Sortindex = 0;
                    entity.Canexport = false;
                    Session.UpdateByKey<Bill_exportField>(entity);
                }
            }
            // Chosen fields are written after hidden ones, so a field present in both lists ends
            // up exported.
            if (choosedFieldList.Count > 0) 
            {
                foreach (Bill_exportField exportField in choosedFieldList)
                {
                    entity = Session.GetEntityByKey<Bill_exportField>(exportField.Id);
                    // For example, the third chosen field gets Sortindex 3. Position comes from
                    // IndexOf, so an item listed twice gets its first position both times.
                    entity.Sortindex =choosedFieldList.IndexOf(exportField)+1;
                    entity.Canexport = true;
                    Session.UpdateByKey<Bill_exportField>(entity);
                }
            }
        }

        //生成导出列表
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            // An empty id list yields null rather than an empty table, so callers must check for
            // null.
            if (orderIdList.Count == 0)
            {
                return null;
            }

            // Each order stays masked unless its shop's UserId appears in the PDDExportWhiteName
            // config list. With no shops, or with an empty setting, masking stays on.
            bool isWhiteName = false;
            List<string> whiteUserIds = new List<string>();
            // Only shops returned for this system id set are checked against the allow-list.
            int[] sysIds = new int[] {57};
            IList<Sys_shop> shopList = ToolServer.ShopData.GetShopsBySys(sysIds);
            // The setting is a comma-separated list of shop UserIds. Entries are compared as exact
            // strings with no trimming, so a space after a comma prevents a match.
            string whiteName = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDExportWhiteName", "");
            foreach (Sys_shop shop in shopList)
            {
                // An empty setting ends the loop at the first shop, before any UserId is
                // collected.
                if (string.IsNullOrEmpty(whiteName))
                {
                    isWhiteName = false;
                    break;
                }
                string[] tempWhiteNameList = whiteName.Split(',');
                foreach (string userId in tempWhiteNameList)
                {
                    // A match unmasks buyer data only for orders of shops with this UserId.
                    if (shop.UserId.ToString() == userId)
                    {
                        whiteUserIds.Add(userId);
                        break;
                    }
                }
                if (isWhiteName)
                {
                    break;
                }
            }

            // Columns come from fields with canExport=1 in sortIndex order. The fields appended
            // below always follow the user's chosen columns.
            IList<Bill_exportField> fieldList = Session.GetEntityListByWhere<Bill_exportField>(string.Format(" canExport=1 order by sortIndex"));
            {
                Bill_exportField ef = new Bill_exportField();
                ef.Fieldname = "收件人省";
                ef.Fieldcode = "Province";
                fieldList.Add(ef);

                ef = new Bill_exportField();
                ef.Fieldname = "收件人市";
                ef.Fieldcode = "City";
                fieldList.Add(ef);

                ef = new Bill_exportField();
                ef.Fieldname = "收件人区";
                ef.Fieldcode = "Town";
                fieldList.Add(ef);

                ef = new Bill_exportField();
                ef.Fieldname = "已拆单单号";
                ef.Fieldcode = "SplitCode";
                fieldList.Add(ef);

                // The encrypted contact column is filled only for masked orders, so
                // allow-listed shops get plain data without it.
                if (!isWhiteName)
                {
                    ef = new Bill_exportField();
                    ef.Fieldname = "加密数据";
                    ef.Fieldcode = "EncryptData";
                    fieldList.Add(ef);
                }

                if (fieldList.Count <= 0)
                {
                    return null;
                }
              

                /* 表头 */
                DataTable table = new DataTable();
                foreach (Bill_exportField fieldInfo in fieldList)
                {
                    // DataTable rejects a repeated column name with DuplicateNameException. A
                    // stored export field whose Fieldname equals an appended one, such as 收件人省,
                    // would therefore stop the export here.
                    table.Columns.Add(fieldInfo.Fieldname);
                }


                {
                    /* 遍历每个订单 */
                    for (int i = 0; i < orderIdList.Count; i++)
                    {
                        // Ids with no matching order are skipped, so the table can describe fewer
                        // orders than were requested.
                        Bill_order order = Session.GetEntityByKey<Bill_order>(orderIdList[i]);
                        if (order == null)
                        {
                            continue;
                        }
                        Sys_shop orderShop = ToolServer.ShopData.GetShopById(order.Shopid);
                        // Masking is decided per order, not per table: each row follows its own
                        // shop's UserId. An order whose shop is not found stays masked.
                        isWhiteName = orderShop != null && whiteUserIds.Contains(orderShop.UserId.ToString());



                        // Each product line becomes its own row, and order-level values such as
                        // postage and payment repeat on every row of that order. An order with no
                        // products adds no row.
                        IList<Bill_orderProduct> productList = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}",orderIdList[i]);
                        if (productList.Count <= 0)
                        {
                            continue;
                        }
                        {
                            foreach (Bill_orderProduct product in productList)
                            {
                                DataRow dr = table.NewRow();

                                foreach (DataColumn columnInfo in table.Columns)
                                {
                                    // These values are rebuilt for every column but read only by
                                    // the 加密数据 case. The phone is the shared value when phone and
                                    // mobile match, otherwise the phone if present, else the
                                    // mobile.
                                    string name = order.Receivername; //收件人姓名
                                    string phone = string.Empty; //收件人手机或电话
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
                                    string address = order.Receiverdistrict + order.Receiverstreetaddress;
                                    string encryptData = name + "," + phone + "," + address;

                                    // Cells are matched by the column's display name. A field
                                    // whose Fieldname matches no case stays blank through default.
                                    switch (columnInfo.ColumnName)
                                    {
                                        case "订单编号":
                                            dr["订单编号"] = order.Ordercode;
                                            break;
                                        case "商家编码":
                                            dr["商家编码"] = product.Outercode;
                                            break;
                                        case "商品名称":
                                            dr["商品名称"] = product.Productname;
                                            break;
                                        case "商品简称":
                                            dr["商品简称"] = product.Shorttitle;
                                            break;
                                        case "商品属性":
                                            dr["商品属性"] = product.Productsellproperty;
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
                                            if (isWhiteName)
                                            {
                                                dr["收货人姓名"] = order.Receivername;
                                            }
                                            else
                                            {
                                                string editReceiverName = order.Receivername;
                                                if (!string.IsNullOrEmpty(editReceiverName))
                                                {
                                                    // Either branch keeps only the first character: a
                                                    // three-letter name ABC becomes A**, and a single
                                                    // character X becomes X*.
                                                    if (editReceiverName.Length >2)
                                                    {
                                                        editReceiverName = ReplaceWithSpecialChar(editReceiverName, 1, 0, '*');
                                                    }
                                                    else
                                                    {
                                                        editReceiverName = ReplaceWithSpecialChar(editReceiverName, 1, 0, '*');
                                                    }
                                                }
                                                dr["收货人姓名"] = editReceiverName;
                                            }
                                            break;
                                        case "发票要求":
                                            dr["发票要求"] = order.Invoicerequirement;
                                            break;
                                        case "买家昵称":
                                            dr["买家昵称"] = order.Buyernick;
                                            break;
                                        case "收货人详细地址":
                                            string editStreetaddress = order.Receiverdistrict + order.Receiverstreetaddress;
                                            if (isWhiteName)
                                            {
                                                dr["收货人详细地址"] = editStreetaddress;
                                            }
                                            else
                                            {
                                                // Keeps the first 9 characters and stars the rest.
                                                // Addresses of 2 to 9 characters pass through
                                                // unchanged because no middle part is left to mask.
                                                dr["收货人详细地址"] = ReplaceWithSpecialChar(editStreetaddress, 9, 0, '*');
                                            }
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
                                            // When phone and mobile differ they are joined with a
                                            // comma. An empty part leaves a leading or trailing
                                            // comma, which the Trim calls remove after masking.
                                            string realPhoneNum = string.Empty;
                                            if (order.Receiverphone == order.Receivermobile)
                                            {
                                                realPhoneNum = order.Receiverphone;
                                            }
                                            else
                                            {
                                                realPhoneNum = order.Receiverphone + "," + order.Receivermobile;
                                            }
                                            if (isWhiteName)
                                            {
                                                dr["收货人手机电话"] = realPhoneNum.TrimStart(',').TrimEnd(',');
                                            }
                                            else
                                            {
                                                if (!string.IsNullOrEmpty(realPhoneNum))
                                                {
                                                    // Example: with an empty phone and mobile
                                                    // 12345678901, the 12-character string ,12345678901
                                                    // keeps its first 4 and last 4 characters. That
                                                    // gives ,123****8901, and trimming the comma leaves
                                                    // 123****8901.
                                                    realPhoneNum = ReplaceWithSpecialChar(realPhoneNum, 4, 4, '*');
                                                }
                                                dr["收货人手机电话"] = realPhoneNum.TrimStart(',').TrimEnd(',');
                                            }
                                            break;
                                        case "配送服务":
                                            dr["配送服务"] = string.Empty;
                                            break;
                                        case "发票信息":
                                            dr["发票信息"] = order.Invoiceinformation;
                                            break;
                                        case "买家联系电话":
                                            if (isWhiteName)
                                            {
                                                dr["买家联系电话"] = order.Buyerphone;
                                            }
                                            else
                                            {
                                                string realBuyerPhoneNum = order.Buyerphone;
                                                if (!string.IsNullOrEmpty(realBuyerPhoneNum))
                                                {
                                                    // Keeps 4 characters at each end. Numbers of 2 to 8
                                                    // characters have no middle left to mask and pass
                                                    // through unchanged.
                                                    realBuyerPhoneNum = ReplaceWithSpecialChar(realBuyerPhoneNum, 4, 4, '*');
                                                }
                                                dr["买家联系电话"] = realBuyerPhoneNum;
                                            }
                                            break;
                                        case "收货人所在地区":
                                            if (isWhiteName)
                                            {
                                                dr["收货人所在地区"] = order.Receiverdistrict;
                                            }
                                            else
                                            {
                                                // The same 9-character rule as the detailed address
                                                // applies, so short district names are not masked.
                                                dr["收货人所在地区"] = ReplaceWithSpecialChar(order.Receiverdistrict, 9, 0, '*');
                                            }
                                            break;
                                        case "下单时间":
                                            dr["下单时间"] = order.Tradetime;
                                            break;
                                        case "商品价格":
                                            dr["商品价格"] = product.Price;
                                            break;
                                        case "货号":
                                            dr["货号"] = product.Outercode;
                                            break;
                                        case "付款时间":
                                            dr["付款时间"] = order.Paytime;
                                            break;
                                        case "发货时间":
                                            dr["发货时间"] = order.Deliverytime;
                                            break;
                                        case "打印时间":
                                            dr["打印时间"] = order.Logisticsprinttime;
                                            break;
                                        case "店铺名称":
                                            Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                                            dr["店铺名称"] = shop.Name;
                                            break;
                                        case "付款方式":
                                            dr["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                                            break;
                                        case "收件人区":
                                            if (order.Receiverdistrictid == 0)
                                            {
                                                // continue here leaves the switch and moves to the
                                                // next column. An order without a district id gets a
                                                // blank cell instead of an error, and the same holds
                                                // for every lookup below that returns null.
                                                continue;
                                            }
                                            Sys_sysDistrict districtTown = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                                            if (districtTown == null)
                                            {
                                                continue;
                                            }
                                            if (isWhiteName)
                                            {
                                                dr["收件人区"] = districtTown.District;
                                            }
                                            else
                                            {
                                                // Masking keeps one leading character of the
                                                // district name, so a three-character name shows one
                                                // character and two stars.
                                                dr["收件人区"] = ReplaceWithSpecialChar(districtTown.District, 1, 0, '*');
                                            }
                                            break;
                                        case "收件人市":
                                            if (order.Receiverdistrictid == 0)
                                            {
                                                continue;
                                            }
                                            Sys_sysDistrict districtCity = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                                            if(districtCity == null)
                                            {                                                
                                                continue;
                                            }
                                            // The city is taken as the parent record of the
                                            // order's district.
                                            Sys_sysDistrict cityParent=ToolServer.BaseData.GetDistrictById(districtCity.Parentid);
                                            if (cityParent == null)
                                            {
                                                continue;
                                            }
                                            dr["收件人市"] = cityParent.District;
                                            break;
                                        case "收件人省":
                                            if (order.Receiverdistrictid == 0)
                                            {
                                                continue;
                                            }
                                            
                                            Sys_sysDistrict district = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                                            if (district == null)
                                            {
                                                continue;
                                            }
                                            Sys_sysDistrict provinceParent = ToolServer.BaseData.GetDistrictById(district.Parentid);
                                            if (provinceParent == null)
                                            {
                                                continue;
                                            }
                                            dr["收件人省"] = provinceParent.Parent;
                                            break;
                                        case "已拆单单号":
                                            // Runs per product row, costing a table-existence
                                            // query plus a lookup each time. A missing table or
                                            // record leaves the cell blank.
                                            Bill_LogisticsNoCount logisticsNoCount =  GetLogisticsNoCountByOrderCode(order.Ordercode);
                                            if (logisticsNoCount == null)
                                            {
                                                continue;
                                            }
                                            dr["已拆单单号"] = logisticsNoCount.LogisticsNo;
                                            break;
                                        case "加密数据":
                                            if (isWhiteName)
                                            {
                                                break;
                                            }
                                            // The plain value is name, phone and address joined
                                            // with commas, such as N,P,A. That string is passed to
                                            // RijndaelCrypt.EncryptTo with no masking applied
                                            // first.
                                            encryptData = RijndaelCrypt.EncryptTo(encryptData);
                                            dr["加密数据"] = encryptData;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                table.Rows.Add(dr);
                            }
                        }
                    }
                    // Orders are visited in orderIdList order, so rows follow the caller's id
                    // order.
                    return table;
                }
            }

        }

        private string GetShipingTypeByCode(int typeCode)
        {
            // Codes 0 to 4 map to fixed labels; any other code gives an empty string.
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
            if (orderIdList.Count == 0)
            {
                return null;
            }
            string orderId = string.Empty;
            for (int i = 0; i < orderIdList.Count; i++)
            {
                // For ids 3, 5 and 9 this builds 3,5,9, and the trailing comma is trimmed at query
                // time, giving the filter id in (3,5,9).
                orderId += orderIdList[i].ToString() + ",";
            }
            /* 表头信息 */
            IList<Bill_exportField> fieldList = new List<Bill_exportField>();
            // These three columns are fixed. Fieldcode and Sortindex are set, but only Fieldname
            // is read, as both column header and switch key.
            Bill_exportField ef = new Bill_exportField();
            ef.Fieldname = "订单号";
            ef.Fieldcode = "orderCode";
            ef.Sortindex = 0;
            fieldList.Add(ef);

            ef = new Bill_exportField();
            ef.Fieldname = "快递公司（必填）";
            ef.Fieldcode = "logisticscompany";
            ef.Sortindex = 1;
            fieldList.Add(ef);

            ef = new Bill_exportField();
            ef.Fieldname = "快递单号";
            ef.Fieldcode = "logisticsno";
            ef.Sortindex = 2;
            fieldList.Add(ef);

            if (fieldList.Count <= 0)
            {
                return null;
            }

            /* 查询所有订单信息 */
            IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>(" id in (" + orderId.TrimEnd(',') + ")");
            // No matching orders yields null, as an empty id list does.
            if (orderList.Count <= 0)
            {
                return null;
            }

            /* 表头 */
            DataTable table = new DataTable();
            foreach (Bill_exportField fieldInfo in fieldList)
            {
                table.Columns.Add(fieldInfo.Fieldname);
            }            
                
             /* 遍历每个订单 */
                for (int i = 0; i < orderList.Count; i++)
                {
                    // Rows follow the order the query returns, which can differ from orderIdList
                    // because no ORDER BY is given.
                    DataRow dr = table.NewRow();
                    foreach (DataColumn columnInfo in table.Columns)
                    {
                        switch (columnInfo.ColumnName)
                        {
                            case "订单号":
                                dr["订单号"] = orderList[i].Ordercode;
                                break;
                            case "快递公司（必填）":
                                // The order's company id is converted through ToolServer.BaseData
                                // for system id 26. If no company comes back, continue moves to
                                // the next column and leaves the required company cell blank.
                                Sys_sysShipCompany spCompanys = ToolServer.BaseData.ConvertShipCompanyBySysId(orderList[i].Logisticscompanyid, 26);
                                if (spCompanys == null)
                                {
                                    continue;
                                }
                                dr["快递公司（必填）"] = spCompanys.Name;
                                break;
                            case "快递单号":
                                dr["快递单号"] = orderList[i].Logisticsno;
                                break;
                            default:
                                break;
                        }
                    }
                    table.Rows.Add(dr);
                }
                return table;
        }

       public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            // INFORMATION_SCHEMA.TABLES is checked first, so a database without
            // bill_LogisticsNoCount returns null instead of failing the query. Otherwise the first
            // row with this order code is returned, or null if there is none.
            Bill_LogisticsNoCount logisticsNoCount = null;
            {
                string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
                int resultSet = Session.ExecuteScalarToInt(sql);
                if (resultSet > 0)
                {
                    logisticsNoCount = Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
                }
            }
            return logisticsNoCount;
        }

       private static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
       {
           // Keeps startLen leading and endLen trailing characters and replaces each middle
           // character with specialChar. For example, 1234567890 with 3 and 2 gives 123*****90. A
           // value no longer than startLen plus endLen is returned unmasked.
           try
           {
               // The check looks for '*' whatever specialChar is, so a value that already holds a
               // star is not masked again. Null and empty values are also left alone.
               if (!string.IsNullOrEmpty(value) && !value.Contains("*")) {
                   if (value.Length > 1) {
                       int startIndex = value.Length - startLen - endLen;
                       if (startIndex >= 0) {
                           string replacedStr = value.Substring(startLen, startIndex);
                           string nullStr=string.Empty ;
                           for (int i = 0; i < replacedStr.Length; i++)
                           {
                               nullStr = nullStr + specialChar;
                           }
                           if(replacedStr.Length > 0)
                           {
                               // Only the middle part at startLen is masked.
                               value=value.Substring(0, startLen) + nullStr + value.Substring(startLen + replacedStr.Length);
                           }
                       }
                   }
                   else
                   {
                       // A one-character value cannot keep a prefix and mask the rest, so '*' is
                       // appended instead, regardless of specialChar.
                       value += "*";
                   }
               }
           }
           catch (Exception ex)
           {
               // After a failure the value continues unmasked to the quote removal below.
               Log.WriteLog("转换字符*失败，原因：" + ex);
           }
           if (value == null)
           {
               return value;
           }
           // Single quotes are stripped from every non-null result, masked or not, so a'b becomes
           // ab.
           return value.Replace("'","");
       }
    }
}
