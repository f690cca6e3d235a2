/*
 * Keeps the list of exportable order fields and builds an export table from it. SaveExportField
 * marks fields hidden or chosen and numbers the chosen ones. GetExportOrderTable then reads only
 * the chosen fields, in that numbering, as its columns. It builds one row per product line of each
 * requested order, and fills each cell by matching the column name against fixed captions.
 * Order-level values are copied onto every product row of that order, and a few codes are turned
 * into display text along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.WMOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using RenrafenCommonUtil;
using jalrero.WMOrderPrint.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Data;
using System.Data;
using jalrero.WMOrderPrint.DbEntity.Enum;

namespace jalrero.WMOrderPrint.Dao
{
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public string ToolCode { get; set; }

        /// <summary>
        /// 获取所有的导出字段
        /// </summary>
        /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }

        /// <summary>
        /// Only the Id of each passed item is used, because each entity is reloaded by key before
        /// it is changed. Hidden fields get sort index 0 and lose export, and chosen fields get
        /// export plus a 1-based position taken from their place in choosedFieldList.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField entity = null;
            if (hiddenFieldList.Count > 0)
            {
                foreach (Bill_exportField item in hiddenFieldList)
                {
                    entity = Session.GetEntityByKey<Bill_exportField>(item.Id);
                    entity.Sortindex = 0;
                    entity.Canexport = false;
                    Session.UpdateByKey(entity);
                }
            }
            if (choosedFieldList.Count > 0)
            {
               foreach (Bill_exportField item in choosedFieldList)
               {
                   entity = Session.GetEntityByKey<Bill_exportField>(item.Id);
                   // IndexOf returns the first equal item, so the third chosen item is stored as
                   // 3. With duplicates in the list, each copy gets the position of the first.
                   entity.Sortindex = choosedFieldList.IndexOf(item) + 1;
                   entity.Canexport = true;
                   Session.UpdateByKey(entity);
               }
            }
        }

        /// <summary>
        /// Returns null, not an empty table, when no ids are given, no field is marked exportable,
        /// or none of the ids matches an order.
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            if (orderIdList.Count == 0) return null;
            // Builds the IN list, for example ids 5 and 9 give "5,9," and then "5,9" after the
            // trailing comma is trimmed.
            string ids = string.Empty;
            foreach (int dataId in orderIdList)
                ids += dataId.ToString() + ",";
            // The columns and their order come from the flags and indexes written by
            // SaveExportField.
            IList<Bill_exportField> exportFieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex");
            if (exportFieldList.Count <= 0) return null;
            IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>(" id in ("+ids.TrimEnd(',')+")");
            if (orderList.Count <= 0) return null;
            DataTable dtExport = new DataTable();
            foreach (Bill_exportField field in exportFieldList)
            {
                // A field whose name matches no case in the switch below still gets a column, but
                // its cells are left unset.
                dtExport.Columns.Add(field.Fieldname);
            }
            foreach (Bill_order order in orderList)
            {
                string receiverPhone = string.Empty;
                // Every product line becomes its own row, so an order with three products yields
                // three rows that repeat its order-level values. An order with no products adds no
                // row at all.
                IList<Bill_orderProduct> orderProductList = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", order.Id);
                if (orderProductList.Count > 0)
                {
                    foreach (Bill_orderProduct orderProduct in orderProductList)
                    {
                        DataRow row = dtExport.NewRow();
                        foreach (DataColumn column in dtExport.Columns)
                        {
                            string columnValue = column.ColumnName;
                            switch (columnValue)
                            {
                                case "订单编号": row["订单编号"] = order.Ordercode; break;
                                case "商家编码": row["商家编码"] = orderProduct.Outercode; break;
                                case "商品名称": row["商品名称"] = orderProduct.Productname; break;
                                case "商品简称": row["商品简称"] = orderProduct.Shorttitle; break;
                                case "商品属性": row["商品属性"] = orderProduct.Productsellproperty; break;
                                case "数量": row["数量"] = orderProduct.Nums; break;
                                case "单价": row["单价"] = orderProduct.Price; break;
                                case "调价": row["调价"] = orderProduct.Adjustfee; break;
                                case "运费": row["运费"] = order.Postfee; break;
                                case "实收款": row["实收款"] = order.Payment; break;
                                case "运单号": row["运单号"] = order.Logisticsno; break;
                                case "交易号": row["交易号"] = order.Tradecode; break;
                                case "订单状态": row["订单状态"] = jalrero.WMOrderPrint.DbEntity.OrderStateGetter.GetGetOrderStateByState(order.State); break;
                                case "卖家发货留言": row["卖家发货留言"] = order.Orderremark; break;
                                case "收货人姓名": row["收货人姓名"] = order.Receivername; break;
                                case "发票要求": row["发票要求"] = order.Invoicerequirement; break;
                                case "买家昵称": row["买家昵称"] = order.Buyernick; break;
                                // District and street address are joined with no separator.
                                case "收货人详细地址": row["收货人详细地址"] = order.Receiverdistrict + order.Receiverstreetaddress; break;
                                case "物流公司名称": row["物流公司名称"] = order.Logisticscompany; break;
                                case "发票类型": row["发票类型"] = order.Buyerselectedinvoicecategory; break;
                                case "买家留言": row["买家留言"] = order.Buyermessage; break;
                                case "收货人邮政编码": row["收货人邮政编码"] = order.Receiverzip; break;
                                case "运输方式": row["运输方式"] = GetShipingTypeByCode(order.Shippingtype); break;
                                case "发票抬头": row["发票抬头"] = order.Invoicename; break;
                                case "买家电子邮箱": row["买家电子邮箱"] = order.Buyeremail; break;
                                case "收货人手机电话":  
                                    // When phone and mobile are equal only one is kept, and a null
                                    // pair yields an empty string. Otherwise they are joined with
                                    // a comma and any comma at either end is trimmed. For example,
                                    // a null phone and mobile "123" give ",123", which becomes
                                    // "123".
                                    if (order.Receiverphone == order.Receivermobile)
                                        receiverPhone = order.Receiverphone ?? string.Empty;
                                    else
                                        receiverPhone = order.Receiverphone + "," + order.Receivermobile;
                                    row["收货人手机电话"] =receiverPhone.TrimStart(',').TrimEnd(',');
                                    break;
                                // This column is always exported empty.
                                case "配送服务": row["配送服务"] = string.Empty; break;
                                case "发票信息": row["发票信息"] = order.Invoiceinformation; break;
                                case "买家联系电话": row["买家联系电话"] = order.Buyerphone; break;
                                case "收货人所在地区": row["收货人所在地区"] = order.Receiverdistrict; break;
                                case "下单时间":
                                    // The default DateTime formats as "0001-01-01 00:00:00", so an
                                    // unset time is exported as an empty cell instead of that
                                    // date.
                                    if (order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) {
                                        row["下单时间"] = "";
                                    }
                                    else{
                                        row["下单时间"] = order.Tradetime;
                                    }
                                    break;
                                // These two captions reuse the unit price and the merchant code
                                // that other columns also export.
                                case "商品价格": row["商品价格"] = orderProduct.Price; break;
                                case "货号": row["货号"] = orderProduct.Outercode; break;
                                case "付款时间":
                                    if (order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) {
                                        row["付款时间"] =  "";
                                    }
                                    else{
                                        row["付款时间"] = order.Paytime;
                                    }
                                    break;
                                case "发货时间":
                                    if (order.DeliveryTime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) {
                                        row["发货时间"] = "";
                                    }
                                    else{
                                        row["发货时间"] = order.Deliverytime;
                                    }
                                    break;
                                case "店铺名称":
                                    // The shop is looked up again for every row that has this
                                    // column, so orders from one shop repeat the same lookup.
                                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                                    row["店铺名称"] = shop.Name;
                                    break;
                                case "付款方式":
                                    // The payment account type is turned into display text by
                                    // PayTypeGetter.
                                    row["付款方式"] =jalrero.WMOrderPrint.DbEntity.Enum.PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                                    break;
                            }


                        }

                        dtExport.Rows.Add(row);
                    }
                }
            }
            return dtExport;
        }


        /// <summary>
        /// Maps shipping type codes 0 to 4 to fixed names. Any other code, for example 7, gives an
        /// empty string, so its cell is blank.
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
