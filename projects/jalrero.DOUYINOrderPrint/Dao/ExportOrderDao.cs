/*
 * Builds DataTables of orders for export and keeps track of which export fields are enabled,
 * reading and writing through the base class's Session. Field choices are stored in
 * bill_exportField. SaveExportField writes each field's enabled flag and its 1-based position.
 * Both GetExportOrderTable overloads read the enabled fields back in that order, append six fixed
 * extra columns and add one row per product of each order, filling each cell by switching on the
 * column's display name. The id overload masks receiver and buyer contact data unless the order's
 * shop is listed in the ExportShop setting. In that case it passes the order to the decryption dao
 * instead. The order-list overload exports plain values and adds an error-message column taken
 * from the caller's orders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity.Enum;
using jalrero.DOUYINOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 导出订单Dao
    /// </summary>
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        /// <summary>
        /// Decryption helper supplied through the constructor. In this class it is called only by
        /// the id-based export, for orders whose shop is listed in the ExportShop setting.
        /// </summary>
        IEncryptAndDecryptDataDao _encryptAndDecryptDataDao;

        public string ToolCode { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="encryptAndDecryptDataDao"></param>
        public ExportOrderDao(IEncryptAndDecryptDataDao encryptAndDecryptDataDao)
        {
            _encryptAndDecryptDataDao = encryptAndDecryptDataDao;
        }

        #region IExportOrderDao  成员

        /// <summary>
        /// 获取能导出的所有字段
        /// </summary>
        /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            // The condition 1=1 matches every row, so only the order-by clause shapes the query.
            // All fields come back, enabled or not, in saved sortIndex order.
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }

        /// <summary>
        /// 保存选择的导出字段
        /// </summary>
        /// <param name="hiddenFieldList"></param>
        /// <param name="choosedFieldList"></param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField choosedField = null;
            // Hidden fields are written first and chosen fields second. A field that appears in
            // both lists therefore ends up enabled with the chosen list's position, because its
            // last update wins.
            if (hiddenFieldList.Count > 0)
            {
                foreach (Bill_exportField field in hiddenFieldList)
                {
                    // Each field is reloaded by Id, so only Sortindex and Canexport come from this
                    // method. Any other property changed on the caller's copy is not written to
                    // the database.
                    choosedField = Session.GetEntityByKey<Bill_exportField>(field.Id);
                    choosedField.Sortindex = 0;
                    choosedField.Canexport = false;
                    Session.UpdateByKey<Bill_exportField>(choosedField);
                }
            }
            if (choosedFieldList.Count > 0)
            {
                foreach (Bill_exportField field in choosedFieldList)
                {
                    choosedField = Session.GetEntityByKey<Bill_exportField>(field.Id);
                    // The stored position is the 1-based place IndexOf finds in the chosen list:
                    // the third entry gets sortIndex 3, while hidden fields get 0. The export
                    // methods order enabled fields by this value, which fixes the table's column
                    // order.
                    choosedField.Sortindex = choosedFieldList.IndexOf(field) + 1;
                    choosedField.Canexport = true;
                    Session.UpdateByKey<Bill_exportField>(choosedField);
                }
            }
        }

        /// <summary>
        /// 获取要导出Order
        /// </summary>
        /// <returns></returns>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {

            // An empty id list returns null rather than an empty table. The same happens later
            // when no fields are enabled or no orders are found, so callers must check for null.
            if (orderIdList.Count == 0)
            {
                return null;
            }
            #region order

            IList<Bill_exportField> chooseFieldList = null;

            // If the filtered query throws, the catch block reads every row, deletes all rows of
            // bill_exportField, inserts each one back with the current time as modifyTime, and
            // then runs the filtered query again.
            try
            {
                chooseFieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            }
            catch (Exception ex)
            {
                // This read names only fieldName, fieldCode, canExport and sortIndex. It has to
                // finish before the delete below, because the loop re-inserts from this in-memory
                // list.
                chooseFieldList = Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex", new object[0], new String[] { "fieldName", "fieldCode", "canExport", "sortIndex" });
                string sql = "delete from bill_exportField";
                Session.ExecuteNonQuery(sql);

                foreach (Bill_exportField item in chooseFieldList)
                {
                    // The statement is built as text, so the boolean flag is written as the number
                    // 1 or 0.
                    int canExport = 0;
                    if (item.Canexport)
                    {
                        canExport = 1;
                    }
                    // Text values pass through EscapeSqlText so a single quote inside a field name
                    // cannot end the literal. The numeric values are appended directly.
                    sql = "insert into bill_exportField(fieldName, fieldCode,canExport,sortIndex,modifyTime) values ('" + EscapeSqlText(item.Fieldname) + "','" + EscapeSqlText(item.Fieldcode) + "'," + canExport + "," + item.Sortindex + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    Session.ExecuteNonQuery(sql);
                }

                chooseFieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            }

            // With no enabled fields there are no columns to export, so null is returned before
            // any order is read.
            if (chooseFieldList.Count <= 0)
            {
                return null;
            }

            // Six columns are always appended after the enabled fields, in this order: Town, 平台Id,
            // 加密姓名, 加密手机号, 加密地址 and the import-only column. They are added only to the list held
            // here and are not saved by this method. An enabled field whose Fieldname repeats one
            // of these names would make Columns.Add below throw DuplicateNameException.
            Bill_exportField townField = new Bill_exportField();
            townField.Fieldname = "Town";
            townField.Fieldcode = "Town";
            chooseFieldList.Add(townField);

            Bill_exportField SysIdField = new Bill_exportField();
            SysIdField.Fieldname = "平台Id";
            SysIdField.Fieldcode = "SysId";
            chooseFieldList.Add(SysIdField);

            Bill_exportField EncryptReceiverNameId = new Bill_exportField();
            EncryptReceiverNameId.Fieldname = "加密姓名";
            EncryptReceiverNameId.Fieldcode = "SplitName";
            chooseFieldList.Add(EncryptReceiverNameId);

            Bill_exportField EncryptReceiverPhoneId = new Bill_exportField();
            EncryptReceiverPhoneId.Fieldname = "加密手机号";
            EncryptReceiverPhoneId.Fieldcode = "SplitPhone";
            chooseFieldList.Add(EncryptReceiverPhoneId);

            Bill_exportField EncryptReceiverAddressId = new Bill_exportField();
            EncryptReceiverAddressId.Fieldname = "加密地址";
            EncryptReceiverAddressId.Fieldcode = "SplitAddress";
            chooseFieldList.Add(EncryptReceiverAddressId);

            Bill_exportField ImportId = new Bill_exportField();
            // No case in the switch below matches this column, so its cell stays DBNull in every
            // row.
            ImportId.Fieldname = "无效列（仅用于导入）";
            ImportId.Fieldcode = "Import";
            chooseFieldList.Add(ImportId);

            IList<Bill_order> listBillOrders = new List<Bill_order>();

            // Orders are fetched with one query per id, in the order of orderIdList.
            // GetFristEntityByWhere yields the first match, and a null result fails the type test,
            // so unknown ids are skipped without error. An id listed twice exports the same order
            // twice.
            foreach (var item in orderIdList)
            {
                Bill_order billorder = Session.GetFristEntityByWhere<Bill_order>(" id={0}", item);
                if (billorder is Bill_order)
                {
                    listBillOrders.Add(billorder);
                }
            }
            // None of the ids matched an order, so no table is built.
            if (listBillOrders.Count <= 0)
            {
                return null;
            }
            #region tableAdaptership

            // Columns are named by Fieldname, the display text, not by Fieldcode. The switch below
            // matches on these names, so changing a field's Fieldname in the table stops its
            // column from being filled.
            DataTable retTable = new DataTable();
            foreach (Bill_exportField chooseField in chooseFieldList)
            {
                retTable.Columns.Add(chooseField.Fieldname);
            }

            //加密给的数据
            string[] exportShops = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "JalreroDouYin", "ExportShop", "").Split(',');

            //1.填表格对应的Item数据
            foreach (Bill_order order in listBillOrders)
            {
                // Masking is on by default. It is turned off only when one comma-separated entry
                // of the ExportShop setting equals the shop's Username or Name exactly, with no
                // trimming and case-sensitive. For example, the setting shopA,shopB and a shop
                // named shopB export plain values, while an entry written with a leading space
                // would not match.
                bool isEconde = true;

                //权限账号用户不加密
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                foreach (var item in exportShops)
                {
                    if (item == shop.Username || item == shop.Name)
                    {
                        isEconde = false;

                        string decryptData = string.Empty;
                        // The decrypted text returned through the ref parameter is discarded here;
                        // the order object is passed in so the call can fill it in place before
                        // the row values are read.
                        _encryptAndDecryptDataDao.GetOneOrderDecrypt(order, ref decryptData);
                        // The loop stops at the first match, so the decryption call runs at most
                        // once per order even when both Username and Name are listed.
                        break;
                    }
                }
                //获取拆单号

                Bill_LogisticsNoCount billLogisticsNoCount = Session.GetFristEntityByWhere<Bill_LogisticsNoCount>(" orderCode={0}", order.Ordercode);
                // This stays empty when no Bill_LogisticsNoCount row exists for the order code.
                // Only the first matching row's LogisticsNo is used.
                string lastLogisticsNo = string.Empty;
                if (billLogisticsNoCount is Bill_LogisticsNoCount)
                {
                    lastLogisticsNo = billLogisticsNoCount.LogisticsNo;
                }
                //获取订单对应商品
                IList<Bill_orderProduct> productList = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", order.Id);

                // An order with no product lines adds no rows, so an order that was found can
                // still be missing from the table.
                if (productList.Count > 0)
                {
                    //组成订单时，则合并 skuCodeKey相同的商品
                    Dictionary<string, Bill_orderProduct> dicProduct = new Dictionary<string, Bill_orderProduct>();

                    foreach (Bill_orderProduct product in productList)
                    {
                        // Products sharing an online SKU key collapse into one row: the count goes
                        // up by each duplicate line's Nums and the totals
                        // are summed. The first entity in the dictionary is modified in place.
                        if (dicProduct.ContainsKey(product.Skuonlinekey))
                        {
                            Bill_orderProduct orderProduct = dicProduct[product.Skuonlinekey];
                            orderProduct.Nums = orderProduct.Nums + product.Nums;
                            dicProduct[product.Skuonlinekey].Totalprice = dicProduct[product.Skuonlinekey].Totalprice + product.Totalprice;
                        }
                        else
                        {
                            dicProduct.Add(product.Skuonlinekey, product);
                        }
                    }

                    // The table gets one row per merged SKU group. Order-level values such as
                    // freight, payment and timestamps repeat on every row of the same order.
                    foreach (KeyValuePair<string, Bill_orderProduct> keyProduct in dicProduct)
                    {
                        Bill_orderProduct product = keyProduct.Value;

                        // NewRow gives a row with this table's columns, each DBNull until set.
                        // Columns without a matching case keep that value.
                        DataRow myRow = retTable.NewRow();

                        foreach (DataColumn chooseField in retTable.Columns)
                        {
                            string sysField = chooseField.ColumnName;
                            // Each column name is tested against fixed display names. A name with
                            // no case here, including one added to bill_exportField, is left
                            // empty.
                            switch (sysField)
                            {
                                case "Town":
                                    myRow["Town"] = order.ReceiverStreeName;
                                    break;
                                case "平台Id":
                                    // Every row gets the same current system id from SysHelper.
                                    myRow["平台Id"] = SysHelper.CurrSysId;
                                    break;
                                case "加密姓名":
                                    // The three encrypted columns copy the order's stored
                                    // encrypted values as they are, whether or not masking is on.
                                    myRow["加密姓名"] = order.EncryptReceiverName;
                                    break;
                                case "加密手机号":
                                    myRow["加密手机号"] = order.EncryptReceiverPhone;
                                    break;
                                case "加密地址":
                                    myRow["加密地址"] = order.EncryptReceiverAddress;
                                    break;
                                case "已拆单号":
                                    myRow["已拆单号"] = lastLogisticsNo;
                                    break;
                                case "订单编号":
                                    myRow["订单编号"] = order.Ordercode;
                                    break;
                                case "商家编码":
                                    myRow["商家编码"] = product.Outercode;
                                    break;
                                case "商品名称":
                                    myRow["商品名称"] = product.Productname;
                                    break;
                                case "商品简称":
                                    myRow["商品简称"] = product.Shorttitle;
                                    break;
                                case "商品属性":
                                    myRow["商品属性"] = product.Productsellproperty;
                                    break;
                                case "数量":
                                    myRow["数量"] = product.Nums;
                                    break;
                                case "单价":
                                    myRow["单价"] = product.Price;
                                    break;
                                case "调价":
                                    myRow["调价"] = product.Adjustfee;
                                    break;
                                case "运费":
                                    myRow["运费"] = order.Postfee;
                                    break;
                                case "实收款":
                                    myRow["实收款"] = order.Payment;
                                    break;
                                case "运单号":
                                    myRow["运单号"] = order.Logisticsno;
                                    break;
                                case "交易号":
                                    myRow["交易号"] = order.Tradecode;
                                    break;
                                case "订单状态":
                                    myRow["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                                    break;
                                case "卖家发货留言":
                                    myRow["卖家发货留言"] = order.Orderremark;
                                    break;
                                case "收货人姓名":
                                    // Name masking keeps the first character and stars the rest.
                                    // For example, 甲乙丙 becomes 甲**, the two-character 甲乙 becomes
                                    // 甲*, and a one-character name gets a star appended.
                                    if (isEconde)
                                    {
                                        string receiverName = order.Receivername;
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
                                        myRow["收货人姓名"] = receiverName;
                                    }
                                    else
                                    {
                                        myRow["收货人姓名"] = order.Receivername;
                                    }
                                    break;
                                case "发票要求":
                                    myRow["发票要求"] = order.Invoicerequirement;
                                    break;
                                case "买家昵称":
                                    myRow["买家昵称"] = order.Buyernick;
                                    break;
                                case "收货人详细地址":
                                    if (isEconde)
                                    {
                                        string address = string.Empty;
                                        // The district is kept. In the street part every ASCII
                                        // letter and digit becomes '*', so 某路88号A座 turns into
                                        // 某路**号*座, while Chinese characters stay readable.
                                        address = order.Receiverdistrict + ReplaceChar(order.Receiverstreetaddress, '*');
                                        myRow["收货人详细地址"] = address;
                                    }
                                    else
                                    {
                                        myRow["收货人详细地址"] = order.Receiverdistrict + order.Receiverstreetaddress;
                                    }
                                    break;
                                case "物流公司名称":
                                    myRow["物流公司名称"] = order.Logisticscompany;
                                    break;
                                case "发票类型":
                                    myRow["发票类型"] = order.Buyerselectedinvoicecategory;
                                    break;
                                case "买家留言":
                                    myRow["买家留言"] = order.Buyermessage;
                                    break;
                                case "收货人邮政编码":
                                    myRow["收货人邮政编码"] = order.Receiverzip;
                                    break;
                                case "运输方式":
                                    // GetShipingTypeByCode turns the stored code into text, and
                                    // unknown codes give an empty cell.
                                    myRow["运输方式"] = GetShipingTypeByCode(order.Shippingtype);
                                    break;
                                case "发票抬头":
                                    myRow["发票抬头"] = order.Invoicename;
                                    break;
                                case "买家电子邮箱":
                                    myRow["买家电子邮箱"] = order.Buyeremail;
                                    break;
                                case "收货人手机电话":
                                    // Each number keeps its first two and last two characters, so
                                    // 13812345678 becomes 13*******78. When phone and mobile are
                                    // equal, a single masked copy is used; otherwise both masked
                                    // numbers are joined by a comma.
                                    if (isEconde)
                                    {
                                        string phoneStr = string.Empty;
                                        if (order.Receiverphone == order.Receivermobile)
                                        {
                                            phoneStr = ReplaceWithSpecialChar(order.Receiverphone, 2, 2, '*');
                                        }
                                        else
                                        {
                                            phoneStr = ReplaceWithSpecialChar(order.Receiverphone, 2, 2, '*') + "," + ReplaceWithSpecialChar(order.Receivermobile, 2, 2, '*');
                                        }
                                        // This second pass changes only text without a '*',
                                        // because ReplaceWithSpecialChar returns starred input
                                        // unchanged. For example, an empty phone plus mobile
                                        // 13812345678 gives ,13*******78, which passes through
                                        // here and is trimmed to 13*******78.
                                        if (!string.IsNullOrEmpty(phoneStr))
                                        {
                                            phoneStr = ReplaceWithSpecialChar(phoneStr, 2, 2, '*');
                                        }
                                        // Trimming commas removes the separator left behind when
                                        // one of the two numbers is empty.
                                        myRow["收货人手机电话"] = phoneStr.TrimStart(',').TrimEnd(',');
                                    }
                                    else
                                    {
                                        // The plain path always joins both numbers, even when they
                                        // are equal, giving text like x,x. The trims drop the
                                        // comma when either side is empty.
                                        string phoneStr = order.Receiverphone + "," + order.Receivermobile;
                                        myRow["收货人手机电话"] = phoneStr.TrimStart(',').TrimEnd(',');
                                    }
                                    break;
                                case "配送服务":
                                    myRow["配送服务"] = string.Empty;
                                    break;
                                case "发票信息":
                                    myRow["发票信息"] = order.Invoiceinformation;
                                    break;
                                case "买家联系电话":
                                    // The buyer phone follows the same rule of keeping two
                                    // characters at each end. Values of two to four characters
                                    // come back unchanged because nothing lies between the kept
                                    // ends, and a single character gets a '*' appended.
                                    if (isEconde)
                                    {
                                        string phone = order.Buyerphone;
                                        if (!string.IsNullOrEmpty(phone))
                                        {
                                            phone = ReplaceWithSpecialChar(phone, 2, 2, '*');
                                        }
                                        myRow["买家联系电话"] = phone;
                                    }
                                    else
                                    {
                                        myRow["买家联系电话"] = order.Buyerphone;
                                    }
                                    break;
                                case "收货人所在地区":
                                    myRow["收货人所在地区"] = order.Receiverdistrict;
                                    break;
                                case "下单时间":
                                    // A date whose formatted text contains 0001 is written as an
                                    // empty cell. DateTime.MinValue, the value of an unset
                                    // DateTime, formats as 0001-01-01 00:00:00 and so gives a
                                    // blank.
                                    if (order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        myRow["下单时间"] = "";
                                    }
                                    else
                                    {
                                        myRow["下单时间"] = order.Tradetime;
                                    }
                                    break;
                                case "商品价格":
                                    myRow["商品价格"] = product.Price;
                                    break;
                                case "货号":
                                    myRow["货号"] = product.Outercode;
                                    break;
                                case "付款时间":
                                    if (order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        myRow["付款时间"] = "";
                                    }
                                    else
                                    {
                                        myRow["付款时间"] = order.Paytime;
                                    }
                                    break;
                                case "发货时间":
                                    if (order.DeliveryTime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        myRow["发货时间"] = "";
                                    }
                                    else
                                    {
                                        myRow["发货时间"] = order.Deliverytime;
                                    }

                                    break;
                                case "店铺名称":
                                    // The cell shows the Name of the shop found by the order's
                                    // Shopid.
                                    Sys_shop orderShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                                    myRow["店铺名称"] = orderShop.Name;
                                    break;
                                case "付款方式":
                                    // PayTypeGetter turns the stored pay account type into display
                                    // text.
                                    myRow["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                                    break;
                            }
                        }
                        // A row is added to the table only after every column has been visited.
                        retTable.Rows.Add(myRow);
                    }
                }
            }
            #endregion

            return retTable;
            #endregion
        }

        /// <summary>
        /// 获取要导出Order
        /// </summary>
        /// <returns></returns>
        public DataTable GetExportOrderTable(IList<Bill_order> listOrder)
        {
            // The empty-input rule matches the id overload: an empty list gives null, as do no
            // enabled fields and no orders found in the database.
            if (listOrder.Count == 0)
            {
                return null;
            }
            // Ids are joined with trailing commas, and the last comma is trimmed before the query.
            // For example, orders 5, 9 and 12 give id in (5,9,12). The caller's objects are used
            // after this only through Getorder.
            string orderIdStr = string.Empty;
            foreach (Bill_order order in listOrder)
            {
                orderIdStr += order.Id + ",";
            }
            #region order

            IList<Bill_exportField> chooseFieldList = null;
            // Field-list recovery works as in the id overload: if the filtered query fails, the
            // table is emptied, refilled from a four-column read and queried again.
            try
            {
                chooseFieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            }
            catch (Exception ex)
            {
                chooseFieldList = Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex", new object[0], new String[] { "fieldName", "fieldCode", "canExport", "sortIndex" });
                string sql = "delete from bill_exportField";
                Session.ExecuteNonQuery(sql);

                foreach (Bill_exportField item in chooseFieldList)
                {
                    int canExport = 0;
                    if (item.Canexport)
                    {
                        canExport = 1;
                    }
                    sql = "insert into bill_exportField(fieldName, fieldCode,canExport,sortIndex,modifyTime) values ('" + EscapeSqlText(item.Fieldname) + "','" + EscapeSqlText(item.Fieldcode) + "'," + canExport + "," + item.Sortindex + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    Session.ExecuteNonQuery(sql);
                }

                chooseFieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            }

            if (chooseFieldList.Count <= 0)
            {
                return null;
            }
            // The same six extra columns as in the id overload are appended, in the same order.
            Bill_exportField townField = new Bill_exportField();
            townField.Fieldname = "Town";
            townField.Fieldcode = "Town";
            chooseFieldList.Add(townField);

            Bill_exportField SysIdField = new Bill_exportField();
            SysIdField.Fieldname = "平台Id";
            SysIdField.Fieldcode = "SysId";
            chooseFieldList.Add(SysIdField);

            Bill_exportField EncryptReceiverNameId = new Bill_exportField();
            EncryptReceiverNameId.Fieldname = "加密姓名";
            EncryptReceiverNameId.Fieldcode = "SplitName";
            chooseFieldList.Add(EncryptReceiverNameId);

            Bill_exportField EncryptReceiverPhoneId = new Bill_exportField();
            EncryptReceiverPhoneId.Fieldname = "加密手机号";
            EncryptReceiverPhoneId.Fieldcode = "SplitPhone";
            chooseFieldList.Add(EncryptReceiverPhoneId);

            Bill_exportField EncryptReceiverAddressId = new Bill_exportField();
            EncryptReceiverAddressId.Fieldname = "加密地址";
            EncryptReceiverAddressId.Fieldcode = "SplitAddress";
            chooseFieldList.Add(EncryptReceiverAddressId);

            Bill_exportField ImportId = new Bill_exportField();
            ImportId.Fieldname = "无效列（仅用于导入）";
            ImportId.Fieldcode = "Import";
            chooseFieldList.Add(ImportId);

            // Orders are read again from the database in a single query. Caller orders whose ids
            // are not found there are dropped, and rows follow the order the database returns, not
            // the order of listOrder.
            IList<Bill_order> billorders = Session.GetEntityListByWhere<Bill_order>(" id in (" + orderIdStr.TrimEnd(',') + ")");
            if (billorders.Count <= 0)
            {
                return null;
            }
            #region tableAdaptership

            DataTable retTable = new DataTable();
            foreach (Bill_exportField chooseField in chooseFieldList)
            {
                retTable.Columns.Add(chooseField.Fieldname);
            }
            // This overload always has an error-message column. It is added after the six extra
            // columns unless an enabled field already uses that name, which avoids the
            // duplicate-name exception from Columns.Add.
            if (!retTable.Columns.Contains("发货错误信息"))
            {
                retTable.Columns.Add("发货错误信息");
            }

            //加密给的数据
            string[] exportShops = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "JalreroDouYin", "ExportShop", "").Split(',');

            //1.填表格对应的Item数据
            foreach (Bill_order order in billorders)
            {
                // isEconde starts false and the shop check only sets it false again. This overload
                // therefore exports names, phones and addresses unmasked and never calls the
                // decryption helper.
                bool isEconde = false;

                //权限账号用户不加密
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                foreach (var item in exportShops)
                {
                    if (item == shop.Username || item == shop.Name)
                    {
                        isEconde = false;
                        break;
                    }
                }
                //获取拆单号

                Bill_LogisticsNoCount billLogisticsNoCount = Session.GetFristEntityByWhere<Bill_LogisticsNoCount>(" orderCode={0}", order.Ordercode);
                string lastLogisticsNo = string.Empty;
                if (billLogisticsNoCount is Bill_LogisticsNoCount)
                {
                    lastLogisticsNo = billLogisticsNoCount.LogisticsNo;
                }
                //获取订单对应商品
                IList<Bill_orderProduct> productList = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", order.Id);

                // Getorder runs before the rows are built. That way the caller's logistics
                // company, its id and the error message are already copied onto the loaded order
                // when the columns below read them.
                Bill_order newOrder = Getorder(order.Id, listOrder, order);

                // Unlike the id overload, product lines are not merged by SKU key, so each line
                // becomes its own row even when two lines share a key.
                if (productList.Count > 0)
                {
                    foreach (Bill_orderProduct product in productList)
                    {
                        DataRow myRow = retTable.NewRow();

                        foreach (DataColumn chooseField in retTable.Columns)
                        {
                            string sysField = chooseField.ColumnName;
                            // The cases match the id overload one for one, plus the error-message
                            // case at the end. The masking branches below always take the plain
                            // path here.
                            switch (sysField)
                            {
                                case "Town":
                                    myRow["Town"] = order.ReceiverStreeName;
                                    break;
                                case "平台Id":
                                    myRow["平台Id"] = SysHelper.CurrSysId;
                                    break;
                                case "加密姓名":
                                    myRow["加密姓名"] = order.EncryptReceiverName;
                                    break;
                                case "加密手机号":
                                    myRow["加密手机号"] = order.EncryptReceiverPhone;
                                    break;
                                case "加密地址":
                                    myRow["加密地址"] = order.EncryptReceiverAddress;
                                    break;
                                case "已拆单号":
                                    myRow["已拆单号"] = lastLogisticsNo;
                                    break;
                                case "订单编号":
                                    myRow["订单编号"] = order.Ordercode;
                                    break;
                                case "商家编码":
                                    myRow["商家编码"] = product.Outercode;
                                    break;
                                case "商品名称":
                                    myRow["商品名称"] = product.Productname;
                                    break;
                                case "商品简称":
                                    myRow["商品简称"] = product.Shorttitle;
                                    break;
                                case "商品属性":
                                    myRow["商品属性"] = product.Productsellproperty;
                                    break;
                                case "数量":
                                    myRow["数量"] = product.Nums;
                                    break;
                                case "单价":
                                    myRow["单价"] = product.Price;
                                    break;
                                case "调价":
                                    myRow["调价"] = product.Adjustfee;
                                    break;
                                case "运费":
                                    myRow["运费"] = order.Postfee;
                                    break;
                                case "实收款":
                                    myRow["实收款"] = order.Payment;
                                    break;
                                case "运单号":
                                    myRow["运单号"] = order.Logisticsno;
                                    break;
                                case "交易号":
                                    myRow["交易号"] = order.Tradecode;
                                    break;
                                case "订单状态":
                                    myRow["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                                    break;
                                case "卖家发货留言":
                                    myRow["卖家发货留言"] = order.Orderremark;
                                    break;
                                case "收货人姓名":
                                    if (isEconde)
                                    {
                                        string receiverName = order.Receivername;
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
                                        myRow["收货人姓名"] = receiverName;
                                    }
                                    else
                                    {
                                        myRow["收货人姓名"] = order.Receivername;
                                    }
                                    break;
                                case "发票要求":
                                    myRow["发票要求"] = order.Invoicerequirement;
                                    break;
                                case "买家昵称":
                                    myRow["买家昵称"] = order.Buyernick;
                                    break;
                                case "收货人详细地址":
                                    if (isEconde)
                                    {
                                        string address = string.Empty;
                                        address = order.Receiverdistrict + ReplaceChar(order.Receiverstreetaddress, '*');
                                        myRow["收货人详细地址"] = address;
                                    }
                                    else
                                    {
                                        myRow["收货人详细地址"] = order.Receiverdistrict + order.Receiverstreetaddress;
                                    }
                                    break;
                                case "物流公司名称":
                                    // The logistics company shown here may be the caller's value,
                                    // since Getorder copies it onto this order when it is
                                    // non-empty.
                                    myRow["物流公司名称"] = order.Logisticscompany;
                                    break;
                                case "发票类型":
                                    myRow["发票类型"] = order.Buyerselectedinvoicecategory;
                                    break;
                                case "买家留言":
                                    myRow["买家留言"] = order.Buyermessage;
                                    break;
                                case "收货人邮政编码":
                                    myRow["收货人邮政编码"] = order.Receiverzip;
                                    break;
                                case "运输方式":
                                    myRow["运输方式"] = GetShipingTypeByCode(order.Shippingtype);
                                    break;
                                case "发票抬头":
                                    myRow["发票抬头"] = order.Invoicename;
                                    break;
                                case "买家电子邮箱":
                                    myRow["买家电子邮箱"] = order.Buyeremail;
                                    break;
                                case "收货人手机电话":
                                    if (isEconde)
                                    {
                                        string phoneStr = string.Empty;
                                        if (order.Receiverphone == order.Receivermobile)
                                        {
                                            phoneStr = ReplaceWithSpecialChar(order.Receiverphone, 2, 2, '*');
                                        }
                                        else
                                        {
                                            phoneStr = ReplaceWithSpecialChar(order.Receiverphone, 2, 2, '*') + "," + ReplaceWithSpecialChar(order.Receivermobile, 2, 2, '*');
                                        }
                                        if (!string.IsNullOrEmpty(phoneStr))
                                        {
                                            phoneStr = ReplaceWithSpecialChar(phoneStr, 2, 2, '*');
                                        }
                                        myRow["收货人手机电话"] = phoneStr.TrimStart(',').TrimEnd(',');
                                    }
                                    else
                                    {
                                        string phoneStr = order.Receiverphone + "," + order.Receivermobile;
                                        myRow["收货人手机电话"] = phoneStr.TrimStart(',').TrimEnd(',');
                                    }
                                    break;
                                case "配送服务":
                                    myRow["配送服务"] = string.Empty;
                                    break;
                                case "发票信息":
                                    myRow["发票信息"] = order.Invoiceinformation;
                                    break;
                                case "买家联系电话":
                                    if (isEconde)
                                    {
                                        string phone = order.Buyerphone;
                                        if (!string.IsNullOrEmpty(phone))
                                        {
                                            phone = ReplaceWithSpecialChar(phone, 2, 2, '*');
                                        }
                                        myRow["买家联系电话"] = phone;
                                    }
                                    else
                                    {
                                        myRow["买家联系电话"] = order.Buyerphone;
                                    }
                                    break;
                                case "收货人所在地区":
                                    myRow["收货人所在地区"] = order.Receiverdistrict;
                                    break;
                                case "下单时间":
                                    if (order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        myRow["下单时间"] = "";
                                    }
                                    else
                                    {
                                        myRow["下单时间"] = order.Tradetime;
                                    }
                                    break;
                                case "商品价格":
                                    myRow["商品价格"] = product.Price;
                                    break;
                                case "货号":
                                    myRow["货号"] = product.Outercode;
                                    break;
                                case "付款时间":
                                    if (order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        myRow["付款时间"] = "";
                                    }
                                    else
                                    {
                                        myRow["付款时间"] = order.Paytime;
                                    }
                                    break;
                                case "发货时间":
                                    if (order.DeliveryTime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        myRow["发货时间"] = "";
                                    }
                                    else
                                    {
                                        myRow["发货时间"] = order.Deliverytime;
                                    }

                                    break;
                                case "店铺名称":
                                    Sys_shop orderShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                                    myRow["店铺名称"] = orderShop.Name;
                                    break;
                                case "付款方式":
                                    myRow["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                                    break;
                                case "发货错误信息":
                                    // The message comes from the caller's order returned by
                                    // Getorder, not from the order loaded from the database.
                                    myRow["发货错误信息"] = newOrder.ErrorMsg;
                                    break;
                            }
                        }
                        retTable.Rows.Add(myRow);
                    }
                }
            }
            #endregion

            return retTable;
            #endregion
        }

        private Bill_order Getorder(int id, IList<Bill_order> orders, Bill_order order)
        {
            // A linear search finds the first caller order with the matching id. Every loaded
            // order's id came from this same list, so a match is found whenever this is called
            // from the export above.
            Bill_order newOrder = null;
            foreach (var item in orders)
            {
                if (id == item.Id)
                {
                    newOrder = item;
                    break;
                }
            }
            // Values are copied onto the loaded order only when the caller's value is set: a
            // non-empty company name or error message, or a company id above zero. Empty caller
            // values leave what the database holds.
            if (!string.IsNullOrEmpty(newOrder.Logisticscompany))
            {
                order.Logisticscompany = newOrder.Logisticscompany;
            }
            if (newOrder.Logisticscompanyid > 0)
            {
                order.Logisticscompanyid = newOrder.Logisticscompanyid;
            }
            if (!string.IsNullOrEmpty(newOrder.ErrorMsg))
            {
                order.ErrorMsg = newOrder.ErrorMsg;
            }
            // The caller's order is returned, not the loaded one, so the export reads ErrorMsg
            // from the object the caller passed in.
            return newOrder;
        }

        /// <summary>
        /// 根据配送服务code获取物流地址
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        string GetShipingTypeByCode(int typeCode)
        {
            // Maps OrderShippingTypeEnum values to display text. Any other code, including one
            // outside the enum, yields an empty string.
            switch (typeCode)
            {
                case ((int)OrderShippingTypeEnum.NotConveyance):
                    return "无需物流";
                case ((int)OrderShippingTypeEnum.Post):
                    return "卖家包邮";
                case ((int)OrderShippingTypeEnum.EmbedConvenyance):
                    return "平邮";
                case ((int)OrderShippingTypeEnum.OrdinaryExpress):
                    return "快递";
                case ((int)OrderShippingTypeEnum.EmsPost):
                    return "EMS";
                default:
                    return "";
            }
        }

        /// <summary>
        /// SQL文本中的单引号转义
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string text)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, turning
            // ab'c into ab''c. Null becomes an empty string.
            return text == null ? string.Empty : text.Replace("'", "''");
        }
        #endregion

        #region 加密相关

        /// <summary>
        /// 将字母和数字替换成*
        /// </summary>
        /// <param name="text"></param>
        /// <param name="replaceChar"></param>
        /// <returns></returns>
        private static string ReplaceChar(string text, char replaceChar)
        {
            // Two regex passes replace letters a–z (either case) and digits 0–9 with '*'. Other
            // characters, such as Chinese text and punctuation, are kept. The text must not be
            // null, because Regex.Replace throws ArgumentNullException for null input.
            var newStr = System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(text, "[a-z]", "*",
                                         System.Text.RegularExpressions.RegexOptions.
                                             IgnoreCase), "[0-9]", "*", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var result = new System.Text.StringBuilder();

            foreach (char chars in newStr)
            {
                var mychar = chars;
                if (Mathing(mychar))
                {
                    mychar = replaceChar;
                }
                result.Append(mychar);
            }
            return result.ToString();
        }

        /// <summary>
        /// 字符串中特殊字符匹配
        /// </summary>
        /// <param name="_char"></param>
        /// <returns></returns>
        private static bool Mathing(char _char)
        {
            char[] chars = new char[0];
            var isMatch = false;
            foreach (var _mycaht in chars)
            {
                if (_mycaht == _char)
                {
                    isMatch = true;
                    break;
                }
            }
            return isMatch;
        }

        /// <summary>
        /// 字符串替换
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startLen"></param>
        /// <param name="endLen"></param>
        /// <param name="specialChar"></param>
        /// <returns></returns>
        private static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            try
            {
                // Input that already contains '*' is treated as masked and passed through
                // unchanged, so masking twice does not widen the mask. Null or empty input falls
                // through to the final return, which gives an empty string for null.
                if (!string.IsNullOrEmpty(value) && !value.Contains("*"))
                {
                    // Values of two or more characters get their middle masked, and a single
                    // character goes to the branch that appends.
                    if (value.Length > 1)
                    {
                        // The middle length is the total length minus both kept ends. A negative
                        // result means the value is too short to keep both ends, so it is left
                        // unchanged: 123 with 2 and 2 gives -1.
                        int specialLength = value.Length - startLen - endLen;
                        if (specialLength >= 0)
                        {
                            // The middle slice is replaced by as many specialChar as it has
                            // characters. For 13812345678 with 2 and 2, the length is 11, the
                            // middle has 7 characters, and the result is 13*******78.
                            string specialValue = value.Substring(startLen, specialLength);
                            string specialStr = string.Empty;
                            for (int i = 0; i < specialValue.Length; i++)
                            {
                                specialStr += specialChar.ToString();
                            }
                            // When the length is exactly startLen plus endLen, the middle is empty
                            // and nothing changes, so 1234 with 2 and 2 stays 1234.
                            if (specialValue.Length > 0)
                            {
                                // Only the middle part at startLen is masked.
                                value = value.Substring(0, startLen) + specialStr + value.Substring(startLen + specialValue.Length);
                            }
                        }
                    }
                    else
                    {
                        // A single character has the mask appended rather than replaced, so 王 with
                        // startLen 1 becomes 王*.
                        value += "*";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and not passed on. value is assigned only after the
                // whole right-hand side succeeds, so it keeps its previous text and is returned as
                // it was.
                Renrafen.CommonUtil.Log.WriteLog("转换字符*失败，原因：" + ex.ToString());
            }
            // Single quotes are removed from every result, whether masked or passed through, and
            // null comes back as an empty string.
            return value == null ? string.Empty : value.Replace("'", "");
        }

        #endregion
    }
}
