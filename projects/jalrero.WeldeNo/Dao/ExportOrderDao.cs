// ExportOrderDao: no part of this tool holds it; taken from the order query tool's (projects/jalrero.OrderSaleQuery/Dao/ExportOrderDao.cs), the same class of this tool's family, in this tool's namespace.
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.WeldeNo.DbEntity;
using System.Data;
using jalrero.WeldeNo.DbEntity.Enum;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.Common;

namespace jalrero.WeldeNo.Dao
{
    /// <summary>
    /// 导出表格
    /// </summary>
    public class ExportOrderDao:CommonBaseDao,IExportOrderDao
    {
        public string ToolCode { get; set; }
        /// <summary>
        /// 获取所有的导出字段
        /// </summary>
        /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            // Every field row is returned whether exportable or not, ordered by sortIndex. Hidden
            // fields carry sortIndex 0, so they come before the chosen ones.
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }
        /// <summary>
        /// 保存导出的字段
        /// </summary>
        /// <param name="hiddenFieldList">隐藏的字段</param>
        /// <param name="choosedFieldList">选择的字段</param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField tempField = null; 
            if (hiddenFieldList.Count>0)
            {
                foreach (Bill_exportField field in hiddenFieldList)
                {
                    // Each field is reloaded by key and only Sortindex and Canexport are changed,
                    // so the other stored columns are kept as they are in the database.
                    tempField = Session.GetEntityByKey<Bill_exportField>(field.Id);
                    // Sortindex 0 marks a field as not in the export order; chosen fields start at
                    // 1.
                    tempField.Sortindex = 0;
                    tempField.Canexport = false;
                    Session.UpdateByKey(tempField);
                }
            }
            if (choosedFieldList.Count>0)
            {

                foreach (Bill_exportField field in choosedFieldList)
                {
                    tempField = Session.GetEntityByKey<Bill_exportField>(field.Id);
                    // The position is 1-based from the list order, so [A, B, C] is saved as 1, 2,
                    // 3. IndexOf returns the first match, so a field listed twice gets its first
                    // position both times.
                    tempField.Sortindex = choosedFieldList.IndexOf(field)+1;
                    tempField.Canexport = true;
                    Session.UpdateByKey(tempField);
                }
            }
        }
        /// <summary>
        /// Builds the export table for orders in the default session. It returns null when no ids
        /// are given, no field is exportable, or none of the ids match an order.
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            if (orderIdList.Count==0)
            {
                return null;
            }
            // The ids are joined into an "in" list. For ids 3 and 7 this gives "3,7,", and the
            // trailing comma is trimmed off before the query.
            string orderIdFilter = string.Empty;
            foreach (int orderId in orderIdList)
            {
                orderIdFilter += orderId.ToString() + ",";
            }
            // Only exportable fields become columns, in sortIndex order, so the column order of
            // the table follows the saved choice.
            IList<Bill_exportField> fieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            if (fieldList.Count <= 0)
            {
                return null;
            }
            IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>(" id in (" + orderIdFilter.TrimEnd(new char[]{','})+ ")");
            if (orderList.Count <= 0)
            {
                return null;
            }
            DataTable billExportTable = new DataTable();
            foreach (Bill_exportField field in fieldList)
            {
                // Each column is named by its Fieldname. The switches below fill a cell only when
                // the name matches a case, and any other column stays DBNull.
                billExportTable.Columns.Add(field.Fieldname);
            }
            IList<Bill_orderProduct> subList;
            // Each order item gets its own row, and the order-level values are repeated on every
            // row. An order with no items still gets one row, holding only the order-level values.
            foreach (Bill_order order in orderList)
            {
                subList = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", order.Id);
                if (subList.Count > 0)
                {
                    foreach (Bill_orderProduct product in subList)
                    {
                        DataRow newRow = billExportTable.NewRow();
                        foreach (DataColumn column in billExportTable.Columns)
                        {
                            switch (column.ColumnName)
                            {
                                case "订单编号":
                                    newRow["订单编号"] = order.Ordercode;
                                    break;
                                case "商家编码":
                                    newRow["商家编码"] = product.Outercode;
                                    break;
                                case "商品名称":
                                    newRow["商品名称"] = product.Productname;
                                    break;
                                case "商品简称":
                                    newRow["商品简称"] = product.Shorttitle;
                                    break;
                                case "商品属性":
                                    newRow["商品属性"] = product.Productsellproperty;
                                    break;
                                case "数量":
                                    newRow["数量"] = product.Nums;
                                    break;
                                case "单价":
                                    newRow["单价"] = product.Price;
                                    break;
                                case "调价":
                                    newRow["调价"] = product.Adjustfee;
                                    break;
                                case "运费":
                                    newRow["运费"] = order.Postfee;
                                    break;
                                case "实收款":
                                    newRow["实收款"] = order.Payment;
                                    break;
                                case "运单号":
                                    newRow["运单号"] = order.Logisticsno;
                                    break;
                                case "交易号":
                                    newRow["交易号"] = order.Tradecode;
                                    break;
                                case "卖家发货留言":
                                    newRow["卖家发货留言"] = order.Orderremark;
                                    break;
                                case "收货人姓名":
                                    newRow["收货人姓名"] = order.Receivername;
                                    break;
                                case "买家昵称":
                                    newRow["买家昵称"] = order.Buyernick;
                                    break;
                                case "收货人详细地址":
                                    newRow["收货人详细地址"] = order.Receiverdistrict + order.Receiverstreetaddress;
                                    break;
                                case "物流公司名称":
                                    newRow["物流公司名称"] = order.Logisticscompany;
                                    break;
                                case "买家留言":
                                    newRow["买家留言"] = order.Buyermessage;
                                    break;
                                case "收货人邮政编码":
                                    newRow["收货人邮政编码"] = order.Receiverzip;
                                    break;
                                case "运输方式":
                                    newRow["运输方式"] = GetShipingTypeByCode(order.Shippingtype);
                                    break;
                                case "买家电子邮箱":
                                    newRow["买家电子邮箱"] = order.Buyeremail;
                                    break;
                                case "收货人手机电话":
                                    // The phone and mobile are joined with a comma and the edge
                                    // commas are trimmed. Phone "" and mobile "138" give "138",
                                    // and both empty give "".
                                    string temp = (order.Receiverphone + ',' + order.Receivermobile);
                                    newRow["收货人手机电话"] = temp.TrimStart(new char[]{','}).TrimEnd(new char[]{','});  
                                    break;
                                case "配送服务":
                                    newRow["配送服务"] = string.Empty;
                                    break;
                                case "买家联系电话":
                                    newRow["买家联系电话"] = order.Buyerphone;
                                    break;
                                case "收货人所在地区":
                                    newRow["收货人所在地区"] = order.Receiverdistrict;
                                    break;
                                case "下单时间":
                                    newRow["下单时间"] = order.Tradetime;
                                    break;
                                case "商品价格":
                                    newRow["商品价格"] = product.Price;
                                    break;
                                case "货号":
                                    newRow["货号"] = product.Outercode;
                                    break;
                                case "付款时间":
                                    newRow["付款时间"] = order.Paytime;
                                    break;
                            }
                        }
                        // The row is added only after every column has been visited, so each row
                        // is complete when it enters the table.
                        billExportTable.Rows.Add(newRow);
                    }
                }
                else
                {
                    DataRow newRow = billExportTable.NewRow();
                    foreach (DataColumn column in billExportTable.Columns)
                    {
                        switch (column.ColumnName)
                        {
                            case "订单编号":
                                newRow["订单编号"] = order.Ordercode;
                                break;
                            case "运费":
                                newRow["运费"] = order.Postfee;
                                break;
                            case "实收款":
                                newRow["实收款"] = order.Payment;
                                break;
                            case "运单号":
                                newRow["运单号"] = order.Logisticsno;
                                break;
                            case "交易号":
                                newRow["交易号"] = order.Tradecode;
                                break;
                            case "卖家发货留言":
                                newRow["卖家发货留言"] = order.Orderremark;
                                break;
                            case "收货人姓名":
                                newRow["收货人姓名"] = order.Receivername;
                                break;
                            case "买家昵称":
                                newRow["买家昵称"] = order.Buyernick;
                                break;
                            case "收货人详细地址":
                                newRow["收货人详细地址"] = order.Receiverdistrict + order.Receiverstreetaddress;
                                break;
                            case "物流公司名称":
                                newRow["物流公司名称"] = order.Logisticscompany;
                                break;
                            case "买家留言":
                                newRow["买家留言"] = order.Buyermessage;
                                break;
                            case "收货人邮政编码":
                                newRow["收货人邮政编码"] = order.Receiverzip;
                                break;
                            case "运输方式":
                                newRow["运输方式"] = GetShipingTypeByCode(order.Shippingtype);
                                break;
                            case "买家电子邮箱":
                                newRow["买家电子邮箱"] = order.Buyeremail;
                                break;
                            case "收货人手机电话":
                                string temp = (order.Receiverphone + ',' + order.Receivermobile);
                                newRow["收货人手机电话"] = temp.TrimStart(new char[] { ',' }).TrimEnd(new char[] { ',' });  
                                break;
                            case "配送服务":
                                newRow["配送服务"] = string.Empty;
                                break;
                            case "买家联系电话":
                                newRow["买家联系电话"] = order.Buyerphone;
                                break;
                            case "收货人所在地区":
                                newRow["收货人所在地区"] = order.Receiverdistrict;
                                break;
                            case "下单时间":
                                newRow["下单时间"] = order.Tradetime;
                                break;
                            case "付款时间":
                                newRow["付款时间"] = order.Paytime;
                                break;
                        }
                    }
                    billExportTable.Rows.Add(newRow);

                }
                
            }
            return billExportTable;
        }
        /// <summary>
        /// 根据code显示对应的文字
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        private string GetShipingTypeByCode(int typeCode)
        {
            switch (typeCode)
            {
                case 0: return "无需物流";
                case 1: return "卖家包邮";
                case 2: return "平邮";
                case 3: return "快递";
                case 4: return "EMS";
                default: return "";
               
            }
        }
        /// <summary>
        /// Builds the export table for orders spread over several shop systems. The key is a system
        /// id and the value holds that system's order ids. It returns null when the dictionary is
        /// empty, no field is exportable, or no order is found.
        /// </summary>
        public DataTable GetExportOrderTable(Dictionary<int,IList<int>> sysIdAndOrderIdList)
        {
            // This maps each order's position in the order list to the session of the system it
            // came from, so its items are later read from the same database as the order.
            Dictionary<int, Session> sessionDict = new Dictionary<int, Session>();//session字典
            IList<Bill_order> orderList = new List<Bill_order>();
            if (sysIdAndOrderIdList.Count == 0)
            {
                return null;
            }
            // The field choice is always read from the default session, so every system shares one
            // column layout.
            IList<Bill_exportField> fieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            if (fieldList.Count <= 0)
            {
                return null;
            }
            string orderIdFilter = string.Empty;
            foreach (int sysId in sysIdAndOrderIdList.Keys)
            {
                #region 根据不同sysid获取绑定的session并把对应的订单填入订单列表
                // Each system id resolves to its own session, and the orders for that system are
                // queried only through it.
                Session session = SessionHelper.GetSessionBySysId(sysId);
                // The filter is reset for each system so that ids from one system never go into
                // another system's query.
                orderIdFilter = string.Empty;
                foreach (int orderId in sysIdAndOrderIdList[sysId])
                {
                    // Only the ids are collected here; the session is stored for each loaded order
                    // below.
                    orderIdFilter += orderId.ToString() + ",";
                }
                // A system with an empty id list is skipped, so no query is built with an empty
                // "in" clause.
                if (orderIdFilter.Length == 0)
                {
                    continue;
                }
                IList<Bill_order> tempList = session.GetEntityListByWhere<Bill_order>(" id in (" + orderIdFilter.TrimEnd(new char[] { ',' }) + ")");
                // Orders are appended system by system, so the rows follow the dictionary's key
                // order and then each query's result order.
                foreach (Bill_order order in tempList)
                {
                    sessionDict.Add(orderList.Count, session);
                    orderList.Add(order);
                }
                #endregion
            }
            if (orderList.Count<=0)
            {
                return null;
            }
            
            DataTable billExportTable = new DataTable();//订单导出表
            foreach (Bill_exportField field in fieldList)
            {
                billExportTable.Columns.Add(field.Fieldname);
            }
            IList<Bill_orderProduct> subList;
            int orderIndex = 0;
            foreach (Bill_order order in orderList)
            {
                // Items are read through the session stored for this order's position in the list,
                // which is the system the order was loaded from.
                subList = sessionDict[orderIndex++].GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", order.Id);
                if (subList.Count>0)
                {
                    foreach (Bill_orderProduct product in subList)
                    {
                        DataRow newRow = billExportTable.NewRow();
                        foreach (DataColumn column in billExportTable.Columns)
                        {
                            switch (column.ColumnName)
                            {
                                case "订单编号":
                                    newRow["订单编号"] = order.Ordercode;
                                    break;
                                case "商家编码":
                                    newRow["商家编码"] = product.Outercode;
                                    break;
                                case "商品名称":
                                    newRow["商品名称"] = product.Productname;
                                    break;
                                case "商品简称":
                                    newRow["商品简称"] = product.Shorttitle;
                                    break;
                                case "商品属性":
                                    newRow["商品属性"] = product.Productsellproperty;
                                    break;
                                case "数量":
                                    newRow["数量"] = product.Nums;
                                    break;
                                case "单价":
                                    newRow["单价"] = product.Price;
                                    break;
                                case "调价":
                                    newRow["调价"] = product.Adjustfee;
                                    break;
                                case "运费":
                                    newRow["运费"] = order.Postfee;
                                    break;
                                case "实收款":
                                    newRow["实收款"] = order.Payment;
                                    break;
                                case "运单号":
                                    newRow["运单号"] = order.Logisticsno;
                                    break;
                                case "交易号":
                                    newRow["交易号"] = order.Tradecode;
                                    break;
                                case "订单状态":
                                    newRow["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                                    break;
                                case "卖家发货留言":
                                    newRow["卖家发货留言"] = order.Orderremark;
                                    break;
                                case "收货人姓名":
                                    newRow["收货人姓名"] = order.Receivername;
                                    break;
                                case "发票要求":
                                    newRow["发票要求"] = order.Invoicerequirement;
                                    break;
                                case "买家昵称":
                                    newRow["买家昵称"] = order.Buyernick;
                                    break;
                                case "收货人详细地址":
                                    newRow["收货人详细地址"] = order.Receiverdistrict + order.Receiverstreetaddress;
                                    break;
                                case "物流公司名称":
                                    newRow["物流公司名称"] = order.Logisticscompany;
                                    break;
                                case "发票类型":
                                    newRow["发票类型"] = order.Buyerselectedinvoicecategory;
                                    break;
                                case "买家留言":
                                    newRow["买家留言"] = order.Buyermessage;
                                    break;
                                case "收货人邮政编码":
                                    newRow["收货人邮政编码"] = order.Receiverzip;
                                    break;
                                case "运输方式":
                                    newRow["运输方式"] = GetShipingTypeByCode(order.Shippingtype);
                                    break;
                                case "发票抬头":
                                    newRow["发票抬头"] = order.Invoicename;
                                    break;
                                case "买家电子邮箱":
                                    newRow["买家电子邮箱"] = order.Buyeremail;
                                    break;
                                case "收货人手机电话":
                                    // In this method phone and mobile are joined without trimming,
                                    // so an empty part leaves a comma at the start or end of the
                                    // value.
                                    newRow["收货人手机电话"] = order.Receiverphone + ',' + order.Receivermobile;  
                                    break;
                                case "配送服务":
                                    newRow["配送服务"] = string.Empty;
                                    break;
                                case "发票信息":
                                    newRow["发票信息"] = order.Invoiceinformation;
                                    break;
                                case "买家联系电话":
                                    newRow["买家联系电话"] = order.Buyerphone;
                                    break;
                                case "收货人所在地区":
                                    newRow["收货人所在地区"] = order.Receiverdistrict;
                                    break;
                                case "下单时间":
                                    newRow["下单时间"] = order.Tradetime;
                                    break;
                                case "商品价格":
                                    newRow["商品价格"] = product.Price;
                                    break;
                                case "付款时间":
                                    newRow["付款时间"] = order.Paytime;
                                    break;
                                case "发货时间":
                                    newRow["发货时间"] = order.Deliverytime;
                                    break;
                                case "店铺名称":
                                    // The shop is looked up again for every row that has this
                                    // column, including each item row of the same order. The name
                                    // is read from the result without a null check.
                                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                                    newRow["店铺名称"] = shop.Name;
                                    break;
                                case "付款方式":
                                    // The payment type value is turned into display text by
                                    // PayTypeGetter, and order state text comes from
                                    // OrderStateGetter in the same way.
                                    newRow["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                                    break;
                            }
                        }
                        billExportTable.Rows.Add(newRow);
                    }
                }
                else
                {
                    DataRow newRow = billExportTable.NewRow();
                    foreach (DataColumn column in billExportTable.Columns)
                    {
                        switch (column.ColumnName)
                        {
                            case "订单编号":
                                newRow["订单编号"] = order.Ordercode;
                                break;
                            case "运费":
                                newRow["运费"] = order.Postfee;
                                break;
                            case "实收款":
                                newRow["实收款"] = order.Payment;
                                break;
                            case "运单号":
                                newRow["运单号"] = order.Logisticsno;
                                break;
                            case "交易号":
                                newRow["交易号"] = order.Tradecode;
                                break;
                            case "订单状态":
                                newRow["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                                break;
                            case "卖家发货留言":
                                newRow["卖家发货留言"] = order.Orderremark;
                                break;
                            case "收货人姓名":
                                newRow["收货人姓名"] = order.Receivername;
                                break;
                            case "发票要求":
                                newRow["发票要求"] = order.Invoicerequirement;
                                break;
                            case "买家昵称":
                                newRow["买家昵称"] = order.Buyernick;
                                break;
                            case "收货人详细地址":
                                newRow["收货人详细地址"] = order.Receiverdistrict + order.Receiverstreetaddress;
                                break;
                            case "物流公司名称":
                                newRow["物流公司名称"] = order.Logisticscompany;
                                break;
                            case "发票类型":
                                newRow["发票类型"] = order.Buyerselectedinvoicecategory;
                                break;
                            case "买家留言":
                                newRow["买家留言"] = order.Buyermessage;
                                break;
                            case "收货人邮政编码":
                                newRow["收货人邮政编码"] = order.Receiverzip;
                                break;
                            case "运输方式":
                                newRow["运输方式"] = GetShipingTypeByCode(order.Shippingtype);
                                break;
                            case "发票抬头":
                                newRow["发票抬头"] = order.Invoicename;
                                break;
                            case "买家电子邮箱":
                                newRow["买家电子邮箱"] = order.Buyeremail;
                                break;
                            case "收货人手机电话":
                                newRow["收货人手机电话"] = order.Receiverphone + ',' + order.Receivermobile;  
                                break;
                            case "配送服务":
                                newRow["配送服务"] = string.Empty;
                                break;
                            case "发票信息":
                                newRow["发票信息"] = order.Invoiceinformation;
                                break;
                            case "买家联系电话":
                                newRow["买家联系电话"] = order.Buyerphone;
                                break;
                            case "收货人所在地区":
                                newRow["收货人所在地区"] = order.Receiverdistrict;
                                break;
                            case "下单时间":
                                newRow["下单时间"] = order.Tradetime;
                                break;
                            case "付款时间":
                                newRow["付款时间"] = order.Paytime;
                                break;
                            case "发货时间":
                                newRow["发货时间"] = order.Deliverytime;
                                break;
                            case "店铺名称":
                                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                                newRow["店铺名称"] = shop.Name;
                                break;
                            case "付款方式":
                                newRow["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                                break;
                        }
                    }
                    billExportTable.Rows.Add(newRow);
                    
                }
                
            }
            return billExportTable;
        }
        
    }
}
