/*
 * Keeps the list of exportable order fields and their order, and builds a DataTable of chosen
 * orders for export. SaveExportField records which fields are hidden or chosen and at what
 * position. GetExportOrderTable reads the fields marked exportable, in sort order, as the table's
 * columns. It then writes one row per product of each order and fills every column through a
 * switch on the column's display name. Order-level values such as freight, payment and receiver
 * repeat on every product row of the same order.
 */
using System;
using System.Collections.Generic;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.Common;
using System.Data;
using Renrafen.CommonUtil;

namespace jalrero.YHDOrderPrint.Dao
{
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public  string ToolCode { get; set; }

        public IList<Bill_exportField> GetAllExportField()
        {
            // Returns every field, exportable or not, sorted by sortIndex.
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex",new object[] { });
        }

        

        /// <summary>
        /// Hidden fields get sort index 0 and export turned off. Chosen fields get their 1-based
        /// position in the chosen list and export turned on. Each field is reloaded by id, changed
        /// and saved one at a time. Example: chosen [C, A] gives C index 1 and A index 2. Both
        /// lists must be non-null, because Count is read on each.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField model = null;
            //隐藏的字段，就不需要导出
            if (hiddenFieldList.Count > 0)
            {
                foreach (Bill_exportField field in hiddenFieldList)
                {
                    model = Session.GetEntityByKey<Bill_exportField>(field.Id);
                    model.Sortindex = 0;
                    model.Canexport = false;
                    Session.UpdateByKey<Bill_exportField>(model);
                }
            }
            if (choosedFieldList.Count > 0)
            {
                foreach (Bill_exportField file in choosedFieldList)
                {
                    model = Session.GetEntityByKey<Bill_exportField>(file.Id);
                    model.Sortindex = choosedFieldList.IndexOf(file) + 1;
                    model.Canexport = true;
                    Session.UpdateByKey<Bill_exportField>(model);
                }
            }
        }

        /// <summary>
        /// Returns null, not an empty table, when there are no ids, no exportable fields or no
        /// matching orders.
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            if (orderIdList.Count == 0)
                return null;
            string orderId=string.Empty;
            // Example: ids 5 and 9 build "5,9," and TrimEnd turns it into "5,9" for the IN clause.
            foreach (int item in orderIdList)
            {
                orderId = orderId + item.ToString() + ",";
            }
            IList<Bill_exportField> fieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex", new object[] { });
            if (fieldList.Count <= 0)
                return null;
            IList<Bill_order> orders = Session.GetEntityListByWhere<Bill_order>(" id in (" + orderId.TrimEnd(',') + ")", new object[] { });

            if (orders.Count <= 0)
                return null;

            DataTable table = new DataTable();

            // Column names come from the field names. A field whose name matches no case in the
            // switch below gives a column left as DBNull. Two fields with the same name make
            // Columns.Add throw.
            foreach (Bill_exportField field in fieldList)
            {
                table.Columns.Add(field.Fieldname);
            }

            IList<Bill_orderProduct> orderProducts;
            DataRow dtrow;
            foreach (Bill_order order in orders)
            {
                orderProducts = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", new object[] { order.Id });
                // An order with no product rows adds no row to the table.
                if (orderProducts.Count > 0)
                {
                    foreach (Bill_orderProduct product in orderProducts)
                    {
                        dtrow = table.NewRow();
                        // Only columns present in the table are filled, so the switch covers just
                        // the fields chosen for export.
                        foreach (DataColumn column in table.Columns)
                        {
                            switch (column.ColumnName)
                            {
                                case "订单编号":
                                    dtrow["订单编号"] = order.Ordercode;
                                    break;
                                case "商家编码":
                                    dtrow["商家编码"] = product.Outercode;
                                    break;
                                case "商品名称":
                                    dtrow["商品名称"] = product.Productname;
                                    break;
                                case "商品简称":
                                    dtrow["商品简称"] = product.Shorttitle;
                                    break;
                                case "商品属性":
                                    dtrow["商品属性"] = product.Productsellproperty;
                                    break;
                                case "数量":
                                    dtrow["数量"] = product.Nums;
                                    break;
                                case "单价":
                                    dtrow["单价"] = product.Price;
                                    break;
                                case "调价":
                                    dtrow["调价"] = product.Adjustfee;
                                    break;
                                case "运费":
                                    dtrow["运费"] = order.Postfee;
                                    break;
                                case "实收款":
                                    dtrow["实收款"] = order.Payment;
                                    break;
                                case "运单号":
                                    dtrow["运单号"] = order.Logisticsno;
                                    break;
                                case "交易号":
                                    dtrow["交易号"] = order.Tradecode;
                                    break;
                                case "订单状态":
                                    // The numeric order state is turned into display text by
                                    // OrderStateGetter.
                                    dtrow["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                                    break;
                                case "卖家发货留言":
                                    dtrow["卖家发货留言"] = order.Orderremark;
                                    break;
                                case "收货人姓名":
                                    dtrow["收货人姓名"] = order.Receivername;
                                    break;
                                case "发票要求":
                                    dtrow["发票要求"] = order.Invoicerequirement;
                                    break;
                                case "买家昵称":
                                    dtrow["买家昵称"] = order.Buyernick;
                                    break;
                                case "收货人详细地址":
                                    // District and street are joined with no separator between
                                    // them.
                                    dtrow["收货人详细地址"] = order.Receiverdistrict + order.Receiverstreetaddress;
                                    break;
                                case "物流公司名称":
                                    dtrow["物流公司名称"] = order.Logisticscompany;
                                    break;
                                case "发票类型":
                                    dtrow["发票类型"] = order.Buyerselectedinvoicecategory;
                                    break;
                                case "买家留言":
                                    dtrow["买家留言"] = order.Buyermessage;
                                    break;
                                case "收货人邮政编码":
                                    dtrow["收货人邮政编码"] = order.Receiverzip;
                                    break;
                                case "运输方式":
                                    // The shipping type code is turned into a name by
                                    // GetShipingTypeByCode.
                                    dtrow["运输方式"] = GetShipingTypeByCode(order.Shippingtype);
                                    break;
                                case "发票抬头":
                                    dtrow["发票抬头"] = order.Invoicename;
                                    break;
                                case "买家电子邮箱":
                                    dtrow["买家电子邮箱"] = order.Buyeremail;
                                    break;
                                case "收货人手机电话":
                                    string strValue = string.Empty;
                                    // When phone and mobile are equal, one copy is used, and null
                                    // becomes empty text. Otherwise both are joined with a comma
                                    // and commas are trimmed from the ends, so a missing one
                                    // leaves only the other. Example: phone null and mobile X give
                                    // ",X", which becomes "X".
                                    if (order.Receiverphone == order.Receivermobile)
                                        strValue = order.Receiverphone ?? string.Empty;
                                    else
                                        strValue =  order.Receiverphone+','+order.Receivermobile;
                                    dtrow["收货人手机电话"] = strValue.TrimStart(',').TrimEnd(',');
                                    break;
                                case "配送服务":
                                    // This column is always written empty.
                                    dtrow["配送服务"] = string.Empty;
                                    break;
                                case "发票信息":
                                    dtrow["发票信息"] = order.Invoiceinformation;
                                    break;
                                case "买家联系电话":
                                    dtrow["买家联系电话"] = order.Buyerphone;
                                    break;
                                case "收货人所在地区":
                                    dtrow["收货人所在地区"] = order.Receiverdistrict;
                                    break;
                                case "下单时间":
                                    dtrow["下单时间"] = order.Tradetime;
                                    break;
                                case "商品价格":
                                    // Same value as 单价, the product price.
                                    dtrow["商品价格"] = product.Price;
                                    break;
                                case "货号":
                                    // Same value as 商家编码, the product's outer code.
                                    dtrow["货号"] = product.Outercode;
                                    break;
                                case "付款时间":
                                    dtrow["付款时间"] = order.Paytime;
                                    break;
                                case "发货时间":
                                    dtrow["发货时间"] = order.Deliverytime;
                                    break;
                            }
                        }
                        table.Rows.Add(dtrow);
                    }
                }

            }
            return table;
        }

        /// <summary>
        /// Maps codes 0 to 4 to shipping method names, and any other code to an empty string.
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
                default:
                    return "";
            }
        }
    }
}
