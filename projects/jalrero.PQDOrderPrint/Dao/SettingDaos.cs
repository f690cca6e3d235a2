// The daos of the order list's settings (no part of this tool holds them), written after the Kuaishou and Juanpi tools' (part 254,
// projects/jalrero.KSOrderPrint/Dao, projects/jalrero.JPOrderPrint/Dao) with the members this tool's services call: the sort columns that
// part 072's BillOrderSortSettingService reads, the list's column layouts, the senders, the goods' short names, the export fields and the
// print settings.
using System;
using System.Collections.Generic;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PQDOrderPrint.Dao
{
    public class BillOrderSortSettingDao : CommonBaseDao, IBillOrderSortSettingDao, IDaoBase
    {
        /// <summary>
        ///  获取所有列
        /// </summary>
        public IList<Bill_column> GetAllColumn()
        {
            return new List<Bill_column>(Session.GetAllEntity<Bill_column>());
        }

        public Bill_column GetColumnByColumnCode(string code)
        {
            return Session.GetFristEntityByWhere<Bill_column>(" columncode={0}", new object[] { code ?? string.Empty }, new string[] { "columnName", "columnCode" });
        }
    }

    public class ColumnShowsSetDao : CommonBaseDao, IColumnShowsSetDao, IDaoBase
    {
        public IList<Bill_grid> GetBillGrids()
        {
            return Session.GetAllEntity<Bill_grid>();
        }

        /// <summary>
        /// 尚未放入该列表的列；该列表已有的列（按次序）由 billGridColumns 带回
        /// </summary>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>("gridCode={0} order by sortIndex asc", gridCode);
            return Session.GetEntityListByWhere<Bill_column>("columnCode not in (select columnCode from bill_gridColumn where gridCode={0})", gridCode);
        }

        /// <summary>
        /// 整体替换该列表的列
        /// </summary>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridCode)
        {
            Session.DeleteByWhere<Bill_gridColumn>("gridCode={0}", gridCode);
            if (billGridColumns != null && billGridColumns.Count > 0)
            {
                Session.InsertList(billGridColumns);
            }
        }
    }

    public class ManageDeleveryDao : CommonBaseDao, IManageDeleveryDao, IDaoBase
    {
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return Session.GetEntityListByWhere<Bill_deliveryAddress>("1=1 order by isdefault desc, id");
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(id);
        }

        public void Delete(int id)
        {
            Session.DeleteByKey<Bill_deliveryAddress>(id);
        }

        /// <summary>
        /// 设为默认发货人（其余取消默认）
        /// </summary>
        public void SetDefult(int id)
        {
            Session.ExecuteNonQuery("update bill_deliveryAddress set isdefault = 0");
            Session.ExecuteNonQuery("update bill_deliveryAddress set isdefault = 1 where id = {0}", id);
        }

        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress address)
        {
            address.Modifytime = DateTime.Now;
            if (address.Id > 0)
            {
                Session.UpdateByKey(address);
            }
            else
            {
                Session.Insert(address);
            }
        }
    }

    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao, IDaoBase
    {
        /// <summary>
        /// 订单中的商品（每个商品一行）：网店（0 为全部）与名称、编码中的关键字
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int shopId, string keyWord)
        {
            string like = "%" + (keyWord ?? string.Empty) + "%";
            string where = "(productname like {0} or outercode like {0})" + (shopId != 0 ? " and Shopid = {1}" : string.Empty)
                + " and id in (select max(id) from bill_orderProduct group by productonlinekey, Shopid)";
            return Session.GetEntityListByWhere<Bill_orderProduct>(where, like, shopId);
        }

        public IList<Bill_itemShortName> GetShortNames(IList<string> onlineKeys)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < onlineKeys.Count; i++)
            {
                names.Add("{" + i + "}");
            }
            object[] args = new List<string>(onlineKeys).ConvertAll(k => (object)k).ToArray();
            return names.Count == 0 ? new List<Bill_itemShortName>() : Session.GetEntityListByWhere<Bill_itemShortName>("onlinekey in (" + string.Join(",", names.ToArray()) + ")", args);
        }
    }

    public class ExportOrderDao : CommonBaseDao, IExportOrderDao, IDaoBase
    {
        public IList<Bill_exportField> GetExportFields()
        {
            return Session.GetEntityListByWhere<Bill_exportField>("1=1 order by sortindex");
        }

        public void SaveExportFields(IList<Bill_exportField> fields)
        {
            foreach (Bill_exportField field in fields)
            {
                field.Modifytime = DateTime.Now;
                Session.UpdateByKey(field);
            }
        }
    }

    public class PrintSetDao : CommonBaseDao, IPrintSetDao, IDaoBase
    {
        public Bill_printSet GetPrintSet()
        {
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            entity.Modifytime = DateTime.Now;
            if (entity.Id > 0)
            {
                Session.UpdateByKey(entity);
            }
            else
            {
                Session.Insert(entity);
            }
        }
    }
}
