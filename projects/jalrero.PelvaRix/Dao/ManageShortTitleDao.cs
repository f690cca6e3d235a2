/*
 * Maintains a product short-name table, bill_itemShortName, built from order line items, and
 * copies chosen names back onto bill_orderproduct. InsertItemShort seeds the table only when it is
 * empty, and GetItemListCount triggers that seeding before it counts. UpdateItemShort later adds
 * SKU rows that are not yet present. Counting and listing build the same filter: an optional shop
 * clause plus a LIKE search over six columns. Type 'bysku' treats each row separately, while any
 * other type collapses rows to one per productId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.PelvaRix.DbEntity;
using System.Data;
using Renrafen.CommonUtil;

namespace jalrero.PelvaRix.Dao
{
    /// <summary>
    /// All SQL goes through the inherited Session. Every public method except the two productId
    /// lookups catches its own exceptions, logs them and returns a default.
    /// </summary>
    public class ManageShortTitleDao : CommonBaseDao, jalrero.PelvaRix.IDao.IManageShortTitleDao
    {
        /// <summary>
        /// 获取商品个数
        /// </summary>
        /// <returns></returns>
        public int GetItemListCount(string type, string text, int shopId)
        {
            // Stays 0 when the query throws, so an error looks the same as an empty table.
            int Itemshortnamecount = 0;
            string sql = string.Empty;
            string keyvalue = string.Empty;
            try
            {
                // Seeds the table before counting, so the first count after orders exist already
                // includes the seeded rows. Once any row exists, InsertItemShort changes nothing.
                ExcuteUseProgessBar.Excute("更新商品", new ExcuteDelegate(InsertItemShort), null);
                if (type == "bysku")
                {
                    sql = "SELECT COUNT(id) FROM bill_itemShortName";
                }
                else
                {
                    // Any type other than 'bysku' counts products rather than SKUs, matching the
                    // one-row-per-productId pages from GetItemList. For example, two SKU rows
                    // sharing productId P count as 1.
                    sql = "SELECT COUNT(DISTINCT productId) FROM bill_itemShortName";
                }
                // A shopId of 0 means all shops, so no shop clause is added.
                if (shopId != 0)
                {
                    keyvalue = "shopId=" + shopId.ToString();
                }
                if (!string.IsNullOrEmpty(text))
                {
                    // Single quotes are doubled so the term stays inside the quoted LIKE literal.
                    // A '%' or '_' in text still acts as a wildcard.
                    string likeText = EscapeSql(text);
                    // Adds ' and ' only when a shop clause already exists, so the WHERE never
                    // begins with it.
                    if (!string.IsNullOrEmpty(keyvalue)) { keyvalue += " and "; }
                    keyvalue += "(itemname like '%" + likeText + "%' or itemshortname like '%" + likeText + "%' or code like '%" + likeText + "%' or itemMainShortName like '%" + likeText + "%' or productId like '%" + likeText + "%' or onlineKey like '%" + likeText + "%')";
                }
                // For example, text 'ab' with shopId 3 appends: where shopId=3 and (itemname like
                // '%ab%' or ... onlineKey like '%ab%').
                if (!string.IsNullOrEmpty(keyvalue)) { sql += " where " + keyvalue; }
                Itemshortnamecount = Session.ExecuteScalarToInt(sql);
            }
            catch (Exception err) { Log.WriteLog("查询简称数量报错，原因：" + err.Message.ToString()); }
            return Itemshortnamecount;
        }

        /// <summary>
        /// 获取商品分页数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize)
        {
            string sql = string.Empty;
            string keyvalue = string.Empty;
            IList<Bill_itemShortName> itemshortName = new List<Bill_itemShortName>();
            try
            {
                if (type == "bysku")
                {
                    sql = "SELECT * FROM bill_itemShortName";
                    if (shopId != 0)
                    {
                        keyvalue = "shopId=" + shopId.ToString();
                    }
                    if (!string.IsNullOrEmpty(text))
                    {
                        string likeText = EscapeSql(text);
                        if (!string.IsNullOrEmpty(keyvalue)) { keyvalue += " and "; }
                        keyvalue += "(itemname like '%" + likeText + "%' or itemshortname like '%" + likeText + "%' or code like '%" + likeText + "%' or itemMainShortName like '%" + likeText + "%' or productId like '%" + likeText + "%' or onlineKey like '%" + likeText + "%')";
                    }
                    if (!string.IsNullOrEmpty(keyvalue))
                    {
                        sql += " where " + keyvalue;
                    }
                }
                else
                {
                    // ROW_NUMBER numbers each product's rows 1, 2 and so on, ordered by onlinekey.
                    // The outer filter group_idx = 1 keeps only the row with the lowest onlinekey.
                    // For example, rows (P, k2) and (P, k1) give k1 index 1.
                    string innerselect = "SELECT * , ROW_NUMBER() OVER ( PARTITION BY productId ORDER BY onlinekey ) AS group_idx FROM bill_itemShortName";
                    if (shopId != 0)
                    {
                        keyvalue = "shopId=" + shopId.ToString();
                    }
                    if (!string.IsNullOrEmpty(text))
                    {
                        string likeText = EscapeSql(text);
                        if (!string.IsNullOrEmpty(keyvalue)) { keyvalue += " and "; }
                        keyvalue += "(itemname like '%" + likeText + "%' or itemshortname like '%" + likeText + "%' or code like '%" + likeText + "%' or itemMainShortName like '%" + likeText + "%' or productId like '%" + likeText + "%' or onlineKey like '%" + likeText + "%')";
                    }
                    // The filter is applied inside the subquery, before numbering, so the row kept
                    // is the first matching row of the product, not its first row overall.
                    if (!string.IsNullOrEmpty(keyvalue)) { innerselect += " where " + keyvalue; }
                    sql = "SELECT s.* FROM (" + innerselect.Trim() + ") s WHERE s.group_idx = 1";
                }
                sql = sql.Trim();
                // Paging is handed to GetDataTable through pageNum and pageSize. If anything
                // throws, the empty list created above is returned.
                itemshortName = Bill_itemShortName.TransDataTableToEntityList(Session.GetDataTable(sql, new object[] { shopId }, pageNum, pageSize));
            }
            catch (Exception err)
            {
                Log.WriteLog("查询简称数据报错，原因：" + err.Message.ToString());
            }
            return itemshortName;
        }

        /// <summary>
        /// 首次插入商品数据
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        public object InsertItemShort(params object[] parms)
        {
            try
            {
                // Seeding runs only on an empty table. After that, new SKUs come in through
                // UpdateItemShort.
                if (Session.ExecuteScalarToInt("SELECT COUNT(id) FROM bill_itemShortName") <= 0)
                {
                    // Grouping by all five columns yields one row per distinct name, code, product
                    // key, SKU key and shop from non-deleted orders. The same SKU can therefore
                    // appear several times if its name, code or shop differs between orders.
                    string sql = "select bp.productName,bp.outercode,bp.skuonlinekey,bp.productonlinekey,bo.shopid from Bill_orderProduct as bp inner join bill_order as bo on bp.bill_order_id=bo.id where bo.isDelete=0 group by bp.productName,bp.outercode,bp.productonlinekey,bp.skuonlinekey,bo.shopid";

                    DataTable dt = Session.GetDataTable(sql, null);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        IList<Bill_itemShortName> itemShortName = new List<Bill_itemShortName>();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            Bill_itemShortName itemshortnameinfo = new Bill_itemShortName();
                            itemshortnameinfo.Itemname = DataConvert.ToString(dt.Rows[i]["productName"]);
                            itemshortnameinfo.Code = DataConvert.ToString(dt.Rows[i]["outercode"]);
                            itemshortnameinfo.Onlinekey = DataConvert.ToString(dt.Rows[i]["skuonlinekey"]);
                            itemshortnameinfo.Shopid = DataConvert.ToInt(dt.Rows[i]["shopid"]);
                            // productonlinekey is stored as productId and skuonlinekey as
                            // Onlinekey. Update and the lookups below match on these fields.
                            itemshortnameinfo.productId = DataConvert.ToString(dt.Rows[i]["productonlinekey"]);
                            itemShortName.Add(itemshortnameinfo);
                        }
                        if (itemShortName != null && itemShortName.Count > 0)
                        {
                            Session.InsertList<Bill_itemShortName>(itemShortName);
                        }
                    }
                }
                // Returns true even when nothing was inserted; false comes only from a caught
                // exception.
                return true;
            }
            catch (Exception err) { Log.WriteLog("插入商品简称库失败，原因：" + err); return false; }
        }
        /// <summary>
        /// 未添加的商品更新商品简称库
        /// </summary>
        public void UpdateItemShort(int shopId)
        {
            try
            {
                string sql = "select bp.productName,bp.outercode,bp.skuonlinekey,bp.productonlinekey,bo.shopid from Bill_orderProduct as bp inner join bill_order as bo on bp.bill_order_id=bo.id where bo.isDelete=0 ";
                if (shopId != 0)
                {
                    // Here the shop filter only narrows which order lines are scanned. The
                    // existence check below ignores shop.
                    sql += " and shopId=" + shopId.ToString();
                }
                sql += " group by bp.productName,bp.outercode,bp.productonlinekey,bp.skuonlinekey,bo.shopid";
                DataTable dt = Session.GetDataTable(sql, null);
                if (dt != null && dt.Rows.Count > 0)
                {
                    IList<Bill_itemShortName> itemShortName = new List<Bill_itemShortName>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A row is queued only if its productId and SKU pair is neither in this
                        // batch nor already in the table. The in-memory check stops the grouped
                        // query's repeats (same pair, different name, code or shop) from being
                        // inserted twice. The table check runs one COUNT query per source row.
                        if (!itemShortName.Any(x => x.productId == DataConvert.ToString(dt.Rows[i]["productonlinekey"]) && x.Onlinekey == DataConvert.ToString(dt.Rows[i]["skuonlinekey"]))
                            && Session.ExecuteScalarToInt("select count(id) from Bill_itemShortName where productId='" + EscapeSql(DataConvert.ToString(dt.Rows[i]["productonlinekey"])) + "' and onlinekey='" + EscapeSql(DataConvert.ToString(dt.Rows[i]["skuonlinekey"])) + "'") <= 0)
                        {
                            Bill_itemShortName itemshortnameinfo = new Bill_itemShortName();
                            itemshortnameinfo.Itemname = DataConvert.ToString(dt.Rows[i]["productName"]);
                            itemshortnameinfo.Code = DataConvert.ToString(dt.Rows[i]["outercode"]);
                            itemshortnameinfo.Onlinekey = DataConvert.ToString(dt.Rows[i]["skuonlinekey"]);
                            itemshortnameinfo.Shopid = DataConvert.ToInt(dt.Rows[i]["shopid"]);
                            itemshortnameinfo.productId = DataConvert.ToString(dt.Rows[i]["productonlinekey"]);
                            itemShortName.Add(itemshortnameinfo);
                        }
                    }

                    if (itemShortName != null && itemShortName.Count > 0)
                    {
                        // All new rows are inserted in one call after the loop. If it throws, the
                        // error is only logged.
                        Session.InsertList<Bill_itemShortName>(itemShortName);
                    }
                }
            }
            catch (Exception err) { Log.WriteLog("更新商品简称出错，原因："+err); }
        }

        /// <summary>
        /// 更新单个商品简称
        /// </summary>
        /// <param name="itemShortName"></param>
        /// <param name="type"></param>
        public void Update(Bill_itemShortName itemShortName, string type)
        {
            try
            {
                // 'bysku' sets Itemshortname on every table row with this Onlinekey. It then
                // copies the name as Shorttitle to order lines with the same Skuonlinekey.
                if (type == "bysku")
                {
                    Session.ExecuteNonQuery("UPDATE bill_itemShortName SET Itemshortname='" + EscapeSql(itemShortName.Itemshortname) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE Onlinekey='" + EscapeSql(itemShortName.Onlinekey) + "'");
                    Session.ExecuteNonQuery("update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.Itemshortname) + "' where Skuonlinekey='" + EscapeSql(itemShortName.Onlinekey) + "'");
                }
                else
                {
                    // Other types set itemMainShortName for a whole product, matched by productId.
                    // The same value is copied as Shorttitle to order lines with that
                    // Productonlinekey.
                    if (!string.IsNullOrEmpty(itemShortName.productId))
                    {
                        Session.ExecuteNonQuery("UPDATE bill_itemShortName SET itemMainShortName='" + EscapeSql(itemShortName.itemMainShortName) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE productId='" + EscapeSql(itemShortName.productId) + "'");
                        Session.ExecuteNonQuery("update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.itemMainShortName) + "' where Productonlinekey='" + EscapeSql(itemShortName.productId) + "'");
                    }
                    else
                    {
                        // Without a productId the match falls back to the exact item name. Every
                        // row and order line with that name is updated, across all shops.
                        Session.ExecuteNonQuery("UPDATE bill_itemShortName SET itemMainShortName='" + EscapeSql(itemShortName.itemMainShortName) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE itemName='" + EscapeSql(itemShortName.Itemname) + "'");
                        Session.ExecuteNonQuery("update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.itemMainShortName) + "' where ProductName='" + EscapeSql(itemShortName.Itemname) + "'");
                    }
                }
            }
            catch (Exception err)
            {
                // The caller gets no signal of failure. Only the exception message is logged, not
                // the full exception.
                Log.WriteLog("更新商品简称以及订单商品表失败，原因：" + err.Message.ToString());
            }
        }

        /// <summary>
        /// 根据商品ID查询
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public Bill_itemShortName GetItemShortForItemShortName(string productId)
        {
            // Returns the first row of the product with a non-empty SKU-level itemShortName.
            // Exceptions are not caught here.
            return Session.GetFristEntityByWhere<Bill_itemShortName>("productId={0} and itemShortName<>''", productId);
        }
        public Bill_itemShortName GetItemShortForitemMainShortName(string productId)
        {
            // Same lookup, but it requires a non-empty product-level itemMainShortName.
            return Session.GetFristEntityByWhere<Bill_itemShortName>("productId={0} and itemMainShortName<>''", productId);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null passes through unchanged. For example, O'Neil becomes O''Neil.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
