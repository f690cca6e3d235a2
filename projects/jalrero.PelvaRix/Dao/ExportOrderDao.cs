// ExportOrderDao: the dao of the tool's ExportOrderService (no part of this tool holds it), after the Suning tool's ExportOrderDao (part 224):
// the export fields of bill_exportField (their first rows ship in DB/pelvarix.sql) and one table row for each goods line of the orders, with
// the chosen fields as columns in their order.
using System.Collections.Generic;
using System.Data;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PelvaRix.Dao
{
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public string ToolCode { get; set; }

        public IList<Bill_exportField> GetAllExportField()
        {
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }

        /// <summary>
        /// 隐藏的字段排序为0、不导出；选中的字段按所在位置（从1起）排序、导出
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            Bill_exportField model = null;
            foreach (Bill_exportField obj in hiddenFieldList)
            {
                model = Session.GetEntityByKey<Bill_exportField>(obj.Id);
                model.Sortindex = 0;
                model.Canexport = false;
                Session.UpdateByKey<Bill_exportField>(model);
            }
            foreach (Bill_exportField obj in choosedFieldList)
            {
                model = Session.GetEntityByKey<Bill_exportField>(obj.Id);
                model.Sortindex = choosedFieldList.IndexOf(obj) + 1;
                model.Canexport = true;
                Session.UpdateByKey<Bill_exportField>(model);
            }
        }

        /// <summary>
        /// 获取导出订单数据（没有订单时为null）
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            if (orderIdList.Count == 0)
            {
                return null;
            }
            string ordersId = string.Empty;
            foreach (int id in orderIdList)
            {
                ordersId += id + ",";
            }
            return GetExportOrderTable(Session.GetEntityListByWhere<Bill_order>(" id in (" + ordersId.TrimEnd(',') + ")"));
        }

        /// <summary>
        /// 获取导出订单数据：可导出的字段为列，每个订单商品一行（没有可导出字段或订单时为null）
        /// </summary>
        public DataTable GetExportOrderTable(IList<Bill_order> listOrder)
        {
            IList<Bill_exportField> exportFieldList = Session.GetEntityListByWhere<Bill_exportField>(" canExport=1 order by sortIndex ");
            if (exportFieldList.Count <= 0 || listOrder == null || listOrder.Count <= 0)
            {
                return null;
            }
            DataTable dataSource = new DataTable();
            foreach (Bill_exportField exportField in exportFieldList)
            {
                dataSource.Columns.Add(exportField.Fieldname);
            }
            Dictionary<int, string> dicShopName = new Dictionary<int, string>();
            foreach (Bill_order order in listOrder)
            {
                if (!dicShopName.ContainsKey(order.Shopid))
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                    dicShopName[order.Shopid] = shop == null ? string.Empty : shop.Name;
                }
                foreach (Bill_orderProduct product in Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id ={0}", order.Id))
                {
                    DataRow row = dataSource.NewRow();
                    foreach (DataColumn column in dataSource.Columns)
                    {
                        row[column] = GetValue(column.ColumnName, order, product, dicShopName[order.Shopid]);
                    }
                    dataSource.Rows.Add(row);
                }
            }
            return dataSource;
        }

        /// <summary>
        /// 字段名对应的值（未知字段为空）
        /// </summary>
        private static object GetValue(string fieldName, Bill_order order, Bill_orderProduct product, string shopName)
        {
            switch (fieldName)
            {
                case "订单编号": return order.Ordercode;
                case "订单状态": return ((OrderStateEnum)order.State).ToString();
                case "店铺名称": return shopName;
                case "买家昵称": return order.Buyernick;
                case "收货人姓名": return order.Receivername;
                case "收货人手机电话": return order.Receivermobile;
                case "收货人所在地区": return order.Receiverdistrict;
                case "收货人详细地址": return order.Receiverstreetaddress;
                case "商品名称": return product.Productname;
                case "商品属性": return product.Productsellproperty;
                case "商家编码": return product.Outercode;
                case "数量": return product.Nums;
                case "单价": return product.Price;
                case "实收款": return order.Payment;
                case "运费": return order.Postfee;
                case "下单时间": return order.Tradetime;
                case "付款时间": return order.Paytime;
                case "买家留言": return order.Buyermessage;
                case "卖家备注": return order.Orderremark;
                case "物流公司名称": return order.Logisticscompany;
                case "运单号": return order.Logisticsno;
                default: return string.Empty;
            }
        }
    }
}
