/*
 * Manages which order fields can be exported and builds a DataTable of selected orders for export.
 * SaveExportField stores the chosen columns and their order in the export field table.
 * GetExportOrderTable reads the flagged columns back in that order, creates one column per field
 * name, and fills one row per order product by matching each column's Chinese name to an order or
 * product value. Shop names are looked up once per shop and cached for the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.DbEntity;
using System.Data;
using Jalrero.Tool;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.Dao
{
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public string ToolCode { get; set; }

        public IList<Bill_exportField> GetAllExportField()
        {
            // "1=1" matches every field, and sorting by sortIndex returns them in their saved
            // order.
            IList<Bill_exportField> list = Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
            return list;
        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField model = null;
            // Hidden fields get sortIndex 0 and canExport false, so they drop out of the
            // canExport=1 query used by the export.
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
            // Chosen fields are processed after hidden ones, so a field present in both lists ends
            // up exportable.
            if (choosedFieldList.Count > 0)
            {
                foreach (Bill_exportField field in choosedFieldList)
                {
                    model = Session.GetEntityByKey<Bill_exportField>(field.Id);
                    // The sort index is the 1-based position in the chosen list, so the third
                    // chosen field is stored with 3.
                    model.Sortindex = choosedFieldList.IndexOf(field) + 1;
                    model.Canexport = true;
                    Session.UpdateByKey<Bill_exportField>(model);
                }
            }
        }

        #region 导出订单
        /// <summary>
        /// 获取导出订单数据
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            // An empty id list returns null. No exportable columns or no matching orders also
            // return null, so callers get null rather than an empty table.
            if (orderIdList.Count == 0)
            {
                return null;
            }
            #region sql
            string ordersId = string.Empty;
            foreach (int model in orderIdList)
            {
                // Builds "1,2,3," from the ids; the trailing comma is trimmed when the query is
                // built below.
                ordersId += model.ToString() + ",";
            }
            #endregion

            #region 判断可以导出列
            // Columns are read sorted by sortIndex, so the table's column order follows the order
            // saved by SaveExportField.
            IList<Bill_exportField> exportFieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex "); //需要导出的列
            if (exportFieldList.Count <= 0)
            {
                return null;
            }
            #endregion

            #region 获取订单信息
            IList<Bill_order> orderList = Session.GetEntityListByWhere<Bill_order>(" id in (" + ordersId.TrimEnd(',') + ")");
            if (orderList.Count <= 0)
            {
                return null;
            }
            #endregion

            //填充DataTable
            DataTable dataSource = new DataTable();
            #region Datatable列
            foreach (Bill_exportField exportField in exportFieldList)
            {
                // Each column is named by Fieldname, which must equal one of the case labels
                // below. A column with no matching case stays DBNull in every row.
                dataSource.Columns.Add(exportField.Fieldname);
            }
            #endregion

            #region 获取列值
            // Caches shop names by id so each shop is fetched once. A shop that is not found is
            // not cached, so it is looked up again for its next order, and its name cell stays
            // empty.
            Dictionary<int, string> dicShopName = new Dictionary<int, string>();
            Renrafen.ToolBox.DbEntity.Sys_shop shopModel;
            IList<Bill_orderProduct> orderProducts;
            DataRow newDataRow;
            string receiverMobile;
            foreach (Bill_order orderModel in orderList)
            {
                if (!dicShopName.ContainsKey(orderModel.Shopid))
                {
                    shopModel = ToolServer.ShopData.GetShopById(orderModel.Shopid);
                    if(shopModel!= null)
                        dicShopName.Add(shopModel.Id, shopModel.Name);
                }

                // One row is written per product. An order with no products produces no row.
                // Order-level values repeat on each product row, so an order with 3 products gives
                // 3 rows with the same order code and postage.
                orderProducts = Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", orderModel.Id);
                if (orderProducts.Count > 0)
                {
                    foreach (Bill_orderProduct orderProduct in orderProducts)
                    {
                        newDataRow = dataSource.NewRow();
                        foreach (DataColumn column in dataSource.Columns)
                        {
                            switch (column.ColumnName)
                            {
                                case "订单编号":
                                    newDataRow["订单编号"] = orderModel.Ordercode;
                                    break;
                                case "商家编码":
                                    newDataRow["商家编码"] = orderProduct.Outercode;
                                    break;
                                case "商品名称":
                                    newDataRow["商品名称"] = orderProduct.Productname;
                                    break;
                                case "商品简称":
                                    newDataRow["商品简称"] = orderProduct.Shorttitle;
                                    break;
                                case "商品属性":
                                    newDataRow["商品属性"] = orderProduct.Productsellproperty;
                                    break;
                                case "数量":
                                    newDataRow["数量"] = orderProduct.Nums;
                                    break;
                                case "单价":
                                    newDataRow["单价"] = orderProduct.Price;
                                    break;
                                case "调价":
                                    newDataRow["调价"] = orderProduct.Adjustfee;
                                    break;
                                case "运费":
                                    newDataRow["运费"] = orderModel.Postfee;
                                    break;
                                case "实收款":
                                    newDataRow["实收款"] = orderModel.Payment;
                                    break;
                                case "运单号":
                                    newDataRow["运单号"] = orderModel.Logisticsno;
                                    break;
                                case "交易号":
                                    newDataRow["交易号"] = orderModel.Tradecode;
                                    break;
                                case "订单状态":
                                    newDataRow["订单状态"] = OrderStateGetter.GetGetOrderStateByState(orderModel.State);
                                    break;
                                case "卖家发货留言":
                                    newDataRow["卖家发货留言"] = orderModel.Orderremark;
                                    break;
                                case "收货人姓名":
                                    newDataRow["收货人姓名"] = orderModel.Receivername;
                                    break;
                                case "发票要求":
                                    newDataRow["发票要求"] = orderModel.Invoicerequirement;
                                    break;
                                case "买家昵称":
                                    newDataRow["买家昵称"] = orderModel.Buyernick;
                                    break;
                                case "收货人详细地址":
                                    // District and street are joined with no separator.
                                    newDataRow["收货人详细地址"] = orderModel.Receiverdistrict + orderModel.Receiverstreetaddress;
                                    break;
                                case "物流公司名称":
                                    newDataRow["物流公司名称"] = orderModel.Logisticscompany;
                                    break;
                                case "发票类型":
                                    newDataRow["发票类型"] = orderModel.Buyerselectedinvoicecategory;
                                    break;
                                case "买家留言":
                                    newDataRow["买家留言"] = orderModel.Buyermessage;
                                    break;
                                case "收货人邮政编码":
                                    newDataRow["收货人邮政编码"] = orderModel.Receiverzip;
                                    break;
                                case "运输方式":
                                    newDataRow["运输方式"] = GetShipingTypeByCode(orderModel.Shippingtype);
                                    break;
                                case "发票抬头":
                                    newDataRow["发票抬头"] = orderModel.Invoicename;
                                    break;
                                case "买家电子邮箱":
                                    newDataRow["买家电子邮箱"] = orderModel.Buyeremail;
                                    break;
                                case "收货人手机电话":
                                    receiverMobile = string.Empty;
                                    // Equal phone and mobile are written once, with null becoming
                                    // empty. Different values are joined with a comma, and a comma
                                    // left by a null side is trimmed: phone null and mobile "B"
                                    // gives ",B" and then "B", while "A" and "B" give "A,B".
                                    if (orderModel.Receiverphone == orderModel.Receivermobile)
                                    {
                                        receiverMobile = orderModel.Receiverphone ?? string.Empty;
                                    }
                                    else
                                    {
                                        receiverMobile = orderModel.Receiverphone + "," + orderModel.Receivermobile;
                                    }
                                    newDataRow["收货人手机电话"] = receiverMobile.TrimStart(',').TrimEnd(',');
                                    break;
                                case "配送服务":
                                    // The delivery service column is written empty for every row.
                                    newDataRow["配送服务"] = string.Empty;
                                    break;
                                case "发票信息":
                                    newDataRow["发票信息"] = orderModel.Invoiceinformation;
                                    break;
                                case "买家联系电话":
                                    newDataRow["买家联系电话"] = orderModel.Buyerphone;
                                    break;
                                case "收货人所在地区":
                                    newDataRow["收货人所在地区"] = orderModel.Receiverdistrict;
                                    break;
                                case "下单时间":
                                    newDataRow["下单时间"] = orderModel.Tradetime;
                                    break;
                                case "商品价格":
                                    newDataRow["商品价格"] = orderProduct.Price;
                                    break;
                                case "货号":
                                    newDataRow["货号"] = orderProduct.Outercode;
                                    break;
                                case "付款时间":
                                    newDataRow["付款时间"] = orderModel.Paytime;
                                    break;
                                case "店铺名称":
                                    // Shops whose lookup failed get an empty name.
                                    newDataRow["店铺名称"] = dicShopName.ContainsKey(orderModel.Shopid) ? dicShopName[orderModel.Shopid] : string.Empty;
                                    break;
                                case "苏宁商品编码":
                                    newDataRow["苏宁商品编码"] = orderProduct.Skuonlinekey;
                                    break;
                            }
                        }
                        dataSource.Rows.Add(newDataRow);
                    }
                }
            }
            #endregion
            return dataSource;
        }

        /// <summary>
        /// Maps shipping type codes 0 to 4 to their display text; any other code gives an empty
        /// string.
        /// </summary>
        private string GetShipingTypeByCode(int typeCode)
        {
            switch (typeCode)
            {
                case 0:
                   return "无需物流";
                case 1://PP卖家包邮
                   return "卖家包邮";
                case 2:// 平邮
                   return "平邮";
                case 3:// 快递
                   return "快递";
                case 4:
                   return "EMS";
                default:
                    return "";
            }
        }
        #endregion
    }
}
