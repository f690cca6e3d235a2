// The Daos of the export, sort-setting and history-delete services: no part of this tool holds them. ExportOrderDao is after the Kuaishou tool's
// (part 254): one row per order line with the export fields chosen in 设置导出列 (their names as headers), in their order; BillOrderSortSettingDao
// and BatchDeleteOrderListDao after the Pinduoduo tool's (part 124, as the Mengtui tool's copies hold them), taking their values as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.Dao
{
    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public IList<Bill_exportField> GetAllExportField()
        {
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortIndex");
        }

        /// <summary>
        /// 导出表：每个订单商品一行，订单的字段在其各商品行上重复；没有订单、没有可导出字段时返回null
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            if (orderIdList == null || orderIdList.Count == 0)
            {
                return null;
            }
            IList<Bill_exportField> exportFieldList = Session.GetEntityListByWhere<Bill_exportField>("canExport=1 order by sortIndex");
            if (exportFieldList.Count <= 0)
            {
                return null;
            }
            DataTable table = new DataTable();
            foreach (Bill_exportField field in exportFieldList)
            {
                table.Columns.Add(field.Fieldname);
            }
            foreach (int id in orderIdList)
            {
                Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                if (order == null)
                {
                    continue;
                }
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                foreach (Bill_orderProduct product in Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id))
                {
                    DataRow row = table.NewRow();
                    foreach (Bill_exportField field in exportFieldList)
                    {
                        row[field.Fieldname] = FieldValue(order, product, shop, field.Fieldcode);
                    }
                    table.Rows.Add(row);
                }
            }
            return table.Rows.Count > 0 ? table : null;
        }

        /// <summary>
        /// 字段值：商品的名称、属性、数量、单价、商家编码取自该商品行，状态为其名称，网店名称取自网店，其余取自订单
        /// </summary>
        private static object FieldValue(Bill_order order, Bill_orderProduct product, Sys_shop shop, string fieldCode)
        {
            switch ((fieldCode ?? string.Empty).ToLower())
            {
                case "productname":
                    return product.Productname;
                case "productsellpropertys":
                    return product.Productsellproperty;
                case "nums":
                    return product.Nums;
                case "price":
                    return product.Price;
                case "outercode":
                    return product.Outercode;
                case "state":
                    return ((OrderStateEnum)order.State).ToString();
                case "shopname":
                    return shop == null ? string.Empty : shop.Name;
                default:
                    return order.EntityCustom[fieldCode];
            }
        }

        /// <summary>
        /// 隐藏的字段不导出、序号为0，选中的字段按列表顺序编号1、2、3…
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            foreach (Bill_exportField f in hiddenFieldList)
            {
                Bill_exportField fld = Session.GetEntityByKey<Bill_exportField>(f.Id);
                fld.Sortindex = 0;
                fld.Canexport = false;
                Session.UpdateByKey(fld);
            }
            foreach (Bill_exportField f in choosedFieldList)
            {
                Bill_exportField fld = Session.GetEntityByKey<Bill_exportField>(f.Id);
                fld.Sortindex = choosedFieldList.IndexOf(f) + 1;
                fld.Canexport = true;
                Session.UpdateByKey(fld);
            }
        }
    }

    public class BillOrderSortSettingDao : CommonBaseDao, IBillOrderSortSettingDao
    {
        public IList<Bill_column> GetAllColumn()
        {
            return Session.GetAllEntity<Bill_column>();
        }

        public Bill_column GetColumnByColumnCode(string code)
        {
            return Session.GetFristEntityByWhere<Bill_column>("columncode={0}", new object[] { code ?? string.Empty }, new string[] { "columnName", "columnCode" });
        }
    }

    public class BatchDeleteOrderListDao : CommonBaseDao, IBatchDeleteOrderListDao
    {
        /// <summary>
        /// 下单时间早于截止时间的订单（shopid不大于0时为全部网店），最多5000条
        /// </summary>
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            return Session.GetEntityListByWhere<Bill_order>("({0}<=0 or shopId={0}) and tradeTime<{1}", new object[] { shopid, time }, new string[] { "Ordercode", "id" }, 1, 5000, true);
        }

        /// <summary>
        /// 删除订单及其商品
        /// </summary>
        public void DeleteOrder(Bill_order order)
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                session.ExecuteNonQuery("delete from bill_orderproduct where bill_order_id={0}", order.Id);
                session.ExecuteNonQuery("delete from bill_order where id={0}", order.Id);
                session.Commit();
            }
            catch (Exception exception)
            {
                session.Rollback();
                Log.WriteLog("删除订单:" + order.Ordercode + " 失败!" + exception.Message);
            }
        }
    }
}
