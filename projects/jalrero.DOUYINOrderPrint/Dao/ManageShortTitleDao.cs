/*
 * Maintains product short titles in bill_itemShortName at two levels: per SKU (Itemshortname,
 * keyed by Onlinekey) and per product (itemMainShortName, keyed by productId or item name).
 * Updates also copy the short title into bill_orderproduct.Shorttitle, so order lines already
 * stored show the new title. Listing and counting build SQL text by concatenation, with EscapeSql
 * applied to user text and ids first. In "bysku" mode they work with one row per SKU; in any other
 * mode they work with one row per productId. Errors are logged and swallowed, so counts fall back
 * to 0 and lists to empty.
 */
using System;
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.Common;
using System.Collections;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Dao
{
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL literal: O'Neil becomes
        /// O''Neil. Null stays null, and C# concatenates null as an empty string, giving ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region IManageShortTitleDao 成员


        public void DeleteOrderByEmptyProductId ()
        {
            // Removes rows whose productId is NULL or an empty string; both cases are named
            // because '' is not NULL in SQL.
            Session.DeleteByWhere<Bill_itemShortName>(" productId IS NULL OR productId='' ");
        }

        public void Update(Bill_itemShortName itemShortName,string type)
        {
            try
            {

                // Any type other than exactly "bysku" (case-sensitive) takes the product-level
                // branch.
                if(type == "bysku")
                {
                    // The SKU short name and its modification time are written first; then every
                    // order line with the same Skuonlinekey gets the same title.
                    Session.ExecuteNonQuery("UPDATE bill_itemShortName SET Itemshortname='" + EscapeSql(itemShortName.Itemshortname) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE Onlinekey='" + EscapeSql(itemShortName.Onlinekey) + "'");

                    Session.ExecuteNonQuery("update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.Itemshortname) + "' where Skuonlinekey='" + EscapeSql(itemShortName.Onlinekey) + "'");
                }
                else
                {

                    // With a productId, the update matches by productId. Without one, it falls
                    // back to matching by item name, which can touch several products that share a
                    // name.
                    if (!string.IsNullOrEmpty(itemShortName.productId))
                    {
                        Session.ExecuteNonQuery("UPDATE bill_itemShortName SET itemMainShortName='" + EscapeSql(itemShortName.itemMainShortName) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE productId='" + EscapeSql(itemShortName.productId) + "'");

                        Session.ExecuteNonQuery("update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.itemMainShortName) + "' where Productonlinekey='" + EscapeSql(itemShortName.productId) + "'");
                    }
                    else
                    {
                        // The modification time is local time formatted as yyyy-MM-dd HH:mm:ss and
                        // embedded as a string literal.
                        Session.ExecuteNonQuery("UPDATE bill_itemShortName SET itemMainShortName='" + EscapeSql(itemShortName.itemMainShortName) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE itemName='" + EscapeSql(itemShortName.Itemname) + "'");

                        Session.ExecuteNonQuery("update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.itemMainShortName) + "' where ProductName='" + EscapeSql(itemShortName.Itemname) + "'");
                    }
                }

                
            }
            catch (Exception ee)
            {
                Log.WriteLog("更新商品简称以及订单商品表失败，原因：" + ee.Message.ToString());
            }


        }

        public void InsertOrUpdateByKey(IList<Bill_itemShortName> itemShortList)
        {

            // The lock keeps two callers from interleaving transactions on the shared Session
            // through this method.
            lock (obj)
            {

                try
                {
                    // All rows are saved in one transaction: any failure rolls back the whole
                    // list, and the error is only logged.
                    Session.BeginTransaction();
                    foreach (var itemShort in itemShortList)
                    {
                        Session.InsertOrUpdateByKey(itemShort);
                    }
                    Session.Commit();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    Session.Rollback();

                }



            }
        }



        #endregion

        #region IManageShortTitleDao 成员


        public IList<Bill_itemShortName> GetItemShortByEmptyProductId()
        {

            //获取所有productId为空的数据，并删除重复
            Session.DeleteByWhere<Bill_itemShortName>("id IN (SELECT id FROM (SELECT ROW_NUMBER() OVER (PARTITION BY itemName,onlinekey ORDER BY id ) AS group_idx,id FROM bill_itemShortName) AS main WHERE group_idx<>1) ");
            // Run after the cleanup, so the returned rows have no (itemName, onlinekey)
            // duplicates.
            return Session.GetEntityListByWhere<Bill_itemShortName>(" productId is null or productId='' ");
        }

        public Bill_itemShortName GetItemShort(string productId, string onlinekey)
        {
            // Returns the first row matching both the product and the SKU key.
            return Session.GetFristEntityByWhere<Bill_itemShortName>("productId={0} and onlinekey={1}", productId, onlinekey);

        }


        public Bill_itemShortName GetItemShort(string productId)
        {
            return Session.GetFristEntityByWhere<Bill_itemShortName>("productId={0}", productId);

        }

        public Bill_itemShortName GetItemShortForItemShortName(string productId)
        {
            // In SQL, NULL<>'' is not true, so rows with a NULL itemShortName are skipped along
            // with empty ones.
            return Session.GetFristEntityByWhere<Bill_itemShortName>("productId={0} and itemShortName<>''", productId);
        }

        public Bill_itemShortName GetItemShortForitemMainShortName(string productId)
        {
            return Session.GetFristEntityByWhere<Bill_itemShortName>("productId={0} and itemMainShortName<>''", productId);
        }



        /// <summary>
        /// The count must use the same filter as GetItemList, so the page count matches the listed
        /// rows; shopId 0 means all shops.
        /// </summary>
        public int GetItemListCount(string type,string text,int shopId)
        {
            int num = 0;
            try
            {
                string sql = string.Empty;
                string strWhere = string.Empty;
                text = EscapeSql(text);

                if (type == "bysku")
                {
                    sql = "SELECT COUNT(id) FROM bill_itemShortName";
                }
                else
                {
                    // COUNT(DISTINCT productId) ignores NULL productIds, so products without an id
                    // are not counted in this mode.
                    sql = "SELECT COUNT(DISTINCT productId) FROM bill_itemShortName";
                }

                if (shopId != 0)
                {
                    strWhere = "shopId=" + shopId;
                }

                if (!string.IsNullOrEmpty(text))
                {
                    if (!string.IsNullOrEmpty(strWhere))
                    {
                        strWhere = strWhere + " and ";
                    }
                    // The text filter is ANDed with the shop filter. For example, shopId 5 and
                    // text "ab" give "where shopId=5 and (itemname like '%ab%' or ...)".
                    strWhere = strWhere + "(itemname like '%" + text + "%' or itemshortname like '%" + text + "%' or code like '%" + text + "%' or itemMainShortName like '%" + text + "%' or productId like '%" + text + "%' or onlineKey like '%" + text + "%')";
                }


                if (!string.IsNullOrEmpty(strWhere))
                {
                    sql = sql + " where " + strWhere;
                }
                // An error leaves num at 0.
                num = Session.ExecuteScalarToInt(sql);

            }
            catch (Exception ee)
            {
                Log.WriteLog("查询简称数量报错，原因：" + ee.Message.ToString());
            }
            return num;
        }

        public IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize)
        {
            string sql = string.Empty;
            string strWhere = string.Empty;

            IList<Bill_itemShortName> list = new List<Bill_itemShortName>();

            try
            {
                text = EscapeSql(text);

                if (type == "bysku")     //根据sku查询
                {
                    sql = "SELECT * FROM bill_itemShortName";

                    if (shopId != 0)
                    {
                        strWhere = "shopId=" + shopId;
                    }

                    if (!string.IsNullOrEmpty(text))
                    {
                        if (!string.IsNullOrEmpty(strWhere))
                        {
                            strWhere = strWhere + " and ";
                        }
                        strWhere = strWhere + "(itemname like '%" + text + "%' or itemshortname like '%" + text + "%' or code like '%" + text + "%' or itemMainShortName like '%" + text + "%' or productId like '%" + text + "%' or onlineKey like '%" + text + "%')";
                    }


                    if (!string.IsNullOrEmpty(strWhere))
                    {
                        sql = sql + " where " + strWhere;
                    }

                }
                else
                {
                    // Numbers rows within each productId by onlinekey, so the outer query can keep
                    // one row per product: the one with the lowest onlinekey. Rows with a NULL
                    // productId fall into a single partition and so collapse into one row.
                    string strCTE = "SELECT * , ROW_NUMBER() OVER ( PARTITION BY productId ORDER BY onlinekey ) AS group_idx FROM bill_itemShortName";

                    if (shopId != 0)
                    {
                        strWhere = "shopId=" + shopId;
                    }

                    if (!string.IsNullOrEmpty(text))
                    {
                        if (!string.IsNullOrEmpty(strWhere))
                        {
                            strWhere = strWhere + " and ";
                        }
                        strWhere = strWhere + "(itemname like '%" + text + "%' or itemshortname like '%" + text + "%' or code like '%" + text + "%' or itemMainShortName like '%" + text + "%' or productId like '%" + text + "%' or onlineKey like '%" + text + "%')";
                    }


                    if (!string.IsNullOrEmpty(strWhere))
                    {
                        // The filter is applied inside the derived table, before numbering, so the
                        // kept row per product is the lowest onlinekey among matching rows only.
                        strCTE = strCTE + " where " + strWhere;
                    }

                    // The outer SELECT s.* also returns the group_idx column alongside the table's
                    // own columns.
                    sql = "SELECT s.* FROM (" + strCTE.Trim() + ") s WHERE s.group_idx = 1";
                }

                sql = sql.Trim();

                // Paging is applied by Session.GetDataTable from pageNum and pageSize, and the
                // rows are mapped to entities. An error leaves list as the empty list created
                // above.
                list = Bill_itemShortName.TransDataTableToEntityList(Session.GetDataTable(sql, new object[] { shopId }, pageNum, pageSize));

            }
            catch (Exception ee)
            {
                Log.WriteLog("查询简称数据报错，原因：" + ee.Message.ToString());
            }
            return list;
        }

        #endregion
    }
}
