// The daos of the list's order jobs on the tool's database (bill_order, bill_orderProduct, bill_column, bill_gridColumn, bill_exportField,
// bill_itemShortName, bill_appraiseTemplate); no part of this tool holds them, written after the Taobao tool's of the same names (part 174) for this tool's tables.
// Values go in as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IDao;
using Renrafen.CommonUtil;

namespace jalrero.CaiGouDan.Dao
{
    /// <summary>
    /// 批量删除订单
    /// </summary>
    public class BatchDeleteOrderDao : CommonBaseDao, IBatchDeleteOrderDao
    {
        public void Delete(IList<int> orderIds)
        {
            if (orderIds == null)
            {
                return;
            }
            foreach (int orderId in orderIds)
            {
                // A failure is logged per id, so the rest of the batch still runs.
                try
                {
                    Session.DeleteByWhere<Bill_order>("id={0}", orderId);
                    Session.DeleteByWhere<Bill_orderProduct>("bill_order_id={0}", orderId);
                }
                catch (Exception e)
                {
                    Log.WriteLog("删除订单:" + orderId + " 失败!" + e.Message);
                }
            }
        }
    }

    /// <summary>
    /// 删除历史订单：网店（0 为全部）下单时间早于给定时间的订单
    /// </summary>
    public class BatchDeleteOrderListDao : BatchDeleteOrderDao, IBatchDeleteOrderListDao
    {
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            return Session.GetEntityListByWhere<Bill_order>("tradetime<{0} and ({1}=0 or shopid={1})", new object[] { DataConvert.ToDateTime(time), shopid }, "id", "ordercode");
        }

        public int GetOrderListCount(string time, int shopid)
        {
            return Session.ExecuteScalarToInt("select count(id) from bill_order where tradetime<{0} and ({1}=0 or shopid={1})", DataConvert.ToDateTime(time), shopid);
        }
    }

    /// <summary>
    /// 批量修改（打印信息、发货人信息、卖家备注）与批量评价的订单
    /// </summary>
    public class BatchEditDao : CommonBaseDao, IBatchEditDao
    {
        public IList<Bill_order> GetBillOrders(IList<int> orderIds)
        {
            return orderIds.Select(id => Session.GetEntityByKey<Bill_order>(id)).Where(o => o != null).ToList();
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orderId);
        }

        public void Update(Bill_order billOrder)
        {
            Session.UpdateByKey(billOrder);
        }
    }

    /// <summary>
    /// 批量评价：评价模板
    /// </summary>
    public class BatchTradeRateDao : BatchEditDao, IBatchTradeRateDao
    {
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return Session.GetAllEntity<Bill_appraiseTemplate>();
        }

        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            template.Modifytime = DateTime.Now;
            Session.InsertOrUpdateByKey(template);
        }

        public void DeleteTemplateById(int templateId)
        {
            Session.DeleteByKey<Bill_appraiseTemplate>(templateId);
        }
    }

    public class BillOrderSortSettingDao : CommonBaseDao, IBillOrderSortSettingDao
    {
        public IList<Bill_column> GetAllColumn()
        {
            return Session.GetEntityListByWhere<Bill_column>("1=1 order by id");
        }

        public Bill_column GetColumnByColumnCode(string columnCode)
        {
            return Session.GetFristEntityByWhere<Bill_column>("columncode={0}", columnCode);
        }
    }

    /// <summary>
    /// 列表显示设置：列表（SY 所有采购单列表、DFH 待发货采购单列表）显示的列与列宽
    /// </summary>
    public class ColumnShowsSetDao : CommonBaseDao, IColumnShowsSetDao
    {
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>("gridcode={0} order by sortindex", gridCode);
            return Session.GetEntityListByWhere<Bill_column>("1=1 order by id");
        }

        /// <summary>
        /// 列表的列改为给定的列（按给定顺序）
        /// </summary>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridCode)
        {
            Bill_gridColumn first = Session.GetFristEntityByWhere<Bill_gridColumn>("gridcode={0}", gridCode);
            string gridName = first == null ? gridCode : first.Gridname;
            Session.DeleteByWhere<Bill_gridColumn>("gridcode={0}", gridCode);
            for (int i = 0; i < billGridColumns.Count; i++)
            {
                Bill_gridColumn column = new Bill_gridColumn();
                column.Gridname = gridName;
                column.Gridcode = gridCode;
                column.Columnname = billGridColumns[i].Columnname;
                column.Columncode = billGridColumns[i].Columncode;
                column.Sortindex = i + 1;
                column.Modifytime = DateTime.Now;
                Session.Insert(column);
            }
        }

        /// <summary>
        /// 保存列宽（按列名）
        /// </summary>
        public void UpdateBillColumn(Bill_column column)
        {
            Session.ExecuteNonQuery("update bill_column set width={0}, modifytime={1} where columnname={2}", column.Width, DateTime.Now, column.Columnname);
        }
    }

    public class ExportOrderDao : CommonBaseDao, IExportOrderDao
    {
        public IList<Bill_exportField> GetAllExportField()
        {
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortindex");
        }

        /// <summary>
        /// 保存导出字段：不导出的排序为0，导出的按所给顺序从1排起
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            foreach (Bill_exportField field in hiddenFieldList)
            {
                Session.ExecuteNonQuery("update bill_exportField set sortindex=0, canexport=0 where id={0}", field.Id);
            }
            for (int i = 0; i < choosedFieldList.Count; i++)
            {
                Session.ExecuteNonQuery("update bill_exportField set sortindex={0}, canexport=1 where id={1}", i + 1, choosedFieldList[i].Id);
            }
        }

        /// <summary>
        /// 导出的字段（可导出的，按顺序）为列，每个采购单的每个商品一行：商品有的字段取商品的，其余取采购单的
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIds)
        {
            IList<Bill_exportField> fields = Session.GetEntityListByWhere<Bill_exportField>("canexport=1 order by sortindex");
            if (orderIds == null || orderIds.Count == 0 || fields.Count == 0)
            {
                return null;
            }
            DataTable table = new DataTable();
            foreach (Bill_exportField field in fields)
            {
                table.Columns.Add(field.Fieldname);
            }
            foreach (int orderId in orderIds)
            {
                Bill_order order = Session.GetEntityByKey<Bill_order>(orderId);
                if (order == null)
                {
                    continue;
                }
                foreach (Bill_orderProduct product in Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orderId))
                {
                    DataRow row = table.NewRow();
                    foreach (Bill_exportField field in fields)
                    {
                        row[field.Fieldname] = string.Equals(field.Fieldcode, "state", StringComparison.OrdinalIgnoreCase) ? OrderStateGetter.GetNameByStoredState(order.State)
                            : product.EntityCustom.ContainsField(field.Fieldcode) ? product.EntityCustom[field.Fieldcode] : order.EntityCustom[field.Fieldcode];
                    }
                    table.Rows.Add(row);
                }
            }
            return table;
        }
    }

    /// <summary>
    /// 商品简称库：采购单的商品（按商品编码）与其简称
    /// </summary>
    public class ManageShortTitleDao : OrderListDao, IManageShortTitleDao
    {
        /// <summary>
        /// 名称、简称或商家编码含给定文字的商品；未设简称的商品给出无 id 的一条
        /// </summary>
        public IList<Bill_itemShortName> GetItemList(string text)
        {
            IList<Bill_itemShortName> names = Session.GetEntityListByWhere<Bill_itemShortName>();
            List<Bill_itemShortName> items = new List<Bill_itemShortName>();
            foreach (Bill_orderProduct product in Session.GetEntityListByWhere<Bill_orderProduct>("1=1 group by productonlinekey, productname", null, "productonlinekey", "productname", "outercode", "shorttitle"))
            {
                Bill_itemShortName item = new Bill_itemShortName { Itemname = product.Productname, Onlinekey = product.Productonlinekey, Code = product.Outercode, Itemshortname = product.Shorttitle };
                item = names.FirstOrDefault(n => ByName(item) ? string.IsNullOrEmpty(n.Onlinekey) && n.Itemname == item.Itemname : n.Onlinekey == item.Onlinekey) ?? item;
                if (string.IsNullOrEmpty(text) || new[] { item.Itemname, item.Itemshortname, item.Code }.Any(v => v != null && v.Contains(text)))
                {
                    items.Add(item);
                }
            }
            return items;
        }

        public void Update(Bill_itemShortName item, bool isDel)
        {
            if (isDel)
            {
                Session.DeleteByWhere<Bill_itemShortName>("id={0}", item.Id);
                SetOrderProductsShortTitle(item, null);
                return;
            }
            SaveProductShortName(item);
        }
    }
}
