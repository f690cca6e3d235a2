/*
 * Builds DataTables for exporting orders and keeps the settings that decide which fields are
 * exported. Bill_exportField rows with canExport set, ordered by sortIndex, become the table's
 * columns, each named by its Fieldname. A switch on that Chinese name then picks the value from
 * the order or from one of its product lines. The id-list overload writes one row per order
 * through GetData, or one row per product line. The order-list overload always writes one row per
 * product line and adds an error-message column filled from the caller's orders via Getorder.
 * SaveExportField writes the canExport and sortIndex values that both export overloads read.
 */
using System;
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.IDao;
using jalrero.ELMDDOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System.Data;
using jalrero.ELMDDOrderPrint.DbEntity.Enum;

namespace jalrero.ELMDDOrderPrint.Dao
{
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        #region IExportOrderDao 成员
        
        /// <summary>
        /// 获得全部可显示的订单字段
        /// </summary>
        /// <returns>订单字段列表</returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            // The always-true 1=1 condition selects every field, exportable or not, while still
            // letting the where-only helper append the sort.
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }

        public string ToolCode 
        {
            get;
            set;
        }

        /// <summary>
        /// 保存导出模板字段 0,不可选;1,可选;
        /// </summary>
        /// <param name="hiddenFieldList">不可选字段列表,要找出原来可选的作为不可选的</param>
        /// <param name="choosedFieldList">可选字段列表,检查是否为可选，有的话要修改</param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList,IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField field = null;
            // Hidden fields are handled first, so a field present in both lists ends up exportable
            // with its chosen position. An empty list skips its loop and leaves those rows
            // untouched.
            if (hiddenFieldList.Count > 0)
            {            
                foreach (Bill_exportField f in hiddenFieldList)
                {
                    // Each field is reloaded by key and only its sort index and export flag are
                    // changed, so other edits on the passed objects are not saved.
                    field = Session.GetEntityByKey<Bill_exportField>(f.Id);
                    field.Sortindex = 0;
                    field.Canexport = false;
                    Session.UpdateByKey(field);
                }
            }

            if (choosedFieldList.Count > 0)
            {
                foreach (Bill_exportField f in choosedFieldList)
                {
                    field = Session.GetEntityByKey<Bill_exportField>(f.Id);
                    // A field's position in the chosen list becomes its sort index, starting at 1:
                    // for [A, B, C] the indexes are 1, 2, 3, while hidden fields get 0. IndexOf
                    // returns the first match, so an entry listed twice gets its first position
                    // both times.
                    field.Sortindex = choosedFieldList.IndexOf(f) + 1;
                    field.Canexport = true;
                    Session.UpdateByKey(field);
                }
            }  
        }


        /// <summary>
        /// 得到导出订单表
        /// </summary>
        /// <param name="orderIdList">订单id列表</param>
        /// <param name="isExportOrder">是否按订单导出（否则按商品明细导出）</param>
        /// <returns>导出订单表</returns>
        public DataTable GetExportOrderTable(IList<int> orderIdList, bool isExportOrder)
        {
            // An empty id list returns null before any query runs, so callers must handle null as
            // well as a filled table.
            if (orderIdList.Count == 0)
            {
                return null;
            }
            string orderids = string.Empty;
            foreach (int i in orderIdList)
            {
                // Ids are joined with a trailing comma that is trimmed later: [3, 7] gives "3,7,"
                // and then the condition id in (3,7).
                orderids = orderids + i.ToString() + ",";
            }
            IList<Bill_exportField> ilist_exportField = null;
            try
            {
                // Only exportable fields, in sort order, become columns.
                ilist_exportField = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            }
            catch (Exception)
            {
                // If reading by canExport fails, the field table is rebuilt. Rows are read passing
                // only the four named columns, every row is deleted, and each row is reinserted
                // with canExport written as 0 or 1 and the current time as modifyTime. The
                // exportable query is then run again.
                ilist_exportField = Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex", "fieldName", "fieldCode", "canExport","sortIndex");
                string sql = "delete from bill_exportField";
                Session.ExecuteNonQuery(sql);
                foreach (Bill_exportField field in ilist_exportField)
                {                 
                    int canExport = 0;
                    if (field.Canexport)
                    {
                        canExport = 1;
                    }
                    // Names go through EscapeSqlText so that a quote inside a name stays within
                    // the SQL literal.
                    sql = "insert into bill_exportField(fieldName, fieldCode,canExport,sortIndex,modifyTime) values ('" + EscapeSqlText(field.Fieldname) + "','" + EscapeSqlText(field.Fieldcode) + "'," + canExport.ToString() + "," + field.Sortindex.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    Session.ExecuteNonQuery(sql);
                }
                ilist_exportField = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            }
            // Having no exportable fields and having no matching orders both give null rather than
            // an empty table.
            if (ilist_exportField.Count <= 0)
            {
                return null;
            }
            // Orders are read with one in-list query, so an id with no matching order is simply
            // left out.
            IList<Bill_order> ilistBillOrder = Session.GetEntityListByWhere<Bill_order>(" id in (" + orderids.TrimEnd(',') + ")");
            if (ilistBillOrder.Count <= 0)
            {
                return null;
            }
            DataTable resultDt = new DataTable();
            foreach (Bill_exportField field in ilist_exportField)
            {
                // Column names come straight from Fieldname. They must equal a case label in
                // GetData exactly for the column to be filled, and columns are added in sortIndex
                // order.
                resultDt.Columns.Add(field.Fieldname);
            }
            foreach (Bill_order bo in ilistBillOrder)
            {
                if (isExportOrder)
                {                
                    GetData(bo, null, ref resultDt);
                }
                else
                {
                    // In per-product mode each product line adds one row, and an order with no
                    // lines adds no row.
                    IList<Bill_orderProduct> ilist_orderproduct = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", bo.Id);
                    if (ilist_orderproduct.Count > 0)
                    {
                        foreach (Bill_orderProduct bop in ilist_orderproduct)
                        {
                            GetData(bo, bop, ref resultDt);
                        }
                    }
                }
            }
           
            return resultDt;
        }

        /// <summary>
        /// 填充Datatable
        /// </summary>
        /// <param name="order"></param>
        /// <param name="billOrderProduct"></param>
        /// <param name="resultDt"></param>
        public void GetData(Bill_order order, Bill_orderProduct billOrderProduct, ref DataTable resultDt)
        {
            // Fills one row. With a product line, the product columns come from that line. With
            // null, they come from the order, and the short title, barcode, custom id, unit price
            // and adjustment stay empty or null.
            DataRow dr = resultDt.NewRow();
            foreach (DataColumn dc in resultDt.Columns)
            {
                string outerCode = string.Empty;
                string productName = string.Empty;
                string shortTitle = string.Empty;
                string productSellProperty = string.Empty;
                string skuOnlineKey = string.Empty;
                string skuOuterId = string.Empty;
                // Quantity, price and adjustment are nullable, so their cells can stay null when
                // no product line supplies them.
                int? nums = null;
                decimal? price = null;
                decimal? adjustfee = null;
                if (billOrderProduct != null)
                {
                    outerCode = billOrderProduct.Outercode;
                    productName = billOrderProduct.Productname;
                    shortTitle = billOrderProduct.Shorttitle;
                    productSellProperty = billOrderProduct.Productsellproperty;
                    nums = billOrderProduct.Nums;
                    price = billOrderProduct.Price;
                    adjustfee = billOrderProduct.Adjustfee;
                    skuOnlineKey = billOrderProduct.Skuonlinekey;
                    skuOuterId = billOrderProduct.Skuoutercode;
                }
                else
                {
                    outerCode = order.Outercode;
                    productName = order.Productname;
                    productSellProperty = order.ProductSellPropertys;
                    nums = order.Nums;
                }

                // A column whose name matches no case is left unset in the row.
                switch (dc.ColumnName)
                {
                    case "订单编号":
                        dr["订单编号"] = order.Ordercode;
                        break;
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
                        dr["商品属性"] = productSellProperty;
                        break;
                    case "商品条码":
                        dr["商品条码"] = skuOnlineKey;
                        break;
                    case "商品自定义Id":
                        dr["商品自定义Id"] = skuOuterId;
                        break;
                    case "数量":
                        dr["数量"] = nums;
                        break;
                    case "单价":
                        dr["单价"] = price;
                        break;
                    case "调价":
                        dr["调价"] = adjustfee;
                        break;
                    // The product price repeats the unit price, and the item number (货号) repeats
                    // the outer code, so each pair always holds equal values.
                    case "商品价格":
                        dr["商品价格"] = price;
                        break;
                    case "货号":
                        dr["货号"] = outerCode;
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
                        // The numeric state is turned into display text by OrderStateGetter; the
                        // pay type below is handled the same way by PayTypeGetter.
                        dr["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                        break;
                    case "卖家发货留言":
                        dr["卖家发货留言"] = order.Orderremark;
                        break;
                    case "收货人姓名":
                        dr["收货人姓名"] = order.Receivername;
                        break;
                    case "发票要求":
                        dr["发票要求"] = order.Invoicerequirement;
                        break;
                    case "买家昵称":
                        dr["买家昵称"] = order.Buyernick;
                        break;
                    case "收货人详细地址":
                        // District and street address are joined with no separator between them.
                        dr["收货人详细地址"] = order.Receiverdistrict + order.Receiverstreetaddress;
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
                        // The numeric shipping type becomes its name through GetShipingTypeByCode;
                        // unknown codes give an empty cell.
                        dr["运输方式"] = GetShipingTypeByCode(order.Shippingtype);
                        break;
                    case "发票抬头":
                        dr["发票抬头"] = order.Invoicename;
                        break;
                    case "买家电子邮箱":
                        dr["买家电子邮箱"] = order.Buyeremail;
                        break;
                    case "收货人手机电话":
                        // Phone and mobile are joined by a comma and edge commas are trimmed:
                        // ("123", "") gives "123", ("", "456") gives "456", and both empty gives
                        // an empty string.
                        string phone = order.Receiverphone + "," + order.Receivermobile;
                        dr["收货人手机电话"] = phone.TrimStart(',').TrimEnd(',');
                        break;
                    case "配送服务":
                        // This column is always written empty.
                        dr["配送服务"] = string.Empty;
                        break;
                    case "发票信息":
                        dr["发票信息"] = order.Invoiceinformation;
                        break;
                    case "买家联系电话":
                        dr["买家联系电话"] = order.Buyerphone;
                        break;
                    case "收货人所在地区":
                        dr["收货人所在地区"] = order.Receiverdistrict;
                        break;
                    case "下单时间":
                        // In the yyyy-MM-dd HH:mm:ss form only the year has four adjacent digits,
                        // so this matches dates in year 1, such as DateTime.MinValue, and writes
                        // an empty cell instead.
                        if (order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                        {
                            dr["下单时间"] = "";
                        }
                        else
                        {
                            dr["下单时间"] = order.Tradetime;
                        }
                        break;
                    case "付款时间":
                        if(order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                        {
                            dr["付款时间"] = "";
                        }
                        else
                        {
                            dr["付款时间"] = order.Paytime;
                        }
                        break;
                    case "发货时间":
                        if (order.DeliveryTime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                        {
                            dr["发货时间"] = "";
                        }
                        else
                        {
                            dr["发货时间"] = order.Deliverytime;
                        }
                        break;
                    case "店铺名称":
                        // The shop name is looked up from the tool server's shop data for every
                        // row that has this column.
                        Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                        dr["店铺名称"] = shop.Name;
                        break;
                    case "付款方式":
                        dr["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                        break;
                
                }

            }

            // The row is added only after every column has been visited, on the table the caller
            // passed in.
            resultDt.Rows.Add(dr);
        }
        



         /// <summary>
        /// 得到导出订单表
        /// </summary>
        /// <param name="listOrder">订单列表</param>
        /// <returns>返回导出订单表</returns>
        public DataTable GetExportOrderTable(IList<Bill_order> listOrder)
        {
            // The passed orders supply only ids and the values Getorder copies. Every other order
            // column comes from orders reread from the database by those ids.
            if (listOrder.Count == 0)
            {
                return null;
            }
            string orderids = string.Empty;
            foreach (Bill_order billorder in listOrder)
            {
                orderids = orderids + billorder.Id.ToString() + ",";
            }
            IList<Bill_exportField> ilist_exportField = null;
            try
            {
                ilist_exportField = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            }
            catch (Exception)
            {
                // This is the same rebuild of the field table as in the id-list overload, run when
                // the canExport query fails.
                ilist_exportField = Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex", "fieldName", "fieldCode", "canExport", "sortIndex");
                string sql = "delete from bill_exportField";
                Session.ExecuteNonQuery(sql);
                foreach (Bill_exportField field in ilist_exportField)
                {
                    int canExport = 0;
                    if (field.Canexport)
                    {
                        canExport = 1;
                    }
                    sql = "insert into bill_exportField(fieldName, fieldCode,canExport,sortIndex,modifyTime) values ('" + EscapeSqlText(field.Fieldname) + "','" + EscapeSqlText(field.Fieldcode) + "'," + canExport.ToString() + "," + field.Sortindex.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    Session.ExecuteNonQuery(sql);
                }
                ilist_exportField = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            }
            if (ilist_exportField.Count <= 0)
            {
                return null;
            }
            IList<Bill_order> ilistBillOrder = Session.GetEntityListByWhere<Bill_order>(" id in (" + orderids.TrimEnd(',') + ")");
            if (ilistBillOrder.Count <= 0)
            {
                return null;
            }
            DataTable resultDt = new DataTable();
            foreach (Bill_exportField field in ilist_exportField)
            {
                resultDt.Columns.Add(field.Fieldname);
            }
            // The error column is always present. It is added last unless an export field already
            // carries that name.
            if (!resultDt.Columns.Contains("发货错误信息"))
            {
                resultDt.Columns.Add("发货错误信息");
            }
            foreach (Bill_order bo in ilistBillOrder)
            {
                // Rows are written per product line only, so an order with no lines produces no
                // row here.
                IList<Bill_orderProduct> ilist_orderproduct = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", bo.Id);
                // Getorder runs before the product check and copies logistics and error values
                // from the caller's order onto bo, so those columns show the in-memory values.
                Bill_order bill_order = Getorder(bo.Id, listOrder, bo);
                if (ilist_orderproduct.Count > 0)
                {
                    foreach (Bill_orderProduct bop in ilist_orderproduct)
                    {
                        DataRow dr = resultDt.NewRow();
                        foreach (DataColumn dc in resultDt.Columns)
                        {
                            // Unlike GetData, this switch has no case for the barcode or custom id
                            // columns, so they stay empty. Other columns read the order part from
                            // bo and the product part from bop.
                            switch (dc.ColumnName)
                            {
                                case "订单编号":
                                    dr["订单编号"] = bo.Ordercode;
                                    break;
                                case "商家编码":
                                    dr["商家编码"] = bop.Outercode;
                                    break;
                                case "商品名称":
                                    dr["商品名称"] = bop.Productname;
                                    break;
                                case "商品简称":
                                    dr["商品简称"] = bop.Shorttitle;
                                    break;
                                case "商品属性":
                                    dr["商品属性"] = bop.Productsellproperty;
                                    break;
                                case "数量":
                                    dr["数量"] = bop.Nums;
                                    break;
                                case "单价":
                                    dr["单价"] = bop.Price;
                                    break;
                                case "调价":
                                    dr["调价"] = bop.Adjustfee;
                                    break;
                                case "运费":
                                    dr["运费"] = bo.Postfee;
                                    break;
                                case "实收款":
                                    dr["实收款"] = bo.Payment;
                                    break;
                                case "运单号":
                                    dr["运单号"] = bo.Logisticsno;
                                    break;
                                case "交易号":
                                    dr["交易号"] = bo.Tradecode;
                                    break;
                                case "订单状态":
                                    dr["订单状态"] = OrderStateGetter.GetGetOrderStateByState(bo.State);
                                    break;
                                case "卖家发货留言":
                                    dr["卖家发货留言"] = bo.Orderremark;
                                    break;
                                case "收货人姓名":
                                    dr["收货人姓名"] = bo.Receivername;
                                    break;
                                case "发票要求":
                                    dr["发票要求"] = bo.Invoicerequirement;
                                    break;
                                case "买家昵称":
                                    dr["买家昵称"] = bo.Buyernick;
                                    break;
                                case "收货人详细地址":
                                    dr["收货人详细地址"] = bo.Receiverdistrict + bo.Receiverstreetaddress;
                                    break;

                                case "物流公司名称":
                                    dr["物流公司名称"] = bo.Logisticscompany;
                                    break;
                                case "发票类型":
                                    dr["发票类型"] = bo.Buyerselectedinvoicecategory;
                                    break;
                                case "买家留言":
                                    dr["买家留言"] = bo.Buyermessage;
                                    break;
                                case "收货人邮政编码":
                                    dr["收货人邮政编码"] = bo.Receiverzip;
                                    break;
                                case "运输方式":
                                    dr["运输方式"] = GetShipingTypeByCode(bo.Shippingtype);
                                    break;
                                case "发票抬头":
                                    dr["发票抬头"] = bo.Invoicename;
                                    break;
                                case "买家电子邮箱":
                                    dr["买家电子邮箱"] = bo.Buyeremail;
                                    break;
                                case "收货人手机电话":
                                    string phone = bo.Receiverphone + "," + bo.Receivermobile;
                                    dr["收货人手机电话"] = phone.TrimStart(',').TrimEnd(',');
                                    break;
                                case "配送服务":
                                    dr["配送服务"] = string.Empty;
                                    break;
                                case "发票信息":
                                    dr["发票信息"] = bo.Invoiceinformation;
                                    break;
                                case "买家联系电话":
                                    dr["买家联系电话"] = bo.Buyerphone;
                                    break;
                                case "收货人所在地区":
                                    dr["收货人所在地区"] = bo.Receiverdistrict;
                                    break;
                                case "下单时间":
                                    if (bo.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        dr["下单时间"] = "";
                                    }
                                    else
                                    {
                                        dr["下单时间"] = bo.Tradetime;
                                    }
                                    break;
                                case "商品价格":
                                    dr["商品价格"] = bop.Price;
                                    break;
                                case "货号":
                                    dr["货号"] = bop.Outercode;
                                    break;
                                case "付款时间":
                                    if(bo.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        dr["付款时间"] = "";
                                    }
                                    else
                                    {
                                        dr["付款时间"] = bo.Paytime;
                                    }
                                    break;
                                case "发货时间":
                                    if (bo.DeliveryTime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        dr["发货时间"] = "";
                                    }
                                    else
                                    {
                                        dr["发货时间"] = bo.Deliverytime;
                                    }
                                    break;
                                case "店铺名称":
                                    Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(bo.Shopid);
                                    dr["店铺名称"] = shop.Name;
                                    break;
                                case "付款方式":
                                    dr["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(bo.Payacounttype);
                                    break;
                                case "发货错误信息":
                                    // The error text comes from the caller's order returned by
                                    // Getorder, not from the database copy.
                                    dr["发货错误信息"] = bill_order.ErrorMsg; ;
                                    break;
                            }
                        }
                        resultDt.Rows.Add(dr);
                    }
                }
            }
            return resultDt;
        }
        /// <summary>
        /// 得到订单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="orders"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private Bill_order Getorder(int id, IList<Bill_order> orders, Bill_order order)
        {
            // Finds the caller's order with the given id. It then copies that order's logistics
            // company name when non-empty, company id when positive and error message when
            // non-empty onto order, and leaves order's own values otherwise.
            Bill_order billorder = null;
            foreach (Bill_order o in orders)
            {
                if (id == o.Id)
                {
                    billorder = o;
                    break;
                }
            }
            if (!string.IsNullOrEmpty(billorder.Logisticscompany))
            {
                order.Logisticscompany = billorder.Logisticscompany;
            }
            if (billorder.Logisticscompanyid > 0)
            {
                order.Logisticscompanyid = billorder.Logisticscompanyid;
            }
            if (!string.IsNullOrEmpty(billorder.ErrorMsg))
            {
                order.ErrorMsg = billorder.ErrorMsg;
            }
            // The caller's order is returned, while the copied values change the database-loaded
            // order that was passed in.
            return billorder;
        }

        /// <summary>
        /// 根据运送类型获得相应的名称
        /// 0,无需物流,1,卖家包邮,2:平邮,3:快递,4:EMS
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        private string GetShipingTypeByCode(int typeCode)
        {
            // Codes 0 to 4 map to names; any other code gives an empty string.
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

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string text)
        {
            // Null stays null, and each quote is doubled, so a'b becomes a''b.
            return text == null ? null : text.Replace("'", "''");
        }
        #endregion
    }
}
