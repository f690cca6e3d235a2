/*
 * Reads and saves the export-field settings, and builds the table used to export selected orders.
 * The settings are Bill_exportField rows, each with a sortIndex and a canExport flag.
 * SaveExportField writes those two values, and GetExportOrderTable reads them back: exportable
 * fields become the table's columns, in sortIndex order. The table has one row per order product.
 * Each cell is filled by matching the column's field name against a fixed set of Chinese captions.
 * All database access goes through the Session inherited from CommonBaseDao.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity.Enum;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.Common;
using RenrafenCommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Dao
{
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public string ToolCode { get; set; }
        /// <summary>
        /// 获取所有输出字段
        /// </summary>
        /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            // The "1=1" condition matches every row, so hidden and exportable fields both come
            // back. Hidden fields were saved with sortIndex 0, so they sort ahead of the chosen
            // ones.
            IList<Bill_exportField> fieldList = Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
            return fieldList;
        }
        /// <summary>
        /// 保存字段设置
        /// </summary>
        /// <param name="hiddenFieldList"></param>
        /// <param name="choosedFieldList"></param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList,IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField mo = null;
            if (hiddenFieldList.Count > 0)
            {
                foreach (var item in hiddenFieldList)
                {
                    // Each row is reloaded by Id and only Sortindex and Canexport are changed on
                    // it, so any other edits on the passed-in items are not saved.
                    mo = Session.GetEntityByKey<Bill_exportField>(item.Id);
                    // A hidden field is taken out of the export and its position is reset to 0.
                    mo.Sortindex = 0;
                    mo.Canexport = false;
                    Session.UpdateByKey<Bill_exportField>(mo);
                }
            }

            // The chosen list is processed after the hidden one, so a field that appears in both
            // lists ends up exportable.
            if(choosedFieldList.Count>0)
            {
                foreach (var item in choosedFieldList)
                {
                    mo = Session.GetEntityByKey<Bill_exportField>(item.Id);
                    // The sort index is the item's position in the chosen list plus one. For
                    // chosen fields [A, B, C] this gives 1, 2 and 3. IndexOf scans the list on
                    // each pass, so the loop's cost grows with the square of the list length.
                    mo.Sortindex = choosedFieldList.IndexOf(item) + 1;
                    mo.Canexport = true;
                   Session.UpdateByKey<Bill_exportField>(mo);
                }
            }
        }

        /// <summary>
        /// Returns null when the id list is empty, when no field is marked exportable, or when none
        /// of the ids match an order. Otherwise it returns a table that has one row per product of
        /// each matched order.
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            if (orderIdList.Count == 0)
            {
                return null;
            }
            // Builds a comma-separated id list for the IN clause. For example, ids [5, 9] give
            // "5,9,", and the trailing comma is trimmed when the query is built.
            string idstr = string.Empty;
            foreach (var item in orderIdList)
            {
                idstr += item.ToString() + ",";
            }

            // The columns and their order come from the canExport flag and sortIndex values that
            // SaveExportField writes.
            IList<Bill_exportField> fieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            if (fieldList.Count<=0)
            {
                return null;
            }

            IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>(" id in (" + idstr.TrimEnd(',') + ")");
            if (orderList.Count<=0)
            {
                return null;
            }

            // Columns added by name alone have string type, so numbers, prices and times are
            // stored as their text form.
            DataTable dt = new DataTable();
            //创建列
            foreach (var item in fieldList)
            {
                dt.Columns.Add(item.Fieldname);
            }

            // Products are queried once per order. An order with no products adds no row to the
            // table.
            foreach (var item in orderList)
            {
                IList<Bill_orderProduct> productList = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", item.Id);

                if(productList.Count>0)
                {
                    foreach (var product in productList)
                    {
                        // Each product gets its own row, so order-level values such as payment and
                        // receiver details repeat on every product row of the same order.
                        DataRow dtRow = dt.NewRow();

                        foreach (DataColumn dtColumn in dt.Columns)
                        {

                            // A column whose name matches none of these captions is left as DBNull
                            // in the row.
                            switch (dtColumn.ColumnName.ToString())
                            {
                                case "订单编号":
                                    dtRow["订单编号"] = item.Ordercode;
                                    break;
                                case "商品ASIN":
                                    dtRow["商品ASIN"] = product.Productonlinekey;
                                    break;
                                case "商品名称":
                                    dtRow["商品名称"] = product.Productname;
                                    break;
                                case "商品简称":
                                    dtRow["商品简称"] = product.Shorttitle;
                                    break;
                                case "商品SKU":
                                    dtRow["商品SKU"] = product.Skuoutercode;
                                    break;
                                case "数量":
                                    dtRow["数量"] = product.Nums;
                                    break;
                                case "单价":
                                    dtRow["单价"] = product.Price;
                                    break;
                                case "运费":
                                    dtRow["运费"] = product.Adjustfee;
                                    break;
                                case "总运费":
                                    dtRow["总运费"] = item.Postfee;
                                    break;
                                case "实收款":
                                    dtRow["实收款"] = item.Payment;
                                    break;
                                case "运单号":
                                    dtRow["运单号"] = item.Logisticsno;
                                    break;
                                case "交易号":
                                    dtRow["交易号"] = item.Tradecode;
                                    break;
                                case "订单状态":
                                    dtRow["订单状态"] = OrderStateGetter.GetGetOrderStateByState(item.State);
                                    break;
                                case "卖家发货留言":
                                    dtRow["卖家发货留言"] = item.Orderremark;
                                    break;
                                case "收货人姓名":
                                    dtRow["收货人姓名"] = item.Receivername;
                                    break;
                                case "发票要求":
                                    dtRow["发票要求"] = item.Invoicerequirement;
                                    break;
                                case "买家昵称":
                                    dtRow["买家昵称"] = item.Buyernick;
                                    break;
                                case "收货人详细地址":
                                    // The district and the street address are joined with no
                                    // separator between them.
                                    dtRow["收货人详细地址"] = item.Receiverdistrict + item.Receiverstreetaddress;
                                    break;
                                case "物流公司名称":
                                    dtRow["物流公司名称"] = item.Logisticscompany;
                                    break;
                                case "发票内容":
                                    dtRow["发票内容"] = item.Buyerselectedinvoicecategory;
                                    break;
                                case "买家留言":
                                    dtRow["买家留言"] = item.Buyermessage;
                                    break;
                                case "收货人邮政编码":
                                    dtRow["收货人邮政编码"] = item.Receiverzip;
                                    break;
                                case "运输方式":
                                    // Converts the numeric shipping type into its display caption
                                    // through the helper below.
                                    dtRow["运输方式"] = GetShipingTypeByCode(item.Shippingtype);//物流方式
                                    break;
                                case "发票抬头":
                                    dtRow["发票抬头"] = item.Invoicename;
                                    break;
                                case "买家电子邮箱":
                                    dtRow["买家电子邮箱"] = item.Buyeremail;
                                    break;
                                case "收货人手机电话":
                                    string phone = string.Empty;
                                    // When phone and mobile are equal, only one copy is shown.
                                    if (item.Receiverphone == item.Receivermobile)
                                    {
                                        phone =item.Receiverphone;
                                    }
                                    else
                                    {
                                      // When they differ, both are joined with a comma, even if
                                      // one of them is empty.
                                      phone = item.Receiverphone + "," + item.Receivermobile;
                                    }
                                    // Trimming removes the comma left by an empty side. For
                                    // example, phone "123" and mobile "" give "123," and then
                                    // "123". If both are empty but different, such as "" and null,
                                    // the result "," becomes "".
                                    dtRow["收货人手机电话"] = phone.TrimStart(',').TrimEnd(',');
                                    break;
                                case "配送服务":
                                    // This column is always written as an empty string.
                                    dtRow["配送服务"] = string.Empty;
                                    break;
                                case "发票信息":
                                    dtRow["发票信息"] = item.Invoiceinformation;
                                    break;
                                case"买家联系电话":
                                    dtRow["买家联系电话"] = item.Buyerphone;
                                    break;
                                case "收货人所在地区":
                                    dtRow["收货人所在地区"] = item.Receiverdistrict;
                                    break;
                                case "下单时间":
                                    dtRow["下单时间"] = item.Tradetime;
                                    break;
                                case "商品价格":
                                    dtRow["商品价格"] = product.Price;
                                    break;
                                case "付款方式":
                                    // The payment account type is turned into a display name by
                                    // PayTypeGetter.
                                    dtRow["付款方式"] = PayTypeGetter.GetOrderStateNameByValue(item.Payacounttype);
                                    break;
                                case "付款时间":
                                    dtRow["付款时间"] = item.Paytime;
                                    break;
                                case "发货时间":
                                    dtRow["发货时间"] = item.Deliverytime;
                                    break;
                                case "店铺名称":
                                    // The shop is looked up again for every product row, including
                                    // rows that belong to the same order.
                                    Sys_shop shop = ToolServer.ShopData.GetShopById(item.Shopid);
                                    dtRow["店铺名称"] = shop.Name;
                                    break;
                            }
                        }
                        dt.Rows.Add(dtRow);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Maps the shipping-type codes 0 to 4 to their captions. Any other code gives an empty
        /// string, so an unknown type leaves the cell blank rather than failing.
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
