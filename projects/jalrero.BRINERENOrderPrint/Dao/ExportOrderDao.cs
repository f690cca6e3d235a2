/*
 * Keeps the set and order of exportable order fields in Bill_exportField rows, and builds a
 * DataTable of the chosen fields for given order ids. SaveExportField writes Canexport and
 * Sortindex. GetExportOrderTable reads the checked fields in Sortindex order to form its columns.
 * Each table row is one product of one order, with the order-level values repeated on every
 * product row of that order.
 */
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity.Enum;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renrafen.ToolBox.Tool;

namespace jalrero.BRINERENOrderPrint.Dao
{
    /// <summary>
    /// 订单导出dao接口
    /// </summary>
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public string ToolCode { get;set;}
       /// <summary>
       /// 获取所有可以导出的字段
       /// </summary>
       /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            // '1=1' is a where clause that matches every row, so only the sortIndex ordering takes
            // effect.
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }

       /// <summary>
       /// 保存导出字段
       /// </summary>
       /// <param name="hiddenFieldList"></param>
       /// <param name="choosedFieldList"></param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField updateField = null;
            // Each hidden field's stored row is loaded by Id, given Sortindex 0 and Canexport
            // false, and written back.
            if (hiddenFieldList.Count > 0)
            {
                foreach (Bill_exportField hiddenField in hiddenFieldList)
                {
                
                     updateField = Session.GetEntityByKey<Bill_exportField>(hiddenField.Id);
                    updateField.Sortindex = 0;
                    updateField.Canexport = false;
                    Session.UpdateByKey(updateField);
                }
            }

            if (choosedFieldList.Count > 0)
            {
                foreach (Bill_exportField choosedField in choosedFieldList)
                {
                updateField = Session.GetEntityByKey<Bill_exportField>(choosedField.Id);
                // Position in choosedFieldList sets the export order, starting at 1: the third
                // chosen field gets Sortindex 3. IndexOf returns the first match, so a field
                // listed twice gets its first position.
                updateField.Sortindex = choosedFieldList.IndexOf(choosedField) + 1;
                updateField.Canexport = true;
                Session.UpdateByKey(updateField);
                }
            }
        }

        /// <summary>
        /// 获得导出订单数据，返回数据集
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            // Returns null rather than an empty table when there are no ids, no exportable fields
            // or no matching orders, so callers must check for null.
            if (orderIdList.Count == 0)
            {
                return null;
            }
            //rightOrderIds 是通过逗号隔开的订单Id集合
            var rightOrderIds = string.Empty;
            // Example: ids 3 and 7 build '3,7,', which is trimmed below into the clause ' id in
            // (3,7)'.
            foreach (int orderId in orderIdList)
            {
                rightOrderIds += orderId.ToString() + ",";
            }
            //查询出勾选的可导出订单字段
            IList<Bill_exportField> checkedExportFieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            if (checkedExportFieldList.Count<=0)
            {
                return null;
            }
            //根据订单Id查询订单列表
            IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>(" id in ("+ rightOrderIds.TrimEnd(new char[] { ',' }) + ")");
            if (orderList.Count <= 0)
            {
                return null;
            }

            //遍历筛选的订单列表，获取商品列表
            var orderDataTable = new DataTable();
            // Columns are named by Fieldname, and the switch below fills cells by matching these
            // exact names. A name with no case leaves its cell empty.
            foreach (var column in checkedExportFieldList)
            {
                //创建表结构列头
                orderDataTable.Columns.Add(column.Fieldname);
            }

            foreach (Bill_order order in orderList)
            {
                // Products are queried once per order; an order with no products adds no row to
                // the table.
                IList<Bill_orderProduct> productList = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}",order.Id);
                if (productList.Count > 0)
                {
                    //遍历订单,构建DataTable
                    foreach (Bill_orderProduct product in productList)
                    {
                        // Each product gets its own row, so an order with three products appears
                        // three times with the same order values.
                        var row = orderDataTable.NewRow();
                        //遍历表头列表，匹配字段进行赋值.dataTable.Columns
                        foreach (DataColumn dataColumn in orderDataTable.Columns)
                        {
                            switch (dataColumn.ColumnName)
                            {
                                case ("订单编号"):
                                    row["订单编号"] = order.Ordercode;
                                    break;
                                case ("商家编码"):
                                    row["商家编码"] = product.Outercode;
                                    break;
                                case ("商品名称"):
                                    row["商品名称"] = product.Productname;
                                    break;
                                case ("商品简称"):
                                    row["商品简称"] = product.Shorttitle;
                                    break;
                                case ("商品属性"):
                                    row["商品属性"] = product.Productsellproperty;
                                    break;
                                case ("数量"):
                                    row["数量"] = product.Nums;
                                    break;
                                case ("单价"):
                                    row["单价"] = product.Price;
                                    break;
                                case ("调价"):
                                    row["调价"] = product.Adjustfee;
                                    break;
                                case ("运费"):
                                    row["运费"] = order.Postfee;
                                    break;
                                case ("实收款"):
                                    row["实收款"] = order.Payment;
                                    break;
                                case ("运单号"):
                                    row["运单号"] = order.Logisticsno;
                                    break;
                                case ("交易号"):
                                    row["交易号"] = order.Tradecode;
                                    break;
                                case ("订单状态"):
                                    // The numeric order state is turned into its display name by
                                    // OrderStateGetter.
                                    row["订单状态"] = OrderStateGetter.GetGetOrderStateByState(order.State);
                                    break;
                                case ("卖家发货留言"):
                                    row["卖家发货留言"] = order.Orderremark;
                                    break;
                                case ("收货人姓名"):
                                    row["收货人姓名"] = order.Receivername;
                                    break;
                                case ("发票要求"):
                                    row["发票要求"] = order.Invoicerequirement;
                                    break;
                                case ("买家昵称"):
                                    row["买家昵称"] = order.Buyernick;
                                    break;
                                case ("收货人详细地址"):
                                    // District and street address are joined with no separator
                                    // between them.
                                    row["收货人详细地址"] = order.Receiverdistrict + order.Receiverstreetaddress;
                                    break;
                                case ("物流公司名称"):
                                    row["物流公司名称"] = order.Logisticscompany;
                                    break;
                                case ("发票类型"):
                                    row["发票类型"] = order.Buyerselectedinvoicecategory;
                                    break;
                                case ("买家留言"):
                                    row["买家留言"] = order.Buyermessage;
                                    break;
                                case ("收货人邮政编码"):
                                    row["收货人邮政编码"] = order.Receiverzip;
                                    break;
                                case ("运输方式"):
                                    // The shipping type code is turned into a name by
                                    // GetShipingTypeByCode below.
                                    row["运输方式"] = GetShipingTypeByCode(order.Shippingtype);
                                    break;
                                case ("发票抬头"):
                                    row["发票抬头"] = order.Invoicename;
                                    break;
                                case ("买家电子邮箱"):
                                    row["买家电子邮箱"] = order.Buyeremail;
                                    break;
                                case ("收货人手机电话"):
                                    // Landline and mobile are joined by a comma and outer commas
                                    // are trimmed, so with only one of them set no stray comma
                                    // remains.
                                    var phoneNumber = order.Receiverphone + "," + order.Receivermobile;
                                    row["收货人手机电话"] = phoneNumber.TrimStart(new char[] { ',' }).TrimEnd(new char[] { ',' });
                                    break;
                                case ("配送服务"):
                                    // This column is always written empty.
                                    row["配送服务"] = string.Empty;
                                    break;
                                case ("发票信息"):
                                    row["发票信息"] = order.Invoiceinformation;
                                    break;
                                case ("买家联系电话"):
                                    row["买家联系电话"] = order.Buyerphone;
                                    break;
                                case ("收货人所在地区"):
                                    row["收货人所在地区"] = order.Receiverdistrict;
                                    break;
                                case ("下单时间"):
                                    // A time formatted with year 0001 is the default DateTime
                                    // value and is written as an empty cell instead.
                                    if (order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        row["下单时间"] = "";
                                        break;
                                    }
                                    row["下单时间"] = order.Tradetime;
                                    break;
                                case ("商品价格"):
                                    row["商品价格"] = product.Price;
                                    break;
                                case ("货号"):
                                    row["货号"] = product.Outercode;
                                    break;
                                case ("付款时间"):
                                    if (order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        row["付款时间"] = "";
                                        break;
                                    }
                                    row["付款时间"] = order.Paytime;
                                    break;
                                case ("发货时间"):
                                    if (order.DeliveryTime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001"))
                                    {
                                        row["发货时间"] = "";
                                        break;
                                    }
                                    row["发货时间"] = order.Deliverytime;
                                    break;
                                case ("店铺名称"):
                                    // The shop is looked up again for every row that shows the
                                    // shop name.
                                    var shop = ToolServer.ShopData.GetShopById(order.Shopid);
                                    row["店铺名称"] = shop.Name;
                                    break;
                                case ("付款方式"):
                                    // The pay account type value is turned into its display name
                                    // by PayTypeGetter.
                                    row["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                                    break;
                                default:
                                    break;
                            }
                        }
                        orderDataTable.Rows.Add(row);
                    }
                }
            }
            return orderDataTable;
        }
        /// <summary>
        /// 获取运输方式字符串
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        private string GetShipingTypeByCode(int typeCode)
        {
            // Codes 0 to 4 map to fixed names; any other code yields an empty string.
            switch (typeCode)
            {
                case 0:
                    return ("无需物流");
                case 1:
                    return ("卖家包邮");
                case 2:
                    return ("平邮");
                case 3:
                    return ("快递");
                case 4:
                    return ("EMS");
                default:
                    return "";
            }
        }
    }
}
